/*
 * Drives the address-group screens of the running site through SiteClient, posting forms as an
 * admin session and checking the returned HTML, redirect paths and JSON text. Each test makes its
 * own groups with TestData.Unique names, so runs do not collide with rows already stored.
 * CreateGroup supplies the group id that later posts need, OnIndex pages through the group list,
 * and Count checks how many table cells hold one exact address. Separate SiteClient instances
 * without a session show that writes made without logging on leave the stored group and addresses
 * unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>F. Address groups (NhomEmail) and G. GetEmailFromUrl over HTTP against the running site.</summary>
    public class MailDataTests
    {
        // Creates a group through the Create screen; the redirect lands on its Edit page.
        private static string CreateGroup(SiteClient site, string tenNhom)
        {
            string page = site.Post("/NhomEmail/Create", "tenNhom", tenNhom, "ghiChu", "gc");
            Assert.StartsWith("/NhomEmail/Edit", site.FinalPath);
            // The new id is read from the hidden _ID input on the Edit page the redirect lands on;
            // if that input is absent the match fails and an empty string is returned.
            return Regex.Match(page, "name=\"_ID\" value=\"([^\"]+)\"").Groups[1].Value;
        }

        // Walks the pages of the group list (20 a page) looking for the text.
        private static bool OnIndex(SiteClient site, string text)
        {
            // The loop has no upper bound: it ends when the text is found or when a page has no
            // chk checkboxes, which is how a page past the last row looks.
            for (int p = 1; ; p++)
            {
                // Decode is applied before searching so names with Vietnamese letters match
                // however the page encodes them.
                string page = SiteClient.Decode(site.Get("/NhomEmail/Index/" + p));
                if (page.Contains(text)) return true;
                if (!page.Contains("name=\"chk\"")) return false;
            }
        }

        private static int Count(string page, string email)
        {
            return Regex.Matches(page, ">" + Regex.Escape(email) + "<").Count;
        }

        [Fact]
        public void Group_CreateEditAddAddresses_EditAndDeleteOne_ThenDeleteGroup()
        {
            var site = SiteClient.Admin();
            string ten = TestData.Unique("Nhóm ");
            string id = CreateGroup(site, ten);
            Assert.True(OnIndex(site, ten));

            string page = SiteClient.Decode(site.Post("/NhomEmail/Edit", "_ID", id, "tenNhom", ten + " sửa", "ghiChu", "gc2"));
            Assert.Contains("value=\"" + ten + " sửa\"", page);

            // The list holds a repeated address, an empty entry and trailing blanks; the checks
            // below expect exactly one row each for a and b, so repeats and blanks must be
            // dropped.
            page = site.Post("/NhomEmail/InsertEmail", "idNhomEmail", id, "danhSachEmail", "a@x.vn; b@x.vn; a@x.vn;; ");
            Assert.Contains("idNhomEmail=" + id, site.FinalPath);
            Assert.Equal(1, Count(page, "a@x.vn"));
            Assert.Equal(1, Count(page, "b@x.vn"));
            // Adding an address that is already in the group must not create a second row for it.
            site.Post("/NhomEmail/InsertEmail", "idNhomEmail", id, "danhSachEmail", "b@x.vn");
            page = site.Get("/NhomEmail/Details/1?idNhomEmail=" + id);
            Assert.Equal(1, Count(page, "b@x.vn"));

            page = site.Get("/NhomEmail/Edit/1?idNhomEmail=" + id);
            string idB = Regex.Match(page, "value=\"([^\"]+)\" /></td>\\s*<td>\\d+</td>\\s*<td id=\"email\\d+\">b@x.vn<").Groups[1].Value;
            // The inline edit fragment must render a luuEmail call carrying the same detail id and
            // row index that were requested.
            Assert.Contains("luuEmail('" + idB + "', 3)", site.Get("/NhomEmail/EditDiaChiMail?idNhomEmailDetails=" + idB + "&email=b@x.vn&idx=3"));
            // A successful inline edit answers with an empty body, while an unknown detail id
            // yields text containing Exception.
            Assert.Equal("", site.Post("/NhomEmail/JEditDiaChiMail", "idNhomEmailDetail", idB, "email", "bb@x.vn"));
            Assert.Contains("Exception", site.Post("/NhomEmail/JEditDiaChiMail", "idNhomEmailDetail", "khong" + idB, "email", "c@x.vn"));
            page = site.Get("/NhomEmail/Details/1?idNhomEmail=" + id);
            Assert.Equal(1, Count(page, "bb@x.vn"));
            Assert.Equal(0, Count(page, "b@x.vn"));

            // Without a session the group and its addresses stay as they are.
            var anonymous = new SiteClient();
            Assert.True(SiteClient.IsLogOnPage(anonymous.Post("/NhomEmail/Edit", "_ID", id, "tenNhom", "Khác", "ghiChu", "")));
            Assert.True(SiteClient.IsLogOnPage(anonymous.Post("/NhomEmail/InsertEmail", "idNhomEmail", id, "danhSachEmail", "la@x.vn")));
            // JSON actions answer a missing session with a quoted string rather than the log-on
            // page.
            Assert.Equal("\"Session timeout\"", anonymous.Post("/NhomEmail/JEditDiaChiMail", "idNhomEmailDetail", idB, "email", "doi@x.vn"));
            page = SiteClient.Decode(site.Get("/NhomEmail/Edit/1?idNhomEmail=" + id));
            Assert.Contains("value=\"" + ten + " sửa\"", page);
            Assert.Equal(0, Count(page, "la@x.vn"));
            Assert.Equal(1, Count(page, "bb@x.vn"));

            page = site.Post("/NhomEmail/DeleteDetails", "idNhomEmail", id, "chk", idB);
            Assert.Contains("idNhomEmail=" + id, site.FinalPath);
            Assert.Equal(0, Count(page, "bb@x.vn"));
            Assert.Equal(1, Count(page, "a@x.vn"));

            site.Post("/NhomEmail/Delete", "chk", id);
            Assert.StartsWith("/NhomEmail/Index", site.FinalPath);
            Assert.False(OnIndex(site, id));
        }

        [Fact]
        public void AddressesOfAGroup_PageByTwenty()
        {
            var site = SiteClient.Admin();
            string id = CreateGroup(site, TestData.Unique("Nhóm "));
            // 22 addresses, p1 to p22, give a full first page of 20 and a second page of 2 whose
            // row numbering starts at 21.
            site.Post("/NhomEmail/InsertEmail", "idNhomEmail", id, "danhSachEmail",
                string.Join(";", Enumerable.Range(1, 22).Select(i => "p" + i + "@x.vn")));
            foreach (string action in new[] { "DetailsNhomEmails", "DetailsNhomEmail" })
            {
                // Counting "@x.vn<" counts address cells; both actions must split the list the
                // same way.
                Assert.Equal(20, Regex.Matches(site.Get("/NhomEmail/" + action + "/1?idNhomEmail=" + id), "@x.vn<").Count);
                string page = site.Get("/NhomEmail/" + action + "/2?idNhomEmail=" + id);
                Assert.Equal(2, Regex.Matches(page, "@x.vn<").Count);
                Assert.Contains("<td>21</td>", page);
                // The paging links on both actions point to DetailsNhomEmail.
                Assert.Contains("href=\"/NhomEmail/DetailsNhomEmail/1?idNhomEmail=" + id, page);
            }
        }

        [Fact]
        public void ImportFromExcel_AddsNewAddressesOnce_AndTheExampleFileDownloads()
        {
            var site = SiteClient.Admin();
            string id = CreateGroup(site, TestData.Unique("Nhóm "));
            site.Post("/NhomEmail/InsertEmail", "idNhomEmail", id, "danhSachEmail", "binh@x.vn");
            // The test spreadsheets sit in a data folder three levels above the test output
            // directory.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data/");
            string page = null;
            // Both formats are imported into the same group; page keeps the result of the last
            // import, which the checks below read.
            foreach (string file in new[] { "NhomEmail.xls", "NhomEmail.xlsx" })
            {
                var form = new MultipartFormDataContent();
                form.Add(new StringContent(id), "idNhomEmail");
                form.Add(new ByteArrayContent(File.ReadAllBytes(data + file)), "fileExcel", file);
                page = SiteClient.Decode(site.Send("/NhomEmail/ImportFromExcel", form));
                Assert.Contains("idNhomEmail=" + id, site.FinalPath);
            }
            // A file of another type is not stored in the web folder.
            var aspx = new MultipartFormDataContent();
            aspx.Add(new StringContent(id), "idNhomEmail");
            // The same spreadsheet bytes are sent under an .aspx name, and the check after the
            // redirect looks for stored .aspx files under FileUploads/MailData.
            aspx.Add(new ByteArrayContent(File.ReadAllBytes(data + "NhomEmail.xls")), "fileExcel", "NhomEmail.aspx");
            site.Send("/NhomEmail/ImportFromExcel", aspx);
            Assert.Contains("idNhomEmail=" + id, site.FinalPath);
            Assert.Empty(Directory.GetFiles(Path.Combine(TestData.WebRoot, "FileUploads/MailData"), "*.aspx"));
            // binh was typed in before the imports; one row per address after two imports shows
            // the import adds only addresses not yet in the group.
            foreach (string email in new[] { "an@x.vn", "binh@x.vn", "cuong@x.vn", "dung@x.vn" })
                Assert.Equal(1, Count(page, email));
            Assert.Matches("cuong@x.vn</td>\\s*<td>Nam</td>\\s*<td>Lê Cường</td>", page);
            Assert.Matches("dung@x.vn</td>\\s*<td>Nữ</td>\\s*<td>Phạm Dung</td>", page);
            // binh's row keeps an empty second column, so the import does not fill in details for
            // an address that already existed.
            Assert.Matches("binh@x.vn</td>\\s*<td></td>", page);

            // A fresh HttpClient without cookies fetches the example file, so the download works
            // without a session; the body must equal the file on disk byte for byte.
            var response = new HttpClient().GetAsync(SiteClient.BaseUrl + "/NhomEmail/DownloadFile").Result;
            Assert.Equal("attachment; filename=FileExample.xls", string.Join(",", response.Content.Headers.GetValues("Content-Disposition")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(TestData.WebRoot, "FileUploads/Example/FileExample.xls")), response.Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void Pickers_ListTheGroupsAndAddressesNotYetChosen()
        {
            var site = SiteClient.Admin();
            string chon = CreateGroup(site, TestData.Unique("Nhóm "));
            string con = CreateGroup(site, TestData.Unique("Nhóm "));
            string rong = CreateGroup(site, TestData.Unique("Nhóm "));
            site.Post("/NhomEmail/InsertEmail", "idNhomEmail", chon, "danhSachEmail", "x1@x.vn");
            site.Post("/NhomEmail/InsertEmail", "idNhomEmail", con, "danhSachEmail", "y1@x.vn;y2@x.vn");

            Assert.Contains("LoadGridNhomEmail?rows=10&page=", site.Get("/NhomEmail/DialogNhomEmail?idChienDich=CD1&chuoiNhomEmailDaChon=" + chon));
            // rows=1000 puts every group on one page; the chosen list is comma-separated and may
            // contain an id that does not exist.
            string json = site.Get("/NhomEmail/LoadGridNhomEmail?rows=1000&page=1&idChienDich=CD1&chuoiNhomEmailDaChon=" + chon + ",khac");
            Assert.Contains("\"ID\":\"" + con + "\"", json);
            Assert.DoesNotContain(chon, json);
            // The group with no addresses is not offered either.
            Assert.DoesNotContain(rong, json);

            Assert.Contains("<option value=\"" + con + "\">", site.Get("/NhomEmail/DialogEmail"));
            // Chosen addresses are separated by semicolons; with y1 chosen and z not in the group,
            // only y2 is left, so records is 1.
            json = site.Get("/NhomEmail/LoadGridEmail?rows=10&page=1&idNhomEmail=" + con + "&chuoiEmailDaChons=y1@x.vn;z@x.vn");
            Assert.Contains("\"records\":1,", json);
            Assert.Contains("\"Email\":\"y2@x.vn\"", json);
        }

        [Fact]
        public void GetEmailFromUrl_IndexRenders()
        {
            // Requested with no session, and the page still renders.
            Assert.Contains("<h2>Lấy email từ URL</h2>", new SiteClient().Get("/GetEmailFromUrl/Index"));
        }
    }
}
