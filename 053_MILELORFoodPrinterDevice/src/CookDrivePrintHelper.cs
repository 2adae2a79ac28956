/*
 * Resolves the print format for a kitchen printer number and keeps it in a static, process-wide
 * dictionary so that later lookups skip the database. GetStyle returns a cached entry when one
 * exists. Otherwise it queries BizCookroomManage.SelectPrintStyle, builds a CookPrintModel from
 * the first returned row, caches it and reports success. Set lets callers insert or replace an
 * entry directly, and GetStyle then returns that entry without querying.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;

namespace MILELOR.Food.Printer.Device
{
    public class CookDrivePrintHelper
    {
        /// <summary>
        /// Keyed by print_no; GetStyle adds an entry only after a successful query, so failed
        /// lookups leave nothing behind and are retried on the next call.
        /// </summary>
        public static  Dictionary<string,CookPrintModel> PrintStyle { get; set; } = new Dictionary<string, CookPrintModel>();

        /// <summary>
        /// 获取厨打机打印格式
        /// </summary>
        public static bool GetStyle(string print_no, out CookPrintModel Style)
        {
            bool isSuccess = false;
            // Style is never null on return, even when the method returns false, so callers must
            // check the bool rather than the object.
            Style = new CookPrintModel();
            try
            {
                if (PrintStyle.ContainsKey(print_no))
                {
                    // A cache hit hands back the stored instance itself, so changes a caller makes
                    // to it affect every later lookup.
                    Style = PrintStyle[print_no];
                    isSuccess = true;
                }
                else
                {
                    var DataCommon = new PrintCommon();
                    bi_printinfoParam pInfo = new bi_printinfoParam();
                    pInfo.softid = SysParam.softId;
                    pInfo.branch_jg = SysParam.BranchNo;
                    pInfo.print_no = print_no;
                    try
                    {
                        string miPassport = "YOUR_PASSPORT_KEY";
                        
                        var styleList = BizCookroomManage.SelectPrintStyle(pInfo);
                        // A null or empty result skips caching and leaves isSuccess false.
                        if (styleList?.Count>0)
                        {
                            Style.softid = Model.SysParam.softId;
                            Style.branch_jg = SysParam.BranchNo;
                            Style.print_no = print_no;
                            Style.print_text = styleList[0].print_text;
                            // A null template becomes "" and surrounding whitespace is trimmed, so
                            // the check below treats a blank template as empty.
                            Style.print_text = string.IsNullOrEmpty(Style.print_text) ? "" : Style.print_text.Trim();
                            if (Style.print_text != "")
                            {
                                // Only non-empty template text is passed through IOEDString.Out
                                // with miPassport.
                                Style.print_text = IOEDString.Out(Style.print_text, miPassport);
                            }
                            Style.temp_type = Utils.ToIntEx(styleList[0].print_type);
                            Style.temp_len = Utils.ToIntEx(styleList[0].print_len);
                            Style.print_style = styleList[0].print_style;
                            Style.ItemGroup = styleList[0].ItemGroup;                                            
                            Style.isPrintDetail = styleList[0].PrintDetail;                                            
                            Style.ItemNameNoLineFeed = styleList[0].ItemNameNoLineFeed;    
                            Style.kcordertablet_no = styleList[0].KCOrdertablet_no;    
                            Style.KCOrderPrintRealDrName = styleList[0].KCOrderPrintRealDrName;    
                            Style.serverManPrintBeAloneOper = styleList[0].PrintBealoneoper;    
                            PrintStyle.Add(print_no, Style);
                            isSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here returns false, and Style may already hold some copied
                        // fields.
                        Log.WriteLog(typeof(CookDrivePrintHelper), ex);
                    }
                }

            }
            catch (Exception Exc)
            {
                Log.WriteLog(typeof(CookDrivePrintHelper), Exc);
            }

            return isSuccess;
        }

        /// <summary>
        /// Inserts or overwrites the entry for print_no, so a later GetStyle call returns this
        /// Style without querying.
        /// </summary>
        public static void Set(string print_no, CookPrintModel Style)
        {
            if (PrintStyle.ContainsKey(print_no))
            {
                PrintStyle[print_no] = Style;
            }
            else
            {
                PrintStyle.Add(print_no, Style);
            }

                    
        }
    }
}
