/*
 * Contract for HT_NhomUser groups and their HT_UserThuocNhom membership rows, with void writes and
 * a separate SaveChange member.
 */
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface {
    public interface IGroupUsersRepository {
        IQueryable<HT_NhomUser> GetListGroups();
        void Save(HT_NhomUser group);
        void SaveChange();
        void Delete(HT_NhomUser group);
        /// <summary>
        /// Looks groups up from a whole HT_User entity, while CheckNhom below takes a plain string
        /// id and returns membership rows instead of groups.
        /// </summary>
        IQueryable<HT_NhomUser> getGroupByUser(HT_User user);
        IQueryable<HT_UserThuocNhom> CheckNhom(string id);
        void DeleteUserOfNhom(HT_UserThuocNhom userThuocNhom);
        void InsertUserOfGroup(List<HT_UserThuocNhom> userOfGroups);
    }
}
