/*
 * Acts as a browser for the tests: one HttpClient whose CookieContainer keeps the log-on cookie
 * across every Get and Post. Each request waits synchronously, stores its response in LastResponse
 * and returns the body. FinalPath reads the path of the request behind that response, which after
 * followed redirects is the last URL. LogOn and Admin return a client already holding a session.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace EmailMarketting.Tests
{
    /// <summary>
    /// A browser-like client of the running site (run.sh starts it at 127.0.0.1:8080): one cookie
    /// session, form posts with repeated fields, redirects followed.
    /// </summary>
    public class SiteClient
    {
        public const string BaseUrl = "http://127.0.0.1:8080";
        private readonly HttpClient _http;

        public SiteClient()
        {
            _http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            // Raised from the default of 100 seconds to three minutes.
            _http.Timeout = System.TimeSpan.FromMinutes(3);
        }

        public HttpResponseMessage LastResponse { get; private set; }

        public string Get(string url)
        {
            // .Result blocks until the response arrives, keeping the tests synchronous.
            LastResponse = _http.GetAsync(BaseUrl + url).Result;
            return LastResponse.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the fields in order; a name may repeat ("chk", "a", "chk", "b").</summary>
        public string Post(string url, params string[] nameValues)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // nameValues alternates names and values, so its length must be even;
            // FormUrlEncodedContent keeps the pairs in order, repeated names included.
            for (int i = 0; i < nameValues.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            return Send(url, new FormUrlEncodedContent(fields));
        }

        public string Send(string url, HttpContent content)
        {
            LastResponse = _http.PostAsync(BaseUrl + url, content).Result;
            return LastResponse.Content.ReadAsStringAsync().Result;
        }

        public string FinalPath
        {
            // Needs a prior request, since LastResponse is null until then.
            get { return LastResponse.RequestMessage.RequestUri.PathAndQuery; }
        }

        public static SiteClient LogOn(string userName, string password)
        {
            var site = new SiteClient();
            // The log-on outcome is not checked here; a refused log-on leaves a client without a
            // session, which IsLogOnPage detects on later pages.
            site.Post("/Home/LogOn", "userName", userName, "password", password);
            return site;
        }

        public static SiteClient Admin()
        {
            return LogOn("admin", "admin@123");
        }

        public static string Decode(string html)
        {
            return WebUtility.HtmlDecode(html);
        }

        public static bool IsLogOnPage(string html)
        {
            // Any page with a password input counts as the log-on page.
            return Regex.IsMatch(html, "name=\"password\"");
        }
    }
}
