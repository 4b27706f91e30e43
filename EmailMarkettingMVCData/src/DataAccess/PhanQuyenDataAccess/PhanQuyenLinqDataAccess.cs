/*
 * Maps permission-related tables and stored procedures for LINQ to SQL. The two entity classes
 * keep column values in private fields and raise PropertyChanging before and PropertyChanged after
 * each real change, so a tracking DataContext can detect edits; partial hook methods run around
 * each change. HT_CongViecVaVuViec has a three-column composite key whose columns are also foreign
 * keys, and its association setters keep those key fields and the parents' child collections in
 * step. LinqPhanQuyenDataContext exposes Table<T> properties for querying and submitting entity
 * types, plus two stored-procedure calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_VuViecCuaCongViec")]
	public partial class HT_VuViecCuaCongViec : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging call passes this one shared instance with an empty property name,
		/// so handlers learn only that some property of this entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _vuViecCuaCongViecId;
		
		private string _maVuViec;
		
		private string _maCongViec;
		
		#region 拡張性メソッドの定義
    /// <summary>
    /// These are partial methods: a call to one is dropped unless another part of this partial
    /// class gives it a body, so unused hooks cost nothing.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnvuViecCuaCongViecIdChanging(int value);
    partial void OnvuViecCuaCongViecIdChanged();
    partial void OnmaVuViecChanging(string value);
    partial void OnmaVuViecChanged();
    partial void OnmaCongViecChanging(string value);
    partial void OnmaCongViecChanged();
    #endregion
		
		public HT_VuViecCuaCongViec()
		{
			this.OnCreated();
		}
		
		/// <summary>
		/// The database fills this IDENTITY key on insert, and AutoSync.OnInsert copies it back
		/// into the property after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vuViecCuaCongViecId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int vuViecCuaCongViecId
		{
			get
			{
				return this._vuViecCuaCongViecId;
			}
			set
			{
				// Every column setter follows the same order: skip if unchanged, run the Changing
				// hook, raise PropertyChanging, store the value, raise PropertyChanged with the
				// name, then run the Changed hook. Raising PropertyChanging before the store lets
				// a tracker capture the old value.
				if ((this._vuViecCuaCongViecId != value))
				{
					this.OnvuViecCuaCongViecIdChanging(value);
					this.SendPropertyChanging();
					this._vuViecCuaCongViecId = value;
					this.SendPropertyChanged("vuViecCuaCongViecId");
					this.OnvuViecCuaCongViecIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The VarChar(20) limit is enforced by the database, not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maVuViec", DbType="VarChar(20)")]
		public string maVuViec
		{
			get
			{
				return this._maVuViec;
			}
			set
			{
				if ((this._maVuViec != value))
				{
					this.OnmaVuViecChanging(value);
					this.SendPropertyChanging();
					this._maVuViec = value;
					this.SendPropertyChanged("maVuViec");
					this.OnmaVuViecChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maCongViec", DbType="VarChar(20)")]
		public string maCongViec
		{
			get
			{
				return this._maCongViec;
			}
			set
			{
				if ((this._maCongViec != value))
				{
					this.OnmaCongViecChanging(value);
					this.SendPropertyChanging();
					this._maCongViec = value;
					this.SendPropertyChanged("maCongViec");
					this.OnmaCongViecChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when a handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event arguments on each call, carrying the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_CongViecVaVuViec")]
	public partial class HT_CongViecVaVuViec : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _maCongViec;
		
		private string _maVuViec;
		
		private string _maNhomUser;
		
		/// <summary>
		/// Each EntityRef holds a parent row, and the constructor leaves it unloaded and
		/// unassigned.
		/// </summary>
		private EntityRef<HT_NhomUser> _HT_NhomUser;
		
		private EntityRef<HT_VuViec> _HT_VuViec;
		
		private EntityRef<HT_CongViec> _HT_CongViec;
		
		#region 拡張性メソッドの定義
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnmaCongViecChanging(string value);
    partial void OnmaCongViecChanged();
    partial void OnmaVuViecChanging(string value);
    partial void OnmaVuViecChanged();
    partial void OnmaNhomUserChanging(string value);
    partial void OnmaNhomUserChanged();
    #endregion
		
		public HT_CongViecVaVuViec()
		{
			this._HT_NhomUser = default(EntityRef<HT_NhomUser>);
			this._HT_VuViec = default(EntityRef<HT_VuViec>);
			this._HT_CongViec = default(EntityRef<HT_CongViec>);
			this.OnCreated();
		}
		
		/// <summary>
		/// This is one of three non-null columns that together form the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maCongViec", DbType="VarChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string maCongViec
		{
			get
			{
				return this._maCongViec;
			}
			set
			{
				if ((this._maCongViec != value))
				{
					// Once HT_CongViec holds a loaded or assigned parent, setting the key directly
					// throws ForeignKeyReferenceAlreadyHasValueException, so the key cannot drift
					// from the referenced row. To change it, set HT_CongViec instead.
					if (this._HT_CongViec.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnmaCongViecChanging(value);
					this.SendPropertyChanging();
					this._maCongViec = value;
					this.SendPropertyChanged("maCongViec");
					this.OnmaCongViecChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maVuViec", DbType="VarChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string maVuViec
		{
			get
			{
				return this._maVuViec;
			}
			set
			{
				if ((this._maVuViec != value))
				{
					if (this._HT_VuViec.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnmaVuViecChanging(value);
					this.SendPropertyChanging();
					this._maVuViec = value;
					this.SendPropertyChanged("maVuViec");
					this.OnmaVuViecChanged();
				}
			}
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_NhomUser_HT_CongViecVaVuViec", Storage="_HT_NhomUser", ThisKey="maNhomUser", OtherKey="maNhomUser", IsForeignKey=true)]
		public HT_NhomUser HT_NhomUser
		{
			get
			{
				return this._HT_NhomUser.Entity;
			}
			set
			{
				HT_NhomUser previousValue = this._HT_NhomUser.Entity;
				// The setter runs on a real change. It also runs on the first assignment while
				// nothing is loaded, even of the current value such as null, and that assignment
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._HT_NhomUser.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If Remove then calls back into
						// this setter with null, previousValue is already null, the reference
						// counts as assigned, and the call does nothing.
						this._HT_NhomUser.Entity = null;
						previousValue.HT_CongViecVaVuViecs.Remove(this);
					}
					this._HT_NhomUser.Entity = value;
					if ((value != null))
					{
						value.HT_CongViecVaVuViecs.Add(this);
						// The setter writes the field directly, not maNhomUser, because that
						// setter would now throw, so maNhomUser's hooks and change event do not
						// fire. For example, assigning a parent whose maNhomUser is "A" sets the
						// key to "A" and raises only "HT_NhomUser". Assigning null clears the key
						// to null.
						this._maNhomUser = value.maNhomUser;
					}
					else
					{
						this._maNhomUser = default(string);
					}
					this.SendPropertyChanged("HT_NhomUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_VuViec_HT_CongViecVaVuViec", Storage="_HT_VuViec", ThisKey="maVuViec", OtherKey="maVuViec", IsForeignKey=true)]
		public HT_VuViec HT_VuViec
		{
			get
			{
				return this._HT_VuViec.Entity;
			}
			set
			{
				HT_VuViec previousValue = this._HT_VuViec.Entity;
				// Uses the same pattern as HT_NhomUser, keyed on maVuViec.
				if (((previousValue != value) 
							|| (this._HT_VuViec.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HT_VuViec.Entity = null;
						previousValue.HT_CongViecVaVuViecs.Remove(this);
					}
					this._HT_VuViec.Entity = value;
					if ((value != null))
					{
						value.HT_CongViecVaVuViecs.Add(this);
						this._maVuViec = value.maVuViec;
					}
					else
					{
						this._maVuViec = default(string);
					}
					this.SendPropertyChanged("HT_VuViec");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_CongViec_HT_CongViecVaVuViec", Storage="_HT_CongViec", ThisKey="maCongViec", OtherKey="maCongViec", IsForeignKey=true)]
		public HT_CongViec HT_CongViec
		{
			get
			{
				return this._HT_CongViec.Entity;
			}
			set
			{
				HT_CongViec previousValue = this._HT_CongViec.Entity;
				// Uses the same pattern, keyed on maCongViec.
				if (((previousValue != value) 
							|| (this._HT_CongViec.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HT_CongViec.Entity = null;
						previousValue.HT_CongViecVaVuViecs.Remove(this);
					}
					this._HT_CongViec.Entity = value;
					if ((value != null))
					{
						value.HT_CongViecVaVuViecs.Add(this);
						this._maCongViec = value.maCongViec;
					}
					else
					{
						this._maCongViec = default(string);
					}
					this.SendPropertyChanged("HT_CongViec");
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
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbEmailMarketting")]
	public partial class LinqPhanQuyenDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute-based mapping, built once and shared by every instance, reads the Table,
		/// Column, Association and Function attributes declared here.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		#region 拡張性メソッドの定義
    partial void OnCreated();
    #endregion
		
		/// <summary>
		/// Throws at construction if the config file has no connection string with this name.
		/// Connects with the provider the connection string's providerName names.
		/// </summary>
		public LinqPhanQuyenDataContext() : 
				base(global::EmailMarketting.MVC.Data.DataAccess.ConnectionFactory.CreateConnection("dbEmailMarketting"), mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Accepts a connection string or a database file path.
		/// </summary>
		public LinqPhanQuyenDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Uses a connection the caller supplies.
		/// </summary>
		public LinqPhanQuyenDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The parameter named mappingSource hides the static field, so the caller's mapping is
		/// used instead of the attribute mapping.
		/// </summary>
		public LinqPhanQuyenDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LinqPhanQuyenDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Each table property returns the context's Table&lt;T&gt;. Queries on it become SQL that
		/// runs when enumerated, and inserts or deletes on it take effect at SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<HT_VuViecCuaCongViec> HT_VuViecCuaCongViecs
		{
			get
			{
				return this.GetTable<HT_VuViecCuaCongViec>();
			}
		}
		
		public System.Data.Linq.Table<HT_CongViecVaVuViec> HT_CongViecVaVuViecs
		{
			get
			{
				return this.GetTable<HT_CongViecVaVuViec>();
			}
		}
		
		public System.Data.Linq.Table<HT_NhomUser> HT_NhomUsers
		{
			get
			{
				return this.GetTable<HT_NhomUser>();
			}
		}
		
		public System.Data.Linq.Table<HT_UsersVaCongViec> HT_UsersVaCongViecs
		{
			get
			{
				return this.GetTable<HT_UsersVaCongViec>();
			}
		}
		
		public System.Data.Linq.Table<HT_UserThuocNhom> HT_UserThuocNhoms
		{
			get
			{
				return this.GetTable<HT_UserThuocNhom>();
			}
		}
		
		public System.Data.Linq.Table<HT_VuViec> HT_VuViecs
		{
			get
			{
				return this.GetTable<HT_VuViec>();
			}
		}
		
		public System.Data.Linq.Table<HT_CongViec> HT_CongViecs
		{
			get
			{
				return this.GetTable<HT_CongViec>();
			}
		}
		
		public System.Data.Linq.Table<HT_User> HT_Users
		{
			get
			{
				return this.GetTable<HT_User>();
			}
		}
		
		/// <summary>
		/// IsComposable marks the routine as usable inside other LINQ queries. GetCurrentMethod
		/// passes this method's attributes to ExecuteMethodCall, which takes from them the routine
		/// name and userName's VarChar(50) type. The result is returned untyped.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_HT_GetCongViecProcess", IsComposable=true)]
		public object sp_HT_GetCongViecProcess([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string userName)
		{
			return ((object)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userName).ReturnValue));
		}
		
		/// <summary>
		/// Runs the procedure with userName and returns its rows mapped to sp_HT_CongViecsResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_HT_CongViecs")]
		public ISingleResult<sp_HT_CongViecsResult> sp_HT_CongViecs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string userName)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userName);
			return ((ISingleResult<sp_HT_CongViecsResult>)(result.ReturnValue));
		}
	}
}
