/*
 * Contract for HT_CongViecVaVuViec permission rows, which are read back as QuyenTruyCap or
 * QuyenTrenCongViec projections from Models.PhanQuyen rather than as the stored type.
 */
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface {
    public interface IPhanQuyenRepository {
        IQueryable<QuyenTruyCap> FindAll(String maNhom);
        IQueryable<HT_CongViecVaVuViec> CheckMaCongViec(HT_CongViecVaVuViec congViec_VuViec);
        void Save(List<HT_CongViecVaVuViec> congViec_VuViecs);
        void SaveChange();
        void DeleteCongViecVaCuViec(HT_CongViecVaVuViec congViec_VuViec);
        void DeleteVuViecByMaNhomVaMaCongViec(HT_CongViecVaVuViec congViec_VuViec);
        /// <summary>
        /// Overloads FindAll: the one-argument form filters by maNhom and yields QuyenTruyCap,
        /// while this form adds maCongViec and yields QuyenTrenCongViec.
        /// </summary>
        IQueryable<QuyenTrenCongViec> FindAll(String maCongViec, String maNhom);
        /// <summary>
        /// All three delete members take the same HT_CongViecVaVuViec argument, so only the name
        /// tells them apart.
        /// </summary>
        void DeleteCongViecNotRecursive(HT_CongViecVaVuViec congViec_VuViec);
    }
}
