/*
 * MVC controller for user groups: it lists groups with paging, creates, edits and deletes them,
 * and lists, adds or removes the users that belong to a group. Each action first calls the
 * inherited GetPermission with the fixed code in maCongViecHT and an action code; null shows the
 * LogOn view and false shows AccessDenied. The list actions turn the page id into a page index and
 * call PagingController with the total count. They then read the inherited start and offset values
 * to fetch one page. Group changes go through IGroupUserServices, and user lists come from
 * IUserServices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using System.Transactions;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace EmailMarketting.MVC.Web.Controllers.ModulePhanQuyen
{
    public partial class GroupUsersController : BaseController
    {
        /// <summary>
        /// Function code passed to every GetPermission call; the second argument ("001" to "004")
        /// varies per action.
        /// </summary>
        private const string maCongViecHT = "NHOMNSD";
        private IGroupUserServices _services;
        private IUserServices _userServices;
        /// <summary>
        /// Three-state permission result, overwritten at the start of each guarded action: null
        /// leads to LogOn, false to AccessDenied, and true lets the action run.
        /// </summary>
        private bool? permisson = null;

        /// <summary>
        /// Parameterless constructor used when no services are supplied; it chains to the injecting
        /// constructor with concrete service instances.
        /// </summary>
        public GroupUsersController()
            : this(new GroupUserServices(), new UserServices())
        {
        }

        public GroupUsersController(IGroupUserServices services,IUserServices userServices)
        {
            _services = services;
            _userServices = userServices;
        }

        public ActionResult Index(int? id, string search)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "001");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            // A missing id or 0 both mean page 1; for example id=3 gives pageIndex 3. Other
            // values, negative ones included, pass through unchanged.
            int page = id ?? 0;
            int pageIndex = page == 0 ? 1 : page;
            int totalRecord = _services.GetTotalGroups(search);
            // The search text is appended to the paging query string as is, so a null search
            // yields "?search=". This call comes before the list query, which reads start and
            // offset.
            PagingController("/GroupUsers/Index/", totalRecord, pageIndex, "?search=" + search);

            #region Tạo danh sách phân nhóm
            List<HT_NhomUser> lstNhom = _services.GetListGroup(start, offset, search);
            ViewBag.groups = lstNhom;
            #endregion

            ViewBag.SiteMap = "Danh sách nhóm người sử dụng";
            return View();
        }
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult NhanVienDetails(int? id, string nhom)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "001");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            int page = id ?? 0;
            int pageIndex = page == 0 ? 1 : page;
            // Counts only the users of group nhom, so paging covers that group's members.
            int totalRecord = _userServices.GetTotalUsers(nhom);
            PagingController("/GroupUsers/NhanVienDetails", totalRecord, pageIndex, "?nhom=" + nhom);

            #region Tạo danh sách phân nhóm
            List<Users> lstUser = _userServices.GetListUser(start, offset, nhom);
            ViewBag.users = lstUser;
            ViewBag.nhom = nhom;
            #endregion

            ViewBag.SiteMap = "Danh sách người sử dụng";
            return View();
        }
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult DeleteUserOfNhom(string nhom,int userId)
        {
            #region Phân quyền
            // Guarded by the same action code as Delete. When permission fails, a view is returned
            // even though callers of this action otherwise get JSON.
            permisson = this.GetPermission(maCongViecHT, "004");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            try
            {
                // Builds a membership key (group code plus user id) that identifies the row to
                // remove; no other fields are set.
                HT_UserThuocNhom item = new HT_UserThuocNhom();
                item.maNhomUser = nhom;

                item.userId = userId;
                _services.DeleteUserOfNhom(item);
                // An empty JSON string signals success and any other string is the exception
                // message, so callers must test for the empty string.
                return Json(string.Empty);
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }

        public ActionResult Details(int id)
        {
            return View();
        }

        public ActionResult Create()
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "002");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion
            
            return View();
        }

        [HttpPost]
        public ActionResult Create(FormCollection collection)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "002");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            // The item is created before the try so that only the form reads and saves inside it
            // are covered by the catch.
            HT_NhomUser item = new HT_NhomUser();
            
            try
            {
                item.maNhomUser = collection["maNhomUser"];
                item.tenNhomUser = collection["tenNhomUser"];
                item.ghiChu = collection["ghiChu"];

                // SaveChange follows Insert; an exception from either step shows the Error view
                // with the exception message instead of redirecting.
                _services.Insert(item);
                _services.SaveChange();

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ViewData["Message"] = ex.Message;
                return View("Error");
            }
        }

        public ActionResult Edit(string id)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "003");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            // A lookup by the group code from the route; a null result shows NotFound with a
            // message rather than an empty edit form.
            HT_NhomUser item = _services.getGroupById(id);
            if (item == null)
            {
                ViewBag.msg = "Không tìm thấy nhóm này";
                return View("NotFound");
            }

            ViewBag.group = item;
            return View();
        }

        [HttpPost]
        public ActionResult Edit(string id, FormCollection collection)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "003");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion
            
            // Edits are applied to the entity loaded here and written by SaveChange, so only the
            // name and note change; the group code itself is never edited by this action.
            HT_NhomUser item = _services.getGroupById(id);
            try
            {
                if (item == null)
                {
                    ViewBag.msg = "Không tìm thấy nhóm này";
                    return View("NotFound");
                }

                item.tenNhomUser = collection["tenNhomUser"];
                item.ghiChu = collection["ghiChu"];

                _services.SaveChange();

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
        }
        public ActionResult Delete(string[] chk)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "004");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion
            
            try
            {

                // chk holds the checked group codes; a null array throws inside the try and ends
                // on the Error view.
                for (int i = 0; i < chk.Length; i++)
                {
                    #region Kiểm tra nhom
                    // Groups for which CheckNhom returns true are skipped and left in place
                    // without any message.
                    bool check = _services.CheckNhom(chk[i]);
                    if (!check)
                    {
                        HT_NhomUser item = _services.getGroupById(chk[i]);

                        _services.DeleteGroup(item);
                        // Saving inside the loop commits each group separately, so groups deleted
                        // before a later exception stay deleted.
                        _services.SaveChange();
                    }
                    #endregion
                }
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ViewData["Message"] = ex.Message;
                return View("Error");
            }
        }
        public ActionResult ViewListNhanVien(int? id, string maNhom,string search)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "001");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion
            // A null maNhom becomes "" so the paging filter never contains the text "null".
            string group = maNhom == null ? "" : maNhom;
            int page = id ?? 0;
            int pageIndex = page == 0 ? 1 : page;
            // Counts all users (empty group filter), narrowed only by search, so the page offers
            // any user to add to the group.
            int totalRecord = _userServices.GetTotalUsers("", search);

            // The group code is carried in the paging links to keep the target group across pages.
            // For example, maNhom="A" and search="x" give "?maNhom=A&search=x".
            string filter = "?maNhom=" + group;
            if(!String.IsNullOrEmpty(search))
                filter = filter + "&search=" + search;

            PagingController("/GroupUsers/ViewListNhanVien", totalRecord, pageIndex, filter,true);

            #region Tạo danh sách phân nhóm
            List<Users> lstUser = _userServices.GetListUser(start, offset, "",search);
            ViewBag.users = lstUser;
            // Stores the raw maNhom, which may be null, not the normalized group value.
            ViewBag.nhom = maNhom;
            #endregion
            return View();
        }
        public ActionResult InsertUserToGroup(int[] chk, string nhom)
        {
            #region Phân quyền
            permisson = this.GetPermission(maCongViecHT, "002");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (permisson.Value == false)
            {
                return View("AccessDenied");
            }
            #endregion

            // A null or empty selection skips all inserts and goes straight to the redirect.
            if (chk != null && chk.Count() > 0)
            {
                List<HT_UserThuocNhom> lstUserThuocNhom = new List<HT_UserThuocNhom>();
                for (int i = 0; i < chk.Count(); i++)
                {
                    HT_UserThuocNhom item = new HT_UserThuocNhom();
                    item.userId = chk[i];
                    item.maNhomUser = nhom;
                    // Users for whom CheckUserOfGroup returns true are left out, so existing
                    // memberships are not added again. Ids repeated within chk are not compared
                    // with each other here.
                    bool check = _services.CheckUserOfGroup(item);
                    
                    if (!check)
                    {
                        lstUserThuocNhom.Add(item);
                    }
                }
                // The collected memberships are inserted in one call and only when at least one
                // remains.
                if (lstUserThuocNhom.Count() > 0)
                    _services.InsertUserOfGroup(lstUserThuocNhom);
            }
            // Returns to the member list of the same group, passing nhom so that the list is
            // filtered to it.
            return RedirectToAction("NhanVienDetails", new { nhom = nhom });
        }
    }
}
