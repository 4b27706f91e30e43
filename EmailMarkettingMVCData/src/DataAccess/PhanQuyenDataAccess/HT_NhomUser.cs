/*
 * Maps one row of dbo.HT_NhomUser, keyed by maNhomUser, and holds two child collections joined on
 * that key: HT_CongViecVaVuViec rows and HT_UserThuocNhom rows. Each collection is an EntitySet
 * whose attach and detach handlers set or clear the child's HT_NhomUser reference. Adding a child
 * here therefore ends in the same state as assigning this object on the child. Column setters
 * raise PropertyChanging and PropertyChanged only when the value really differs, feeding a
 * DataContext's change tracking.
 */
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_NhomUser")]
	public partial class HT_NhomUser : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Properties

		private string _maNhomUser;

		private string _tenNhomUser;

		private string _ghiChu;

		private EntitySet<HT_CongViecVaVuViec> _HT_CongViecVaVuViecs;

		/// <summary>
		/// Built in the constructor with its own handler pair; swapping the pairs between the two
		/// sets would point the wrong back-reference at this object.
		/// </summary>
		private EntitySet<HT_UserThuocNhom> _HT_UserThuocNhoms;

		#endregion

		#region Events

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

		#endregion
		
		public HT_NhomUser()
		{
			this._HT_CongViecVaVuViecs = new EntitySet<HT_CongViecVaVuViec>(new Action<HT_CongViecVaVuViec>(this.attach_HT_CongViecVaVuViecs), new Action<HT_CongViecVaVuViec>(this.detach_HT_CongViecVaVuViecs));
			this._HT_UserThuocNhoms = new EntitySet<HT_UserThuocNhom>(new Action<HT_UserThuocNhom>(this.attach_HT_UserThuocNhoms), new Action<HT_UserThuocNhom>(this.detach_HT_UserThuocNhoms));
			OnCreated();
		}
		
		/// <summary>
		/// Both associations below join on this value, and HT_UserThuocNhom copies it into its own
		/// maNhomUser at the moment a group is assigned to it, so children take the key value
		/// current at that time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maNhomUser", DbType="VarChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string maNhomUser
		{
			get
			{
				return this._maNhomUser;
			}
			set
			{
				if ((this._maNhomUser != value))
				{
					this.OnmaNhomUserChanging(value);
					this.SendPropertyChanging();
					this._maNhomUser = value;
					this.SendPropertyChanged("maNhomUser");
					this.OnmaNhomUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenNhomUser", DbType="NVarChar(100)")]
		public string tenNhomUser
		{
			get
			{
				return this._tenNhomUser;
			}
			set
			{
				if ((this._tenNhomUser != value))
				{
					this.OntenNhomUserChanging(value);
					this.SendPropertyChanging();
					this._tenNhomUser = value;
					this.SendPropertyChanged("tenNhomUser");
					this.OntenNhomUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ghiChu", DbType="NVarChar(100)")]
		public string ghiChu
		{
			get
			{
				return this._ghiChu;
			}
			set
			{
				if ((this._ghiChu != value))
				{
					this.OnghiChuChanging(value);
					this.SendPropertyChanging();
					this._ghiChu = value;
					this.SendPropertyChanged("ghiChu");
					this.OnghiChuChanged();
				}
			}
		}
		
		/// <summary>
		/// Children here are the HT_CongViecVaVuViec rows whose maNhomUser equals this group's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_NhomUser_HT_CongViecVaVuViec", Storage="_HT_CongViecVaVuViecs", ThisKey="maNhomUser", OtherKey="maNhomUser")]
		public EntitySet<HT_CongViecVaVuViec> HT_CongViecVaVuViecs
		{
			get
			{
				return this._HT_CongViecVaVuViecs;
			}
			set
			{
				this._HT_CongViecVaVuViecs.Assign(value);
			}
		}
		
		/// <summary>
		/// Children here are the HT_UserThuocNhom rows for this group, one per member user.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_NhomUser_HT_UserThuocNhom", Storage="_HT_UserThuocNhoms", ThisKey="maNhomUser", OtherKey="maNhomUser")]
		public EntitySet<HT_UserThuocNhom> HT_UserThuocNhoms
		{
			get
			{
				return this._HT_UserThuocNhoms;
			}
			set
			{
				// Replacing the contents runs detach for each dropped row and attach for each new
				// one, so every row's HT_NhomUser and key follow.
				this._HT_UserThuocNhoms.Assign(value);
			}
		}

		#region Attachment handlers

		private void attach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			this.SendPropertyChanging();
			entity.HT_NhomUser = this;
		}

		private void detach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			this.SendPropertyChanging();
			entity.HT_NhomUser = null;
		}

		private void attach_HT_UserThuocNhoms(HT_UserThuocNhom entity)
		{
			this.SendPropertyChanging();
			// Going through the child's HT_NhomUser setter, not just a field, makes the child copy
			// this group's maNhomUser into its own key as well.
			entity.HT_NhomUser = this;
		}

		private void detach_HT_UserThuocNhoms(HT_UserThuocNhom entity)
		{
			this.SendPropertyChanging();
			// Through the child's setter this also resets the child's maNhomUser to null, because
			// HT_UserThuocNhom clears its key when its group is cleared.
			entity.HT_NhomUser = null;
		}

		#endregion
		#region Extensibility Method Definitions

		/// <summary>
		/// Invoked by the constructor after both sets exist.
		/// </summary>
		static partial void OnCreated();
		partial void OnmaNhomUserChanging(string value);
		partial void OnmaNhomUserChanged();
		partial void OntenNhomUserChanging(string value);
		partial void OntenNhomUserChanged();
		partial void OnghiChuChanging(string value);
		partial void OnghiChuChanged();
		#endregion
	}
}
#pragma warning restore 1591
