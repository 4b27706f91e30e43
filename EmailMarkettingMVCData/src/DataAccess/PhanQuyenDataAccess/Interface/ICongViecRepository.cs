/*
 * Contract for HT_CongViec with void writes, where a separate SaveChange member sits alongside
 * Save and Remove, plus HT_VuViecCuaCongViec link rows tied to a maCongViec.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface {
    public interface ICongViecRepository {
        IQueryable<HT_CongViec> FindAll();
        void Save(HT_CongViec congViec);
        void SaveChange();
        void Remove(HT_CongViec congViec);
        /// <summary>
        /// Link rows are inserted as a list but deleted by the owning maCongViec string alone.
        /// </summary>
        void InsertVuViecCuaCongViec(List<HT_VuViecCuaCongViec> vuViecCuaCongViecs);
        void DeleteVuViecCuaCongViec(String maCongViec);
        IQueryable<HT_VuViec> GetVuViecCuaCongViec(String maCongViec);
    }
}
