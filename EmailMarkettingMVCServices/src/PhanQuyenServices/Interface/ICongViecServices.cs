/*
 * Declares HT_CongViec operations: paged listing filtered by searchString with matching totals,
 * lookup by id, checks, deletion and a combo list. It also covers HT_VuViecCuaCongViec rows, which
 * tie HT_VuViec entries to a maCongViec. Insert and delete methods return void, and SaveChange is
 * a separate call.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Interface
{
  public interface ICongViecServices
  {
    List<HT_CongViec> GetListCongViec(int start, int offset, string searchString);
    void Insert(HT_CongViec congViec);
    void SaveChange();
    HT_CongViec getCongViecById(string id);
    int GetTotalCongViec();
    int GetTotalCongViec(string searchString);
    void DeleteCongViec(HT_CongViec congViec);
    bool CheckCongViec(HT_CongViec congViec);
    bool CheckCongViecUpdate(HT_CongViec congViec, string id);
    List<HT_CongViec> GetListCongViecToCombo();
    void InsertVuViecCuaCongViec(List<HT_VuViecCuaCongViec> vuViecCuaCongViecs);
    void DeleteVuViecCuaCongViec(string maCongViec);
    List<HT_VuViec> GetVuViecCuaCongViec(string maCongViec);
  }
}
