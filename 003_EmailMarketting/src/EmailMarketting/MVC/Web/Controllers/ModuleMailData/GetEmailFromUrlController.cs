using System;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Web.Controllers.ModuleCongViecHienTai;
using EmailMarketting.MVC.Web.Models.Grid;
using EmailMarketting.MVC.Web.Helper.jqGrid;
using EmailMarketting.MVC.Web.Helpers;

namespace EmailMarketting.MVC.Web.Controllers.ModuleMailData
{
    public class GetEmailFromUrlController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
