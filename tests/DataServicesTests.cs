/*
 * Runs the services inside the test process against the database: user validation and menu, rights
 * per task, the lazy list, package paging and the fields a listed campaign carries. Passwords are
 * passed to ValidateUser already encrypted with CryptorEngine.Encrypt. IsAccess needs an
 * HttpContext with a session, so it runs through AccessProbe in a separate AppDomain. The test
 * domain itself never builds a context.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using EmailMarketting.MVC.Web.Controllers;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using ValneTec.MVC.DravoZa.Data.Common;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>The database jobs through the services, in-process, on the stand-in over PostgreSQL.</summary>
    public class DataServicesTests
    {
        /// <summary>Asks BaseController.IsAccess for several tasks in one request of a signed-in user.</summary>
        public class AccessProbe : MarshalByRefObject
        {
            /// <summary>
            /// The subclass lets the probe construct a BaseController around a given
            /// VuViecServices.
            /// </summary>
            private class Controller : BaseController
            {
                public Controller(VuViecServices services) : base(services) { }
            }

            /// <summary>
            /// Returns one flag per entry of congViecs, in the same order. Each flag is IsAccess
            /// for that task with the same vuViec, all asked within the one session.
            /// </summary>
            public bool[] IsAccess(string userName, string password, string[] congViecs, string vuViec)
            {
                // The database is reached before System.Web's configuration takes over this domain.
                var user = new UserServices().ValidateUser(userName, CryptorEngine.Encrypt(password, true));
                var services = new VuViecServices();
                // An HttpContext with an in-process session container is built by hand and made
                // current. The validated user is then stored as Session["User"], so the
                // controller's request has a signed-in user.
                var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 1, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                HttpContext.Current = context;
                context.Session["User"] = user;
                var controller = new Controller(services);
                // The controller gets a ControllerContext over that same context, with empty route
                // data.
                controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
                // ToArray evaluates the results here and returns a plain bool array, which can
                // cross the AppDomain boundary, unlike a deferred query.
                return congViecs.Select(c => controller.IsAccess(c, vuViec)).ToArray();
            }
        }

        [Fact]
        public void ValidateUser_ReturnsTheUserWithGroups_AndTheMenuComesFromTheStoredFunction()
        {
            var services = new UserServices();
            // With the right password, admin comes back with the ADMIN group loaded; a wrong
            // password gives null.
            var admin = services.ValidateUser("admin", CryptorEngine.Encrypt("admin@123", true));
            Assert.NotNull(admin);
            Assert.Contains(admin.NhomUsers, n => n.maNhomUser == "ADMIN");
            Assert.Null(services.ValidateUser("admin", CryptorEngine.Encrypt("sai", true)));
            // The admin menu holds GoiEmail and USER but not CapQuyenTruyCap, so not every task
            // appears.
            var menu = services.GetCongViecByUser("admin").Select(c => c.maCongViec).ToList();
            Assert.Contains("GoiEmail", menu);
            Assert.Contains("USER", menu);
            Assert.DoesNotContain("CapQuyenTruyCap", menu);
        }

        [Fact]
        public void Rights_AreTheGroupsGrantedTasks_AndNoneWithoutAGroup()
        {
            var services = new VuViecServices();
            // Admin's rights on GoiEmail must be exactly 001 to 004; sorting makes the comparison
            // independent of the order returned. A new user without a group gets none.
            var granted = services.GetVuViecByCongViecVaUserName("GoiEmail", "admin").Select(v => v.maVuViec).OrderBy(v => v);
            Assert.Equal(new[] { "001", "002", "003", "004" }, granted);
            string name = TestData.Unique("rights");
            TestData.CreateUser(name, "x", name + "@x.vn");
            Assert.Empty(services.GetVuViecByCongViecVaUserName("GoiEmail", name));

            // IsAccess checks each task's own rights within one request: admin may change passwords on USER only.
            // System.Web's configuration takes over a domain that makes an HttpContext, so the probe has its own.
            var domain = AppDomain.CreateDomain("access", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The new domain copies the current setup, so it can load the test assembly.
                // CreateInstanceAndUnwrap returns a proxy, which works because AccessProbe derives
                // from MarshalByRefObject.
                var probe = (AccessProbe)domain.CreateInstanceAndUnwrap(typeof(AccessProbe).Assembly.FullName, typeof(AccessProbe).FullName);
                Assert.Equal(new[] { true, false }, probe.IsAccess("admin", "admin@123", new[] { "USER", "GoiEmail" }, "008"));
            }
            finally
            {
                // Unloading in finally drops the domain, and the HttpContext made in it, even when
                // the assertion fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void LazyList_ClearedOrAddedToBeforeTheFirstRead_KeepsToTheCollection()
        {
            // Clear and Add are called before the list is ever read. After Clear the list must be
            // empty. After Add it must hold the source items followed by the new one.
            var cleared = new LazyList<string>(new[] { "a", "b" }.AsQueryable());
            cleared.Clear();
            Assert.Empty(cleared);
            var added = new LazyList<string>(new[] { "a", "b" }.AsQueryable());
            added.Add("c");
            Assert.Equal(new[] { "a", "b", "c" }, added);
        }

        [Fact]
        public void Packages_RoundTrip_WithPaging()
        {
            var services = new GoiEmailServices();
            string id = TestData.Unique("GE");
            int total = services.GetTotalRecord();
            // Insert, Update and Remove each return null when they succeed.
            Assert.Null(services.Insert(new GoiEmail { ID = id, Goi = "Gói thử", ThoiGian = 30, ChiPhiKhoiTao = 1000, ChiPhiHieuQua = 5, ChiPhiChuaVAT = 900, SoLuongEmailDuocMo = 200 }));
            Assert.Equal(total + 1, services.GetTotalRecord());
            // Every page of 20 up to the one holding the last row is read, and the new id must be
            // on one of them. For example, 45 rows before the insert give 45 / 20 + 1 = 3 pages,
            // at offsets 0, 20 and 40.
            Assert.Contains(Enumerable.Range(0, total / 20 + 1).SelectMany(p => services.GetList(p * 20, 20)), g => g.ID == id);
            // Skipping the old total leaves exactly the one added row.
            Assert.Single(services.GetList(total, 20));
            var goi = services.GetGoiEmail(id);
            Assert.Equal("Gói thử", goi.Goi);
            goi.Goi = "Gói sửa";
            goi.ThoiGian = 60;
            Assert.Null(services.Update(goi));
            Assert.Equal(60, services.GetGoiEmail(id).ThoiGian);
            Assert.Null(services.Remove(new[] { id }));
            // After Remove, GetGoiEmail returns null for that id.
            Assert.Null(services.GetGoiEmail(id));
        }

        [Fact]
        public void CampaignList_CarriesCustomerPackageAndCounters()
        {
            string idGoi = TestData.NewPackage();
            var services = new ChienDichMailServices();
            string id = TestData.Unique("CDM0000-");
            // Customer KH001 and the new package are given by id only. The list must fill both in
            // and show zero sent and zero opened mails for a new campaign.
            Assert.Null(services.Insert(new ChienDichMail
            {
                ID = id, TenChienDich = "Chiến dịch thử", NoiDungChienDich = "Nội dung", NgayBatDau = DateTime.Today,
                NgayKetThuc = DateTime.Today.AddDays(7), KhachHang = new KhachHang { ID = "KH001" }, SoLuong = 50,
                GoiEmail = new GoiEmail { ID = idGoi }, ReplyTo = "reply@x.vn"
            }));
            // Passing the total as the count reads the whole list as one page, so Single can find
            // the row.
            var listed = services.GetList(0, services.GetTotalRecord()).Single(c => c.ID == id);
            Assert.Equal("Chiến dịch thử", listed.TenChienDich);
            Assert.Equal("KH001", listed.KhachHang.ID);
            Assert.Equal(idGoi, listed.GoiEmail.ID);
            Assert.Equal(0, listed.soLuongEmailDaGui);
            Assert.Equal(0, listed.soLuongEmailMo);
            Assert.Null(services.Remove(new[] { id }));
        }
    }
}
