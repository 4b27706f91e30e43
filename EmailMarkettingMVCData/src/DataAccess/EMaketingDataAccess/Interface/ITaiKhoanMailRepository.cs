/*
 * Contract for TaiKhoanMail storage: FindAll returns an IQueryable that callers can filter
 * further, while Insert, Update and Remove by id array each return a String.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface {
    public interface ITaiKhoanMailRepository {
        IQueryable<TaiKhoanMail> FindAll();
        String Insert(TaiKhoanMail tk);
        String Update(TaiKhoanMail tk);
        String Remove(string[] ids);
    }
}
