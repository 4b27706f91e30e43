/*
 * Sends one HTML message over SMTP with SSL. It logs in with the sender address and its password.
 * It reports the outcome as a string: empty on success, the exception text on failure.
 * SendEmailsThread runs the same send on a new thread. It joins that thread before returning, so
 * the caller still waits for the result.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;

namespace EmailMarketting.MVC.Web.Helper
{
    public class Email
    {
        public static string DoSendEmail(string e_Form, string e_To, string tenHienThi, string tieuDe, string body, string host, int port, string matKhau, string replyTo)
        {
            try
            {
                MailMessage mm = new MailMessage();
                mm.From = new MailAddress(e_Form, tenHienThi);
                mm.SubjectEncoding = Encoding.UTF8;
                mm.BodyEncoding = Encoding.UTF8;
                mm.Subject = tieuDe;
                mm.IsBodyHtml = true;
                mm.Priority = MailPriority.Normal;
                mm.To.Add(new MailAddress(e_To));
                mm.Body = body;

                // The Reply-To address falls back to the sender when replyTo is null or empty. The
                // display name is used in both cases.
                mm.ReplyTo = new MailAddress(String.IsNullOrEmpty(replyTo) ? e_Form : replyTo, tenHienThi);

                NetworkCredential myCr = new NetworkCredential();
                myCr.UserName = e_Form;
                myCr.Password = matKhau;

                SmtpClient smtp = new SmtpClient();

                smtp.Host = host;
                smtp.Port = port;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Credentials = myCr;
                smtp.EnableSsl = true;
                smtp.Send(mm);
             
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed address rejected by MailAddress, becomes
                // the return value. Callers must treat a non-empty result as failure.
                return ex.ToString();
            }
        }
        public static string SendEmailsThread(string e_Form, string e_To, string tenHienThi, string tieuDe, string body, string host, int port, string matKhau, string replyTo)
        {
            string result = "";
            // The lambda writes the captured result. Join below guarantees the write has finished
            // before result is read.
            Thread th = new Thread(() => { result = DoSendEmail(e_Form, e_To, tenHienThi, tieuDe, body, host, port, matKhau, replyTo); });
            th.Start();
            th.Join();
            return result;
        }
    }
}
