/*
 * Builds kitchen and receipt tickets for one order as lists of formatted print rows and sends them
 * to a network receipt printer. PrintOut loads the order header, the ticket style and the paper
 * width. Then, by cookroom_rule, it makes one PrintObject per dish (rule 1), one for all dishes
 * (rule 2) or one per dish category (rule 3). GetPrintText walks the configured print items, and
 * the "num" item goes down through GetPRowDetail, GetPRowInfo and GetPRowMethod to emit dish,
 * component and taste rows. These methods share instance fields (header strings, font settings,
 * nOrgx, fontsize and the running totals totalNum and totalPri), so rows must be built in order
 * and only after PrintOut has filled those fields. DoPrint writes a PrintObject's rows to the port
 * held in the static g_hComm, which DoOpenConn opens and DoCloseConn closes.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    /// <summary>
    /// 北洋
    /// </summary>
    public class IpBYPrinter : IprintBase
    {
        //打印机IP
        private string PrintIP = string.Empty;
        //打印机型号
        private string PrintModel = "北洋 BTP-M388";
        //当前打印字体类型
        private int FontType = 3;
        //当前打印字体样式
        private int FontStyle = 0;
        private PrintDocument printdoc = new PrintDocument();
        //当前打印内容
        public MILELOR.Food.Model.PrintModel.PosPrinter posPrinter;
        /// <summary>
        /// Set by PrintOut to the dish rows of the current job; PrintOut itself works from its
        /// parameter of the same name.
        /// </summary>
        public List<pos_printdetailParam> lstPrint;
        //当前打印单打印对象集合
        private List<PrintObject> listPObj = new List<PrintObject>();
        //厨打打印对象
        private PrintObject PrintItem = new PrintObject();
        //打印指令
        private PrintCmd printCmd = new PrintCmd();
        /// <summary>
        /// Starts as SysParam.softId and is replaced by posPrinter.softId in each PrintOut; the
        /// taste queries in GetPRowInfo and GetPRowMethod pass this value.
        /// </summary>
        private int softid = SysParam.softId;
        /// <summary>
        /// sheet_no through desk_no hold header values of the current order. PrintOut fills them
        /// and GetPrintText prints them. Some are set only when a lookup succeeds, for example
        /// operid and opertxt only for a settlement style, so they can keep the previous job's
        /// value.
        /// </summary>
        private string sheet_no = "";
        private string print_type = "";
        private string flowid = "";
        private string sect = "";
        private string server = "";
        private string operid = "";
        //打印文字
        private string opertxt = "";
        private string sheet_type = "";
        private string oper_date = "";
        private string pos_memo = "";
        private string desk_no = "";
        //小票纸类型
        private string temp_type = "58";
        //小票纸宽
        private int temp_len = 32;
        //采用2打印，打印机横向点数
        private int AreaWidth = 384;
        //横向2点占1个字符的宽度
        private int chaWidth = 12;
        //可打印字符长度
        private int printStrLen = 32;
        //打印实际结果
        private int printStrWidth = 12;

        /// <summary>
        /// Running quantity for the ticket being built. PrintOut resets it for each PrintObject,
        /// and GetPRowInfo also resets it per dish under rule 1.
        /// </summary>
        private decimal totalNum = 0;
        //总金额
        private decimal totalPri = 0;
        /// <summary>
        /// Width and height multipliers of the current print item's font size. Most rows take them,
        /// but separators and column headers force 1 × 1.
        /// </summary>
        private int nWidthTimes = 0;
        private int nHeightTimes = 0;
        /// <summary>
        /// Column width handed to GetPRow; each caller sets it just before building a row, and 0
        /// means the text is left unpadded.
        /// </summary>
        private int nOrgx = 0;
        /// <summary>
        /// Copied into every row by GetPRow, so it must hold the intended font size before rows are
        /// built.
        /// </summary>
        private string fontsize = "小号字体";
        private PrintCommon printCom = new PrintCommon();
        private BizOrderManage bizOrder = new BizOrderManage();
        //获取宽高
        private BizCommand comm = new BizCommand();

        #region Dllimport
        /// <summary>
        /// Native printer entry points. Every call after opening takes the handle in g_hComm and
        /// the port type in Porttype; both are static, so all instances share one connection.
        /// </summary>
        [DllImport("ImpactDLL.dll")]
        public static extern IntPtr Impact_Open(string lpName, int nComBaudrate, int nComDataBits, int nComStopBits, int nComParity, int nParam);

        //打开端口
        public static IntPtr g_hComm;

        //端口类型
        public static int Porttype;
        //结束
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_Close(IntPtr hPort, int nPortType);

        //打印串和ANSCII串
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_S_TextOut(IntPtr hPort, int nPortType, string pszString, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle);

        //走纸一行
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_FeedLine(IntPtr hPort, int nPortType);

        //走纸多行
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_FeedLines(IntPtr hPort, int nPortType, int nLines);

        //切纸函数
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_CutPaper(IntPtr hPort, int nPortType, int nMode, int nDistance);

        //设置字元间距
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_SetRightSpacing(IntPtr hPort, int nPortType, int nDistance);

        //设置行间距
        [DllImport("ImpactDLL.dll")]
        public static extern int Impact_SetLineSpacing(IntPtr hPort, int nPortType, int nDistance);
        #endregion

        /// <summary>连接打印机
        /// 
        /// </summary>
        /// <param name="sIP">打印机IP</param>
        /// <returns></returns>
        public Result IsConn(string sIP)
        {
            // Hands the connection request to printCmd with the port code "02" and this printer's
            // model string.
            return printCmd.OpenConn("02", PrintModel, sIP);
        }

        /// <summary>
        /// 关闭打印机
        /// </summary>
        /// <returns></returns>
        public Result Close()
        {
            // Hands the close request to printCmd with the same code and model string used by
            // IsConn.
            return printCmd.CloseConn("02", PrintModel);
        }

        /// <summary>
        /// Appends the rows for one dish row (param) to pRows by walking listPrintDetail in its
        /// configured order, where each enabled item's PrintTag picks what to emit. Header tags
        /// print only when isPrintTop holds, footer tags (totals, print time, separateEnd) only
        /// when endPrint is true, and "num" always emits the dish itself. Any exception is logged
        /// and swallowed, and rows already added stay in pRows.
        /// </summary>
        protected void GetPrintText(List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, string cookroom_rule, int i, bool endPrint)
        {
            try
            {
                PRows pRow = new PRows();
                string printText = string.Empty;
                bool lineFeed = true;
                //是否打印表头
                bool isPrintTop = true;
                // With cookroom rules 2 and 3 several dishes share one ticket, so the header fields
                // are printed only for the first dish (i == 0).
                if ((cookroom_rule == "2" || cookroom_rule == "3") && i > 0)
                {
                    //台桌号，小票表头信息，品名，口味，做法，打印数量的栏目都不打印，其它打印。
                    isPrintTop = false;
                }
                // Null items and items whose isPrint is false are skipped, so the configured list
                // decides both which parts appear and their order.
                foreach (var printDetail in listPrintDetail)
                {
                    if (printDetail != null && printDetail.isPrint)
                    {
                        //打印设置项目标识
                        string PrintTag = printDetail.PrintTag;
                        string PrintName = printDetail.PrintName;
                        // Each item carries its own font size. The derived width changes the
                        // usable line length, for example from 32 to 16 characters when the width
                        // multiplier is 2.
                        fontsize = printDetail.fontSize;
                        nWidthTimes = comm.GetWidth(fontsize);
                        nHeightTimes = comm.GetHeight(fontsize);
                        //当前打印字体的显示宽度

                        printStrWidth = nWidthTimes == 2 ? 2 * chaWidth : chaWidth;
                        printStrLen = AreaWidth / printStrWidth;
                        switch (PrintTag)
                        {
                            case "title":
                                if (isPrintTop)
                                {
                                    printText = PrintName;
                                    // The title is given the whole line length as its column width
                                    // together with "Center", so Utility.Print.GetPrintText lays
                                    // it out across the full line.
                                    nOrgx = printStrLen;
                                    FontType = 3;
                                    FontStyle = 8;
                                    pRow = GetPRow(printText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes, "Center");
                                    pRows.Add(pRow);
                                }
                                break;
                            case "brandNum":
                                if (isPrintTop)
                                {
                                    // GetPrintTag1 emits the label and the value as two rows on
                                    // one printed line, with the value in a separate font setting.
                                    GetPrintTag1(PrintName, desk_no, lineFeed, ref pRows);
                                }
                                break;
                            case "sheet":
                                if (isPrintTop)
                                {
                                    GetPrintTag1(PrintName, sheet_no, lineFeed, ref pRows);
                                }
                                break;
                            case "flow":
                                if (isPrintTop)
                                {
                                    GetPrintTag1(PrintName, flowid, lineFeed, ref pRows);
                                }
                                break;
                            case "sect":
                                if (isPrintTop)
                                {
                                    // GetPrintTag emits label and value together as a single row
                                    // in the regular font.
                                    GetPrintTag(PrintName, sect, lineFeed, ref pRows);
                                }
                                break;
                            case "server":
                                if (isPrintTop)
                                {
                                    GetPrintTag(PrintName, server, lineFeed, ref pRows);
                                }
                                break;
                            case "operdate":
                                if (isPrintTop)
                                {
                                    GetPrintTag1(PrintName, oper_date, lineFeed, ref pRows);
                                }
                                break;
                            case "ordermark":
                                if (isPrintTop)
                                {
                                    GetPrintTag(PrintName, pos_memo, lineFeed, ref pRows);
                                }
                                break;
                            case "operid":
                                if (isPrintTop)
                                {
                                    GetPrintTag(PrintName, operid, lineFeed, ref pRows);
                                }
                                break;
                            case "opertxt":
                                if (isPrintTop)
                                {
                                    GetPrintTag(PrintName, opertxt, lineFeed, ref pRows);
                                }
                                break;
                            case "num":
                                // The dish body is built by GetPRowDetail; the row index i and the
                                // rule decide numbering and whether a column header is printed.
                                GetPRowDetail(ref pRows, listPrintDetail, printDetail, param, i, cookroom_rule);
                                break;
                            case "totalNum":
                                if (endPrint)
                                {
                                    // The totals have been added up by GetPRowInfo and
                                    // GetPRowMethod for every dish placed in this PrintObject so
                                    // far. endPrint is true only for its last dish, so the totals
                                    // are complete here.
                                    string fNum = printCom.CutQty(totalNum, printDetail.round);
                                    GetPrintTag1("总数量", fNum, lineFeed, ref pRows);
                                }
                                break;
                            case "totalPri":
                                if (endPrint)
                                {
                                    string fPri = printCom.CutQty(totalPri, printDetail.round);
                                    GetPrintTag1("总金额", fPri, lineFeed, ref pRows);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    // The print time is the current time when the rows are built,
                                    // not the order's oper_date.
                                    GetPrintTag1("打印时间", DateTimeEx.GetNowLongDate, lineFeed, ref pRows);
                                }
                                break;
                            case "separateTop":
                                if (isPrintTop)
                                {
                                    // PadLeft on a one-dash string with '-' yields temp_len
                                    // dashes, for example 32. Separators always use font 1, style
                                    // 0 and a 1 × 1 size whatever the item's font size is.
                                    printText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    pRow = GetPRow(printText, nOrgx, lineFeed, 1, 0, 1, 1);
                                    pRows.Add(pRow);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    // The closing separator uses the same layout as separateTop
                                    // but depends on endPrint, so it appears once after the last
                                    // dish.
                                    printText = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    pRow = GetPRow(printText, nOrgx, lineFeed, 1, 0, 1, 1);
                                    pRows.Add(pRow);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e) { Log.WriteLog(typeof(IpBYPrinter), e.Message); }
        }

        /// <summary>
        /// Builds "label：value" as one row at the item's current size. An empty label drops the
        /// colon, and an empty value leaves only "label：". If both are empty, an empty row with a
        /// line feed is still added. It resets nOrgx, FontType and FontStyle as a side effect.
        /// </summary>
        private void GetPrintTag(string printName, string strParam, bool lineFeed, ref List<PRows> pRows)
        {
            PRows pRow = new PRows();
            string printText = string.Empty;
            if (printName != "")
            {
                printText = printName + "：";
            }
            if (strParam != "")
            {
                printText = printText + strParam;
            }
            nOrgx = 0;
            FontType = 3;
            FontStyle = 0;
            pRow = GetPRow(printText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes);
            pRows.Add(pRow);
        }

        /// <summary>
        /// When the value is non-empty, emits the label row without a line feed and then the value
        /// row carrying the caller's line feed, so both share one printed line. The value uses font
        /// type 0 and style 8. When the value is empty, only the label row is added, and it takes
        /// the line feed itself.
        /// </summary>
        private void GetPrintTag1(string printName, string strParam, bool lineFeed, ref List<PRows> pRows)
        {
            PRows pRow = new PRows();
            string printText = string.Empty;
            if (printName != "")
            {
                printText = printName + "：";
            }
            nOrgx = 0;
            FontType = 3;
            FontStyle = 0;
            if (strParam != "")
            {
                pRow = GetPRow(printText, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes);
                pRows.Add(pRow);
                nOrgx = 0;
                FontType = 0;
                FontStyle = 8;
                pRow = GetPRow(strParam, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes);
                pRows.Add(pRow);
            }
            else
            {
                pRow = GetPRow(printText, nOrgx, lineFeed, FontType, FontStyle, nWidthTimes, nHeightTimes);
                pRows.Add(pRow);
            }
        }

        /// <summary>
        /// Builds one row. Only a positive nOrgx sends the text through Utility.Print.GetPrintText
        /// with Align, so zero or a negative width computed by a caller leaves the text unchanged.
        /// FontSize is taken from the fontsize field, not from a parameter, so callers must set
        /// that field first.
        /// </summary>
        protected PRows GetPRow(string printText, int nOrgx, bool lineFeed, int fontType, int fontStyle, int nWidth = 1, int nHeight = 1, string Align = "")
        {
            PRows pRow = new PRows();
            if (nOrgx > 0)
            {
                printText = Utility.Print.GetPrintText(printText, Align, nOrgx);
            }
            pRow.PrintText = printText;
            pRow.FontSize = fontsize;

            pRow.LineFeed = lineFeed;
            pRow.nOrgx = nOrgx;
            pRow.nWidthTimes = nWidth;
            pRow.nHeightTimes = nHeight;
            pRow.nFontType = fontType;
            pRow.nFontStyle = fontStyle;
            return pRow;
        }

        /// <summary>
        /// When is_itemcs is "1", the dish row itself is not printed. Instead, its rows are
        /// reloaded by SelectPrintDetail using the parent's sheet_no, print_id, sheet_sort and
        /// cb_no, and each result goes to GetPRowInfo with flag false and setTaoCai true. Any other
        /// value prints the row itself with flag true and setTaoCai false. A null or empty query
        /// result prints nothing for the dish.
        /// </summary>
        protected void GetPRowDetail(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, pos_printdetailParam param, int i, string cookrule)
        {
            PRows pRow = new PRows();
            string printText = string.Empty;
            try
            {
                if (Utils.ToStringEx(param.is_itemcs) == "1")
                {
                    pos_printdetailParam printdetailParam = new pos_printdetailParam();
                    printdetailParam.softid = SysParam.softId;
                    printdetailParam.sheet_no = param.sheet_no;
                    printdetailParam.print_id = param.print_id;
                    printdetailParam.sheet_sort = param.sheet_sort;
                    printdetailParam.cb_no = param.cb_no;
                    printdetailParam.bizType = BizType.WFS_MAINTENANCE_SERVE_SERVICE;
                    List<pos_printdetailParam> List = BizOrderManage.SelectPrintDetail(printdetailParam);
                    if (List != null && List.Count > 0)
                    {
                        foreach (var item in List)
                        {
                            // The reloaded rows get the parent's section and server, so those
                            // values are carried over to every reloaded row.
                            item.sect_no = param.sect_no;
                            item.service_man = param.service_man;
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, item, false, cookrule, true);
                        }
                    }
                }
                else
                {
                    GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false);
                }
            }
            catch (Exception e) { Log.WriteLog(typeof(IpBYPrinter), e.Message); }
        }

        /// <summary>
        /// Emits the rows for one dish in this order: an optional column header, sequence number,
        /// name, quantity, unit, price, return reason, then taste rows. It adds the quantity and
        /// quantity × price to the shared totals. The layout has three columns when the "pri" print
        /// item is configured and printed, otherwise two. It also overwrites the shared fontsize,
        /// nWidthTimes and printStrLen fields with the "num" item's settings.
        /// </summary>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, string cookrule, bool setTaoCai)
        {
            try
            {
                PRows pRow = new PRows();
                string printText = "";
                //类别唯一序号
                int sheet_sort = param.sheet_sort;
                //点菜数量
                decimal sub_qty = Utils.ToDecimal(param.sub_qty);
                //菜品单价
                decimal real_prc = Utils.ToDecimal(param.real_prc);
                //菜品编码
                int item_id = Utils.ToIntEx(param.item_id);
                //菜品名称
                string item_name = param.item_name;
                //退单原因
                string ret_memo = param.ret_memo;
                string seueNo = "";
                //序号
                string printNum = Utils.ToStringEx(i + 1) + ".";
                // Under rule 1 every ticket holds one dish, so the sequence number is always "1."
                // and the running totals restart from zero for this dish, except between set-meal
                // components.
                if (cookrule == "1")
                {
                    //菜品序号
                    printNum = Utils.ToStringEx(1) + ".";
                    // Under rule 1, a plain dish resets the totals to hold only itself. Rows
                    // passed with setTaoCai true skip the reset and keep adding to the totals
                    // PrintOut cleared for this ticket.
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }
                //计算需要占的位数
                int printNumLen = Utility.Print.GetSubString(printNum);
                int itemNamelen = Utility.Print.GetSubString(item_name);
                //菜品总数量
                totalNum += Utils.ToDecimal(param.sub_qty);
                // For example, 2 × 18.50 adds 37.00 to totalPri.
                totalPri += (sub_qty * real_prc);
                // A row with isprimary "0" gets the ☆ mark and is padded by the width of the
                // sequence number, so it sits under the name of the line above. Its measured width
                // is then taken again including the padding.
                if (Utils.ToStringEx(param.isprimary) == "0")
                {
                    item_name = "☆" + item_name;
                    item_name = Utility.Print.PaddingLeft(item_name, printNumLen);
                    itemNamelen = Utility.Print.GetSubString(item_name);
                }
                // A row with is_itemcs "1" and isprimary "1" gets the ★ mark and the sequence
                // number. Otherwise the number is printed only when flag is true, so rows reached
                // through the is_itemcs branch that are not primary get no number.
                if (Utils.ToStringEx(param.is_itemcs) == "1" && Utils.ToStringEx(param.isprimary) == "1")
                {
                    item_name = "★" + item_name;
                    itemNamelen = Utility.Print.GetSubString(item_name);
                    seueNo = printNum;
                }
                else
                {
                    if (flag)
                    {
                        seueNo = printNum;
                    }
                }
                // Decides the column header. Under rule 1 every dish gets one, under other rules
                // only the first (i == 0). A row with isprimary "0" coming through the is_itemcs
                // branch never gets one.
                bool isPrintTop = false;
                if (setTaoCai)
                {
                    if (cookrule == "1")
                    {
                        isPrintTop = true;
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            isPrintTop = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            isPrintTop = true;
                        }
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            isPrintTop = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        isPrintTop = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            isPrintTop = true;
                        }
                    }
                }
                string unit_no = "";

                // The lineFeed setting of the "taste" print item chooses the taste layout in
                // GetPRowMethod: one row per taste with amounts, or a single comma-joined row.
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                bool isTaste = false;
                if (printDetail != null)
                {
                    isTaste = printDetail.lineFeed;
                }
                // Without a "num" print item, the defaults are the small font and 0 decimals.
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "num");
                fontsize = "小号字体";
                int foodNumLen = 0;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    foodNumLen = printDetail.round;
                }
                nWidthTimes = comm.GetWidth(fontsize);
                nHeightTimes = comm.GetHeight(fontsize);
                printStrWidth = nWidthTimes == 2 ? 2 * chaWidth : chaWidth;
                printStrLen = AreaWidth / printStrWidth;
                FontType = 3;
                FontStyle = 0;
                // foodnum and numleft are built by the same call, so they are equal; numleft is
                // passed on to GetPRowMethod as the quantity text of each taste row.
                string foodnum = printCom.CutQty(sub_qty, foodNumLen, 7);
                nOrgx = 0;
                string numleft = printCom.CutQty(sub_qty, foodNumLen, 7);
                int numleftlen = Utility.Print.GetSubString(numleft);
                //单位

                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                // A unit is shown only when the "unit" print item is enabled. item_size is
                // preferred, and unit_no is the fallback when item_size is blank.
                if (printDetail != null && printDetail.isPrint)
                {
                    unit_no = Utils.ToStringEx(param.item_size);
                    if (string.IsNullOrWhiteSpace(unit_no))
                    {
                        unit_no = Utils.ToStringEx(param.unit_no);
                    }
                }
                int foodUnitLen = Utility.Print.GetSubString(unit_no);
                int foodNumLen1 = Utility.Print.GetSubString(foodnum);
                //金额
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                // Price decimals default to 2 when no "pri" print item exists.
                int foodRound = 2;
                if (printDetail != null)
                {
                    foodRound = printDetail.round;
                }
                string foodPri = printCom.CutQty(real_prc, foodRound, 8);
                int foodPriLen1 = Utility.Print.GetSubString(foodPri);
                // This price text always uses 2 decimals whatever the configured rounding. Only
                // its width is used, passed on as the price column width for taste rows.
                string numRightText = printCom.CutQty(real_prc, 2, 8);
                int numRightTextlen = Utility.Print.GetSubString(numRightText);


                // The three-column layout (name, quantity, price) is used only when the "pri" item
                // is configured and printed.
                if (printDetail != null && printDetail.isPrint)
                {
                    string oldItemName = "  菜品";
                    int oldItemlen = Utility.Print.GetSubString(oldItemName);
                    string qtytext = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");

                    if (printDetail != null && printDetail.isPrint)
                    {
                        qtytext = "数量/单位";
                    }
                    int qtytextlen = Utility.Print.GetSubString(qtytext);
                    string pritext = "价格";
                    int pritextlen = Utility.Print.GetSubString(pritext);
                    //表头部分
                    if (isPrintTop)
                    {
                        // The header columns are the name at temp_len − 17 and the quantity at 10,
                        // with the price at 7 ending the line. For 32-character paper that gives
                        // 15 + 10 + 7 = 32. Header rows always print at 1 × 1.
                        nOrgx = temp_len - 10 - 7;
                        pRow = GetPRow(oldItemName, nOrgx, false, FontType, FontStyle, 1, 1, "Left");
                        pRows.Add(pRow);
                        nOrgx = 10;
                        pRow = GetPRow(qtytext, nOrgx, false, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(pRow);
                        nOrgx = 7;
                        pRow = GetPRow(pritext, nOrgx, true, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(pRow);
                        printText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true, 1, 0, 1, 1);
                        pRows.Add(pRow);
                    }
                    //序号
                    if (seueNo != "")
                    {
                        // No line feed here, so the name that follows continues on the same
                        // printed line.
                        nOrgx = 0;
                        pRow = GetPRow(seueNo, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    int seueNoLen = Utility.Print.GetSubString(seueNo);
                    //菜品
                    nOrgx = 0;
                    pRow = GetPRow(item_name, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                    pRows.Add(pRow);
                    // The quantity column takes the space left after number, name, unit and price,
                    // minus one. For example, 32 − 2 ("1.") − 8 (name) − 2 (unit) − 5 ("18.50") −
                    // 1 = 14, and the quantity is right-aligned in 14. A long name can make this
                    // zero or negative, and GetPRow then leaves the quantity unpadded.
                    nOrgx = printStrLen - seueNoLen - itemNamelen - foodUnitLen - foodPriLen1 - 1;
                    pRow = GetPRow(foodnum, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                    pRows.Add(pRow);
                    //单位
                    if (unit_no != "")
                    {
                        nOrgx = 0;
                        pRow = GetPRow(unit_no, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    //金额
                    nOrgx = 0;
                    // The price row carries the line feed that ends the dish line.
                    pRow = GetPRow(foodPri, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                    pRows.Add(pRow);
                    //pos_retitem表退单原因
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    // With the "returntxt" item enabled, the reason row is printed even when
                    // ret_memo is empty, as the label alone.
                    if (printDetail != null && printDetail.isPrint)
                    {
                        printText = "退品原因：" + ret_memo;
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                }
                else
                {
                    string oldItemName = "  菜品";
                    int oldItemlen = Utility.Print.GetSubString(oldItemName);
                    string qtytext = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        qtytext = "数量/单位";
                    }
                    int qtytextlen = Utility.Print.GetSubString(qtytext);
                    //表头部分
                    if (isPrintTop)
                    {
                        // The two-column header gives the quantity caption exactly its measured
                        // width and the name column the rest of the line.
                        nOrgx = temp_len - qtytextlen;
                        pRow = GetPRow(oldItemName, nOrgx, false, FontType, FontStyle, 1, 1, "Left");
                        pRows.Add(pRow);
                        nOrgx = qtytextlen;
                        pRow = GetPRow(qtytext, nOrgx, true, FontType, FontStyle, 1, 1, "Right");
                        pRows.Add(pRow);
                        printText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true, 1, 0, 1, 1);
                        pRows.Add(pRow);
                    }
                    //序号
                    if (seueNo != "")
                    {
                        nOrgx = 0;
                        pRow = GetPRow(seueNo, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    int seueNoLen = Utility.Print.GetSubString(seueNo);
                    //菜品
                    nOrgx = 0;
                    pRow = GetPRow(item_name, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                    pRows.Add(pRow);
                    //单位
                    if (unit_no != "")
                    {
                        // With a unit, the quantity fills the width left after number, name and
                        // unit minus one, and the unit row ends the line. Without a unit, the
                        // quantity row ends the line itself.
                        nOrgx = printStrLen - seueNoLen - itemNamelen - foodUnitLen - 1;
                        pRow = GetPRow(foodnum, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                        pRows.Add(pRow);

                        nOrgx = 0;
                        pRow = GetPRow(unit_no, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);

                    }
                    else
                    {
                        nOrgx = printStrLen - seueNoLen - itemNamelen - 1;
                        pRow = GetPRow(foodnum, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                        pRows.Add(pRow);
                    }
                    //pos_retitem表退单原因
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        printText = "退品原因：" + ret_memo;
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                }
                // Tastes are looked up by the order-level sheet_no field and this row's
                // sheet_sort. Rows of type "01" are printed before rows of type "02".
                List<pos_detailtaste> pos_detailtaste = bizOrder.SelectPrintDetailTaste(softid, sheet_no, sheet_sort);
                if (pos_detailtaste != null && pos_detailtaste.Count > 0)
                {
                    //taste_type  做法
                    GetPRowMethod(ref pRows, listPrintDetail, pos_detailtaste, isTaste, "01", sub_qty, foodNumLen1, numleft, numRightTextlen);
                    //口味
                    GetPRowMethod(ref pRows, listPrintDetail, pos_detailtaste, isTaste, "02", sub_qty, foodNumLen1, numleft, numRightTextlen);
                }
            }
            catch (Exception e) { Log.WriteLog(typeof(IpBYPrinter), e.Message); }
        }

        /// <summary>
        /// Prints the tastes whose taste_type contains tasteType, under a "做法" or "口味" label. When
        /// linefeed is true, each taste gets its own row with the dish quantity and, if prices are
        /// printed, an amount. In that case each amount is also added to totalPri. Otherwise all
        /// tastes are joined into one row, and totalPri is not changed. foodPriLen1 is the price
        /// column width computed by GetPRowInfo.
        /// </summary>
        protected void GetPRowMethod(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, List<pos_detailtaste> lstTaste, bool linefeed, string tasteType, decimal foodNum, int foodNumLen, string numText, int foodPriLen1)
        {
            try
            {
                FontType = 3;
                FontStyle = 0;
                PRows pRow = new PRows();
                if (linefeed)
                {
                    List<pos_detailtaste> tateList = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (tateList != null && tateList.Count > 0)
                    {
                        string taste_no = "";
                        string teste_txt = "";
                        decimal add_range = 0;
                        string tasteText = "  做法：";
                        if (tasteType == "02")
                        {
                            tasteText = "  口味：";
                        }
                        // Length counts characters, so "  做法：" gives 5. That count is used both as
                        // the indent for the taste text and in the column arithmetic.
                        int tasteTextLen = tasteText.Length;

                        nOrgx = 0;
                        pRow = GetPRow(tasteText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        foreach (pos_detailtaste item in tateList)
                        {
                            taste_no = Utils.ToStringEx(item.taste_no);
                            add_range = Utils.ToDecimal(item.add_range);
                            string qty_dou = bizOrder.GetQtyDou(softid, taste_no);
                            if (qty_dou == "1")
                            {
                                // When qty_dou is "1", add_range is divided by the dish quantity,
                                // and the total gets quantity × the result, which is the original
                                // amount back. For example, 6 for 3 dishes prints 2 and adds 6. A
                                // zero quantity uses a divisor of 1.
                                add_range = add_range / (foodNum == 0 ? 1 : foodNum);
                                totalPri += foodNum * add_range;
                            }
                            else
                            {
                                totalPri += add_range;
                            }
                            teste_txt = Utils.ToStringEx(item.teste_txt);
                            //计算需要占的位数
                            int teste_txtlen = Utility.Print.GetSubString(teste_txt);
                            PosPrintDetail printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                            int foodRound = 2;
                            if (printDetail != null)
                            {
                                foodRound = printDetail.round;
                            }
                            // The printed amount is the absolute value, while totalPri received
                            // the signed amount above.
                            string foodPri = printCom.CutQty(Math.Abs(add_range), foodRound, 8);
                            int foodPriLen = Utility.Print.GetSubString(foodPri);
                            if (printDetail != null && printDetail.isPrint)
                            {
                                teste_txt = Utility.Print.PaddingLeft(teste_txt, tasteTextLen);
                                teste_txtlen = Utility.Print.GetSubString(teste_txt);

                                nOrgx = 0;
                                pRow = GetPRow(teste_txt, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                                pRows.Add(pRow);
                                // The quantity column takes what is left after indent, taste text
                                // and price column, minus one. For example, 32 − 5 − 9 − 5 − 1 =
                                // 12.
                                nOrgx = printStrLen - tasteTextLen - teste_txtlen - foodPriLen1 - 1;
                                pRow = GetPRow(numText, nOrgx, false, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(pRow);
                                // The price column is one wider than the dish's 2-decimal price
                                // text, so taste amounts line up with the dish price above.
                                nOrgx = foodPriLen1 + 1;
                                pRow = GetPRow(foodPri, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(pRow);
                            }
                            else
                            {
                                teste_txt = Utility.Print.PaddingLeft(teste_txt, tasteTextLen);
                                teste_txtlen = Utility.Print.GetSubString(teste_txt);
                                nOrgx = 0;
                                pRow = GetPRow(teste_txt, nOrgx, false, FontType, FontStyle, nWidthTimes, nHeightTimes, "Left");
                                pRows.Add(pRow);
                                // Without prices, the quantity fills the rest of the line and ends
                                // it.
                                nOrgx = printStrLen - tasteTextLen - teste_txtlen;
                                pRow = GetPRow(numText, nOrgx, true, 1, 0, nWidthTimes, nHeightTimes, "Right");
                                pRows.Add(pRow);
                            }
                        }
                    }
                }
                else
                {
                    List<pos_detailtaste> tateList = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (tateList != null && tateList.Count > 0)
                    {
                        string printText = "";
                        //分单
                        string tasteText = "  做法：";
                        if (tasteType == "02")
                        {
                            tasteText = "  口味：";
                        }
                        nOrgx = 0;
                        int tasteTextLen = tasteText.Length;
                        pRow = GetPRow(tasteText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);

                        foreach (pos_detailtaste item in tateList)
                        {
                            // Texts are joined with a comma after each one, and the trailing comma
                            // is trimmed, so "A,B," becomes "A,B".
                            printText = printText + Utils.ToStringEx(item.teste_txt) + ",";
                        }
                        printText = printText.TrimEnd(',');
                        printText = Utility.Print.PaddingLeft(printText, tasteTextLen);
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true, FontType, FontStyle, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                }
            }
            catch (Exception e) { Log.WriteLog(typeof(IpBWPrinter), e.Message); }
        }
        /// <summary>
        /// Builds all PrintObjects for one job and sends each one PrintNum times. It returns false
        /// only when an exception reaches its catch block, so a rule value other than "1", "2" or
        /// "3" builds nothing and still returns true. The header lookups before the try block are
        /// outside that catch, so exceptions there reach the caller.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter, List<vip_infoParam> lstvip_info = null)
        {
            bool result = true;
            // A fresh list per call, so objects from a previous job are never printed again.
            listPObj = new List<PrintObject>();
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;
            softid = Utils.ToIntEx(posPrinter.softId);
            sheet_no = Utils.ToStringEx(posPrinter.sheetNo);
            print_type = posPrinter.printType;
            pos_master pos_master = new pos_master();
            pos_master = bizOrder.SelectPosMaster(softid, sheet_no);
            if (pos_master != null)
            {
                sheet_type = pos_master.sheet_type;
                // The ticket time is the latest oper_date among the dish rows, falling back to the
                // order's own time when no rows are given.
                if (lstPrint != null && lstPrint.Count > 0)
                    oper_date = Utils.ToStringEx(lstPrint.Max(x => x.oper_date));
                else
                    oper_date = Utils.ToStringEx(pos_master.oper_date);
                pos_memo = pos_master.pos_memo;
                //获取桌号区域名称
                desk_no = pos_master.dr_name;
                // A dr_no containing '_' adds its second segment to the area name. For example,
                // dr_name "A区" with dr_no "5_12" gives "A区12", and "5_12_3" also adds "12".
                if (pos_master.dr_no.IndexOf("_") != -1)
                {
                    desk_no = pos_master.dr_name + pos_master.dr_no.Split('_')[1];
                }
            }
            int subsheet_noNum = comm.GetFlowLength();
            // The flow number is the last GetFlowLength() characters of sheet_no. For example,
            // "XS000123" with length 4 gives "0123"; a shorter sheet_no is used whole.
            flowid = sheet_no.Length > subsheet_noNum ? sheet_no.Substring(sheet_no.Length - subsheet_noNum, subsheet_noNum) : sheet_no;

            try
            {
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    // Rule, copy count, trailing lines, cut command and printer number come from
                    // the first dish row only. A copy count of 0 becomes 1.
                    string cookroom_rule = Utils.ToStringEx(lstPrint[0].cookroom_rule);
                    int cookroom_num = Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : Utils.ToIntEx(lstPrint[0].cookroom_num);
                    int printLine = Utils.ToIntEx(lstPrint[0].print_line);
                    string cut_cmd = Utils.ToStringEx(lstPrint[0].cut_cmd);
                    string printNo = Utils.ToStringEx(lstPrint[0].print_no);
                    sect = lstPrint[0].sect_no;
                    server = lstPrint[0].service_man;

                    //获小票打印格式
                    bi_printinfoParam printInfo = new bi_printinfoParam();
                    printInfo.softid = SysParam.softId;
                    printInfo.print_no = printNo;
                    // The first style row for the printer supplies the style text, paper type,
                    // line length and style code. With no row, the earlier values of temp_type and
                    // temp_len are kept.
                    List<bi_printinfoParam> lstPrintInfo = BizCookroomManage.SelectPrintStyle(printInfo);
                    string printStyleText = "";
                    string printStyle = "";
                    if (lstPrintInfo != null && lstPrintInfo.Count > 0)
                    {
                        printStyleText = Utils.ToStringEx(lstPrintInfo[0].print_text);
                        temp_type = Utils.ToStringEx(lstPrintInfo[0].print_type);
                        temp_len = Utils.ToIntEx(lstPrintInfo[0].print_len);
                        printStyle = lstPrintInfo[0].print_style;
                    }
                    if (printStyleText != "")
                    {
                        // A non-empty style text is passed through IOEDString.Out with this fixed
                        // key before LoadStyle reads it.
                        string key = "XXXXXXXX";
                        printStyleText = MILELOR.Utility.IOEDString.Out(printStyleText, key);
                    }
                    // GetPrintLen settles the line length from the paper type, and every width
                    // below is derived from it.
                    temp_len = printCom.GetPrintLen(temp_type, temp_len);
                    AreaWidth = temp_len * chaWidth;
                    printCom.LoadStyle(printStyleText, ref posPrinter);
                    // A line length of 0 makes this integer division throw DivideByZeroException,
                    // which the catch turns into a false result.
                    chaWidth = AreaWidth / temp_len;//小票宽/纸张宽 = 一个点的宽度
                    printStrLen = temp_len;//一行可打印字符长度
                    printStrWidth = chaWidth;
                    // The style code is read as an integer PrintType. A kitchen ticket (厨打单)
                    // forces rule 2 whatever rule the dish rows carry.
                    PrintType printtype = (PrintType)System.Enum.ToObject(typeof(PrintType), Utils.ToIntEx(printStyle));
                    if (printtype == PrintType.厨打单)
                    {
                        cookroom_rule = "2";
                    }
                    // For a settlement style, operator id, operator text and time come from
                    // GetOperCon only when it returns exactly three values; the time then replaces
                    // oper_date.
                    if (!string.IsNullOrWhiteSpace(printStyle) && printtype == PrintType.结账单)
                    {
                        BizOperManage operManage = new BizOperManage();
                        List<string> listOper = operManage.GetOperCon(printStyle, sheet_no, 0);
                        if (listOper != null && listOper.Count == 3)
                        {
                            operid = listOper[0];
                            opertxt = listOper[1];
                            oper_date = listOper[2];
                        }
                    }
                    if (cookroom_rule == "1")
                    {
                        // Rule 1 gives one ticket per dish with totals reset. endPrint is always
                        // true, so every ticket carries the footer items.
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            totalNum = 0;
                            totalPri = 0;
                            PrintObject pObj = new PrintObject { PrintLine = printLine, PrintNum = cookroom_num, AreaWidth = AreaWidth };
                            List<PRows> pRows = new List<PRows>();
                            GetPrintText(posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, true);
                            pObj.ListPRows = pRows;
                            listPObj.Add(pObj);
                        }
                    }
                    else if (cookroom_rule == "2")
                    {
                        // Rule 2 gives one ticket holding every dish. Footers are printed after
                        // the last one, and the totals cover the whole list.
                        totalNum = 0;
                        totalPri = 0;
                        PrintObject pObj = new PrintObject { PrintLine = printLine, PrintNum = cookroom_num, AreaWidth = AreaWidth };
                        List<PRows> pRows = new List<PRows>();
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            bool endPrint = false;
                            if (i == lstPrint.Count - 1)
                            {
                                endPrint = true;
                            }
                            GetPrintText(posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, endPrint);
                            pObj.ListPRows = pRows;
                        }
                        listPObj.Add(pObj);
                    }
                    else if (cookroom_rule == "3")
                    {
                        // Dishes are grouped by category. Each group then selects the rows whose
                        // cls_no matches its own exactly.
                        var clsNoList = lstPrint.GroupBy(c => new { c.cls_no }).Select(b => new { b.Key });
                        // Each category gets its own ticket with fresh totals and footers after
                        // its last dish. Only this rule sets CutCmd on the PrintObject.
                        foreach (var item in clsNoList)
                        {
                            string clsno = Utils.ToStringEx(item.Key.cls_no);
                            List<pos_printdetailParam> lstNewPrint = lstPrint.Where(p => Utils.ToStringEx(p.cls_no) == clsno).ToList();
                            if (lstNewPrint != null && lstNewPrint.Count > 0)
                            {
                                totalNum = 0;
                                totalPri = 0;
                                PrintObject pObj = new PrintObject { PrintLine = printLine, PrintNum = cookroom_num, CutCmd = cut_cmd, AreaWidth = AreaWidth };
                                List<PRows> pRows = new List<PRows>();
                                for (int i = 0; i < lstNewPrint.Count; i++)
                                {
                                    bool endPrint = false;
                                    if (i == lstNewPrint.Count - 1)
                                    {
                                        endPrint = true;
                                    }
                                    GetPrintText(posPrinter.printDetails, ref pRows, lstNewPrint[i], cookroom_rule, i, endPrint);
                                    pObj.ListPRows = pRows;
                                }
                                listPObj.Add(pObj);
                            }
                        }
                    }
                }
                // The whole job is written to the debug log as JSON before anything is sent.
                string jsonOut = JsonHelp.ToString(listPObj);
                Log.WriteDebug("北洋网口listPObj:" + jsonOut);
                foreach (var item in listPObj)
                {
                    // Each ticket is sent PrintNum times, so copies are built once and printed
                    // repeatedly.
                    for (int i = 0; i < item.PrintNum; i++)
                    {
                        printCmd.Print("02", PrintModel, item);
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                Log.WriteLog(typeof(IpBYPrinter), e.Message);
            }
            return result;

        }

        /// <summary>
        ///  区分打印机的重载方法，必须实现。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override Result DoPrint(PrintObject item)
        {
            // Sets character spacing 0 and line spacing 26, and feeds one line. Then it prints
            // each row's text with that row's size, font and style. A line is fed only after rows
            // marked LineFeed, so consecutive rows without it share one printed line. Finally it
            // feeds PrintLine blank lines and cuts. The native return codes are not checked, so
            // the result is true unless an exception is thrown.
            Result result = new Result();
            result.bResult = false;
            try
            {
                Impact_SetRightSpacing(g_hComm, Porttype, 0);
                Impact_SetLineSpacing(g_hComm, Porttype, 26);
                Impact_FeedLine(g_hComm, Porttype);
                foreach (var Room in item.ListPRows)
                {
                    Impact_S_TextOut(g_hComm, Porttype, Room.PrintText, Room.nWidthTimes, Room.nHeightTimes, Room.nFontType, Room.nFontStyle);
                    if (Room.LineFeed)
                    {
                        Impact_FeedLine(g_hComm, Porttype);
                    }
                }
                Impact_FeedLines(g_hComm, Porttype, item.PrintLine);//打印出来多空白无需打印7行
                Impact_CutPaper(g_hComm, Porttype, 0, 0);

                result.bResult = true;
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = "打印异常";
                Log.WriteLog(typeof(IpBYPrinter), e.Message);
            }
            return result;
        }

        /// <summary>
        /// 区分打印机的重载方法，必须实现。
        /// </summary>
        /// <param name="sIP"></param>
        /// <returns></returns>
        public override Result DoOpenConn(string sIP)
        {
            // Closes any previously held handle first, then opens the port by IP and sets Porttype
            // to 3. A handle of -1 counts as failure and sets lasterror. On a 64-bit process, a
            // handle outside the Int32 range makes ToInt32 throw OverflowException, which the
            // catch reports as a connection error.
            Result result = new Result();
            result.bResult = false;
            try
            {
                Impact_Close(g_hComm, Porttype);
                g_hComm = Impact_Open(sIP, 0, 0, 0, 0, 21);
                Porttype = 3;
                int hconn = ((IntPtr)g_hComm).ToInt32();
                if (hconn != -1)
                {
                    result.bResult = true;
                }
                else
                {
                    lasterror = "打印机连接无响应";
                    result.bResult = false;
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                lasterror = "打印机连接异常";
                Log.WriteLog(typeof(IpBYPrinter), e.Message);
            }
            return result;
        }
        /// <summary>
        ///  区分打印机的重载方法，必须实现。
        /// </summary>
        public override Result DoCloseConn()
        {
            // Success is reported only when Impact_Close returns 1001; any other code sets
            // lasterror. g_hComm keeps its old value either way.
            Result result = new Result();
            result.bResult = false;
            try
            {
                int hClose = Impact_Close(g_hComm, Porttype);
                if (hClose == 1001)
                {
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    lasterror = "断开打印机连接失败";
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                lasterror = "断开打印机连接异常";
                Log.WriteLog(typeof(IpBYPrinter), e.Message);
            }
            return result;
        }

        /// <summary>
        /// Static, so it holds the last message from any instance. The success paths never reset
        /// it, so it can still show an earlier failure.
        /// </summary>
        public static string lasterror = "no error";
    }
}
