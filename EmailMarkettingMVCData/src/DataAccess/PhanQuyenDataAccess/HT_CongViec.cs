/*
 * Maps one row of dbo.HT_CongViec to an object whose setters report each change through
 * PropertyChanging before the field is written and PropertyChanged after it, which is how a LINQ
 * to SQL DataContext tracks edits for SubmitChanges. Rows of HT_CongViecVaVuViec that share
 * maCongViec are exposed through an EntitySet. Its attach and detach handlers point each child's
 * back-reference at this object or clear it. Per-property Changing and Changed partial methods run
 * around every real change, and they compile away unless another part of this partial class
 * implements them.
 */
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_CongViec")]
	public partial class HT_CongViec : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// raise, so a set allocates nothing here; an empty name signals that the object as a whole
		/// is about to change, which is all the change tracker needs before copying original
		/// values.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Properties

		private string _maCongViec;

		private string _tenCongViec;

		private string _tenController;

		private string _tenAction;

		private bool _onMenu;

		private System.Nullable<int> _doUuTien;

		private string _ghiChu;

		private string _maCha;

		/// <summary>
		/// Created once in the constructor and never replaced; the property setter only refills it
		/// through Assign, so the attach and detach handlers stay wired for the object's lifetime.
		/// </summary>
		private EntitySet<HT_CongViecVaVuViec> _HT_CongViecVaVuViecs;

		#endregion

		#region Events

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before any field is written so a listener can still read the old values; skipped
		/// when nobody has subscribed.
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

		#endregion
		
		public HT_CongViec()
		{
			// The EntitySet calls attach_HT_CongViecVaVuViecs for each child added and
			// detach_HT_CongViecVaVuViecs for each one removed, which keeps both sides of the
			// relation in step.
			this._HT_CongViecVaVuViecs = new EntitySet<HT_CongViecVaVuViec>(new Action<HT_CongViecVaVuViec>(this.attach_HT_CongViecVaVuViecs), new Action<HT_CongViecVaVuViec>(this.detach_HT_CongViecVaVuViecs));
			// Runs after the set exists, so an OnCreated implementation can already use
			// HT_CongViecVaVuViecs.
			OnCreated();
		}
		
		/// <summary>
		/// Identity column of the row; once the object is tracked by a DataContext, LINQ to SQL
		/// rejects a changed value here.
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
				// Strings compare by value, so assigning "CV01" over an existing "CV01" raises no
				// events and calls no hooks.
				if ((this._maCongViec != value))
				{
					// Order for each change: OnXChanging with the new value, PropertyChanging,
					// field write, PropertyChanged with the property name, then OnXChanged; every
					// column setter below follows it.
					this.OnmaCongViecChanging(value);
					this.SendPropertyChanging();
					this._maCongViec = value;
					this.SendPropertyChanged("maCongViec");
					this.OnmaCongViecChanged();
				}
			}
		}
		
		/// <summary>
		/// The NVarChar length is not checked here; an over-long value is only refused by the
		/// database when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenCongViec", DbType="NVarChar(100)")]
		public string tenCongViec
		{
			get
			{
				return this._tenCongViec;
			}
			set
			{
				if ((this._tenCongViec != value))
				{
					this.OntenCongViecChanging(value);
					this.SendPropertyChanging();
					this._tenCongViec = value;
					this.SendPropertyChanged("tenCongViec");
					this.OntenCongViecChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenController", DbType="NVarChar(50)")]
		public string tenController
		{
			get
			{
				return this._tenController;
			}
			set
			{
				if ((this._tenController != value))
				{
					this.OntenControllerChanging(value);
					this.SendPropertyChanging();
					this._tenController = value;
					this.SendPropertyChanged("tenController");
					this.OntenControllerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenAction", DbType="NVarChar(50)")]
		public string tenAction
		{
			get
			{
				return this._tenAction;
			}
			set
			{
				if ((this._tenAction != value))
				{
					this.OntenActionChanging(value);
					this.SendPropertyChanging();
					this._tenAction = value;
					this.SendPropertyChanged("tenAction");
					this.OntenActionChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object starts at false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onMenu", DbType="Bit NOT NULL")]
		public bool onMenu
		{
			get
			{
				return this._onMenu;
			}
			set
			{
				if ((this._onMenu != value))
				{
					this.OnonMenuChanging(value);
					this.SendPropertyChanging();
					this._onMenu = value;
					this.SendPropertyChanged("onMenu");
					this.OnonMenuChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_doUuTien", DbType="Int")]
		public System.Nullable<int> doUuTien
		{
			get
			{
				return this._doUuTien;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null to 5 or 5 to null counts as a change,
				// null to null does not.
				if ((this._doUuTien != value))
				{
					this.OndoUuTienChanging(value);
					this.SendPropertyChanging();
					this._doUuTien = value;
					this.SendPropertyChanged("doUuTien");
					this.OndoUuTienChanged();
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
		/// Same VarChar(20) type as maCongViec, but no association is mapped on it, so nothing in
		/// this class ties its value to another row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maCha", DbType="VarChar(20)")]
		public string maCha
		{
			get
			{
				return this._maCha;
			}
			set
			{
				if ((this._maCha != value))
				{
					this.OnmaChaChanging(value);
					this.SendPropertyChanging();
					this._maCha = value;
					this.SendPropertyChanged("maCha");
					this.OnmaChaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_CongViec_HT_CongViecVaVuViec", Storage="_HT_CongViecVaVuViecs", ThisKey="maCongViec", OtherKey="maCongViec")]
		public EntitySet<HT_CongViecVaVuViec> HT_CongViecVaVuViecs
		{
			get
			{
				return this._HT_CongViecVaVuViecs;
			}
			set
			{
				// Assign replaces the set's contents, so children dropped from the old contents
				// pass through detach and new ones through attach.
				this._HT_CongViecVaVuViecs.Assign(value);
			}
		}

		#region Attachment handlers

		private void attach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			// Marks this object as changing before the child's back-reference is pointed here.
			this.SendPropertyChanging();
			entity.HT_CongViec = this;
		}

		private void detach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			this.SendPropertyChanging();
			// Mirrors the child's removal from this set by clearing its reference to this object.
			entity.HT_CongViec = null;
		}

		#endregion
		#region Extensibility Method Definitions

		/// <summary>
		/// Called from the constructor; with no implementation anywhere, the call is removed
		/// entirely.
		/// </summary>
		static partial void OnCreated();
		partial void OnmaCongViecChanging(string value);
		partial void OnmaCongViecChanged();
		partial void OntenCongViecChanging(string value);
		partial void OntenCongViecChanged();
		partial void OntenControllerChanging(string value);
		partial void OntenControllerChanged();
		partial void OntenActionChanging(string value);
		partial void OntenActionChanged();
		partial void OnonMenuChanging(bool value);
		partial void OnonMenuChanged();
		partial void OndoUuTienChanging(System.Nullable<int> value);
		partial void OndoUuTienChanged();
		partial void OnghiChuChanging(string value);
		partial void OnghiChuChanged();
		partial void OnmaChaChanging(string value);
		partial void OnmaChaChanged();
		#endregion
	}
}
#pragma warning restore 1591
