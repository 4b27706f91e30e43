/*
 * Contract for SendEmail and its related rows: SendEmailChiTiet details, SendEmail_NhomEmail rows
 * selected by idChienDich, and SendEmail_Link rows carrying per-link counts.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface ISendEmailRepository {
        IQueryable<SendEmail> FindAll();
        String Insert(SendEmail item);
        String Update(SendEmail item);
        String Remove(string[] ids);

        IQueryable<SendEmailChiTiet> FindAllDetails();
        IQueryable<SendEmail_NhomEmail> FindAllSendEmail_NhomEmail(String idChienDich);
        IQueryable<SendEmail_Link> FindAllSendEmail_Link();
        String UpdateSoLanGui(String idSendEmail);
        /// <summary>
        /// Sets one detail's int trangThai together with an error string, so a status and its
        /// message are written in the same call.
        /// </summary>
        String UpdateTrangThaiChiTiet(String idSendEmailChiTiet, int trangThai, String error);
        /// <summary>
        /// The only member that returns a single entity rather than a String or a query, taking the
        /// SendEmail id and three int arguments.
        /// </summary>
        SendEmailChiTiet AutoClick(String idSendEmail, int soLuongEmailMo, int soLuongLinkMo, int soThuTu);
    }
}
