/*
 * Declares the service contract for KhachHang records: paged and full listing, GetMax, a total
 * count, lookup by string id, insert, update, and removal by an id array.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Services.EMarketingServices.Interface
{
    public interface IKhachHangServices
    {
        List<KhachHang> GetList(int start, int offset);
        List<KhachHang> GetList();
        string GetMax();
        int GetTotalRecord();
        KhachHang GetKhachHang(string id);
        string Insert(KhachHang kh);
        string Update(KhachHang kh);
        string Remove(string[] ids);
    }
}
