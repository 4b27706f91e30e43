/*
 * Exposes email package records from an IGoiEmailRepository as full lists, pages, a count and
 * single lookups. Inserts, updates and removals are forwarded to the repository, and its string
 * result comes back unchanged. The parameterless constructor builds a SqlGoiEmailRepository, and a
 * null repository makes construction throw.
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
    public class GoiEmailServices : IGoiEmailServices
    {
        private IGoiEmailRepository _repository = null;

        public GoiEmailServices() : this(new SqlGoiEmailRepository()) { }

        public GoiEmailServices(IGoiEmailRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        public List<GoiEmail> GetList(int start, int offset)
        {
            // start is the number of records skipped and offset the number kept; since nothing is
            // ordered here, pages follow FindAll's order.
            return _repository.FindAll().Skip(start).Take(offset).ToList();
        }

        public List<GoiEmail> GetList()
        {
            return _repository.FindAll().ToList();
        }

        public int GetTotalRecord()
        {
            return _repository.FindAll().Count();
        }

        public GoiEmail GetGoiEmail(string id)
        {
            // Returns null when no ID matches; SingleOrDefault throws if two records share the ID.
            return _repository.FindAll().Where(d => d.ID.Equals(id)).SingleOrDefault();
        }

        public string Insert(GoiEmail goiEmail)
        {
            return _repository.Insert(goiEmail);
        }

        public string Update(GoiEmail goiEmail)
        {
            return _repository.Update(goiEmail);
        }

        public string Remove(string[] ids)
        {
            return _repository.Remove(ids);
        }
    }
}
