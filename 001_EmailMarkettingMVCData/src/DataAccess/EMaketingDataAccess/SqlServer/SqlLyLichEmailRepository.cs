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
    /// Repository for the sent-email history: open counts and clicked links, one data context per
    /// instance.
    /// </summary>
    public class SqlLyLichEmailRepository : ILyLichEmailRepository
    {
        private LinqEMarketingDataContext _dataContext = null;
        public SqlLyLichEmailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();

        }

        public System.Linq.IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.LyLichEmail> FindAll()
        {
            // Newest entries by thoiGian first. Reading E_SenMailChiTiet.email joins the detail
            // row inside the same query.
            var q = from p in _dataContext.E_LyLichEmails.OrderByDescending(p => p.thoiGian)
                    select new EmailMarketting.MVC.Data.Models.EmailMarketing.LyLichEmail
                    {
                        ID = p.id,
                        idSendEmail = p.idSenMail,
                        sendMailChiTiets = new EmailMarketting.MVC.Data.Models.EmailMarketing.SendEmailChiTiet { ID = p.idSendMailChiTiet, email = p.E_SenMailChiTiet.email },
                        soLuongEmailMo = p.soLuongEmailMo ?? 0,
                        soLuongLinkMo = p.soLuongLinkMo ??0,
                        thoiGian = p.thoiGian,
                        url = p.url
                    };
            return q;
        }


        /// <summary>
        /// Returns null on success or the exception text on failure. sendMailChiTiets must not be
        /// null, or reading its ID throws and its text is returned.
        /// </summary>
        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.LyLichEmail lyLichEmail)
        {
            try
            {
                var q = new E_LyLichEmail();
                q.id = lyLichEmail.ID;
                q.idSenMail = lyLichEmail.idSendEmail;
                q.idSendMailChiTiet = lyLichEmail.sendMailChiTiets.ID;
                q.soLuongEmailMo = lyLichEmail.soLuongEmailMo;
                q.soLuongLinkMo = lyLichEmail.soLuongLinkMo;
                // The time comes from the server clock when the row is written; any time set by
                // the caller is ignored.
                q.thoiGian = DateTime.Now;
                q.url = lyLichEmail.url;
                _dataContext.E_LyLichEmails.InsertOnSubmit(q);
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }
}
