/*
 * Declares HT_VuViec operations: paged listing with a total, lookup by id, void insert and delete
 * with a separate SaveChange, and a combo list. It also queries HT_VuViec by CongViec together
 * with a user group or a user name. Three lookups keyed by maCongViec return int lists or arrays,
 * and one of them also filters by maVuViec.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Interface
{
  public interface IVuViecServices
  {
    List<HT_VuViec> GetListVuViec(int start, int offset);

    void Insert(HT_VuViec vuViec);
    void SaveChange();
    HT_VuViec getVuViecById(string id);
    int GetTotalVuViec();
    void DeleteVuViec(HT_VuViec vuViec);
    List<HT_VuViec> GetListToCombo();
    List<HT_VuViec> GetVuViecByCongViecVaNhomUser(string id, string maNhomUser);
    List<HT_VuViec> GetVuViecByCongViecVaUserName(string maCongViec, string userName);
    List<int> GetNguoiDuyetByMaCongViec(string maCongViec);
    List<int> GetNguoiCreateEditByMaCongViec(string maCongViec);
    int[] GetUsersByMaCongViecAndVuViec(string maCongViec, string maVuViec);
  }
}
