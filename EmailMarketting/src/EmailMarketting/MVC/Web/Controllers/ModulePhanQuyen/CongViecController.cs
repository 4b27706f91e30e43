/*
 * Serves the pages that list, show, create, edit and delete HT_CongViec records together with
 * their links to HT_VuViec entries. Each action first calls GetPermission with the fixed code
 * DSCONGVIEC and an action code, then returns the LogOn view on null or AccessDenied on false.
 * Reads and writes go through ICongViecServices, while IVuViecServices only supplies the HT_VuViec
 * combo list. Data reaches the views through ViewBag. The Create and Edit posts call SaveChange
 * after their inserts and deletes, then redirect to the Edit page of the record.
 */
using System;
using System.Web.Mvc;
using System.Collections.Generic;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using System.Linq;

namespace EmailMarketting.MVC.Web.Controllers.ModulePhanQuyen
{
    public class CongViecController : BaseController
    {
        /// <summary>
        /// Feature code passed as the first argument of every GetPermission call in this
        /// controller.
        /// </summary>
        private const string maCongViecHT = "DSCONGVIEC";
        private ICongViecServices _services;
        private IVuViecServices _vuViecServiecs;
        /// <summary>
        /// Three-state result of the last permission check, overwritten by each action: null sends
        /// LogOn, false sends AccessDenied and true lets the action run.
        /// </summary>
        private bool? permisson;
        #region ThietLapDauTrang
        /// <summary>
        /// Lets the controller be built without arguments by wiring the concrete CongViecServices
        /// and VuViecServices; the second constructor accepts any implementations of the two
        /// interfaces.
        /// </summary>
        public CongViecController()
            : this(new CongViecServices(), new VuViecServices())
        {

        }
        public CongViecController(ICongViecServices services,
            IVuViecServices vuViecServices)
        {
            _services = services;
            _vuViecServiecs = vuViecServices;
        }
        #endregion
        #region Display Page
        /// <summary>
        /// Here id is a page number and search an optional filter shared by the count and the list
        /// query.
        /// </summary>
        public ActionResult Index(int? id, string search)
        {
            permisson = GetPermission(maCongViecHT, "001");

            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");

            var pageIndex = id ?? 0;
            // A null id and 0 both become page 1, so id null gives 1 and id 3 stays 3.
            pageIndex = (pageIndex == 0) ? 1 : pageIndex;

            // Counted with the same search as the list so the pager's page count matches the rows
            // shown.
            int totalRecords = _services.GetTotalCongViec(search);

            // Suffix added to paging links so the filter survives a page change; search "abc"
            // gives "?search=abc", and no search gives an empty suffix.
            string pkQUeryStringHasSearch = "";
            if (!string.IsNullOrEmpty(search))
                pkQUeryStringHasSearch = "?search=" + search;
            PagingController("/CongViec/Index/", totalRecords, pageIndex,
                    pkQUeryStringHasSearch);

            List<HT_CongViec> listCongViec = new List<HT_CongViec>();

            #region Lazy Loading
            // When nothing matches, the list query is skipped and the view gets an empty list.
            if (totalRecords > 0)
            {
                // The start and offset window is read only after PagingController has run with
                // this total and page index.
                listCongViec = _services.GetListCongViec(start, offset, search);
            }
            #endregion

            ViewBag.congViecs = listCongViec;
            ViewBag.SiteMap = "Danh sách công việc";
            return View();
        }
        #endregion

        #region Detial
        public ActionResult Details(string id)
        {
            permisson = GetPermission(maCongViecHT, "005");

            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");

            HT_CongViec congViec = _services.getCongViecById(id);
            List<HT_VuViec> vuViecCuaCongViec = _services.GetVuViecCuaCongViec(id);

            // Preselects the record's parent maCha in the parent combo.
            LoadCongViecToCombo(congViec.maCha);

            ViewBag.vuViecCuaCongViecs = vuViecCuaCongViec;
            ViewBag.congViec = congViec;
            return View();
        }
        #endregion
        #region Create
        public ActionResult Create()
        {
            permisson = GetPermission(maCongViecHT, "002");

            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");

            // A blank record and an empty link list let the same view render with no data.
            HT_CongViec congViec = new HT_CongViec();

            LoadCongViecToCombo("");

            ViewBag.vuViecs = _vuViecServiecs.GetListToCombo();
            ViewBag.msg = "";

            List<HT_VuViec> vuViecCuaCongViec = new List<HT_VuViec>();
      
            ViewBag.vuViecCuaCongViecs = vuViecCuaCongViec;
            ViewBag.congViec = congViec;
            return View();
        }
        /// <summary>
        /// Builds the parent SelectList from every record and puts a "[Chọn]" entry with an empty
        /// key at index 0, so choosing it posts an empty maCha; selected marks the initial choice.
        /// </summary>
        void LoadCongViecToCombo(string selected)
        {
            var congViecs = _services.GetListCongViecToCombo();
            congViecs.Insert(0, new HT_CongViec() { maCongViec = "", tenCongViec = "[Chọn]" });
            ViewBag.congViecs = new SelectList(congViecs, "maCongViec", "tenCongViec", selected);
        }

