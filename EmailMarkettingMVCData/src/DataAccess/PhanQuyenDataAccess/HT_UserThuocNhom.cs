/*
 * Maps one row of dbo.HT_UserThuocNhom, whose composite key maNhomUser plus userId links one
 * HT_NhomUser to one HT_User. Each key column is mirrored by an EntityRef to the parent object.
 * The association setters keep the reference, the parent's child set and the key field consistent.
 * The key setters throw once the matching reference has been loaded or assigned, so from then on
 * the key changes only by assigning a different parent.
 */
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_UserThuocNhom")]
	public partial class HT_UserThuocNhom : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Properties

		private string _maNhomUser;

		private int _userId;

		private EntityRef<HT_NhomUser> _HT_NhomUser;

		private EntityRef<HT_User> _HT_User;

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
		
		public HT_UserThuocNhom()
		{
			// The default EntityRef is neither loaded nor assigned, which is what lets the key
			// setters be used freely until a parent is set.
			this._HT_NhomUser = default(EntityRef<HT_NhomUser>);
			this._HT_User = default(EntityRef<HT_User>);
			OnCreated();
		}
		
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
					// Once the group reference has been loaded or assigned, even to null, a direct
					// key write would let key and reference disagree, so it throws; assign
					// HT_NhomUser instead.
					if (this._HT_NhomUser.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnmaNhomUserChanging(value);
					this.SendPropertyChanging();
					this._maNhomUser = value;
					this.SendPropertyChanged("maNhomUser");
					this.OnmaNhomUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					if (this._HT_User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnuserIdChanging(value);
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
					this.OnuserIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_NhomUser_HT_UserThuocNhom", Storage="_HT_NhomUser", ThisKey="maNhomUser", OtherKey="maNhomUser", IsForeignKey=true)]
		public HT_NhomUser HT_NhomUser
		{
			get
			{
				return this._HT_NhomUser.Entity;
			}
			set
			{
				HT_NhomUser previousValue = this._HT_NhomUser.Entity;
				if (((previousValue != value) 
							|| (this._HT_NhomUser.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that when HT_NhomUser's detach handler assigns
						// null back into this setter, it finds previousValue null with the
						// reference already assigned and exits without repeating the work.
						this._HT_NhomUser.Entity = null;
						previousValue.HT_UserThuocNhoms.Remove(this);
					}
					// Stored before Add for the same reason: HT_NhomUser's attach handler assigns
					// this property again, and finding value already in place it changes nothing.
					this._HT_NhomUser.Entity = value;
					if ((value != null))
					{
						value.HT_UserThuocNhoms.Add(this);
						// Written to the field, not the maNhomUser property, because that setter
						// would now throw; assigning a group with key "G1" leaves maNhomUser "G1".
						this._maNhomUser = value.maNhomUser;
					}
					else
					{
						// Clearing the group sets the key part to null, the string default.
						this._maNhomUser = default(string);
					}
					this.SendPropertyChanged("HT_NhomUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_User_HT_UserThuocNhom", Storage="_HT_User", ThisKey="userId", OtherKey="userId", IsForeignKey=true)]
		public HT_User HT_User
		{
			get
			{
				return this._HT_User.Entity;
			}
			set
			{
				HT_User previousValue = this._HT_User.Entity;
				if (((previousValue != value) 
							|| (this._HT_User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HT_User.Entity = null;
						previousValue.HT_UserThuocNhoms.Remove(this);
					}
					this._HT_User.Entity = value;
					if ((value != null))
					{
						value.HT_UserThuocNhoms.Add(this);
						// Same field-only write as for the group key; a user with userId 7 leaves
						// this row's userId 7.
						this._userId = value.userId;
					}
					else
					{
						// Clearing the user sets userId to 0, the int default.
						this._userId = default(int);
					}
					this.SendPropertyChanged("HT_User");
				}
			}
		}

		#region Extensibility Method Definitions

		static partial void OnCreated();
		partial void OnmaNhomUserChanging(string value);
		partial void OnmaNhomUserChanged();
		partial void OnuserIdChanging(int value);
		partial void OnuserIdChanged();
		#endregion
	}
}
#pragma warning restore 1591
