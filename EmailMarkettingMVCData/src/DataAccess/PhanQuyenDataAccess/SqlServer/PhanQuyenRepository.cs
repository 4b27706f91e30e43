using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer
{
    /// <summary>
    /// Rights of user groups on tasks (HT_CongViecVaVuViec). One data context per instance; Save
    /// and the recursive delete only queue work until SaveChange.
    /// </summary>
    public class PhanQuyenRepository : IPhanQuyenRepository
    {
        private LinqPhanQuyenDataContext _dataContext;

        public PhanQuyenRepository()
        {
            _dataContext = new LinqPhanQuyenDataContext();
        }

        /// <summary>
        /// One row per granted task and action of the group.
        /// </summary>
        public IQueryable<QuyenTruyCap> FindAll(String maNhom)
        {
            return from q in _dataContext.HT_CongViecVaVuViecs
                   join c in _dataContext.HT_CongViecs on q.maCongViec equals c.maCongViec
                   where q.maNhomUser == maNhom
                   orderby c.doUuTien, c.maCongViec, q.maVuViec
                   select new QuyenTruyCap
                   {
                       MaCongViec = c.maCongViec,
                       TenCongViec = c.tenCongViec,
                       MaVuViec = q.maVuViec,
                       maCha = c.maCha,
                       TrangThaiQuyen = true
                   };
        }

        public IQueryable<HT_CongViecVaVuViec> CheckMaCongViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            string maCongViec = congViec_VuViec.maCongViec;
            string maNhomUser = congViec_VuViec.maNhomUser;
            return _dataContext.HT_CongViecVaVuViecs.Where(m => m.maCongViec == maCongViec && m.maNhomUser == maNhomUser);
        }

        public void Save(List<HT_CongViecVaVuViec> congViec_VuViecs)
        {
            _dataContext.HT_CongViecVaVuViecs.InsertAllOnSubmit(congViec_VuViecs);
        }

        public void SaveChange()
        {
            _dataContext.SubmitChanges();
        }

        /// <summary>
        /// Queues deletion of the group's rights on the task and on all its child tasks (maCha).
        /// </summary>
        public void DeleteCongViecVaCuViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            string maNhomUser = congViec_VuViec.maNhomUser;
            var maCongViecs = new List<string> { congViec_VuViec.maCongViec };
            var congViecs = _dataContext.HT_CongViecs.Select(c => new { c.maCongViec, c.maCha }).ToList();
            for (int i = 0; i < maCongViecs.Count; i++)
            {
                string maCha = maCongViecs[i];
                maCongViecs.AddRange(congViecs.Where(c => c.maCha == maCha && !maCongViecs.Contains(c.maCongViec)).Select(c => c.maCongViec).ToList());
            }
            var rows = _dataContext.HT_CongViecVaVuViecs.Where(m => m.maNhomUser == maNhomUser && maCongViecs.Contains(m.maCongViec));
            _dataContext.HT_CongViecVaVuViecs.DeleteAllOnSubmit(rows);
        }

        public void DeleteVuViecByMaNhomVaMaCongViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            _dataContext.HT_CongViecVaVuViecs.DeleteAllOnSubmit(CheckMaCongViec(congViec_VuViec));
        }

        /// <summary>
        /// One row per action of the task, with Quyen telling whether the group holds it.
        /// </summary>
        public IQueryable<QuyenTrenCongViec> FindAll(String maCongViec, String maNhom)
        {
            var quyens = _dataContext.HT_CongViecVaVuViecs.Where(m => m.maCongViec == maCongViec && m.maNhomUser == maNhom)
                                                        .Select(m => m.maVuViec).ToList();
            var vuViecs = from vc in _dataContext.HT_VuViecCuaCongViecs
                          join v in _dataContext.HT_VuViecs on vc.maVuViec equals v.maVuViec
                          where vc.maCongViec == maCongViec
                          orderby v.maVuViec
                          select new { v.maVuViec, v.tenVuViec };
            return vuViecs.ToList().Select(v => new QuyenTrenCongViec
            {
                MaVuViec = v.maVuViec,
                TenVuViec = v.tenVuViec,
                MaCongViec = maCongViec,
                Quyen = quyens.Contains(v.maVuViec)
            }).AsQueryable();
        }

        /// <summary>
        /// Deletes only this task's rows for the group, and at once: the caller inserts rows with
        /// the same keys next, which the context would reject while the old ones are still tracked.
        /// </summary>
        public void DeleteCongViecNotRecursive(HT_CongViecVaVuViec congViec_VuViec)
        {
            DeleteVuViecByMaNhomVaMaCongViec(congViec_VuViec);
            _dataContext.SubmitChanges();
        }
    }
}
