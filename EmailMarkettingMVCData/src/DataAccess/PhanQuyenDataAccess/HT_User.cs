/*
 * Maps one row of dbo.HT_User for LINQ to SQL. The row is keyed by userId, and userId is an
 * identity value the database assigns. Each column setter ignores unchanged values and otherwise
 * brackets the store with the Changing and Changed hooks and the PropertyChanging and
 * PropertyChanged events. HT_UserThuocNhoms holds the user's HT_UserThuocNhom rows, matched on
 * userId, and its attach and detach callbacks set or clear each row's HT_User as rows are added to
 * or removed from the set.
 */
#pragma warning disable 1591
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_User")]
	public partial class HT_User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared blank-name args, reused by every PropertyChanging event so that no allocation
		/// happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _userId;
		
		private string _userName;
		
		private string _password;
		
		private string _email;
		
		private string _telephone;
		
		private string _note;
		
		/// <summary>
		/// Nullable bool, so a user's status can be true, false or unset.
		/// </summary>
		private System.Nullable<bool> _status;
		
		private string _hoTen;
		
		private string _chucDanh;
		
		/// <summary>
		/// Membership rows of this user. The set calls attach_HT_UserThuocNhoms and
		/// detach_HT_UserThuocNhoms on add and remove.
		/// </summary>
		private EntitySet<HT_UserThuocNhom> _HT_UserThuocNhoms;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hooks, filled in by another part of this partial class if at all. Calls to
    /// unimplemented ones do nothing.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnuserIdChanging(int value);
    partial void OnuserIdChanged();
    partial void OnuserNameChanging(string value);
    partial void OnuserNameChanged();
    partial void OnpasswordChanging(string value);
    partial void OnpasswordChanged();
    partial void OnemailChanging(string value);
    partial void OnemailChanged();
    partial void OntelephoneChanging(string value);
    partial void OntelephoneChanged();
    partial void OnnoteChanging(string value);
    partial void OnnoteChanged();
    partial void OnstatusChanging(System.Nullable<bool> value);
    partial void OnstatusChanged();
    partial void OnhoTenChanging(string value);
    partial void OnhoTenChanged();
    partial void OnchucDanhChanging(string value);
    partial void OnchucDanhChanged();
    #endregion
		
		public HT_User()
		{
			// The set is created with its callbacks before any row can be added, so every added
			// membership gets its HT_User set.
			this._HT_UserThuocNhoms = new EntitySet<HT_UserThuocNhom>(new Action<HT_UserThuocNhom>(this.attach_HT_UserThuocNhoms), new Action<HT_UserThuocNhom>(this.detach_HT_UserThuocNhoms));
			OnCreated();
		}
		
		/// <summary>
		/// The database generates userId. AutoSync.OnInsert reads the new value back into the
		/// object after an insert, so a new user holds 0 until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				// An int equal to the current value is ignored, so no events fire.
				if ((this._userId != value))
				{
					this.OnuserIdChanging(value);
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
					this.OnuserIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string userName
		{
			get
			{
				return this._userName;
			}
			set
			{
				// Equal strings, compared by value, cause no events.
				if ((this._userName != value))
				{
					this.OnuserNameChanging(value);
					this.SendPropertyChanging();
					this._userName = value;
					this.SendPropertyChanged("userName");
					this.OnuserNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL in the mapping, unlike email, telephone and note.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_password", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string password
		{
			get
			{
				return this._password;
			}
			set
			{
				if ((this._password != value))
				{
					this.OnpasswordChanging(value);
					this.SendPropertyChanging();
					this._password = value;
					this.SendPropertyChanged("password");
					this.OnpasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_telephone", DbType="NVarChar(50)")]
		public string telephone
		{
			get
			{
				return this._telephone;
			}
			set
			{
				if ((this._telephone != value))
				{
					this.OntelephoneChanging(value);
					this.SendPropertyChanging();
					this._telephone = value;
					this.SendPropertyChanged("telephone");
					this.OntelephoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_note", DbType="NVarChar(250)")]
		public string note
		{
			get
			{
				return this._note;
			}
			set
			{
				if ((this._note != value))
				{
					this.OnnoteChanging(value);
					this.SendPropertyChanging();
					this._note = value;
					this.SendPropertyChanged("note");
					this.OnnoteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="Bit")]
		public System.Nullable<bool> status
		{
			get
			{
				return this._status;
			}
			set
			{
				// Lifted comparison: changing null to false counts as a change, while null to null
				// does not.
				if ((this._status != value))
				{
					this.OnstatusChanging(value);
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
					this.OnstatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hoTen", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chucDanh", DbType="NVarChar(100)")]
		public string chucDanh
		{
			get
			{
				return this._chucDanh;
			}
			set
			{
				if ((this._chucDanh != value))
				{
					this.OnchucDanhChanging(value);
					this.SendPropertyChanging();
					this._chucDanh = value;
					this.SendPropertyChanged("chucDanh");
					this.OnchucDanhChanged();
				}
			}
		}
		
		/// <summary>
		/// Links this userId to HT_UserThuocNhom.userId. The foreign key is on the membership row,
		/// not here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_User_HT_UserThuocNhom", Storage="_HT_UserThuocNhoms", ThisKey="userId", OtherKey="userId")]
		public EntitySet<HT_UserThuocNhom> HT_UserThuocNhoms
		{
			get
			{
				return this._HT_UserThuocNhoms;
			}
			set
			{
				// Assign refills the existing set rather than swapping in another object, so the
				// constructor's callbacks remain attached.
				this._HT_UserThuocNhoms.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared args, which carry an empty property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args with the property's name for each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a membership row is added to HT_UserThuocNhoms. It announces a change on the
		/// user and then points the row's HT_User at this user.
		/// </summary>
		private void attach_HT_UserThuocNhoms(HT_UserThuocNhom entity)
		{
			this.SendPropertyChanging();
			entity.HT_User = this;
		}
		
		/// <summary>
		/// Runs when a membership row is removed. It announces a change and sets the row's HT_User
		/// to null.
		/// </summary>
		private void detach_HT_UserThuocNhoms(HT_UserThuocNhom entity)
		{
			this.SendPropertyChanging();
			entity.HT_User = null;
		}
	}
}
#pragma warning restore 1591
