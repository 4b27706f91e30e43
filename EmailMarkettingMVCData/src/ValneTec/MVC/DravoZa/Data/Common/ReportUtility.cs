using System.Collections.Generic;
using System.Collections;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    public class ReportUtility
    {
        /// <summary>
        /// Create instance of ReportUtility class
        /// </summary>
        public ReportUtility()
        {
            // Both lists start empty rather than null, so parameters and formulas can be added
            // without a check; assigning null through a setter drops that guarantee.
            this.ParamReports = new SortedList();
            this.Formulas = new SortedList();
            // Schema defaults to "dbo" and keeps it unless a caller overrides it.
            this.Schema = "dbo";
            this.TypeReport = 0;
        }
        /// <summary>
        /// Property: ReportName
        /// </summary>
        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }
        /// <summary>
        /// Property: FullPath
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
        public string FullPathExport
        {
            get { return fullPathExport; }
            set { fullPathExport = value; }
        }
        /// <summary>
        /// Property: FileType
        /// </summary>
        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }
        /// <summary>
        /// Property: Params which are passed to report to create
        /// report content.
        /// </summary>
        public SortedList ParamReports
        {
            // Entries are ordered by key, so keys must be non-null, unique and comparable with
            // each other; adding a duplicate key throws.
            get { return paramReports; }
            set { paramReports = value; }
        }
        /// <summary>
        /// Property: Formulas passed to report.
        /// </summary>
        public SortedList Formulas
        {
            get { return formulas; }
            set { formulas = value; }
        }
        /// <summary>
        /// Property: Success, if report is exported successfully.
        /// </summary>
        public bool Success
        {
            // Stays false until the export sets it, so a fresh instance reads as not exported.
            get { return success; }
            set { success = value; }
        }
        /// <summary>
        /// Property: Error, export report error.
        /// </summary>
        public string Error
        {
            get { return error; }
            set { error = value; }
        }
        /// <summary>
        /// Property: FileExport, path is exported report
        /// </summary>
        public string FileExport
        {
            get { return fileExport; }
            set { fileExport = value; }
        }
        /// <summary>
        /// Report type
        /// </summary>
        public int TypeReport 
        {
            get { return typeReport; }
            set { typeReport = value; }
        }
        /// <summary>
        /// Schema value
        /// </summary>
        public string Schema 
        {
            get { return schema; }
            set { schema = value; }
        }

        #region Declare variables

        private string reportName;
        private string fullPath;
        private string fullPathExport;
        private string fileType;
        private SortedList paramReports;
        private SortedList formulas;
        private bool success;
        private string error;
        private string fileExport;
        private int typeReport;
        private string schema;

        #endregion
    }
}