        [HttpPost]
        public ActionResult Create(string[] maVuViec, bool chkOnMenu, FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");

            List<HT_VuViecCuaCongViec> vuViecCuaCongViec = new List<HT_VuViecCuaCongViec>();
            HT_CongViec congViec = new HT_CongViec();
            try
            {
                congViec.maCongViec = collection.Get("maCongViec");
                congViec.tenCongViec = collection.Get("tenCongViec");
                congViec.tenController = collection.Get("tenController");
                congViec.tenAction = collection.Get("tenAction");
                congViec.onMenu = chkOnMenu;
                // An empty maCha leaves the property at its default, so the new record has no
                // parent.
                if (!string.IsNullOrEmpty(collection.Get("maCha")))
                    congViec.maCha = collection.Get("maCha");
                // A blank doUuTien gives 0, and "5" gives 5; text that Convert.ToInt16 cannot
                // parse throws and ends in the Error view.
                congViec.doUuTien = string.IsNullOrEmpty(collection.Get("doUuTien")) ? 0 : Convert.ToInt16(collection.Get("doUuTien"));
                congViec.ghiChu = collection.Get("ghiChu");


                // A true result re-renders the form with the entered values and the message, and
                // nothing is inserted.
                var kq = _services.CheckCongViec(congViec);
                if (kq == true)
                {
                    ViewBag.msg = "Mã công việc đã tồn tại rồi";
                    LoadCongViecToCombo(congViec.maCha);
                    ViewBag.vuViecs = _vuViecServiecs.GetListToCombo();
                    ViewBag.congViec = congViec;
                    return View(congViec);
                }
                else
                {
                    if (maVuViec != null)
                    {
                        // One link row per checked id, each carrying the new record's maCongViec.
                        for (int i = 0; i < maVuViec.Length; i++)
                        {
                            HT_VuViecCuaCongViec temp = new HT_VuViecCuaCongViec();
                            temp.maCongViec = congViec.maCongViec;
                            temp.maVuViec = maVuViec[i];
                            vuViecCuaCongViec.Add(temp);

                        }
                    }

                    // Both inserts come before the single SaveChange call, so the record and its
                    // links are saved together.
                    _services.Insert(congViec);
                    if (vuViecCuaCongViec.Count() > 0)
                    {
                        _services.InsertVuViecCuaCongViec(vuViecCuaCongViec); ;
                    }
                    _services.SaveChange();
                    return RedirectToAction("Edit", new { id = congViec.maCongViec });

                }
            }
            catch (Exception ex)
            {
                // Any exception in the block shows the Error view with the exception message.
                ViewBag.Message = ex.Message;
                return View("Error");
            }

        }
        #endregion

        #region Edit
        /// <summary>
        /// Same data as Details, plus the full HT_VuViec list so the links can be changed.
        /// </summary>
        public ActionResult Edit(string id)
        {
            permisson = GetPermission(maCongViecHT, "002");

            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");

            HT_CongViec congViec = _services.getCongViecById(id);
            List<HT_VuViec> vuViecCuaCongViec = _services.GetVuViecCuaCongViec(id);

            LoadCongViecToCombo(congViec.maCha);

            ViewBag.vuViecCuaCongViecs = vuViecCuaCongViec;
            ViewBag.vuViecs = _vuViecServiecs.GetListToCombo();
            ViewBag.congViec = congViec;
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Edit(string id, string[] maVuViec, bool chkOnMenu, FormCollection collection)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");
            List<HT_VuViecCuaCongViec> vuViecCuaCongViec = new List<HT_VuViecCuaCongViec>();
            // The key comes from id, not from the form, so maCongViec cannot change here.
            HT_CongViec congViec = _services.getCongViecById(id);
            try
            {
                congViec.tenCongViec = collection.Get("tenCongViec");
                congViec.tenController = collection.Get("tenController");
                congViec.tenAction = collection.Get("tenAction");
                congViec.onMenu = chkOnMenu;
                // Unlike Create, an empty maCha sets the parent to null, so a parent can be
                // cleared.
                if (!string.IsNullOrEmpty(collection.Get("maCha")))
                    congViec.maCha = collection.Get("maCha");
                else
                    congViec.maCha = null;
                congViec.doUuTien = string.IsNullOrEmpty(collection.Get("doUuTien")) ? 0 : Convert.ToInt16(collection.Get("doUuTien"));
                congViec.ghiChu = collection.Get("ghiChu");

                // Removes all existing links before the checked set is added, so the links are
                // replaced. If nothing is checked, the record ends with no links after SaveChange.
                _services.DeleteVuViecCuaCongViec(congViec.maCongViec);

                if (maVuViec != null)
                {
                    for (int i = 0; i < maVuViec.Length; i++)
                    {
                        HT_VuViecCuaCongViec temp = new HT_VuViecCuaCongViec();
                        temp.maCongViec = congViec.maCongViec;
                        temp.maVuViec = maVuViec[i];
                        vuViecCuaCongViec.Add(temp);

                    }
                }
                if (vuViecCuaCongViec.Count() > 0)
                {
                    _services.InsertVuViecCuaCongViec(vuViecCuaCongViec); ;
                }
                _services.SaveChange();
                return RedirectToAction("Edit", new { id = congViec.maCongViec });
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }

        }
        #endregion
        #region Delete
        /// <summary>
        /// chk holds the ids of the checked rows.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(string[] chk)
        {
            permisson = GetPermission(maCongViecHT, "004");

            if (permisson == null)
                return View("LogOn");
            else
                if (!(bool)permisson)
                    return View("AccessDenied");
            try
            {
                // Each id is loaded, deleted and saved on its own. If a later id throws, the
                // earlier deletes stay saved and the Error view is shown.
                for (int i = 0; i < chk.Length; i++)
                {
                    HT_CongViec congViec = _services.getCongViecById(chk[i]);

                    _services.DeleteCongViec(congViec);
                    _services.SaveChange();
                }

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
        }
        #endregion
    }
}
