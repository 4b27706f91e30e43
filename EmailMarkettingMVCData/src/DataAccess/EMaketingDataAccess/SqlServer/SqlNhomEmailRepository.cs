/*
 * Reads and writes email groups (E_NhomEmail rows) and their member rows (E_NhomEmailChiTiet)
 * through one LINQ to SQL data context, mapping them to and from the NhomEmail and
 * NhomEmailChiTiet models. The query methods return deferred IQueryable projections ordered by
 * descending id, so SQL runs only when the caller enumerates them. Each write method builds or
 * loads entities, queues the change on the shared context and calls SubmitChanges. A write returns
 * null on success and the exception text on failure, so callers test for null rather than catch
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer
{
    public class SqlNhomEmailRepository : INhomEmailRepository
    {
         /// <summary>
         /// Created once per repository and shared by every method, so queries returned by FindAll
         /// or FindAllDetails need this context to still be alive when they are enumerated.
         /// </summary>
         LinqEMarketingDataContext _dataContext = null;
        public SqlNhomEmailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();
        }


        public IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail> FindAll()
        {
            // SoLuong counts a group's detail rows through the association, and that count is
            // computed in SQL when the query is enumerated.
            var rs = from p in _dataContext.E_NhomEmails.OrderByDescending(p => p.id)
                     select new EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail
                     {
                         ID = p.id,
                         TenNhom = p.tenNhom,
                         GhiChu = p.ghiChu,
                         SoLuong = p.E_NhomEmailChiTiets.Count()
                     };
            return rs;
        }
        public IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail> DialogNhomEmail(string idChienDichMail)
        {

            var rs = from p in _dataContext.E_NhomEmails.OrderByDescending(p => p.id)
                     select new EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail
                     {
                         ID = p.id,
                         TenNhom = p.tenNhom,
                         GhiChu = p.ghiChu,
                         SoLuong = p.E_NhomEmailChiTiets.Count(),
                         soLuongEmailLuyKe = (double?)(from d in _dataContext.E_SenMail_NhomEmails where d.idChienDichMail.Equals(idChienDichMail) && d.idNhomEmail.Equals(p.id) select d.soLuongEmail).Sum() ?? 0
                     };
            return rs;
        }
        #region common methods for NhomEmail
        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail item)
        {
            try
            {
                E_NhomEmail _nhomEmail = new E_NhomEmail();
                // The id is copied from the caller rather than generated here, so the caller must
                // supply a unique value. A duplicate makes SubmitChanges throw, and its text is
                // returned.
                _nhomEmail.id = item.ID;
                _nhomEmail.tenNhom = item.TenNhom;
                _nhomEmail.ghiChu = item.GhiChu;
                _dataContext.E_NhomEmails.InsertOnSubmit(_nhomEmail);
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex) {

                return ex.ToString();
            }

        }
        public string Update(EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmail item)
        {
            try
            {
                // SingleOrDefault gives null when no row has this id, so the next line throws and
                // the message is returned. Two matching rows also throw.
                E_NhomEmail _nhomEmail = _dataContext.E_NhomEmails.Where(d => d.id.Equals(item.ID)).SingleOrDefault();
                _nhomEmail.tenNhom = item.TenNhom;
                _nhomEmail.ghiChu = item.GhiChu;
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {

                return ex.ToString();
            }
        }
        public string Remove(string[] ids)
        {
            try
            {
                // Detail rows of the listed groups and the groups themselves are queued, then
                // removed in a single SubmitChanges. Contains becomes an SQL IN list. An empty
                // array matches nothing and still returns null.
                var detail = _dataContext.E_NhomEmailChiTiets.Where(d => ids.Contains(d.idNhomEmail));
                _dataContext.E_NhomEmailChiTiets.DeleteAllOnSubmit(detail);
                var master = _dataContext.E_NhomEmails.Where(d =>ids.Contains(d.id));
                _dataContext.E_NhomEmails.DeleteAllOnSubmit(master);
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        #endregion
        #region common methods for NhomEmailChiTiet
        public IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmailChiTiet> FindAllDetails()
        {
            var rs = from p in _dataContext.E_NhomEmailChiTiets.OrderByDescending(p => p.id)
                     select new EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmailChiTiet
                     {
                         ID = p.id,
                         Email = p.email,
                         IDNhomEmail = p.idNhomEmail,
                         FromUrl = p.fromUrl,
                         Sex = p.Sex,
                         Name  = p.Name
                     };
            return rs;
        }
        public string InsertDetails(List<EmailMarketting.MVC.Data.Models.EmailMarketing.NhomEmailChiTiet> nhomEmails)
        {
            try
            {

                // All rows are built in memory first and inserted by one SubmitChanges, so a
                // failure leaves none of them saved by this call.
                var details = new List<E_NhomEmailChiTiet>();
                E_NhomEmailChiTiet detail = null;
                int i = 0;
                foreach (var item in nhomEmails)
                {
                    detail = new E_NhomEmailChiTiet();
                    // Appends the item's position to its ID. Three items that all carry "g1" get
                    // "g10", "g11" and "g12". The counter restarts at 0 on each call.
                    detail.id = item.ID+i.ToString();
                    detail.email = item.Email;
                    detail.idNhomEmail = item.IDNhomEmail;
                    detail.fromUrl = item.FromUrl;
                    detail.Sex = item.Sex;
                    detail.Name = item.Name;
                    details.Add(detail);
                    i = i  + 1;
                }
                _dataContext.E_NhomEmailChiTiets.InsertAllOnSubmit(details);
                _dataContext.SubmitChanges();
                return null;


            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        public string UpdateDetail(string idNhomEmailDetail, string email)
        {
            try
            {
                // Behaves like Update when the id is missing: null, then an exception whose text
                // is returned.
                E_NhomEmailChiTiet _details = _dataContext.E_NhomEmailChiTiets.Where(d => d.id.Equals(idNhomEmailDetail)).SingleOrDefault();
                _details.email = email;
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        public string RemoveDetails(string[] idNhomEmailDetails)
        {
            try
            {
                // Removes only detail rows. Ids with no matching row are ignored.
                var details = _dataContext.E_NhomEmailChiTiets.Where(d => idNhomEmailDetails.Contains(d.id));
                _dataContext.E_NhomEmailChiTiets.DeleteAllOnSubmit(details);
                _dataContext.SubmitChanges();
                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            
        }
        #endregion
    }
}
