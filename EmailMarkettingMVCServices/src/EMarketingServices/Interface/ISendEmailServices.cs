/*
 * Declares the contract for SendEmail records scoped by idChienDich, their SendEmailChiTiet rows,
 * linked NhomEmail groups and SendEmail_Link entries. Lists come either paged with a matching
 * count or as an IQueryable. Writes and status changes return a string, and UpdateTrangThaiChiTiet
 * takes an int status plus an error text for one detail row.
 */
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
  public interface ISendEmailServices
  {
    List<SendEmail> GetList(string idChienDich, int start, int offset);
    /// <summary>
    /// Uses the same idChienDich filter as the paged overload, but applies no start or offset and
    /// returns a composable IQueryable.
    /// </summary>
    IQueryable<SendEmail> GetList(string idChienDich);

    int GetTotalRecord(string idChienDich);
    SendEmail GetDetail(string idSendEmail);
    SendEmailChiTiet GetChiTiet(string idChiTiet);
    SendEmail GetDetail2(string idSendEmail);

    string Insert(SendEmail item);
    string Update(SendEmail item);
    string removes(string[] ids);

    /// <summary>
    /// Get Info for SendEmail to create
    /// </summary>
    SendEmail GetInfoToCreate(string idChienDich);
    string GetMax();
    IQueryable<SendEmailChiTiet> LoadGridDanhSachEmail(string idSendEmail, string idNhomEmail);
    List<SendEmail_NhomEmail> GetListNhomEmail(string idSendEmail);
    string UpdateSoLanGui(string idSendEmail);
    string UpdateTrangThaiChiTiet(string idSendEmailChiTiet, int trangThai, string error);
    SendEmail NoiDungGui(string idSendEmail);
    SendEmailChiTiet AutoClick(string idSendEmail, int soLuongEmailMo, int soLuongLinkMo, int soThuTu);
    SendEmail_Link SendEmail_Link(string id);
  }
}
