/*
 * Serves the pages and JSON endpoints for NhomEmail groups and their NhomEmailChiTiet address
 * rows: listing, creating, editing and removing groups, adding addresses typed into a form or read
 * from an uploaded Excel sheet, and feeding jqGrid dialogs. Most actions first call GetPermission
 * with the NhomEmail task code and a three-digit code, sending a null answer to the LogOn view and
 * false to AccessDenied. Work goes through INhomEmailServices, and the code treats an empty or
 * null string from its write methods as success and anything else as error text for the Error
 * view. Paged lists call PagingController before fetching with start and offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EmailMarketting.MVC.Data.Models.Common;
using EmailMarketting.MVC.Services.EMarketingServices.Interface;
using EmailMarketting.MVC.Services.EMarketingServices.Implements;
using EmailMarketting.MVC.Data.Models.EmailMarketing;
using System.IO;
using ValneTec.MVC.DravoZa.Web.Helper;
using EmailMarketting.MVC.Web.Models.Grid;
using EmailMarketting.MVC.Web.Helper.jqGrid;
using System.Data.OleDb;
using System.Data;
using ValneTec.MVC.DravoZa.Data.Common;
using EmailMarketting.MVC.Web.Helper;
using log4net;
namespace EmailMarketting.MVC.Web.Controllers.ModuleMailData
{
    /// <summary>
    /// The fields carry values between steps of one request: Built2Save fills nhomEmail before
    /// Create or Edit saves it, and UploadFileToServer sets the two file-name fields.
    /// </summary>
    public class NhomEmailController : BaseController
    {
        /// <summary>
        /// Task code passed to every GetPermission call in this controller, each paired with a
        /// three-digit code that differs by action.
        /// </summary>
        private const string maCongViecHT = "NhomEmail";
        /// <summary>
        /// Result of the latest service write, where empty or null means success and other text is
        /// shown as the error.
        /// </summary>
        private string hasValue;
        private NhomEmail nhomEmail;
        private bool? permisson;
        private INhomEmailServices _services = null;

        private string fileNameDK = string.Empty;
        private string filePathSave = string.Empty;

        #region Constructor
        /// <summary>
        /// The parameterless constructor builds a concrete NhomEmailServices, while the second
        /// constructor lets another INhomEmailServices be passed in.
        /// </summary>
        public NhomEmailController()
            : this(new NhomEmailServices())
        {
        }

        public NhomEmailController(INhomEmailServices services)
        {
            _services = services;

        }
        #endregion

        public ActionResult Index(int? id)
        {
            permisson = GetPermission(maCongViecHT, "001");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                // A missing or zero page number means the first page, so null becomes 1, 0 becomes
                // 1 and 3 stays 3.
                int pageIndex = id ?? 0;
                int currentPageIndex = (pageIndex == 0 ? 1 : pageIndex);
                int totalRecords = _services.GetTotalRecord();
                PagingController("/NhomEmail/Index/", totalRecords, currentPageIndex, "");
                List<NhomEmail> nhomEmails = new List<NhomEmail>();
                // With no records the view gets an empty list, so it never receives null.
                if (totalRecords > 0)
                {

                    nhomEmails = _services.GetList(start, offset);
                }
                ViewBag.nhomEmails = nhomEmails;
                ViewBag.SiteMap = "Danh mục nhóm email";
                return View();
            }
        }

        public ActionResult Create()
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                nhomEmail = new NhomEmail();
                ViewBag.nhomEmail = nhomEmail;
                ViewBag.SiteMap = "Danh mục nhóm email";
                return View();
            }
        }

        /// <summary>
        /// Built2Save generates the new ID, and the redirect uses that same ID to open the new
        /// group in Edit.
        /// </summary>
        [HttpPost]
        public ActionResult Create(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                try
                {
                    Built2Save(coll, true);
                    hasValue = _services.Insert(nhomEmail);
                    // Success leads to the Edit page of the group just saved, so its address list
                    // can be filled in.
                    if (string.IsNullOrEmpty(hasValue))
                        return RedirectToAction("Edit", new { @idNhomEmail = nhomEmail.ID, @isPaging = 1 });
                    ViewBag.error = hasValue;
                    return View("Error");
                }
                catch (Exception ex)
                {
                    // The whole exception text, stack included, goes to the Error view.
                    ViewBag.error = ex.ToString();
                    return View("Error");
                }
            }
        }

        /// <summary>
        /// id is the page number of the address list shown under the group, and idNhomEmail selects
        /// the group.
        /// </summary>
        public ActionResult Edit(int? id, string idNhomEmail)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {

                nhomEmail = _services.GetNhomEmail(idNhomEmail);
                ViewBag.nhomEmail = nhomEmail;
                GetListDetails(id, idNhomEmail, "Edit");
                ViewBag.SiteMap = "Danh mục nhóm email";
                return View();
            }
        }

        [HttpPost]
        public ActionResult Edit(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            // Unlike the other actions, the save runs without an else block, because both
            // permission checks above return early.
            try
            {
                // isCreate false makes Built2Save take the ID from the posted _ID field, so the
                // update targets the existing group.
                Built2Save(coll, false);
                hasValue = _services.Update(nhomEmail);
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { @idNhomEmail = nhomEmail.ID, @isPaging = 1 });
                ViewBag.error = hasValue;
                return View("Error");
            }
            catch (Exception ex)
            {
                ViewBag.error = ex.ToString();
                return View("Error");
            }
        }

        /// <summary>
        /// chk holds the values of the checked boxes from the list, and the whole array goes to the
        /// service in one call.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Delete(string[] chk)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                hasValue = _services.Remove(chk);
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Index", new { @isPaging = 1 });
                ViewBag.Message = hasValue;
                return View("Error");
            }
        }

        /// <summary>
        /// Shares permission code "002" with Create, so adding addresses needs the same right as
        /// creating a group.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult InsertEmail(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            try
            {
                // Addresses are separated by semicolons, and a missing danhSachEmail field makes
                // Split throw, which lands in the catch below.
                string[] arrStr = coll.Get("danhSachEmail").Split(';');
                List<NhomEmailChiTiet> lstNew = new List<NhomEmailChiTiet>();
                NhomEmailChiTiet nhomEmailChiTiet = null;
                List<string> lst = _services.arrListEmail(coll.Get("idNhomEmail"));
                for (int i = 0; i < arrStr.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(arrStr[i].Trim()))
                    {
                        var email = arrStr[i].Trim();
                        if (!lst.Contains(email))
                        {
                            nhomEmailChiTiet = new NhomEmailChiTiet();
                            // Appending the loop index keeps IDs built in one loop apart even if
                            // the generated prefix repeats, giving suffixes 0 and 1 in the example
                            // above.
                            nhomEmailChiTiet.ID = GenerateUtil.GetPrimaryKeyValue("") + i.ToString();
                            nhomEmailChiTiet.IDNhomEmail = coll.Get("idNhomEmail");
                            nhomEmailChiTiet.Email = email;
                            lstNew.Add(nhomEmailChiTiet);
                            lst.Add(email);
                        }

                    }
                }

                // All new rows go to the service in one call after the loop, and nothing is
                // written while the input is being read.
                hasValue = _services.InsertDetails(lstNew);
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { @idNhomEmail = coll.Get("idNhomEmail"), @isPaging = 1 });
                ViewBag.Message = hasValue;
                return View("Error");
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.ToString();
                return View("Error");
            }
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult DeleteDetails(string[] chk, string idNhomEmail)
        {
            permisson = GetPermission(maCongViecHT, "004");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                hasValue = _services.RemoveDetails(chk);
                if (string.IsNullOrEmpty(hasValue))
                    return RedirectToAction("Edit", new { @idNhomEmail = idNhomEmail, @id = 1, @isPaging = 1 });
                ViewBag.Message = hasValue;
                return View("Error");
            }
        }

        public ActionResult Details(int? id, string idNhomEmail)
        {
            permisson = GetPermission(maCongViecHT, "005");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                nhomEmail = _services.GetNhomEmail(idNhomEmail);
                ViewBag.nhomEmail = nhomEmail;
                GetListDetails(id, idNhomEmail, "Details");
                ViewBag.SiteMap = "Danh mục nhóm email";
                return View();
            }
        }

        /// <summary>
        /// Builds the row from the request values for the edit dialog without loading it through
        /// the service, and checks no permission.
        /// </summary>
        public ActionResult EditDiaChiMail(string idNhomEmailDetails, string email, int idx)
        {
            NhomEmailChiTiet details = new NhomEmailChiTiet();
            details.ID = idNhomEmailDetails;
            details.Email = email;
            ViewBag.details = details;
            ViewBag.idx = idx;
            return PartialView("_EditEmail");
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult ImportFromExcel(FormCollection coll)
        {
            permisson = GetPermission(maCongViecHT, "002");
            if (permisson == null)
                return View("LogOn");
            if (!permisson.Value)
                return View("AccessDenied");
            else
            {
                try
                {
                    // Clears the MailData upload folder before saving the new file, so it holds at
                    // most the file from the latest import.
                    XoaAllFile();

                    #region Import File Excel

                    // An empty path means no Excel file was found or the save failed, and then the
                    // list stays empty and no rows are read.
                    string strPathExcel = UploadFileToServer();
                    List<NhomEmailChiTiet> lstSource = new List<NhomEmailChiTiet>();
                    if (!string.IsNullOrEmpty(strPathExcel))
                    {

                        LinqToExcelProvider providerNew = new LinqToExcelProvider(strPathExcel);
                        // Reads the sheet named Sheet1 with columns EMAIL, Sex and Name.
                        // Convert.ToString turns null or DBNull cells into an empty string, so the
                        // Trim calls below do not see null.
                        EnumerableRowCollection<NhomEmailChiTiet> detailExcels = providerNew.GetWorkSheet("Sheet1")
                    .Select(p => new NhomEmailChiTiet()
                    {
                        ID = GenerateUtil.GetPrimaryKeyValue(""),
                        Email = Convert.ToString(p.Field<object>("EMAIL")),
                        Sex = Convert.ToString(p.Field<object>("Sex")),
                        Name = Convert.ToString(p.Field<object>("Name")),
                        IDNhomEmail = coll.Get("idNhomEmail")
                    });
                        // The Select is deferred, so IDs and the group ID from the form are set
                        // here, when ToList runs.
                        lstSource = detailExcels.ToList<NhomEmailChiTiet>();
                    }
                    #endregion



                    List<NhomEmailChiTiet> lstNew = new List<NhomEmailChiTiet>();
                    NhomEmailChiTiet nhomEmailChiTiet = null;

                    //Lay list de check trung
                    List<string> lst = _services.arrListEmail(coll.Get("idNhomEmail"));
                    // Uses the same duplicate rules as InsertEmail: trimmed, non-empty, not
                    // already in the group and not repeated earlier in the sheet.
                    for (int i = 0; i < lstSource.Count(); i++)
                    {
                        if (!string.IsNullOrEmpty(lstSource[i].Email.Trim()))
                        {
                            var email = lstSource[i].Email.Trim();
                            if (!lst.Contains(email))
                            {
                                nhomEmailChiTiet = new NhomEmailChiTiet();
                                // Replaces the ID made during reading with one carrying the row
                                // index, so rows from the same sheet get distinct IDs.
                                nhomEmailChiTiet.ID = GenerateUtil.GetPrimaryKeyValue("") + i.ToString();
                                nhomEmailChiTiet.IDNhomEmail = lstSource[i].IDNhomEmail;
                                nhomEmailChiTiet.Email = lstSource[i].Email.Trim();
                                nhomEmailChiTiet.Sex = lstSource[i].Sex.Trim();
                                nhomEmailChiTiet.Name = lstSource[i].Name.Trim();
                                lstNew.Add(nhomEmailChiTiet);
                                lst.Add(email);
                            }
                        }
                    }

                    hasValue = _services.InsertDetails(lstNew);
                    if (string.IsNullOrEmpty(hasValue))
                        return RedirectToAction("Edit", new { @idNhomEmail = coll.Get("idNhomEmail"), @isPaging = 1 });
                    ViewBag.Message = hasValue;
                    return View("Error");
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown here, while the other actions show the
                    // full exception text.
                    ViewData["Message"] = ex.Message;
                    return View("Error");
                }
            }
        }

        /// <summary>
        /// Performs no permission check, and its paging links point at DetailsNhomEmail rather than
        /// at this action.
        /// </summary>
        public ActionResult DetailsNhomEmails(int? id, string idNhomEmail)
        {
            int pageIndex = id ?? 0;
            int currentPageIndex = (pageIndex == 0 ? 1 : pageIndex);
            int totalRecords = _services.GetTotalRecordDetails(idNhomEmail);
            PagingController("/NhomEmail/DetailsNhomEmail/", totalRecords, currentPageIndex, "?idNhomEmail=" + idNhomEmail);
            List<NhomEmailChiTiet> nhomEmailChiTiets = new List<NhomEmailChiTiet>();
            if (totalRecords > 0)
                nhomEmailChiTiets = _services.GetListDetails(idNhomEmail, start, offset);
            return View(nhomEmailChiTiets);
        }

        #region Built2Save
        /// <summary>
        /// Always replaces nhomEmail with a new object, so only ID, TenNhom and GhiChu come from
        /// the form and other properties keep their defaults.
        /// </summary>
        private void Built2Save(FormCollection coll, bool isCreate)
        {
            nhomEmail = new NhomEmail();
            if (isCreate)
                nhomEmail.ID = GenerateUtil.GetPrimaryKeyValue("");
            else
                nhomEmail.ID = coll.Get("_ID");
            nhomEmail.TenNhom = coll.Get("tenNhom");
            nhomEmail.GhiChu = coll.Get("ghiChu");
        }
        #endregion

        #region GetListDetails
        /// <summary>
        /// view names the action whose URL the paging links use, so Edit, Details and
        /// DetailsNhomEmail each page back to themselves. The query string carries the group ID and
        /// isPaging=1.
        /// </summary>
        private void GetListDetails(int? id, string idNhomEmail, string view)
        {
            int pageIndex = id ?? 0;
            int currentPageIndex = (pageIndex == 0 ? 1 : pageIndex);
            int totalRecords = _services.GetTotalRecordDetails(idNhomEmail);
            string queryString = "?idNhomEmail=" + idNhomEmail;
            PagingController("/NhomEmail/" + view + "/", totalRecords, currentPageIndex, "?idNhomEmail=" + idNhomEmail + "&isPaging=1");
            List<NhomEmailChiTiet> nhomEmailDetails = new List<NhomEmailChiTiet>();
            if (totalRecords > 0)
                nhomEmailDetails = _services.GetListDetails(idNhomEmail, start, offset);
            ViewBag.nhomEmailDetails = nhomEmailDetails;
        }
        #endregion

        private void ComboboxNhomEmail()
        {
            Dictionary<string, string> dics = new Dictionary<string, string>();
            // The empty key comes first as the "no group" choice. Add throws if two groups share
            // an ID or a group has an empty ID.
            dics[""] = "[ Chọn nhóm ]";
            _services.GetList().ForEach(d => dics.Add(d.ID, d.TenNhom));
            ViewBag.nhomEmails = new SelectList(dics, "Key", "Value");
        }

        /// <summary>
        /// Returns plain strings instead of views when permission fails, so the script that calls
        /// it tells the cases apart by content. Without AllowGet the framework answers only POST
        /// requests here.
        /// </summary>
        public JsonResult JEditDiaChiMail(string idNhomEmailDetail, string email)
        {
            permisson = GetPermission(maCongViecHT, "003");
            if (permisson == null)
                return Json("Session timeout");
            if (!permisson.Value)
                return Json("Access denied");
            try
            {
                hasValue = _services.UpdateDetail(idNhomEmailDetail, email);
                return Json(hasValue);
            }
            catch (Exception ex)
            {
                return Json(ex.ToString());
            }
        }

        public ActionResult DownloadFile()
        {
            try
            {
                string fileName = "FileExample.xls";
                var fileInfo = new System.IO.FileInfo(this.HttpContext.Server.MapPath("~/FileUploads/Example/") + fileName);
                // The sample file is checked on disk before the download result is built, so a
                // missing file gives the Error view with a message.
                if (!fileInfo.Exists)
                {
                    ViewBag.Message = "File Not Found !";
                    return View("Error");
                }
                return new DownloadResult { VirtualPath = "~/FileUploads/Example/" + fileName, FileDownloadName = fileName };
            }
            catch (Exception ex)
            {
                ViewBag.Message = ex.Message;
                return View("Error");
            }
        }

        private void XoaAllFile()
        {
            try
            {
                // Any failure while deleting is logged and swallowed, so the import goes on.
                System.IO.Directory.GetFiles(this.HttpContext.Server.MapPath("~/FileUploads/MailData/")).ToList().ForEach(delegate(string file) { System.IO.File.Delete(file); });
            }
            catch (Exception ex)
            {
                ValneTec.MVC.DravoZa.Web.Helper.Log4Net.WriteLog(log4net.Core.Level.Error, ex.Message);
            }
        }

        private string UploadFileToServer()
        {
            try
            {
                // Only the first non-empty .xls or .xlsx upload is saved, and any later files in
                // the request are ignored.
                foreach (string file in Request.Files)
                {
                    var fileContent = Request.Files[file];
                    // Only the Excel files that the import reads are stored in the web folder.
                    if (fileContent.ContentLength > 0 && new[] { ".xls", ".xlsx" }.Contains(Path.GetExtension(fileContent.FileName).ToLower()))
                    {
                        string timeNow = DateTime.Now.ToString("yyyyMMddhhmmss");
                        fileNameDK = Path.GetFileNameWithoutExtension(fileContent.FileName) + Path.GetExtension(fileContent.FileName);

                        // The upload's name gets an underscore and a 14-digit time stamp before
                        // its extension, so list.xlsx becomes list_ followed by the stamp and then
                        // .xlsx. This keeps it apart from earlier uploads with the same name.
                        string fileName = Path.GetFileNameWithoutExtension(fileContent.FileName) + "_" + timeNow;
                        string extenstion = Path.GetExtension(fileContent.FileName);
                        filePathSave = fileName + extenstion;
                        var fileSave = System.IO.Path.Combine(this.HttpContext.Server.MapPath("~/FileUploads/MailData/"), fileName + extenstion);
                        fileContent.SaveAs(fileSave);
                        return fileSave;
                    }
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        #region Thông tin chiến dịch
        public ActionResult DetailsNhomEmail(int? id, string idNhomEmail)
        {
            GetListDetails(id, idNhomEmail, "DetailsNhomEmail");
            return View();
        }

        public ActionResult DialogNhomEmail()
        {
            return PartialView("_DialogNhomEmail");
        }

        public JsonResult LoadGridNhomEmail(GridSettings grid, string idChienDich, string chuoiNhomEmailDaChon)
        {
            // Group IDs already chosen arrive comma-separated, and a null string makes Split throw
            // outside any catch.
            string[] arrayNhomEmail = chuoiNhomEmailDaChon.Split(',');
            var data = _services.LoadGridNhomEmail(idChienDich, arrayNhomEmail);
            // SetupGrid runs before ToJqGridData, and the grid's page index and size then select
            // the page returned. AllowGet lets jqGrid load the data with GET.
            data = JqGrid.SetupGrid(grid, data);
            return Json(data.ToJqGridData(grid.PageIndex, grid.PageSize), JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region Thông tin email
        public ActionResult DialogEmail()
        {
            ComboboxNhomEmail();
            return PartialView("_DialogEmail");
        }

        public JsonResult LoadGridEmail(GridSettings grid, string idNhomEmail, string chuoiEmailDaChons)
        {
            // Unlike the group grid, the addresses already chosen are separated by semicolons.
            string[] arrayEmail = chuoiEmailDaChons.Split(';');
            var data = _services.LoadGridEmail(idNhomEmail, arrayEmail);
            data = JqGrid.SetupGrid(grid, data);
            return Json(data.ToJqGridData(grid.PageIndex, grid.PageSize), JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
