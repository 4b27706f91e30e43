/*
 * Serves a single Index action that returns its default view, with no model, ViewBag data or
 * permission check.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;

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
