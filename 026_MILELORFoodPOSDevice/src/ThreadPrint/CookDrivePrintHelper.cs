using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    /// <summary>
    /// 厨打机打印格式，按打印机编号缓存
    /// </summary>
    public class CookDrivePrintHelper
    {
        public static Dictionary<string, CookPrintModel> PrintStyle { get; set; } = new Dictionary<string, CookPrintModel>();

        /// <summary>
        /// 获取厨打机打印格式
        /// </summary>
        public static bool GetStyle(string print_no, out CookPrintModel Style)
        {
            bool isSuccess = false;
            Style = new CookPrintModel();
            try
            {
                if (PrintStyle.ContainsKey(print_no))
                {
                    Style = PrintStyle[print_no];
                    isSuccess = true;
                }
                else
                {
                    bi_printinfoParam pInfo = new bi_printinfoParam();
                    pInfo.softid = SysParam.softId;
                    pInfo.branch_jg = SysParam.BranchNo;
                    pInfo.print_no = print_no;
                    string miPassport = "YOUR_PASSPORT_KEY";

                    var styleList = BizCookroomManage.SelectPrintStyle(pInfo);
                    if (styleList?.Count > 0)
                    {
                        Style.softid = SysParam.softId;
                        Style.branch_jg = SysParam.BranchNo;
                        Style.print_no = print_no;
                        Style.print_text = styleList[0].print_text;
                        Style.print_text = string.IsNullOrEmpty(Style.print_text) ? "" : Style.print_text.Trim();
                        if (Style.print_text != "")
                        {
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
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CookDrivePrintHelper), ex);
            }

            return isSuccess;
        }
    }
}
