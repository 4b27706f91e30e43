/*
 * Maps one row of dbo.HT_UsersVaCongViec, identified by userId, maCongViec and maVuViec together.
 * It declares no associations, so the key columns are plain values with no object references to
 * keep in step and no guard against rewriting them. Setters raise PropertyChanging before and
 * PropertyChanged after each real change so a DataContext can track the row.
 */
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HT_UsersVaCongViec")]
	public partial class HT_UsersVaCongViec : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Properties

		/// <summary>
		/// Starts at 0 until set; as one of three key parts, two rows are distinct whenever any one
		/// of the three values differs.
		/// </summary>
		private int _userId;

		private string _maCongViec;

		private string _maVuViec;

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

		/// <summary>
		/// There is no EntityRef or EntitySet to set up, so construction only runs the OnCreated
		/// hook.
		/// </summary>
		public HT_UsersVaCongViec()
		{
			OnCreated();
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
				// No ForeignKeyReferenceAlreadyHasValueException check as in HT_UserThuocNhom:
				// with no mapped reference, any value may be written at any time.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maCongViec", DbType="VarChar(20) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string maCongViec
		{
			get
			{
				return this._maCongViec;
			}
			set
			{
				// Equal strings compare true, so re-assigning the same code raises no
				// notifications.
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
		
		/// <summary>
		/// Marked NOT NULL and CanBeNull=false in the mapping, like maCongViec, so each of the two
		/// string key parts needs a value before the row can be inserted.
		/// </summary>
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

		#region Extensibility Method Definitions

		static partial void OnCreated();
		partial void OnuserIdChanging(int value);
		partial void OnuserIdChanged();
		partial void OnmaCongViecChanging(string value);
		partial void OnmaCongViecChanged();
		partial void OnmaVuViecChanging(string value);
		partial void OnmaVuViecChanged();
		#endregion
	}
}
#pragma warning restore 1591
