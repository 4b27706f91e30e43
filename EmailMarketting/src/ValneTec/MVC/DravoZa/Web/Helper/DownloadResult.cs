/*
 * Action result that sends the file at VirtualPath, mapped to a disk path when the result
 * executes. It adds an attachment content-disposition header only when FileDownloadName is set.
 */
using System.Web.Mvc;

namespace ValneTec.MVC.DravoZa.Web.Helper
{
    public class DownloadResult : ActionResult
    {
        public DownloadResult() { }
        public DownloadResult(string virtualPath)
        {
            VirtualPath = virtualPath;
        }

        public string VirtualPath { get; set; }
        public string FileDownloadName { get; set; }


        public override void ExecuteResult(ControllerContext context)
        {
            if (!string.IsNullOrEmpty(FileDownloadName))
            {
                context.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + FileDownloadName);

            }
            // TransmitFile writes the file to the response without loading it into memory.
            context.HttpContext.Response.TransmitFile(context.HttpContext.Server.MapPath(VirtualPath));
        }
    }
}
