/*
 * Manages user accounts through list, create, edit, details, delete and password-change actions,
 * each backed by the injected user and group services. Every action first asks GetPermission with
 * the "USER" constant and its own code: null renders LogOn, false renders AccessDenied, and only
 * true goes on. Writes change the entity, call SaveChange, then store group links from the posted
 * "maNhom" values. BindDataEdit fills ViewBag.group for the create, edit and details forms, while
 * Index builds its own filter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using ValneTec.MVC.DravoZa.Data.Common;
namespace EmailMarketting.MVC.Web.Controllers.ModulePhanQuyen
{
    public class UsersController : BaseController
    {
        /// <summary>
        /// Key sent to GetPermission together with each action's own code.
        /// </summary>
        public const string maCongViecHT = "USER";

        private IUserServices _services;
        private IGroupUserServices _groupServices;
        /// <summary>
        /// Tri-state result of the last GetPermission call, read by the guard at the top of each
        /// action.
        /// </summary>
        private bool? permisson;
        private HT_User user1;
        /// <summary>
        /// The parameterless constructor builds the concrete services; the second lets other
        /// implementations be passed in.
        /// </summary>
        public UsersController()
            : this(new UserServices(), new GroupUserServices())
        {
        }
        public UsersController(IUserServices services,IGroupUserServices groupServices)
        {
            _services = services;
            _groupServices = groupServices;
        }

        //
        // GET: /Users/

        public ActionResult Index(int? id, string cbNhom, string search)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            cbNhom = cbNhom == null ? "" : cbNhom;
            // Both null and 0 become page 1, and any other id is used as is; for example id 3
            // gives page 3.
            int page = ((id ?? 0) == 0 ? 1 : (int)id);
            int totalRow = _services.GetTotalUsers(cbNhom, search);
            // With cbNhom "" and search "abc" this yields "?cbNhom=&search=abc", which carries the
            // filter into the paging links.
            string condition = "?cbNhom=" + cbNhom; ;
            if (!string.IsNullOrEmpty(search))
                condition += "&search=" + search;
            // The total comes from the same group and search filter as the list, so the page count
            // matches the rows GetListUser returns.
            PagingController("/Users/Index", totalRow, page, condition);
            
            /*Combo bo phan*/
            HT_NhomUser all = new HT_NhomUser();
            all.maNhomUser = "";
            all.tenNhomUser = "[Tất cả]";
            List<HT_NhomUser> list = _groupServices.GetListGroup();
            // The entry with an empty key goes first, so it heads the filter list and matches a
            // cbNhom that was null and then turned into "".
            list.Insert(0, all);
            ViewBag.group = new SelectList(list, "maNhomUser", "tenNhomUser", cbNhom);
            // The inherited start and offset values are passed with the same filter used for the
            // total.
            List<Data.Models.PhanQuyen.Users> listUser = _services.GetListUser(start, offset, cbNhom, search);
            ViewBag.users = listUser;
            ViewBag.SiteMap = "Danh sách người sử dụng" ;
           
            return View("Index");
        }
        //
        // GET: /Users/Create

        public ActionResult Create()
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            // An empty entity lets the create form render with blank fields.
            user1 = new HT_User();
            BindDataEdit();
            return View(user1);
        } 
        //
        // POST: /Users/Create

        [HttpPost]
        public ActionResult Create(FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            user1 = new HT_User();
            try
            {
                // The password is encrypted before it is stored on the entity, so the plain form
                // value never reaches the services.
                string password = CryptorEngine.Encrypt(collection.Get("password"), true);
                user1.userName = collection.Get("userName");
                user1.password = password;
                user1.email = collection.Get("email");
                user1.telephone = collection.Get("telephone");
                // New accounts always start with status true.
                user1.status = true;
                user1.note = collection.Get("note");
                user1.hoTen = collection.Get("tenHienThi");
               
                string maNhom = collection.Get("tblNhomHidden");
                bool check = _services.checkUser(user1);
                // When checkUser returns true the form is shown again with the typed values and
                // the name-taken message, and nothing is inserted.
                if (check)
                {
                    BindDataEdit();
                    ViewBag.Message = "Tên đăng nhập đã tồn tại!";
                    return View(user1);
                }
                _services.Insert(user1);
                _services.SaveChange();
                // Group links are written after the user has been inserted and saved, using every
                // value posted under "maNhom".
                _services.InsertNhom(user1, collection.GetValues("maNhom"));

                return RedirectToAction("Index");
            }
            catch(Exception ex)
            {
                ViewData["Message"] = ex.Message;
                return View("Error");
            }
        }

        //
        // GET: /Users/Edit/5

        public ActionResult Edit(int id)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            user1 = _services.getUserById(id);
            if (user1 == null)
            {
                return View("NotFound");
            }
            BindDataEdit();
            // The user's current groups go to ViewBag.tblNhom so the form can show them.
            List<HT_NhomUser> listGroup = _groupServices.getGroupByUser(user1);
            ViewBag.user = user1;
            ViewBag.tblNhom = listGroup;
            return View("Edit");
        }
        /*Details*/
        public ActionResult Details(int id)
        {
            permisson = GetPermission(maCongViecHT, "005");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            user1 = _services.getUserById(id);
            if (user1 == null)
            {
                return View("NotFound");
            }
            BindDataEdit();
            List<HT_NhomUser> listGroup = _groupServices.getGroupByUser(user1);
            ViewBag.user = user1;
            ViewBag.tblNhom = listGroup;
            return View();
        }
        //
        // POST: /Users/Edit/5
        [HttpPost]
        public ActionResult Edit(int id, FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            HT_User user = _services.getUserById(id);
            if (user == null)
            {
                return View("NotFound");
            }
            string userName = collection.Get("userName");
            // The account named "admin" keeps its login name: a change to it re-renders the form
            // with a message and saves nothing. Other fields of that account can still be edited.
            if (user.userName == "admin" && userName != "admin")
            {
                BindDataEdit();
                ViewBag.Message = "Bạn không thể sửa tên đăng nhập của user quản trị hệ thống";
                List<HT_NhomUser> listGroup = _groupServices.getGroupByUser(user);
                ViewBag.user = user;
                ViewBag.tblNhom = listGroup;
                return View();
            }
            try
            {
                
                user.userName = collection.Get("userName");             
                user.email = collection.Get("email");
                user.telephone = collection.Get("telephone");
                // A posted value such as "true,false" gives true and "false" gives false.
                user.status = collection.Get("status").Contains("true") ? true : false;
                user.note = collection.Get("note");
                user.hoTen = collection.Get("tenHienThi");
                string maNhom = collection.Get("tblNhomHidden");
                // Only the loaded entity is changed and saved; group links are then replaced from
                // the posted "maNhom" values.
                _services.SaveChange();
                _services.UpdateNhom(user, collection.GetValues("maNhom"));   
                return RedirectToAction("Index");
            }
            catch(Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
        }

        /// <summary>
        /// Fills ViewBag.group with every group under a leading entry that has an empty key, and no
        /// group is preselected.
        /// </summary>
        public void BindDataEdit()
        {
            /*Combo bo phan*/
            HT_NhomUser all = new HT_NhomUser();
            all.maNhomUser = "";
            all.tenNhomUser = " [Chọn] ";
            List<HT_NhomUser> list = _groupServices.GetListGroup();
            list.Insert(0, all);
            ViewBag.group = new SelectList(list, "maNhomUser", "tenNhomUser", "");
        }
        //
        // GET: /Users/Delete/5
        /*Xóa người sử dụng*/
        public ActionResult Delete(int[] chk)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            try
            {
                for (int i = 0; i < chk.Length; i++)
                {
                    user1 = _services.getUserById(chk[i]);
                    if (user1.userName.Equals("admin"))
                    {
                        continue;
                    }
                    _services.DeleteUser(user1);
                    // SaveChange runs after each deletion, so if an exception happens partway, the
                    // deletions already handled stay saved and the Error view is shown.
                    _services.SaveChange();
                }
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
            return RedirectToAction("Index");
        }
        /*Cập nhật mật khẩu của nguời sử dụng*/
        public ActionResult UpdatePassword(int id)
        {
            permisson = GetPermission(maCongViecHT, "008");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            HT_User user = _services.getUserById(id);
            ViewBag.user = user;
            return View();
        }
        [HttpPost]
        public ActionResult UpdatePassword(int id, FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "008");
            if (permisson == null)
            {
                return View("LogOn");
            }
            if (!(bool)permisson)
            {
                return View("AccessDenied");
            }
            // The new password is encrypted with the same call used in Create, so stored values
            // keep one format.
            string password = CryptorEngine.Encrypt(collection.Get("passwordNew"), true);
            HT_User user = _services.getUserById(id);
            user.password = password;
            _services.SaveChange();
            // Goes back to the GET form with result=1 added to the query string.
            return RedirectToAction("UpdatePassword", new { id = id, result = 1 });
        }
    }
}
