/*
 * Defines the LINQ to SQL context for the dbEmailMarketting database. The constructors choose how
 * to connect, and each then calls the OnCreated hook. The property getters hand out the typed
 * Table for each mapped entity class, through which queries and inserts go. All instances share
 * one attribute-based mapping unless a constructor is given another MappingSource.
 */
#pragma warning disable 1591

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbEmailMarketting")]
	public partial class LinqEMarketingDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static and shared by all contexts, so the mapping attributes on the entity classes are
		/// read once and reused.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Called last in every constructor. It compiles away unless another part of this partial
		/// class implements it.
		/// </summary>
		partial void OnCreated();
		
    /// <summary>
    /// Reads the "dbEmailMarketting" connection string from config and connects with the provider
    /// its providerName names. If that entry is absent, ConnectionFactory throws.
    /// </summary>
    public LinqEMarketingDataContext() : 
				base(global::EmailMarketting.MVC.Data.DataAccess.ConnectionFactory.CreateConnection("dbEmailMarketting"), mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The string is passed to DataContext as a connection string or database file name,
		/// bypassing the config lookup used by the parameterless constructor.
		/// </summary>
		public LinqEMarketingDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Uses a connection the caller already built, so the caller chooses provider and
		/// connection details.
		/// </summary>
		public LinqEMarketingDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// This overload and the next replace the shared attribute mapping with the given
		/// MappingSource for this context only.
		/// </summary>
		public LinqEMarketingDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public LinqEMarketingDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// GetTable returns the context's table object for E_GoiEmail. Queries over it are
		/// translated to SQL against dbo.E_GoiEmail when enumerated.
		/// </summary>
		public System.Data.Linq.Table<E_GoiEmail> E_GoiEmails
		{
			get
			{
				return this.GetTable<E_GoiEmail>();
			}
		}
		
		public System.Data.Linq.Table<E_KhachHang> E_KhachHangs
		{
			get
			{
				return this.GetTable<E_KhachHang>();
			}
		}
		
		public System.Data.Linq.Table<E_NhomEmail> E_NhomEmails
		{
			get
			{
				return this.GetTable<E_NhomEmail>();
			}
		}
		
		public System.Data.Linq.Table<E_LyLichEmail> E_LyLichEmails
		{
			get
			{
				return this.GetTable<E_LyLichEmail>();
			}
		}
		
		public System.Data.Linq.Table<E_ChienDichEmail> E_ChienDichEmails
		{
			get
			{
				return this.GetTable<E_ChienDichEmail>();
			}
		}
		
		public System.Data.Linq.Table<E_SendEmail_Link> E_SendEmail_Links
		{
			get
			{
				return this.GetTable<E_SendEmail_Link>();
			}
		}
		
		public System.Data.Linq.Table<E_SendMail> E_SendMails
		{
			get
			{
				return this.GetTable<E_SendMail>();
			}
		}
		
		public System.Data.Linq.Table<E_ChienDich_User> E_ChienDich_Users
		{
			get
			{
				return this.GetTable<E_ChienDich_User>();
			}
		}
		
		public System.Data.Linq.Table<E_SenMail_NhomEmail> E_SenMail_NhomEmails
		{
			get
			{
				return this.GetTable<E_SenMail_NhomEmail>();
			}
		}
		
		public System.Data.Linq.Table<E_NhomEmailChiTiet> E_NhomEmailChiTiets
		{
			get
			{
				return this.GetTable<E_NhomEmailChiTiet>();
			}
		}
		
		public System.Data.Linq.Table<E_TaiKhoanMail> E_TaiKhoanMails
		{
			get
			{
				return this.GetTable<E_TaiKhoanMail>();
			}
		}
		
		public System.Data.Linq.Table<E_SenMailChiTiet> E_SenMailChiTiets
		{
			get
			{
				return this.GetTable<E_SenMailChiTiet>();
			}
		}
		
		/// <summary>
		/// HT_User comes from the PhanQuyenDataAccess namespace but is mapped in this same context,
		/// so queries can combine it with the E_ tables.
		/// </summary>
		public System.Data.Linq.Table<PhanQuyenDataAccess.HT_User> HT_Users
		{
			get
			{
				return this.GetTable<PhanQuyenDataAccess.HT_User>();
			}
		}
	}
}
#pragma warning restore 1591
