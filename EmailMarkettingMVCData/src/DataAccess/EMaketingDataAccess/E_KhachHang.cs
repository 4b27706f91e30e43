/*
 * Maps rows of dbo.E_KhachHang to LINQ to SQL objects, one notifying property per column. The
 * E_ChienDichEmails set holds rows whose idKhachHang equals this id. Each setter compares first,
 * then calls its partial Changing hook, raises PropertyChanging, writes the field, raises
 * PropertyChanged with the column name and calls its Changed hook. The attach/detach callbacks
 * wired in the constructor keep each child's E_KhachHang reference matching set membership.
 */
namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.E_KhachHang")]
	public partial class E_KhachHang : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One static instance with an empty property name serves every change notice from every
		/// E_KhachHang, so handlers cannot tell which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _id;

		private string _tenKhachHang;

		private string _diaChi;

		private string _dienThoai;

		private string _email;

		private string _webSite;

		/// <summary>
		/// Maps a nullable DateTime column. Nothing in this class fills it in; it holds whatever
		/// the caller or the database supplies.
		/// </summary>
		private System.Nullable<System.DateTime> _ngayCapNhat;

		/// <summary>
		/// Child rows for the association declared on E_ChienDichEmails. The same set object lives
		/// for the whole life of the entity.
		/// </summary>
		private EntitySet<E_ChienDichEmail> _E_ChienDichEmails;

		partial void OnCreated();
		partial void OnidChanging(string value);
		partial void OnidChanged();
		partial void OntenKhachHangChanging(string value);
		partial void OntenKhachHangChanged();
		partial void OndiaChiChanging(string value);
		partial void OndiaChiChanged();
		partial void OndienThoaiChanging(string value);
		partial void OndienThoaiChanged();
		partial void OnemailChanging(string value);
		partial void OnemailChanged();
		partial void OnwebSiteChanging(string value);
		partial void OnwebSiteChanged();
		partial void OnngayCapNhatChanging(System.Nullable<System.DateTime> value);
		partial void OnngayCapNhatChanged();

		public E_KhachHang()
		{
			// Creates the set with its callbacks before OnCreated, so any OnCreated implementation
			// can already add children.
			this._E_ChienDichEmails = new EntitySet<E_ChienDichEmail>(new Action<E_ChienDichEmail>(this.attach_E_ChienDichEmails), new Action<E_ChienDichEmail>(this.detach_E_ChienDichEmails));
			OnCreated();
		}

		/// <summary>
		/// Primary key, VarChar(30) NOT NULL. There is no length or null check here; an overlong or
		/// null id is rejected only by the database.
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
				// Equal strings, including null replaced by null, skip every hook and event below.
				if ((this._id != value))
				{
					// The change is announced before the write so a tracking DataContext can
					// capture the original row state. The Changed hook sees the new value already
					// stored.
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}

		/// <summary>
		/// This NVarChar(200) NOT NULL column and diaChi below store Unicode text. The phone, email
		/// and web columns that follow are nullable non-Unicode VarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenKhachHang", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string tenKhachHang
		{
			get
			{
				return this._tenKhachHang;
			}
			set
			{
				if ((this._tenKhachHang != value))
				{
					this.OntenKhachHangChanging(value);
					this.SendPropertyChanging();
					this._tenKhachHang = value;
					this.SendPropertyChanged("tenKhachHang");
					this.OntenKhachHangChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diaChi", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string diaChi
		{
			get
			{
				return this._diaChi;
			}
			set
			{
				if ((this._diaChi != value))
				{
					this.OndiaChiChanging(value);
					this.SendPropertyChanging();
					this._diaChi = value;
					this.SendPropertyChanged("diaChi");
					this.OndiaChiChanged();
				}
			}
		}

		/// <summary>
		/// VarChar(15), nullable. The setter applies no format or length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dienThoai", DbType="VarChar(15)")]
		public string dienThoai
		{
			get
			{
				return this._dienThoai;
			}
			set
			{
				if ((this._dienThoai != value))
				{
					this.OndienThoaiChanging(value);
					this.SendPropertyChanging();
					this._dienThoai = value;
					this.SendPropertyChanged("dienThoai");
					this.OndienThoaiChanged();
				}
			}
		}

		/// <summary>
		/// Stored as given: nothing here validates the address form, and null is allowed by the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="VarChar(200)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_webSite", DbType="VarChar(200)")]
		public string webSite
		{
			get
			{
				return this._webSite;
			}
			set
			{
				if ((this._webSite != value))
				{
					this.OnwebSiteChanging(value);
					this.SendPropertyChanging();
					this._webSite = value;
					this.SendPropertyChanged("webSite");
					this.OnwebSiteChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ngayCapNhat", DbType="DateTime")]
		public System.Nullable<System.DateTime> ngayCapNhat
		{
			get
			{
				return this._ngayCapNhat;
			}
			set
			{
				// Lifted comparison on Nullable<DateTime>: null to null raises nothing. Any
				// difference, even in milliseconds, counts as a change, though a SQL DateTime
				// column stores coarser precision.
				if ((this._ngayCapNhat != value))
				{
					this.OnngayCapNhatChanging(value);
					this.SendPropertyChanging();
					this._ngayCapNhat = value;
					this.SendPropertyChanged("ngayCapNhat");
					this.OnngayCapNhatChanged();
				}
			}
		}

		/// <summary>
		/// Matches this id to E_ChienDichEmail.idKhachHang. The set below therefore lists the rows
		/// carrying this row's id in that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="E_KhachHang_E_ChienDichEmail", Storage="_E_ChienDichEmails", ThisKey="id", OtherKey="idKhachHang")]
		public EntitySet<E_ChienDichEmail> E_ChienDichEmails
		{
			get
			{
				return this._E_ChienDichEmails;
			}
			set
			{
				// Assign fills the existing set from value rather than replacing it, so the
				// attach/detach callbacks remain attached.
				this._E_ChienDichEmails.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the empty-named changing notice only when a handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new args with the given name on each call and sends them only when a handler is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// EntitySet calls this on add. The parent announces a change, then the child's E_KhachHang
		/// reference is set to this object.
		/// </summary>
		private void attach_E_ChienDichEmails(E_ChienDichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_KhachHang = this;
		}

		/// <summary>
		/// EntitySet calls this on remove. The parent announces a change, then the child's
		/// E_KhachHang reference becomes null.
		/// </summary>
		private void detach_E_ChienDichEmails(E_ChienDichEmail entity)
		{
			this.SendPropertyChanging();
			entity.E_KhachHang = null;
		}
	}
}
#pragma warning restore 1591
