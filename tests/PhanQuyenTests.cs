/*
 * Drives the site over HTTP, as the admin and as newly created users, to check users, groups,
 * CongViec entries and the rights each group holds on them. Each test builds its own uniquely
 * named data through TestData and the small posting helpers below. It then reads the outcome from
 * rendered pages, JSON answers, the redirect target in SiteClient.FinalPath, or the service
 * classes directly. Grant first scrapes the anti-forgery token from the group's PhanQuyen page,
 * and rights are checked both as JSON through Quyen and by logging on as a member and opening
 * guarded pages.
 */
using System.Text.RegularExpressions;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using Xunit;

namespace EmailMarketting.Tests
{
    /// <summary>H–K. Users, groups, jobs and permissions (MPhanQuyen) over HTTP against the running site.</summary>
    public class PhanQuyenTests
    {
        /// <summary>
        /// Phrase looked for in decoded pages to tell that the logged-on user was refused a screen.
        /// </summary>
        private const string Denied = "không có quyền";

        /// <summary>
        /// Decodes HTML entities so assertions can use accented text as written rather than its
        /// encoded form.
        /// </summary>
        private static string Text(SiteClient site, string url)
        {
            return SiteClient.Decode(site.Get(url));
        }

        /// <summary>
        /// Posts the group create form with a unique code and "Nhóm " plus the code as display
        /// name, which later assertions look for in dropdowns and edit forms; returns the code for
        /// use in URLs.
        /// </summary>
        private static string NewGroup(SiteClient admin)
        {
            string g = TestData.Unique("NQ");
            admin.Post("/GroupUsers/Create", "maNhomUser", g, "tenNhomUser", "Nhóm " + g, "ghiChu", "");
            return g;
        }

