/*
 * Drives the account screens of the running site over HTTP: log-on, log-off, rights for a user
 * without a group, the forgotten-password mail and the password change. A SiteClient stays signed
 * in between its own Get and Post calls, so a new client stands for a signed-out visitor. Users
 * are made through TestData under unique names, so the tests share no rows. Page text that holds
 * Vietnamese passes through SiteClient.Decode before it is matched.
 */
using System.IO;
using System.Linq;
using System.Net.Mail;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>A. Account jobs over HTTP against the running site.</summary>
    public class AccountTests
    {
        [Fact]
        public void LogOn_ShowsHomeWithMenu_AndBadCredentialsShowTheLogOnPage()
        {
            // The root of a new client must be the log-on page. Posting the admin credentials must
            // then end on /Home/Index, since FinalPath is the path the last request finished on.
            var site = new SiteClient();
            Assert.True(SiteClient.IsLogOnPage(site.Get("/")));
            string home = SiteClient.Decode(site.Post("/Home/LogOn", "userName", "admin", "password", "admin@123"));
            Assert.Equal("/Home/Index", site.FinalPath);
            // The sign-out link carries the user name, and the two task links show the menu admin
            // is given.
            Assert.Contains("Đăng xuất (admin)", home);
            Assert.Contains("/GoiEmail/Index", home);
            Assert.Contains("/GroupUsers/Index", home);

            // Two bad pairs are tried: a wrong password, and an empty user name with the right
            // password. Each uses a new client so no earlier session helps, and each must come
            // back to the log-on page with the error text.
            foreach (var bad in new[] { new[] { "admin", "sai" }, new[] { "", "admin@123" } })
            {
                string page = SiteClient.Decode(new SiteClient().Post("/Home/LogOn", "userName", bad[0], "password", bad[1]));
                Assert.True(SiteClient.IsLogOnPage(page));
                Assert.Contains("không đúng", page);
            }
        }

        [Fact]
        public void LogOut_ReturnsToLogOn_AndProtectedPagesAskToLogOn()
        {
            var site = SiteClient.Admin();
            Assert.False(SiteClient.IsLogOnPage(site.Get("/Home/Index")));
            // Logging out ends the session. The same client that just saw home is then sent to log
            // on, both for home and for a task page.
            Assert.True(SiteClient.IsLogOnPage(site.Get("/Home/LogOut")));
            Assert.True(SiteClient.IsLogOnPage(site.Get("/Home/Index")));
            Assert.True(SiteClient.IsLogOnPage(site.Get("/GoiEmail/Index")));

            // A null reference in an action is taken as a lost session: back to the log-on page.
            var lost = SiteClient.Admin();
            // Beyond reaching the log-on page, the final path must carry errTimeOut=True in its
            // query.
            Assert.True(SiteClient.IsLogOnPage(lost.Get("/NhomEmail/LoadGridNhomEmail")));
            Assert.Equal("/?errTimeOut=True", lost.FinalPath);
        }

        [Fact]
        public void UserWithoutGroup_SeesHomeButNoRights()
        {
            // A user created with no group can still log on and reach home. Its menu lacks the
            // package link, and opening the package page directly shows the no-rights text rather
            // than the log-on page.
            string name = TestData.Unique("nogroup");
            TestData.CreateUser(name, "pw1", name + "@x.vn");
            var site = SiteClient.LogOn(name, "pw1");
            Assert.Equal("/Home/Index", site.FinalPath);
            Assert.DoesNotContain("/GoiEmail/Index", SiteClient.Decode(site.Get("/Home/Index")));
            Assert.Contains("không có quyền", SiteClient.Decode(site.Get("/GoiEmail/Index")));
        }

        [Fact]
        public void ForgetPassword_MailsThePassword_OrSaysWhatIsWrong()
        {
            string name = TestData.Unique("forget");
            TestData.CreateUser(name, "matkhau9", name + "@x.vn");
            // Files already in the drop folder are listed first, so the one file the request adds
            // can be picked with Single, which fails if none or several appear.
            string drop = Path.Combine(TestData.WebRoot, "App_Data/MailDrop");
            Directory.CreateDirectory(drop);
            var before = Directory.GetFiles(drop).ToList();

            var site = new SiteClient();
            Assert.Contains("name=\"Email\"", site.Get("/Home/ForgetPassword"));
            string page = SiteClient.Decode(site.Post("/Home/GetPassword", "UserName", name, "Email", name + "@x.vn"));
            Assert.Contains("Mật khẩu đã được gởi đến email", page);
            string eml = Directory.GetFiles(drop).Except(before).Single();
            string text = File.ReadAllText(eml);
            Assert.Contains("To: " + name + "@x.vn", text);
            // The To header is matched in the raw file, while the password is looked for only in
            // the text after MailText.Decode.
            Assert.Contains("matkhau9", MailText.Decode(text));

            // An unknown user name and a known name with a different address each give their own
            // message.
            Assert.Contains("không tìm thấy tên đăng nhập", SiteClient.Decode(site.Post("/Home/GetPassword", "UserName", "khongco" + name, "Email", "a@x.vn")));
            Assert.Contains("không trùng khớp", SiteClient.Decode(site.Post("/Home/GetPassword", "UserName", name, "Email", "khac@x.vn")));
        }

        [Fact]
        public void ChangePassword_ThenLogOnWithTheNewOne()
        {
            string name = TestData.Unique("doimk");
            var user = TestData.CreateUser(name, "cu", name + "@x.vn");
            var site = SiteClient.LogOn(name, "cu");
            Assert.Contains("passwordNew", site.Get("/Home/ChangePassword"));
            // The form names the user by userId, here the signed-in user's own id.
            string page = SiteClient.Decode(site.Post("/Home/ChangePassword", "userId", user.userId.ToString(), "passwordNew", "moi"));
            Assert.Contains("Mật khẩu đã được đổi thành công!", page);
            // After the change the old password no longer signs in, so home sends back to log-on,
            // while the new password reaches home.
            Assert.True(SiteClient.IsLogOnPage(SiteClient.LogOn(name, "cu").Get("/Home/Index")));
            Assert.Equal("/Home/Index", SiteClient.LogOn(name, "moi").FinalPath);

            // Only the signed-in user's own password changes.
            string other = TestData.Unique("khac");
            string otherId = TestData.CreateUser(other, "cu2", other + "@x.vn").userId.ToString();
            // A change aimed at another user's id fails two ways: a signed-out client gets the
            // log-on page, and the signed-in user gets the no-rights text. The other user's first
            // password still works afterwards.
            Assert.True(SiteClient.IsLogOnPage(new SiteClient().Post("/Home/ChangePassword", "userId", otherId, "passwordNew", "moi2")));
            Assert.Contains("không có quyền", SiteClient.Decode(site.Post("/Home/ChangePassword", "userId", otherId, "passwordNew", "moi2")));
            Assert.Equal("/Home/Index", SiteClient.LogOn(other, "cu2").FinalPath);
        }
    }
}
