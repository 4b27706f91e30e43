/*
 * Serves campaign lists, paging, lookups and edits, plus the links between campaigns and users,
 * from one campaign repository. Reads start from FindAll or FindAllUserChienDich and narrow the
 * results with LINQ. Writes go straight to the repository and return its string result unchanged.
 * The parameterless constructor supplies a SqlChienDichMailRepository.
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
    public class ChienDichMailServices : IChienDichMailServices
    {
        private IChienDichMailRepository _repository = null;

        public ChienDichMailServices() : this(new SqlChienDichMailRepository()) { }

        public ChienDichMailServices(IChienDichMailRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        public List<ChienDichMail> GetList(int start, int offset)
        {
            // No ordering is applied here, so pages follow FindAll's order; offset acts as the
            // page size, e.g. start 20, offset 10 yields items 21 to 30.
            return _repository.FindAll().Skip(start).Take(offset).ToList();
        }

        public List<ChienDichMail> GetList()
        {
            // Returns slim copies that carry only ID and TenChienDich; every other property keeps
            // its default value.
            return _repository.FindAll().Select(d => new ChienDichMail{ ID = d.ID, TenChienDich = d.TenChienDich}).ToList();
        }

        public int GetTotalRecord()
        {
            return _repository.FindAll().Count();
        }

        public string GetMax()
        {
            // IDs are compared as strings, so "CD9" ranks above "CD10".
            return _repository.FindAll().Max(d => d.ID);
        }

        public ChienDichMail GetChienDich(string id)
        {
            // SingleOrDefault gives null when no ID matches and throws if more than one record has
            // that ID.
            return _repository.FindAll().Where(d => d.ID.Equals(id)).SingleOrDefault();
        }

        public string Insert(ChienDichMail item)
        {
            return _repository.Insert(item);
        }

        public string Update(ChienDichMail item)
        {
            return _repository.Update(item);
        }

        public string Remove(string[] ids)
        {
            return _repository.Remove(ids);
        }

        public string InsertChienDichUser(List<Data.Models.EmailMarketing.ChienDich_User> cds, string idChienDich)
        {
            return _repository.InsertChienDichUser(cds, idChienDich);
        }

        public List<Data.Models.EmailMarketing.ChienDich_User> GetListUserChienDich(string idChienDich)
        {
            return _repository.FindAllUserChienDich().Where(d => d.idChienDich.Equals(idChienDich)).ToList();
        }

        public List<ChienDichMail> GetList(int userId)
        {
            // First collects the campaign IDs linked to this user, then keeps the campaigns whose
            // ID is in that set, so a campaign linked twice still appears once.
            var idChienDichs = _repository.FindAllUserChienDich().Where(d => d.user.UserId == userId).Select(d => d.idChienDich).ToArray();
            return _repository.FindAll().Where(d => idChienDichs.Contains(d.ID)).ToList();
        }
    }
}
