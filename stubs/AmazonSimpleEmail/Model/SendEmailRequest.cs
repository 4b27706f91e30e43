// Stand-in for the AWS SDK for .NET v2 SES client (AWSSDK.dll): instead of calling Amazon SES it
// writes each message as an .eml file into a pickup directory. Only the members the project calls.
using System.Collections.Generic;

namespace Amazon.SimpleEmail.Model
{
    public class SendEmailRequest
    {
        public string Source { get; set; }
        public Destination Destination { get; set; }
        public Message Message { get; set; }
        public List<string> ReplyToAddresses { get; set; }
        public string ReturnPath { get; set; }
    }

    public class SendEmailResponse
    {
    }

    public class Destination
    {
        public List<string> ToAddresses { get; set; }
    }

    public class Message
    {
        public Content Subject { get; set; }
        public Body Body { get; set; }
    }

    public class Body
    {
        public Content Html { get; set; }
    }

    public class Content
    {
        public Content(string data)
        {
            Data = data;
        }

        public string Data { get; set; }
    }
}
