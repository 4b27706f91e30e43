/*
 * Serves an email-marketing site's campaign report pages and the jqGrid JSON feeds behind them.
 * Each guarded action first calls GetPermission with right "001" under the job code in
 * maCongViecHT. A null result leads to the LogOn view or a "Session timeout" JSON message, and
 * false leads to AccessDenied or "Access denied". Page actions fill ViewBag drop-downs from the
 * services. Grid actions take a service query, apply the posted GridSettings through
 * JqGrid.SetupGrid, then cut one page with ToJqGridData.
 */
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Web.Helper.jqGrid;
using EmailMarketting.MVC.Web.Models.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace EmailMarketting.MVC.Web.Controllers.ModuleBaoCao
{
    public class BaoCaoController : BaseController
    {
        private const string maCongViecHT = "BCCD";
        /// <summary>
        /// Holds the latest permission check; each guarded action overwrites it before reading it,
        /// so no value carries over between actions.
        /// </summary>
        private bool? permisson = null;
        /// <summary>
        /// Chains to the injecting constructor with concrete services, so a controller built
        /// without arguments still gets all three dependencies.
        /// </summary>
        public BaoCaoController()
            : this(new ChienDichMailServices(), new SendEmailServices(), new LyLichEmailServices())
        {
        }

        private readonly IChienDichMailServices _chienDichServices = null;
        private readonly ISendEmailServices _sendEmailServices = null;
        private readonly ILyLichEmailServices _lyLichEmailServices = null;
        public BaoCaoController(IChienDichMailServices chienDichServices, ISendEmailServices sendEmailServices, ILyLichEmailServices lyLichEmailServices)
        {
            _chienDichServices = chienDichServices;
            _sendEmailServices = sendEmailServices;
            _lyLichEmailServices = lyLichEmailServices;
        }

        public ActionResult Index()
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");
            var dicsChienDich = new Dictionary<string, string>();
            // The empty key gives a placeholder option with an empty value; Dictionary.Add throws
            // ArgumentException if a later key repeats it.
            dicsChienDich.Add("", "[-- Chọn chiến dịch --]");
            // Only campaigns returned for the logged-in user's UserId are listed, keyed by
            // campaign ID with the campaign name as the display text.
            _chienDichServices.GetList(GetUser().UserId).ForEach(d => dicsChienDich.Add(d.ID, d.TenChienDich));
            ViewBag.listChienDichMail = new SelectList(dicsChienDich, "key", "value");
            return View();
        }
        public ActionResult ThongKeChienDichChitTiet()
        {
            return View();
        }
        public ActionResult ThongKeEmailMo(string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return View("LogOn");
            if (!permisson.Value) return View("AccessDenied");
            var dicsNhomEmail = new Dictionary<string, string>();
            dicsNhomEmail.Add("", "[-- Tất cả --]");
            // Group names come from the same query the opened-email grid uses, called with an
            // empty group name; trimming before Distinct makes "A " and "A" one option, so Add
            // below sees no repeats among them.
            List<string> lst = _lyLichEmailServices.ThongKeEmailMo(idChienDich, "").Select(d => d.tenNhom.Trim()).Distinct().ToList();
            lst.ForEach(d => dicsNhomEmail.Add(d, d));
            ViewBag.listNhomEmail = new SelectList(dicsNhomEmail, "Key", "Value");
            return View();
        }
        public ActionResult ThongKeLinkMo()
        {
            return View();
        }
        public ActionResult ThongKeEmailTheoNhomEmail()
        {
            return View();
        }

        #region Method

        public JsonResult JGetThongTinChienDichEmail(string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            // Unlike the grid actions, these Json calls don't pass AllowGet, so MVC refuses them
            // on GET requests and this action answers only POSTs.
            if (permisson == null) return Json("Session timeout");
            if (!permisson.Value) return Json("Access denied");
            // With a null or empty id the service is not called and a newly constructed
            // ChienDichMail is serialized instead.
            ChienDichMail rs = new ChienDichMail();
            if (!string.IsNullOrEmpty(idChienDich))
                rs = _chienDichServices.GetChienDich(idChienDich);
            return Json(rs);
        }
        public JsonResult ThongKeChienDichChiTiet(GridSettings grid, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!permisson.Value) return Json("Access denied", JsonRequestBehavior.AllowGet);
            // Keeps only rows with soLanGui above zero, and this filter runs before the grid
            // settings and paging are applied.
            var query = _sendEmailServices.GetList(idChienDich).Where(d => d.soLanGui > 0);
            query = JqGrid.SetupGrid(grid, query);
            // PageIndex and PageSize pick the page; for example, index 2 with size 20 asks for the
            // second block of 20 rows.
            var data = query.ToJqGridData(grid.PageIndex, grid.PageSize);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        public JsonResult JThongKeEmailMo(GridSettings grid, string idChienDich, string tenNhom)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!permisson.Value) return Json("Access denied", JsonRequestBehavior.AllowGet);
            // tenNhom is passed as given; the drop-down built in ThongKeEmailMo sends an empty
            // value for its "all" choice.
            var query = _lyLichEmailServices.ThongKeEmailMo(idChienDich, tenNhom);
            query = JqGrid.SetupGrid(grid, query);
            var data = query.ToJqGridData(grid.PageIndex, grid.PageSize);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        public JsonResult JThongKeLinkMo(GridSettings grid, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!permisson.Value) return Json("Access denied", JsonRequestBehavior.AllowGet);
            // Same guard, grid setup and paging as the other feeds, applied to the opened-link
            // query for the campaign.
            var query = _lyLichEmailServices.ThongKeLinkMo(idChienDich);
            query = JqGrid.SetupGrid(grid, query);
            var data = query.ToJqGridData(grid.PageIndex, grid.PageSize);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        public JsonResult JThongKeEmailTheoNhomEmail(GridSettings grid, string idChienDich)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null) return Json("Session timeout", JsonRequestBehavior.AllowGet);
            if (!permisson.Value) return Json("Access denied", JsonRequestBehavior.AllowGet);
            // Same pipeline again, fed by the per-group statistics query for the campaign.
            var query = _lyLichEmailServices.ThongKeNhomEmail(idChienDich);
            query = JqGrid.SetupGrid(grid, query);
            var data = query.ToJqGridData(grid.PageIndex, grid.PageSize);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
