using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using EmailMarketting.MVC.Data.DataAccess.PhanQuyenDataAccess;
using EmailMarketting.MVC.Data.Models.PhanQuyen;

namespace ValneTec.Mvc.Web.Helper
{
    /// <summary>
    /// Builds the task tree of the permissions screen as nested &lt;ul&gt;&lt;li&gt; HTML, by maCha.
    /// Each task is an &lt;a href="#" class="congViec" data-ma="maCongViec"&gt; the page uses to ask
    /// GetVuViecCongViec(maCongViec, maNhomUser). A task whose maCha is empty or not in the list
    /// is a root.
    /// </summary>
    public static class TreeCongViecHelper
    {
        private class Node
        {
            public string Ma;
            public string Ten;
            public string MaCha;
            public string VuViecs;
        }

        /// <summary>
        /// The tasks a group holds rights on, each followed by the codes of the granted actions.
        /// </summary>
        public static StringBuilder BuildTreeCongViecOfNhom(List<QuyenTruyCap> congViecs)
        {
            List<Node> nodes = congViecs
                .GroupBy(d => d.MaCongViec)
                .Select(g => new Node
                {
                    Ma = g.Key,
                    Ten = g.First().TenCongViec,
                    MaCha = g.First().maCha,
                    VuViecs = string.Join(", ", g.Where(d => d.TrangThaiQuyen && !string.IsNullOrEmpty(d.MaVuViec))
                                                  .Select(d => d.MaVuViec).Distinct())
                }).ToList();
            return Build(nodes);
        }

        /// <summary>
        /// All tasks.
        /// </summary>
        public static StringBuilder BuildTreeCongViec(List<HT_CongViec> congViecs)
        {
            return Build(congViecs.Select(d => new Node { Ma = d.maCongViec, Ten = d.tenCongViec, MaCha = d.maCha }).ToList());
        }

        private static StringBuilder Build(List<Node> nodes)
        {
            HashSet<string> maCongViecs = new HashSet<string>(nodes.Select(d => d.Ma));
            ILookup<string, Node> children = nodes.ToLookup(d => string.IsNullOrEmpty(d.MaCha) || !maCongViecs.Contains(d.MaCha) ? null : d.MaCha);
            StringBuilder html = new StringBuilder();
            // Roots are under the key null, which no task code can equal.
            AppendLevel(html, children, null, "treeCongViec");
            return html;
        }

        private static void AppendLevel(StringBuilder html, ILookup<string, Node> children, string maCha, string cssClass)
        {
            if (!children.Contains(maCha))
                return;
            html.Append(cssClass == null ? "<ul>" : "<ul class=\"" + cssClass + "\">");
            foreach (Node node in children[maCha])
            {
                html.Append("<li><a href=\"#\" class=\"congViec\" data-ma=\"").Append(HttpUtility.HtmlAttributeEncode(node.Ma)).Append("\">")
                    .Append(HttpUtility.HtmlEncode(node.Ten)).Append(" (").Append(HttpUtility.HtmlEncode(node.Ma)).Append(")</a>");
                if (!string.IsNullOrEmpty(node.VuViecs))
                    html.Append(" <span class=\"vuViec\">[").Append(HttpUtility.HtmlEncode(node.VuViecs)).Append("]</span>");
                AppendLevel(html, children, node.Ma, null);
                html.Append("</li>");
            }
            html.Append("</ul>");
        }
    }
}
