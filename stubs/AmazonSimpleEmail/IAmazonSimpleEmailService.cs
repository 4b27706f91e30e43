// Stand-in for the AWS SDK for .NET v2 SES client (AWSSDK.dll): instead of calling Amazon SES it
// writes each message as an .eml file into a pickup directory. Only the members the project calls.
using System;
using Amazon.SimpleEmail.Model;

namespace Amazon.SimpleEmail
{
    public interface IAmazonSimpleEmailService : IDisposable
    {
        SendEmailResponse SendEmail(SendEmailRequest request);
    }
}
