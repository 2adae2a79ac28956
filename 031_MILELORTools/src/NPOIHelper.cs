using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace MILELOR.Tools
{
    /// <summary>
    /// Writes a table to an Excel (.xls) file, written from its callers (the export of the barcode
    /// and label screens): an optional title row, a row of column names, then one row a record.
    /// </summary>
    public class NPOIHelper
    {
        public static void Export(DataTable dt, string strHeaderText, string strFileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            int rowIndex = 0;
            if (!string.IsNullOrEmpty(strHeaderText))
            {
                sheet.CreateRow(rowIndex++).CreateCell(0).SetCellValue(strHeaderText);
            }
            IRow headerRow = sheet.CreateRow(rowIndex++);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                headerRow.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
            }
            foreach (DataRow row in dt.Rows)
            {
                IRow dataRow = sheet.CreateRow(rowIndex++);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    dataRow.CreateCell(i).SetCellValue(row[i].ToString());
                }
            }
            using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
    }
}
