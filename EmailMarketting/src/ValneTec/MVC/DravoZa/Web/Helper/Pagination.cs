using System;
using System.Text;
using System.Web;

namespace ValneTec.MVC.DravoZa.Web.Helper
{
    /// <summary>
    /// Page-link bar in the style of CodeIgniter's pagination. Links have the form
    /// {BaseUrl}/{page}{Params}, where page is the 1-based page number the actions read as id.
    /// </summary>
    public class Pagination
    {
        // Number of page links shown on each side of the current page.
        private const int NumLinks = 3;
        private const string FirstLink = "First";
        private const string LastLink = "Last";

        // showFirstLast: when true the bar also gets "First" and "Last" links to pages 1 and n.
        private readonly bool showFirstLast;

        public Pagination(bool showFirstLast)
        {
            this.showFirstLast = showFirstLast;
        }

        public string BaseUrl { get; set; }
        public int TotalRows { get; set; }
        public int CurPage { get; set; }
        public int PerPage { get; set; }
        public string Params { get; set; }
        public string PrevLink { get; set; }
        public string NextLink { get; set; }

        /// <summary>
        /// The HTML of the bar: the current page in strong, the others as links. Empty when
        /// everything fits on one page.
        /// </summary>
        public string GetPageLinks()
        {
            if (PerPage <= 0 || TotalRows <= PerPage)
                return string.Empty;

            int numPages = (TotalRows + PerPage - 1) / PerPage;
            int cur = Math.Max(1, Math.Min(CurPage, numPages));
            int start = Math.Max(1, cur - NumLinks);
            int end = Math.Min(numPages, cur + NumLinks);

            StringBuilder output = new StringBuilder();
            if (showFirstLast && start > 1)
                AppendLink(output, 1, FirstLink);
            if (cur > 1)
                AppendLink(output, cur - 1, PrevLink);
            for (int page = start; page <= end; page++)
            {
                if (page == cur)
                    output.Append("<strong>").Append(page).Append("</strong>&nbsp;");
                else
                    AppendLink(output, page, page.ToString());
            }
            if (cur < numPages)
                AppendLink(output, cur + 1, NextLink);
            if (showFirstLast && end < numPages)
                AppendLink(output, numPages, LastLink);
            return output.ToString();
        }

        private void AppendLink(StringBuilder output, int page, string text)
        {
            string url = (BaseUrl ?? string.Empty).TrimEnd('/') + "/" + page + Params;
            output.Append("<a href=\"").Append(HttpUtility.HtmlAttributeEncode(url)).Append("\">")
                  .Append(HttpUtility.HtmlEncode(text)).Append("</a>&nbsp;");
        }
    }
}
