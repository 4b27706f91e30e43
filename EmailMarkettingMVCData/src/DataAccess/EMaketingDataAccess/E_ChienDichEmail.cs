/*
 * Maps the dbo.E_ChienDichEmail table to a LINQ to SQL entity whose ten column properties and five
 * associations raise change notifications for a DataContext's change tracker. Every column setter
 * follows one order: skip if the value is equal, call the partial On...Changing hook, raise
 * PropertyChanging, write the field, raise PropertyChanged, then call On...Changed. The key
 * columns idKhachHang and idGoiEmail are kept in step with the E_KhachHang and E_GoiEmail
 * references. The three child collections use attach/detach callbacks, so adding or removing a
 * child rewires that child's back-reference to this object.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_ChienDichEmail")]
	public partial class E_ChienDichEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so a listener learns that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _id;

		private string _tenChienDich;

		private string _noiDungChienDich;

		private System.DateTime _ngayBatDau;

		private System.Nullable<System.DateTime> _ngayKetThuc;

		private string _idKhachHang;

		private System.Nullable<decimal> _soLuongMail;

		private string _idGoiEmail;

		private string _replyTo;

		private System.Nullable<int> _trangThai;

		/// <summary>
		/// Child rows whose idChienDichMail matches this id; created in the constructor with
		/// attach/detach callbacks, so the field is never null on a constructed object.
		/// </summary>
		private EntitySet<E_SendMail> _E_SendMails;

		private EntitySet<E_ChienDich_User> _E_ChienDich_Users;

		private EntitySet<E_TaiKhoanMail> _E_TaiKhoanMails;

		/// <summary>
		/// Holds the parent row for idGoiEmail; its HasLoadedOrAssignedValue flag decides whether
		/// idGoiEmail may still be set directly.
		/// </summary>
		private EntityRef<E_GoiEmail> _E_GoiEmail;

		private EntityRef<E_KhachHang> _E_KhachHang;

    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OntenChienDichChanging(string value);
    partial void OntenChienDichChanged();
    partial void OnnoiDungChienDichChanging(string value);
    partial void OnnoiDungChienDichChanged();
    partial void OnngayBatDauChanging(System.DateTime value);
    partial void OnngayBatDauChanged();
    partial void OnngayKetThucChanging(System.Nullable<System.DateTime> value);
    partial void OnngayKetThucChanged();
    partial void OnidKhachHangChanging(string value);
    partial void OnidKhachHangChanged();
    partial void OnsoLuongMailChanging(System.Nullable<decimal> value);
    partial void OnsoLuongMailChanged();
    partial void OnidGoiEmailChanging(string value);
    partial void OnidGoiEmailChanged();
    partial void OnreplyToChanging(string value);
    partial void OnreplyToChanged();
    partial void OntrangThaiChanging(System.Nullable<int> value);
    partial void OntrangThaiChanged();
    #endregion
		
		/// <summary>
		/// Each EntitySet gets this object's attach_ and detach_ methods, so the collection calls
		/// back into this object whenever a child is added or removed.
		/// </summary>
		public E_ChienDichEmail()
		{
			this._E_SendMails = new EntitySet<E_SendMail>(new Action<E_SendMail>(this.attach_E_SendMails), new Action<E_SendMail>(this.detach_E_SendMails));
			this._E_ChienDich_Users = new EntitySet<E_ChienDich_User>(new Action<E_ChienDich_User>(this.attach_E_ChienDich_Users), new Action<E_ChienDich_User>(this.detach_E_ChienDich_Users));
			this._E_TaiKhoanMails = new EntitySet<E_TaiKhoanMail>(new Action<E_TaiKhoanMail>(this.attach_E_TaiKhoanMails), new Action<E_TaiKhoanMail>(this.detach_E_TaiKhoanMails));
			// A default EntityRef is neither loaded nor assigned, so idGoiEmail and idKhachHang
			// can be set directly on a new object until their references are assigned.
			this._E_GoiEmail = default(EntityRef<E_GoiEmail>);
			this._E_KhachHang = default(EntityRef<E_KhachHang>);
			// Runs last, after all collections exist; it does nothing unless another part of this
			// partial class implements it.
			OnCreated();
		}
		
		/// <summary>
		/// Primary key of up to 30 characters; the setter has no key guard, so it can be changed
		/// even after child rows have been linked to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="VarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					// PropertyChanging is raised before the field is written so a tracker can
					// capture the old value first.
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenChienDich", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string tenChienDich
		{
			get
			{
				return this._tenChienDich;
			}
			set
			{
				if ((this._tenChienDich != value))
				{
					this.OntenChienDichChanging(value);
					this.SendPropertyChanging();
					this._tenChienDich = value;
					this.SendPropertyChanged("tenChienDich");
					this.OntenChienDichChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this NText column out of the optimistic-concurrency comparison
		/// on update, so a concurrent edit of only this column is not detected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_noiDungChienDich", DbType="NText NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string noiDungChienDich
		{
			get
			{
				return this._noiDungChienDich;
			}
			set
			{
				if ((this._noiDungChienDich != value))
				{
					this.OnnoiDungChienDichChanging(value);
					this.SendPropertyChanging();
					this._noiDungChienDich = value;
					this.SendPropertyChanged("noiDungChienDich");
					this.OnnoiDungChienDichChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayBatDau", DbType="DateTime NOT NULL")]
		public System.DateTime ngayBatDau
		{
			get
			{
				return this._ngayBatDau;
			}
			set
			{
				if ((this._ngayBatDau != value))
				{
					this.OnngayBatDauChanging(value);
					this.SendPropertyChanging();
					this._ngayBatDau = value;
					this.SendPropertyChanged("ngayBatDau");
					this.OnngayBatDauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayKetThuc", DbType="DateTime")]
		public System.Nullable<System.DateTime> ngayKetThuc
		{
			get
			{
				return this._ngayKetThuc;
			}
			set
			{
				// Nullable comparison treats null and a value as different, so changing null to a
				// date, or back, raises both events.
				if ((this._ngayKetThuc != value))
				{
					this.OnngayKetThucChanging(value);
					this.SendPropertyChanging();
					this._ngayKetThuc = value;
					this.SendPropertyChanged("ngayKetThuc");
					this.OnngayKetThucChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idKhachHang", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idKhachHang
		{
			get
			{
				return this._idKhachHang;
			}
			set
			{
				if ((this._idKhachHang != value))
				{
					// Once E_KhachHang has been loaded or assigned, changing the raw key throws
					// ForeignKeyReferenceAlreadyHasValueException; set E_KhachHang instead, which
					// writes this key itself.
					if (this._E_KhachHang.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidKhachHangChanging(value);
					this.SendPropertyChanging();
					this._idKhachHang = value;
					this.SendPropertyChanged("idKhachHang");
					this.OnidKhachHangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLuongMail", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> soLuongMail
		{
			get
			{
				return this._soLuongMail;
			}
			set
			{
				if ((this._soLuongMail != value))
				{
					this.OnsoLuongMailChanging(value);
					this.SendPropertyChanging();
					this._soLuongMail = value;
					this.SendPropertyChanged("soLuongMail");
					this.OnsoLuongMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idGoiEmail", DbType="VarChar(50)")]
		public string idGoiEmail
		{
			get
			{
				return this._idGoiEmail;
			}
			set
			{
				if ((this._idGoiEmail != value))
				{
					// Same guard as idKhachHang: after E_GoiEmail is loaded or assigned, only the
					// reference can change this key.
					if (this._E_GoiEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidGoiEmailChanging(value);
					this.SendPropertyChanging();
					this._idGoiEmail = value;
					this.SendPropertyChanged("idGoiEmail");
					this.OnidGoiEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_replyTo", DbType="NVarChar(200)")]
		public string replyTo
		{
			get
			{
				return this._replyTo;
			}
			set
			{
				if ((this._replyTo != value))
				{
					this.OnreplyToChanging(value);
					this.SendPropertyChanging();
					this._replyTo = value;
					this.SendPropertyChanged("replyTo");
					this.OnreplyToChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trangThai", DbType="Int")]
		public System.Nullable<int> trangThai
		{
			get
			{
				return this._trangThai;
			}
			set
			{
				// Equality is checked on the nullable int, so writing the same number or null
				// again raises no events.
				if ((this._trangThai != value))
				{
					this.OntrangThaiChanging(value);
					this.SendPropertyChanging();
					this._trangThai = value;
					this.SendPropertyChanged("trangThai");
					this.OntrangThaiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_SendMail", Storage="_E_SendMails", ThisKey="id", OtherKey="idChienDichMail")]
		public EntitySet<E_SendMail> E_SendMails
		{
			get
			{
				return this._E_SendMails;
			}
			set
			{
				// Assign refills the existing set instead of replacing the instance, so the
				// attach/detach callbacks from the constructor stay in place.
				this._E_SendMails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_ChienDich_User", Storage="_E_ChienDich_Users", ThisKey="id", OtherKey="idChienDich")]
		public EntitySet<E_ChienDich_User> E_ChienDich_Users
		{
			get
			{
				return this._E_ChienDich_Users;
			}
			set
			{
				this._E_ChienDich_Users.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_TaiKhoanMail", Storage="_E_TaiKhoanMails", ThisKey="id", OtherKey="idChienDich")]
		public EntitySet<E_TaiKhoanMail> E_TaiKhoanMails
		{
			get
			{
				return this._E_TaiKhoanMails;
			}
			set
			{
				this._E_TaiKhoanMails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_GoiEmail_E_ChienDichEmail", Storage="_E_GoiEmail", ThisKey="idGoiEmail", OtherKey="id", IsForeignKey=true)]
		public E_GoiEmail E_GoiEmail
		{
			get
			{
				return this._E_GoiEmail.Entity;
			}
			set
			{
				E_GoiEmail previousValue = this._E_GoiEmail.Entity;
				// The second test lets the first assignment through even when both sides are null;
				// for example, setting null on a new object still marks the reference as assigned
				// and clears idGoiEmail.
				if (((previousValue != value) 
							|| (this._E_GoiEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection, so if that removal sets this property back to null, the
						// guard sees no change and does not run again.
						this._E_GoiEmail.Entity = null;
						previousValue.E_ChienDichEmails.Remove(this);
					}
					this._E_GoiEmail.Entity = value;
					if ((value != null))
					{
						value.E_ChienDichEmails.Add(this);
						// The key field is written directly, skipping the idGoiEmail setter, which
						// would throw now that the reference is assigned; no "idGoiEmail"
						// notification is raised.
						this._idGoiEmail = value.id;
					}
					else
					{
						// A null parent clears the key, so the object then points to no E_GoiEmail
						// row.
						this._idGoiEmail = default(string);
					}
					this.SendPropertyChanged("E_GoiEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_KhachHang_E_ChienDichEmail", Storage="_E_KhachHang", ThisKey="idKhachHang", OtherKey="id", IsForeignKey=true)]
		public E_KhachHang E_KhachHang
		{
			get
			{
				return this._E_KhachHang.Entity;
			}
			set
			{
				E_KhachHang previousValue = this._E_KhachHang.Entity;
				// Same flow as E_GoiEmail: unlink from the old customer collection, link to the
				// new one, then copy its id into _idKhachHang.
				if (((previousValue != value) 
							|| (this._E_KhachHang.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_KhachHang.Entity = null;
						previousValue.E_ChienDichEmails.Remove(this);
					}
					this._E_KhachHang.Entity = value;
					if ((value != null))
					{
						value.E_ChienDichEmails.Add(this);
						this._idKhachHang = value.id;
					}
					else
					{
						this._idKhachHang = default(string);
					}
					this.SendPropertyChanged("E_KhachHang");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners are checked for null first, so the event is raised only when someone has
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this creates new event args each time to carry the property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _E_SendMails when a child is added; setting the child's reference also gives
		/// the child this id as its key, and this object is flagged changing first.
		/// </summary>
		private void attach_E_SendMails(E_SendMail entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = this;
		}
		
		/// <summary>
		/// Called when a child is removed; nulling the child's reference also clears that child's
		/// key field.
		/// </summary>
		private void detach_E_SendMails(E_SendMail entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = null;
		}
		
		private void attach_E_ChienDich_Users(E_ChienDich_User entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = this;
		}
		
		private void detach_E_ChienDich_Users(E_ChienDich_User entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = null;
		}
		
		/// <summary>
		/// Same callback pattern for E_TaiKhoanMails, which also link to this object through
		/// idChienDich.
		/// </summary>
		private void attach_E_TaiKhoanMails(E_TaiKhoanMail entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = this;
		}
		
		private void detach_E_TaiKhoanMails(E_TaiKhoanMail entity)
		{
			this.SendPropertyChanging();
			entity.E_ChienDichEmail = null;
		}
	}
}
#pragma warning restore 1591
