/*
 * Serves HT_VuViec records from an IVuViecRepository that is injected or created by the
 * parameterless constructor: paged and full listing, lookup by maVuViec, counting, and queries
 * that join vu viec codes with cong viec codes, groups or users. Insert and DeleteVuViec stage
 * changes that SaveChange commits separately. The last three methods pass a set of vu viec codes
 * to GetUsersByMaCongViec and keep only the UserId of each returned user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess.SqlServer;

namespace EmailMarketting.MVC.Services.PhanQuyenServices.Implements
{
    public class VuViecServices : IVuViecServices
    {
        public VuViecServices() : this(new VuViecRepository()) { }

        private IVuViecRepository _repository = null;
        /// <summary>
        /// Throws on a null repository so later calls can use _repository without checks.
        /// </summary>
        public VuViecServices(IVuViecRepository repository)
        {
            this._repository = repository;
            if (this._repository == null)
            {
                throw new InvalidOperationException("Repository cannot be null");
            }
        }
        public List<HT_VuViec> GetListVuViec(int start, int offset)
        {
            // Paging is applied to whatever order FindAll returns: start 0 and offset 15 give its
            // first 15 records.
            return this._repository.FindAll().Skip(start).Take(offset).ToList();
        }

        public void Insert(HT_VuViec vuViec)
        {
            this._repository.Save(vuViec);
        }
        public void SaveChange()
        {
            this._repository.SaveChange();
        }
        public HT_VuViec getVuViecById(string id)
        {
            // Exact Equals on maVuViec; null when nothing matches, and SingleOrDefault throws if
            // two records share the code.
            return this._repository.FindAll().SingleOrDefault(vuViec => vuViec.maVuViec.Equals(id));
        }
        public int GetTotalVuViec()
        {
            return this._repository.FindAll().Count();
        }
        public void DeleteVuViec(HT_VuViec vuViec)
        {
            this._repository.Remove(vuViec);
        }

        public List<HT_VuViec> GetListToCombo()
        {
            return this._repository.FindAll().ToList();
        }


        public List<HT_VuViec> GetVuViecByCongViecVaNhomUser(string maCongViec, string maNhomUser)
        {
            return this._repository.GetVuViecByCongViecVaNhomUser(maCongViec, maNhomUser).ToList();

        }

        public List<HT_VuViec> GetVuViecByCongViecVaUserName(string maCongViec, string userName)
        {
            // Distinct removes repeated entries from the repository result, which the sibling
            // method for nhom user does not do.
            return this._repository.GetVuViecByCongViecVaUserName(maCongViec, userName).Distinct().ToList();
        }

        public List<int> GetNguoiDuyetByMaCongViec(string maCongViec)
        {
            // Passes a single fixed vu viec code and returns the ids of users found for it under
            // this cong viec.
            var userLists = this._repository.GetUsersByMaCongViec(new[] { "007" }, maCongViec);
            return userLists.Select(p => p.UserId).ToList();
        }
        public List<int> GetNguoiCreateEditByMaCongViec(string maCongViec)
        {
            // Two fixed codes are passed together, so users found under either code are returned.
            var userLists = this._repository.GetUsersByMaCongViec(new[] { "002", "003" }, maCongViec);
            return userLists.Select(p => p.UserId).ToList();
        }

        public int[] GetUsersByMaCongViecAndVuViec(string maCongViec, string maVuViec)
        {
            // Wraps the caller's maVuViec in a one-element array to reuse the same repository
            // query, returning an array rather than a list.
            var userLists = this._repository.GetUsersByMaCongViec(new[] { maVuViec }, maCongViec);
            return userLists.Select(p => p.UserId).ToArray();
        }
    }
}
