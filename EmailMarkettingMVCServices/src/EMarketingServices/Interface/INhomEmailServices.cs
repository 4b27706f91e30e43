/*
 * Declares the service contract for NhomEmail records and their NhomEmailChiTiet detail rows:
 * listing, paging by start and offset, lookup by id, and insert, update and removal by id arrays.
 * Write methods report their outcome as a string. Each paged overload has a count method taking
 * the same filter: GetList(start, offset) with GetTotalRecord, and GetListDetails(idNhomEmail,
 * start, offset) with GetTotalRecordDetails.
 */
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
  public interface INhomEmailServices
  {
    List<NhomEmail> GetList();
    List<NhomEmail> GetList(int start, int offset);
    List<NhomEmail> GetList(string[] idNhomEmails);
    int GetTotalRecord();

    string Insert(NhomEmail item);
    string Update(NhomEmail item);
    string Remove(string[] ids);
    NhomEmail GetNhomEmail(string id);

    //NHOM EMAIL CHI TIET
    List<NhomEmailChiTiet> GetListDetails(string idChienDich, string idNhomEmail, int soLuongEmail);
    List<NhomEmailChiTiet> GetListDetails(string idNhomEmail, int start, int offset);
    List<NhomEmailChiTiet> GetListDetails(string idNhomEmail);
    NhomEmailChiTiet EmailInfo(string idNhomEmailChiTiet);
    int GetTotalRecordDetails(string idNhomEmail);
    string InsertDetails(List<NhomEmailChiTiet> nhomEmails);
    string UpdateDetail(string idNhomEmailDetail, string email);
    string RemoveDetails(string[] idNhomEmailDetails);

    /// <summary>
    /// Get list info email by IdNhomEmail
    /// </summary>
    List<string> arrListEmail(string idNhomEmail);
    /// <summary>
    /// Returns IQueryable rather than List, so the caller can add filtering or paging before the
    /// query runs.
    /// </summary>
    IQueryable<NhomEmail> LoadGridNhomEmail(string idChienDich, string[] nhomEmailDaChons);
    IQueryable<NhomEmailChiTiet> LoadGridEmail(string idNhomEmail, string[] emailDaChons);
  }
}
