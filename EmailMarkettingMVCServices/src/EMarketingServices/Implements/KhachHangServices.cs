/*
 * Serves customer records from an IKhachHangRepository as full and paged lists, a count, the
 * largest ID and lookups by ID. Inserts, updates and removals are forwarded and return the
 * repository's string unchanged. A SqlKhachHangRepository is used when the class is built without
 * arguments.
 */
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmailMarketting.MVC.Services.EMarketingServices.Implements
{
    public class KhachHangServices : IKhachHangServices
    {
        private IKhachHangRepository _repository = null;

        public KhachHangServices() : this(new SqlKhachHangRepository()) { }

        public KhachHangServices(IKhachHangRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        public List<KhachHang> GetList(int start, int offset)
        {
            // Skips start records and keeps offset of them, e.g. start 0, offset 25 gives the
            // first 25 in FindAll's order.
            return _repository.FindAll().Skip(start).Take(offset).ToList();
        }

        public List<KhachHang> GetList()
        {
            return _repository.FindAll().ToList();
        }

        public string GetMax()
        {
            // Max compares IDs as strings, not numbers, so "KH9" counts as larger than "KH10".
            return _repository.FindAll().Max(d => d.ID);
        }

        public int GetTotalRecord()
        {
            return _repository.FindAll().Count();
        }

        public KhachHang GetKhachHang(string id)
        {
            // Returns null for an unknown ID and throws if the ID is not unique.
            return _repository.FindAll().Where(d => d.ID.Equals(id)).SingleOrDefault();
        }

        public string Insert(KhachHang kh)
        {
            return _repository.Insert(kh);
        }

        public string Update(KhachHang kh)
        {
            return _repository.Update(kh);
        }

        public string Remove(string[] ids)
        {
            return _repository.Remove(ids);
        }
    }
}
