/*
 * Records email activity entries and builds per-campaign statistics from the repository's
 * ThongKeEmailMo and ThongKeLinkMo sources. The statistics methods return IQueryable results, so
 * their filters run only when the caller enumerates them.
 */
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Services.EMarketingServices.Implements
{
    public class LyLichEmailServices : ILyLichEmailServices
    {
        private ILyLichEmailRepository _repository = null;

        public LyLichEmailServices() : this(new SqlLyLichEmailRepository()) { }

        public LyLichEmailServices(ILyLichEmailRepository repository)
        {
            _repository = repository;
            if (_repository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        public string Insert(LyLichEmail lyLichEmail)
        {
            return _repository.Insert(lyLichEmail);
        }

        public IQueryable<LyLichEmail> ThongKeEmailMo(string idChienDich, string tenNhom)
        {
            // A null or empty tenNhom means no group filter. Otherwise the stored group name is
            // trimmed but the argument is not, so a stored "Nhom A " matches "Nhom A" while " Nhom
            // A" matches nothing.
            return _repository.ThongKeEmailMo().Where(d => d.idChienDich.Equals(idChienDich) &&
                (string.IsNullOrEmpty(tenNhom) || (!string.IsNullOrEmpty(tenNhom) && d.tenNhom.Trim().Equals(tenNhom))));
        }

        public IQueryable<LyLichEmail> ThongKeLinkMo(string idChienDich)
        {
            return _repository.ThongKeLinkMo().Where(d => d.idChienDich.Equals(idChienDich));
        }

        public IQueryable<LyLichEmail> ThongKeNhomEmail(string idChienDich)
        {
            // Groups one campaign's rows by group name and sums both counters per group, e.g. rows
            // (A,3,1), (A,2,0), (B,5,2) give A with 5 and 1 and B with 5 and 2. The other fields
            // of each result stay unset.
            return _repository.ThongKeEmailMo().Where(d => d.idChienDich.Equals(idChienDich)).GroupBy(d => d.tenNhom).Select(d => new LyLichEmail
            {
                tenNhom = d.Key,
                soLuongEmailMo = d.Sum(x => x.soLuongEmailMo),
                soLuongLinkMo = d.Sum(x => x.soLuongLinkMo)
            });
        }
    }
}
