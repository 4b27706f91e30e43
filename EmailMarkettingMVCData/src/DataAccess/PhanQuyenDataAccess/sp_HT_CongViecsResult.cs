/*
 * Holds one result row of the sp_HT_CongViecs call as LINQ to SQL reads it. Each ColumnAttribute
 * names its backing field in Storage, so rows are filled straight into the private fields rather
 * than through the setters. The setters assign only when the value differs and raise no change
 * events, because the class tracks nothing.
 */
#pragma warning disable 1591
namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess
{
	using System.Data.Linq.Mapping;

	public partial class sp_HT_CongViecsResult
	{
		
		private string _maCongViec;
		
		private string _tenCongViec;
		
		private string _tenController;
		
		private string _tenAction;
		
		private string _maCha;
		
		private string _ghiChu;
		
		public sp_HT_CongViecsResult()
		{
		}
		
		/// <summary>
		/// maCongViec is the only NOT NULL column, and CanBeNull=false matches that; the other five
		/// columns may come back null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maCongViec", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string maCongViec
		{
			get
			{
				return this._maCongViec;
			}
			set
			{
				// For strings, != compares text, so setting an equal string leaves the field
				// untouched.
				if ((this._maCongViec != value))
				{
					this._maCongViec = value;
				}
			}
		}
		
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
					this._tenCongViec = value;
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
					this._tenController = value;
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
					this._tenAction = value;
				}
			}
		}
		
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
					this._maCha = value;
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
					this._ghiChu = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
