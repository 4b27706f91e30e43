/*
 * Contract for HT_User accounts, read either as Users projections or as HT_User entities, with
 * group membership handled through HT_UserThuocNhom and tasks through HT_CongViec.
 */
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface {
    public interface IUserRepository {
        /// <summary>
        /// Overloaded: this form takes a nhom string filter, and the parameterless form below takes
        /// none.
        /// </summary>
        IQueryable<Users> GetListUser(string nhom);
        IQueryable<Users> GetListUser();
        void Save(HT_User user);
        void SaveChange();
        HT_User getUserById(int id);
        IQueryable<HT_User> checkUser(HT_User user);
        void Delete(HT_User user);
        void SaveUserThuocNhom(HT_UserThuocNhom userThuocNhom);
        void DeleteAllNhomOfUser(HT_User user);
        /// <summary>
        /// Returns a List rather than an IQueryable, so its result is already materialized when the
        /// call returns.
        /// </summary>
        List<HT_CongViec> GetCongViecsByUser(string userName);
        IQueryable<Users> GetUserByMaCongViec(string maCongViec);
    }
}
