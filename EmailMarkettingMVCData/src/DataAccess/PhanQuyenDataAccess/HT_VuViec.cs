/*
 * Maps one row of dbo.HT_VuViec keyed by maVuViec, with the HT_CongViecVaVuViec rows carrying the
 * same maVuViec exposed as an EntitySet. The set's attach and detach handlers set and clear each
 * child's HT_VuViec reference. Every column setter raises PropertyChanging then PropertyChanged
 * around a real change for DataContext change tracking. HT_CongViec and HT_NhomUser each own a set
 * of HT_CongViecVaVuViec rows joined on their own key in the same way.
 */
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_VuViec")]
	public partial class HT_VuViec : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Reused for every changing notification on this type; listeners get an empty PropertyName
		/// and cannot tell which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Properties

		private string _maVuViec;

		private string _tenVuViec;

		private string _ghiChu;

		/// <summary>
		/// Filled only through the EntitySet itself or Assign; the field is never reassigned after
		/// construction.
		/// </summary>
		private EntitySet<HT_CongViecVaVuViec> _HT_CongViecVaVuViecs;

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
		
		public HT_VuViec()
		{
			// Handlers are bound before OnCreated runs, so any child added from that hook already
			// gets its back-reference set.
			this._HT_CongViecVaVuViecs = new EntitySet<HT_CongViecVaVuViec>(new Action<HT_CongViecVaVuViec>(this.attach_HT_CongViecVaVuViecs), new Action<HT_CongViecVaVuViec>(this.detach_HT_CongViecVaVuViecs));
			OnCreated();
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
					this.OnmaVuViecChanging(value);
					this.SendPropertyChanging();
					this._maVuViec = value;
					this.SendPropertyChanged("maVuViec");
					this.OnmaVuViecChanged();
				}
			}
		}
		
		/// <summary>
		/// A shorter limit than the NVarChar(100) ghiChu column; neither length is enforced before
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tenVuViec", DbType="NVarChar(50)")]
		public string tenVuViec
		{
			get
			{
				return this._tenVuViec;
			}
			set
			{
				if ((this._tenVuViec != value))
				{
					this.OntenVuViecChanging(value);
					this.SendPropertyChanging();
					this._tenVuViec = value;
					this.SendPropertyChanged("tenVuViec");
					this.OntenVuViecChanged();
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
		/// ThisKey and OtherKey both name maVuViec: the children are the HT_CongViecVaVuViec rows
		/// whose maVuViec equals this row's.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HT_VuViec_HT_CongViecVaVuViec", Storage="_HT_CongViecVaVuViecs", ThisKey="maVuViec", OtherKey="maVuViec")]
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

		#region Attachment handlers

		private void attach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			// PropertyChanging goes out before the child is touched, the same order the column
			// setters use.
			this.SendPropertyChanging();
			entity.HT_VuViec = this;
		}

		private void detach_HT_CongViecVaVuViecs(HT_CongViecVaVuViec entity)
		{
			this.SendPropertyChanging();
			// Clears the child's HT_VuViec reference to mirror its removal from this set.
			entity.HT_VuViec = null;
		}

		#endregion
		#region Extensibility Method Definitions

		static partial void OnCreated();
		partial void OnmaVuViecChanging(string value);
		partial void OnmaVuViecChanged();
		partial void OntenVuViecChanging(string value);
		partial void OntenVuViecChanged();
		partial void OnghiChuChanging(string value);
		partial void OnghiChuChanged();
		#endregion
	}
}
#pragma warning restore 1591
