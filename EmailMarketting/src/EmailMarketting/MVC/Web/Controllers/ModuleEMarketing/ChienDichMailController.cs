/*
 * Serves the mail-campaign screens: a paged list, details, create and edit forms, delete, and the
 * assignment of users to a campaign, plus a user-picker dialog and its jqGrid data feed. Every
 * action except _DialogUser first asks GetPermission for this screen's code and an action code;
 * null sends the user to the LogOn view and false to AccessDenied. The create and edit form
 * actions load the campaign into the chienDichMail field before BuitDropDownList reads it to
 * preselect the customer and package. The posted forms go through Built2Save, which rebuilds that
 * field, and then through the service. An empty service result redirects to Edit; any other result
 * shows the Error view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Web.Helper;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using ValneTec.MVC.DravoZa.Data.Common;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using EmailMarketting.MVC.Data.DataAccess;
using EmailMarketting.MVC.Web.Helper.jqGrid;
using EmailMarketting.MVC.Web.Models.Grid;

namespace EmailMarketting.MVC.Web.Controllers.ModuleEMarketing
{
    public class ChienDichMailController : BaseController
    {
        #region Declare variable

        /// <summary>
        /// Screen code passed to GetPermission; each action pairs it with its own code: "001"
        /// Index, "002" create and user assignment, "003" edit, "004" delete, "005" details.
        /// </summary>
        private const string maCongViecHT = "ChienDichMail";
        private IUserServices _userServices;
        private IGroupUserServices _nhomUserServices;
        /// <summary>
        /// Holds the string returned by Insert, Update, Remove or InsertChienDichUser; null or
        /// empty means success, any other text is shown as the error.
        /// </summary>
        private string hasValue;
        /// <summary>
        /// Campaign shared between an action and its helpers: Built2Save writes it,
        /// BuitDropDownList and the post redirects read it.
        /// </summary>
        private ChienDichMail chienDichMail;
        /// <summary>
        /// Tri-state permission result: null leads to LogOn, false to AccessDenied, true lets the
        /// action continue.
        /// </summary>
        private bool? permisson;

        #endregion

        //
        // Constructors public
        //


        public ChienDichMailController()
            : this(new ChienDichMailServices(), new KhachHangServices(), new GoiEmailServices(),new UserServices(),new GroupUserServices())
        {
        }


        //
        // Register Services and Object
        //
        private IChienDichMailServices _services = null;
        private IKhachHangServices _khServices = null;
        private IGoiEmailServices _goiEmailServices = null;

        /// <summary>
        /// Takes the services as parameters; the parameterless constructor supplies the concrete
        /// implementations.
        /// </summary>
        public ChienDichMailController(IChienDichMailServices services, IKhachHangServices khServices, IGoiEmailServices goiEmailServices,IUserServices userServices,IGroupUserServices nhomUserServices)
        {
            _services = services;
            _khServices = khServices;
            _goiEmailServices = goiEmailServices;
            _userServices = userServices;
            _nhomUserServices = nhomUserServices;
        }

        #region Hanlder Controller Method(Index, Create, Edit, Delete, Details, BuildDropDownList)

        public ActionResult Index(int? id)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            //Paing size
            var pagesize = id ?? 0;
            // The route id is the page number; both null and 0 become page 1, so id=3 gives page
            // 3.
            var page = pagesize == 0 ? 1 : pagesize;

            //Call services
            var totalRecord = _services.GetTotalRecord();

            //Paing
            PagingController("/ChienDichMail/Index/", totalRecord, page, "");

            //Call services
            List<ChienDichMail> chienDichMails = new List<ChienDichMail>();
            // With no records, GetList is skipped and the view gets an empty list instead of null.
            if (totalRecord > 0)
            {
                // Reads start and offset after PagingController has run with this page and total,
                // so the paging call must come first.
                chienDichMails = _services.GetList(start, offset);
            }
            ViewBag.chienDichMails = chienDichMails;



            //Call SiteMap
            ViewBag.SiteMap = "Danh mục chiến dịch";

            return View();
        }
        /// <summary>
        /// Looks up the campaign by its ID and puts it in ViewBag for a read-only view under action
        /// code "005".
        /// </summary>
        public ActionResult Details(string id)
        {
            permisson = GetPermission(maCongViecHT, "005");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            //Call services
            chienDichMail = _services.GetChienDich(id);

            ViewBag.chienDichMail = chienDichMail;

            //Call SiteMap
            ViewBag.SiteMap = "Danh mục chiến dịch";

            return View();
        }
        
        public ActionResult Create()
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            
            chienDichMail = new ChienDichMail();

            // Builds a suggested ID from "CDM", the service's current maximum and 3. The posted
            // Create calls Built2Save with isCreate true, which computes the ID again at save
            // time.
            chienDichMail.ID = GenerateUtil.CheckLetter("CDM", _services.GetMax(), 3);
            // New campaigns default their start date to the current time.
            chienDichMail.NgayBatDau = DateTime.Now;

            //Call DropDownList
            BuitDropDownList();

            ViewBag.chienDichMail = chienDichMail;

            ViewBag.SiteMap = "Danh mục chiến dịch";

            return View();
        }
        public ActionResult Edit(string id)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            //Call services
            chienDichMail = _services.GetChienDich(id);

            //Call DropDownList
            BuitDropDownList();

            ViewBag.chienDichMail = chienDichMail;

            ViewBag.SiteMap = "Danh mục chiến dịch";

            return View();
        }

        /// <summary>
        /// Uses the create code "002" and loads the users already linked to the campaign. The
        /// campaign id goes into ViewBag so the form can post it back as idChienDich.
        /// </summary>
        public ActionResult CreateEdit_User(string id)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");
            List<ChienDich_User> chienDichUsers = _services.GetListUserChienDich(id);
            ViewBag.idChienDich = id;
            return View(chienDichUsers);
        }

        /// <summary>
        /// Read-only list of the campaign's users under the details code "005".
        /// </summary>
        public ActionResult Details_User(string id)
        {
            permisson = GetPermission(maCongViecHT, "005");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            List<ChienDich_User> chienDichUsers = _services.GetListUserChienDich(id);
            return View(chienDichUsers);

        }
        //
        // ** Post Method NOTE PASTE post method down
        //
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Create(FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            try
            {
                // isCreate true regenerates the ID, and Insert then saves the chienDichMail field
                // that Built2Save filled.
                Built2Save(collection, true);
                hasValue = _services.Insert(chienDichMail);
                // On success it redirects to the Edit form of the new ID with msg=1.
                if (String.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { id = chienDichMail.ID, msg = 1 });

                ViewBag.error = hasValue;

                return View("Error");
            }
            catch (Exception ex)
            {
                // Parse errors from Built2Save (dates, quantity) and service exceptions all end up
                // here as the full exception text.
                ViewBag.error = ex.ToString();
                return View("Error");
            }
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            try
            {
                // isCreate false keeps the ID posted in the "ID" field, so Update targets the
                // existing campaign.
                Built2Save(collection, false);
                hasValue = _services.Update(chienDichMail);
                if (String.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { id = chienDichMail.ID, msg = 1 });

                ViewBag.error = hasValue;

                return View("Error");
            }
            catch (Exception ex)
            {
                ViewBag.error = ex.ToString();

                return View("Error");
            }
        }

        /// <summary>
        /// chk holds the IDs of the rows ticked in the list and is handed to Remove as-is. An error
        /// text is put in ViewBag.Message, not ViewBag.error.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(string[] chk)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");

            hasValue = _services.Remove(chk);
            if (String.IsNullOrEmpty(hasValue))
                return RedirectToAction("Index", new { msg = 1 });
            else
            {
                ViewBag.Message = hasValue;
                return View("Error");
            }
        }

        /// <summary>
        /// Create And Delete many KhachHangUsers With One ChienDich Action Method
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult CreateEdit_User(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!permisson.HasValue) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");
            try
            {
                List<ChienDich_User> values = new List<ChienDich_User>();
                ChienDich_User value = null;
                // GetValues gives null when no userId field was posted; values then stays empty
                // and InsertChienDichUser is still called with an empty list.
                string[] userIds = coll.GetValues("userId");
                string idChienDich = coll.Get("idChienDich");

                if (userIds != null)
                {
                    for (int i = 0; i < userIds.Length; i++)
                    {
                        value = new ChienDich_User();
                        // Appends the loop index to the generated "U-" key, so index 2 adds "2"
                        // and the rows of one post get different ids.
                        value.id = GenerateUtil.GetPrimaryKeyValue("U-") + i;
                        // A userId that is not an integer makes int.Parse throw, and the catch
                        // below returns the Error view.
                        value.user = new Users() { UserId = int.Parse(userIds[i]) };
                        values.Add(value);
                    }
                }

                // On success it returns to the campaign's Edit page with tab=1.
                hasValue = _services.InsertChienDichUser(values, idChienDich);
                if (String.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit",
                        new
                        {
                            id = idChienDich,
                            msg = 1,
                            tab = 1
                        });
                else return View("Error");
            }
            catch
            {
                return View("Error");
            }
        }

        /// <summary>
        /// Publish model chienDichMail from collection form
        /// </summary>
        private void Built2Save(FormCollection coll, bool isCreate)
        {
            // Always starts from a new object, so any property not read from the form keeps its
            // default.
            chienDichMail = new ChienDichMail();

            if (isCreate)
                chienDichMail.ID = GenerateUtil.CheckLetter("CDM", _services.GetMax(), 3);
            else chienDichMail.ID = coll.Get("ID");

            chienDichMail.TenChienDich = coll.Get("tenChienDich");
            chienDichMail.NoiDungChienDich = coll.Get("noiDung");
            // Each date passes through StringUtil.ConvertStringToDate and then Convert.ToDateTime;
            // a value that cannot be converted throws to the calling action's catch.
            chienDichMail.NgayBatDau = Convert.ToDateTime(StringUtil.ConvertStringToDate(coll.Get("ngayBatDau")));
            chienDichMail.NgayKetThuc = Convert.ToDateTime(StringUtil.ConvertStringToDate(coll.Get("ngayKetThuc")));
            // Only the ID of the referenced customer and package is set, which is enough for the
            // service to link them.
            chienDichMail.KhachHang = new KhachHang() { ID = coll.Get("IDKhachHang") };
            // Thousands separators are stripped before parsing, so "1,500" becomes 1500; an empty
            // value makes int.Parse throw.
            chienDichMail.SoLuong = int.Parse(coll.Get("soLuong").Replace(",", string.Empty));
            chienDichMail.GoiEmail = new GoiEmail() { ID = coll.Get("IDGoiEmail") };
            chienDichMail.ReplyTo = coll.Get("replyTo");
        }

       

        #endregion

        #region BuildDropDownList

        /// <summary>
        /// Build DropDownList
        /// Because of reference error need build ddlKhachHang turn on controller
        /// </summary>
        private void BuitDropDownList()
        {
            // Must run after chienDichMail is assigned. The placeholder with an empty ID comes
            // first, so it is selected when the campaign has no customer and the selected value
            // falls back to string.Empty.
            List<KhachHang> khachHangs = new List<KhachHang>();
            khachHangs.Add(new KhachHang("", "[ Chọn ]"));
            khachHangs.AddRange(_khServices.GetList());

            ViewBag.ddlKhachHang = new SelectList(khachHangs, "ID", "TenKhachHang", chienDichMail.KhachHang != null ? chienDichMail.KhachHang.ID : string.Empty);
            

            List<GoiEmail> goiEmails = new List<GoiEmail>();
            goiEmails.Add(new GoiEmail("", "[ Chọn ]"));
            goiEmails.AddRange(_goiEmailServices.GetList());

            // Same pattern for email packages, showing the "Goi" property as the text.
            ViewBag.ddlGoiEmail = new SelectList(goiEmails, "ID", "Goi", chienDichMail.GoiEmail != null ? chienDichMail.GoiEmail.ID : string.Empty);
        }

        #endregion

        #region Xử Lý Người Dùng Của ChienDich

        /// <summary>
        /// Builds the group filter for the user dialog; the empty key means all groups. It performs
        /// no permission check.
        /// </summary>
        public ActionResult _DialogUser()
        {
            Dictionary<string, string> dics = new Dictionary<string, string>();
            dics[""] = "[-- Tất cả --]";
            // Dictionary.Add throws when a group code repeats a key already present, including the
            // empty key used for "all".
            _nhomUserServices.GetListGroup().ForEach(d => dics.Add(d.maNhomUser, d.tenNhomUser));

            ViewBag.listNhomUser = new SelectList(dics, "key", "value");
            return PartialView();
        }

        /// <summary>
        /// Permission failures come back as JSON strings rather than views, because the caller is
        /// the grid's data request.
        /// </summary>
        public JsonResult LoadGridUser(GridSettings grid, string maNhom, string chuoiIdUserDaChon)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!permisson.HasValue) return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!permisson.Value) return Json("Access denied", JsonRequestBehavior.AllowGet);
            string[] arrIdUser = chuoiIdUserDaChon.Split(',');
            // Splits the comma-separated selected ids and turns empty entries into 0, so "5,,7"
            // gives [5,0,7] and "" gives [0]; non-numeric text throws.
            int[] idUserDaChon = arrIdUser.Select(item => int.Parse(string.IsNullOrEmpty(item) ? "0" : item)).ToArray();

            // The service filters users by group code and the already-selected ids.
            IQueryable<Users> data = _userServices.GetListUser(maNhom, idUserDaChon);

            // Applies the grid settings to the query before the projection below.
            data = JqGrid.SetupGrid(grid, data);
            // Projects only UserId, UserName, hoTen and Email, then pages the result by the grid's
            // PageIndex and PageSize into jqGrid format.
            return Json(data.Select(d => new { d.UserId, d.UserName, d.hoTen, d.Email }).ToJqGridData(grid.PageIndex, grid.PageSize), JsonRequestBehavior.AllowGet);
        }

        #endregion
    }
}
