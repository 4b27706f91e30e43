// Stand-in for the AWS SDK for .NET v2 SES client (AWSSDK.dll): instead of calling Amazon SES it
// writes each message as an .eml file into a pickup directory. Only the members the project calls.
using System;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Text;
using Amazon.SimpleEmail.Model;

namespace Amazon.SimpleEmail
{
    /// <summary>
    /// Hands each message to SmtpClient with a pickup directory: appSettings
    /// "AmazonSimpleEmail.PickupDirectory" (relative paths from the application base directory,
    /// default "AmazonSimpleEmail"), created when missing.
    /// </summary>
    internal class AmazonSimpleEmailServiceClient : IAmazonSimpleEmailService
    {
        public SendEmailResponse SendEmail(SendEmailRequest request)
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationManager.AppSettings["AmazonSimpleEmail.PickupDirectory"] ?? "AmazonSimpleEmail");
            Directory.CreateDirectory(directory);

            using (MailMessage mail = new MailMessage())
            using (SmtpClient smtp = new SmtpClient())
            {
                // Source is "address" or "Display Name <address>".
                MailAddress source = new MailAddress(request.Source);
                mail.From = new MailAddress(source.Address, source.DisplayName, Encoding.UTF8);
                foreach (string address in request.Destination.ToAddresses)
                    mail.To.Add(address);
                if (request.ReplyToAddresses != null)
                    foreach (string address in request.ReplyToAddresses)
                        if (!string.IsNullOrEmpty(address))
                            mail.ReplyToList.Add(address);
                // Mono's SmtpClient does not write ReplyToList; .NET replaces this header from it.
                if (mail.ReplyToList.Count > 0)
                    mail.Headers["Reply-To"] = mail.ReplyToList.ToString();
                if (!string.IsNullOrEmpty(request.ReturnPath))
                    mail.Headers.Add("Return-Path", request.ReturnPath);
                mail.SubjectEncoding = Encoding.UTF8;
                mail.Subject = request.Message.Subject.Data;
                mail.BodyEncoding = Encoding.UTF8;
                mail.IsBodyHtml = true;
                mail.Body = request.Message.Body.Html.Data;

                smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                smtp.PickupDirectoryLocation = directory;
                smtp.Send(mail);
            }
            return new SendEmailResponse();
        }

        public void Dispose()
        {
        }
    }
}
