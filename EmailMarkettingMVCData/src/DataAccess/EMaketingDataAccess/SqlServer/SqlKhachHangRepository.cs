/*
 * Maps customer rows between E_KhachHang and the KhachHang model. FindAll projects rows highest id
 * first, while Insert, Update and Remove each submit once and return null or the exception text.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.Linq.SqlClient;

using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer
{
    /// <summary>
    /// Repository for customers, with one data context per instance, replaced after a failed
    /// submit, as for email packages.
    /// </summary>
    public class SqlKhachHangRepository : IKhachHangRepository
    {
        private LinqEMarketingDataContext _dataContext = null;
        public SqlKhachHangRepository()
        {
            _dataContext = new LinqEMarketingDataContext();

        }

        /// <summary>
        /// The query is deferred and tied to the context of this call. Columns pass through
        /// unchanged, nulls included.
        /// </summary>
        public System.Linq.IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.KhachHang> FindAll()
        {
            var q = from p in _dataContext.E_KhachHangs.OrderByDescending(p => p.id)
                    select new EmailMarketting.MVC.Data.Models.EmailMarketing.KhachHang
                    {
                        ID = p.id,
                        TenKhachHang = p.tenKhachHang,
                        DiaChi = p.diaChi,
                        DienThoai = p.dienThoai,
                        Email = p.email,
                        Website = p.webSite,
                        NgayCapNhat = p.ngayCapNhat
                    };
            return q;
        }

        /// <summary>
        /// ID and NgayCapNhat are not copied here, so Update keeps the stored key and update date
        /// and only Insert sets them.
        /// </summary>
        private void SetData(EmailMarketting.MVC.Data.Models.EmailMarketing.KhachHang kh, ref E_KhachHang _kh)
        {
            _kh.tenKhachHang = kh.TenKhachHang;
            _kh.diaChi = kh.DiaChi;
            _kh.dienThoai = kh.DienThoai;
            _kh.email = kh.Email;
            _kh.webSite = kh.Website;
        }

        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.KhachHang kh)
        {
            try
            {
                var _kh = new E_KhachHang();
                _kh.id = kh.ID;
                _kh.ngayCapNhat = kh.NgayCapNhat;
                SetData(kh,ref _kh);
                _dataContext.E_KhachHangs.InsertOnSubmit(_kh);
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                _dataContext = new LinqEMarketingDataContext();
                return ex.ToString();
            }
        }

        public string Update(EmailMarketting.MVC.Data.Models.EmailMarketing.KhachHang kh)
        {
            try
            {
                // No matching ID gives null and SetData throws, so the call returns error text.
                // More than one match makes SingleOrDefault throw.
                var _kh = _dataContext.E_KhachHangs.Where(d => d.id.Equals(kh.ID)).SingleOrDefault();
                SetData(kh, ref _kh);

                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {
                _dataContext = new LinqEMarketingDataContext();
                return ex.ToString();
            }
        }

        public string Remove(string[] ids)
        {
            try
            {
                // The delete query runs inside SubmitChanges. An empty ids array, or ids with no
                // row, delete nothing and still return null.
                var q = from p in _dataContext.E_KhachHangs
                        where ids.Contains(p.id)
                        select p;

                _dataContext.E_KhachHangs.DeleteAllOnSubmit(q);

                // All matched rows go in one SubmitChanges, which LINQ to SQL runs in a single
                // transaction when none is open, so a failure removes none of them.
                _dataContext.SubmitChanges();
                return null;              
            }
            catch (Exception ex)
            {
                _dataContext = new LinqEMarketingDataContext();
                return ex.ToString();
            }
        }
    }
}
