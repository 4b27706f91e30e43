// Stand-in for the AWS SDK for .NET v2 SES client (AWSSDK.dll): instead of calling Amazon SES it
// writes each message as an .eml file into a pickup directory. Only the members the project calls.
using Amazon.SimpleEmail;

namespace Amazon
{
    public static class AWSClientFactory
    {
        /// <summary>
        /// The keys are accepted and ignored; no message leaves the machine.
        /// </summary>
        public static IAmazonSimpleEmailService CreateAmazonSimpleEmailServiceClient(string awsAccessKey, string awsSecretAccessKey)
        {
            return new AmazonSimpleEmailServiceClient();
        }
    }
}
