/*
 * Declares HT_User operations that return Users read models. It covers insertion, deletion with a
 * separate SaveChange, group membership set from a string array of nhoms, paged listing by maNhom
 * with an optional searchString and matching totals, lookups by user name or maCongViec, and
 * ValidateUser for a user name and password. User ids are ints here, while group and CongViec keys
 * are strings.
 */
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Interface
{
  public interface IUserServices
  {
    void Insert(HT_User user);
    void SaveChange();
    HT_User getUserById(int id);
    int GetTotalUsers(string nhom);
    int GetTotalUsers(string nhom, string searchString);
    bool checkUser(HT_User user);
    void DeleteUser(HT_User user);
    List<Users> GetListUser(int start, int offset, string maNhom);
    List<Users> GetListUser(int start, int offset, string maNhom, string searchString);
    void InsertNhom(HT_User user, string[] nhoms);
    void UpdateNhom(HT_User user, string[] nhoms);
    Users ValidateUser(string userName, string password);
    /// <summary>
    /// Get list Công việc by user
    /// </summary>
    List<HT_CongViec> GetCongViecByUser(string userName);
    List<Users> GetUserByMaCongViec(string maCongViec);
    Users ChecUserForgetPassword(string userName);
    Users GetUserByUserName(string userName);
    int GetTotalUsersInPB(int maPhongBan);
    List<Users> GetListUserInPB(int start , int offset, int maPhongBan);
    List<Users> GetListUserByArrMaNV();
    /// <summary>
    /// This IQueryable overload filters by maNhom and an int id array, and the caller can compose
    /// it further before it runs.
    /// </summary>
    IQueryable<Users> GetListUser(string maNhom, int[] idUsers);
  }
}
