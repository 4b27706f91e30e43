/*
 * Lets a signed-in user with the right permission grant and revoke a user group's access to a tree
 * of functions and the actions under each one. Index renders that tree for one group. CapNhatQuyen
 * stores the submitted actions for one function. For a first grant it also walks up the parent
 * chain and adds a row to each ancestor that lacks one. Delete removes a function's rows and then
 * walks up, removing ancestors that no longer have a granted child. The actions pass their working
 * data to the private helpers through instance fields, so each action fills congViec_VuViec before
 * it calls a helper.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using System.Collections.Generic;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using ValneTec.Mvc.Web.Helper;


namespace EmailMarketting.MVC.Web.Controllers.ModulePhanQuyen
{
    public class PhanQuyenController : BaseController
    {

        /// <summary>
        /// Function code passed to every GetPermission call; each action passes its own second
        /// argument.
        /// </summary>
        public const string maCongViecHT = "CapQuyenTruyCap";
        private IPhanQuyenServices _services;
        private ICongViecServices _congViecServices;
        private IVuViecServices _vuViecServiecs;
        private IGroupUserServices _nhomUserServiecs;
        /// <summary>
        /// Holds the function and group being edited, read by the helpers; SaveCongViecParent
        /// overwrites it while climbing.
        /// </summary>
        private HT_CongViecVaVuViec congViec_VuViec;
        /// <summary>
        /// Null leads to the login or timeout branch, false to the denied branch.
        /// </summary>
        private bool? permisson;

        /// <summary>
        /// Builds the concrete services; the other constructor takes them as arguments so they can
        /// be swapped.
        /// </summary>
        public PhanQuyenController()
            : this(new PhanQuyenServices(), new CongViecServices(), new VuViecServices(), new GroupUserServices())
        {

        }

        /// <summary>
        /// Working state written by the actions and reused by the helpers.
        /// </summary>
        StringBuilder buildTree = null;
        List<QuyenTruyCap> congViecs = null;
        List<HT_CongViecVaVuViec> congViec_VuViecs = null;

        public PhanQuyenController(IPhanQuyenServices services, ICongViecServices congViecServices, IVuViecServices vuViecServiecs, IGroupUserServices nhomUserServiecs)
        {
            _services = services;
            _congViecServices = congViecServices;
            _vuViecServiecs = vuViecServiecs;
            _nhomUserServiecs = nhomUserServiecs;

        }

        public ActionResult Index(string id, bool? chkTatCa)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null)
                return View("LogOn");
            if (permisson == false)
                return View("AccessDenied");
            try
            {
                
                // An absent or unchecked box shows only the group's granted functions; a checked
                // one shows every function.
                bool tatCa = chkTatCa ?? false;

                buildTree = new StringBuilder();
                // A null id makes id.ToString() throw, and the catch below renders the Error view.
                HT_NhomUser nhomUser = _nhomUserServiecs.getGroupById(id.ToString());
                if (!tatCa)
                {
                    congViecs = this._services.GetListCongViecForTree(id);
                    buildTree = TreeCongViecHelper.BuildTreeCongViecOfNhom(congViecs);
                }
                else
                {
                    List<HT_CongViec> listCongViec = _congViecServices.GetListCongViecToCombo();
                    buildTree = TreeCongViecHelper.BuildTreeCongViec(listCongViec);
                }
                ViewBag.congViecs = buildTree.ToString();
                ViewBag.chkTatCa = tatCa;
                ViewBag.nhomUser = nhomUser;
                ViewBag.SiteMap = "Cấp quyền truy cập.";
                return View();
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
        }


        /// <summary>
        /// Json without JsonRequestBehavior.AllowGet answers only non-GET requests successfully.
        /// </summary>
        public ActionResult GetVuViecCongViec(string maCongViec, string maNhomUser)
        {
            List<QuyenTrenCongViec> quyenCongViecs = _services.GetListQuyenTrenCongViec(maCongViec, maNhomUser);
            return Json(quyenCongViecs);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        [ValidateAntiForgeryToken]
        public ActionResult CapNhatQuyen(string maCongViec, string maNhomUser, string vuViecs)
        {
            // Returns JSON strings instead of views, matching the JSON result of this action.
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
                return Json("Session timeout");
            if (permisson == false)
                return Json("Access denied");
            string message =string.Empty;
            congViec_VuViec = new HT_CongViecVaVuViec();
            congViec_VuViec.maCongViec = maCongViec;
            congViec_VuViec.maNhomUser = maNhomUser;
            var checkCongViec = _services.CheckMaCongViec(congViec_VuViec);
            // For example "001,002," splits into "001", "002" and "". The helpers skip empty
            // entries, so a null or empty vuViecs inserts no rows.
            string[] arrVuViecs = (vuViecs ?? string.Empty).Split(',');
            if (checkCongViec) //Cập nhật quyền vì đã tồn tại thông tin trong csdl
            {
                message = CapNhatQuyenTruyCap(arrVuViecs);
            }
            else //Thêm mới công việc vì chưa tồn tại trong csdl
            {
                message = ThemCongViecTruyCap(arrVuViecs);
            }
            // An empty string means success; otherwise it carries the exception message.
            return Json(message);
        }

        /// <summary>
        /// Builds one row per non-empty action code from the function and group in congViec_VuViec,
        /// inserts and saves them, then adds the missing ancestors.
        /// </summary>
        private String ThemCongViecTruyCap(String[] arrVuViecs)
        {
            try
            {
                congViec_VuViecs = new List<HT_CongViecVaVuViec>();
                if (arrVuViecs != null)
                {
                    for (int i = 0; i < arrVuViecs.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(arrVuViecs[i]))
                        {
                            HT_CongViecVaVuViec temp = new HT_CongViecVaVuViec();
                            temp.maCongViec = congViec_VuViec.maCongViec;
                            temp.maNhomUser = congViec_VuViec.maNhomUser;
                            temp.maVuViec = arrVuViecs[i];
                            congViec_VuViecs.Add(temp);
                        }
                    }
                }
                _services.Insert(congViec_VuViecs);
                _services.SaveChange();
                // Only the insert path adds ancestors; CapNhatQuyenTruyCap does not call this.
                SaveCongViecParent(congViec_VuViec.maCongViec, congViec_VuViec.maNhomUser);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Replaces the function's rows: it deletes the existing ones, then inserts the submitted
        /// ones, with one SaveChange after both. An empty list leaves the function with no rows.
        /// </summary>
        private String CapNhatQuyenTruyCap(string[] arrVuViecs)
        {
            congViec_VuViecs = new List<HT_CongViecVaVuViec>();
            try
            {
                _services.DeleteCongViecNotRecursive(congViec_VuViec);
                if (arrVuViecs != null)
                {
                    for (int i = 0; i < arrVuViecs.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(arrVuViecs[i]))
                        {
                            HT_CongViecVaVuViec temp = new HT_CongViecVaVuViec();
                            temp.maCongViec = congViec_VuViec.maCongViec;
                            temp.maNhomUser = congViec_VuViec.maNhomUser;
                            temp.maVuViec = arrVuViecs[i];
                            congViec_VuViecs.Add(temp);
                        }
                    }
                }
                _services.Insert(congViec_VuViecs);
                _services.SaveChange();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            
        }

        /// <summary>
        /// Climbs from maCongViec toward the root. For each parent that has no row for the group,
        /// it inserts one with action "001" and recurses from that parent. It stops at the root or
        /// at the first parent already present. Example: C under B under A, none granted. Granting
        /// C inserts B, and recursing from B inserts A; recursing from A finds no parent and
        /// returns. Back in the caller's loop, the next pass finds the parent present and exits.
        /// </summary>
        private void SaveCongViecParent(String maCongViec, String maNhomUser)
        {
            bool loop = true;
            var congViec = _congViecServices.getCongViecById(maCongViec);
            while (loop)
            {
                if (congViec.maCha == null)
                {
                    loop = false;
                    return;
                }
                var checkCongViec = _services.CheckCongViecParent(congViec.maCha, maNhomUser);
                if (!checkCongViec)
                {
                    // Overwrites both shared fields, so callers must not rely on them after this
                    // call.
                    congViec_VuViecs = new List<HT_CongViecVaVuViec>();
                    congViec_VuViec = new HT_CongViecVaVuViec();
                    congViec_VuViec.maCongViec = congViec.maCha;
                    congViec_VuViec.maNhomUser = maNhomUser;
                    congViec_VuViec.maVuViec = "001";
                    congViec_VuViecs.Add(congViec_VuViec);
                    _services.Insert(congViec_VuViecs);
                    _services.SaveChange();
                    SaveCongViecParent(congViec.maCha, maNhomUser);
                }
                else
                {
                    loop = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Removes every row of the function for the group, prunes the ancestors left empty, then
        /// returns to Index with the same checkbox state.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(string maCongViec, string maNhom, bool chkTatCa)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (permisson == null)
                return View("LogOn");
            if (permisson == false)
                return View("AccessDenied");
            try
            {
                congViec_VuViec = new HT_CongViecVaVuViec();
                congViec_VuViec.maCongViec = maCongViec;
                congViec_VuViec.maNhomUser = maNhom;
                bool check = _services.CheckMaCongViec(congViec_VuViec);
                if (check)
                {
                    _services.DeleteCongViecVaCuViec(congViec_VuViec);
                    _services.SaveChange();
                    // The prune runs only when rows existed and were deleted.
                    DeleteParentNode(congViec_VuViec); //Xóa node cha
                }
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
            // congViec_VuViec was set inside the try, and a failure there has already returned the
            // Error view.
            return RedirectToAction("Index", new { id = congViec_VuViec.maNhomUser, chkTatCa = chkTatCa });
        }

        /// <summary>
        /// Reloads the group's granted functions. If none of them share the removed function's
        /// parent, it deletes that parent's rows and repeats from the parent. Example: A with
        /// children B and C, all granted. Deleting B keeps A because C remains. Deleting C then
        /// removes A and checks A's parent.
        /// </summary>
        private void DeleteParentNode(HT_CongViecVaVuViec vuViec)
        {
            congViecs = this._services.GetListCongViecForTree(vuViec.maNhomUser);
            HT_CongViec congViec = _congViecServices.getCongViecById(vuViec.maCongViec);
            // A null or empty parent marks the root, where pruning stops.
            if (!String.IsNullOrEmpty(congViec.maCha))
            {
                // Entries with no parent count as non-matching, which avoids calling Equals on
                // null.
                IEnumerable<QuyenTruyCap> quyenTruyCaps = congViecs.Where(d => d.maCha == null ? false : d.maCha.Equals(congViec.maCha));
                if (quyenTruyCaps.Count() == 0)
                {
                    HT_CongViecVaVuViec temp = new HT_CongViecVaVuViec();
                    temp.maCongViec = congViec.maCha;
                    temp.maNhomUser = vuViec.maNhomUser;
                    _services.DeleteCongViecNotRecursive(temp);
                    _services.SaveChange();
                    DeleteParentNode(temp);
                }
            }
        }
    }
}
