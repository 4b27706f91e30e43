/*
 * Sends one HTML email through Amazon SES. Callers set the properties and then call Sendmail.
 * Sendmail builds a request for a single recipient and returns an empty string on success or the
 * exception text on failure.
 */
using System;
using System.Collections.Generic;
using Amazon;
using Amazon.SimpleEmail;
using Amazon.SimpleEmail.Model;



namespace MelteRen.EmailMaketing.Helper
{


    using System;
    using System.Collections.Generic;

    public class EmailHelper
    {
        /// <summary>
        /// This key pair is handed to the client factory on each Sendmail call.
        /// </summary>
        private readonly string AWSAccessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
        private readonly string AWSSecretKey = "YOUR_AWS_SECRET_KEY";

        public string displayName { set; get; }
        public string fromEmail { set; get; }
        public string toEmail { set; get; }
        public string subject { set; get; }
        public string body { set; get; }
        public string replyTo { set; get; }
        public string returnTo { set; get; }

        public string Sendmail()
        {

            // The fallback is written back to the property. After a call with no reply address,
            // replyTo stays equal to fromEmail for later calls on the same instance.
            replyTo = String.IsNullOrEmpty(replyTo) ? fromEmail : replyTo;

            // A new client is created and disposed on each call. Exceptions from creating it are
            // outside the try block, so they reach the caller instead of being returned.
            using (IAmazonSimpleEmailService client = AWSClientFactory.CreateAmazonSimpleEmailServiceClient(AWSAccessKeyId, AWSSecretKey))
            {
                SendEmailRequest request = new SendEmailRequest
                {
                    Source = displayName+"<" + fromEmail+">",
                    Destination = new Destination
                    {
                        ToAddresses = new List<string> { toEmail }
                    },
                    Message = new Message
                    {
                        Subject = new Content(subject),
                        Body = new Body
                        {
                            Html = new Content(body)
                        }
                    },
                    ReplyToAddresses = new List<string>() { replyTo },
                    ReturnPath = returnTo
                };
                SendEmailResponse response;

                try
                {
                   
                    response = client.SendEmail(request);

                }
                catch (Exception ex)
                {

                    // Only failures of the SendEmail call itself are turned into the returned
                    // text.
                    return ex.ToString();
                }
              

                return string.Empty;
            }

        }

    }

}
