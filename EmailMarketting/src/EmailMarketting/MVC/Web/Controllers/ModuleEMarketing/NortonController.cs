/*
 * Records email opens and link clicks. scan finds the send-detail record for ict and, when u is
 * given, resolves it to a link. It then inserts one history row and redirects to that link if one
 * was found. It sets an image content type and returns no view; any exception is swallowed and
 * null returned.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using ValneTec.MVC.DravoZa.Data.Common;

namespace EmailMarketting.MVC.Web.Controllers.ModuleEMarketing
{
    public class NortonController : BaseController
    {
        readonly ILyLichEmailServices _services;
        readonly ISendEmailServices _sendEmailServices = null;
        LyLichEmail lyLichEmail;
        /// <summary>
        /// The parameterless constructor wires the concrete services; the second takes injected
        /// ones.
        /// </summary>
        public NortonController() : this(new LyLichEmailServices(), new SendEmailServices())
        {
        }
        public NortonController(ILyLichEmailServices services, ISendEmailServices sendEmailServices)
        {
            _services = services;
            _sendEmailServices = sendEmailServices;
        }
        public ActionResult scan(string ict, string u)
        {
            try
            {
                var idSenMail = _sendEmailServices.GetChiTiet(ict).idSendEmail;
                Response.ContentType = "image/jpeg";

                string link = null;
                if (!string.IsNullOrEmpty(u))
                    link = _sendEmailServices.SendEmail_Link(u).link;

                // Exactly one counter is set to 1: an empty u counts an open, a non-empty u counts
                // a click.
                lyLichEmail = new LyLichEmail()
                {
                    ID = GenerateUtil.GetPrimaryKeyValue("T-"),
                    idSendEmail = idSenMail,
                    sendMailChiTiets = new SendEmailChiTiet() {ID = ict},
                    soLuongEmailMo = (string.IsNullOrEmpty(u) == true ? 1 : 0),
                    soLuongLinkMo = (string.IsNullOrEmpty(u) == false ? 1 : 0),
                    url = link
                };
                _services.Insert(lyLichEmail);
                // Redirects only when a link was resolved; otherwise the response stays empty.
                if(string.IsNullOrEmpty(link) == false)
                    Response.Redirect(link);
                return null;
            }
            catch (Exception)
            {
                // A failure before Insert, such as an unknown ict, leaves no history row.
                return null;
            }
        }
    }
}
