/*
 * Static helpers let tests create their own rows: users with an encrypted password and group
 * links, and email packages, all named by Unique so repeated runs don't collide. Only the shared
 * counter is kept between calls, and the assembly attribute runs tests one at a time.
 */
using System;
using System.IO;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using ValneTec.MVC.DravoZa.Data.Common;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EmailMarketting.Tests
{
    /// <summary>Rows the tests make for themselves in the database run.sh prepares.</summary>
    public static class TestData
    {
        private static int _counter;

        /// <summary>
        /// Ticks / 10000 gives milliseconds, cut to 8 digits (wrapping about every 27.8 hours),
        /// then the counter adds 3 more, so Unique("GE") gives "GE" plus 11 digits.
        /// </summary>
        public static string Unique(string prefix)
        {
            // Fixed width, so later names sort after earlier ones.
            return prefix + (DateTime.Now.Ticks / 10000 % 100000000).ToString("D8") + (System.Threading.Interlocked.Increment(ref _counter) % 1000).ToString("D3");
        }

        public static HT_User CreateUser(string userName, string password, string email, params string[] nhoms)
        {
            var services = new UserServices();
            var user = new HT_User { userName = userName, password = CryptorEngine.Encrypt(password, true), email = email, status = true, hoTen = userName };
            services.Insert(user);
            services.SaveChange();
            // The user is saved first, then linked to the groups in nhoms.
            services.InsertNhom(user, nhoms);
            return user;
        }

        /// <summary>A package of its own (campaigns need one); returns its id.</summary>
        public static string NewPackage()
        {
            string id = Unique("GE");
            // The test fails unless Insert returns null.
            Xunit.Assert.Null(new GoiEmailServices().Insert(new GoiEmail { ID = id, Goi = "Gói " + id, ThoiGian = 30, ChiPhiKhoiTao = 0, ChiPhiHieuQua = 0, ChiPhiChuaVAT = 0, SoLuongEmailDuocMo = 100 }));
            return id;
        }

        public static string WebRoot
        {
            // Climbs four levels from the test output folder to the MVC web project.
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../EmailMarketting/src/EmailMarketting/MVC/Web")); }
        }
    }
}
