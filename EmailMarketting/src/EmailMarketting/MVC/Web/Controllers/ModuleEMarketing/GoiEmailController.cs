/*
 * Serves list, create, edit and delete pages for email package records, with each action first
 * asking GetPermission about the "GoiEmail" function using its own code ("001" list, "002" create,
 * "003" edit, "004" delete). A null answer returns the LogOn view and false returns AccessDenied.
 * Data access goes through an injected IGoiEmailServices, and the parameterless constructor
 * supplies GoiEmailServices. The create and edit posts fill the shared goiEmail field through
 * Built2Save before passing it to Insert or Update.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using log4net;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
namespace EmailMarketting.MVC.Web.Controllers.ModuleEMarketing
{
	public class GoiEmailController : BaseController
	{
		// GET: /GoiEmail/
		private const string maCongViecHT = "GoiEmail";
		/// <summary>
		/// Holds the string returned by Insert, Update or Remove, where null or empty means success
		/// and any other text is shown as the error.
		/// </summary>
		private string hasValue;
		private GoiEmail goiEmail;
		private bool? permisson = null;

		public GoiEmailController ():this(new GoiEmailServices())
		{
		}
		private IGoiEmailServices _services = null;

		public GoiEmailController(IGoiEmailServices services)
		{
			_services = services;
		}
		#region ActionResult

		public ActionResult Index (int? id)
		{
			permisson = GetPermission (maCongViecHT, "001");
			if (permisson == null)
				return View("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {
			// parameters to be paged.
			int PageCurrent = id ?? 0;
			// Pages start at 1, so a missing id and an id of 0 both show page 1.
			PageCurrent = (PageCurrent == 0 ? 1 : PageCurrent);

			int total = _services.GetTotalRecord ();
			PagingController ("/GoiEmail/Index/" ,total, PageCurrent, "");
				
			List<GoiEmail> list = new List<GoiEmail> ();
			// With no records, GetList is skipped and the view gets an empty list rather than
			// null.
			if (total > 0) {
				// get list to be paged
				list = _services.GetList (start, offset);
				}
				ViewBag.goiEmails = list;
				ViewBag.SiteMap = "Danh mục gói email";
				return View ();
			}


		}
		public ActionResult Create ()
		{
			permisson = GetPermission (maCongViecHT, "002");
			if (permisson == null)
				return View ("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {
			goiEmail = new GoiEmail ();
			ViewBag.goiEmail = goiEmail;
			ViewBag.SiteMap = "Danh mục gói email";
			return View ();
			}


		}

		/// <summary>
		/// Rebuilds goiEmail from the posted form, so later service calls use the record made here.
		/// </summary>
		private void Built2Save (FormCollection coll, bool isCreate)
		{
			goiEmail = new GoiEmail ();
			// A create gets a fresh key from GetPrimaryKeyValue, while an edit keeps the posted ID
			// so Update targets the existing record.
			if (isCreate)
				goiEmail.ID = ValneTec.MVC.DravoZa.Data.Common.GenerateUtil.GetPrimaryKeyValue ("");
			else
				goiEmail.ID = coll ["ID"];
					goiEmail.Goi = coll["goi"];
				// Parse throws on a missing or non-numeric field, and the caller's catch then
				// shows the exception on the Error view.
				goiEmail.ChiPhiKhoiTao = Double.Parse(coll["chiPhiKhoiTao"]);
				goiEmail.ChiPhiHieuQua = Double.Parse(coll["chiPhiHieuQua"]);
				goiEmail.ChiPhiChuaVAT = Double.Parse(coll["chiPhiChuaVAT"]);
				goiEmail.SoLuongEmailDuocMo = Double.Parse(coll["soLuongEmailDuocMo"]);
				goiEmail.ThoiGian = Int32.Parse(coll["thoiGian"]);
															}

		[HttpPost]
		public ActionResult Create (FormCollection coll)
		{
			permisson = GetPermission (maCongViecHT, "002");
			if (permisson == null)
				return View ("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {
			try {
				Built2Save (coll, true);
				// add new
				hasValue = _services.Insert (goiEmail);
				// On success the browser is sent to the Edit page of the new record's ID with kp =
				// 1.
				if (string.IsNullOrEmpty (hasValue))
							return RedirectToAction ("Edit", new{id = goiEmail.ID, kp = 1});	
				ViewBag.error = hasValue;

				return View ("Error");
			} catch (Exception ex) {
				ViewBag.error = ex.ToString ();

				return View ("Error");
			}
			}

		}

		public ActionResult Edit (string id)
		{
			permisson = GetPermission (maCongViecHT, "003");
			if (permisson == null)
				return View ("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {
				// Loads the record for the id in the route so the form opens with its current
				// values.
				goiEmail = _services.GetGoiEmail (id);
							ViewBag.goiEmail = goiEmail;
				ViewBag.SiteMap = "Danh mục gói email";
				return View ();
			}


		}

		[HttpPost]
		public ActionResult Edit (FormCollection coll)
		{
			permisson = GetPermission (maCongViecHT, "003");
			if (permisson == null)
				return View ("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {
			try {
				Built2Save (coll, false);
							hasValue = _services.Update (goiEmail);
				if (string.IsNullOrEmpty (hasValue))
							return RedirectToAction ("Edit", new{id = goiEmail.ID, kp = 1});	
				ViewBag.error = hasValue;

				return View ("Error");
			} catch (Exception ex) {
				ViewBag.error = ex.ToString ();

				return View ("Error");
			}
			}
		}

		[AcceptVerbs(HttpVerbs.Post)]
		public ActionResult Delete (string[] chk)
		{
			permisson = GetPermission (maCongViecHT, "004");
			if (permisson == null)
				return View ("LogOn");
			else if (permisson == false)
				return View ("AccessDenied");
			else {

			// chk holds the IDs of the rows ticked on the list page, and success returns to Index
			// with kp = 1.
			hasValue = _services.Remove (chk);
			if (string.IsNullOrEmpty (hasValue))
				return RedirectToAction ("Index", new{kp = 1});
			ViewBag.Message = hasValue;
			return View ("Error");
			}

		}
		#endregion
	}
}
