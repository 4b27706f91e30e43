/*
 * Gives MVC controllers shared behaviour: the working month and year, the logged-on user from
 * session, permission checks against task lists fetched per user through IVuViecServices, paging
 * state, and a redirect to log-on on null-reference errors. The constructor runs first and seeds
 * ViewBag, and ThangLamViec and NamLamViec later read those values back. SetVuViec and the
 * GetPermission overloads without userId store the fetched list in ViewBag.vuViecAccess. IsAccess
 * reads that list back through ViewData, which is the same dictionary. PagingController sets start
 * and offset, which the calling action reads after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;

using ValneTec.MVC.DravoZa.Web.Helper;

namespace EmailMarketting.MVC.Web.Controllers
{
    public abstract class BaseController : Controller
    {
        private string appPath;

        public DateTime tuNgay = DateTime.Now;
        public DateTime denNgay = DateTime.Now;

        /// <summary>
        /// Set by PagingController. start is the zero-based index of the page's first row and
        /// offset is the page size, so page 3 at 20 per page gives start 40 and offset 20.
        /// </summary>
        public int start,
                   offset;


        private IVuViecServices _services;

        public BaseController(IVuViecServices services)
        {
            _services = services;

            // Only namLamViec is tested. When it is present, thangLamViec is copied from session
            // without its own null check.
            if (System.Web.HttpContext.Current.Session["namLamViec"] == null)
            {
                this.ViewBag.thangLamViec = DateTime.Now.Month;
                this.ViewBag.namLamViec = DateTime.Now.Year;
            }
            else
            {
                this.ViewBag.thangLamViec = System.Web.HttpContext.Current.Session["thangLamViec"];
                this.ViewBag.namLamViec = System.Web.HttpContext.Current.Session["namLamViec"];
            }
        }

        /// <summary>
        /// Uses the default VuViecServices and also exposes the application path to views. The
        /// constructor that takes a service does not set ViewBag.appPath.
        /// </summary>
        public BaseController()
            : this(new VuViecServices())
        {
            ViewBag.appPath = GetAppPath();
        }

        //Tháng làm việc
        public int ThangLamViec
        {
            get
            {
                return ValneTec.MVC.DravoZa.Data.Common.DbUtils.ToInteger(this.ViewBag.thangLamViec);
            }
        }

        //Năm làm việc
        public int NamLamViec
        {
            get
            {
                return ValneTec.MVC.DravoZa.Data.Common.DbUtils.ToInteger(this.ViewBag.namLamViec);
            }
        }

        /// <summary>
        /// Lay app path truyen ra ngoai HTML
        /// </summary>
        public string GetAppPath()
        {
            appPath = System.Web.HttpContext.Current.Request.ApplicationPath;

            // An application at the site root reports "/". It is turned into an empty string, so
            // prefixing it to a url adds nothing.
            if (appPath == string.Empty || appPath.Equals("/"))
                appPath = "";

            return appPath;
        }

        //User login
        public Users GetUser()
        {
            // Returns null when no user is in session, and the permission methods treat that as
            // not logged on.
            Users data = new Users();

            //get user from session
            if (Session["User"] != null)
            {
                data = (Users)Session["User"];

                return data;
            }

            return null;
        }

        //Kiem tra quyen tung doi tuong
        public bool? GetPermission(string maCongViec, string maVuViec)
        {
            // There are three outcomes: null when no one is logged on, false when the task list
            // for maCongViec lacks maVuViec, and true otherwise.
            Users user = GetUser();
            if (user == null)
            {
                return null;
            }

            List<HT_VuViec> vuViec = GetVuViec(user.UserName, maCongViec);
            ViewBag.vuViecAccess = vuViec;

            if (vuViec.Find(d => d.maVuViec.Equals(maVuViec)) == null) { return false; }

            return true;
        }

        //Lay vu viec
        public List<HT_VuViec> GetVuViec(string userName, string congViec)
        {
            return _services.GetVuViecByCongViecVaUserName(congViec, userName);
        }

        //Kiem tra quyen tung doi tung
        public bool? GetPermission(string maCongViec, string[] maVuViecs)
        {
            Users user = GetUser();
            if (user == null)
            {
                return null;
            }

            List<HT_VuViec> vuViec = GetVuViec(user.UserName, maCongViec);
            ViewBag.vuViecAccess = vuViec;

            // This is true if at least one of maVuViecs is granted. An empty array gives false.
            if (vuViec.Where(d => maVuViecs.Contains(d.maVuViec)).Count() == 0) { return false; }

            return true;
        }

        //Kiem tra quyen tung doi tuong cung id
        public bool? GetPermission(string maCongViec, string maVuViec, int userId)
        {
            Users user = GetUser();
            if (user == null)
            {
                return null;
            }

            // The logged-on user must be the one with userId before rights are looked at, so a
            // different user gets false even when the right is granted. This overload leaves
            // ViewBag.vuViecAccess unchanged.
            if (user.UserId == userId)
            {
                List<HT_VuViec> vuViec = GetVuViec(user.UserName, maCongViec);

                if (vuViec.Find(d => d.maVuViec.Equals(maVuViec)) == null) { return false; }
            }
            else { return false; }

            return true;
        }

        //Kiem tra quyen tung doi tung cung id
        public bool? GetPermission(string maCongViec, string[] maVuViecs, int userId)
        {
            Users user = GetUser();
            if (user == null)
            {
                return null;
            }

            if (user.UserId == userId)
            {
                List<HT_VuViec> vuViec = GetVuViec(user.UserName, maCongViec);

                if (vuViec.Where(d => maVuViecs.Contains(d.maVuViec)).Count() == 0) { return false; }
            }
            else { return false; }

            return true;
        }

        //Kiem tra quyen truy cap
        public bool IsAccess(string congViec, string vuViec)
        {
            var isAccess = false;

            // The task list is loaded for this congViec on every call, so a list loaded earlier
            // in the request for another task is never used.
            ViewData.Remove("vuViecAccess");
            SetVuViec(congViec);

            // SetVuViec leaves the key unset when no user is logged on or the lookup throws, so
            // that case denies access.
            if (ViewData["vuViecAccess"] == null)
            {
                isAccess = false;
            }
            else
            {
                // ViewBag and ViewData share one dictionary; SetVuViec has just set this list.
                List<HT_VuViec> _IsaccessList = (List<HT_VuViec>)ViewData["vuViecAccess"];

                if (_IsaccessList.Find(d => d.maVuViec.Equals(vuViec)) != null)
                {
                    isAccess = true;
                }
            }

            return isAccess;
        }

        /// <summary>
        /// With no user in session, user.UserName throws. The catch then returns null without
        /// writing ViewBag, and any exception from the service is swallowed the same way.
        /// </summary>
        public List<HT_VuViec> SetVuViec(string congViec)
        {
            try
            {
                Users user = GetUser();
                List<HT_VuViec> vuViec = GetVuViec(user.UserName, congViec);
                ViewBag.vuViecAccess = vuViec;

                return vuViec;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Renders the AccessDenied view straight into the response and then ends the response, so
        /// the calling action does not go on after a denied check.
        /// </summary>
        public void CheckAccess(string maCongViec, string maVuViec)
        {
            if (!IsAccess(maCongViec, maVuViec))
            {
                ViewResult accessDenied = View("AccessDenied");
                accessDenied.ExecuteResult(ControllerContext);
                Response.End();
            }
        }

        //phan trang
        public void PagingController(string url, int total, int page, string param)
        {
            // This overload uses 20 rows per page.
            Pagination pagination = new Pagination(true);
            pagination.BaseUrl = GetAppPath() + url;
            pagination.TotalRows = total;
            pagination.CurPage = page;
            pagination.PerPage = 20;
            pagination.Params = param;
            pagination.PrevLink = "Prev";
            pagination.NextLink = "Next";

            string pageLinks = pagination.GetPageLinks();
            // page 1 gives start 0, and page 3 gives start 40.
            start = (page - 1) * pagination.PerPage;
            offset = pagination.PerPage;
            ViewData["total"] = total;
            ViewData["pageLinks"] = pageLinks;
            ViewBag.startIndex = start;
        }

        //phan trang
        public void PagingController(string url, int total, int page, string param, bool isDialog)
        {
            Pagination pagination = new Pagination(true);
            pagination.BaseUrl = GetAppPath() + url;
            pagination.TotalRows = total;
            pagination.CurPage = page;
            pagination.PerPage = 10;
            pagination.Params = param;
            pagination.PrevLink = "Prev";
            pagination.NextLink = "Next";

            string pageLinks = pagination.GetPageLinks();
            start = (page - 1) * pagination.PerPage;
            offset = pagination.PerPage;
            ViewData["total"] = total;
            ViewData["pageLinks"] = pageLinks;
            ViewBag.startIndex = start;
        }

        public void Alert(string strThongBao)
        {
            // The message is JavaScript-string encoded, so quotes or line breaks in it cannot end
            // the alert string early. The script is written directly into the response.
            Response.Write("<script language=javascript>alert('" + HttpUtility.JavaScriptStringEncode(strThongBao) + "')</script>");
        }

        protected override void OnException(ExceptionContext filterContext)
        {
            if (filterContext.Exception != null)
            {
                // The match is on the English message text of a null reference (Mono's has no
                // final period), which is taken here as a lost session.
                if (filterContext.Exception.Message.ToLower().Contains("object reference not set to an instance of an object"))
                {
                    // Marking the exception handled keeps the default error handling from
                    // replacing this redirect. Any other exception goes on to the base handler
                    // unchanged.
                    filterContext.Result = RedirectToAction("LogOn", "Home", new { errTimeOut = true });
                    filterContext.ExceptionHandled = true;
                }
            }

            base.OnException(filterContext);
        }
    }
}
