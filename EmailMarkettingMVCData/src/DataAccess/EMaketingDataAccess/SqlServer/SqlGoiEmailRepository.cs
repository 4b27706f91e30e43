/*
 * Maps email package rows between the E_GoiEmail table and the GoiEmail model. FindAll projects
 * rows out, while Insert and Update push model values in through the shared SetData, which copies
 * every column except the key. Insert, Update and Remove each end with one SubmitChanges on the
 * instance's context and report the outcome as a string instead of throwing.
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
    /// Repository for email packages; each instance owns one LINQ to SQL data context, so every
    /// call on the instance shares its change tracking. A failed submit replaces the context, so
    /// its pending changes are not tried again by later calls.
    /// </summary>
    public class SqlGoiEmailRepository : IGoiEmailRepository
    {
        private LinqEMarketingDataContext _dataContext = null;
        public SqlGoiEmailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();

        }

        /// <summary>
        /// The query is deferred and bound to the context current at this call. If a later failed
        /// write replaces the context, an already returned query still reads through the old one.
        /// Rows come highest id first, and a null cost or open-count column reads as 0.
        /// </summary>
        public System.Linq.IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.GoiEmail> FindAll()
        {
            var q = from p in _dataContext.E_GoiEmails.OrderByDescending(p => p.id)
                    select new EmailMarketting.MVC.Data.Models.EmailMarketing.GoiEmail
                    {
                        ID = p.id,
                        Goi = p.Goi,
                        ThoiGian = p.thoiGian,
                        ChiPhiKhoiTao = (double?)p.chiPhiKhoiTao ?? 0,
                        ChiPhiHieuQua = (double?)p.chiPhiHieuQua ?? 0,
                        ChiPhiChuaVAT = (double?)p.chiPhiChuaCoVAT ?? 0,
                        SoLuongEmailDuocMo = (double?)p.soLuongMailDuocMo ?? 0
                    };
            return q;
        }

        private void SetData(EmailMarketting.MVC.Data.Models.EmailMarketing.GoiEmail goiEmail, ref E_GoiEmail _goiEmail)
        {
            _goiEmail.Goi = goiEmail.Goi;
            _goiEmail.thoiGian = goiEmail.ThoiGian;
            // Each value goes through double before decimal. A double outside decimal's range, or
            // NaN, makes the conversion throw OverflowException, which Insert and Update catch and
            // return as text.
            _goiEmail.chiPhiKhoiTao =(decimal)(double)goiEmail.ChiPhiKhoiTao;
            _goiEmail.chiPhiHieuQua = (decimal)(double)goiEmail.ChiPhiHieuQua;
            _goiEmail.chiPhiChuaCoVAT = (decimal)(double)goiEmail.ChiPhiChuaVAT;
            _goiEmail.soLuongMailDuocMo = (decimal)(double)goiEmail.SoLuongEmailDuocMo;
        }

        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.GoiEmail goiEmail)
        {
            try
            {
                var _goiEmail = new E_GoiEmail();
                // The key comes from the caller, not from the database.
                _goiEmail.id = goiEmail.ID;
                SetData(goiEmail, ref _goiEmail);
                _dataContext.E_GoiEmails.InsertOnSubmit(_goiEmail);
                _dataContext.SubmitChanges();

                // null means success; any failure returns the exception's full text.
                return null;
            }
            catch (Exception ex)
            {
                _dataContext = new LinqEMarketingDataContext();
                return ex.ToString();
            }
        }

        public string Update(EmailMarketting.MVC.Data.Models.EmailMarketing.GoiEmail goiEmail)
        {
            try
            {
                // SingleOrDefault gives null when no row has this ID, so SetData then throws and
                // the call returns the error text. The loaded entity is tracked, so the property
                // changes SetData makes are what SubmitChanges writes.
                var q = _dataContext.E_GoiEmails.Where(d => d.id.Equals(goiEmail.ID)).SingleOrDefault();
                SetData(goiEmail, ref q);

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
                // ids.Contains becomes an SQL IN list. Ids with no row are ignored, and an empty
                // array deletes nothing.
                var q = from p in _dataContext.E_GoiEmails
                        where ids.Contains(p.id)
                        select p;

                _dataContext.E_GoiEmails.DeleteAllOnSubmit(q);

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