        /// <summary>Posts the rights as the screen does, with its anti-forgery token; null vuViecs leaves the field out.</summary>
        private static string Grant(SiteClient admin, string maCongViec, string g, string vuViecs)
        {
            // The token comes from the hidden field on the group's own PhanQuyen page; without it
            // the POST leaves rights unchanged, as the main rights test shows.
            string token = Regex.Match(admin.Get("/PhanQuyen/Index/" + g), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var f = new System.Collections.Generic.List<string> { "__RequestVerificationToken", token, "maCongViec", maCongViec, "maNhomUser", g };
            // vuViecs is a comma-separated list such as "001,005"; leaving the field out entirely
            // is how the tests clear every right of the task.
            if (vuViecs != null) { f.Add("vuViecs"); f.Add(vuViecs); }
            // On success the action answers with a JSON empty string, so callers compare the body
            // to two quote characters.
            return admin.Post("/PhanQuyen/CapNhatQuyen", f.ToArray());
        }

        private static string Quyen(SiteClient admin, string g)
        {
            // Returns the JSON list for task USER and the group, one object per action with
            // MaVuViec and Quyen; tests match inside one object by allowing only non-brace
            // characters between the two keys.
            return admin.Post("/PhanQuyen/GetVuViecCongViec", "maCongViec", "USER", "maNhomUser", g);
        }

        private static void NewCongViec(SiteClient admin, string ma, string maCha, params string[] vuViecs)
        {
            // chkOnMenu is sent twice, "true" then "false", in the shape a checkbox plus its
            // hidden field would post; controller and action stay empty.
            var f = new System.Collections.Generic.List<string> { "maCongViec", ma, "tenCongViec", "Việc " + ma, "tenController", "", "tenAction", "",
                "maCha", maCha, "doUuTien", "0", "ghiChu", "", "chkOnMenu", "true", "chkOnMenu", "false" };
            // Each action code becomes its own repeated maVuViec field, which SiteClient.Post
            // keeps in order.
            foreach (string v in vuViecs) { f.Add("maVuViec"); f.Add(v); }
            admin.Post("/CongViec/Create", f.ToArray());
        }

        [Fact]
        public void Users_CreateInGroup_List_Edit_ResetPassword_Delete()
        {
            var admin = SiteClient.Admin();
            string g = NewGroup(admin), g2 = NewGroup(admin);
            // Granting USER with action 001 lets members open the user list while Create and the
            // group screens stay refused, as checked after logging on.
            Assert.Equal("\"\"", Grant(admin, "USER", g, "001"));
            string name = TestData.Unique("nsd");
            // The create form must list the new group by its display name before a user can be put
            // in it.
            Assert.Contains(">Nhóm " + g + "<", SiteClient.Decode(admin.Get("/Users/Create")));
            admin.Post("/Users/Create", "userName", name, "password", "pw1", "tenHienThi", "Tên " + name, "email", name + "@x.vn",
                "telephone", "", "note", "", "maNhom", g);
            // A successful create redirects to the list; a second create with the same user name
            // stays on the form with the duplicate message.
            Assert.Equal("/Users/Index", admin.FinalPath);
            Assert.Contains("Tên đăng nhập đã tồn tại!", SiteClient.Decode(admin.Post("/Users/Create", "userName", name, "password", "x", "maNhom", g)));

            // cbNhom shows only that group's members; an empty cbNhom with search finds by name
            // across groups, and the id is read from the name's Details link.
            Assert.Contains(">" + name + "<", admin.Get("/Users/Index?cbNhom=" + g));
            Assert.DoesNotContain(">" + name + "<", admin.Get("/Users/Index?cbNhom=ADMIN"));
            string found = admin.Get("/Users/Index?cbNhom=&search=" + name);
            Assert.Contains(">" + name + "<", found);
            Assert.DoesNotContain(">admin<", found);
            string id = Regex.Match(found, "/Users/Details/(\\d+)\">" + name + "<").Groups[1].Value;

            var user = SiteClient.LogOn(name, "pw1");
            Assert.Contains("Danh sách người sử dụng", Text(user, "/Users/Index"));
            Assert.Contains(Denied, Text(user, "/Users/Create"));
            Assert.Contains(Denied, Text(user, "/GroupUsers/Index"));

            Assert.Contains("value=\"" + name + "@x.vn\"", admin.Get("/Users/Edit/" + id));
            // Moving the user to g2 with status false should show the locked label and only g2 in
            // the details.
            admin.Post("/Users/Edit/" + id, "userName", name, "tenHienThi", "Mới", "email", "moi@x.vn", "telephone", "", "note", "",
                "status", "false", "maNhom", g2);
            Assert.Equal("/Users/Index", admin.FinalPath);
            string details = Text(admin, "/Users/Details/" + id);
            Assert.Contains("moi@x.vn", details);
            Assert.Contains("Khóa", details);
            Assert.Contains("(" + g2 + ")", details);
            Assert.DoesNotContain("(" + g + ")", details);

            Assert.Contains("passwordNew", admin.Get("/Users/UpdatePassword/" + id));
            admin.Post("/Users/UpdatePassword/" + id, "passwordNew", "pw2");
            // After the change the redirect carries result=1; logging on with the old password
            // then lands on the log-on page instead of Home.
            Assert.Equal("/Users/UpdatePassword/" + id + "?result=1", admin.FinalPath);
            Assert.True(SiteClient.IsLogOnPage(SiteClient.LogOn(name, "pw1").Get("/Home/Index")));
            Assert.Equal("/Home/Index", SiteClient.LogOn(name, "pw2").FinalPath);

            admin.Post("/Users/Delete", "chk", id);
            Assert.Equal("/Users/Index", admin.FinalPath);
            // Deletion is confirmed against the database through UserServices rather than the
            // page.
            Assert.Null(new UserServices().getUserById(int.Parse(id)));
        }

        [Fact]
        public void Users_AdminCannotBeRenamedNorDeleted()
        {
            var admin = SiteClient.Admin();
            // The admin id is scraped from the search result so the test does not rely on a fixed
            // key.
            string id = Regex.Match(admin.Get("/Users/Index?search=admin"), "/Users/Details/(\\d+)\">admin<").Groups[1].Value;
            Assert.Contains("không thể sửa tên đăng nhập", SiteClient.Decode(admin.Post("/Users/Edit/" + id, "userName", "quantri")));
            string name = TestData.Unique("sauadmin");
            int after = TestData.CreateUser(name, "pw", name + "@x.vn").userId;
            // Deleting admin together with another user removes the other and keeps admin, so one
            // protected id does not stop the rest of the batch.
            admin.Post("/Users/Delete", "chk", id, "chk", after.ToString());
            Assert.Equal("admin", new UserServices().getUserById(int.Parse(id)).userName);
            Assert.Null(new UserServices().getUserById(after));
        }

        [Fact]
        public void Groups_CreateEdit_AddAndRemoveMember_DeleteKeepsAGroupWithMembers()
        {
            var admin = SiteClient.Admin();
            string g = NewGroup(admin);
            // NewGroup's post redirects to the group list, which is the path FinalPath reports.
            Assert.Equal("/GroupUsers/Index", admin.FinalPath);
            // Read raw, the edit form carries ó as the entity &#243;, so the expected value is
            // written encoded.
            Assert.Contains("value=\"Nh&#243;m " + g + "\"", admin.Get("/GroupUsers/Edit/" + g));
            admin.Post("/GroupUsers/Edit/" + g, "tenNhomUser", "Sửa " + g, "ghiChu", "gc");
            Assert.Contains("Sửa " + g, Text(admin, "/GroupUsers/Index?search=" + g));

            string name = TestData.Unique("tv");
            var u = TestData.CreateUser(name, "pw", name + "@x.vn");
            Assert.Contains("value=\"" + u.userId + "\"", admin.Get("/GroupUsers/ViewListNhanVien?maNhom=" + g + "&search=" + name));
            // Adding by chk ids redirects to the group's member list, which then contains the
            // user.
            Assert.Contains(name, admin.Post("/GroupUsers/InsertUserToGroup", "chk", u.userId.ToString(), "nhom", g));
            Assert.Equal("/GroupUsers/NhanVienDetails?nhom=" + g, admin.FinalPath);

            // While the group still has a member, delete redirects to the list but keeps the
            // group; only after the member is removed does the second delete take it away.
            admin.Post("/GroupUsers/Delete", "chk", g);
            Assert.Equal("/GroupUsers/Index", admin.FinalPath);
            Assert.NotNull(new GroupUserServices().getGroupById(g));

            Assert.Equal("\"\"", admin.Post("/GroupUsers/DeleteUserOfNhom", "nhom", g, "userId", u.userId.ToString()));
            Assert.DoesNotContain(name, admin.Get("/GroupUsers/NhanVienDetails?nhom=" + g));
            admin.Post("/GroupUsers/Delete", "chk", g);
            Assert.Null(new GroupUserServices().getGroupById(g));
        }

        [Fact]
        public void MemberLists_PageInTheRouteForm()
        {
            var admin = SiteClient.Admin();
            string g = NewGroup(admin);
            // 21 members make two pages: the single checkbox on page 2 shows 20 rows per page, 20
            // + 1.
            for (int i = 0; i < 21; i++)
                TestData.CreateUser(TestData.Unique("trang"), "pw", "t@x.vn", g);
            foreach (string[] c in new[] {
                new[] { "/Users/Index?cbNhom=" + g, "/Users/Index/2?cbNhom=" + g },
                new[] { "/GroupUsers/NhanVienDetails?nhom=" + g, "/GroupUsers/NhanVienDetails/2?nhom=" + g },
                new[] { "/GroupUsers/ViewListNhanVien?maNhom=" + g, "/GroupUsers/ViewListNhanVien/2?maNhom=" + g } })
            {
                // Each list must link to page 2 with the number in the path and the filter kept in
                // the query, and page 2 marks itself in strong.
                Assert.Contains("href=\"" + c[1] + "\"", admin.Get(c[0]));
                Assert.Contains("<strong>2</strong>", admin.Get(c[1]));
            }
            Assert.Single(Regex.Matches(admin.Get("/Users/Index/2?cbNhom=" + g), "name=\"chk\""));
        }

        [Fact]
        public void CongViec_CreateWithTasksAndParent_Duplicate_Edit_Details_Delete()
        {
            var admin = SiteClient.Admin();
            string cha = TestData.Unique("CV"), con = TestData.Unique("CV");
            // The create form lists action checkboxes, 008 among them, and still does after a
            // refused duplicate.
            Assert.Contains("name=\"maVuViec\" value=\"008\"", admin.Get("/CongViec/Create"));
            NewCongViec(admin, cha, "", "001");
            // A created entry redirects straight to its own edit page.
            Assert.Equal("/CongViec/Edit/" + cha, admin.FinalPath);
            NewCongViec(admin, con, cha, "001", "002");
            Assert.Equal("/CongViec/Edit/" + con, admin.FinalPath);
            string duplicate = SiteClient.Decode(admin.Post("/CongViec/Create", "maCongViec", con, "chkOnMenu", "false", "doUuTien", "1"));
            Assert.Contains("Mã công việc đã tồn tại rồi", duplicate);
            Assert.Contains("name=\"maVuViec\" value=\"008\"", duplicate);

            // Searching by the child's code shows the child but not its parent.
            string list = Text(admin, "/CongViec/Index?search=" + con);
            Assert.Contains("Việc " + con, list);
            Assert.DoesNotContain("Việc " + cha, list);
            string details = Text(admin, "/CongViec/Details/" + con);
            // Details render the parent as "name (code)" and each action as its name with the code
            // in brackets.
            Assert.Contains("Việc " + cha + " (" + cha + ")", details);
            Assert.Contains("Thêm (002)", details);

            Assert.Contains("<option selected=\"selected\" value=\"" + cha + "\">", admin.Get("/CongViec/Edit/" + con));
            // Posting an empty maCha and only action 001 detaches the child and drops 002, as the
            // details then show.
            admin.Post("/CongViec/Edit/" + con, "tenCongViec", "Sửa " + con, "maCha", "", "doUuTien", "3", "chkOnMenu", "false", "maVuViec", "001");
            Assert.Equal("/CongViec/Edit/" + con, admin.FinalPath);
            details = Text(admin, "/CongViec/Details/" + con);
            Assert.Contains("Sửa " + con, details);
            Assert.DoesNotContain("(002)", details);
            Assert.DoesNotContain("(" + cha + ")", details);

            // Child and parent are removed in one post of repeated chk values.
            admin.Post("/CongViec/Delete", "chk", con, "chk", cha);
            Assert.Equal("/CongViec/Index", admin.FinalPath);
            Assert.DoesNotContain("Việc " + cha, Text(admin, "/CongViec/Index?search=" + cha));
        }

        [Fact]
        public void PhanQuyen_GrantGivesTheGroupsUserExactlyThatAccess_DeleteTakesItAway()
        {
            var admin = SiteClient.Admin();
            string g = NewGroup(admin), name = TestData.Unique("pq");
            TestData.CreateUser(name, "pw", name + "@x.vn", g);
            // A group without rights shows no task nodes, while chkTatCa=true lists all tasks,
            // USER among them.
            Assert.DoesNotContain("class=\"congViec\"", admin.Get("/PhanQuyen/Index/" + g));
            Assert.Contains("data-ma=\"USER\"", admin.Get("/PhanQuyen/Index/" + g + "?chkTatCa=true"));
            Assert.Matches("\"MaVuViec\":\"001\"[^}]*\"Quyen\":false", Quyen(admin, g));
            Assert.Contains(Denied, Text(SiteClient.LogOn(name, "pw"), "/Users/Index"));

            // Granting 001 and 005 sets exactly those to true and leaves others such as 002 false;
            // the member can then open the user list but not CongViec.
            Assert.Equal("\"\"", Grant(admin, "USER", g, "001,005"));
            Assert.Matches("\"MaVuViec\":\"005\"[^}]*\"Quyen\":true", Quyen(admin, g));
            Assert.Matches("\"MaVuViec\":\"002\"[^}]*\"Quyen\":false", Quyen(admin, g));
            var user = SiteClient.LogOn(name, "pw");
            Assert.Contains("Danh sách người sử dụng", Text(user, "/Users/Index"));
            Assert.Contains(Denied, Text(user, "/CongViec/Index"));

            // Rights change only through the screen's own POST, and none ticked clears them.
            admin.Get("/PhanQuyen/CapNhatQuyen?maCongViec=USER&maNhomUser=" + g + "&vuViecs=002");
            // This post carries no anti-forgery token, so 002 stays false afterwards.
            admin.Post("/PhanQuyen/CapNhatQuyen", "maCongViec", "USER", "maNhomUser", g, "vuViecs", "002");
            Assert.Matches("\"MaVuViec\":\"002\"[^}]*\"Quyen\":false", Quyen(admin, g));
            // Null leaves vuViecs out, clearing the group's USER rights, so 001 goes back to false
            // before being granted again.
            Assert.Equal("\"\"", Grant(admin, "USER", g, null));
            Assert.Matches("\"MaVuViec\":\"001\"[^}]*\"Quyen\":false", Quyen(admin, g));
            Assert.Equal("\"\"", Grant(admin, "USER", g, "001"));

            // Delete drops the group's rights on USER and returns to its PhanQuyen page, possibly
            // with a query, hence StartsWith; the member is refused again.
            admin.Post("/PhanQuyen/Delete", "maCongViec", "USER", "maNhom", g, "chkTatCa", "false");
            Assert.StartsWith("/PhanQuyen/Index/" + g, admin.FinalPath);
            Assert.Contains(Denied, Text(SiteClient.LogOn(name, "pw"), "/Users/Index"));
        }

        [Fact]
        public void PhanQuyen_FirstGrantOnAChildGrantsViewOnItsParent_DeleteDropsTheBareParent()
        {
            var admin = SiteClient.Admin();
            string g = NewGroup(admin), cha = TestData.Unique("CV"), con = TestData.Unique("CV");
            NewCongViec(admin, cha, "", "001", "002");
            NewCongViec(admin, con, cha, "001", "002");
            // Granting 002 on the child puts the parent in the tree with [001] and the child
            // nested in its ul with [002], so a first grant on a child adds 001 on the parent.
            Assert.Equal("\"\"", Grant(admin, con, g, "002"));
            string tree = admin.Get("/PhanQuyen/Index/" + g);
            Assert.Contains("data-ma=\"" + cha + "\">Việc " + cha + " (" + cha + ")</a> <span class=\"vuViec\">[001]</span><ul>", SiteClient.Decode(tree));
            Assert.Contains("data-ma=\"" + con + "\">Việc " + con + " (" + con + ")</a> <span class=\"vuViec\">[002]</span>", SiteClient.Decode(tree));

            // A later grant replaces the child's rights; it now shows only [001].
            Assert.Equal("\"\"", Grant(admin, con, g, "001"));
            Assert.Contains("(" + con + ")</a> <span class=\"vuViec\">[001]</span>", SiteClient.Decode(admin.Get("/PhanQuyen/Index/" + g)));

            // Deleting the child's rights also removes the parent that held only the added right,
            // leaving no task nodes.
            admin.Post("/PhanQuyen/Delete", "maCongViec", con, "maNhom", g, "chkTatCa", "false");
            Assert.DoesNotContain("class=\"congViec\"", admin.Get("/PhanQuyen/Index/" + g));
            admin.Post("/CongViec/Delete", "chk", con, "chk", cha);
            Assert.Equal("/CongViec/Index", admin.FinalPath);
        }
    }
}
