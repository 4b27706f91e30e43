/*
 * Stores uploaded files under folder paths and offers small file and string helpers. Stored names
 * come from a counter kept in IDOrder.txt inside the folder. MatchFile reads the counter, adds
 * one, prefixes it to the original name and writes the new value back. UploadFileFromHtmlFile and
 * UploadFileHtml refuse extensions listed in ServerTypes. UploadFiles instead sends those files to
 * a second folder. StorePath is joined to file names by plain concatenation, so it must end with a
 * separator.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using ValneTec.MVC.DravoZa.Data.Common;

namespace ValneTec.MVC.DravoZa.Web.Common
{
    /// <summary>
    /// ServerTypes is compared with the lowercased result of Path.GetExtension. Matching therefore
    /// ignores case and checks only the last extension: a name like x.aspx.jpg yields .jpg.
    /// </summary>
    public class FileUtil
    {
        // Types a web server may run or read as its settings; they are never stored as uploads.
        private static readonly string[] ServerTypes = { ".aspx", ".asp", ".php", ".jsp", ".dll", ".pl",
            ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".cshtml", ".vbhtml", ".master", ".svc", ".rem", ".soap", ".config",
            ".asa", ".cer", ".cdx", ".shtml", ".stm", ".phtml", ".php3", ".php4", ".php5", ".jspx", ".cgi" };

        /// <summary>
        /// A missing counter file is created empty, so the first read returns an empty string.
        /// </summary>
        private static string ReadFileOrder(string StorePath)
        {
            string DirPath = StorePath + "/IDOrder.txt";

            if (!File.Exists(DirPath))
            {
                File.Create(DirPath).Close();
            }


            String fileOrder = File.ReadAllText(DirPath);
            return fileOrder;
        }

        /// <summary>
        /// The new value overwrites the whole counter file.
        /// </summary>
        private static void SaveFileOrder(String IdFile, string StorePath)
        {
            string DirPath = StorePath + "/IDOrder.txt";

            if (!File.Exists(DirPath))
            {
                File.Create(DirPath).Close();
            }

            File.WriteAllText(DirPath, IdFile);
        }

        /// <summary>
        /// Example: the counter file holds 7 and fileName is a.pdf. The file then holds 8 and the
        /// method returns 8_a.pdf.
        /// </summary>
        private static string MatchFile(String fileName, string StorePath)
        {
            int fileOrder = DbUtils.ToInteger(ReadFileOrder(StorePath)) + 1;
            string matchFileName = fileOrder + "_" + fileName;
            SaveFileOrder(fileOrder.ToString(), StorePath);
            return matchFileName;

        }

        /// <summary>
        /// Saves a WebForms FileUpload under a counter-prefixed name and returns that name. If
        /// anything inside the try throws, it returns an empty string.
        /// </summary>
        public static string UploadFile(FileUpload filePath, string StorePath)
        {
            string systemdocument_id = "";
            string filename = Path.GetFileName(filePath.FileName);
            string fileextension = Path.GetExtension(filePath.FileName).ToLower();
            try
            {
                if (filePath != null)
                {
                    if (!Directory.Exists(StorePath))
                    {
                        Directory.CreateDirectory(StorePath);
                    }
                    // The counter advances before SaveAs, so a failed save still uses up a number.
                    systemdocument_id = MatchFile(filename, StorePath);

                    filePath.SaveAs(StorePath + systemdocument_id);
                }

            }
            catch { systemdocument_id = ""; }
            return systemdocument_id;
        }

        /// <summary>
        /// Cuts s at the first whitespace at or after index len and appends "..." when text was
        /// dropped. Example: s = "hello world foo" and len = 3. x moves past the "l" and "o" at
        /// indexes 3 and 4 and stops at the space at index 5, giving "hello...". If no whitespace
        /// follows, x reaches s.Length and s comes back whole with no ellipsis.
        /// </summary>
        public static string FirstSubString(string s, int len)
        {
            string rs = "";
            if (s.Length <= len || s.Length == 1)
            {
                rs = s;
            }
            else
            {
                int x = len;
                while (s.Length > x && s.Substring(x, 1).Trim() != "")
                {
                    x++;
                }

                rs = s.Substring(0, x);
                if (rs.Length < s.Length)
                {
                    rs += "...";
                }
            }
            return rs;

        }
        /// <summary>
        /// Saves every file posted with the current request. Each name is the current tick count
        /// plus the lowercased extension; the original name is dropped. Files whose extension is in
        /// ServerTypes go to StorePathOther instead of StorePath. Nothing is returned.
        /// </summary>
        public static void UploadFiles(string StorePath, string StorePathOther)
        {
            HttpContext context = HttpContext.Current;
            HttpFileCollection fileSent = context.Request.Files;

            for (int i = 0; i < fileSent.Count; i++)
            {
                HttpPostedFile postedFile = fileSent[i];
                string typefile = Path.GetExtension(postedFile.FileName).ToLower();
                string filename = Path.GetFileName(postedFile.FileName);
                // A file input posted without a chosen file gives an empty name and is skipped.
                if (filename != string.Empty)
                {
                    try
                    {
                        if (Array.IndexOf(ServerTypes, typefile) < 0)
                        {
                            if (!Directory.Exists(StorePath))
                            {
                                Directory.CreateDirectory(StorePath);
                            }
                            postedFile.SaveAs(StorePath + DateTime.Now.Ticks + typefile);
                        }
                        else
                        {
                            if (!Directory.Exists(StorePathOther))
                            {
                                Directory.CreateDirectory(StorePathOther);
                            }
                            postedFile.SaveAs(StorePathOther + DateTime.Now.Ticks + typefile);
                        }


                    }
                    catch { }

                }
            }
        }

        /// <summary>
        /// Handles only the first posted file, so the request must carry at least one. Returns the
        /// stored counter-prefixed name, an empty string for a refused extension, or the empty name
        /// when no file was chosen.
        /// </summary>
        public static string UploadFileFromHtmlFile(string StorePath)
        {
            string filename = "";
            HttpContext context = HttpContext.Current;
            HttpFileCollection fileSent = context.Request.Files;

            HttpPostedFile postedFile = fileSent[0];
            string typefile = Path.GetExtension(postedFile.FileName).ToLower();
            filename = Path.GetFileName(postedFile.FileName);
            if (filename != string.Empty)
            {
                if (Array.IndexOf(ServerTypes, typefile) < 0)
                {
                    if (!Directory.Exists(StorePath))
                    {
                        Directory.CreateDirectory(StorePath);
                    }
                    filename = MatchFile(Path.GetFileName(postedFile.FileName), StorePath);
                    postedFile.SaveAs(StorePath + filename);
                }
                else
                {
                    filename = "";
                }
            }
            return filename;
        }

        /// <summary>
        /// MVC counterpart taking an HttpPostedFileBase, with the same extension check and counter
        /// naming. Returns the stored name, or an empty string when the name is empty or the
        /// extension is refused.
        /// </summary>
        public static string UploadFileHtml(HttpPostedFileBase f, string StorePath)
        {
            string filename = Path.GetFileName(f.FileName);
            string typefile = Path.GetExtension(f.FileName).ToLower();
            if (filename != string.Empty)
            {
                if (Array.IndexOf(ServerTypes, typefile) < 0)
                {
                    if (!Directory.Exists(StorePath))
                    {
                        Directory.CreateDirectory(StorePath);
                    }
                    filename = MatchFile(filename, StorePath);

                    f.SaveAs(StorePath + filename);
                }
                else
                {
                    filename = "";
                }
            }
            else
            {
                filename = "";
            }
            return filename;
        }

        /// <summary>
        /// Returns 1 when the file existed and was deleted and 0 when it did not exist. Exceptions
        /// from File.Delete reach the caller.
        /// </summary>
        public static int DeleteFile(String FilePath)
        {
            int result;
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
                return 1;
            }
            else
            {
                result = 0;
            }





            return result;
        }


        /// <summary>
        /// Unlike the other members, this is an instance method. It returns false both when the
        /// file is missing and when deletion throws.
        /// </summary>
        public bool DeleteFileOfServer(string pathFile)
        {
            FileInfo fi = new FileInfo(pathFile);
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
                return false;
        }
    }
}
