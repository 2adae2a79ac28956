/*
 * Exports the rows of a DataGridView into an .xls workbook built with NPOI, writes it to a path
 * the user picks in a save dialog, and records that folder in the POS configuration. ExportExcel
 * writes a bold, centred header row from the column headers. It then converts each cell according
 * to a one-letter type suffix in the column name. On a confirmed save it calls SaveDir, which
 * writes the folder into PosConfig and reloads it. CheckFiles stands apart: it uses the Win32
 * _lopen and CloseHandle calls to test whether an existing file can be opened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.BLL
{
    public class BizExport
    {
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        /// <summary>
        /// These two flags are OR-ed together as the _lopen mode in CheckFiles, asking for
        /// read-write access without denying sharing.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 64;

        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// 导出报表到Excel表
        /// </summary>
        /// <param name="directory">导出文件目录</param>
        /// <param name="DG">带导出的表格</param>
        /// <param name="errMsg">返回的文件名或错误信息</param>
        /// <returns></returns>
        public bool ExportExcel(string directory, DataGridView DG, ref string errMsg)
        {
            // This stays false on every path that reaches the final return (empty grid, cancelled
            // dialog or exception); only a confirmed save returns true directly.
            bool bResult = false;

            try
            {
                // A grid with no columns or no rows is rejected before a workbook is built, and
                // errMsg then holds a message instead of a file name.
                if (DG.Columns.Count <= 0 || DG.Rows.Count <= 0)
                {
                    errMsg = "没有数据可导出";
                    return bResult;
                }

                IWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet("交易汇总表");
                HSSFCellStyle TitleStyle = (HSSFCellStyle)workbook.CreateCellStyle();
                HSSFFont headfont = (HSSFFont)workbook.CreateFont();
                headfont.FontName = "Arial";
                headfont.FontHeightInPoints = 10;
                headfont.Boldweight = 32767;
                TitleStyle.SetFont(headfont);
                TitleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                // Row 0 holds the headers, so grid row rowid is written to sheet row rowid + 1.
                HSSFRow row = (HSSFRow)sheet.CreateRow(0);
                //填充表头 
                for (int i = 0; i < DG.Columns.Count; i++)
                {
                    row.CreateCell(i).SetCellValue(DG.Columns[i].HeaderText);
                    row.GetCell(i).CellStyle = TitleStyle;
                }
                //填充内容
                for (int rowid = 0; rowid < DG.Rows.Count; rowid++)
                {
                    row = (HSSFRow)sheet.CreateRow(rowid + 1);
                    for (int colid = 0; colid < DG.Columns.Count; colid++)
                    {
                        string sColumnName = DG.Columns[colid].Name;
                        sColumnName = string.IsNullOrEmpty(sColumnName) ? "" : sColumnName.Trim();
                        // This default matches no case below, so a column whose name is empty or
                        // has no one-letter suffix is exported as empty cells.
                        string sCoulumnType = "S0";
                        if (sColumnName != "")
                        {
                            // The type is the single character after the last underscore,
                            // upper-cased. For "amount_f", LastIndexOf gives 6, idx is 7 and len
                            // is 1, so the type is "F". A name with no underscore gives idx 0, so
                            // only a one-character name such as "d" yields a type.
                            int idx = sColumnName.LastIndexOf('_') + 1;
                            int len = sColumnName.Length - idx;
                            if (len == 1) sCoulumnType = sColumnName.Substring(idx).ToUpper();
                        }
                        string sValue = Utils.ToStringEx(DG.Rows[rowid].Cells[colid].Value);
                        switch (sCoulumnType)
                        {
                            case "S":
                                row.CreateCell(colid).SetCellValue(sValue);
                                break;
                            case "D":
                                DateTime dt;
                                DateTime.TryParse(sValue, out dt);
                                row.CreateCell(colid).SetCellValue(dt);
                                break;
                            case "B":
                                bool ok = false;
                                bool.TryParse(sValue, out ok);
                                row.CreateCell(colid).SetCellValue(ok);
                                row.GetCell(colid).SetCellType(CellType.Boolean);
                                break;
                            case "I":
                                int iValue = 0;
                                int.TryParse(sValue, out iValue);
                                row.CreateCell(colid).SetCellValue(iValue);
                                break;
                            case "F":
                                double fValue = 0f;
                                double.TryParse(sValue, out fValue);
                                row.CreateCell(colid).SetCellValue(fValue);
                                break;
                            default:
                                row.CreateCell(colid).SetCellValue("");
                                break;

                        }
                        // Width is measured in 1/256 of a character and is reset for every row, so
                        // the last row's value decides it. A value of length 4 gives (4 + 10) *
                        // 256 = 3584.
                        sheet.SetColumnWidth(colid, (sValue.Length + 10) * 256);
                    }
                }

                string outFile = "";
                SaveFileDialog saveDG = new SaveFileDialog();
                saveDG.DefaultExt = "xls";
                saveDG.Filter = "Excel文件|*.xls";
                saveDG.InitialDirectory = directory;
                MemoryStream ms = new MemoryStream();
                // Cancelling the dialog skips the write, leaves errMsg unchanged and ends with
                // false.
                if (saveDG.ShowDialog() == DialogResult.OK)
                {
                    outFile = saveDG.FileName;
                    // FileMode.Create overwrites an existing file; the using block closes the
                    // stream before the folder is saved.
                    using (FileStream fs = new FileStream(outFile, FileMode.Create))
                    {
                        workbook.Write(fs);
                    }
                    errMsg = outFile;
                    // SaveDir catches its own errors, so a failed configuration save still lets
                    // the export report success, with errMsg holding the full path.
                    SaveDir(outFile);
                    return true;
                }
                workbook = null;
                ms.Close();
                ms.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure, including an I/O error while writing the file, is logged and its
                // message is returned through errMsg with a false result.
                Log.WriteLog(this.GetType(), ex);
                errMsg = ex.Message;
            }


            return bResult;
        }

        /// <summary>
        /// Stores the folder of the exported file as LastExportDir in the shared PosConfig
        /// instance, saves the configuration to Config.xml and reloads it.
        /// </summary>
        private void SaveDir(string fileName)
        {
            try
            {
                string dir = Path.GetDirectoryName(fileName);

                PosConfig.PosInstance.setupOpSet.LastExportDir = dir;
                Xml.SaveConfig<PosConfig>(PosConfig.PosInstance, "", "Config.xml");
                PosConfig.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Returns true only when the file exists and _lopen can open it for read-write; a missing
        /// file returns false before any native call. The handle is closed at once, so the check
        /// leaves nothing open.
        /// </summary>
        public bool CheckFiles(string FileNames)
        {
         
                FileInfo f = new FileInfo(FileNames);
                if (!f.Exists)   //判断文件是否存在！            
                    return false;

               
                    
                IntPtr vHandle = _lopen(FileNames, OF_READWRITE | OF_SHARE_DENY_NONE);
                if (vHandle == HFILE_ERROR)
                    return false;

                CloseHandle(vHandle);

                return true;
    
               
        }


    }
}
