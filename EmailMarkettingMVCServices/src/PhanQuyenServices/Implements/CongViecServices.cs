/*
 * Manages job records (HT_CongViec) and their links to HT_VuViec items by forwarding every call to
 * an ICongViecRepository held in one field. Reads pull the full set from FindAll and then filter,
 * page or count it with LINQ. Writes are handed to the repository's Save, Remove and link methods,
 * and SaveChange is exposed as a separate call. The paged search and its matching total use the
 * same code-or-name predicate, so one search string gives a page and a count that agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Implements
{
    public class CongViecServices : ICongViecServices
    {
        private ICongViecRepository _repository = null;
        /// <summary>
        /// The parameterless constructor chains to the repository constructor with a
        /// SqlCongViecRepository, so the null check below also applies to the default path.
        /// </summary>
        public CongViecServices() :this(new  SqlCongViecRepository()) //gan mac dinh Repository
        {
        //mac dinh ham khoi tao repo
        }

        /// <summary>
        /// A null repository is rejected at once with InvalidOperationException, so no other method
        /// has to guard _repository.
        /// </summary>
        public CongViecServices(ICongViecRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }
        /// <summary>
        /// start is how many records to skip and offset is how many to take. For example, start 20
        /// and offset 10 returns records 21 to 30.
        /// </summary>
        public List<HT_CongViec> GetListCongViec(int start, int offset)
        {
            return _repository.FindAll().Skip(start).Take(offset).ToList();
        }

        public void Insert(HT_CongViec congViec)
        {
            _repository.Save(congViec);
        }

        public void SaveChange()
        {
            _repository.SaveChange();
        }

        /// <summary>
        /// SingleOrDefault returns null when no code matches and throws when more than one record
        /// carries the same code.
        /// </summary>
        public HT_CongViec getCongViecById(string id)
        {
            var e = _repository.FindAll().SingleOrDefault(d => d.maCongViec.Equals(id));
            return e;
        }

        public int GetTotalCongViec()
        {
            int total = _repository.FindAll().Count();
            return total;
        }

        public void DeleteCongViec(HT_CongViec congViec)
        {
            _repository.Remove(congViec);
        }

        /// <summary>
        /// Returns true when any record has the same maCongViec as the given entity, whatever its
        /// other fields hold.
        /// </summary>
        public bool CheckCongViec(HT_CongViec congViec)
        {
            var count = _repository.FindAll().Where(d => d.maCongViec == congViec.maCongViec).Count();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Records whose code equals id are left out, so an edited record that keeps its own code
        /// is not counted. With id "A" and new code "B", the method returns true only if some other
        /// record already uses "B".
        /// </summary>
        public bool CheckCongViecUpdate(HT_CongViec congViec,string id)
        {
            var count = _repository.FindAll().Where(d => d.maCongViec != id && d.maCongViec.Equals(congViec.maCongViec)).Count();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<HT_CongViec> GetListCongViecToCombo()
        {
            List<HT_CongViec> list = _repository.FindAll().ToList();
            return list;
        }

        public void InsertVuViecCuaCongViec(List<HT_VuViecCuaCongViec> vuViecCuaCongViecs)
        {
            _repository.InsertVuViecCuaCongViec(vuViecCuaCongViecs);
        }

        public void DeleteVuViecCuaCongViec(string maCongViec)
        {
            _repository.DeleteVuViecCuaCongViec(maCongViec);
        }

        public List<HT_VuViec> GetVuViecCuaCongViec(string maCongViec)
        {
            return _repository.GetVuViecCuaCongViec(maCongViec).ToList();
        }

        /// <summary>
        /// A null or empty searchString means no filter. Otherwise a record matches when
        /// searchString appears in either its code or its name, and the filter runs before Skip and
        /// Take so paging counts only matches.
        /// </summary>
        public List<HT_CongViec> GetListCongViec(int start, int offset, string searchString)
        {
            if (!string.IsNullOrEmpty(searchString))
            {
                return _repository.FindAll().Where(d => d.maCongViec.Contains(searchString) || d.tenCongViec.Contains(searchString)).Skip(start).Take(offset).ToList();
            }
            else
            {
                return _repository.FindAll().Skip(start).Take(offset).ToList();
            }
        }

        /// <summary>
        /// Applies the same predicate as the searching GetListCongViec overload, so this total fits
        /// the pages that overload returns.
        /// </summary>
        public int GetTotalCongViec(string searchString)
        {
            int total = 0;

            if (!string.IsNullOrEmpty(searchString))
                total = _repository.FindAll().Where(d => d.maCongViec.Contains(searchString) || d.tenCongViec.Contains(searchString)).Count();
            else
                total = _repository.FindAll().Count();

            return total;
        }
    }
}
