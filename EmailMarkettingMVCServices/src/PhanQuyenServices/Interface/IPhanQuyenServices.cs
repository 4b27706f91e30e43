/*
 * Declares the contract for HT_CongViecVaVuViec rows tied to a maNhom, which callers receive as
 * QuyenTruyCap or QuyenTrenCongViec models. It covers paged listing with a count, a tree list,
 * checks, batch insert and several delete variants. DeleteCongViecNotRecursive sits beside
 * DeleteCongViecVaCuViec and DeleteVuViecByMaNhomVaMaCongViec, and each takes a single
 * HT_CongViecVaVuViec argument.
 */
using System.Collections.Generic;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Interface
{
  public interface IPhanQuyenServices
  {
    List<QuyenTruyCap> GetListCongViecVaVuViec(int start, int offset, string maNhom);
    int GetTotalCongViecVaVuViec(string maNhom);
    bool CheckMaCongViec(HT_CongViecVaVuViec congViec_VuViec);
    void Insert(List<HT_CongViecVaVuViec> congViec_VuViecs);
    void SaveChange();
    void DeleteCongViecVaCuViec(HT_CongViecVaVuViec congViec_VuViec);
    int GetTotalUsersInPB(string maPhongBan);
    List<QuyenTruyCap> GetListCongViecForTree(string maNhom);
    bool CheckCongViecParent(string maCongViec, string maNhomUser);
    void DeleteVuViecByMaNhomVaMaCongViec(HT_CongViecVaVuViec congViec_VuViec);
    List<QuyenTrenCongViec> GetListQuyenTrenCongViec(string maCongViec, string maNhomUser);
    void DeleteCongViecNotRecursive(HT_CongViecVaVuViec congViec_VuViec);
  }
}
