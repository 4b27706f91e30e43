/*
 * A LINQ to SQL repository for jobs (HT_CongViec) and the rows linking each job to its HT_VuViec
 * items (HT_VuViecCuaCongViec). Save, Remove, InsertVuViecCuaCongViec and DeleteVuViecCuaCongViec
 * only queue changes on the shared context, and nothing reaches the database until SaveChange
 * calls SubmitChanges. The queries return deferred IQueryable results that run against that same
 * context when they are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;

namespace EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer
{
    public class SqlCongViecRepository : ICongViecRepository
    {
        /// <summary>
        /// Each repository instance owns one context, and that context tracks every queued insert
        /// and delete until SaveChange.
        /// </summary>
        LinqPhanQuyenDataContext _dataContext;

        public SqlCongViecRepository()
        {
            _dataContext = new LinqPhanQuyenDataContext();
        }

        #region ICongViecRepository Members

        public IQueryable<HT_CongViec> FindAll()
        {
            // Deferred query ordered by tenCongViec; it runs only when enumerated.
            var congViecs =
                from m in _dataContext.HT_CongViecs
                orderby m.tenCongViec
                select m;

            return congViecs;
        }

        public void Save(HT_CongViec congViec)
        {
            _dataContext.HT_CongViecs.InsertOnSubmit(congViec);
        }

        public void SaveChange()
        {
            _dataContext.SubmitChanges();
        }

        public void Remove(HT_CongViec congViec)
        {
            // Link rows with the job's maCongViec are queued for deletion together with the job,
            // so no link row is left pointing at a removed job.
            var listVuViec = from t in _dataContext.HT_VuViecCuaCongViecs
                             where t.maCongViec.Equals(congViec.maCongViec)
                             select t;

            _dataContext.HT_VuViecCuaCongViecs.DeleteAllOnSubmit(listVuViec);
            _dataContext.HT_CongViecs.DeleteOnSubmit(congViec);
        }

        #endregion

        #region ICongViecRepository Members


        public void InsertVuViecCuaCongViec(List<HT_VuViecCuaCongViec> vuViecCuaCongViecs)
        {
            _dataContext.HT_VuViecCuaCongViecs.InsertAllOnSubmit(vuViecCuaCongViecs);
        }

        /// <summary>
        /// Queues deletion of every link row for maCongViec; queuing this before
        /// InsertVuViecCuaCongViec and then calling SaveChange replaces a job's whole set of links.
        /// </summary>
        public void DeleteVuViecCuaCongViec(string maCongViec)
        {
            var list = from t in _dataContext.HT_VuViecCuaCongViecs
                       where t.maCongViec.Equals(maCongViec)
                       select t;
            _dataContext.HT_VuViecCuaCongViecs.DeleteAllOnSubmit(list);
        }

        public IQueryable<HT_VuViec> GetVuViecCuaCongViec(string maCongViec)
        {
            // Inner join through the link table, so a VuViec linked twice to the same job is
            // returned twice.
            var listVuViecs = (from vuViec in _dataContext.HT_VuViecs
                                join t in _dataContext.HT_VuViecCuaCongViecs on vuViec.maVuViec equals t.maVuViec
                                where t.maCongViec.Equals(maCongViec)
                            select vuViec);
            return listVuViecs;
        }

        #endregion
    }
}
