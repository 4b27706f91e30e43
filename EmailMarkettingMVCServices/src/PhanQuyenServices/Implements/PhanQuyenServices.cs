/*
 * Reads and edits the permission rows that tie jobs and HT_VuViec items to a user group, through
 * an IPhanQuyenRepository held in one field. Most reads call FindAll with a group code and then
 * page, count or filter the QuyenTruyCap rows it returns. A two-argument FindAll gives
 * QuyenTrenCongViec rows for one job in one group. Inserts, the several delete variants and
 * SaveChange are passed straight to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
namespace EmailMarketting.MVC.Services.PhanQuyenServices.Implements
{
    public class PhanQuyenServices : IPhanQuyenServices
    {
        private IPhanQuyenRepository _repository = null;
        public PhanQuyenServices() :this(new PhanQuyenRepository()) //gan mac dinh Repository
        {
        //mac dinh ham khoi tao repo
        }

        /// <summary>
        /// A null repository raises InvalidOperationException. The parameterless constructor
        /// supplies a PhanQuyenRepository through this check.
        /// </summary>
        public PhanQuyenServices(IPhanQuyenRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }
        /// <summary>
        /// Pages the group's rows by skipping start rows and taking offset of them. For example,
        /// start 10 and offset 10 gives rows 11 to 20.
        /// </summary>
        public List<QuyenTruyCap> GetListCongViecVaVuViec(int start, int offset, string maNhom)
        {
            return _repository.FindAll(maNhom).Skip(start).Take(offset).ToList();
        }

        public int GetTotalCongViecVaVuViec(string maNhom)
        {
            int total = _repository.FindAll(maNhom).Count();
            return total;
        }

        /// <summary>
        /// True when the repository's CheckMaCongViec match for this job and item row yields any
        /// result.
        /// </summary>
        public bool CheckMaCongViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            var total = _repository.CheckMaCongViec(congViec_VuViec).Count();
            if (total > 0)
                return true;
            else
                return false;
        }

        public void Insert(List<HT_CongViecVaVuViec> congViec_VuViecs)
        {
            _repository.Save(congViec_VuViecs);
        }

        public void SaveChange()
        {
            _repository.SaveChange();
        }

        public void DeleteCongViecVaCuViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            _repository.DeleteCongViecVaCuViec(congViec_VuViec);
        }

        public int GetTotalUsersInPB(string maPhongBan)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns every row for the group with no paging, unlike GetListCongViecVaVuViec.
        /// </summary>
        public List<QuyenTruyCap> GetListCongViecForTree(string maNhom)
        {
            return _repository.FindAll(maNhom).ToList();
        }

        /// <summary>
        /// True when the group already has at least one row whose MaCongViec equals maCongViec. The
        /// comparison is an exact string match on the code.
        /// </summary>
        public bool CheckCongViecParent(string maCongViec, string maNhomUser)
        {
            var total = _repository.FindAll(maNhomUser).Where(d => d.MaCongViec.Equals(maCongViec));
            return total.Count() > 0;
        }

        public void DeleteVuViecByMaNhomVaMaCongViec(HT_CongViecVaVuViec congViec_VuViec)
        {
            _repository.DeleteVuViecByMaNhomVaMaCongViec(congViec_VuViec);
        }

        /// <summary>
        /// Passes the job code first and the group code second to the two-argument FindAll
        /// overload.
        /// </summary>
        public List<QuyenTrenCongViec> GetListQuyenTrenCongViec(string maCongViec, string maNhomUser)
        {
            return _repository.FindAll(maCongViec, maNhomUser).ToList();
        }

        public void DeleteCongViecNotRecursive(HT_CongViecVaVuViec congViec_VuViec)
        {
            _repository.DeleteCongViecNotRecursive(congViec_VuViec);
        }
    }
}
