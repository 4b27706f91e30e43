/*
 * Checks mailing records, customers and campaign statistics, calling the service classes and the
 * LINQ data context in-process and the tracking and report URLs over HTTP. The nested Mailing
 * class seeds a fresh campaign, sender account and three-address group, and Build describes a
 * mailing over them; the services signal success by returning null. Tracking visits go to
 * /Norton/scan with a recipient detail id and optionally a link id. The report tests then read the
 * counts back as JSON, which Json turns into XML elements so fields can be read by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess;
using EmailMarketting.MVC.Data.DataAccess.EMaketingDataAccess.SqlServer;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using EmailMarketting.MVC.Services.BaoCaoThongKeServices.Implements;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using ValneTec.MVC.DravoZa.Data.Common;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>Mailing records, customers and the campaign summary in-process; tracking and reports over HTTP.</summary>
    public class MailingReportTests
    {
        /// <summary>
        /// Link K1 points back into the site, so following a tracked click lands on a real page
        /// whose path can be checked.
        /// </summary>
        const string Link = "/Home/LogOn?from=mail";

        /// <summary>A campaign with a sender account, a group of 3 addresses and, if asked, a mailing:
        /// 2 rows from the group ("N") and 1 single address ("L"), links K1 and K2.</summary>
        class Mailing
        {
            public string ChienDich, TaiKhoan, Nhom, TenNhom, Send;
            public List<NhomEmailChiTiet> Addresses;

            /// <summary>
            /// Insert order matters: the account and the mailing refer to the campaign id, and the
            /// mailing rows refer to the group details.
            /// </summary>
            public Mailing(bool send)
            {
                string goi = TestData.NewPackage();
                ChienDich = TestData.Unique("CDM0000-");
                Assert.Null(new ChienDichMailServices().Insert(new ChienDichMail
                {
                    ID = ChienDich, TenChienDich = "Chiến dịch " + ChienDich, NoiDungChienDich = "Nội dung " + ChienDich, NgayBatDau = DateTime.Today,
                    KhachHang = new KhachHang { ID = "KH001" }, SoLuong = 100, GoiEmail = new GoiEmail { ID = goi }, ReplyTo = "reply@x.vn"
                }));
                TaiKhoan = TestData.Unique("TK");
                Assert.Null(new TaiKhoanMailServices().Insert(new TaiKhoanMail { ID = TaiKhoan, Email = "gui@x.vn", Host = "smtp.x.vn", NgayTao = DateTime.Now, ChienDichMail = new ChienDichMail { ID = ChienDich }, HoTen = "Người gửi" }));
                Nhom = TestData.Unique("NE");
                TenNhom = "Nhóm " + Nhom;
                var nhomServices = new NhomEmailServices();
                Assert.Null(nhomServices.Insert(new NhomEmail { ID = Nhom, TenNhom = TenNhom }));
                Assert.Null(nhomServices.InsertDetails(new[] { "a", "b", "c" }.Select(x => new NhomEmailChiTiet { ID = Nhom, IDNhomEmail = Nhom, Email = x + Nhom + "@x.vn" }).ToList()));
                // Sorting by email puts the a, b and c addresses at indexes 0, 1 and 2, which
                // Build and the tests rely on.
                Addresses = nhomServices.GetListDetails(Nhom).OrderBy(d => d.Email).ToList();
                if (send)
                    Assert.Null(new SendEmailServices().Insert(Build(TestData.Unique("SE"), 2)));
            }

            /// <summary>
            /// Also stores id in Send. With soTuNhom = 2 the mailing has rows C0 and C1 for the
            /// first two group addresses under group row N, plus CL for the single address under
            /// row L, which makes three recipients in all.
            /// </summary>
            public SendEmail Build(string id, int soTuNhom)
            {
                Send = id;
                var item = new SendEmail
                {
                    ID = id, chienDichMail = new ChienDichMail { ID = ChienDich }, taiKhoanMail = new TaiKhoanMail { ID = TaiKhoan },
                    tieuDeEmail = "Tiêu đề " + id, replyBy = "reply@x.vn", noiDungEmail = "Nội dung " + id, ngayLap = DateTime.Now,
                    nguoiLap = new Users { UserId = AdminId }, nguoiGui = new Users { UserId = AdminId }, danhSachEmailLe = "le" + id + "@x.vn"
                };
                item.nhomEmails.Add(new SendEmail_NhomEmail { ID = id + "N", tenNhom = TenNhom, idNhomEmail = Nhom, isNhomEmail = true, idChienDichMail = ChienDich, soLuongEmail = soTuNhom });
                item.nhomEmails.Add(new SendEmail_NhomEmail { ID = id + "L", tenNhom = "Email lẻ", isNhomEmail = false, idChienDichMail = ChienDich, soLuongEmail = 1 });
                for (int i = 0; i < soTuNhom; i++)
                    item.sendEmailChiTiet.Add(new SendEmailChiTiet { ID = id + "C" + i, idSendEmail = id, email = Addresses[i].Email, idNhomEmailChiTiet = Addresses[i].ID, sendEmail_NhomEmail = new SendEmail_NhomEmail { ID = id + "N" } });
                item.sendEmailChiTiet.Add(new SendEmailChiTiet { ID = id + "CL", idSendEmail = id, email = item.danhSachEmailLe, sendEmail_NhomEmail = new SendEmail_NhomEmail { ID = id + "L" } });
                item.links.Add(new SendEmail_Link { id = id + "K1", idSendEmail = id, link = SiteClient.BaseUrl + Link });
                item.links.Add(new SendEmail_Link { id = id + "K2", idSendEmail = id, link = "http://x.vn/k2" });
                return item;
            }
        }

        static int AdminId
        {
            // Looks up the admin account through ValidateUser on every read and returns its
            // UserId.
            get { return new UserServices().ValidateUser("admin", CryptorEngine.Encrypt("admin@123", true)).UserId; }
        }

        static XElement Json(string text)
        {
            // The JSON reader maps each object to an element, each property to a child element and
            // array items to item elements, so every value comes back as a string.
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(text), XmlDictionaryReaderQuotas.Max))
                return XElement.Load(reader);
        }

        static int LyLichCount(string idSend)
        {
            // Counts tracking rows for one mailing straight from the database.
            return new LinqEMarketingDataContext().E_LyLichEmails.Count(d => d.idSenMail == idSend);
        }

        [Fact]
        public void MailingRecords_FeedFromGroups_RoundTripAndTrackInProcess()
        {
            var m = new Mailing(false);
            var nhomServices = new NhomEmailServices();
            // The unknown id in the list is ignored, leaving the one group with its 3 addresses.
            Assert.Equal(3, nhomServices.GetList(new[] { m.Nhom, "khong-co" }).Single().SoLuong);
            Assert.Equal(m.Addresses[1].Email, nhomServices.EmailInfo(m.Addresses[1].ID).Email);
            Assert.Null(nhomServices.EmailInfo("khong-co").Email);
            // Before any mailing, all group addresses can be offered, so asking for 2 gives 2.
            Assert.Equal(2, nhomServices.GetListDetails(m.ChienDich, m.Nhom, 2).Count);

            var services = new SendEmailServices();
            var info = services.GetInfoToCreate(m.ChienDich);
            Assert.Equal("Chiến dịch " + m.ChienDich, info.tieuDeEmail);
            Assert.Equal("Nội dung " + m.ChienDich, info.noiDungEmail);
            Assert.Null(services.GetInfoToCreate("khong-co"));

            var item = m.Build(TestData.Unique("SE"), 2);
            Assert.Null(services.Insert(item));
            string id = m.Send;
            // The 2 sent addresses are not offered again; the unsent one comes first.
            Assert.Equal(m.Addresses[2].Email, nhomServices.GetListDetails(m.ChienDich, m.Nhom, 1).Single().Email);
            // Asking for more than remain gives only the unsent one, once.
            Assert.Equal(new[] { m.Addresses[2].Email }, nhomServices.GetListDetails(m.ChienDich, m.Nhom, 3).Select(d => d.Email));
            // GetMax returns an id that GetDetail2 can find.
            Assert.NotNull(services.GetDetail2(services.GetMax()));

            Assert.Equal(1, services.GetTotalRecord(m.ChienDich));
            // 3 recipients: 2 from the group plus the single address.
            Assert.Equal(3, services.GetList(m.ChienDich, 0, 20).Single(d => d.ID == id).soLuongEmail);
            var detail = services.GetDetail(id);
            Assert.Equal("smtp.x.vn", detail.taiKhoanMail.Host);
            // GetDetail lists only group row N, while GetListNhomEmail below returns both N and L.
            Assert.Equal(id + "N", detail.nhomEmails.Single().ID);
            Assert.Equal(3, detail.sendEmailChiTiet.Count);
            Assert.Null(services.GetDetail("khong-co"));
            var bare = services.GetDetail2(id);
            Assert.Equal("Người gửi", bare.taiKhoanMail.HoTen);
            Assert.Equal("Quản trị hệ thống", bare.nguoiLap.hoTen);
            Assert.Null(services.GetDetail2("khong-co"));
            Assert.Equal(m.Addresses[0].Email, services.GetChiTiet(id + "C0").email);
            Assert.Equal(new[] { id + "L", id + "N" }, services.GetListNhomEmail(id).Select(d => d.ID).OrderBy(d => d));
            Assert.Equal(3, services.LoadGridDanhSachEmail(id, "").Count());
            // Filtering by the group row leaves its 2 recipients.
            Assert.Equal(2, services.LoadGridDanhSachEmail(id, id + "N").Count());
            Assert.Equal("Nội dung " + id, services.NoiDungGui(id).noiDungEmail);
            Assert.Equal("http://x.vn/k2", services.SendEmail_Link(id + "K2").link);

            Assert.Null(services.UpdateSoLanGui(id));
            Assert.Equal(1, services.GetDetail2(id).soLanGui);
            // Status 2 is shown as the failed text, and the message is stored on the row as
            // errorString.
            Assert.Null(services.UpdateTrangThaiChiTiet(id + "C1", 2, "Hộp thư đầy"));
            Assert.Equal("Gửi thất bại", services.GetChiTiet(id + "C1").trangThaiGui);
            Assert.Equal("Hộp thư đầy", new LinqEMarketingDataContext().E_SenMailChiTiets.Single(d => d.id == id + "C1").errorString);
            // An unknown detail id returns an error.
            Assert.NotNull(services.UpdateTrangThaiChiTiet("khong-co", 1, null));

            // Update rebuilds the children from the model: here one address from the group only.
            item = m.Build(id, 1);
            item.tieuDeEmail = "Tiêu đề sửa";
            item.soLanGui = 1;
            Assert.Null(services.Update(item));
            detail = services.GetDetail(id);
            Assert.Equal("Tiêu đề sửa", detail.tieuDeEmail);
            Assert.Equal(2, detail.sendEmailChiTiet.Count);

            // One open and one click recorded through AutoClick raise both counters on the mailing
            // to 1.
            var click = services.AutoClick(id, 1, 1, 0);
            Assert.Contains(click.email, detail.sendEmailChiTiet.Select(d => d.email));
            Assert.Contains(click.link, new[] { SiteClient.BaseUrl + Link, "http://x.vn/k2" });
            bare = services.GetDetail2(id);
            Assert.Equal(1, bare.soLuongEmailMo);
            Assert.Equal(1, bare.soLuongLinkMo);
            // AutoClick on an unknown mailing returns an object whose email is null.
            Assert.Null(services.AutoClick("khong-co", 1, 0, 0).email);

            // Removing the mailing also removes its tracking rows, including the one AutoClick
            // added.
            Assert.Null(services.removes(new[] { id }));
            Assert.Null(services.GetDetail2(id));
            Assert.Equal(0, LyLichCount(id));
        }

        [Fact]
        public void Customers_InsertListGetUpdateRemove()
        {
            var services = new KhachHangServices();
            string id = TestData.Unique("KH");
            int total = services.GetTotalRecord();
            Assert.Null(services.Insert(new KhachHang { ID = id, TenKhachHang = "Công ty A", DiaChi = "Hà Nội", Email = "a@x.vn", NgayCapNhat = DateTime.Today }));
            Assert.Equal(total + 1, services.GetTotalRecord());
            // Reads every page of 20 so the new row is found wherever it sorts; with total 45,
            // pages 0, 1 and 2 cover offsets 0 to 59.
            Assert.Contains(Enumerable.Range(0, total / 20 + 1).SelectMany(p => services.GetList(p * 20, 20)), k => k.ID == id);
            Assert.Contains(services.GetList(), k => k.ID == id);
            var kh = services.GetKhachHang(id);
            Assert.Equal("Hà Nội", kh.DiaChi);
            kh.TenKhachHang = "Công ty B";
            kh.NgayCapNhat = null;
            Assert.Null(services.Update(kh));
            kh = services.GetKhachHang(id);
            Assert.Equal("Công ty B", kh.TenKhachHang);
            Assert.Equal(DateTime.Today, kh.NgayCapNhat); // Update keeps the stored date
            // Update on an unknown id returns an error.
            Assert.NotNull(services.Update(new KhachHang { ID = "khong-co", TenKhachHang = "x", DiaChi = "x" }));
            Assert.Null(services.Remove(new[] { id }));
            Assert.Null(services.GetKhachHang(id));
        }

        [Fact]
        public void CampaignSummary_CountsSendsAndOpens()
        {
            var m = new Mailing(true);
            string lyLich = TestData.Unique("T-");
            // Adds one tracking row with one open for recipient C0.
            Assert.Null(new LyLichEmailServices().Insert(new LyLichEmail { ID = lyLich, idSendEmail = m.Send, sendMailChiTiets = new SendEmailChiTiet { ID = m.Send + "C0" }, soLuongEmailMo = 1 }));
            // An afternoon open reads in 24-hour time.
            var db = new LinqEMarketingDataContext();
            // The time is written through the data context so its formatted form can be checked.
            db.E_LyLichEmails.Single(d => d.id == lyLich).thoiGian = new DateTime(2026, 12, 13, 14, 30, 0);
            db.SubmitChanges();
            // The display form is day/month/year followed by a 24-hour hour and minute.
            Assert.Equal("13/12/2026 14:30", new SqlLyLichEmailRepository().FindAll().Single(d => d.ID == lyLich).thoiGianStr);
            var cd = new BaoCaoServices().ThongTinChung(m.ChienDich);
            Assert.Equal("KH001", cd.KhachHang.ID);
            // One mailing in the campaign, sent once, with three recipient rows and one open row.
            Assert.Equal(1, cd.SoLuongEmailChienDich);
            Assert.Equal(1, cd.soLanGui);
            Assert.Equal(3, cd.soLuongEmailDaGui);
            Assert.Equal(1, cd.soLuongEmailMo);
            Assert.Null(new BaoCaoServices().ThongTinChung("khong-co"));
        }

        [Fact]
        public void Tracking_RecordsOpensAndClicks_AndIgnoresUnknownDetails()
        {
            var m = new Mailing(true);
            var site = new SiteClient();
            // ict alone records an open, which makes one tracking row.
            site.Get("/Norton/scan?ict=" + m.Send + "C0");
            Assert.Equal(1, LyLichCount(m.Send));
            // Adding u with the link id records a click and redirects to the link, here the log-on
            // page.
            Assert.Contains("Đăng nhập", SiteClient.Decode(site.Get("/Norton/scan?ict=" + m.Send + "C0&u=" + m.Send + "K1")));
            Assert.Equal(Link, site.FinalPath);
            var rows = new LinqEMarketingDataContext().E_LyLichEmails.Where(d => d.idSenMail == m.Send).ToList();
            // The open row carries no url, while the click row stores the full link.
            Assert.Equal(1, rows.Count(d => d.soLuongEmailMo == 1 && d.url == null));
            Assert.Equal(SiteClient.BaseUrl + Link, rows.Single(d => d.soLuongLinkMo == 1).url);

            // An unknown detail id gets an empty body and adds no rows, so the count stays at 2.
            Assert.Equal("", site.Get("/Norton/scan?ict=khong-co"));
            Assert.Equal("", site.Get("/Norton/scan?ict=khong-co&u=" + m.Send + "K1"));
            Assert.Equal(2, LyLichCount(m.Send));
        }

        [Fact]
        public void Reports_ListTheUsersCampaigns_AndCountOpensAndClicks()
        {
            var m = new Mailing(true);
            // Linking the admin to the campaign makes it appear in the admin's reports.
            Assert.Null(new ChienDichMailServices().InsertChienDichUser(new List<ChienDich_User> { new ChienDich_User { id = m.ChienDich + "U", user = new Users { UserId = AdminId } } }, m.ChienDich));
            Assert.Null(new SendEmailServices().UpdateSoLanGui(m.Send));
            var visitor = new SiteClient();
            // C0 is opened twice and clicked once through K1, and CL is opened once.
            foreach (string q in new[] { "C0", "C0", "C0&u=" + m.Send + "K1", "CL" })
                visitor.Get("/Norton/scan?ict=" + m.Send + q);
            var site = SiteClient.Admin();
            var anonymous = new SiteClient();
            // Report JSON actions answer a missing session with the quoted timeout string.
            Assert.Equal("\"Session timeout\"", anonymous.Get("/BaoCao/JThongKeEmailMo?page=1&rows=50&idChienDich=" + m.ChienDich));
            Assert.Equal("\"Session timeout\"", anonymous.Post("/BaoCao/JGetThongTinChienDichEmail", "idChienDich", m.ChienDich));

            Assert.Contains("Chiến dịch " + m.ChienDich, SiteClient.Decode(site.Get("/BaoCao/Index")));
            var info = Json(site.Post("/BaoCao/JGetThongTinChienDichEmail", "idChienDich", m.ChienDich));
            Assert.Equal("Chiến dịch " + m.ChienDich, info.Element("TenChienDich").Value);
            // Opens total 3: two for C0 and one for CL, with the click counted separately.
            Assert.Equal("3", info.Element("soLuongEmailMo").Value);
            string q2 = "?page=1&rows=50&idChienDich=" + m.ChienDich;

            Assert.Contains("ThongKeChienDichChiTiet", site.Get("/BaoCao/ThongKeChienDichChitTiet?idChienDich=" + m.ChienDich));
            var send = Json(site.Get("/BaoCao/ThongKeChienDichChiTiet" + q2)).Element("rows").Elements().Single();
            // One mailing with 3 recipients, 3 opens and 1 click.
            Assert.Equal(new[] { m.Send, "3", "3", "1" }, new[] { "ID", "soLuongEmail", "soLuongEmailMo", "soLuongLinkMo" }.Select(f => send.Element(f).Value));

            Assert.Contains(m.TenNhom, SiteClient.Decode(site.Get("/BaoCao/ThongKeEmailMo?idChienDich=" + m.ChienDich)));
            var emails = Json(site.Get("/BaoCao/JThongKeEmailMo" + q2)).Element("rows").Elements().ToList();
            // Only the two visited recipients appear, C0 and CL.
            Assert.Equal(2, emails.Count);
            var c0 = emails.Single(e => e.Element("email").Value == m.Addresses[0].Email);
            Assert.Equal(new[] { "2", "1", m.TenNhom }, new[] { "soLuongEmailMo", "soLuongLinkMo", "tenNhom" }.Select(f => c0.Element(f).Value));
            // Filtering by the group name leaves only C0.
            Assert.Equal("1", Json(site.Get("/BaoCao/JThongKeEmailMo" + q2 + "&tenNhom=" + Uri.EscapeDataString(m.TenNhom))).Element("records").Value);

            Assert.Contains("JThongKeLinkMo", site.Get("/BaoCao/ThongKeLinkMo?idChienDich=" + m.ChienDich));
            var link = Json(site.Get("/BaoCao/JThongKeLinkMo" + q2)).Element("rows").Elements().Single();
            Assert.Equal(new[] { SiteClient.BaseUrl + Link, "1" }, new[] { "url", "soLuongLinkMo" }.Select(f => link.Element(f).Value));

            Assert.Contains("JThongKeEmailTheoNhomEmail", site.Get("/BaoCao/ThongKeEmailTheoNhomEmail?idChienDich=" + m.ChienDich));
            var groups = Json(site.Get("/BaoCao/JThongKeEmailTheoNhomEmail" + q2)).Element("rows").Elements()
                .ToDictionary(e => e.Element("tenNhom").Value, e => e.Element("soLuongEmailMo").Value + "/" + e.Element("soLuongLinkMo").Value);
            // The group row carries C0's 2 opens and 1 click, while the single-address row carries
            // CL's 1 open and no click.
            Assert.Equal("2/1", groups[m.TenNhom]);
            Assert.Equal("1/0", groups["Email lẻ"]);
        }
    }
}
