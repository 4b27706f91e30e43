/*
 * Razor view engine that searches module folders before Shared. In each pattern {1} is the
 * controller name and {0} the view name.
 */
using System.Web.Mvc;
using System.Web;

namespace EmailMarketting.MVC.Web
{
    public class ErpViewEngine : RazorViewEngine
	    {
        public ErpViewEngine()
            : base()
        {

            this.MasterLocationFormats = new string[]{
                "~/Views/{1}/{0}.cshtml",
				"~/Views/Shared/{0}.cshtml"
			};

            this.ViewLocationFormats = new string[]{
                "~/Views/MNhanSu/{1}/{0}.cshtml",
                "~/Views/MPhanQuyen/{1}/{0}.cshtml",
                "~/Views/MEMarketing/{1}/{0}.cshtml",
                "~/Views/MailData/{1}/{0}.cshtml",



                "~/Views/MBaoCao/{1}/{0}.cshtml",
                "~/Views/Shared/{0}.cshtml",
                "~/Views/Shared/{0}.cshtml",
            };



            // Partial views share the same array, so they are searched in the same folders and
            // order.
            this.PartialViewLocationFormats = this.ViewLocationFormats;
        }
    }
}
