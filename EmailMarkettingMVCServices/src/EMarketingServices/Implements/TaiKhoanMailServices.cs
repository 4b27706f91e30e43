/*
 * Reads and writes mail accounts through one repository. Lists and counts filter on the account's
 * campaign ID, and single lookups go by account ID. Inserts, updates and removals pass straight
 * through and return the repository's string result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;

namespace EmailMarketting.MVC.Services.EMarketingServices.Implements
{
    public class TaiKhoanMailServices : ITaiKhoanMailServices
    {
        /// <summary>
        /// Delegates to the injecting constructor with a SQL Server repository, so its null check
        /// applies here too.
        /// </summary>
        public TaiKhoanMailServices() : this(
            new SqlTaiKhoanMailRepository()
            )
        {
        }

        private ITaiKhoanMailRepository _repository = null;

        public TaiKhoanMailServices(ITaiKhoanMailRepository repository)
        {
            _repository = repository;
            if (_repository == null) throw new InvalidOperationException("Repository cannot be null");
        }
        public List<TaiKhoanMail> GetList(string idChienDich, int start, int offset)
        {
            // start is how many matching accounts to skip and offset the maximum returned; start
            // 0, offset 5 gives the first five.
            return _repository.FindAll().Where(d => d.ChienDichMail.ID.Equals(idChienDich)).Skip(start).Take(offset).ToList();
        }
        public int GetTotalReocord(string idChienDich)
        {
            return _repository.FindAll().Where(d => d.ChienDichMail.ID.Equals(idChienDich)).Count();
        }
        public TaiKhoanMail GetDetail(string id)
        {
            // SingleOrDefault gives null when no account has this ID and throws if more than one
            // does.
            return _repository.FindAll().Where(d => d.ID.Equals(id)).SingleOrDefault();
        }
        public string Insert(TaiKhoanMail tk)
        {
            return _repository.Insert(tk);
        }

        public string Update(TaiKhoanMail tk)
        {
            return _repository.Update(tk);
        }

        public string Remove(string[] ids)
        {
            return _repository.Remove(ids);
        }

        public IQueryable<TaiKhoanMail> LoadGridTaiKhoanMail(string idChienDich)
        {
            // Returns the campaign filter as an unexecuted query, for the caller to page or sort.
            return _repository.FindAll().Where(d => d.ChienDichMail.ID.Equals(idChienDich));
        }
    }
}
