using System.Data;
using System.IO;
using ExcelDataReader;

namespace EmailMarketting.MVC.Data.Models.Common
{
    /// <summary>
    /// Reads one sheet of an Excel file (.xls or .xlsx) for LINQ: the first row gives the column
    /// names, the other rows become DataRows whose values are kept as read (type object).
    /// </summary>
    public class LinqToExcelProvider
    {
        private readonly string filePath;

        public LinqToExcelProvider(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// The rows of the named sheet; no rows when the file has no such sheet.
        /// </summary>
        public EnumerableRowCollection<DataRow> GetWorkSheet(string sheetName)
        {
            DataTable table = new DataTable(sheetName);
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    if (reader.Name != sheetName || !reader.Read())
                        continue;
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = System.Convert.ToString(reader.GetValue(i)).Trim();
                        table.Columns.Add(name.Length == 0 ? "Column" + (i + 1) : name, typeof(object));
                    }
                    while (reader.Read())
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < table.Columns.Count; i++)
                            row[i] = reader.GetValue(i) ?? System.DBNull.Value;
                        table.Rows.Add(row);
                    }
                    break;
                } while (reader.NextResult());
            }
            return table.AsEnumerable();
        }
    }
}
