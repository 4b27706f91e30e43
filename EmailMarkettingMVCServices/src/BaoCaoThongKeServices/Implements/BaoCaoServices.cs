/*
 * Fetches one campaign record for reporting. The campaign repository is either passed in or, when
 * the parameterless constructor is used, a new SqlChienDichMailRepository.
 */
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.Interface;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.BaoCaoThongKeServices.Interface;
using System;
using System.Linq;

namespace EmailMarketting.MVC.Services.BaoCaoThongKeServices.Implements
{
    public class BaoCaoServices : IBaoCaoServices
    {
        private IChienDichMailRepository _chienDichRepository = null;

        public BaoCaoServices() : this(new SqlChienDichMailRepository()) { }

        public BaoCaoServices(IChienDichMailRepository chienDichRepository)
        {
            _chienDichRepository = chienDichRepository;
            // The check runs after assignment, so passing null makes construction throw
            // InvalidOperationException instead of failing on first use.
            if (_chienDichRepository == null)
                throw new InvalidOperationException("Repository cannot be null");
        }

        public ChienDichMail ThongTinChung(string idChienDich)
        {
            // Returns the first campaign whose ID equals the argument, or null when none matches.
            return _chienDichRepository.FindAll().Where(d => d.ID.Equals(idChienDich)).FirstOrDefault();
        }
    }
}
