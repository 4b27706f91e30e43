/*
 * Maps one row of dbo.E_TaiKhoanMail for LINQ to SQL. The row is keyed by id, and idChienDich is a
 * foreign key to E_ChienDichEmail.id. Column setters skip unchanged values and otherwise raise
 * PropertyChanging and PropertyChanged around storing the value. Two associations are kept in step
 * from this side. E_ChienDichEmail links to the parent campaign and writes idChienDich.
 * E_SendMails is the account's E_SendMail rows, matched on their idTaiKhoanMail, and the set's
 * attach and detach callbacks point each added or removed mail at this account or at nothing.
 */
#pragma warning disable 1591
namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_TaiKhoanMail")]
	public partial class E_TaiKhoanMail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args instance with a blank property name, shared by every PropertyChanging
		/// event this class raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idChienDich;
		
		private string _email;
		
		private string _matKhau;
		
		private string _host;
		
		/// <summary>
		/// Nullable, so a missing port stays null rather than becoming 0.
		/// </summary>
		private System.Nullable<int> _port;
		
		/// <summary>
		/// Not nullable. Until assigned it holds DateTime's default value.
		/// </summary>
		private System.DateTime _ngayTao;
		
		private string _hoTen;
		
		private string _hoTenKhongDau;
		
		/// <summary>
		/// Child mails. The set calls attach_E_SendMails and detach_E_SendMails as mails are added
		/// or removed.
		/// </summary>
		private EntitySet<E_SendMail> _E_SendMails;
		
		/// <summary>
		/// Parent campaign, empty until loaded or assigned. Its state controls whether idChienDich
		/// may be set directly.
		/// </summary>
		private EntityRef<E_ChienDichEmail> _E_ChienDichEmail;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hooks for another part of this partial class. Unimplemented ones do nothing when
    /// called.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnidChienDichChanging(string value);
    partial void OnidChienDichChanged();
    partial void OnemailChanging(string value);
    partial void OnemailChanged();
    partial void OnmatKhauChanging(string value);
    partial void OnmatKhauChanged();
    partial void OnhostChanging(string value);
    partial void OnhostChanged();
    partial void OnportChanging(System.Nullable<int> value);
    partial void OnportChanged();
    partial void OnngayTaoChanging(System.DateTime value);
    partial void OnngayTaoChanged();
    partial void OnhoTenChanging(string value);
    partial void OnhoTenChanged();
    partial void OnhoTenKhongDauChanging(string value);
    partial void OnhoTenKhongDauChanged();
    #endregion
		
		public E_TaiKhoanMail()
		{
			// The set must be created with both callbacks before anything is added, because they
			// keep each mail's E_TaiKhoanMail reference matching this collection.
			this._E_SendMails = new EntitySet<E_SendMail>(new Action<E_SendMail>(this.attach_E_SendMails), new Action<E_SendMail>(this.detach_E_SendMails));
			// No campaign is loaded or assigned at creation, so idChienDich can still be set
			// directly.
			this._E_ChienDichEmail = default(EntityRef<E_ChienDichEmail>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				// An equal value is ignored without any events, so assigning the current id is
				// harmless.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idChienDich", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idChienDich
		{
			get
			{
				return this._idChienDich;
			}
			set
			{
				if ((this._idChienDich != value))
				{
					// Throws once the campaign has been loaded or assigned. After that the key
					// changes only through the E_ChienDichEmail property.
					if (this._E_ChienDichEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidChienDichChanging(value);
					this.SendPropertyChanging();
					this._idChienDich = value;
					this.SendPropertyChanged("idChienDich");
					this.OnidChienDichChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_matKhau", DbType="NVarChar(250)")]
		public string matKhau
		{
			get
			{
				return this._matKhau;
			}
			set
			{
				if ((this._matKhau != value))
				{
					this.OnmatKhauChanging(value);
					this.SendPropertyChanging();
					this._matKhau = value;
					this.SendPropertyChanged("matKhau");
					this.OnmatKhauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_host", DbType="NVarChar(250)")]
		public string host
		{
			get
			{
				return this._host;
			}
			set
			{
				if ((this._host != value))
				{
					this.OnhostChanging(value);
					this.SendPropertyChanging();
					this._host = value;
					this.SendPropertyChanged("host");
					this.OnhostChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_port", DbType="Int")]
		public System.Nullable<int> port
		{
			get
			{
				return this._port;
			}
			set
			{
				// Lifted comparison of nullable ints: null against 25 counts as a change, while
				// null against null does not.
				if ((this._port != value))
				{
					this.OnportChanging(value);
					this.SendPropertyChanging();
					this._port = value;
					this.SendPropertyChanged("port");
					this.OnportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayTao", DbType="DateTime NOT NULL")]
		public System.DateTime ngayTao
		{
			get
			{
				return this._ngayTao;
			}
			set
			{
				// DateTime values are compared exactly, so any difference in ticks raises the
				// events.
				if ((this._ngayTao != value))
				{
					this.OnngayTaoChanging(value);
					this.SendPropertyChanging();
					this._ngayTao = value;
					this.SendPropertyChanged("ngayTao");
					this.OnngayTaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hoTen", DbType="NVarChar(250)")]
		public string hoTen
		{
			get
			{
				return this._hoTen;
			}
			set
			{
				if ((this._hoTen != value))
				{
					this.OnhoTenChanging(value);
					this.SendPropertyChanging();
					this._hoTen = value;
					this.SendPropertyChanged("hoTen");
					this.OnhoTenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hoTenKhongDau", DbType="NVarChar(250)")]
		public string hoTenKhongDau
		{
			get
			{
				return this._hoTenKhongDau;
			}
			set
			{
				if ((this._hoTenKhongDau != value))
				{
					this.OnhoTenKhongDauChanging(value);
					this.SendPropertyChanging();
					this._hoTenKhongDau = value;
					this.SendPropertyChanged("hoTenKhongDau");
					this.OnhoTenKhongDauChanged();
				}
			}
		}
		
		/// <summary>
		/// Links through this.id to E_SendMail.idTaiKhoanMail. This side holds no foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_TaiKhoanMail_E_SendMail", Storage="_E_SendMails", ThisKey="id", OtherKey="idTaiKhoanMail")]
		public EntitySet<E_SendMail> E_SendMails
		{
			get
			{
				return this._E_SendMails;
			}
			set
			{
				// Assign refills the existing set instead of replacing it, so the set keeps the
				// callbacks given in the constructor.
				this._E_SendMails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_TaiKhoanMail", Storage="_E_ChienDichEmail", ThisKey="idChienDich", OtherKey="id", IsForeignKey=true)]
		public E_ChienDichEmail E_ChienDichEmail
		{
			get
			{
				return this._E_ChienDichEmail.Entity;
			}
			set
			{
				E_ChienDichEmail previousValue = this._E_ChienDichEmail.Entity;
				// The test also passes when nothing was loaded or assigned yet, so the first
				// assignment always records a value.
				if (((previousValue != value) 
							|| (this._E_ChienDichEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity first means that if removal from the old campaign's list
						// assigns this property again, the nested call sees no change and returns.
						this._E_ChienDichEmail.Entity = null;
						previousValue.E_TaiKhoanMails.Remove(this);
					}
					this._E_ChienDichEmail.Entity = value;
					if ((value != null))
					{
						// Adds the account to the new campaign's list and copies the campaign's id
						// into the key field, bypassing the throwing idChienDich setter.
						value.E_TaiKhoanMails.Add(this);
						this._idChienDich = value.id;
					}
					else
					{
						// With no campaign the key is cleared to null.
						this._idChienDich = default(string);
					}
					this.SendPropertyChanged("E_ChienDichEmail");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared blank-name args.
		/// </summary>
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
		
		/// <summary>
		/// Runs when a mail is added to E_SendMails. It announces a change on this account and then
		/// points the mail at this account.
		/// </summary>
		private void attach_E_SendMails(E_SendMail entity)
		{
			this.SendPropertyChanging();
			entity.E_TaiKhoanMail = this;
		}
		
		/// <summary>
		/// Runs when a mail is removed from E_SendMails. It announces a change and clears the
		/// mail's account reference.
		/// </summary>
		private void detach_E_SendMails(E_SendMail entity)
		{
			this.SendPropertyChanging();
			entity.E_TaiKhoanMail = null;
		}
	}
}
#pragma warning restore 1591
