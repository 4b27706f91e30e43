/*
 * Manages mail accounts (email, host, port, display name and password) that belong to a mail
 * campaign, with actions to list, create, edit and delete them and a JSON feed for a jqGrid.
 * Nearly every action first calls GetPermission with the constant job key and its own action code.
 * A null result shows the LogOn view and false shows AccessDenied. Both POST actions build the
 * entity in Built2Save, which leaves it in the taiKhoanMail field for the caller to pass to Insert
 * or Update. Service calls return a null or empty string on success and a message otherwise, and
 * that message goes to the Error view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Web.Models.Grid;
using EmailMarketting.MVC.Web.Helper.jqGrid;

namespace EmailMarketting.MVC.Web.Controllers.ModuleEMarketing
{
    public class TaiKhoanMailController : BaseController
    {
        /// <summary>
        /// Job key sent to GetPermission by each action. The list and grid actions pair it with
        /// "001", Create with "002", Edit with "003" and Delete with "004".
        /// </summary>
        private const string maCongViecHT = "TaiKhoanMail";
        /// <summary>
        /// Holds the message last returned by a service call; null or empty means the call
        /// succeeded.
        /// </summary>
        private string hasValue;
        /// <summary>
        /// Set by Create, Edit and Built2Save, then read by the POST actions after Built2Save
        /// returns.
        /// </summary>
        private TaiKhoanMail taiKhoanMail;
        /// <summary>
        /// Nullable so that a missing session (null) can be told apart from a denied right (false).
        /// </summary>
        private bool? permisson = null;

        // GET: /TaiKhoanMail/
        /// <summary>
        /// Khởi tạo controller 
        /// </summary>
        public TaiKhoanMailController() : this(new TaiKhoanMailServices()) { }

        private ITaiKhoanMailServices _services = null;

        public TaiKhoanMailController(ITaiKhoanMailServices services)
        {
            _services = services;
        }

        /// <summary>
        /// Danh sách tài khoản mail
        /// </summary>
        /// <param name="id">tham số phân trang</param>
        /// <param name="idChienDich">Mã chiến dịch</param>
        public ActionResult Index(int? id, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            // A null or zero id both map to page 1; any other value, such as 3, is used as is.
            var page = (id ?? 0) == 0 ? 1 : (id ?? 0);
            var count = _services.GetTotalReocord(idChienDich);
            PagingController("/TaiKhoanMail/Index/", count, page, "");
            List<TaiKhoanMail> lstTaiKhoan = new List<TaiKhoanMail>();
            // When the campaign has no accounts, GetList is skipped and the view gets an empty
            // list.
            if (count > 0)
            { lstTaiKhoan = _services.GetList(idChienDich, start, offset); }
            ViewBag.taiKhoanMails = lstTaiKhoan;

            ViewBag.idChienDich = idChienDich;
            ViewBag.SiteMap = "Danh mục tài khoản mail";
            return View();
        }

        /// <summary>
        /// Tạo mới tài khoản mail
        /// </summary>
        public ActionResult Create(string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            taiKhoanMail = new TaiKhoanMail();
            taiKhoanMail.NgayTao = DateTime.Now;
            // Only the campaign ID is filled in, so the form can carry which campaign the new
            // account belongs to.
            taiKhoanMail.ChienDichMail = new ChienDichMail { ID = idChienDich };
            ViewBag.taiKhoanMail = taiKhoanMail;
            ViewBag.SiteMap = "Danh mục tài khoản mail";
            return View();
        }

        /// <summary>
        /// On create, the account gets a new generated ID and creation time, and the password is
        /// taken untrimmed. On edit, the stored record is loaded first so that unposted fields keep
        /// their values.
        /// </summary>
        private void Built2Save(FormCollection coll, bool isCreate)
        {
            taiKhoanMail = new TaiKhoanMail();
            if (isCreate)
            {
                taiKhoanMail.ID = ValneTec.MVC.DravoZa.Data.Common.GenerateUtil.GetPrimaryKeyValue("");
                taiKhoanMail.MatKhau = coll.Get("matKhau");
                taiKhoanMail.NgayTao = DateTime.Now;
            }
            else
            {
                taiKhoanMail.ID = coll.Get("ID");
                taiKhoanMail = _services.GetDetail(taiKhoanMail.ID);
                // The password is replaced only when an "isChange" field is posted. Without it,
                // the stored password stays as it is.
                var isChange = coll.Get("isChange") == null ? 0 : 1;
                if (isChange == 1)
                    taiKhoanMail.MatKhau = coll.Get("matKhau").Trim();
            }
            // These fields are overwritten in both modes. A missing field makes Trim throw, and
            // non-numeric port text makes int.Parse throw. The callers' catch blocks turn either
            // case into the Error view.
            taiKhoanMail.Email = coll.Get("email").Trim();
            taiKhoanMail.Host = coll.Get("host").Trim();
            taiKhoanMail.Port = int.Parse(coll.Get("port").Trim());
            taiKhoanMail.ChienDichMail = new ChienDichMail { ID = coll.Get("idChienDich") };
            taiKhoanMail.HoTen = coll.Get("tenHienThi").Trim();
        }

        /// <summary>
        /// Tạo mới tài khoản mail
        /// </summary>
        [HttpPost]
        public ActionResult Create(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            try
            {

                Built2Save(coll, true);
                hasValue = _services.Insert(taiKhoanMail);
                // On success, the action redirects to Edit for the new ID with tinhTrang = 1.
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { id = taiKhoanMail.ID, tinhTrang = 1 });
                else
                {
                    ViewBag.error = hasValue;
                    return View("Error");
                }

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is passed to the Error view.
                ViewBag.error = ex.ToString();
                return View("Error");
            }
        }



        /// <summary>
        /// Sửa tài khoản mail
        /// </summary>
        public ActionResult Edit(string id)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            taiKhoanMail = _services.GetDetail(id);
            ViewBag.taiKhoanMail = taiKhoanMail;
            ViewBag.SiteMap = "Danh mục tài khoản mail";
            return View();
        }

        /// <summary>
        /// Cập nhật tài khoản mail
        /// </summary>
        [HttpPost]
        public ActionResult Edit(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            try
            {

                Built2Save(coll, false);
                // Update receives the record loaded by GetDetail with the posted changes applied.
                hasValue = _services.Update(taiKhoanMail);
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { id = taiKhoanMail.ID, tinhTrang = 1 });
                else
                {
                    ViewBag.error = hasValue;
                    return View("Error");
                }
            }
            catch (Exception ex)
            {
                ViewBag.error = ex.ToString();
                return View("Error");
            }


        }

        /// <summary>
        /// Xoá tài khoản mail
        /// </summary>
        /// <param name="chk">Tham số xoá</param>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(string[] chk, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (!(permisson.HasValue))
            {
                return View("LogOn");
            }
            if (!(permisson.Value))
            {
                return View("AccessDenied");
            }
            // chk holds the IDs of the checked rows. Unlike the other POST actions, this call has
            // no try block around it.
            hasValue = _services.Remove(chk);
            if (string.IsNullOrEmpty(hasValue))
            {
                // After a delete, the list reopens at page 1 of the same campaign.
                return RedirectToAction("Index", new { id = 1, idChienDich = idChienDich });
            }
            else
            {
                // The message goes into ViewBag.Message here, while the other actions use
                // ViewBag.error.
                ViewBag.Message = hasValue;
                return View("Error");
            }
        }
        /// <summary>
        /// Returns the dialog partial view with no permission check and no model.
        /// </summary>
        public ActionResult DialogTaiKhoanMail()
        {
            return PartialView("_DialogTaiKhoanMail");
        }

        public JsonResult LoadGrid(GridSettings grid, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            // This is a JSON action, so failures come back as plain JSON strings rather than
            // views.
            if (!(permisson.HasValue))
                return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!(permisson.Value))
                return Json("Access denied", JsonRequestBehavior.AllowGet);
            // Get the data as IQueryable
            var data = _services.LoadGridTaiKhoanMail(idChienDich);

            // Here you setup the data on the gridsettings; search, page, sort
            data = JqGrid.SetupGrid(grid, data);
            // SetupGrid applies the grid's search, sort and paging to the service data. The result
            // is then converted to jqGrid format for the requested page index and page size.
            return Json(data.ToJqGridData(grid.PageIndex, grid.PageSize), JsonRequestBehavior.AllowGet);
        }
    }
}
