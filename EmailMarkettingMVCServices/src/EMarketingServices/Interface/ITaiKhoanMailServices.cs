/*
 * Declares TaiKhoanMail operations scoped by idChienDich: a paged list with a matching count,
 * lookup by id, string-returning writes, removal by id array, and an IQueryable grid source.
 */
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
  public interface ITaiKhoanMailServices
  {
    List<TaiKhoanMail> GetList(string idChienDich, int start, int offset);
    int GetTotalReocord(string idChienDich);
    TaiKhoanMail GetDetail(string id);
    string Insert(TaiKhoanMail tk);
    string Update(TaiKhoanMail tk);
    string Remove(string[] ids);
    IQueryable<TaiKhoanMail> LoadGridTaiKhoanMail(string idChienDich);
  }
}
