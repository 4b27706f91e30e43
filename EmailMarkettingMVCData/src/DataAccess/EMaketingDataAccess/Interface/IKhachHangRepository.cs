/*
 * Contract for KhachHang storage: FindAll returns an IQueryable that callers can filter further,
 * while Insert, Update and Remove by id array each return a String.
 */
using System;
using System.Linq;
using EmailMarketting.MVC.Data.Models.EmailMarketing;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface IKhachHangRepository {
        IQueryable<KhachHang> FindAll();
        String Insert(KhachHang kh);
        String Update(KhachHang kh);
        String Remove(string[] ids);
    }
}
