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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_SendMail")]
	public partial class E_SendMail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idChienDichMail;
		
		private string _idTaiKhoanMail;
		
		private string _tieuDeEmail;
		
		private string _replyBy;
		
		private string _noiDungEmail;
		
		private System.Nullable<System.DateTime> _ngayLap;
		
		private System.Nullable<int> _nguoiLap;
		
		private System.Nullable<System.DateTime> _ngayGui;
		
		private System.Nullable<int> _nguoiGui;
		
		private System.Nullable<int> _soLanGuiMail;
		
		private string _danhSachEmailLe;
		
		private string _noiDungEmailGui;
		
		private EntitySet<E_LyLichEmail> _E_LyLichEmails;
		
		private EntitySet<E_SendEmail_Link> _E_SendEmail_Links;
		
		private EntitySet<E_SenMailChiTiet> _E_SenMailChiTiets;
		
		private EntityRef<E_ChienDichEmail> _E_ChienDichEmail;
		
		private EntityRef<E_TaiKhoanMail> _E_TaiKhoanMail;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnidChienDichMailChanging(string value);
    partial void OnidChienDichMailChanged();
    partial void OnidTaiKhoanMailChanging(string value);
    partial void OnidTaiKhoanMailChanged();
    partial void OntieuDeEmailChanging(string value);
    partial void OntieuDeEmailChanged();
    partial void OnreplyByChanging(string value);
    partial void OnreplyByChanged();
    partial void OnnoiDungEmailChanging(string value);
    partial void OnnoiDungEmailChanged();
    partial void OnngayLapChanging(System.Nullable<System.DateTime> value);
    partial void OnngayLapChanged();
    partial void OnnguoiLapChanging(System.Nullable<int> value);
    partial void OnnguoiLapChanged();
    partial void OnngayGuiChanging(System.Nullable<System.DateTime> value);
    partial void OnngayGuiChanged();
    partial void OnnguoiGuiChanging(System.Nullable<int> value);
    partial void OnnguoiGuiChanged();
    partial void OnsoLanGuiMailChanging(System.Nullable<int> value);
    partial void OnsoLanGuiMailChanged();
    partial void OndanhSachEmailLeChanging(string value);
    partial void OndanhSachEmailLeChanged();
    partial void OnnoiDungEmailGuiChanging(string value);
    partial void OnnoiDungEmailGuiChanged();
    #endregion
		
		public E_SendMail()
		{
			this._E_LyLichEmails = new EntitySet<E_LyLichEmail>(new Action<E_LyLichEmail>(this.attach_E_LyLichEmails), new Action<E_LyLichEmail>(this.detach_E_LyLichEmails));
			this._E_SendEmail_Links = new EntitySet<E_SendEmail_Link>(new Action<E_SendEmail_Link>(this.attach_E_SendEmail_Links), new Action<E_SendEmail_Link>(this.detach_E_SendEmail_Links));
			this._E_SenMailChiTiets = new EntitySet<E_SenMailChiTiet>(new Action<E_SenMailChiTiet>(this.attach_E_SenMailChiTiets), new Action<E_SenMailChiTiet>(this.detach_E_SenMailChiTiets));
			this._E_ChienDichEmail = default(EntityRef<E_ChienDichEmail>);
			this._E_TaiKhoanMail = default(EntityRef<E_TaiKhoanMail>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idChienDichMail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idChienDichMail
		{
			get
			{
				return this._idChienDichMail;
			}
			set
			{
				if ((this._idChienDichMail != value))
				{
					if (this._E_ChienDichEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidChienDichMailChanging(value);
					this.SendPropertyChanging();
					this._idChienDichMail = value;
					this.SendPropertyChanged("idChienDichMail");
					this.OnidChienDichMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTaiKhoanMail", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string idTaiKhoanMail
		{
			get
			{
				return this._idTaiKhoanMail;
			}
			set
			{
				if ((this._idTaiKhoanMail != value))
				{
					if (this._E_TaiKhoanMail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnidTaiKhoanMailChanging(value);
					this.SendPropertyChanging();
					this._idTaiKhoanMail = value;
					this.SendPropertyChanged("idTaiKhoanMail");
					this.OnidTaiKhoanMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tieuDeEmail", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string tieuDeEmail
		{
			get
			{
				return this._tieuDeEmail;
			}
			set
			{
				if ((this._tieuDeEmail != value))
				{
					this.OntieuDeEmailChanging(value);
					this.SendPropertyChanging();
					this._tieuDeEmail = value;
					this.SendPropertyChanged("tieuDeEmail");
					this.OntieuDeEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_replyBy", DbType="NVarChar(MAX)")]
		public string replyBy
		{
			get
			{
				return this._replyBy;
			}
			set
			{
				if ((this._replyBy != value))
				{
					this.OnreplyByChanging(value);
					this.SendPropertyChanging();
					this._replyBy = value;
					this.SendPropertyChanged("replyBy");
					this.OnreplyByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_noiDungEmail", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string noiDungEmail
		{
			get
			{
				return this._noiDungEmail;
			}
			set
			{
				if ((this._noiDungEmail != value))
				{
					this.OnnoiDungEmailChanging(value);
					this.SendPropertyChanging();
					this._noiDungEmail = value;
					this.SendPropertyChanged("noiDungEmail");
					this.OnnoiDungEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayLap", DbType="DateTime")]
		public System.Nullable<System.DateTime> ngayLap
		{
			get
			{
				return this._ngayLap;
			}
			set
			{
				if ((this._ngayLap != value))
				{
					this.OnngayLapChanging(value);
					this.SendPropertyChanging();
					this._ngayLap = value;
					this.SendPropertyChanged("ngayLap");
					this.OnngayLapChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nguoiLap", DbType="Int")]
		public System.Nullable<int> nguoiLap
		{
			get
			{
				return this._nguoiLap;
			}
			set
			{
				if ((this._nguoiLap != value))
				{
					this.OnnguoiLapChanging(value);
					this.SendPropertyChanging();
					this._nguoiLap = value;
					this.SendPropertyChanged("nguoiLap");
					this.OnnguoiLapChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayGui", DbType="DateTime")]
		public System.Nullable<System.DateTime> ngayGui
		{
			get
			{
				return this._ngayGui;
			}
			set
			{
				if ((this._ngayGui != value))
				{
					this.OnngayGuiChanging(value);
					this.SendPropertyChanging();
					this._ngayGui = value;
					this.SendPropertyChanged("ngayGui");
					this.OnngayGuiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nguoiGui", DbType="Int")]
		public System.Nullable<int> nguoiGui
		{
			get
			{
				return this._nguoiGui;
			}
			set
			{
				if ((this._nguoiGui != value))
				{
					this.OnnguoiGuiChanging(value);
					this.SendPropertyChanging();
					this._nguoiGui = value;
					this.SendPropertyChanged("nguoiGui");
					this.OnnguoiGuiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLanGuiMail", DbType="Int")]
		public System.Nullable<int> soLanGuiMail
		{
			get
			{
				return this._soLanGuiMail;
			}
			set
			{
				if ((this._soLanGuiMail != value))
				{
					this.OnsoLanGuiMailChanging(value);
					this.SendPropertyChanging();
					this._soLanGuiMail = value;
					this.SendPropertyChanged("soLanGuiMail");
					this.OnsoLanGuiMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_danhSachEmailLe", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string danhSachEmailLe
		{
			get
			{
				return this._danhSachEmailLe;
			}
			set
			{
				if ((this._danhSachEmailLe != value))
				{
					this.OndanhSachEmailLeChanging(value);
					this.SendPropertyChanging();
					this._danhSachEmailLe = value;
					this.SendPropertyChanged("danhSachEmailLe");
					this.OndanhSachEmailLeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_noiDungEmailGui", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string noiDungEmailGui
		{
			get
			{
				return this._noiDungEmailGui;
			}
			set
			{
				if ((this._noiDungEmailGui != value))
				{
					this.OnnoiDungEmailGuiChanging(value);
					this.SendPropertyChanging();
					this._noiDungEmailGui = value;
					this.SendPropertyChanged("noiDungEmailGui");
					this.OnnoiDungEmailGuiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_LyLichEmail", Storage="_E_LyLichEmails", ThisKey="id", OtherKey="idSenMail")]
		public EntitySet<E_LyLichEmail> E_LyLichEmails
		{
			get
			{
				return this._E_LyLichEmails;
			}
			set
			{
				this._E_LyLichEmails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_SendEmail_Link", Storage="_E_SendEmail_Links", ThisKey="id", OtherKey="idSendEmail")]
		public EntitySet<E_SendEmail_Link> E_SendEmail_Links
		{
			get
			{
				return this._E_SendEmail_Links;
			}
			set
			{
				this._E_SendEmail_Links.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SendMail_E_SenMailChiTiet", Storage="_E_SenMailChiTiets", ThisKey="id", OtherKey="idSenMail")]
		public EntitySet<E_SenMailChiTiet> E_SenMailChiTiets
		{
			get
			{
				return this._E_SenMailChiTiets;
			}
			set
			{
				this._E_SenMailChiTiets.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_SendMail", Storage="_E_ChienDichEmail", ThisKey="idChienDichMail", OtherKey="id", IsForeignKey=true)]
		public E_ChienDichEmail E_ChienDichEmail
		{
			get
			{
				return this._E_ChienDichEmail.Entity;
			}
			set
			{
				E_ChienDichEmail previousValue = this._E_ChienDichEmail.Entity;
				if (((previousValue != value) 
							|| (this._E_ChienDichEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_ChienDichEmail.Entity = null;
						previousValue.E_SendMails.Remove(this);
					}
					this._E_ChienDichEmail.Entity = value;
					if ((value != null))
					{
						value.E_SendMails.Add(this);
						this._idChienDichMail = value.id;
					}
					else
					{
						this._idChienDichMail = default(string);
					}
					this.SendPropertyChanged("E_ChienDichEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_TaiKhoanMail_E_SendMail", Storage="_E_TaiKhoanMail", ThisKey="idTaiKhoanMail", OtherKey="id", IsForeignKey=true)]
		public E_TaiKhoanMail E_TaiKhoanMail
		{
			get
			{
				return this._E_TaiKhoanMail.Entity;
			}
			set
			{
				E_TaiKhoanMail previousValue = this._E_TaiKhoanMail.Entity;
				if (((previousValue != value) 
							|| (this._E_TaiKhoanMail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_TaiKhoanMail.Entity = null;
						previousValue.E_SendMails.Remove(this);
					}
					this._E_TaiKhoanMail.Entity = value;
					if ((value != null))
					{
						value.E_SendMails.Add(this);
						this._idTaiKhoanMail = value.id;
					}
					else
					{
						this._idTaiKhoanMail = default(string);
					}
					this.SendPropertyChanged("E_TaiKhoanMail");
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
		
		private void attach_E_LyLichEmails(E_LyLichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = this;
		}
		
		private void detach_E_LyLichEmails(E_LyLichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = null;
		}
		
		private void attach_E_SendEmail_Links(E_SendEmail_Link entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = this;
		}
		
		private void detach_E_SendEmail_Links(E_SendEmail_Link entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = null;
		}
		
		private void attach_E_SenMailChiTiets(E_SenMailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = this;
		}
		
		private void detach_E_SenMailChiTiets(E_SenMailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_SendMail = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_ChienDich_User")]
	public partial class E_ChienDich_User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _idChienDich;
		
		private int _userId;
		
		private EntityRef<E_ChienDichEmail> _E_ChienDichEmail;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OnidChienDichChanging(string value);
    partial void OnidChienDichChanged();
    partial void OnuserIdChanging(int value);
    partial void OnuserIdChanged();
    #endregion
		
		public E_ChienDich_User()
		{
			this._E_ChienDichEmail = default(EntityRef<E_ChienDichEmail>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="Int NOT NULL")]
		public int userId
		{
			get
			{
				return this._userId;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_ChienDichEmail_E_ChienDich_User", Storage="_E_ChienDichEmail", ThisKey="idChienDich", OtherKey="id", IsForeignKey=true)]
		public E_ChienDichEmail E_ChienDichEmail
		{
			get
			{
				return this._E_ChienDichEmail.Entity;
			}
			set
			{
				E_ChienDichEmail previousValue = this._E_ChienDichEmail.Entity;
				if (((previousValue != value) 
							|| (this._E_ChienDichEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._E_ChienDichEmail.Entity = null;
						previousValue.E_ChienDich_Users.Remove(this);
					}
					this._E_ChienDichEmail.Entity = value;
					if ((value != null))
					{
						value.E_ChienDich_Users.Add(this);
						this._idChienDich = value.id;
					}
					else
					{
						this._idChienDich = default(string);
					}
					this.SendPropertyChanged("E_ChienDichEmail");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_SenMail_NhomEmail")]
	public partial class E_SenMail_NhomEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _id;
		
		private string _tenNhom;
		
		private System.Nullable<decimal> _soLuongEmail;
		
		private string _idSenMail;
		
		private string _idNhomEmail;
		
		private System.Nullable<bool> _isNhomEmail;
		
		private string _idChienDichMail;
		
		private EntitySet<E_SenMailChiTiet> _E_SenMailChiTiets;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnidChanging(string value);
    partial void OnidChanged();
    partial void OntenNhomChanging(string value);
    partial void OntenNhomChanged();
    partial void OnsoLuongEmailChanging(System.Nullable<decimal> value);
    partial void OnsoLuongEmailChanged();
    partial void OnidSenMailChanging(string value);
    partial void OnidSenMailChanged();
    partial void OnidNhomEmailChanging(string value);
    partial void OnidNhomEmailChanged();
    partial void OnisNhomEmailChanging(System.Nullable<bool> value);
    partial void OnisNhomEmailChanged();
    partial void OnidChienDichMailChanging(string value);
    partial void OnidChienDichMailChanged();
    #endregion
		
		public E_SenMail_NhomEmail()
		{
			this._E_SenMailChiTiets = new EntitySet<E_SenMailChiTiet>(new Action<E_SenMailChiTiet>(this.attach_E_SenMailChiTiets), new Action<E_SenMailChiTiet>(this.detach_E_SenMailChiTiets));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenNhom", DbType="NVarChar(MAX)")]
		public string tenNhom
		{
			get
			{
				return this._tenNhom;
			}
			set
			{
				if ((this._tenNhom != value))
				{
					this.OntenNhomChanging(value);
					this.SendPropertyChanging();
					this._tenNhom = value;
					this.SendPropertyChanged("tenNhom");
					this.OntenNhomChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_soLuongEmail", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> soLuongEmail
		{
			get
			{
				return this._soLuongEmail;
			}
			set
			{
				if ((this._soLuongEmail != value))
				{
					this.OnsoLuongEmailChanging(value);
					this.SendPropertyChanging();
					this._soLuongEmail = value;
					this.SendPropertyChanged("soLuongEmail");
					this.OnsoLuongEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSenMail", DbType="VarChar(30)")]
		public string idSenMail
		{
			get
			{
				return this._idSenMail;
			}
			set
			{
				if ((this._idSenMail != value))
				{
					this.OnidSenMailChanging(value);
					this.SendPropertyChanging();
					this._idSenMail = value;
					this.SendPropertyChanged("idSenMail");
					this.OnidSenMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idNhomEmail", DbType="VarChar(50)")]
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
					this.OnidNhomEmailChanging(value);
					this.SendPropertyChanging();
					this._idNhomEmail = value;
					this.SendPropertyChanged("idNhomEmail");
					this.OnidNhomEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isNhomEmail", DbType="Bit")]
		public System.Nullable<bool> isNhomEmail
		{
			get
			{
				return this._isNhomEmail;
			}
			set
			{
				if ((this._isNhomEmail != value))
				{
					this.OnisNhomEmailChanging(value);
					this.SendPropertyChanging();
					this._isNhomEmail = value;
					this.SendPropertyChanged("isNhomEmail");
					this.OnisNhomEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idChienDichMail", DbType="VarChar(30)")]
		public string idChienDichMail
		{
			get
			{
				return this._idChienDichMail;
			}
			set
			{
				if ((this._idChienDichMail != value))
				{
					this.OnidChienDichMailChanging(value);
					this.SendPropertyChanging();
					this._idChienDichMail = value;
					this.SendPropertyChanged("idChienDichMail");
					this.OnidChienDichMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_SenMail_NhomEmail_E_SenMailChiTiet", Storage="_E_SenMailChiTiets", ThisKey="id", OtherKey="idSendMail_NhomEmail")]
		public EntitySet<E_SenMailChiTiet> E_SenMailChiTiets
		{
			get
			{
				return this._E_SenMailChiTiets;
			}
			set
			{
				this._E_SenMailChiTiets.Assign(value);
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
		
		private void attach_E_SenMailChiTiets(E_SenMailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_SenMail_NhomEmail = this;
		}
		
		private void detach_E_SenMailChiTiets(E_SenMailChiTiet entity)
		{
			this.SendPropertyChanging();
			entity.E_SenMail_NhomEmail = null;
		}
	}
}
#pragma warning restore 1591
