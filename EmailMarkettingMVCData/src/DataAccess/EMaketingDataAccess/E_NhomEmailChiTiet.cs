/*
 * Maps one row of dbo.E_NhomEmailChiTiet for LINQ to SQL. The row has six columns keyed by id, and
 * idNhomEmail is a foreign key to E_NhomEmail.id. Each column setter does nothing when the value
 * is unchanged. Otherwise it calls the Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and calls the Changed hook. The E_NhomEmail property keeps the parent
 * reference, the parent's E_NhomEmailChiTiets collection and the idNhomEmail field in step.
 */
#pragma warning disable 1591
namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_NhomEmailChiTiet")]
	public partial class E_NhomEmailChiTiet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so raising it allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idNhomEmail;
		
		private string _email;
		
		private string _fromUrl;
		
		private string _Sex;
		
		private string _Name;
		
		/// <summary>
		/// Holds the parent group once it has been loaded or assigned. The idNhomEmail setter
		/// checks its HasLoadedOrAssignedValue.
		/// </summary>
		private EntityRef<E_NhomEmail> _E_NhomEmail;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks that another part of this partial class may implement. Without an implementation their
    /// calls do nothing.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnidNhomEmailChanging(string value);
    partial void OnidNhomEmailChanged();
    partial void OnemailChanging(string value);
    partial void OnemailChanged();
    partial void OnfromUrlChanging(string value);
    partial void OnfromUrlChanged();
    partial void OnSexChanging(string value);
    partial void OnSexChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public E_NhomEmailChiTiet()
		{
			// Starts with no parent loaded or assigned.
			this._E_NhomEmail = default(EntityRef<E_NhomEmail>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Strings are compared by value, so assigning an equal string raises no events.
				if ((this._id != value))
				{
					this.OnidChanging(value);
					// PropertyChanging is raised before the field changes, so a listener can still
					// see the old value.
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idNhomEmail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idNhomEmail
		{
			get
			{
				return this._idNhomEmail;
			}
			set
			{
				if ((this._idNhomEmail != value))
				{
					// Once the parent is loaded or assigned, changing the key directly throws. For
					// example, a row read with its group must be moved by setting E_NhomEmail
					// instead.
					if (this._E_NhomEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidNhomEmailChanging(value);
					this.SendPropertyChanging();
					this._idNhomEmail = value;
					this.SendPropertyChanged("idNhomEmail");
					this.OnidNhomEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(250)")]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.OnemailChanging(value);
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
					this.OnemailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fromUrl", DbType="NVarChar(MAX)")]
		public string fromUrl
		{
			get
			{
				return this._fromUrl;
			}
			set
			{
				if ((this._fromUrl != value))
				{
					this.OnfromUrlChanging(value);
					this.SendPropertyChanging();
					this._fromUrl = value;
					this.SendPropertyChanged("fromUrl");
					this.OnfromUrlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sex", DbType="NVarChar(20)")]
		public string Sex
		{
			get
			{
				return this._Sex;
			}
			set
			{
				if ((this._Sex != value))
				{
					this.OnSexChanging(value);
					this.SendPropertyChanging();
					this._Sex = value;
					this.SendPropertyChanged("Sex");
					this.OnSexChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_NhomEmail_E_NhomEmailChiTiet", Storage="_E_NhomEmail", ThisKey="idNhomEmail", OtherKey="id", IsForeignKey=true)]
		public E_NhomEmail E_NhomEmail
		{
			get
			{
				return this._E_NhomEmail.Entity;
			}
			set
			{
				E_NhomEmail previousValue = this._E_NhomEmail.Entity;
				// The second test lets the first assignment through even when it equals what
				// Entity currently returns.
				if (((previousValue != value) 
							|| (this._E_NhomEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before the row leaves the old parent's collection. If
						// that removal assigns this property again, the nested call finds nothing
						// to change and returns.
						this._E_NhomEmail.Entity = null;
						previousValue.E_NhomEmailChiTiets.Remove(this);
					}
					this._E_NhomEmail.Entity = value;
					if ((value != null))
					{
						value.E_NhomEmailChiTiets.Add(this);
						// The key is written straight to the field and not through the idNhomEmail
						// setter, which would throw now that a parent is assigned. A group with id
						// "G1" sets idNhomEmail to "G1".
						this._idNhomEmail = value.id;
					}
					else
					{
						// Removing the parent also clears the key to null.
						this._idNhomEmail = default(string);
					}
					this.SendPropertyChanged("E_NhomEmail");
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
			// Each call creates new args carrying the property name, unlike the shared changing
			// args.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
