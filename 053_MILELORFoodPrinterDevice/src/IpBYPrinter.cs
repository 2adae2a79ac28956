/*
 * Turns an order's print lines into formatted ticket rows and prints them on a network impact
 * printer through ImpactDLL.dll. PrintOut loads the order header, desk, party size and ticket
 * template, then builds one PrintObject per ticket and desk according to the kitchen rule: one
 * dish per ticket, all dishes on one ticket, or one ticket per class. Rows are built by the chain
 * GetPrintText → GetPRowDetail → GetPRowInfo → GetPRowMethod. Each step appends PRows to one
 * shared list and reads and overwrites instance fields for font, column width, running totals and
 * the current class name, so the steps must run in that order on one instance without
 * interleaving. Every finished ticket goes to printCmd.Print once per copy, and DoOpenConn,
 * DoPrint and DoCloseConn drive the device through a static handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;

namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// Printer driver that overrides the DoOpenConn, DoPrint and DoCloseConn hooks of IprintBase;
    /// PrintOut and the Get* builders produce the PrintObject rows that DoPrint writes one by one.
    /// </summary>
    public class IpBYPrinter : IprintBase
    {
        #region 属性
        /// <summary>
        /// The printer settings and lines of the last job, stored at the start of PrintOut; the
        /// builders take their data from parameters rather than from these fields.
        /// </summary>
        public MILELOR.Food.Model.PrintModel.PosPrinter posPrinter;
        public List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> lstPrint;
        #endregion
        #region 私有变量

        /// <summary>
        /// The handle and port type are static, so all instances share one open connection;
        /// DoOpenConn replaces both, and every native call passes them back to the DLL.
        /// </summary>
        public static IntPtr g_hComm;
        public static int Porttype;
        private string PrintIP
            = string.Empty;

        /// <summary>
        /// Model name sent together with the "02" code on every IsConn, Close and Print call to
        /// printCmd.
        /// </summary>
        private string PrintModel
            = "北洋 BTP-M388";

        /// <summary>
        /// Current font type and style, overwritten by each builder just before it calls GetPRow; a
        /// row keeps the values passed to it, so a later change does not alter rows already built.
        /// </summary>
        private int FontType = (int)FONTTYPE.FONT_C;
        private int FontStyle = (int)STYLE.STYLE_NORMAL;

        System.Drawing.Printing.PrintDocument printdoc = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Tickets built by the current PrintOut call, recreated at its start and all printed at
        /// its end.
        /// </summary>
        List<MILELOR.Food.Model.PrintModel.PrintObject> listPObj = new List<MILELOR.Food.Model.PrintModel.PrintObject>();
        MILELOR.Food.Model.PrintModel.PrintObject PrintItem = new MILELOR.Food.Model.PrintModel.PrintObject();

        /// <summary>
        /// Dispatcher for opening, closing and printing; every call passes it the "02" code and
        /// PrintModel.
        /// </summary>
        PrintCmd printCmd = new PrintCmd();
        /// <summary>
        /// Replaced by the printer's softId in PrintOut and then used for the desk, taste and
        /// quantity-flag lookups.
        /// </summary>
        int softid = MILELOR.Food.Model.SysParam.softId;
        /// <summary>
        /// Order-level values filled by PrintOut and printed by the header tags in GetPrintText.
        /// None is cleared between calls, so a value that is not found for the current order keeps
        /// whatever an earlier order left in it.
        /// </summary>
        string sheet_no = "";
        string print_type = "";
        string flowid = "";
        string sect = "";
        string server = "";
        string operid = "";
        string opertxt = "";
        string sheet_type = "";
        /// <summary>
        /// oper_date is the time printed on the ticket; first_opre_date is the order's first
        /// operation time, which GetPrintText compares with each line's create_date.
        /// </summary>
        string oper_date = "";
        string first_opre_date = "";
        /// <summary>
        /// Starts as "1" and is replaced by the desk status party size, or by the sale desk's
        /// man_nums when there is no desk status.
        /// </summary>
        string people_nums = "1";
        string pos_memo = "";
        string desk_no = "";

        /// <summary>
        /// 小票类型
        /// </summary>
        string temp_type = "58";

        /// <summary>
        /// 输出行数
        /// </summary>
        int temp_len = 32;

        /// <summary>
        /// 区域宽度
        /// </summary>
        int AreaWidth = 384;

        /// <summary>
        /// 字符宽度
        /// </summary>
        int chaWidth = 12;

        /// <summary>
        /// 打印字符长度
        /// </summary>
        int printStrLen = 32;

        /// <summary>
        /// 打印字符宽度
        /// </summary>
        int printStrWidth = 12;

        //总数量
        decimal totalNum = 0;

        //总金额
        decimal totalPri = 0;

        //字体宽度
        int nWidthTimes = 0;
        //字体高度
        int nHeightTimes = 0;
        //打印字体长度，相当于行空格数
        int nOrgx = 0;

        /// <summary>
        /// Font size name of the tag being built. GetPRow copies this field, not a parameter, into
        /// every row, so it must be set before each row is built.
        /// </summary>
        string fontsize = "小号字体";

        PrintCommon printCom = new PrintCommon();
        /// <summary>
        /// Data access for the order header, desk status, slave desks, taste lines and the
        /// per-taste quantity flag.
        /// </summary>
        MILELOR.Food.Printer.BLL.BizOrderManage bizOrder = new MILELOR.Food.Printer.BLL.BizOrderManage();

        /// <summary>
        /// Maps a font size name to width and height multipliers and supplies the flow number
        /// length.
        /// </summary>
        MILELOR.Food.Printer.BLL.BizCommand comm = new MILELOR.Food.Printer.BLL.BizCommand();


        /// <summary>
        /// Set by the first GetPrintText overload from the template's grouping flag; when it is
        /// true, GetPRowInfo prints a class heading each time the line's class changes.
        /// </summary>
        bool _ItemGroup = false;//类型分组
        #region 临时
        /// <summary>
        /// Class of the last heading printed. While it is empty no heading has been printed yet, so
        /// the first heading gets no separator above it.
        /// </summary>
        string clsName = string.Empty;//类型
        #endregion
        #endregion

        #region DLL

        /// <summary>
        /// Native ImpactDLL.dll entry points; each call takes the handle and port type held in
        /// g_hComm and Porttype.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern IntPtr Impact_Open(string lpName, int nComBaudrate, int nComDataBits, int nComStopBits, int nComParity, int nParam);

        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_Close(IntPtr hPort, int nPortType);

        /// <summary>
        /// 打印一行文本
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_S_TextOut(IntPtr hPort, int nPortType, string pszString, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle);


        /// <summary>
        /// Advances one line. DoPrint calls it only after rows whose LineFeed is true, so a run of
        /// rows with LineFeed false prints side by side on one paper line.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_FeedLine(IntPtr hPort, int nPortType);

        /// <summary>
        /// 走纸多行
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_FeedLines(IntPtr hPort, int nPortType, int nLines);

        /// <summary>
        /// DoPrint calls this with mode 0 and distance 0 after the trailing feed lines.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_CutPaper(IntPtr hPort, int nPortType, int nMode, int nDistance);

        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_SetRightSpacing(IntPtr hPort, int nPortType, int nDistance);

        [System.Runtime.InteropServices.DllImport("ImpactDLL.dll")]
        public static extern int Impact_SetLineSpacing(IntPtr hPort, int nPortType, int nDistance);



        #endregion DLL

        #region 验证打印机并连接

        /// <summary>
        /// Opens the connection through printCmd with the "02" code, this model and the given
        /// address, and returns its result unchanged.
        /// </summary>
        public MILELOR.Food.Model.Result IsConn(string sIP)
        {
            MILELOR.Food.Model.Result result = new MILELOR.Food.Model.Result();
            result = printCmd.OpenConn("02", PrintModel, sIP);
            return result;
        }
        #endregion
        #region 断开打印机
        /// <summary>
        /// Closes the connection through printCmd with the same code and model that IsConn used.
        /// </summary>
        public MILELOR.Food.Model.Result Close()
        {
            MILELOR.Food.Model.Result result = new MILELOR.Food.Model.Result();
            result = printCmd.CloseConn("02", PrintModel);
            return result;
        }

        #endregion

        #region 获取打印内容
        /// <summary>
        /// Appends the rows for one order line to pRows by walking the template tags in
        /// listPrintDetail in order and handling only the tags marked isPrint. Header tags print
        /// only while canPrint is true, footer tags (totals, print time, bottom separator) only
        /// when endPrint is true, and the num tag hands the dish rows to GetPRowDetail. i is the
        /// line's index within the ticket, and deskname is printed as the table number. An
        /// exception is logged and ends the walk, leaving the rows added before it in pRows.
        /// </summary>
        protected void GetPrintText(MILELOR.Food.Model.PrintType printType, List<MILELOR.Food.Model.PrintModel.PosPrintDetail> listPrintDetail, ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, MILELOR.Food.Model.PrintModel.pos_printdetailParam param, string cookroom_rule, int i, bool endPrint, string deskname, bool ItemGroup = false)
        {
            try
            {
                // Kept in a field because GetPRowInfo, reached through GetPRowDetail, reads the
                // grouping flag from there rather than from a parameter.
                _ItemGroup = ItemGroup;

                string temp_info = string.Empty;
                // oper_date is filled only while it is blank, so the first line's create_date, or
                // the cashier lookup in PrintOut, fixes the time printed for every later line and
                // ticket.
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    oper_date = param.create_date.ToStringEx();
                }

                string new_save_time = param.create_date.ToStringEx();
                // For the 細BA打印 type, a line whose save time text differs from the order's first
                // operation time gets [加菜] appended to the title; lines saved together with the
                // order keep the plain title.
                if (first_opre_date != new_save_time && printType == MILELOR.Food.Model.PrintType.细BA打印)
                {
                    temp_info = "[加菜]";
                }

                MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();

                string rowText = string.Empty;
                bool lineFeed = true;
                bool canPrint = true;
                // Under rules 2 and 3 several lines share one ticket, so header tags print only
                // for the first line (i = 0). Under rule 1 canPrint stays true, because every line
                // opens its own ticket.
                if ((cookroom_rule == "2" || cookroom_rule == "3") && i > 0)
                {
                    canPrint = false;
                }

                foreach (MILELOR.Food.Model.PrintModel.PosPrintDetail item in listPrintDetail)
                {
                    if (item != null && item.isPrint)
                    {
                        string PrintTag = item.PrintTag;
                        string PrintName = item.PrintName;

                        // Each tag sets its own size, and the characters per line follow from it.
                        // With AreaWidth 384 and chaWidth 12, normal width gives 384 / 12 = 32
                        // characters, and double width gives 384 / 24 = 16.
                        fontsize = item.fontSize;
                        nWidthTimes = comm.GetWidth(fontsize);
                        nHeightTimes = comm.GetHeight(fontsize);
                        printStrWidth = (nWidthTimes == PrintWidth.宽两倍打印) ? (chaWidth * 2) : chaWidth;
                        printStrLen = AreaWidth / printStrWidth;
                        switch (PrintTag)
                        {
                            case "title"://标题

                                if (canPrint)
                                {

                                    rowText = PrintName + temp_info;
                                    // Using the whole line length as nOrgx makes GetPRow center
                                    // the title, plus any [加菜] tag, across the full ticket width.
                                    nOrgx = printStrLen;
                                    FontType = (int)FONTTYPE.FONT_C;
                                    FontStyle = (int)STYLE.STYLE_BOLD;

                                    row = GetPRow(rowText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "Center");
                                    pRows.Add(row);
                                }
                                break;
                            case "brandNum"://桌号
                                if (canPrint)
                                {
                                    // GetPrintTag1 prints the label in normal type and the value
                                    // in bold FONT_A. Here the value is the desk passed in, so an
                                    // order spread over several desks gets one ticket per desk
                                    // name.
                                    GetPrintTag1(PrintName, deskname, lineFeed, ref pRows);
                                }
                                break;
                            case "sheet"://单号
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, sheet_no, lineFeed, ref pRows);
                                }
                                break;
                            case "flow"://单据号
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, flowid, lineFeed, ref pRows);
                                }
                                break;
                            case "sect"://部门
                                if (canPrint)
                                {
                                    // GetPrintTag prints label and value together in one normal
                                    // row, with no bold value.
                                    GetPrintTag(PrintName, sect, lineFeed, ref pRows);
                                }
                                break;
                            case "server"://服务员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, server, lineFeed, ref pRows);
                                }
                                break;
                            case "operdate"://时间
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, oper_date, lineFeed, ref pRows);
                                }
                                break;
                            case "ordermark"://整单备注
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, pos_memo, lineFeed, ref pRows);
                                }
                                break;
                            case "people_nums"://就餐人数
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, people_nums, lineFeed, ref pRows);
                                }
                                break;
                            case "operid"://收银员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, operid, lineFeed, ref pRows);
                                }
                                break;
                            case "opertxt"://收银员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, opertxt, lineFeed, ref pRows);
                                }
                                break;
                            case "hc_no"://换菜单号
                                // The change-dish number prints only when the line carries an
                                // hc_no, whatever canPrint says. Its row is flagged as a barcode
                                // row, so GetPRow splits off the number and DoPrint handles it on
                                // its own path.
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(PrintName, param.hc_no, lineFeed, ref pRows, true);
                                }
                                break;
                            case "hcflow_id"://换菜流水
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(PrintName, Convert.ToString(param.flow_id), lineFeed, ref pRows);
                                }
                                break;
                            case "num"://菜品明细
                                // Dish rows are never gated by canPrint. Every line adds its own
                                // dish rows, and GetPRowInfo adds its quantity and amount to the
                                // running totals.
                                GetPRowDetail(ref pRows, listPrintDetail, item, param, i, cookroom_rule);
                                break;
                            case "totalNum"://总数量
                                // Totals print only after the ticket's last line, when totalNum
                                // and totalPri hold the sums of that ticket; item.round gives the
                                // decimals CutQty uses.
                                if (endPrint)
                                {
                                    string totalNum_s = printCom.CutQty(totalNum, item.round);
                                    GetPrintTag1("总数量", totalNum_s, lineFeed, ref pRows);
                                }
                                break;
                            case "totalPri"://总金额
                                if (endPrint)
                                {
                                    string totalPri_s = printCom.CutQty(totalPri, item.round);
                                    GetPrintTag1("总金额", totalPri_s, lineFeed, ref pRows);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    // The print time is taken when the row is built and prints
                                    // only on the closing line of a ticket.
                                    GetPrintTag1("打印时间", MILELOR.Utility.DateTimeEx.GetNowLongDate, lineFeed, ref pRows);
                                }
                                break;
                            case "separateTop":
                                if (canPrint)
                                {
                                    // A separator of temp_len dashes, for example 32 dashes on a
                                    // 32-character ticket. nOrgx 0 leaves it unpadded, and the
                                    // size is fixed at 1 × 1 whatever the tag's font size is.
                                    rowText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    row = GetPRow(rowText, nOrgx, lineFeed, 1, 0, 1, 1, "");

                                    pRows.Add(row);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    rowText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    row = GetPRow(rowText, nOrgx, lineFeed, 1, 0, 1, 1, "");
                                    pRows.Add(row);
                                }
                                break;
                        }

                    }
                }


            }
            catch (Exception err)
            {
                // Failures are logged, not rethrown, so PrintOut goes on and prints whatever rows
                // were added.
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }
        }


        /// <summary>
        /// 获取打印内容 重载（删除phone，addr栏位）
        /// </summary>
        /// <param name="listPrintDetail"></param>
        /// <param name="pRows"></param>
        /// <param name="param"></param>
        protected void GetPrintText(MILELOR.Food.Model.PrintType printType, List<MILELOR.Food.Model.PrintModel.PosPrintDetail> listPrintDetail, ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, MILELOR.Food.Model.PrintModel.pos_printdetailParam param, string cookroom_rule, int i, bool endPrint)
        {
            try
            {
                // Does the same tag walk as the first overload but takes no desk name and no
                // grouping flag. The table tag prints the order's desk_no, and _ItemGroup keeps
                // the value last stored by the first overload. PrintOut uses this form for rule 3.
                string temp_info = string.Empty;
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    oper_date = param.create_date.ToStringEx();
                }

                string new_save_time = param.create_date.ToStringEx();
                if (first_opre_date != new_save_time && printType == MILELOR.Food.Model.PrintType.细BA打印)
                {
                    temp_info = "[加菜]";
                }

                MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();

                string rowText = string.Empty;
                bool lineFeed = true;
                bool canPrint = true;
                // As in the first overload, the header is limited to the first line of a shared
                // ticket under rules 2 and 3.
                if ((cookroom_rule == "2" || cookroom_rule == "3") && i > 0)
                {
                    canPrint = false;
                }

                foreach (MILELOR.Food.Model.PrintModel.PosPrintDetail item in listPrintDetail)
                {
                    if (item != null && item.isPrint)
                    {
                        string PrintTag = item.PrintTag;
                        string PrintName = item.PrintName;

                        fontsize = item.fontSize;
                        nWidthTimes = comm.GetWidth(fontsize);
                        nHeightTimes = comm.GetHeight(fontsize);
                        printStrWidth = (nWidthTimes == PrintWidth.宽两倍打印) ? (chaWidth * 2) : chaWidth;
                        printStrLen = AreaWidth / printStrWidth;

                        switch (PrintTag)
                        {
                            case "title"://标题

                                if (canPrint)
                                {

                                    rowText = PrintName + temp_info;
                                    nOrgx = printStrLen;
                                    FontType = (int)FONTTYPE.FONT_C;
                                    FontStyle = (int)STYLE.STYLE_BOLD;

                                    row = GetPRow(rowText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "Center");
                                    pRows.Add(row);
                                }
                                break;
                            case "brandNum"://桌号
                                if (canPrint)
                                {
                                    // The order's desk_no, which PrintOut builds from dr_name and
                                    // the part of dr_no after an underscore, is used for every
                                    // copy.
                                    GetPrintTag1(PrintName, desk_no, lineFeed, ref pRows);
                                }
                                break;
                            case "sheet"://单号
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, sheet_no, lineFeed, ref pRows);
                                }
                                break;
                            case "flow"://单据号
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, flowid, lineFeed, ref pRows);
                                }
                                break;
                            case "sect"://部门
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, sect, lineFeed, ref pRows);
                                }
                                break;
                            case "server"://服务员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, server, lineFeed, ref pRows);
                                }
                                break;
                            case "operdate"://时间
                                if (canPrint)
                                {
                                    GetPrintTag1(PrintName, oper_date, lineFeed, ref pRows);
                                }
                                break;
                            case "ordermark"://整单备注
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, pos_memo, lineFeed, ref pRows);
                                }
                                break;
                            case "people_nums"://就餐人数
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, people_nums, lineFeed, ref pRows);
                                }
                                break;
                            case "operid"://收银员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, operid, lineFeed, ref pRows);
                                }
                                break;
                            case "opertxt"://操作员
                                if (canPrint)
                                {
                                    GetPrintTag(PrintName, opertxt, lineFeed, ref pRows);
                                }
                                break;
                            case "hc_no"://换菜单号
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(PrintName, param.hc_no, lineFeed, ref pRows, true);
                                }
                                break;
                            case "hcflow_id"://换菜流水
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(PrintName, Convert.ToString(param.flow_id), lineFeed, ref pRows);
                                }
                                break;
                            case "num"://菜品明细
                                // Dish rows and running totals are added for every line, as in the
                                // first overload.
                                GetPRowDetail(ref pRows, listPrintDetail, item, param, i, cookroom_rule);
                                break;
                            case "totalNum"://总数量
                                if (endPrint)
                                {
                                    string totalNum_s = printCom.CutQty(totalNum, item.round);
                                    GetPrintTag1("总数量", totalNum_s, lineFeed, ref pRows);
                                }

                                break;
                            case "totalPri"://总金额
                                if (endPrint)
                                {
                                    string totalPri_s = printCom.CutQty(totalPri, item.round);
                                    GetPrintTag1("总金额", totalPri_s, lineFeed, ref pRows);
                                }

                                break;
                            case "date":
                                if (endPrint)
                                {
                                    GetPrintTag1("打印时间", MILELOR.Utility.DateTimeEx.GetNowLongDate, lineFeed, ref pRows);
                                }

                                break;
                            case "separateTop":
                                if (canPrint)
                                {
                                    // Full-width dash separator at size 1 × 1, printed only while
                                    // header tags are allowed.
                                    rowText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    row = GetPRow(rowText, nOrgx, lineFeed, 1, 0, 1, 1, "");

                                    pRows.Add(row);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    rowText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    row = GetPRow(rowText, nOrgx, lineFeed, 1, 0, 1, 1, "");
                                    pRows.Add(row);
                                }
                                break;
                        }

                    }
                }


            }
            catch (Exception err)
            {
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }
        }

        /// <summary>
        /// 获取单个打印标签
        /// </summary>
        /// <param name="PrintName"></param>
        /// <param name="strParam"></param>
        /// <param name="pRows"></param>
        private void GetPrintTag(string printName, string strParam, bool lineFeed, ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, bool IsBarcode = false)
        {
            MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();
            string rowText = string.Empty;
            // Builds "label：value" with a full-width colon. An empty label drops the colon, and an
            // empty value leaves only the label. GetPRow splits barcode rows on this same colon.
            if (printName != "")
            {
                rowText = printName + "：";
            }
            if (strParam != "")
            {
                rowText += strParam;
            }

            // Always normal FONT_C with no padding; the size multipliers are taken from the
            // nWidthTimes and nHeightTimes that the current tag set.
            nOrgx = 0;
            FontType = (int)FONTTYPE.FONT_C;
            FontStyle = (int)STYLE.STYLE_NORMAL;

            row = GetPRow(rowText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "", IsBarcode);

            pRows.Add(row);

        }

        /// <summary>
        /// Prints a label and its value as two rows on one paper line. The label row has LineFeed
        /// false so the bold FONT_A value follows it directly, and only the value row carries the
        /// caller's lineFeed. With an empty value a single label row ends the line, for example
        /// "单号：" on its own.
        /// </summary>
        private void GetPrintTag1(string printName, string strParam, bool lineFeed, ref List<MILELOR.Food.Model.PrintModel.PRows> pRows)
        {
            MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();
            string rowText = string.Empty;

            if (printName != "")
            {
                rowText = printName + "：";
            }

            nOrgx = 0;
            FontType = (int)FONTTYPE.FONT_C;
            FontStyle = (int)STYLE.STYLE_NORMAL;
            // The font fields are left at FONT_A bold after this branch; the next builder resets
            // them before its own rows.
            if (strParam != "")
            {
                row = GetPRow(rowText, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                pRows.Add(row);


                nOrgx = 0;
                FontType = (int)FONTTYPE.FONT_A;
                FontStyle = (int)STYLE.STYLE_BOLD;
                row = GetPRow(strParam, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                pRows.Add(row);
            }
            else
            {
                row = GetPRow(rowText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                pRows.Add(row);
            }
        }


        /// <summary>
        /// Builds one PRows entry from the given text, layout and font values. When nOrgx is
        /// positive the text is fitted to a field of nOrgx characters by Print.GetPrintText using
        /// Align ("Left", "Right", "Center" or empty). A zero or negative nOrgx, which happens when
        /// a computed column runs out of room, leaves the text as it is.
        /// </summary>
        protected MILELOR.Food.Model.PrintModel.PRows GetPRow(string printText, int nOrgx, bool lineFeed, int fontType, int fontStyle, int nWidth = 1, int nHeight = 1, string Align = "", bool IsBarcode = false)
        {
            MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();

            if (nOrgx > 0)
            {
                printText = MILELOR.Utility.Print.GetPrintText(printText, Align, nOrgx);
            }

            row.PrintText = printText;
            // FontSize comes from the fontsize field, not from the nWidth and nHeight arguments,
            // so the two can differ for fixed 1 × 1 rows such as headers.
            row.FontSize = fontsize;
            row.LineFeed = lineFeed;
            row.nOrgx = nOrgx;
            row.nWidthTimes = nWidth;
            row.nHeightTimes = nHeight;
            row.nFontType = fontType;
            row.nFontStyle = fontStyle;
            row.IsPrintBar = IsBarcode;
            // Barcode rows are split at the full-width colon. "换菜单号：H12" becomes the label "换菜单号："
            // and BarCodeNum "H12". Text without a colon keeps its full text and gets no barcode
            // number, so DoPrint skips the row.
            if (IsBarcode)
            {
                string[] sTemp = printText.Split('：');
                if (sTemp != null && sTemp.Length > 1)
                {
                    row.PrintText = sTemp[0] + "：";
                    row.BarCodeNum = sTemp[1];
                }
            }
            return row;
        }

        /// <summary>
        /// 获取打印菜品明细
        /// </summary>
        /// <param name="pRows"></param>
        /// <param name="printDetail"></param>
        /// <param name="param"></param>
        protected void GetPRowDetail(ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, List<MILELOR.Food.Model.PrintModel.PosPrintDetail> listPrintDetail, MILELOR.Food.Model.PrintModel.PosPrintDetail printDetail, MILELOR.Food.Model.PrintModel.pos_printdetailParam param, int i, string cookrule)
        {
            MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();
            string rowText = string.Empty;

            try
            {
                // A set-meal line (is_itemcs "1") is expanded: its component lines are fetched by
                // sheet, printer, sort number and cb_no, and each is printed as its own dish.
                // Components take the parent's department and server. Their amount is the parent's
                // sub_qty times the component's real_prc, for example 2 sets × 15 = 30. Each goes
                // through GetPRowInfo with flag false and setTaoCai true.
                if (MILELOR.Utility.Utils.ToStringEx(param.is_itemcs) == "1")
                {
                    MILELOR.Food.Model.PrintModel.pos_printdetailParam flag2 = new MILELOR.Food.Model.PrintModel.pos_printdetailParam();
                    flag2.softid = MILELOR.Food.Model.SysParam.softId;
                    flag2.sheet_no = param.sheet_no;
                    flag2.print_id = param.print_id;
                    flag2.sheet_sort = param.sheet_sort;
                    flag2.cb_no = param.cb_no;
                    flag2.bizType = MILELOR.Food.Model.BizType.获取套菜打印明细;
                    List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> lstDetail = MILELOR.Food.Printer.BLL.BizOrderManage.SelectPrintDetail(flag2);
                    // When the component query returns nothing, the set-meal line prints no dish
                    // rows and adds nothing to the totals.
                    if (lstDetail != null && lstDetail.Count > 0)
                    {
                        foreach (MILELOR.Food.Model.PrintModel.pos_printdetailParam detailParam in lstDetail)
                        {
                            detailParam.sect_no = param.sect_no;
                            detailParam.service_man = param.service_man;
                            MILELOR.Food.Model.PrintModel.pos_printdetailParam param2 = detailParam;
                            decimal? real_amt = param.sub_qty;
                            decimal? nullable3 = detailParam.real_prc;
                            decimal? nullable2 = ((!real_amt.HasValue || !nullable3.HasValue) ? new decimal?() : new decimal?((real_amt.GetValueOrDefault() * nullable3.GetValueOrDefault())));
                            param2.real_amt = nullable2.ToDecimal();
                            this.GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, detailParam, false, cookrule, true);
                        }
                    }
                }
                else
                {
                    // An ordinary line's amount is its own sub_qty times real_prc, for example 3 ×
                    // 12.5 = 37.5; if either is missing the product is null before ToDecimal. The
                    // line is printed with flag true, so it gets a line number, and with setTaoCai
                    // false.
                    MILELOR.Food.Model.PrintModel.pos_printdetailParam param2 = param;
                    decimal? real_amt = param.sub_qty;
                    decimal? nullable3 = param.real_prc;
                    decimal? nullable2 = ((!real_amt.HasValue || !nullable3.HasValue) ? new decimal?() : new decimal?((real_amt.GetValueOrDefault() * nullable3.GetValueOrDefault())));
                    param2.real_amt = nullable2.ToDecimal();
                    this.GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), ex.Message);
            }
        }

        //get PRow
        protected void GetPRowInfo(ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, List<MILELOR.Food.Model.PrintModel.PosPrintDetail> listPrintDetail, MILELOR.Food.Model.PrintModel.PosPrintDetail printDetail, int i, MILELOR.Food.Model.PrintModel.pos_printdetailParam param, bool flag, string cookrule, bool setTaoCai)
        {
            try
            {
                #region 菜品信息

                MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();
                string rowText = "";

                // sheet_sort is kept for the taste lookup at the end. Quantity and price go
                // through Utils.ToDecimal so nullable values can be summed and formatted.
                int sheet_sort = param.sheet_sort;
                decimal foodNum = MILELOR.Utility.Utils.ToDecimal(param.sub_qty);
                decimal foodPri = MILELOR.Utility.Utils.ToDecimal(param.real_prc);
                int foodID = MILELOR.Utility.Utils.ToIntEx(param.item_id);

                string foodName = param.item_name;
                string foodReturnMemo = param.ret_memo;
                string foodSaleMemo = param.sale_memo;//菜品特殊做法

                string linenum = "";
                // The line number is the 1-based position in the ticket, for example i = 2 gives
                // "3.".
                string tempLin = MILELOR.Utility.Utils.ToStringEx(i + 1) + ".";

                // In one-dish-per-ticket mode every ticket is numbered "1." and the totals
                // restart, so each ticket carries only its own dish, except between set-meal
                // components.
                if (cookrule == "1")
                {
                    tempLin = MILELOR.Utility.Utils.ToStringEx(1) + ".";
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }

                // Widths measured by Print.GetSubString drive all the column arithmetic below.
                // foodNameLen is measured again after each marker is added, so the quantity column
                // stays aligned.
                int lineLen = MILELOR.Utility.Print.GetSubString(tempLin);
                int foodNameLen = MILELOR.Utility.Print.GetSubString(foodName);

                //总数量 总金额
                totalNum += MILELOR.Utility.Utils.ToDecimal(param.sub_qty);
                // Running totals of the current ticket. PrintOut zeroes them before each ticket,
                // and GetPRowMethod adds taste surcharges to totalPri.
                totalPri += param.real_amt;

                //原单菜式需要前面加"☆"
                if (MILELOR.Utility.Utils.ToStringEx(param.isprimary) == "0")
                {
                    foodName = "☆" + foodName;
                    // Component names are indented by the width of the line number text so they
                    // sit under the numbered dish name; "1." indents by its measured width.
                    foodName = MILELOR.Utility.Print.PaddingLeft(foodName, lineLen);
                    foodNameLen = MILELOR.Utility.Print.GetSubString(foodName);
                }

                //显示主套菜品
                if (MILELOR.Utility.Utils.ToStringEx(param.is_itemcs) == "1" && MILELOR.Utility.Utils.ToStringEx(param.isprimary) == "1")
                {
                    //菜品顺序在前面加"★"
                    foodName = "★" + foodName;
                    foodNameLen = MILELOR.Utility.Print.GetSubString(foodName);
                    // The set-meal main line carries the line number. Otherwise only lines with
                    // flag true, the ordinary lines, are numbered, so components print without a
                    // number.
                    linenum = tempLin;
                }
                else
                {
                    if (flag)
                    {
                        linenum = tempLin;
                    }
                }

                // taocai decides whether the column header (dish, quantity, price) and its
                // separator go above this dish. Ordinary lines get it always under rule 1, where
                // each ticket holds one dish, and otherwise only for i = 0. Set-meal rows follow
                // the same rule except that components (isprimary "0") never get it, so the header
                // sits above the main row.
                bool taocai = false;

                //是否打印菜品标题  即菜品 数量：单位 价格
                if (setTaoCai)
                {
                    if (cookrule == "1")
                    {
                        taocai = true;
                        if (MILELOR.Utility.Utils.ToStringEx(param.isprimary) == "0")
                        {
                            taocai = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            taocai = true;
                        }
                        if (MILELOR.Utility.Utils.ToStringEx(param.isprimary) == "0")
                        {
                            taocai = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        taocai = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            taocai = true;
                        }
                    }
                }

                #endregion

                #region 菜品单位
                string foodUnit = "";
                // The taste tag's lineFeed chooses between one row per taste and all tastes on one
                // row in GetPRowMethod; without a taste tag the single-row form is used.
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                bool tasteLineFeed = false;
                if (printDetail != null)
                {
                    tasteLineFeed = printDetail.lineFeed;
                }

                #region 菜品数量

                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "num");
                // Dish rows use the num tag's font size and rounding, with small type and 0
                // decimals when there is no num tag. printStrLen is recomputed because the
                // previous tag may have set a different width.
                fontsize = "小号字体";
                int numRound = 0;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    numRound = printDetail.round;
                }
                nWidthTimes = comm.GetWidth(fontsize);
                nHeightTimes = comm.GetHeight(fontsize);
                printStrWidth = (nWidthTimes == PrintWidth.宽两倍打印) ? (chaWidth * 2) : chaWidth;
                printStrLen = AreaWidth / printStrWidth;

                //字体  
                FontType = (int)FONTTYPE.FONT_C;
                //字体类型
                FontStyle = (int)STYLE.STYLE_NORMAL;

                // The formatted quantity is measured as well; numText is the same string and is
                // passed to GetPRowMethod so each taste row repeats the dish quantity.
                string foodNum_s = printCom.CutQty(foodNum, numRound, 7);
                nOrgx = 0;
                string numText = printCom.CutQty(foodNum, numRound, 7);
                int foodNumLen = MILELOR.Utility.Print.GetSubString(numText);

                #endregion
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                if (printDetail != null && printDetail.isPrint)
                {
                    // The unit prints only when the unit tag is enabled. item_size is preferred,
                    // and unit_no is used when the size is blank. When the unit is empty its width
                    // is 0 in the sums below.
                    foodUnit = MILELOR.Utility.Utils.ToStringEx(param.item_size);
                    if (string.IsNullOrWhiteSpace(foodUnit))
                    {
                        foodUnit = MILELOR.Utility.Utils.ToStringEx(param.unit_no);
                    }
                }
                int foodUnitLen = MILELOR.Utility.Print.GetSubString(foodUnit);
                int foodNumLen1 = MILELOR.Utility.Print.GetSubString(foodNum_s);
                #region 菜品金额

                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");

                // Price decimals come from the pri tag, or 2 without one. priText2 always uses 2
                // decimals, and its width goes to GetPRowMethod to size the surcharge price field.
                int foodPriRound = 2;
                if (printDetail != null)
                { foodPriRound = printDetail.round; }

                string priText = printCom.CutQty(foodPri, foodPriRound, 8);
                int foodPriLen = MILELOR.Utility.Print.GetSubString(priText);

                string priText2 = printCom.CutQty(foodPri, 2, 8);
                int foodPriLen1 = MILELOR.Utility.Print.GetSubString(priText2);

                #endregion
                #endregion
                #region 菜品信息拼接
                // The layout depends on whether the pri tag is enabled. With it, the row is
                // number, name, quantity, unit and price; without it, number, name, quantity and
                // unit.
                if (printDetail != null && printDetail.isPrint)
                {
                    #region  菜品数量和价格头部
                    string foodTitle = "  菜品";
                    int foodTitleLen = MILELOR.Utility.Print.GetSubString(foodTitle);

                    string numTitle = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        numTitle = "数量/单位";
                    }
                    int numTitleLen = MILELOR.Utility.Print.GetSubString(numTitle);

                    string priTitle = "价格";
                    int priTitleLen = MILELOR.Utility.Print.GetSubString(priTitle);
                    if (taocai)
                    {
                        // Header columns: the price title right-aligned in 7 characters, the
                        // quantity title in 10, and the dish title in the rest, for example 32 -
                        // 10 - 7 = 15 on a 32-character ticket. Titles are always printed at 1 ×
                        // 1.
                        nOrgx = temp_len - 10 - 7;
                        row = GetPRow(foodTitle, nOrgx, false, FontType, FontStyle, 1, 1, "Left");
                        pRows.Add(row);

                        nOrgx = 10;
                        row = GetPRow(numTitle, nOrgx, false, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(row);

                        nOrgx = 7;
                        row = GetPRow(priTitle, nOrgx, true, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(row);

                        rowText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        row = GetPRow(rowText, nOrgx, true, 1, 0, 1, 1, "");
                        pRows.Add(row);
                    }

                    // With grouping on, a change of class prints a centered "(class)" heading,
                    // with a separator above it unless it is the first heading.
                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            rowText = "-".PadLeft(temp_len, '-');
                            nOrgx = 0;
                            row = GetPRow(rowText, nOrgx, true, 1, 0, 1, 1, "");
                            pRows.Add(row);
                        }
                        clsName = param.cls_name;
                        rowText = "(" + clsName + ")";
                        nOrgx = printStrLen;
                        row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "Center");
                        pRows.Add(row);
                    }
                    #endregion

                    //添加序号
                    if (linenum != "")
                    {
                        nOrgx = 0;
                        row = GetPRow(linenum, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }

                    int linenumLen = MILELOR.Utility.Print.GetSubString(linenum);

                    #region 菜品名称
                    nOrgx = 0;
                    row = GetPRow(foodName, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                    pRows.Add(row);

                    //添加数量
                    nOrgx = printStrLen - linenumLen - foodNameLen - foodUnitLen - foodPriLen - 1;
                    // The quantity is right-aligned in what is left of the line after number,
                    // name, unit, price and one space. With printStrLen 32, "1." of width 2, a
                    // name of 8, a unit of 2 and "12.00" of 5, that is 32 - 2 - 8 - 2 - 5 - 1 =
                    // 14. A result of 0 or less leaves the quantity unpadded.
                    row = GetPRow(foodNum_s, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                    pRows.Add(row);

                    //添加单位
                    if (foodUnit != "")
                    {
                        nOrgx = 0;
                        row = GetPRow(foodUnit, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }

                    nOrgx = 0;
                    // The price ends the paper line. It is passed with nOrgx 0, so it is not
                    // padded and follows the unit directly.
                    row = GetPRow(priText, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                    pRows.Add(row);
                    #endregion
                    #region 菜品做法及备注
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        // The return reason row prints whenever the returntxt tag is enabled, even
                        // when ret_memo is empty.
                        rowText = "退品原因：" + foodReturnMemo;
                        nOrgx = 0;
                        row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }

                    // The special-preparation memo prints only when it is not blank, prefixed by
                    // the tag's own name and a colon when that name is set.
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "salememo");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        string strTitle = printDetail.PrintName;
                        if (!string.IsNullOrWhiteSpace(strTitle))
                        {
                            strTitle += ":";
                        }
                        if (!string.IsNullOrWhiteSpace(foodSaleMemo))
                        {
                            rowText = strTitle + foodSaleMemo;
                            nOrgx = 0;
                            row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                            pRows.Add(row);
                        }
                    }
                    #endregion


                }
                else
                {

                    #region  菜品数量和价格头部
                    string foodTitle = "  菜品";
                    int foodTitleLen = MILELOR.Utility.Print.GetSubString(foodTitle);

                    string numTitle = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        numTitle = "数量/单位";
                    }
                    int numTitleLen = MILELOR.Utility.Print.GetSubString(numTitle);

                    if (taocai)
                    {
                        // Without prices the header has two columns: the quantity title
                        // right-aligned in its own measured width, and the dish title filling
                        // temp_len minus that width.
                        nOrgx = temp_len - numTitleLen;

                        row = GetPRow(foodTitle, nOrgx, false, FontType, FontStyle, 1, 1, "Left");
                        pRows.Add(row);

                        nOrgx = numTitleLen;
                        row = GetPRow(numTitle, nOrgx, true, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(row);

                        rowText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        row = GetPRow(rowText, nOrgx, true, 1, 0, 1, 1, "");
                        pRows.Add(row);
                    }

                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            rowText = "-".PadLeft(temp_len, '-');
                            nOrgx = 0;
                            row = GetPRow(rowText, nOrgx, true, 1, 0, 1, 1, "");
                            pRows.Add(row);
                        }
                        clsName = param.cls_name;
                        rowText = "(" + clsName + ")";
                        nOrgx = printStrLen;
                        row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "Center");
                        pRows.Add(row);
                    }
                    #endregion

                    //添加序号
                    if (linenum != "")
                    {
                        nOrgx = 0;
                        row = GetPRow(linenum, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }

                    int linenumLen = MILELOR.Utility.Print.GetSubString(linenum);

                    #region 菜品名称
                    nOrgx = 0;
                    row = GetPRow(foodName, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                    pRows.Add(row);

                    if (foodUnit != "")
                    {
                        // Same arithmetic without the price: 32 - 2 - 8 - 2 - 1 = 19 characters
                        // for the quantity, and the unit row then ends the line.
                        nOrgx = printStrLen - linenumLen - foodNameLen - foodUnitLen - 1;
                        row = GetPRow(foodNum_s, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                        pRows.Add(row);


                        nOrgx = 0;
                        row = GetPRow(foodUnit, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }
                    else
                    {
                        // Without a unit the quantity ends the line, right-aligned in 32 - 2 - 8 -
                        // 1 = 21 characters in the same example.
                        nOrgx = printStrLen - linenumLen - foodNameLen - 1;
                        row = GetPRow(foodNum_s, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                        pRows.Add(row);
                    }
                    #endregion
                    #region 菜品做法及备注
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        rowText = "退品原因：" + foodReturnMemo;
                        nOrgx = 0;
                        row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                    }

                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "salememo");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        string strTitle = printDetail.PrintName;
                        if (!string.IsNullOrWhiteSpace(strTitle))
                        {
                            strTitle += ":";
                        }
                        if (!string.IsNullOrWhiteSpace(foodSaleMemo))
                        {
                            rowText = strTitle + foodSaleMemo;
                            nOrgx = 0;
                            row = GetPRow(rowText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                            pRows.Add(row);
                        }
                    }
                    #endregion

                }

                // Tastes are looked up by the order number field and this line's sheet_sort.
                // Practice entries (type "01") are emitted before flavour entries (type "02"), and
                // each group only when it has entries.
                List<MILELOR.Food.Model.pos_detailtaste> lstTaste = bizOrder.SelectPrintDetailTaste(softid, sheet_no, sheet_sort);
                if (lstTaste != null && lstTaste.Count > 0)
                {

                    //做法
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, tasteLineFeed, "01", foodNum, foodNumLen, numText, foodPriLen1);

                    //口味
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, tasteLineFeed, "02", foodNum, foodNumLen, numText, foodPriLen1);
                }
                #endregion



            }
            catch (Exception err)
            {
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }
        }
        #endregion


        #region 方法

        /// <summary>
        /// Appends the practice or flavour rows of one dish and adds their surcharges to totalPri.
        /// tasteType selects entries whose taste_type contains it. With linefeed, each entry gets
        /// its own row with the dish quantity and, when prices print, its surcharge. Without it,
        /// all entries share one row as names joined by commas, with an amount in parentheses only
        /// when it is positive. A surcharge is multiplied by the dish quantity when GetQtyDou
        /// returns "1" for that taste.
        /// </summary>
        protected void GetPRowMethod(ref List<MILELOR.Food.Model.PrintModel.PRows> pRows, List<MILELOR.Food.Model.PrintModel.PosPrintDetail> listPrintDetail, List<MILELOR.Food.Model.pos_detailtaste> lstTaste, bool linefeed, string tasteType, decimal foodNum, int foodNumLen, string numText, int foodPriLen1)
        {
            try
            {
                FontType = (int)FONTTYPE.FONT_C;
                //字体类型
                FontStyle = (int)STYLE.STYLE_NORMAL;

                MILELOR.Food.Model.PrintModel.PRows row = new MILELOR.Food.Model.PrintModel.PRows();
                if (linefeed)
                {
                    //做法
                    List<MILELOR.Food.Model.pos_detailtaste> lstTasteTemp = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTasteTemp != null && lstTasteTemp.Count > 0)
                    {
                        string taste_no = "";
                        string taste_txt = "";
                        decimal taste_amt = 0;

                        string taste_tag = "  做法：";
                        if (tasteType == "02")
                        {
                            taste_tag = "  口味：";
                        }

                        // Entries are indented by the title's character count (Length, not
                        // GetSubString width), which is 5 for "  做法：".
                        int tasteLen = taste_tag.Length;

                        //做法换行
                        nOrgx = 0;
                        row = GetPRow(taste_tag, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);

                        foreach (MILELOR.Food.Model.pos_detailtaste item in lstTasteTemp)
                        {
                            taste_no = MILELOR.Utility.Utils.ToStringEx(item.taste_no);
                            taste_amt = MILELOR.Utility.Utils.ToDecimal(item.add_range);

                            // A per-quantity surcharge adds foodNum × add_range to the total, for
                            // example 2 × 3 = 6; any other flag adds add_range once, here 3.
                            string num_dou = bizOrder.GetQtyDou(softid, taste_no);
                            if (num_dou == "1")
                            {
                                //乘以菜品数量
                                totalPri += foodNum * taste_amt;
                            }
                            else
                            {
                                totalPri += taste_amt;
                            }

                            taste_txt = MILELOR.Utility.Utils.ToStringEx(item.teste_txt);
                            int tasteTxtLen = MILELOR.Utility.Print.GetSubString(taste_txt);

                            MILELOR.Food.Model.PrintModel.PosPrintDetail printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                            int asteRoundNum = 2;
                            if (printDetail != null)
                            {
                                asteRoundNum = printDetail.round;
                            }
                            // The printed surcharge is the single, unmultiplied amount shown
                            // without its sign, formatted with the pri tag's decimals (2 by
                            // default).
                            string priText = printCom.CutQty(Math.Abs(taste_amt), asteRoundNum, 8);
                            int priTextLen = MILELOR.Utility.Print.GetSubString(priText);

                            if (printDetail != null && printDetail.isPrint)
                            {
                                taste_txt = MILELOR.Utility.Print.PaddingLeft(taste_txt, tasteLen);
                                tasteTxtLen = MILELOR.Utility.Print.GetSubString(taste_txt);

                                nOrgx = 0;
                                row = GetPRow(taste_txt, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                                pRows.Add(row);

                                // The quantity is right-aligned between the taste name and the
                                // price field. With printStrLen 32, tasteLen 5, an indented name
                                // measuring 9 and foodPriLen1 5, this is 32 - 5 - 9 - 5 - 1 = 12.
                                nOrgx = printStrLen - tasteLen - tasteTxtLen - foodPriLen1 - 1;
                                row = GetPRow(numText, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(row);

                                // The surcharge is right-aligned in one more character than the
                                // 2-decimal dish price, for example 6 for "12.00", and it ends the
                                // line.
                                nOrgx = foodPriLen1 + 1;
                                row = GetPRow(priText, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(row);
                            }
                            else
                            {
                                taste_txt = MILELOR.Utility.Print.PaddingLeft(taste_txt, tasteLen);
                                tasteTxtLen = MILELOR.Utility.Print.GetSubString(taste_txt);

                                nOrgx = 0;
                                row = GetPRow(taste_txt, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                                pRows.Add(row);

                                // Without prices the quantity takes the rest of the line and ends
                                // it.
                                nOrgx = printStrLen - tasteLen - tasteTxtLen;
                                row = GetPRow(numText, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(row);
                            }

                        }
                    }

                }
                else
                {
                    //做法
                    List<MILELOR.Food.Model.pos_detailtaste> lstTasteTemp = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTasteTemp != null && lstTasteTemp.Count > 0)
                    {
                        string taste_text = "";
                        string tasteTitle = "  做法：";
                        if (tasteType == "02")
                        {
                            tasteTitle = "  口味：";
                        }
                        //做法换行
                        nOrgx = 0;
                        int tasteTitleLen = tasteTitle.Length;
                        row = GetPRow(tasteTitle, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);

                        string taste_no = "";
                        decimal taste_amt = 0;

                        #region 做法明细
                        foreach (MILELOR.Food.Model.pos_detailtaste item in lstTasteTemp)
                        {

                            taste_no = MILELOR.Utility.Utils.ToStringEx(item.taste_no);
                            taste_amt = MILELOR.Utility.Utils.ToDecimal(item.add_range);

                            // In this form the multiplied amount replaces taste_amt, so the total
                            // and the printed "(amount)" both use it: quantity 2 with add_range 3
                            // prints "(6)".
                            string num_dou = bizOrder.GetQtyDou(softid, taste_no);
                            if (num_dou == "1")
                            {
                                //乘以菜品数量
                                taste_amt = foodNum * taste_amt;
                            }

                            totalPri += taste_amt;

                            // Zero or negative amounts print the name alone, though they still
                            // change totalPri.
                            if (taste_amt > 0)
                            {
                                taste_text += MILELOR.Utility.Utils.ToStringEx(item.teste_txt) + "(" + taste_amt.ToString() + "),";
                            }
                            else
                            {
                                taste_text += MILELOR.Utility.Utils.ToStringEx(item.teste_txt) + ",";
                            }

                        }

                        // Drops the trailing comma, giving text such as "Spicy,Cheese(6)", which
                        // is then indented by the title length.
                        taste_text = taste_text.TrimEnd(',');

                        taste_text = MILELOR.Utility.Print.PaddingLeft(taste_text, tasteTitleLen);
                        nOrgx = 0;
                        row = GetPRow(taste_text, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes, "");
                        pRows.Add(row);
                        #endregion

                    }
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        #endregion

        #region 打印并断开连接

        /// <summary>
        /// 生成打印内容并逐份打印
        /// </summary>
        /// <param name="lstPrint"></param>
        /// <param name="posPrinter"></param>
        /// <returns></returns>
        public bool PrintOut(List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> lstPrint, MILELOR.Food.Model.PrintModel.PosPrinter posPrinter)
        {
            // flag becomes false only when the try block below throws; the order and desk lookups
            // before it run outside that block.
            bool flag = true;
            // A fresh ticket list for this call; every object added to it is printed at the end of
            // this same call.
            listPObj = new List<MILELOR.Food.Model.PrintModel.PrintObject>();
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;

            // softid is replaced by the printer's softId for this job, while the template lookup
            // below still uses SysParam.softId.
            softid = MILELOR.Utility.Utils.ToIntEx(posPrinter.softId);
            sheet_no = MILELOR.Utility.Utils.ToStringEx(posPrinter.sheetNo);
            print_type = posPrinter.printType;

            MILELOR.Food.Model.pos_master posMaster = new MILELOR.Food.Model.pos_master();
            // Order header: sheet type, first operation time, whole-order memo and desk name. When
            // it is missing, these fields keep their earlier values.
            posMaster = bizOrder.SelectPosMaster(softid, sheet_no);
            if (posMaster != null)
            {
                sheet_type = posMaster.sheet_type;
                first_opre_date = MILELOR.Utility.Utils.ToStringEx(posMaster.oper_date);
                pos_memo = posMaster.pos_memo;
                desk_no = posMaster.dr_name;
                // A dr_no containing an underscore adds its second part to the desk name, for
                // example dr_name "Hall" and dr_no "A1_2" give "Hall2".
                if (posMaster.dr_no.IndexOf("_") != -1)
                {
                    desk_no = posMaster.dr_name + posMaster.dr_no.Split('_')[1];
                }
            }
            //主副台模式
            List<string> lstDesk = new List<string>();
            // The desk list starts with the order's own desk, and every rule below builds one
            // ticket copy per name in it.
            lstDesk.Add(desk_no);

            MILELOR.Food.Model.bi_deskroom_statusParam statusParam = bizOrder.SelectDeskStatus(softid, sheet_no);
            if (statusParam != null)
            {
                people_nums = Convert.ToString(statusParam.people_nums);

                // For main_flag "2" or "3", when the first line asks for one bill per desk, the
                // list is replaced by the slave desk names returned for this order and desk. An
                // empty result keeps the original desk.
                if (statusParam.main_flag == "2" || statusParam.main_flag == "3")
                {
                    if (lstPrint[0].moredeskmorebill)
                    {
                        List<MILELOR.Food.Model.bi_deskroom_statusParam> desStatusParams = bizOrder.SelectSlaveDesk(softid, sheet_no, statusParam.dr_no);
                        if (desStatusParams != null && desStatusParams.Count > 0)
                        {
                            lstDesk.Clear();
                            foreach (MILELOR.Food.Model.bi_deskroom_statusParam item in desStatusParams)
                            {
                                lstDesk.Add(item.dr_name);
                            }

                        }
                    }
                }
            }
            else
            {
                // Without a desk status, the party size comes from the sale desk record when one
                // exists, and otherwise keeps its current value.
                MILELOR.Food.Model.pos_saledesk saledeskParam = bizOrder.SelectSaleDesk(softid, sheet_no);
                if (saledeskParam != null)
                    people_nums = Convert.ToString(saledeskParam.man_nums);
            }

            // The flow number is the last flowLen characters of the sheet number, for example the
            // last 4 of "XS20001234" give "1234"; a shorter sheet number is used whole.
            int flowLen = comm.GetFlowLength();

            //单据号
            flowid = sheet_no.Length > flowLen ? sheet_no.Substring(sheet_no.Length - flowLen, flowLen) : sheet_no;

            try
            {
                // All job settings come from the first line only: kitchen rule, copy count,
                // trailing feed lines, cut command, template number, department and server. A copy
                // count of 0 becomes 1.
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    #region - 获取参数 -

                    //设置打印方式
                    string cookroom_rule = MILELOR.Utility.Utils.ToStringEx(lstPrint[0].cookroom_rule);

                    //设置打印份数
                    int print_num = MILELOR.Utility.Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : MILELOR.Utility.Utils.ToIntEx(lstPrint[0].cookroom_num);

                    //设置打印行数
                    int print_line = MILELOR.Utility.Utils.ToIntEx(lstPrint[0].print_line);

                    //获取切纸指令
                    string cut_cmd = MILELOR.Utility.Utils.ToStringEx(lstPrint[0].cut_cmd);

                    //获取当前小票编号
                    string print_no = MILELOR.Utility.Utils.ToStringEx(lstPrint[0].print_no);

                    //获取部门
                    sect = lstPrint[0].sect_no;
                    server = lstPrint[0].service_man;


                    #region 获取小票打印样式

                    MILELOR.Food.Model.PrintModel.bi_printinfoParam pinfo = new MILELOR.Food.Model.PrintModel.bi_printinfoParam();
                    pinfo.softid = MILELOR.Food.Model.SysParam.softId;
                    pinfo.print_no = print_no;

                    List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> lstTemp =
                        MILELOR.Food.Printer.BLL.BizCookroomManage.SelectPrintStyle(pinfo);

                    string strPrintData = "";
                    string strStyle = "";
                    bool itemGroup = false;//是否按类别分组显示
                    // Template text, type, width, style and grouping flag come from the first
                    // style row. With no row, the text stays empty and the defaults remain.
                    if (lstTemp != null && lstTemp.Count > 0)
                    {
                        strPrintData = MILELOR.Utility.Utils.ToStringEx(lstTemp[0].print_text);
                        temp_type = MILELOR.Utility.Utils.ToStringEx(lstTemp[0].print_type);
                        temp_len = MILELOR.Utility.Utils.ToIntEx(lstTemp[0].print_len);
                        strStyle = lstTemp[0].print_style;
                        itemGroup = lstTemp[0].ItemGroup;
                    }

                    // Non-empty template text is passed through IOEDString.Out with a fixed key
                    // before LoadStyle reads it.
                    if (strPrintData != "")
                    {
                        string snkey = "PRINT_STYLE_KEY_PLACEHOLDER";

                        strPrintData = MILELOR.Utility.IOEDString.Out(strPrintData, snkey);
                    }

                    #endregion

                    // The width in characters is resolved by printCom from the ticket type and
                    // stored length. AreaWidth is that width times the character width, for
                    // example 48 × 12 = 576, and GetPrintText divides it again to get characters
                    // per line.
                    temp_len = printCom.GetPrintLen(temp_type, temp_len);
                    AreaWidth = temp_len * chaWidth;

                    // LoadStyle fills posPrinter from the template text; posPrinter.printDetails
                    // is the tag list walked for every ticket below.
                    printCom.LoadStyle(strPrintData, ref posPrinter);

                    //设置字符宽度
                    chaWidth = AreaWidth / temp_len;

                    // Normal width is the starting state before any tag sets its own size.
                    printStrLen = temp_len;
                    printStrWidth = chaWidth;

                    // The style number is converted to the ticket type, which decides the rule
                    // override, the cashier lookup and the [加菜] title tag.
                    MILELOR.Food.Model.PrintType printType = (MILELOR.Food.Model.PrintType)Enum.ToObject(typeof(MILELOR.Food.Model.PrintType), MILELOR.Utility.Utils.ToIntEx(strStyle));

                    // A bill (账单) always uses rule "2", so all its lines share one ticket per
                    // desk.
                    if (printType == MILELOR.Food.Model.PrintType.账单)
                    {
                        //根据出单厨房打印规则
                        cookroom_rule = "2";
                    }

                    //获取收银员
                    if (!string.IsNullOrWhiteSpace(strStyle) && printType == MILELOR.Food.Model.PrintType.信义酒足)
                    {
                        // Only for the 信义酒足 type with a style set: GetOperCon must return exactly
                        // three values, used as cashier id, cashier text and operation time, and
                        // the time overrides oper_date.
                        MILELOR.Food.Printer.BLL.BizOperManage bizOper = new MILELOR.Food.Printer.BLL.BizOperManage();
                        List<string> lstOperCon = bizOper.GetOperCon(strStyle, sheet_no, 0);
                        if (lstOperCon != null && lstOperCon.Count == 3)
                        {
                            operid = lstOperCon[0];
                            opertxt = lstOperCon[1];
                            oper_date = lstOperCon[2];
                        }
                    }
                    #endregion

                    #region - [开始打印] -
                    //一菜一张
                    if (cookroom_rule == "1")
                    {
                        // Rule "1": one ticket per line and desk. Each ticket is built with
                        // endPrint true, so it shows its own totals, which restart for every
                        // ticket.
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            foreach (string deskname in lstDesk)
                            {
                                #region
                                //总数量
                                totalNum = 0;
                                //总金额
                                totalPri = 0;
                                MILELOR.Food.Model.PrintModel.PrintObject printObject = new MILELOR.Food.Model.PrintModel.PrintObject();
                                printObject.PrintLine = print_line;
                                printObject.PrintNum = print_num;
                                printObject.AreaWidth = AreaWidth;
                                List<MILELOR.Food.Model.PrintModel.PRows> pRows = new List<MILELOR.Food.Model.PrintModel.PRows>();
                                GetPrintText(printType, posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, true, deskname);
                                printObject.ListPRows = pRows;
                                listPObj.Add(printObject);
                                #endregion
                            }
                        }
                    }
                    //多菜一张
                    else if (cookroom_rule == "2")
                    {
                        // Rule "2": one ticket per desk holding every line. With grouping on,
                        // lines are sorted by class name and then class number, so lines of one
                        // class are adjacent under one heading.
                        List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> lstTemps = null;
                        if (itemGroup)//同类别合并打印
                        {
                            lstTemps = lstPrint.OrderBy(p => p.cls_name).ThenBy(p => p.cls_no).ToList();
                        }
                        else
                        {
                            lstTemps = lstPrint;
                        }

                        foreach (string deskname in lstDesk)
                        {
                            #region
                            //总数量
                            totalNum = 0;
                            //总金额
                            totalPri = 0;
                            MILELOR.Food.Model.PrintModel.PrintObject printObject = new MILELOR.Food.Model.PrintModel.PrintObject();
                            printObject.PrintLine = print_line;
                            printObject.PrintNum = print_num;
                            printObject.AreaWidth = AreaWidth;
                            List<MILELOR.Food.Model.PrintModel.PRows> pRows = new List<MILELOR.Food.Model.PrintModel.PRows>();
                            // endPrint is true only for the last line, so the totals and the
                            // bottom separator close the ticket.
                            for (int i = 0; i < lstTemps.Count; i++)
                            {
                                bool endPrint = false;
                                if (i == lstTemps.Count - 1)
                                {
                                    endPrint = true;
                                }

                                GetPrintText(printType, posPrinter.printDetails, ref pRows, lstTemps[i], cookroom_rule, i, endPrint, deskname, itemGroup);
                                printObject.ListPRows = pRows;
                            }

                            listPObj.Add(printObject);
                            #endregion
                        }
                    }
                    //按出单厨房类别合并
                    else if (cookroom_rule == "3")
                    {
                        // Rule "3": lines are grouped by cls_no, and each class gets its own
                        // ticket per desk, with the cut command attached.
                        var NumAmt =
                          from c in lstPrint
                          group c by new
                          {
                              c.cls_no
                          } into b
                          select new
                          {
                              b.Key
                          };
                        foreach (var bodyNode in NumAmt)
                        {
                            string clsno = MILELOR.Utility.Utils.ToStringEx(bodyNode.Key.cls_no);
                            // Each line goes only on the ticket of its own class.
                            List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> lstPrintTemp =
                                lstPrint.Where(p => MILELOR.Utility.Utils.ToStringEx(p.cls_no) == clsno).ToList();
                            // Each class ticket restarts i at 0, so it gets its own header,
                            // numbering from "1." and its own totals.
                            if (lstPrintTemp != null && lstPrintTemp.Count > 0)
                            {
                                foreach (string deskname in lstDesk)
                                {
                                    #region
                                    //总数量
                                    totalNum = 0;
                                    //总金额
                                    totalPri = 0;
                                    MILELOR.Food.Model.PrintModel.PrintObject printObject = new MILELOR.Food.Model.PrintModel.PrintObject();
                                    printObject.PrintLine = print_line;
                                    printObject.PrintNum = print_num;
                                    printObject.CutCmd = cut_cmd;
                                    printObject.AreaWidth = AreaWidth;
                                    List<MILELOR.Food.Model.PrintModel.PRows> pRows = new List<MILELOR.Food.Model.PrintModel.PRows>();
                                    for (int i = 0; i < lstPrintTemp.Count; i++)
                                    {
                                        bool endPrint = false;
                                        if (i == lstPrintTemp.Count - 1)
                                        {
                                            endPrint = true;
                                        }

                                        // The overload without a desk name is used here, so the
                                        // table tag shows desk_no on every desk's copy.
                                        GetPrintText(printType, posPrinter.printDetails, ref pRows, lstPrintTemp[i], cookroom_rule, i, endPrint);
                                        printObject.ListPRows = pRows;
                                    }
                                    listPObj.Add(printObject);
                                    #endregion
                                }
                            }
                        }

                    }


                    #endregion
                }
                // Writes the complete ticket list as JSON to the debug log before printing.
                string tmp = MILELOR.Utility.JsonHelp.ToString(listPObj);
                MILELOR.Utility.Log.WriteDebug("北洋网口listPObj:" + tmp);
                foreach (MILELOR.Food.Model.PrintModel.PrintObject item in listPObj)
                {
                    // Each ticket is sent PrintNum times, one Print call per copy; tickets go out
                    // in the order they were built.
                    for (int i = 0; i < item.PrintNum; i++)
                    {
                        printCmd.Print("02", PrintModel, item);
                    }

                }
            }
            catch (Exception err)
            {
                // Any failure while building or printing marks the whole job as failed; tickets
                // sent before the failure stay printed.
                flag = false;
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);

            }
            return flag;
        }

        /// <summary>
        /// Prints one ticket on the open handle. It sets right spacing 0 and the line spacing,
        /// feeds one line, writes each row in order and feeds after rows whose LineFeed is true. It
        /// ends by feeding PrintLine lines and cutting. Any exception returns bResult false with an
        /// error message.
        /// </summary>
        public override MILELOR.Food.Model.Result DoPrint(MILELOR.Food.Model.PrintModel.PrintObject item)
        {
            MILELOR.Food.Model.Result result = new MILELOR.Food.Model.Result();

            result.bResult = false;

            System.Drawing.Image im = null;

            try
            {
                Impact_SetRightSpacing(g_hComm, Porttype, 0);
                //1.5倍行距
                Impact_SetLineSpacing(g_hComm, Porttype, 26);
                Impact_FeedLine(g_hComm, Porttype);
                // Rows arrive in build order. Consecutive rows with LineFeed false are written
                // into the same paper line, which is how label, quantity, unit and price share a
                // line.
                foreach (MILELOR.Food.Model.PrintModel.PRows row in item.ListPRows)
                {
                    if (!row.IsPrintBar)
                    {
                        Impact_S_TextOut(g_hComm, Porttype, row.PrintText, row.nWidthTimes, row.nHeightTimes, row.nFontType, row.nFontStyle);
                        if (row.LineFeed)
                        {
                            Impact_FeedLine(g_hComm, Porttype);
                        }
                    }
                    else
                    {
                        // A barcode row prints its label only when BarCodeNum is not blank; the
                        // image and font made for GetBarcode are disposed straight away.
                        if (!string.IsNullOrWhiteSpace(row.BarCodeNum))
                        {
                            Impact_S_TextOut(g_hComm, Porttype, row.PrintText, row.nWidthTimes, row.nHeightTimes, row.nFontType, row.nFontStyle);

                            System.Drawing.Font f = new System.Drawing.Font("verdana", 10);

                            byte[] pTemp = MILELOR.Food.Printer.BLL.BizPrintContent.GetBarcode(60, 170, 27, row.BarCodeNum, out im, f);
                            if (im != null) im.Dispose();
                            f.Dispose();
                        }
                    }

                }
                //打印结束切纸
                Impact_FeedLines(g_hComm, Porttype, item.PrintLine);
                // Mode 0 and distance 0 are passed for every ticket, after the trailing feed lines
                // from the template.
                Impact_CutPaper(g_hComm, Porttype, 0, 0);
                result.bResult = true;
            }
            catch (Exception err)
            {
                result.bResult = false;
                result.errMsg = "打印异常";
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }

            return result;
        }

        /// <summary>
        /// Static text of the last connection error; it is set on a failed open or close and is not
        /// cleared on success.
        /// </summary>
        public static string lasterror = "no error";
        /// <summary>
        /// Closes whatever handle is stored, then opens sIP and stores the new handle and port type
        /// 3 in the static fields, so any later DLL call from any instance uses this connection.
        /// </summary>
        public override MILELOR.Food.Model.Result DoOpenConn(string sIP)
        {
            MILELOR.Food.Model.Result result = new MILELOR.Food.Model.Result();
            result.bResult = false;
            try
            {
                // The previous handle is closed first so the new one replaces it.
                Impact_Close(g_hComm, Porttype);
                g_hComm = Impact_Open(sIP, 0, 0, 0, 0, 21);
                Porttype = 3;

                // A handle equal to -1 counts as a failed connection; any other value counts as
                // success.
                int res = g_hComm.ToInt32();
                //连接打印机失败
                if (res != -1)
                {
                    result.bResult = true;
                }
                else
                {
                    lasterror = "打印机连接无响应";
                    result.bResult = false;
                }
            }
            catch (Exception err)
            {
                result.bResult = false;
                lasterror = "打印机连接异常";
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }

            return result;
        }
        /// <summary>
        /// Closes the stored handle; only a return code of 1001 is treated as success, and any
        /// other code sets lasterror.
        /// </summary>
        public override MILELOR.Food.Model.Result DoCloseConn()
        {
            MILELOR.Food.Model.Result result = new MILELOR.Food.Model.Result();
            result.bResult = false;
            try
            {
                int res = Impact_Close(g_hComm, Porttype);

                if (res == 1001)
                {
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    lasterror = "断开打印机连接失败";
                }
            }
            catch (Exception err)
            {
                result.bResult = false;
                lasterror = "断开打印机连接异常";
                MILELOR.Utility.Log.WriteLog(typeof(IpBYPrinter), err.Message);
            }
            return result;
        }

        #endregion
    }


}
