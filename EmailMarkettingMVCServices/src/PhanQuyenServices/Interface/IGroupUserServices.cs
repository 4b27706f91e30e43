/*
 * Declares HT_NhomUser operations: paged listing with or without a searchString plus matching
 * totals, lookup by id, deletion, and the groups for a given HT_User. It also covers
 * HT_UserThuocNhom rows, which link users to groups. As in the other PhanQuyen contracts, writes
 * return void and SaveChange is a separate call.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Interface
{
  public interface IGroupUserServices
  {
    List<HT_NhomUser> GetListGroup(int start, int offset);
    List<HT_NhomUser> GetListGroup(int start, int offset, string searchString);

    void Insert(HT_NhomUser group);
    void SaveChange();
    HT_NhomUser getGroupById(string id);
    int GetTotalGroups();
    int GetTotalGroups(string searchString);
    void DeleteGroup(HT_NhomUser group);
    List<HT_NhomUser> GetListGroup();
    List<HT_NhomUser> getGroupByUser(HT_User user);
    bool CheckNhom(string id);
    void DeleteUserOfNhom(HT_UserThuocNhom userThuocNhom);
    bool CheckUserOfGroup(HT_UserThuocNhom userOfGroup);
    void InsertUserOfGroup(List<HT_UserThuocNhom> userOfGroups);
  }
}
