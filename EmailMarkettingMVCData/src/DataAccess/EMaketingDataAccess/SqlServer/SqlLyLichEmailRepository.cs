/*
 * Records and reports email open and link history. Insert writes one history row stamped with this
 * machine's current time, and FindAll lists rows newest first with the recipient's address. The
 * two ThongKe queries aggregate history by recipient and by clicked link through joins to the
 * send, recipient and group tables. All queries are deferred IQueryables on the instance's single
 * context.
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
    public class SqlLyLichEmailRepository : ILyLichEmailRepository
    {
        private LinqEMarketingDataContext _dataContext = null;
        public SqlLyLichEmailRepository()
        {
            _dataContext = new LinqEMarketingDataContext();

        }

        public System.Linq.IQueryable<EmailMarketting.MVC.Data.Models.EmailMarketing.LyLichEmail> FindAll()
        {
            // Rows come newest thoiGian first. The nested recipient gets only its ID and email,
            // read through the E_SenMailChiTiet association, and null counts read as 0.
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


        public string Insert(EmailMarketting.MVC.Data.Models.EmailMarketing.LyLichEmail lyLichEmail)
        {
            try
            {
                var q = new E_LyLichEmail();
                q.id = lyLichEmail.ID;
                q.idSenMail = lyLichEmail.idSendEmail;
                // sendMailChiTiets must be set; a null one throws here and the call returns the
                // error text.
                q.idSendMailChiTiet = lyLichEmail.sendMailChiTiets.ID;
                q.soLuongEmailMo = lyLichEmail.soLuongEmailMo;
                q.soLuongLinkMo = lyLichEmail.soLuongLinkMo;
                // The caller's thoiGian is ignored; the row gets the local time of this machine.
                q.thoiGian = DateTime.Now;
                q.url = lyLichEmail.url;
                _dataContext.E_LyLichEmails.InsertOnSubmit(q);
                _dataContext.SubmitChanges();

                return null;
            }
            catch (Exception ex)
            {
                // The context is kept after a failure, so an entity whose submit failed stays
                // queued for insert and goes out with the next SubmitChanges on this instance.
                return ex.ToString();
            }
        }

        /// <summary>
        /// One row per recipient of a send (E_SenMailChiTiet) that has history, with its campaign,
        /// group name, address, sex and name, and its summed open and click counts.
        /// </summary>
        public IQueryable<LyLichEmail> ThongKeEmailMo()
        {
            // Inner joins drop history rows that lack a matching send, recipient or group row.
            var q = from l in _dataContext.E_LyLichEmails
                    join s in _dataContext.E_SendMails on l.idSenMail equals s.id
                    join ct in _dataContext.E_SenMailChiTiets on l.idSendMailChiTiet equals ct.id
                    join n in _dataContext.E_SenMail_NhomEmails on ct.idSendMail_NhomEmail equals n.id
                    group l by new { s.idChienDichMail, n.tenNhom, ct.id, ct.email, ct.Sex, ct.Name } into g
                    select new LyLichEmail
                    {
                        ID = g.Key.id,
                        idChienDich = g.Key.idChienDichMail,
                        tenNhom = g.Key.tenNhom,
                        email = g.Key.email,
                        sex = g.Key.Sex,
                        name = g.Key.Name,
                        soLuongEmailMo = g.Sum(x => x.soLuongEmailMo) ?? 0,
                        soLuongLinkMo = g.Sum(x => x.soLuongLinkMo) ?? 0
                    };
            return q;
        }

        /// <summary>
        /// One row per clicked link (history rows with a url) of a campaign, with its click count.
        /// </summary>
        public IQueryable<LyLichEmail> ThongKeLinkMo()
        {
            // Each history row with a url counts once, whatever its soLuongLinkMo. ID and the
            // recipient fields stay at their defaults.
            var q = from l in _dataContext.E_LyLichEmails
                    join s in _dataContext.E_SendMails on l.idSenMail equals s.id
                    where l.url != null
                    group l by new { s.idChienDichMail, l.url } into g
                    select new LyLichEmail
                    {
                        idChienDich = g.Key.idChienDichMail,
                        url = g.Key.url,
                        soLuongLinkMo = g.Count()
                    };
            return q;
        }
    }
}
