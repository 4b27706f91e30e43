/*
 * Contract for HT_VuViec entries, with lookups of HT_VuViec by a maCongViec paired with either a
 * group code or a user name.
 */
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface {
    public interface IVuViecRepository {
        IQueryable<HT_VuViec> FindAll();
        void Save(HT_VuViec vuViec);
        void SaveChange();
        void Remove(HT_VuViec vuViec);
        IQueryable<HT_VuViec> GetVuViecByCongViecVaNhomUser(String maCongViec, String maNhomUser);
        IQueryable<HT_VuViec> GetVuViecByCongViecVaUserName(String maCongViec, String userName);
        /// <summary>
        /// Takes an array of maVuViecs plus one maCongViec and returns Users projections rather
        /// than HT_VuViec.
        /// </summary>
        IQueryable<Users> GetUsersByMaCongViec(String[] maVuViecs, String maCongViec);
    }
}
