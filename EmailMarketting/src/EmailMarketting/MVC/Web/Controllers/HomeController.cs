/*
 * Handles the account pages: sign-in and sign-out through session keys, a forgotten-password flow
 * and a password change. Sign-in encrypts the typed password with CryptorEngine, asks
 * IUserServices for a matching user and stores it with its HT_CongViec list under "User" and
 * "CongViecsOfUser". The forgotten-password flow checks a captcha held in session, compares the
 * stored email with the typed one and mails the decrypted password. Several actions share the
 * field user, which ValidateLogOn, UpdateModel and ChangePassword overwrite, so each action sets
 * it before reading it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Services.PhanQuyenServices.Interface;
using EmailMarketting.MVC.Services.PhanQuyenServices.Implements;
using EmailMarketting.MVC.Data.Models.PhanQuyen;
using System.Web.Security;
using ValneTec.MVC.DravoZa.Data.Common;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using System.Net.Mail;
using MelteRen.EmailMaketing.Helper;


namespace EmailMarketting.MVC.Web.Controllers
{
    public class HomeController : BaseController
    {
        /// <summary>
        /// Services object used for every user lookup and save in this controller.
        /// </summary>
        IUserServices _services;

        /// <summary>
        /// Lets the framework build the controller without arguments by chaining to the concrete
        /// UserServices.
        /// </summary>
        public HomeController():this(new UserServices())
        {

        }
        /// <summary>
        /// Working user for the current action: set by ValidateLogOn on sign-in, by UpdateModel in
        /// GetPassword and from GetUser in ChangePassword.
        /// </summary>
        Users user = new Users();

        public HomeController(IUserServices services)
        {
            _services = services;
        }

        public ActionResult Index()
        {
            //Kiem tra session login
            if (GetUser() == null)
            {
                // Without a session user the sign-in view is rendered in place, with no redirect.
                return View("LogOn");
            }
            else
            {
                //Clear session menus
                Session.Remove("SiteMap");
                return View();
            }

        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult LogOn()
        {
            // Opening the sign-in page drops any earlier sign-in, so it also acts as a sign-out.
            Session.Remove("User");
            Session.Remove("CongViecsOfUser");
            return View();
        }
        public ActionResult LogOut()
        {
            try { 
            Session.Remove("User");
            Session.Remove("CongViecsOfUser");
            }catch(Exception e){

            }
            return RedirectToAction("LogOn");
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult LogOn(string userName, string password)
        {
            //Clear session menus
            Session.Remove("SiteMap");
            // ValidateLogOn also fills the user field as a side effect, and the next branch stores
            // that object in session.
            if (!ValidateLogOn(userName, password))
            {
                ViewBag.InValid = "InValid";
                return View();
            }
            else
            {
                Session["User"] = user;

                // Work items are fetched by the user name as typed, not from the matched user
                // object.
                List<HT_CongViec> congViecs = _services.GetCongViecByUser(userName);
                 Session["CongViecsOfUser"] = congViecs;

                if (GetUser() == null)
                {
                    return View("LogOn");
                }
                else
                {
                    // Redirecting after a successful post means a browser refresh will not resend
                    // the credentials.
                    return RedirectToAction("Index");
                }
            }
        }

        private bool ValidateLogOn(string userName, string password)
        {
          
            //encrypt password
            var passFormat = CryptorEngine.Encrypt(password, true);

            // Matching is done on the encrypted form, so the stored password must use the same
            // Encrypt call with the same flag; null means no match.
            user = _services.ValidateUser(userName, passFormat);


            if (user == null)
            {
                return false;
            }
            else
                return true;
        }

        #region Forget password
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult ForgetPassword()
        {
            // An empty Users gives the view something to bind its fields to.
            Users user = new Users();
            ViewBag.user = user ;
            return View();
        }
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult ForgetPassword(string UserName,string Email)
        {
            // Only echoes the typed values back into the view; the actual check happens in
            // GetPassword.
            Users user = new Users();
            user.Email=Email;
            user.UserName=UserName;
            ViewBag.user = user;
            return View();
        }
        #endregion
      

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult GetPassword(FormCollection collection)
        {
            // Must run first, since every later step reads the user field it fills from the form.
            UpdateModel(collection);
            // Only the typed value is upper-cased: typing "ab3x" is compared as "AB3X" with the
            // session value as stored; with no captcha in session the check is skipped.
            if (Session["Captcha"]!=null &&Session["Captcha"].ToString()!=collection.Get("Captcha").ToUpper())
            {
                   ViewBag.messages="Bạn nhập mã xác nhận không đúng.";
                   ViewBag.user = user;
                   return View("ForgetPassword");
            }
            try
            {
                // Lookup is by user name only; the email is then compared with an exact,
                // case-sensitive string test.
                Users userCheck = _services.ChecUserForgetPassword(user.UserName);
                if (userCheck == null)
                {
                  
                    ViewBag.messages = "không tìm thấy tên đăng nhập của bạn";
                   
                }
                else if (userCheck.Email != user.Email)
                {
                   
                    ViewBag.messages = "Email của bạn không trùng khớp với email đã đăng ký.";
                    return View("ForgetPassword");
                }
                else if (SendMail(userCheck))
                {
                 
                    ViewBag.messages = "Mật khẩu đã được gởi đến email.\n Bạn vào email kiểm tra lại.";
                }
                else
                {
                   
                    ViewBag.messages = "Gởi mail thất bại vui lòng thử lại.";
                }
            }
            catch (Exception e)
            {
               
                // Any exception from the lookup or the mail step is shown to the user as its
                // message text.
                ViewBag.messages = e.Message;
            }
           
            return View("ForgetPassword");
        }
        public bool SendMail(Users userCheck)
        {
            EmailHelper mail = new EmailHelper();
            mail.displayName = "Email Marketing";
            mail.fromEmail = System.Configuration.ConfigurationManager.AppSettings["EmailSender"];
            mail.toEmail = userCheck.Email;
            mail.subject = "Mật khẩu đăng nhập";
            // The body is HTML, using <br/> for the line break, and the password is recovered by
            // decrypting the stored value with the same flag used to encrypt it.
            mail.body = "Tên đăng nhập: " + userCheck.UserName + "<br/>Mật khẩu: " + CryptorEngine.Decrypt(userCheck.Password, true);
            // Success means Sendmail returned an empty string; any other text counts as a failure.
            return mail.Sendmail() == string.Empty;
        }

        public void UpdateModel(FormCollection collection)
        {
            user = new Users();
            user.Email = collection.Get("Email");
            user.UserName = collection.Get("UserName");
            ViewBag.user = user;
        }

        public ActionResult ShowProcess(string id)
        {
            // The id is handed to the view unchanged.
            ViewBag.Process = id;
            return View();
        }
        /// <summary>
        /// Hiển thị form đổi mật khẩu
        /// </summary>
        /// <returns></returns>
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult ChangePassword()
        {
            //Check Session User
            user = GetUser();
            ViewBag.UserInfo = user;   
         
            ViewBag.SiteMap = "Đổi mật khẩu";
            return View();
          
        }


        /// <summary>
        /// Hàm đổi mật khẩu cho 1 user
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult ChangePassword(int userId,string passwordNew)
        {
            user = GetUser();
            if (user == null)
                return View("LogOn");
            // Blocks changing another account's password by posting a different id.
            if (user.UserId != userId)
                return View("AccessDenied");
            ViewBag.UserInfo = user;   
          bool saved = false;
          try
          {
          
           //encrypt password
            var passFormat = CryptorEngine.Encrypt(passwordNew, true);

            //Lay thong tin cần đổi mật khẩu
            var users = _services.getUserById(userId);
            users.password = passFormat;
            //save vào CSDL
            _services.SaveChange();
            // Reached only when encryption, lookup and SaveChange all run without an exception; on
            // failure saved stays false and the view simply shows no message.
            saved = true;
          }catch
          {
             
          }

            //Thong bao ket qua   
            if (saved)
            {
                ViewBag.Message = "Mật khẩu đã được đổi thành công!";
            }

            ViewBag.SiteMap = "Đổi mật khẩu";
          

            return View();
        
          
        }
        
       #region Help
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult Help()
        {
            // Renders the help view with no data.
            return View();
        }
        #endregion
    }
}
