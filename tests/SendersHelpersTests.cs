/*
 * Calls the mail senders, DuyetConfig, FileUtil and the rights and user queries directly, without
 * the site's HTTP layer. The SMTP test builds a throwaway aiosmtpd server with a fresh self-signed
 * certificate in a temp folder and points a process-wide certificate callback at it. It then sends
 * through Email and reads the Maildir files the server writes, restoring the callback and removing
 * everything in finally. The EmailHelper test reads the message file written under the base
 * directory, and DuyetConfig runs in a separate AppDomain rooted at the web root. The rights tests
 * seed rows through the services and call SaveChange before reading back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Web.Helper;
using MelteRen.EmailMaketing.Helper;
using ValneTec.MVC.DravoZa.Web.Common;
using ValneTec.MVC.DravoZa.Web.Helper;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>The mail senders (SMTP, SES stand-in), DuyetConfig, FileUtil and the rights queries no screen calls.</summary>
    public class SendersHelpersTests
    {
        // aiosmtpd's Mailbox handler, taking AUTH LOGIN for one account only.
        private const string Handler = "from aiosmtpd.handlers import Mailbox\nfrom aiosmtpd.smtp import AuthResult\nclass Box(Mailbox):\n"
            + "    async def auth_LOGIN(self, server, args):\n"
            + "        login = (await server.challenge_auth('Username:'), await server.challenge_auth('Password:'))\n"
            + "        return AuthResult(success=login == (b'gui@x.vn', b'matkhau'), handled=False)\n";

        /// <summary>
        /// Fails the test on a non-zero exit code; stderr is drained before WaitForExit so a full
        /// pipe cannot block the child.
        /// </summary>
        private static void Run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true });
            p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick a free loopback port, which is read back and released for
            // the SMTP server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string[] WaitMail(string box, int count)
        {
            string dir = Path.Combine(box, "new");
            // Polls the Maildir new folder every 100 ms, up to 100 times or about 10 seconds,
            // until count messages exist; it then returns whatever is there, so callers check the
            // count themselves.
            for (int i = 0; i < 100 && (!Directory.Exists(dir) || Directory.GetFiles(dir).Length < count); i++) Thread.Sleep(100);
            return Directory.GetFiles(dir).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void DoSendEmail_SendsHtmlMailOverStartTls_ToAnAiosmtpdServer()
        {
            string dir = Path.Combine(Path.GetTempPath(), TestData.Unique("smtp"));
            Directory.CreateDirectory(dir);
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -keyout " + dir + "/key.pem -out " + dir + "/cert.pem");
            // The thumbprint is kept so the client callback accepts only this certificate.
            string thumb = new X509Certificate2(dir + "/cert.pem").Thumbprint;
            File.WriteAllText(dir + "/smtpbox.py", Handler);
            // Mono's SmtpClient asks for TLS 1.0 only; this server process alone allows it.
            File.WriteAllText(dir + "/openssl.cnf", "openssl_conf = c\n[c]\nssl_conf = s\n[s]\nsystem_default = d\n[d]\nMinProtocol = TLSv1\nCipherString = DEFAULT@SECLEVEL=0\n");
            int port = FreePort();
            // -n keeps aiosmtpd from dropping privileges, -l binds the chosen port, cert and key
            // enable STARTTLS, and -c loads Box from smtpbox.py with box as the Maildir;
            // PYTHONPATH makes smtpbox importable and OPENSSL_CONF applies the TLS settings to
            // this process.
            var start = new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " --tlscert cert.pem --tlskey key.pem -c smtpbox.Box box")
            { UseShellExecute = false, WorkingDirectory = dir };
            start.EnvironmentVariables["PYTHONPATH"] = dir;
            start.EnvironmentVariables["OPENSSL_CONF"] = dir + "/openssl.cnf";
            var server = Process.Start(start);
            // The callback is process-wide, so finally resets it to keep it from reaching other
            // tests.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c != null && c.GetCertHashString() == thumb;
            try
            {
                // Waits up to about 10 seconds for the server to accept connections before
                // sending.
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
                }
                // An empty return means the send went through; address headers are checked on the
                // raw message and the accented subject, body and display name on the decoded text.
                Assert.Equal("", Email.DoSendEmail("gui@x.vn", "nhan@x.vn", "Người gửi", "Tiêu đề thư", "<p>Nội dung thư</p>", "127.0.0.1", port, "matkhau", "traloi@x.vn"));
                string mail = WaitMail(dir + "/box", 1).Single();
                string text = MailText.Decode(mail);
                Assert.Contains("To: nhan@x.vn", mail);
                Assert.Contains("<gui@x.vn>", mail);
                Assert.Contains("Tiêu đề thư", text);
                Assert.Contains("<p>Nội dung thư</p>", text);
                Assert.Contains("Người gửi", text);
                Assert.Matches("Reply-To: .*<traloi@x.vn>", mail);

                // With a wrong password, the server's refusal code 535 comes back in the returned
                // text from both senders.
                Assert.Contains("535", Email.DoSendEmail("gui@x.vn", "nhan@x.vn", "Người gửi", "Sai", "x", "127.0.0.1", port, "sai", ""));
                Assert.Contains("535", Email.SendEmailsThread("gui@x.vn", "nhan@x.vn", "Người gửi", "Sai", "x", "127.0.0.1", port, "sai", ""));
                Email.SendEmailsThread("gui@x.vn", "nhan@x.vn", "Người gửi", "Thư luồng", "<b>luồng</b>", "127.0.0.1", port, "matkhau", "");
                // With two messages in the box, the one unlike the first is the threaded send;
                // given an empty reply-to it carries the sender as Reply-To.
                string second = WaitMail(dir + "/box", 2).Single(m => m != mail);
                Assert.Contains("Thư luồng", MailText.Decode(second));
                Assert.Matches("Reply-To: .*<gui@x.vn>", second);
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                server.Kill();
                server.WaitForExit();
                Directory.Delete(dir, true);
            }
            // Once the server is gone the same call returns non-empty error text instead of
            // throwing.
            Assert.NotEmpty(Email.DoSendEmail("gui@x.vn", "nhan@x.vn", "Người gửi", "Tiêu đề", "x", "127.0.0.1", port, "matkhau", ""));
        }

        [Fact]
        public void EmailHelper_Sendmail_WritesTheMessage_ReplyToFallsBackToTheSender()
        {
            // EmailHelper writes the message into this folder under the base directory; comparing
            // the listing before and after finds exactly the new file.
            string drop = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AmazonSimpleEmail");
            Directory.CreateDirectory(drop);
            // The second pass with an empty replyTo checks that Reply-To falls back to fromEmail.
            foreach (string replyTo in new[] { "traloi@x.vn", "" })
            {
                var before = Directory.GetFiles(drop);
                string to = TestData.Unique("ses") + "@x.vn";
                var helper = new EmailHelper { displayName = "Tiếp thị", fromEmail = "gui@x.vn", toEmail = to, subject = "Khuyến mãi", body = "<h1>Chào bạn</h1>", replyTo = replyTo };
                Assert.Equal("", helper.Sendmail());
                string eml = File.ReadAllText(Directory.GetFiles(drop).Except(before).Single());
                string text = MailText.Decode(eml);
                Assert.Contains("To: " + to, eml);
                Assert.Contains("<gui@x.vn>", eml);
                Assert.Contains("Tiếp thị", text);
                Assert.Contains("Khuyến mãi", text);
                Assert.Contains("<h1>Chào bạn</h1>", text);
                Assert.Contains("Reply-To: " + (replyTo == "" ? "gui@x.vn" : replyTo), eml);
            }
        }

        /// <summary>Runs DuyetConfig in a domain based on the web root, as the site runs it.</summary>
        public class DuyetConfigProbe : MarshalByRefObject
        {
            /// <summary>
            /// Being a MarshalByRefObject, the probe is called through a proxy and runs inside the
            /// web domain, passing back only a "Name=Value" string, or null when Load finds no row.
            /// </summary>
            public string Load(string tag)
            {
                var row = new DuyetConfig().Load(tag);
                return row == null ? null : row.Name + "=" + row.Value;
            }
        }

        [Fact]
        public void DuyetConfig_LoadsARowOfTheWebRootsFile_NullForAnUnknownTag()
        {
            // The domain's base is the web root with bin as private path, so DuyetConfig resolves
            // its file and assemblies as the site does; unloading in finally frees it.
            var domain = AppDomain.CreateDomain("web", null, new AppDomainSetup { ApplicationBase = TestData.WebRoot, PrivateBinPath = "bin" });
            try
            {
                // Loads this test assembly into the new domain and unwraps a proxy to the probe
                // created there.
                var probe = (DuyetConfigProbe)domain.CreateInstanceFromAndUnwrap(typeof(DuyetConfigProbe).Assembly.Location, typeof(DuyetConfigProbe).FullName);
                Assert.Equal("VuViecDuyet=007", probe.Load("VuViecDuyet"));
                Assert.Null(probe.Load("KhongCo"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Posted file that only supplies a name and writes a fixed HTML snippet when saved.
        /// </summary>
        private class PostedFile : HttpPostedFileBase
        {
            private readonly string _name;
            public PostedFile(string name) { _name = name; }
            public override string FileName { get { return _name; } }
            public override void SaveAs(string filename) { File.WriteAllText(filename, "<p>tệp</p>"); }
        }

        [Fact]
        public void FileUtil_UploadsIntoANewFolderWithNumberedNames_RefusesScripts_Deletes()
        {
            // Trailing slash because the assertions build paths by appending file names to dir.
            string dir = Path.Combine(Path.GetTempPath(), TestData.Unique("upload")) + "/";
            try
            {
                // The folder does not exist yet; the same name gets 1_ then 2_ prefixes, while
                // .aspx, .ashx and an empty name are refused with an empty result, leaving two
                // files plus IDOrder.txt.
                Assert.Equal("1_mau.html", FileUtil.UploadFileHtml(new PostedFile("mau.html"), dir));
                Assert.Equal("2_mau.html", FileUtil.UploadFileHtml(new PostedFile("mau.html"), dir));
                Assert.Equal("", FileUtil.UploadFileHtml(new PostedFile("xau.aspx"), dir));
                Assert.Equal("", FileUtil.UploadFileHtml(new PostedFile("xau.ashx"), dir));
                Assert.Equal("", FileUtil.UploadFileHtml(new PostedFile(""), dir));
                // Ordinal ordering sorts the digits before the capital I.
                Assert.Equal(new[] { "1_mau.html", "2_mau.html", "IDOrder.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
                Assert.Equal("<p>tệp</p>", File.ReadAllText(dir + "1_mau.html"));

                // DeleteFile returns 1 for a removed file and 0 once it is gone;
                // DeleteFileOfServer reports the same as true and false.
                Assert.Equal(1, FileUtil.DeleteFile(dir + "1_mau.html"));
                Assert.Equal(0, FileUtil.DeleteFile(dir + "1_mau.html"));
                Assert.True(new FileUtil().DeleteFileOfServer(dir + "2_mau.html"));
                Assert.False(new FileUtil().DeleteFileOfServer(dir + "2_mau.html"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            // Text longer than the limit is cut and gets "..." appended, here after the whole word
            // "dịch"; text within the limit comes back unchanged.
            Assert.Equal("Chiến dịch...", FileUtil.FirstSubString("Chiến dịch mùa hè", 7));
            Assert.Equal("Chiến", FileUtil.FirstSubString("Chiến", 7));
        }

        [Fact]
        public void RightsQueries_FindUsersByTaskAndAction_ThroughTheirGroups()
        {
            string nhom = TestData.Unique("N");
            var groups = new GroupUserServices();
            // Seeds a group holding actions 001 and 007 on GoiEmail; each SaveChange is needed
            // before the queries see the rows.
            groups.Insert(new HT_NhomUser { maNhomUser = nhom, tenNhomUser = "Nhóm duyệt" });
            groups.SaveChange();
            var quyen = new PhanQuyenServices();
            quyen.Insert(new List<HT_CongViecVaVuViec>
            {
                new HT_CongViecVaVuViec { maCongViec = "GoiEmail", maVuViec = "001", maNhomUser = nhom },
                new HT_CongViecVaVuViec { maCongViec = "GoiEmail", maVuViec = "007", maNhomUser = nhom }
            });
            quyen.SaveChange();
            string name = TestData.Unique("duyet");
            int userId = TestData.CreateUser(name, "x", name + "@x.vn", nhom).userId;
            int adminId = new UserServices().GetUserByUserName("admin").UserId;

            var vuViec = new VuViecServices();
            // The ADMIN group holds exactly 001 to 004 on GoiEmail.
            Assert.Equal(new[] { "001", "002", "003", "004" }, vuViec.GetVuViecByCongViecVaNhomUser("GoiEmail", "ADMIN").Select(v => v.maVuViec).OrderBy(v => v));
            // GetNguoiDuyetByMaCongViec finds the seeded member but not admin, while
            // GetNguoiCreateEditByMaCongViec finds admin but not the member, so the two split
            // users by the actions their groups hold.
            Assert.Contains(userId, vuViec.GetNguoiDuyetByMaCongViec("GoiEmail"));
            Assert.DoesNotContain(adminId, vuViec.GetNguoiDuyetByMaCongViec("GoiEmail"));
            Assert.Contains(adminId, vuViec.GetNguoiCreateEditByMaCongViec("GoiEmail"));
            Assert.DoesNotContain(userId, vuViec.GetNguoiCreateEditByMaCongViec("GoiEmail"));
            // Both hold 001 through their groups, so both ids appear among the users for GoiEmail
            // and 001.
            Assert.Superset(new HashSet<int> { userId, adminId }, new HashSet<int>(vuViec.GetUsersByMaCongViecAndVuViec("GoiEmail", "001")));
            var users = new UserServices().GetUserByMaCongViec("GoiEmail");
            Assert.Single(users, u => u.UserId == userId);
            Assert.Single(users, u => u.UserId == adminId);

            // The list query's first argument skips rows: 0 returns both in action order, 1 leaves
            // one.
            Assert.Equal(2, quyen.GetTotalCongViecVaVuViec(nhom));
            Assert.Equal(new[] { "001", "007" }, quyen.GetListCongViecVaVuViec(0, 20, nhom).Select(q => q.MaVuViec));
            Assert.Single(quyen.GetListCongViecVaVuViec(1, 20, nhom));
            // Removing by group and task clears both rows at once, and the member then drops out
            // of GetNguoiDuyet.
            quyen.DeleteVuViecByMaNhomVaMaCongViec(new HT_CongViecVaVuViec { maCongViec = "GoiEmail", maNhomUser = nhom });
            quyen.SaveChange();
            Assert.Equal(0, quyen.GetTotalCongViecVaVuViec(nhom));
            Assert.DoesNotContain(userId, vuViec.GetNguoiDuyetByMaCongViec("GoiEmail"));

            Assert.Contains(groups.GetListGroup(0, groups.GetTotalGroups()), g => g.maNhomUser == nhom);
            var congViec = new CongViecServices();
            // Asking for up to 1000 rows from offset 0 must return every CongViec counted by
            // GetTotalCongViec.
            Assert.Equal(congViec.GetTotalCongViec(), congViec.GetListCongViec(0, 1000).Count);
            // CheckCongViecUpdate returns true for ChienDichMail and false for the entry's own
            // code.
            Assert.True(congViec.CheckCongViecUpdate(new HT_CongViec { maCongViec = "GoiEmail" }, "ChienDichMail"));
            Assert.False(congViec.CheckCongViecUpdate(new HT_CongViec { maCongViec = "GoiEmail" }, "GoiEmail"));
        }

        [Fact]
        public void Actions_RoundTrip_AndUserLookups()
        {
            var services = new VuViecServices();
            string ma = TestData.Unique("V");
            // The count is taken first so the insert can be checked as exactly one more.
            int total = services.GetTotalVuViec();
            services.Insert(new HT_VuViec { maVuViec = ma, tenVuViec = "Duyệt thử" });
            services.SaveChange();
            Assert.Equal(total + 1, services.GetTotalVuViec());
            Assert.Contains(services.GetListVuViec(0, total + 1), v => v.maVuViec == ma);
            Assert.Equal("Duyệt thử", services.getVuViecById(ma).tenVuViec);
            services.DeleteVuViec(services.getVuViecById(ma));
            services.SaveChange();
            Assert.Null(services.getVuViecById(ma));

            var users = new UserServices();
            string name = TestData.Unique("tim");
            int id = TestData.CreateUser(name, "x", name + "@x.vn").userId;
            Assert.Equal(id, users.GetUserByUserName(name).UserId);
            Assert.Null(users.GetUserByUserName("khongco" + name));
            // An empty search, a zero department filter and the MaNV list all count the same
            // users, the new one included.
            int count = users.GetTotalUsers("");
            Assert.Equal(count, users.GetTotalUsersInPB(0));
            Assert.Contains(users.GetListUserInPB(0, count, 0), u => u.UserName == name && u.Email == name + "@x.vn");
            Assert.Equal(count, users.GetListUserByArrMaNV().Count);
            Assert.Contains(users.GetListUserByArrMaNV(), u => u.UserId == id);
        }
    }
}
