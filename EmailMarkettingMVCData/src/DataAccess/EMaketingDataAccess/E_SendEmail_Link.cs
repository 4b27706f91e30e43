/*
 * Maps the dbo.E_SendEmail_Link table to a LINQ to SQL entity with an id, a link text and a key to
 * one E_SendMail row. Column setters raise PropertyChanging before and PropertyChanged after each
 * write, with partial hooks around them. The E_SendMail reference keeps idSendEmail in step and
 * adds or removes this row in the parent's E_SendEmail_Links collection.
 */
#pragma warning disable 1591

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_SendEmail_Link")]
	public partial class E_SendEmail_Link : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args: PropertyChanging never says which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _id;

		private string _idSendEmail;

		private string _link;

		private EntityRef<E_SendMail> _E_SendMail;

    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnidSendEmailChanging(string value);
    partial void OnidSendEmailChanged();
    partial void OnlinkChanging(string value);
    partial void OnlinkChanged();
    #endregion
		
		/// <summary>
		/// The reference starts neither loaded nor assigned, so idSendEmail can be set directly
		/// until E_SendMail is assigned.
		/// </summary>
		public E_SendEmail_Link()
		{
			this._E_SendMail = default(EntityRef<E_SendMail>);
			OnCreated();
		}
		
		/// <summary>
		/// Primary key up to 50 characters, longer than the 30 allowed for idSendEmail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSendEmail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idSendEmail
		{
			get
			{
				return this._idSendEmail;
			}
			set
			{
				if ((this._idSendEmail != value))
				{
					// After E_SendMail is loaded or assigned, setting idSendEmail throws; change
					// the reference instead.
					if (this._E_SendMail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidSendEmailChanging(value);
					this.SendPropertyChanging();
					this._idSendEmail = value;
					this.SendPropertyChanged("idSendEmail");
					this.OnidSendEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_link", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string link
		{
			get
			{
				return this._link;
			}
			set
			{
				if ((this._link != value))
				{
					this.OnlinkChanging(value);
					this.SendPropertyChanging();
					this._link = value;
					this.SendPropertyChanged("link");
					this.OnlinkChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means setting this reference to null marks the row for deletion at
		/// SubmitChanges instead of leaving an orphan; the database cascades deletes from the
		/// parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_SendEmail_Link", Storage="_E_SendMail", ThisKey="idSendEmail", OtherKey="id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public E_SendMail E_SendMail
		{
			get
			{
				return this._E_SendMail.Entity;
			}
			set
			{
				E_SendMail previousValue = this._E_SendMail.Entity;
				// The first assignment passes even if the value is unchanged, because the
				// reference is not yet loaded or assigned.
				if (((previousValue != value) 
							|| (this._E_SendMail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_SendMail.Entity = null;
						previousValue.E_SendEmail_Links.Remove(this);
					}
					this._E_SendMail.Entity = value;
					if ((value != null))
					{
						value.E_SendEmail_Links.Add(this);
						// The key field is written directly, bypassing the idSendEmail guard, and
						// no "idSendEmail" event is raised.
						this._idSendEmail = value.id;
					}
					else
					{
						this._idSendEmail = default(string);
					}
					this.SendPropertyChanged("E_SendMail");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
