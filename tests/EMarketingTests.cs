/*
 * Drives the package, campaign and sender-account screens of the running site over HTTP as admin.
 * It checks each redirect path and the values rendered, and cross-checks saved rows through the
 * services in process. NewCampaign makes a campaign through its form and serves three tests, while
 * ListRow walks a paged list to find one item's row. After each create, the id is read from the
 * redirect path, so later steps edit, view and delete exactly the item the test made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>B, C, D. Packages, campaigns and sender accounts over HTTP against the running site.</summary>
    public class EMarketingTests
    {
        /// <summary>Creates a campaign through the Create screen and returns its id.</summary>
        static string NewCampaign(SiteClient site, string ten)
        {
            // The create form must show a generated id starting with CDM and offer the sample
            // customer KH001.
            string create = SiteClient.Decode(site.Get("/ChienDichMail/Create"));
            Assert.Contains("Mã chiến dịch: CDM", create);
            Assert.Contains("<option value=\"KH001\">Khách hàng mẫu</option>", create);
            string goi = TestData.NewPackage();
            // Dates are posted day/month/year, and the quantity as "1,500" with a thousands comma.
            // The Campaigns test later expects the Edit page to show it as 1500.
            site.Post("/ChienDichMail/Create", "tenChienDich", ten, "noiDung", "Nội dung", "ngayBatDau", "25/12/2026", "ngayKetThuc", "05/01/2027",
                "IDKhachHang", "KH001", "soLuong", "1,500", "IDGoiEmail", goi, "replyTo", "reply@x.vn");
            // A successful create redirects to Edit with msg=1. The id is CDM, four digits, a dash
            // and a number.
            Assert.Matches("^/ChienDichMail/Edit/CDM[0-9]{4}-[0-9]+\\?msg=1$", site.FinalPath);
            // Splitting /ChienDichMail/Edit/<id>?msg=1 on '/' and '?' gives "", ChienDichMail,
            // Edit, the id and msg=1, so index 3 is the id.
            return site.FinalPath.Split('/', '?')[3];
        }

        /// <summary>The list row (pages walked until found) of the item whose checkbox value is id.</summary>
        static string ListRow(SiteClient site, string controller, string id)
        {
            // The loop has no end test. It returns once the row appears, and otherwise asserts a
            // link to the next page, so a missing id fails when the pages run out instead of
            // looping forever.
            for (int page = 1; ; page++)
            {
                string html = SiteClient.Decode(site.Get("/" + controller + "/Index/" + page));
                // No page may hold more than 20 checkboxes.
                Assert.True(Regex.Matches(html, "name=\"chk\"").Count <= 20);
                // The lazy match runs from the checkbox value to the first closing tr, which is
                // the rest of that row.
                Match row = Regex.Match(html, "value=\"" + id + "\"[\\s\\S]*?</tr>");
                if (row.Success)
                    return row.Value;
                Assert.Contains("/" + controller + "/Index/" + (page + 1) + "\"", html);
            }
        }

        [Fact]
        public void Packages_ListPagedCreateEditDelete_AndNonNumericCostShowsError()
        {
            var services = new GoiEmailServices();
            var fillers = new List<string>();
            // Packages are added until there are more than 20, so the list needs a second page.
            // The fillers are removed at the end.
            while (services.GetTotalRecord() <= 20)
                fillers.Add(TestData.NewPackage());
            var site = SiteClient.Admin();
            string goi = TestData.Unique("Goi ");

            // The returned HTML is the Edit page reached through the redirect, and it must show
            // the values posted.
            string edit = site.Post("/GoiEmail/Create", "goi", goi, "chiPhiKhoiTao", "100", "chiPhiHieuQua", "20", "chiPhiChuaVAT", "90", "soLuongEmailDuocMo", "1000", "thoiGian", "30");
            Assert.Matches("^/GoiEmail/Edit/[0-9]+\\?kp=1$", site.FinalPath);
            string id = site.FinalPath.Split('/', '?')[3];
            foreach (var v in new[] { "name=\"goi\" value=\"" + goi + "\"", "name=\"chiPhiKhoiTao\" value=\"100\"", "name=\"chiPhiChuaVAT\" value=\"90\"", "name=\"thoiGian\" value=\"30\"" })
                Assert.Contains(v, SiteClient.Decode(edit));

            // The first page must link to page 2, and the new package must be found on some page.
            Assert.Contains("<a href=\"/GoiEmail/Index/2\"", site.Get("/GoiEmail/Index"));
            Assert.Contains(goi, ListRow(site, "GoiEmail", id));

            // The whole form is posted with a new name, cost and duration. It must return to the
            // same Edit URL, and the service must show all three changes saved.
            site.Post("/GoiEmail/Edit", "ID", id, "goi", goi + "b", "chiPhiKhoiTao", "200", "chiPhiHieuQua", "20", "chiPhiChuaVAT", "90", "soLuongEmailDuocMo", "1000", "thoiGian", "45");
            Assert.Equal("/GoiEmail/Edit/" + id + "?kp=1", site.FinalPath);
            var saved = services.GetGoiEmail(id);
            Assert.Equal(goi + "b", saved.Goi);
            Assert.Equal(200, saved.ChiPhiKhoiTao);
            Assert.Equal(45, saved.ThoiGian);

            // Delete takes ids as chk values, as the list checkboxes send them, and returns to the
            // index with kp=1.
            site.Post("/GoiEmail/Delete", "chk", id);
            Assert.Equal("/GoiEmail/Index?kp=1", site.FinalPath);
            Assert.Null(services.GetGoiEmail(id));

            // A non-numeric cost gives an error page naming FormatException instead of a redirect.
            string error = SiteClient.Decode(site.Post("/GoiEmail/Create", "goi", goi, "chiPhiKhoiTao", "abc", "chiPhiHieuQua", "1", "chiPhiChuaVAT", "1", "soLuongEmailDuocMo", "1", "thoiGian", "1"));
            Assert.Contains("Có lỗi xảy ra", error);
            Assert.Contains("FormatException", error);
            Assert.Null(services.Remove(fillers.ToArray()));
        }

        [Fact]
        public void Campaigns_CreateWithCustomerAndPackage_EditDetailsListDelete()
        {
            var site = SiteClient.Admin();
            var services = new ChienDichMailServices();
            string ten = TestData.Unique("Chiến dịch ");
            string id = NewCampaign(site, ten);
            // LastResponse is the Edit page that NewCampaign was redirected to. It shows the dates
            // as posted, KH001 selected, and the quantity as 1500 without the comma.
            string edit = SiteClient.Decode(site.LastResponse.Content.ReadAsStringAsync().Result);
            Assert.Contains("name=\"ngayBatDau\" value=\"25/12/2026\"", edit);
            Assert.Contains("name=\"ngayKetThuc\" value=\"05/01/2027\"", edit);
            Assert.Contains("<option selected=\"selected\" value=\"KH001\">", edit);
            Assert.Contains("name=\"soLuong\" value=\"1500\"", edit);

            var cd = services.GetChienDich(id);
            // The package id is taken from the saved campaign, so only the name, content, dates,
            // quantity and reply address change.
            site.Post("/ChienDichMail/Edit", "ID", id, "tenChienDich", ten + " sửa", "noiDung", "Nội dung 2", "ngayBatDau", "13/12/2026", "ngayKetThuc", "20/01/2027",
                "IDKhachHang", "KH001", "soLuong", "2000", "IDGoiEmail", cd.GoiEmail.ID, "replyTo", "r2@x.vn");
            Assert.Equal("/ChienDichMail/Edit/" + id + "?msg=1", site.FinalPath);
            cd = services.GetChienDich(id);
            Assert.Equal(ten + " sửa", cd.TenChienDich);
            // 20/01/2027 must be stored as 20 January 2027, which shows the day is read first.
            Assert.Equal(new System.DateTime(2027, 1, 20), cd.NgayKetThuc);
            Assert.Equal(2000, cd.SoLuong);

            // Details shows the customer name, the package name and "0 / 2000". The list row shows
            // both dates and the counters 2000, 0, 0 and 2000.
            string details = SiteClient.Decode(site.Get("/ChienDichMail/Details/" + id));
            Assert.Contains("<td>Khách hàng mẫu</td>", details);
            Assert.Contains("<td>" + cd.GoiEmail.Goi + "</td>", details);
            Assert.Contains("<td>0 / 2000</td>", details);
            string row = ListRow(site, "ChienDichMail", id);
            Assert.Contains(ten + " sửa", row);
            Assert.Contains("<td>13/12/2026</td><td>20/01/2027</td>", row);
            Assert.Contains("<td>2000</td><td>0</td><td>0</td><td>2000</td>", row);

            site.Post("/ChienDichMail/Delete", "chk", id);
            Assert.Equal("/ChienDichMail/Index?msg=1", site.FinalPath);
            Assert.Null(services.GetChienDich(id));
        }

        [Fact]
        public void CampaignUsers_ChosenInDialogGrid_ByGroupAndLeftOutOnceChosen_ShownInDetails()
        {
            var site = SiteClient.Admin();
            string id = NewCampaign(site, TestData.Unique("CD users "));
            string u1 = TestData.Unique("cdu"), u2 = TestData.Unique("cdu");
            // u1 joins ADMIN and u2 joins no group, so a group filter can tell them apart.
            int id1 = TestData.CreateUser(u1, "pw", u1 + "@x.vn", "ADMIN").userId;
            int id2 = TestData.CreateUser(u2, "pw", u2 + "@x.vn").userId;
            // The search filter ORs two UserName equality rules, so only the two new users are
            // counted whatever else is stored.
            string mine = "&_search=true&filters=" + System.Uri.EscapeDataString("{\"groupOp\":\"OR\",\"rules\":[{\"field\":\"UserName\",\"op\":\"eq\",\"data\":\"" + u1
                + "\"},{\"field\":\"UserName\",\"op\":\"eq\",\"data\":\"" + u2 + "\"}]}");
            System.Func<string, string, string> grid = (query, sord) =>
                site.Get("/ChienDichMail/LoadGridUser?page=1&rows=10&sidx=UserName&sord=" + sord + query + mine);

            string all = grid("&maNhom=&chuoiIdUserDaChon=", "asc");
            // Two records at 10 rows a page make one page. The ascending and descending sorts must
            // put the two names in opposite orders.
            Assert.StartsWith("{\"total\":1,\"page\":1,\"records\":2,\"rows\":[", all);
            Assert.True(all.IndexOf(u1) < all.IndexOf(u2));
            string desc = grid("&maNhom=&chuoiIdUserDaChon=", "desc");
            Assert.True(desc.IndexOf(u2) < desc.IndexOf(u1));
            // An AND filter with u2's rule alone leaves one record.
            Assert.Contains("\"records\":1,", site.Get("/ChienDichMail/LoadGridUser?page=1&rows=10&maNhom=&chuoiIdUserDaChon=&_search=true&filters="
                + System.Uri.EscapeDataString("{\"groupOp\":\"AND\",\"rules\":[{\"field\":\"UserName\",\"op\":\"eq\",\"data\":\"" + u2 + "\"}]}")));
            // maNhom=ADMIN keeps u1 and drops u2.
            string admins = grid("&maNhom=ADMIN&chuoiIdUserDaChon=", "asc");
            Assert.Contains(u1, admins);
            Assert.DoesNotContain(u2, admins);

            // The chooser page carries the campaign id, the group list and the grid URL. Posting
            // u1's id assigns u1 and redirects to Edit on tab 1.
            string choose = site.Get("/ChienDichMail/CreateEdit_User/" + id);
            Assert.Contains("name=\"idChienDich\" value=\"" + id + "\"", choose);
            Assert.Contains("<option value=\"ADMIN\">", choose);
            Assert.Contains("/ChienDichMail/LoadGridUser?", choose);
            site.Post("/ChienDichMail/CreateEdit_User", "idChienDich", id, "userId", id1.ToString());
            Assert.Equal("/ChienDichMail/Edit/" + id + "?msg=1&tab=1", site.FinalPath);

            Assert.Contains("<td>" + u1 + "</td>", site.Get("/ChienDichMail/Details_User/" + id));
            // Without a session neither the grid nor the assignment is served.
            var anonymous = new SiteClient();
            // Without a session the grid answers with the JSON string "Session timeout", and the
            // assignment gets the log-on page, so u2 is never added.
            Assert.Equal("\"Session timeout\"", anonymous.Get("/ChienDichMail/LoadGridUser?page=1&rows=10&maNhom=&chuoiIdUserDaChon="));
            Assert.True(SiteClient.IsLogOnPage(anonymous.Post("/ChienDichMail/CreateEdit_User", "idChienDich", id, "userId", id2.ToString())));
            Assert.DoesNotContain(u2, site.Get("/ChienDichMail/Details_User/" + id));
            // The chooser then shows u1 checked. Passing id1 in chuoiIdUserDaChon leaves u1 out of
            // the grid.
            Assert.Contains("name=\"userId\" value=\"" + id1 + "\" checked", site.Get("/ChienDichMail/CreateEdit_User/" + id));
            Assert.DoesNotContain(u1, grid("&maNhom=&chuoiIdUserDaChon=" + id1, "asc"));
            // Details counts exactly one user for the campaign.
            Assert.Contains("<tr><th>Người dùng</th><td>1</td></tr>", SiteClient.Decode(site.Get("/ChienDichMail/Details/" + id)));
        }

        [Fact]
        public void SenderAccounts_CreateEditPasswordOnlyWithIsChange_PickerGrid_Delete()
        {
            var site = SiteClient.Admin();
            var services = new TaiKhoanMailServices();
            string id = NewCampaign(site, TestData.Unique("CD tk "));
            string email = TestData.Unique("gui") + "@x.vn";

            // The create form carries the idChienDich passed in the query.
            Assert.Contains("name=\"idChienDich\" value=\"" + id + "\"", site.Get("/TaiKhoanMail/Create?idChienDich=" + id));
            site.Post("/TaiKhoanMail/Create", "idChienDich", id, "email", email, "tenHienThi", "Người gửi", "host", "smtp.x.vn", "port", "25", "matKhau", "mk1");
            // Create redirects to Edit with tinhTrang=1, and the account id is read from the path
            // as in NewCampaign.
            Assert.Matches("^/TaiKhoanMail/Edit/[0-9]+\\?tinhTrang=1$", site.FinalPath);
            string tk = site.FinalPath.Split('/', '?')[3];

            // Without isChange the posted matKhau is not saved: the password stays mk1 while the
            // host changes. The display name is also stored without diacritics in HoTenKhongDau.
            site.Post("/TaiKhoanMail/Edit", "ID", tk, "idChienDich", id, "email", email, "tenHienThi", "Người gửi 2", "host", "smtp2.x.vn", "port", "587", "matKhau", "khac");
            Assert.Equal("/TaiKhoanMail/Edit/" + tk + "?tinhTrang=1", site.FinalPath);
            var saved = services.GetDetail(tk);
            Assert.Equal("mk1", saved.MatKhau);
            Assert.Equal("smtp2.x.vn", saved.Host);
            Assert.Equal("Nguoi gui 2", saved.HoTenKhongDau);
            // With isChange=1 the new password mk2 is saved.
            site.Post("/TaiKhoanMail/Edit", "ID", tk, "idChienDich", id, "email", email, "tenHienThi", "Người gửi 2", "host", "smtp2.x.vn", "port", "587", "isChange", "1", "matKhau", "mk2");
            Assert.Equal("mk2", services.GetDetail(tk).MatKhau);

            // The account is listed under its campaign, counted on the campaign's details and
            // reachable from the picker dialog's grid.
            Assert.Contains(">" + email + "</a>", site.Get("/TaiKhoanMail/Index?idChienDich=" + id));
            Assert.Contains("<tr><th>Tài khoản gửi</th><td>1</td></tr>", SiteClient.Decode(site.Get("/ChienDichMail/Details/" + id)));
            Assert.Contains("/TaiKhoanMail/LoadGrid?", site.Get("/TaiKhoanMail/DialogTaiKhoanMail?idChienDich=" + id));
            string grid = site.Get("/TaiKhoanMail/LoadGrid?page=1&rows=10&sidx=Email&sord=asc&idChienDich=" + id);
            // The grid JSON must have one page and one record whose first fields are the account's
            // id and email.
            Assert.StartsWith("{\"total\":1,\"page\":1,\"records\":1,\"rows\":[{\"ID\":\"" + tk + "\",\"Email\":\"" + email + "\"", grid);
            // A client without a session gets the timeout string from this grid too.
            Assert.Equal("\"Session timeout\"", new SiteClient().Get("/TaiKhoanMail/LoadGrid?page=1&rows=10&idChienDich=" + id));

            // Delete names the campaign and the checked account, then returns to page 1 of that
            // campaign's accounts.
            site.Post("/TaiKhoanMail/Delete", "idChienDich", id, "chk", tk);
            Assert.Equal("/TaiKhoanMail/Index/1?idChienDich=" + id, site.FinalPath);
            Assert.Null(services.GetDetail(tk));
        }
    }
}
