/*
 * Turns a list of kitchen or receipt print rows into positioned text tickets and sends them to a
 * Windows printer through System.Drawing.Printing. PrintOut makes the first row's printer the
 * system default and sets up the page. printdoc_PrintPage then loads the ticket template and order
 * data and splits the rows into one PrintObject per ticket according to the kitchen rule. Each
 * ticket goes to PrintCmd once per copy. GetPrintText walks the template entries, GetPRowDetail
 * and GetPRowInfo lay out the dish lines, and GetPRowMethod lays out the method and taste lines;
 * all of them measure text on a bitmap Graphics, move the shared x and y cursor fields and add to
 * totalNum and totalPri. DoPrint and DrawString later draw the stored rows at their recorded
 * coordinates on the printer page.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// An instance carries state between calls. Order header values, the layout cursor x and y, the
    /// running totals and the current class heading all live in fields. Several of them, such as
    /// oper_date, desk_no, people_nums and operid, keep their last value across PrintOut calls
    /// unless the next order overwrites them. Every layout method measures through g, so it may
    /// only run after printdoc_PrintPage has created it.
    /// </summary>
    public class NewDrivePrinter : IprintBase
    {
        /// <summary>
        /// Printer name taken from the first print row. PrintOut makes it the system default, and
        /// printdoc_PrintPage asks PrinterHelper for its printable width.
        /// </summary>
        private String PrintName = String.Empty;
        private String PrintName_bak = String.Empty;
        /// <summary>
        /// DoPrint prints through this document. PrintOut also sets its controller and page, but
        /// the document only prints when DoPrint runs on this instance.
        /// </summary>
        private PrintDocument printdoc = new PrintDocument();
        /// <summary>
        /// Holds one PrintObject per ticket. It is rebuilt at the start of every printdoc_PrintPage
        /// call and then sent to printCmd copy by copy.
        /// </summary>
        private List<PrintObject> listPObj = new List<PrintObject>();
        /// <summary>
        /// The ticket DoPrint is printing. DrawString reads its rows while the PrintPage event is
        /// raised.
        /// </summary>
        private PrintObject PrintItem = new PrintObject();
        /// <summary>
        /// Sends each finished PrintObject. printdoc_PrintPage calls it once per copy with the
        /// fixed arguments "01" and an empty string.
        /// </summary>
        private PrintCmd printCmd = new PrintCmd();
        /// <summary>
        /// Set by PrintOut. printdoc_PrintPage reads softId, sheetNo, printType and printDetails
        /// from it and passes it by reference to LoadStyle together with the template text.
        /// </summary>
        public PosPrinter posPrinter;
        float width = 0;
        /// <summary>
        /// Horizontal part of the layout cursor shared by every builder method. Each row records
        /// the x current when it is created, and each column placement sets or adds to it.
        /// </summary>
        float x = 0;
        /// <summary>
        /// Vertical part of the cursor, in the units of the measurements taken with g. Every method
        /// that ends a line adds the measured text height. Within a ticket it only grows;
        /// printdoc_PrintPage resets it to 0 after each PrintObject so the next ticket starts at
        /// the top.
        /// </summary>
        float y = 0;
        /// <summary>
        /// Serves only as the surface behind g. The builders measure text on it and never draw on
        /// it, so its size does not limit how long a ticket can be.
        /// </summary>
        Bitmap bmp = new Bitmap(500, 1000);
        /// <summary>
        /// Created from bmp at the start of printdoc_PrintPage and disposed by PrintOut afterwards.
        /// GetXWidth and GetCharWidth read this field directly, so they depend on it existing.
        /// </summary>
        private Graphics g = null;
        /// <summary>
        /// Refers to the caller's own list object. The sales search template clears and refills it,
        /// so the caller sees the rebuilt rows afterwards.
        /// </summary>
        public List<pos_printdetailParam> lstPrint;
        /// <summary>
        /// Overwritten from posPrinter.softId on each run. The taste and surcharge lookups in
        /// GetPRowInfo and GetPRowMethod use this field.
        /// </summary>
        int softid = SysParam.softId;
        /// <summary>
        /// Sheet number from posPrinter. The sheet entry prints it, flowid is cut from it, and
        /// every order lookup uses it.
        /// </summary>
        string sheet_no = "";
        string print_type = "";
        /// <summary>
        /// Tail of the sheet number printed by the flow entry; printdoc_PrintPage derives it from
        /// GetFlowLength.
        /// </summary>
        string flowid = "";
        string sect = "";
        string server = "";
        string operid = "";
        string opertxt = "";
        string sheet_type = "";
        string oper_date = "";
        /// <summary>
        /// The master's operation time as a string. GetPrintText compares it with each row's
        /// create_date to decide whether the title gets the added-order mark.
        /// </summary>
        string first_opre_date = "";
        string pos_memo = "";
        /// <summary>
        /// Starts as "1". It is replaced by the desk status head count or, when there is no desk
        /// status, by the sale desk head count when that exists.
        /// </summary>
        string people_nums = "1";
        /// <summary>
        /// Encoded desk text from getdeskNO. The brandNum entry decodes it, and the overload
        /// without a desk name prints it.
        /// </summary>
        string desk_no = "";
        string temp_type = "58";
        /// <summary>
        /// Number of dashes in the separators of the GetPrintText overload without a desk name. The
        /// other overload fills the width in pixels instead.
        /// </summary>
        int temp_len = 32;
        /// <summary>
        /// Printable width used for all layout. printdoc_PrintPage reassigns it from the printer
        /// before any ticket is built.
        /// </summary>
        int AreaWidth = 384;
        int printStrLen = 32;
        /// <summary>
        /// Running quantity of the current ticket. It is zeroed before each PrintObject, added to
        /// by GetPRowInfo, and printed by the totalNum entry on the ticket's last row.
        /// </summary>
        decimal totalNum = 0;
        /// <summary>
        /// Running amount of the current ticket. GetPRowInfo adds each dish amount and
        /// GetPRowMethod adds the surcharges, so the printed total includes both.
        /// </summary>
        decimal totalPri = 0;
        bool _ItemGroup = false;
        /// <summary>
        /// Supplies the template loading, the lookup of template entries by tag
        /// (GetPostPrintDetail) and the rounding to a set number of decimals (CutQty) used for
        /// every quantity and price.
        /// </summary>
        PrintCommon printCom = new PrintCommon();
        BizOrderManage bizOrder = new BizOrderManage();
        /// <summary>
        /// Supplies the flow number length and every Font used for measuring and drawing.
        /// </summary>
        BizCommand comm = new BizCommand();
        BizSale bizSale = new BizSale();

        /// <summary>
        /// Class heading last printed on the current ticket. GetPRowInfo compares each dish's
        /// cls_name against it to decide when a new heading is needed, and GetPrintText clears it
        /// at the start of a ticket.
        /// </summary>
        string clsName = String.Empty;
        /// <summary>
        /// Win32 call that changes the default printer for the current Windows user, not only for
        /// this document.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        public static extern bool SetDefaultPrinter(String Name);
        /// <summary>
        /// Entry point. It stores the rows and the printer, points the system default printer and
        /// the document page at the first row's printer, builds and sends every ticket, and then
        /// disposes g. Exceptions are logged here. bResult is never changed, so the method returns
        /// true even after a logged failure.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter)
        {
            bool bResult = true;
            // Stored before anything else because printdoc_PrintPage and the layout methods read
            // these fields instead of taking them as arguments.
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;
            try
            {
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    // Only the first row's printer names are read. They serve for every ticket
                    // built in this call.
                    PrintName = lstPrint[0].print_name.ToStringEx();
                    PrintName_bak = lstPrint[0].print_name_bak.ToStringEx();
                    string errMsg = String.Empty;
                    // The Boolean result is not checked. If the switch fails, the previous default
                    // printer stays in place.
                    SetDefaultPrinter(PrintName);
                    printdoc.PrintController = new StandardPrintController(); //关闭打印状态对话框 
                    PageSettings setting = new PageSettings();
                    // PaperSize takes hundredths of an inch. The width is kept from the default
                    // paper and only the height is replaced with 12897. The page handler never
                    // sets HasMorePages, so each ticket has to fit on this single page.
                    PaperSize paperSize = new PaperSize(setting.PaperSize.PaperName, setting.PaperSize.Width, 12897);
                    setting.PaperSize = paperSize;
                    printdoc.DefaultPageSettings = setting;
                }
                // Runs even when lstPrint is null or empty. In that case printdoc_PrintPage builds
                // no tickets, although it still reads posPrinter and the flow length first.
                printdoc_PrintPage();
                // g is recreated at the start of every run, so disposing it here leaves the next
                // PrintOut call unaffected.
                g?.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return bResult;
        }
        /// <summary>
        /// Despite its name this is not a PrintPage event handler. It builds every ticket from
        /// lstPrint and posPrinter, and then sends each one through printCmd. Values it leaves in
        /// fields, such as desk_no, oper_date and the totals, are what the GetPrintText family
        /// reads.
        /// </summary>
        private void printdoc_PrintPage()
        {
            #region//打印
            // Discards the tickets of any earlier call on this instance.
            listPObj = new List<PrintObject>();
            // Must come before any layout call, because every builder measures text through g.
            g = Graphics.FromImage(bmp);
            // These reads sit outside the try block below. If posPrinter is null or GetFlowLength
            // throws, the exception goes to PrintOut's catch instead of the one here.
            softid = Utils.ToIntEx(posPrinter.softId);
            sheet_no = Utils.ToStringEx(posPrinter.sheetNo);
            print_type = posPrinter.printType;
            int flow_len = comm.GetFlowLength();
            // Keeps the last flow_len characters. With sheet_no "AB123456" and flow_len 4, flowid
            // becomes "3456"; a sheet number no longer than flow_len is used whole.
            flowid = sheet_no.Length > flow_len ? sheet_no.Substring(sheet_no.Length - flow_len, flow_len) : sheet_no; //流水号（默认4位）
            try
            {
                // When lstPrint is null or empty the whole build is skipped, and the send loop
                // below finds no tickets.
                if (lstPrint?.Count > 0)
                {
                    string cookroom_rule = Utils.ToStringEx(lstPrint[0].cookroom_rule);//厨房规则
                    // A copy count that converts to 0 becomes 1, so every ticket is sent at least
                    // once.
                    int printNum = Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : Utils.ToIntEx(lstPrint[0].cookroom_num);//厨房打印联数 
                    // Becomes PrintLine on each ticket, which is the number of dot lines
                    // DrawString adds after the ticket's rows.
                    int printLine = Utils.ToIntEx(lstPrint[0].print_line);//打印走纸
                    string cutCmd = Utils.ToStringEx(lstPrint[0].cut_cmd);//切割符
                    string cutCmd_bak = Utils.ToStringEx(lstPrint[0].cut_cmd_bak);//切割符
                    string print_no = Utils.ToStringEx(lstPrint[0].print_no);//打印模板编码
                    // Section and service person come from the first row and are shared by every
                    // ticket of this call.
                    sect = lstPrint[0].sect_no; //牌序
                    server = lstPrint[0].service_man; //服务员编码
                    //加载单据模板
                    MILELOR.Food.Model.CookPrintModel cookPrint = null;
                    // Without a template nothing prints. The method logs and returns before any
                    // ticket is built, so listPObj stays empty and the send loop is never reached.
                    if (!CookDrivePrintHelper.GetStyle(print_no, out cookPrint))
                    {
                        Log.WriteLog(this.GetType(), "没有找到" + print_no + "的模板");
                        return;
                    }

                    // LoadStyle receives posPrinter by reference together with the template text.
                    // This happens before posPrinter.printDetails, the ordered template entries,
                    // is read by the layout calls below.
                    printCom.LoadStyle(cookPrint.print_text, ref posPrinter);//模板属性赋值                    
                    MILELOR.Food.Model.pos_master master = new Model.pos_master();
                    // When no master row is found, sheet_type, first_opre_date, pos_memo and
                    // desk_no keep whatever they held before, including values left by an earlier
                    // call.
                    master = bizOrder.SelectPosMaster(softid, sheet_no);
                    if (master != null)
                    {
                        sheet_type = master.sheet_type;
                        first_opre_date = Utils.ToStringEx(master.oper_date);
                        pos_memo = master.pos_memo;
                        // desk_no takes the encoded form built by getdeskNO. The brandNum entry
                        // splits it again at "@" and "!".
                        desk_no = getdeskNO(master);
                    }
                    // Each entry in this list yields its own copy of every ticket. By default
                    // there is exactly one entry, the order's own desk.
                    List<string> lstDeskNO = new List<string>();
                    lstDeskNO.Add(desk_no);
                    // The desk status is looked up by sheet. It supplies the head count and
                    // decides whether the ticket goes to slave desks.
                    MILELOR.Food.Model.bi_deskroom_statusParam deskStatus = bizOrder.SelectDeskStatus(softid, sheet_no);
                    if (deskStatus != null)
                    {
                        people_nums = Convert.ToString(deskStatus.people_nums);
                        // Only main_flag "2" or "3" together with moredeskmorebill can replace the
                        // single desk by the slave desks, which gives one copy per slave desk.
                        // Each slave desk is named by the slave overload of getdeskNO.
                        if (deskStatus.main_flag == "2" || deskStatus.main_flag == "3")
                        {
                            //一台桌子多份单需要在附台单上都打印出从台号，主台单不打印从台号
                            if (lstPrint[0].moredeskmorebill)
                            {
                                List<bi_deskroom_statusParam> lstSlave = bizOrder.SelectSlaveDesk(softid, sheet_no, deskStatus.dr_no);

                                if (lstSlave != null && lstSlave.Count > 0)
                                {
                                    // Clear runs only when slave desks were found. An empty or
                                    // null slave list keeps the order's own desk.
                                    lstDeskNO.Clear();
                                    foreach (var item in lstSlave)
                                    {
                                        lstDeskNO.Add(getdeskNO(item));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a desk status row the head count comes from the sale desk
                        // record. If that is missing too, people_nums keeps its previous value.
                        MILELOR.Food.Model.pos_saledesk saleDesk = bizOrder.SelectSaleDesk(softid, sheet_no);
                        if (saleDesk != null)
                            people_nums = Convert.ToString(saleDesk.man_nums);
                    }

                    AreaWidth = PrinterHelper.AreaWidth(PrintName);//获取打印机宽度
                    // Trims one percent using integer division. A width of 576 becomes 576 - 5 =
                    // 571, and any width under 100 is left unchanged.
                    AreaWidth = AreaWidth - AreaWidth / 100;
                    // With this template option, the first row's trimmed oper_id replaces
                    // service_man as the value printed by the server entry. A null or blank
                    // oper_id keeps service_man.
                    if (cookPrint.serverManPrintBeAloneOper)
                    {
                        if (lstPrint?.Count > 0)
                        {
                            string s_oper_id = lstPrint.FirstOrDefault()?.oper_id;
                            s_oper_id = String.IsNullOrEmpty(s_oper_id) ? "" : s_oper_id.Trim();
                            if (s_oper_id != "")
                            {
                                server = s_oper_id;
                            }
                        }
                    }
                    // print_style holds the numeric enum value. Enum.ToObject accepts numbers
                    // outside PrintType as well, so an unknown number simply matches none of the
                    // special cases below.
                    PrintType PrintType = (PrintType)Enum.ToObject(typeof(PrintType), Utils.ToIntEx(cookPrint.print_style));

                    #region 【特殊处理】结账单特殊处理
                    // Overrides the template's kitchen rule before the branch below reads it, so a
                    // cash bill always takes the rule "2" path.
                    if (PrintType == PrintType.cash)
                    {
                        cookroom_rule = "2";//结账单按照整单打印
                    }
                    #endregion
                    #region 【特殊处理】特殊模板
                    // For the sales search template the print rows are replaced. Operator info and
                    // the order's detail lines are reloaded, and lstPrint is rebuilt from the
                    // detail lines.
                    if (!string.IsNullOrWhiteSpace(cookPrint.print_style) && PrintType == PrintType.SaleInfoSearch)
                    {
                        MILELOR.Food.Printer.BLL.BizOperManage bizOper = new MILELOR.Food.Printer.BLL.BizOperManage();
                        List<string> lstOper = bizOper.GetOperCon(cookPrint.print_style, sheet_no, 0);//获取单据关联的操作员信息
                        // Only an answer of exactly three values is used, taken as id, text and
                        // date in that order. Any other answer leaves operid, opertxt and
                        // oper_date as they were.
                        if (lstOper != null && lstOper.Count == 3)
                        {
                            operid = lstOper[0];
                            opertxt = lstOper[1];
                            oper_date = lstOper[2];
                        }
                        MILELOR.Food.Model.BizResult bizResult = bizSale.GetDetail(sheet_no);
                        if (bizResult.bResult)
                        {
                            // The detail lines come back as JSON text in oResult and are
                            // deserialized into pos_detail rows. A null or empty result leaves
                            // lstPrint untouched.
                            List<MILELOR.Food.Model.pos_detail> listDetail = MILELOR.Utility.JsonHelp.ToObject<List<MILELOR.Food.Model.pos_detail>>(MILELOR.Utility.Utils.ToStringEx(bizResult.oResult));
                            if (listDetail?.Count > 0)
                            {
                                // The shared header values are copied from the first row before
                                // Clear runs, because Clear empties the same list they come from.
                                var modelPrint = lstPrint.FirstOrDefault();
                                // This local shadows the softid field inside this block only. The
                                // field keeps the value read from posPrinter.
                                int softid = modelPrint.softid;
                                string print_id = modelPrint.print_id;
                                string cb_name = modelPrint.cb_name;
                                string cb_no = modelPrint.cb_no;
                                string oper_id = modelPrint.oper_id;
                                // Also clears the caller's list, since lstPrint is the same object
                                // PrintOut received.
                                lstPrint.Clear();
                                int sortindex = 1;
                                foreach (var item in listDetail)
                                {
                                    // real_amt and org_prc are read with .Value, so a detail line
                                    // missing either one throws. The catch at the end of this
                                    // method logs it, and no ticket of this call is sent.
                                    lstPrint.Add(new pos_printdetailParam()
                                    {
                                        softid = softid,
                                        sheet_no = sheet_no,
                                        sheet_sort = sortindex,
                                        print_id = print_id,
                                        cb_no = cb_no,
                                        cb_name = cb_name,
                                        oper_id = oper_id,
                                        item_id = item.item_id,
                                        item_name = item.item_name,
                                        cls_no = item.cls_no,
                                        cls_name = item.cls_name,
                                        real_amt = item.real_amt.Value,
                                        real_prc = item.real_prc,
                                        org_prc = item.org_prc.Value,
                                        sub_qty = item.sub_qty
                                    });
                                    // sheet_sort runs 1, 2, 3 in detail order, so under rule "3"
                                    // these rows stay in the per-class branch as long as they have
                                    // at most four digits.
                                    sortindex++;
                                }
                            }
                        }
                    }
                    #endregion 
                    // Rule "1" builds one ticket per row per desk, each with its own header. A
                    // three-row order for two desks therefore yields six tickets.
                    if (cookroom_rule == "1")
                    {
                        #region 不分厨房
                        //循环系统打印数据【未打印商品分号并且菜品为套菜】
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            foreach (string deskName in lstDeskNO)
                            {
                                // The totals restart for every ticket, so a rule "1" ticket's
                                // totals cover only its one dish and that dish's components and
                                // surcharges.
                                totalNum = 0;
                                totalPri = 0;
                                PrintObject pObj = new PrintObject();
                                pObj.PrintLine = printLine;
                                pObj.PrintNum = printNum;
                                pObj.CutCmd = cutCmd;
                                pObj.AreaWidth = AreaWidth;

                                List<PRows> pRows = new List<PRows>();//每笔详情
                                // endPrint is always true here, so every single-dish ticket gets
                                // the closing entries: totals, the end separator and the print
                                // time.
                                GetPrintText(PrintType, posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, true, deskName, cookPrint, AreaWidth);
                                pObj.ListPRows = pRows;
                                listPObj.Add(pObj);
                                // Resets the cursor so the next ticket's rows start at the top.
                                y = 0;
                            }
                        }
                        #endregion
                    }
                    else if (cookroom_rule == "2")
                    {
                        #region 单据开台顺序
                        //循环系统打印数据【未打印商品分号并且菜品为套菜】
                        List<pos_printdetailParam> listprint = null;
                        // Grouping sorts by class order, then class name, then class number. This
                        // keeps the dishes of one class together, so GetPRowInfo prints one
                        // heading per class. Without grouping the rows keep their original order.
                        if (cookPrint.ItemGroup)
                        {
                            listprint = lstPrint.OrderBy(p => p.cls_sort).ThenBy(p => p.cls_name).ThenBy(p => p.cls_no).ToList();
                        }
                        else
                        {
                            listprint = lstPrint;
                        }
                        // Rule "2" builds one ticket per desk, and each ticket holds every row.
                        foreach (string deskName in lstDeskNO)
                        {
                            totalNum = 0;
                            totalPri = 0;
                            PrintObject pObj = new PrintObject();
                            pObj.PrintLine = printLine;
                            pObj.PrintNum = printNum;
                            pObj.CutCmd = cutCmd;
                            pObj.AreaWidth = AreaWidth;

                            List<PRows> pRows = new List<PRows>();//每笔详情
                            // i counts rows of the list that is printed, which may be sorted, so
                            // the dish numbers follow the printed order.
                            for (int i = 0; i < listprint.Count; i++)
                            {
                                // Only the last row closes the ticket with totals, end separator
                                // and print time. For every row after the first, GetPrintText also
                                // skips the header entries.
                                bool endPrint = false;
                                if (i == listprint.Count - 1)
                                {
                                    endPrint = true;
                                }
                                GetPrintText(PrintType, posPrinter.printDetails, ref pRows, listprint[i], cookroom_rule, i, endPrint, deskName, cookPrint, AreaWidth);
                                // Assigning inside the loop changes nothing between passes: pRows
                                // is the same list each time and only grows.
                                pObj.ListPRows = pRows;
                            }
                            listPObj.Add(pObj);
                            y = 0;
                        }
                        #endregion
                    }
                    else if (cookroom_rule == "3") //抽屉模式
                    {
                        #region 抽屉模式

                        // Rows are split by the digit count of sheet_sort. A value of 12 has two
                        // digits and goes to the per-class list; 10001 has five and goes to the
                        // whole-order list.
                        List<pos_printdetailParam> lstDrawerWhole = lstPrint.FindAll(x => Convert.ToString(x.sheet_sort).Length > 4);//挂单整单模式数据列表
                        List<pos_printdetailParam> lstDrawer = lstPrint.FindAll(x => Convert.ToString(x.sheet_sort).Length <= 4);//必点数据列表
                        if (lstDrawer != null && lstDrawer.Count > 0)
                        {
                            // Only the distinct cls_no keys are used. LINQ grouping yields them in
                            // order of first appearance, which fixes the order of the class
                            // tickets.
                            var listGroup = from c in lstDrawer
                                            group c by new { c.cls_no }
                               into b
                                            select new { Key = b.Key };

                            foreach (var item in listGroup)
                            {
                                string clsno = Utils.ToStringEx(item.Key.cls_no);
                                List<pos_printdetailParam> list = new List<pos_printdetailParam>();
                                // Each row goes only on the ticket of its own cls_no.
                                list = lstDrawer.Where(p => Utils.ToStringEx(p.cls_no) == clsno && !(Convert.ToString(p.sheet_sort).Length > 4)).ToList();
                                if (list != null && list.Count > 0)
                                {
                                    // Each class gets one ticket per desk. The rows are numbered
                                    // from 1 within the class ticket, because j restarts for every
                                    // class.
                                    foreach (string deskName in lstDeskNO)
                                    {
                                        totalNum = 0;
                                        totalPri = 0;
                                        PrintObject pObj = new PrintObject();
                                        pObj.PrintLine = printLine;
                                        pObj.PrintNum = printNum;
                                        pObj.CutCmd = cutCmd;
                                        pObj.AreaWidth = AreaWidth;
                                        List<PRows> pRows = new List<PRows>();//每笔详情
                                        for (int j = 0; j < list.Count; j++)
                                        {
                                            bool endPrint = false;
                                            if (j == list.Count - 1)
                                            {
                                                endPrint = true;
                                            }
                                            GetPrintText(PrintType, posPrinter.printDetails, ref pRows, list[j], cookroom_rule, j, endPrint, deskName, cookPrint, AreaWidth);
                                            pObj.ListPRows = pRows;
                                        }
                                        listPObj.Add(pObj);
                                        y = 0;
                                    }
                                }
                                y = 0;
                            }
                        }
                        // Whole-order rows are grouped by group_sort, and each group prints once,
                        // not once per desk. This branch calls the GetPrintText overload without a
                        // desk name, which prints desk_no.
                        if (lstDrawerWhole != null && lstDrawerWhole.Count > 0)
                        {
                            var listGroup = from c in lstDrawerWhole
                                            group c by new { c.group_sort }
                                into b
                                            select new { Key = b.Key };

                            foreach (var item in listGroup)
                            {
                                string group_sort = Utils.ToStringEx(item.Key.group_sort);
                                List<pos_printdetailParam> list = new List<pos_printdetailParam>();
                                // Rows qualify when their group_sort is this group's and their
                                // sheet_sort is longer than four digits.
                                list = lstPrint.Where(p => Utils.ToStringEx(p.group_sort) == group_sort && Convert.ToString(p.sheet_sort).Length > 4).ToList();
                                // An empty group adds no ticket. The totals reset inside this
                                // check, so they always belong to the group that follows.
                                if (list != null && list.Count > 0)
                                {
                                    totalNum = 0;
                                    totalPri = 0;
                                    PrintObject pObj = new PrintObject();
                                    pObj.PrintLine = printLine;
                                    pObj.PrintNum = printNum;
                                    pObj.CutCmd = cutCmd;
                                    pObj.AreaWidth = AreaWidth;
                                    List<PRows> pRows = new List<PRows>();//每笔详情
                                    for (int j = 0; j < list.Count; j++)
                                    {
                                        bool endPrint = false;
                                        if (j == list.Count - 1)
                                        {
                                            endPrint = true;
                                        }
                                        GetPrintText(PrintType, posPrinter.printDetails, ref pRows, list[j], cookroom_rule, j, endPrint, cookPrint, AreaWidth);
                                        pObj.ListPRows = pRows;
                                    }
                                    listPObj.Add(pObj);
                                }
                                y = 0;
                            }
                        }
                        #endregion
                    }
                }

                //打印数据测试
                string cc = JsonHelp.ToString(listPObj);
                // Logs the complete ticket data as JSON before anything is sent.
                Log.WriteDebug("驱动listPObj:" + cc);
                // Every ticket is sent PrintNum times, and all copies of one ticket go out before
                // the next ticket.
                foreach (var item in listPObj)
                {
                    for (int i = 0; i < item.PrintNum; i++)
                    {
                        printCmd.Print("01", "", item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. An exception thrown while sending stops
                // the remaining copies and tickets, including ones already built.
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// 获取打印文本
        /// </summary>
        private void GetPrintText(PrintType printType, List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, String cookroom_rule, int i, bool endPrint, MILELOR.Food.Model.CookPrintModel Style, int AreaWidth)
        {
            // This overload serves only the whole-order tickets of rule "3". It prints the desk
            // from the desk_no field, centres the title by padding characters, and draws
            // separators of temp_len dashes. It walks the template entries in order and appends
            // one or more rows per entry to pRows; the row index i and endPrint decide which
            // entries appear.
            try
            {
                string oper_titie = string.Empty;
                // Each ticket starts without a class heading.
                if (cookroom_rule == "1" || i == 0) clsName = String.Empty;
                // oper_date is filled only while it is blank, from the row being printed, and
                // nothing in this class clears it. Later tickets, and later calls on this
                // instance, therefore reuse the first value. With a create_date it is formatted as
                // "MM-dd HH:mm".
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    oper_date = Utils.ToStringEx(param.create_date);
                    if (param.create_date.HasValue) { oper_date = Convert.ToDateTime(param.create_date).ToString("MM-dd HH:mm"); }
                }
                string oper_date2 = Utils.ToStringEx(param.create_date);
                // Marks the title as an added order when the row's creation time, as text, differs
                // from the master's first operation time. Both values go through Utils.ToStringEx,
                // so the comparison relies on identical formatting.
                if (first_opre_date != oper_date2 && printType == PrintType.AddOrder)
                {
                    oper_titie = "[加菜]";
                }
                PRows pRow = new PRows();
                string text = string.Empty;
                string fontSize = "小号字体";
                bool leFeed = true;
                bool isPrint = true;
                // Under rules "2" and "3" the header entries appear only with the first row of a
                // ticket. Rule "1" tickets hold one row and always get them.
                if (cookroom_rule == "2" && i > 0)
                {
                    isPrint = false;
                }
                if (cookroom_rule == "3" && i > 0)
                {
                    isPrint = false;
                }
                // Rule "1" also resets y here, which has the same effect as the reset after each
                // ticket in printdoc_PrintPage.
                if (cookroom_rule == "1")
                {
                    y = 0;
                }
                //单据打印先获取叫起商品的等待时间
                int callOrderTime = 0;
                if (listPrintDetail != null && listPrintDetail.Exists(x => !string.IsNullOrWhiteSpace(x.PrintName) && x.PrintName.StartsWith("叫起单")))
                {
                    // The whole span counts in minutes. A negative span leaves callOrderTime at 0.
                    TimeSpan ts = Convert.ToDateTime(param.post_time) - Convert.ToDateTime(param.create_date);
                    if ((int)ts.TotalMinutes > 0) callOrderTime = (int)ts.TotalMinutes;
                }
                // Entries run in template order, so the template decides where each field lands on
                // the ticket. Null entries and entries marked not to print are skipped.
                foreach (PosPrintDetail item in listPrintDetail)
                {
                    if (item != null && item.isPrint)
                    {
                        int codePad = 0;
                        string PrintTag = item.PrintTag;
                        string PrintName = item.PrintName;
                        if (!String.IsNullOrWhiteSpace(PrintName))
                        {
                            // A non-blank name becomes a label with a trailing colon. The title
                            // entry strips the colon again.
                            PrintName = PrintName + ":";
                        }
                        // Each entry carries its own font size, which DrawStringCommon applies to
                        // the rows it adds.
                        fontSize = item.fontSize;

                        switch (PrintTag)
                        {
                            case "title":
                                if (isPrint)
                                {
                                    text = PrintName.TrimEnd(':');
                                    if (!string.IsNullOrWhiteSpace(oper_titie))
                                    {
                                        text += oper_titie;
                                    }

                                    x = GetXWidth(text, fontSize);
                                    // codePad is a number of characters, not pixels. If AreaWidth is
                                    // 300, the text is 100 wide and a character is 10, then (300 -
                                    // 100) / 20 = 10 characters of left padding, which roughly
                                    // centres the title.
                                    codePad = Utils.ToIntEx(Math.Round(Utils.ToDecimal((AreaWidth - x) / (GetCharWidth(fontSize) * 2))));
                                    text = MILELOR.Utility.Print.PaddingLeft(text, codePad);
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "brandNum":
                                // desk_no built from a takeaway master contains "@" and may
                                // contain "!". For "D1!12@1" the splits give "D1" and "12": both
                                // print when kcordertablet_no is set, otherwise only the desk.
                                // "12@1" prints the number alone.
                                if (desk_no.Contains("@"))
                                {
                                    string[] str = desk_no.Split('@');
                                    // Any other shape, or a second part other than "1", prints
                                    // nothing for this entry.
                                    if (str.Length == 2)
                                    {
                                        //增加外卖判断
                                        if (str[1] == "1")
                                        {
                                            if (str[0].IndexOf("!") == -1)
                                            {
                                                text = "牌号:" + str[0];
                                            }
                                            else
                                            {
                                                string[] strKC = str[0].Split('!');
                                                if (Style.kcordertablet_no)
                                                {
                                                    text = "桌台号：" + strKC[0] + "  牌号:" + strKC[1];
                                                }
                                                else
                                                {
                                                    text = "桌台号：" + strKC[0];
                                                }
                                            }
                                            DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                        }
                                    }
                                }
                                else
                                {
                                    if (isPrint)
                                    {
                                        text = PrintName + desk_no;
                                        // The wait is shown one minute longer than measured, so a
                                        // 5-minute span prints as 6.
                                        if (callOrderTime > 0)
                                        {
                                            callOrderTime = callOrderTime + 1;//叫起两分钟之后才能做菜
                                            text += $"(叫起 {callOrderTime.ToString()}分)";
                                        }
                                        DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                    }
                                }
                                break;
                            // Like the entries after it, this prints only with the header row, and
                            // each one ends its own line through DrawStringCommon.
                            case "sheet":
                                if (isPrint)
                                {
                                    text = PrintName + sheet_no;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "flow":
                                if (isPrint)
                                {
                                    text = PrintName + flowid;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "sect":
                                if (isPrint)
                                {
                                    text = PrintName + sect;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "server":
                                if (isPrint)
                                {
                                    text = PrintName + server;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operdate":
                                if (isPrint)
                                {
                                    text = PrintName + oper_date;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "ordermark":
                                if (isPrint)
                                {
                                    text = PrintName + pos_memo;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "people_nums":
                                if (isPrint)
                                {
                                    text = PrintName + people_nums;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operid":
                                if (isPrint)
                                {
                                    text = PrintName + operid;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "opertxt":
                                // opertxt, hc_no and hcflow_id skip the isPrint check, so under
                                // rules "2" and "3" they are added for every row, not only the
                                // first.
                                text = PrintName + opertxt;
                                DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                break;
                            case "hc_no":
                                text = PrintName + param.hc_no;
                                DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                break;
                            case "hcflow_id":
                                text = PrintName + param.flow_id.ToString();
                                DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                break;
                            case "num":
                                #region 商品详情
                                // The dish lines are placed where the template lists its num
                                // entry. Without isPrintDetail no dish rows are printed at all,
                                // and the totals stay at zero because GetPRowInfo never runs.
                                if (Style.isPrintDetail)
                                    GetPRowDetail(g, ref pRows, AreaWidth, listPrintDetail, item, param, i, cookroom_rule, Style);
                                #endregion
                                break;

                            case "totalNum":
                                #region 总数量
                                // The closing entries appear only on the ticket's last row, so the
                                // totals include every dish laid out before it.
                                if (endPrint)
                                {
                                    // Rounds to the entry's round setting before printing.
                                    var num = printCom.CutQty(totalNum, item.round);
                                    text = "总数量:" + num;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "totalPri":
                                #region 总价格
                                if (endPrint)
                                {
                                    var price = printCom.CutQty(totalPri, item.round);
                                    text = "总金额:" + price;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "date":
                                #region 打印时间
                                if (endPrint)
                                {
                                    // Uses the current time at build time, not the order's time.
                                    text = "打印时间:" + DateTimeEx.GetNowLongDate;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "separateTop":
                                #region 上部分隔线
                                if (isPrint)
                                {
                                    // Always 32 dashes from temp_len, whatever the printer width.
                                    text = "-".PadLeft(temp_len, '-');
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "separateEnd":
                                #region 下部分隔线
                                if (endPrint)
                                {
                                    text = "-".PadLeft(temp_len, '-');
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception ends this row's entries. Rows already appended stay in pRows, and
                // the caller carries on with the next row.
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }

        }
        /// <summary>
        /// 获取打印文本
        /// </summary>
        private void GetPrintText(PrintType printType, List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, String cookroom_rule, int i, bool endPrint, string deskName, MILELOR.Food.Model.CookPrintModel Style, int AreaWidth)
        {
            // This overload serves rules "1", "2" and the per-class tickets of rule "3". It walks
            // the same entries as the overload above, with three differences: the desk comes from
            // deskName so each desk copy shows its own name, the title is centred in pixels by
            // TextAlignment, and the separators fill AreaWidth through FillChar.
            try
            {
                _ItemGroup = Style.ItemGroup;
                string oper_titie = string.Empty;
                // Each ticket starts without a class heading.
                if (cookroom_rule == "1" || i == 0) clsName = String.Empty;
                // Shares oper_date with the other overload under the same fill-once rule.
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    oper_date = Utils.ToStringEx(param.create_date);
                    if (param.create_date.HasValue) { oper_date = Convert.ToDateTime(param.create_date).ToString("MM-dd HH:mm"); }
                }
                string oper_date2 = Utils.ToStringEx(param.create_date);
                if (first_opre_date != oper_date2 && printType == PrintType.AddOrder)
                {
                    oper_titie = "[加菜]";
                }
                PRows pRow = new PRows();
                string text = string.Empty;
                string fontSize = "小号字体";
                bool leFeed = true;
                bool isPrint = true;
                if (cookroom_rule == "2" && i > 0)
                {
                    isPrint = false;
                }
                if (cookroom_rule == "3" && i > 0)
                {
                    isPrint = false;
                }
                if (cookroom_rule == "1")
                {
                    y = 0;
                }
                //单据打印先获取叫起商品的等待时间
                int callOrderTime = 0;
                // A missing post_time converts to the minimum date, so the span is negative and no
                // wait is shown.
                if (listPrintDetail != null && listPrintDetail.Exists(x => !string.IsNullOrWhiteSpace(x.PrintName) && x.PrintName.StartsWith("叫起单")))
                {
                    TimeSpan ts = Convert.ToDateTime(param.post_time) - Convert.ToDateTime(param.create_date);
                    if ((int)ts.TotalMinutes > 0) callOrderTime = (int)ts.TotalMinutes;
                }
                foreach (PosPrintDetail item in listPrintDetail)
                {
                    if (item?.isPrint == true)
                    {
                        int codePad = 0;
                        string PrintTag = item.PrintTag;
                        string PrintName = item.PrintName;
                        if (!String.IsNullOrWhiteSpace(PrintName))
                        {
                            PrintName = PrintName + ":";
                        }
                        fontSize = item.fontSize;

                        switch (PrintTag)
                        {
                            case "title":
                                if (isPrint)
                                {
                                    text = PrintName.TrimEnd(':');
                                    if (!string.IsNullOrWhiteSpace(oper_titie))
                                    {
                                        text += oper_titie;
                                    }
                                    // TextAlignment puts the centring into leading spaces, so the
                                    // row has to start at the left edge.
                                    x = 0;
                                    // Example: with AreaWidth 571, a title 100 wide and spaces 5
                                    // wide, the target is 571 / 2 - 50 = 235.5, so the title gets
                                    // 47 leading spaces, 235 wide.
                                    text = TextAlignment(g, AreaWidth, text, GetFont(fontSize), HorizontalAlignment.Center);
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "brandNum":

                                if (desk_no.Contains("@"))
                                {
                                    string[] str = desk_no.Split('@');
                                    if (str.Length == 2)
                                    {
                                        //增加外卖判断
                                        if (str[1] == "1")
                                        {
                                            if (str[0].IndexOf("!") == -1)
                                            {
                                                text = "牌号:" + str[0];
                                            }
                                            else
                                            {
                                                string[] strKC = str[0].Split('!');
                                                if (Style.kcordertablet_no)
                                                {
                                                    text = "桌台号：" + strKC[0] + "  牌号:" + strKC[1];
                                                }
                                                else
                                                {
                                                    text = "桌台号：" + strKC[0];
                                                }
                                            }
                                            DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                        }
                                    }
                                }
                                else
                                {
                                    if (isPrint)
                                    {
                                        // deskName is either the order's own desk or one of the
                                        // slave desk names from lstDeskNO.
                                        text = PrintName + deskName;
                                        if (callOrderTime > 0)
                                        {
                                            callOrderTime = callOrderTime + 1;//叫起两分钟之后才能做菜
                                            text += $"(叫起 {callOrderTime.ToString()}分)";
                                        }
                                        DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                    }
                                }
                                break;
                            case "sheet":
                                if (isPrint)
                                {
                                    text = PrintName + sheet_no;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "flow":
                                if (isPrint)
                                {
                                    text = PrintName + flowid;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "sect":
                                if (isPrint)
                                {
                                    text = PrintName + sect;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "server":
                                if (isPrint)
                                {
                                    text = PrintName + server;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operdate":
                                if (isPrint)
                                {
                                    text = PrintName + oper_date;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "ordermark":
                                if (isPrint)
                                {
                                    text = PrintName + pos_memo;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "people_nums":
                                if (isPrint)
                                {
                                    text = PrintName + people_nums;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operid":
                                if (isPrint)
                                {
                                    text = PrintName + operid;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "opertxt":
                                // Here opertxt is a header entry, unlike in the other overload.
                                if (isPrint)
                                {
                                    text = PrintName + opertxt;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                break;
                            case "hc_no":
                                text = PrintName + param.hc_no;
                                DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                break;
                            case "hcflow_id":
                                text = PrintName + param.flow_id.ToString();
                                DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                break;
                            case "num":
                                #region 商品详情
                                if (Style.isPrintDetail)
                                {
                                    GetPRowDetail(g, ref pRows, AreaWidth, listPrintDetail, item, param, i, cookroom_rule, Style);
                                }
                                #endregion
                                break;

                            case "totalNum":
                                #region 总数量
                                if (endPrint)
                                {
                                    string num = printCom.CutQty(totalNum, item.round);
                                    text = "总数量:" + num;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "totalPri":
                                #region 总价格
                                if (endPrint)
                                {
                                    string price = printCom.CutQty(totalPri, item.round);
                                    text = "总金额:" + price;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "date":
                                #region 打印时间
                                if (endPrint)
                                {
                                    text = "打印时间:" + DateTimeEx.GetNowLongDate;
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "separateTop":
                                #region 上部分隔线
                                if (isPrint)
                                {
                                    // The separator is as wide as the printable area, so its
                                    // length follows the printer instead of a fixed count.
                                    text = FillChar(g, AreaWidth, "-", '-', null);
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }
                                #endregion
                                break;
                            case "separateEnd":
                                #region 下部分隔线
                                if (endPrint)
                                {
                                    text = FillChar(g, AreaWidth, "-", '-', null);
                                    DrawStringCommon(g, AreaWidth, item, PrintTag, text, isPrint, leFeed, Style, ref pRows, ref x, ref y);
                                }

                                #endregion
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }

        }
        /// <summary>
        /// 输出打印内容详情(菜品信息)
        /// </summary>        
        protected void GetPRowDetail(Graphics g, ref List<PRows> pRows, int AreaWidth, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, pos_printdetailParam param, int i, String cookrule, MILELOR.Food.Model.CookPrintModel Style)
        {
            // Expands one print row into dish lines. A set meal (is_itemcs "1") and a
            // main-with-extras item ("2") load their component rows for the same sheet_sort and
            // lay out each of them as a component. Any other row is laid out itself, with the
            // number prefix.
            try
            {
                PRows pRow = new PRows();
                string text = string.Empty;

                pos_printdetailParam model;
                List<pos_printdetailParam> listModel;
                // Component rows are looked up by sheet, print id, sheet_sort and cb_no. The
                // parent's section, service person and class fields are then copied into them, so
                // class headings and grouping treat them like the parent.
                if (Utils.ToStringEx(param.is_itemcs) == "1")
                {
                    model = new pos_printdetailParam();
                    model.softid = SysParam.softId;
                    model.sheet_no = param.sheet_no;
                    model.print_id = param.print_id;
                    model.sheet_sort = param.sheet_sort;
                    model.cb_no = param.cb_no;
                    model.bizType = BizType.RequestPrint;
                    listModel = BizOrderManage.SelectPrintDetail(model);
                    if (listModel?.Count > 0)
                    {
                        foreach (var item in listModel)
                        {
                            item.sect_no = param.sect_no;
                            item.service_man = param.service_man;
                            // A component's amount uses the parent's quantity. With a parent
                            // sub_qty of 2 and a component price of 8, real_amt becomes 16.
                            item.real_amt = Utils.ToDecimal(param.sub_qty * item.real_prc);
                            item.cls_name = param.cls_name;
                            item.cls_sort = param.cls_sort;
                            GetPRowInfo(g, AreaWidth, ref pRows, listPrintDetail, printDetail, i, item, false, cookrule, true, Style);
                        }
                    }
                }
                //主附介绍处理
                else if (Utils.ToStringEx(param.is_itemcs) == "2")
                {
                    // Unlike the set-meal case, real_amt is taken from the loaded rows as they
                    // are, and cls_no is copied as well.
                    pos_printdetailParam model1 = new pos_printdetailParam();
                    model1.softid = SysParam.softId;
                    model1.sheet_no = param.sheet_no;
                    model1.print_id = param.print_id;
                    model1.sheet_sort = param.sheet_sort;
                    model1.cb_no = param.cb_no;
                    model1.bizType = BizType.RequestPrint;
                    List<pos_printdetailParam> listModel1 = BizOrderManage.SelectPrintDetail(model1);
                    if (listModel1?.Count > 0)
                    {
                        foreach (var item in listModel1)
                        {
                            item.sect_no = param.sect_no;
                            item.cls_no = param.cls_no;
                            item.cls_name = param.cls_name;
                            item.cls_sort = param.cls_sort;
                            item.service_man = param.service_man;
                            GetPRowInfo(g, AreaWidth, ref pRows, listPrintDetail, printDetail, i, item, false, cookrule, true, Style);
                        }
                    }
                }
                else
                {
                    // Writes the recomputed amount back into the row itself, so lstPrint holds the
                    // new real_amt afterwards. For example, 3 at 12.5 gives 37.5.
                    param.real_amt = Utils.ToDecimal(param.sub_qty * param.real_prc);
                    GetPRowInfo(g, AreaWidth, ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false, Style);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }

        }
        /// <summary>
        /// 输出打印内容详情(菜品信息)（主附介绍处理）
        /// </summary>        
        protected void GetPRowInfo(Graphics g, int AreaWidth, ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, String cookrule, bool setTaoCai, MILELOR.Food.Model.CookPrintModel Style)
        {
            // Lays out one dish. It adds to the totals and builds the displayed name, then adds,
            // when needed, a column header and a class heading. Next come the name with its
            // quantity and price columns, and after them the return reason, the sale memo, the
            // original price and the tastes. flag gives plain rows their number, and setTaoCai
            // marks component rows.
            try
            {
                PRows pRow = new PRows();
                string text = String.Empty;
                string fontsize = printDetail.fontSize;
                int sheet_sort = param.sheet_sort;
                decimal sub_qty = Utils.ToDecimal(param.sub_qty);
                decimal real_prc = Utils.ToDecimal(param.real_prc);
                decimal org_prc = Utils.ToDecimal(param.org_prc);
                int item_id = Utils.ToIntEx(param.item_id);
                string item_name = param.item_name;
                string ret_memo = param.ret_memo;
                string sale_memo = param.sale_memo;

                Font smallFont = GetFont("小号字体");
                // The number comes from the row index, so an i of 2 gives "3.". Components of a
                // set share the parent's i and therefore its number.
                string brand_number = (i + 1).ToString() + ".";
                // Under rule "1" every ticket holds one dish, so the number is always "1." and the
                // totals restart with that dish, but not between set-meal components.
                if (cookrule == "1")
                {
                    brand_number = (1).ToString() + ".";
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }

                // A primary row of a set meal adds its amount but not its quantity to the totals.
                // Every other row adds both.
                if (Utils.ToStringEx(param.isprimary) == "1" && Utils.ToStringEx(param.is_itemcs) == "1")
                {

                }
                else
                {
                    totalNum += sub_qty;
                }
                totalPri += param.real_amt;
                // Non-primary components are indented with a white star and get no number. Primary
                // components of either kind get the number and then a black star in front of the
                // name, such as "1.★" followed by the name.
                if (Utils.ToStringEx(param.isprimary) == "0")
                {
                    item_name = "  ☆" + item_name;
                }
                if ((Utils.ToStringEx(param.is_itemcs) == "1" || Utils.ToStringEx(param.is_itemcs) == "2") && Utils.ToStringEx(param.isprimary) == "1")
                {
                    item_name = "★" + item_name;
                    item_name = brand_number + item_name;
                }
                else
                {
                    if (flag)
                    {
                        item_name = brand_number + item_name;
                    }
                }
                // Falls back to the unit number when the size is blank. The result is appended to
                // the quantity only when the unit entry prints.
                string item_size = Utils.ToStringEx(param.item_size);
                if (string.IsNullOrWhiteSpace(item_size))
                {
                    item_size = Utils.ToStringEx(param.unit_no);
                }

                // printnameprice decides whether this dish starts with the column header row. Rule
                // "1" tickets show it for every dish; the other rules show it only for row 0.
                // Among set components, non-primary ones never show it.
                bool printnameprice = false;
                if (setTaoCai)
                {
                    /*
                             *1)1张单据输出1笔套菜及其成份明细，等分厨房打印时，输出的单据描述如下：
                                 项目名	数量	价格
                                 1、套菜1	1.0	88.00
                                 ★西瓜		0.5
                                 ☆加菜（20）1		20.00
                                 ☆加菜（20）2		20.00
                                 ☆加菜（20）3		20.00
                                 2、桃		1
                                 加菜（10）		10
                                 3、套菜1	1	88.00
                                 ★玉米		0.5
                                 ☆加菜（20）1		20.00
                                 ☆加菜（20）2		20.00
                                 ☆加菜（20）3		20.00
                                 4、葡萄		0.5
               
                             2）1张单据输出1笔成份菜明细，等厨房打印时，输出的单据描述如下：
                                 项目名	数量	价格
                                 1、套菜1	1	88.00
                                ★西瓜		0.5
                                ☆加菜（20）1		20.00
                                ☆加菜（20）2		20.00
                                ☆加菜（20）3		20.00
                                2、桃		1
                                加菜（10）		10
                                3、套菜1	1	88.00
                                ★玉米		0.5
                                ☆加菜（20）1		20.00
                                ☆加菜（20）2		20.00
                                ☆加菜（20）3		20.00
                                4、葡萄		0.5
                             3)不套菜
                                 项目名	数量	价格
                                1、西瓜		0.5
                                ☆加菜（20）1		20.00
                                ☆加菜（20）2		20.00
                                ☆加菜（20）3		20.00
                                2、桃		1
                                加菜（10）		10
                                3、玉米		0.5
                                ☆加菜（20）1		20.00
                                ☆加菜（20）2		20.00
                                ☆加菜（20）3		20.00
                                4、葡萄		0.5
                        */
                    if (cookrule == "1")
                    {
                        printnameprice = true;
                        //主菜没有打印价格，座位附菜打印价格，所以还是需要区分主附菜
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            printnameprice = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            printnameprice = true;
                        }
                        //主菜没有打印价格，座位附菜打印价格，所以还是需要区分主附菜
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            printnameprice = false;
                        }
                    }

                }
                else
                {
                    if (cookrule == "1")
                    {
                        printnameprice = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            printnameprice = true;
                        }
                    }
                }
                //获取口味换行设置
                PosPrintDetail POSlinefeed = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                bool linefeed = false;
                if (POSlinefeed != null)
                {
                    linefeed = POSlinefeed.lineFeed;
                }
                //获取小数位数
                PosPrintDetail POSnum = printCom.GetPostPrintDetail(listPrintDetail, "num");
                int round_num = 0;
                if (POSnum != null)
                {
                    round_num = POSnum.round;
                }
                //获取单位
                PosPrintDetail POSunit = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                //获取实际价格
                PosPrintDetail POSpri = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                int round_pri = 2;
                if (POSpri != null)
                {
                    round_pri = POSpri.round;
                }
                //获取原价
                PosPrintDetail POSorgpri = printCom.GetPostPrintDetail(listPrintDetail, "orgpri");
                int round_orgpri = 2;
                if (POSorgpri != null)
                {
                    round_orgpri = POSorgpri.round;
                }
                // separate_count is the number of value columns to the right of the name. The
                // quantity, with or without unit, counts as one, and the price or original price
                // counts as one, so it is 0, 1 or 2. A 0 is raised to 1 below so the division
                // stays valid.
                int separate_count = 0;
                if (POSnum?.isPrint == true && POSunit?.isPrint == true)
                {
                    separate_count += 1;//num单位列占两列
                }
                else if (POSnum?.isPrint == true)
                {
                    separate_count += 1;
                }
                if (POSpri?.isPrint == true && POSorgpri?.isPrint == true)
                {
                    separate_count += 1;//单价原价占两列
                }
                else if (POSpri?.isPrint == true)
                {
                    separate_count += 1;
                }
                else if (POSorgpri?.isPrint == true)
                {
                    separate_count += 1;
                }
                // Reserves room for a number prefix as wide as "999.". Names start at x = 0, while
                // the header and the wrapped name lines start at codepx.
                int codepx = Utils.ToIntEx(CharToPX(g, "999.", smallFont));
                int left_width = AreaWidth - codepx;
                // Example: AreaWidth 571 and codepx 30 leave 541. The name column is 180 wide (135
                // with ItemNameNoLineFeed), and with two value columns each one is (541 - 180 -
                // 12) / 2 = 174.
                int width = left_width / 3;
                //增加设置，商品只做一行，字体根据商品长度变化
                if (Style.ItemNameNoLineFeed) width = left_width / 4;
                separate_count = separate_count == 0 ? 1 : separate_count;
                int unit = (left_width - width - 12) / separate_count;
                // The header cells share one line (lineFeed false). y moves once after them, by
                // the height of the name header.
                if (printnameprice)//打印菜品价格抬头
                {
                    string item_name_tou = "菜品";
                    string item_num_tou = "数量";
                    if (POSnum?.isPrint == true && POSunit?.isPrint == true)
                    {
                        item_num_tou = "数量/单位";
                    }
                    string item_pri_tou = "价格";
                    string item_orgpri_tou = "原价";
                    x = codepx;
                    pRow = GetPRow(item_name_tou, "小号字体", false, x, y);
                    pRows.Add(pRow);
                    if (POSnum?.isPrint == true)
                    {
                        // Columns are placed by adding widths to x: quantity at codepx + width,
                        // then the price one unit further.
                        x = x + width;
                        item_num_tou = TextAlignment(g, unit, item_num_tou, GetFont("小号字体"), HorizontalAlignment.Center);
                        pRow = GetPRow(item_num_tou, "小号字体", false, x, y);
                        pRows.Add(pRow);
                    }
                    if (POSpri?.isPrint == true && POSorgpri?.isPrint == true)
                    {
                        x = x + unit;
                        item_pri_tou = TextAlignment(g, unit, item_pri_tou, GetFont("小号字体"), HorizontalAlignment.Right);
                        pRow = GetPRow(item_pri_tou, "小号字体", false, x, y);
                        pRows.Add(pRow);
                    }
                    else if (POSpri?.isPrint == true)
                    {
                        x = x + unit;
                        item_pri_tou = TextAlignment(g, unit, item_pri_tou, GetFont("小号字体"), HorizontalAlignment.Right);
                        pRow = GetPRow(item_pri_tou, "小号字体", false, x, y);
                        pRows.Add(pRow);
                    }
                    else if (POSorgpri?.isPrint == true)
                    {
                        x = x + unit;
                        item_orgpri_tou = TextAlignment(g, unit, item_orgpri_tou, GetFont("小号字体"), HorizontalAlignment.Right);
                        pRow = GetPRow(item_orgpri_tou, "小号字体", false, x, y);
                        pRows.Add(pRow);
                    }
                    // The header height is measured in the small font, which all header cells use.
                    y += g.MeasureString(item_name_tou, GetFont("小号字体")).Height;
                    //商品
                    if (!Style.ItemGroup)
                    {
                        x = 0;
                        text = FillChar(g, AreaWidth, "-", '-', null);
                        pRow = GetPRow(text, "小号字体", true, x, y, false, 0);
                        pRows.Add(pRow);
                        y += g.MeasureString(text, GetFont("小号字体")).Height;
                    }
                }
                // clsName persists across the dishes of a ticket. A heading is printed whenever the
                // class changes, preceded by a separator unless it is the first heading.
                if (Style.ItemGroup && clsName != param.cls_name)
                {
                    if (!string.IsNullOrEmpty(clsName))
                    {
                        text = FillChar(g, AreaWidth, "-", '-', null);
                        x = 0;
                        // FontStyle 1 becomes FontStyle.Bold when DrawString parses it, which
                        // matches the bold height used to advance y.
                        pRow = GetPRow(text, "小号字体", true, x, y, false, 1);
                        y += g.MeasureString(text, GetFont(fontsize, FontStyle.Bold)).Height;
                        pRows.Add(pRow);
                    }
                    clsName = param.cls_name;
                    text = "(" + clsName + ")";
                    text = TextAlignment(g, AreaWidth, text, GetFont(fontsize), HorizontalAlignment.Center);
                    // DrawStringCommon restarts x at 0, and the heading's centring is held in its
                    // leading spaces.
                    DrawStringCommon(g, AreaWidth, printDetail, "", text, false, true, Style, ref pRows, ref x, ref y);
                }
                //增加设置，商品只做一行
                if (Style.ItemNameNoLineFeed)
                {
                    x = 0;
                    float width2 = CharToPX(g, item_name, GetFont(fontsize));
                    // A name wider than the whole area is cut into two lines, and the second line
                    // is indented by codepx. Text that does not fit on the second line is not
                    // printed.
                    if (width2 > AreaWidth) //换行打印商品名称
                    {
                        int cutIndex = item_name.Length;
                        string cutString = GetSubStringPX(g, AreaWidth, item_name, out cutIndex, GetFont(fontsize));
                        pRow = GetPRow(cutString, fontsize, true, x, y);
                        pRows.Add(pRow);
                        y += g.MeasureString(cutString, GetFont(fontsize)).Height;
                        // cutIndex is one past the kept length, so Substring(cutIndex - 1) starts
                        // right after the text of the first line.
                        string othText = item_name.Substring(cutIndex - 1);
                        cutString = GetSubStringPX(g, AreaWidth, othText, out cutIndex, GetFont(fontsize));
                        x = codepx;
                        pRow = GetPRow(cutString, fontsize, true, x, y);
                        pRows.Add(pRow);
                        y += g.MeasureString(cutString, GetFont(fontsize)).Height;
                    }
                    else
                    {
                        pRow = GetPRow(item_name, fontsize, true, x, y);
                        pRows.Add(pRow);
                        y += g.MeasureString(item_name, GetFont(fontsize)).Height;
                    }
                    // The quantity is centred in its column, and the size is appended when the
                    // unit entry prints. For example, 2 with 0 decimals and size "kg" becomes
                    // "2kg".
                    if (POSnum?.isPrint == true)
                    {
                        x = codepx + width;
                        string item_num = printCom.CutQty(sub_qty, round_num);
                        if (POSunit?.isPrint == true)
                        {
                            item_num += item_size;
                        }
                        item_num = TextAlignment(g, unit, item_num, GetFont(fontsize), HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                        pRow = GetPRow(item_num, fontsize, false, x, y, false, 0);
                        pRows.Add(pRow);
                    }
                    //价格|原价
                    if (POSpri?.isPrint == true && POSorgpri?.isPrint == true)
                    {
                        x = x + unit;
                        string item_realprc = printCom.CutQty(real_prc, round_pri);
                        item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                        item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                        pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                        pRows.Add(pRow);
                    }
                    else if (POSpri?.isPrint == true)
                    {
                        x = x + unit;
                        string item_realprc = printCom.CutQty(real_prc, round_pri);
                        item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                        item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                        pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                        pRows.Add(pRow);
                    }
                    else if (POSorgpri?.isPrint == true)
                    {
                        x = x + unit;
                        string item_orgprc = printCom.CutQty(org_prc, round_orgpri);
                        item_orgprc = String.IsNullOrEmpty(item_orgprc) ? "" : item_orgprc.Trim();
                        item_orgprc = TextAlignment(g, unit, item_orgprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                        pRow = GetPRow(item_orgprc, fontsize, true, x, y, false, 0);
                        pRows.Add(pRow);
                    }
                    y += g.MeasureString(item_name, GetFont(fontsize)).Height;
                }
                else
                {
                    // Otherwise the name shares a line with its values, unless it is wider than
                    // the name column; then the values drop to the next line.
                    float width1 = CharToPX(g, item_name, GetFont(fontsize));
                    bool islinefeed = width1 > width;
                    if (islinefeed)
                    {
                        x = 0;
                        pRow = GetPRow(item_name, fontsize, true, x, y);
                        pRows.Add(pRow);
                        y += g.MeasureString(item_name, GetFont(fontsize)).Height;
                        if (POSnum?.isPrint == true)
                        {
                            x = codepx + width;
                            string item_num = printCom.CutQty(sub_qty, round_num);
                            if (POSunit?.isPrint == true)
                            {
                                item_num += item_size;
                            }
                            item_num = TextAlignment(g, unit, item_num, GetFont(fontsize), HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_num, fontsize, false, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        if (POSpri?.isPrint == true && POSorgpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_realprc = printCom.CutQty(real_prc, round_pri);
                            item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                            item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        else if (POSpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_realprc = printCom.CutQty(real_prc, round_pri);
                            item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                            item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        else if (POSorgpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_orgprc = printCom.CutQty(org_prc, round_orgpri);
                            item_orgprc = String.IsNullOrEmpty(item_orgprc) ? "" : item_orgprc.Trim();
                            item_orgprc = TextAlignment(g, unit, item_orgprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_orgprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        y += g.MeasureString(item_name, GetFont(fontsize)).Height;
                    }
                    else
                    {
                        // A name that fits leaves y unchanged until the values have been placed
                        // beside it, so they all share one line.
                        x = 0;
                        pRow = GetPRow(item_name, fontsize, true, x, y);
                        pRows.Add(pRow);
                        if (POSnum?.isPrint == true)
                        {
                            x = codepx + width;
                            string item_num = printCom.CutQty(sub_qty, round_num);
                            if (POSunit?.isPrint == true)
                            {
                                item_num += item_size;
                            }
                            item_num = TextAlignment(g, unit, item_num, GetFont(fontsize), HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_num, fontsize, false, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        if (POSpri?.isPrint == true && POSorgpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_realprc = printCom.CutQty(real_prc, round_pri);
                            item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                            item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        else if (POSpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_realprc = printCom.CutQty(real_prc, round_pri);
                            item_realprc = String.IsNullOrEmpty(item_realprc) ? "" : item_realprc.Trim();
                            item_realprc = TextAlignment(g, unit, item_realprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_realprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        else if (POSorgpri?.isPrint == true)
                        {
                            x = x + unit;
                            string item_orgprc = printCom.CutQty(org_prc, round_orgpri);
                            item_orgprc = String.IsNullOrEmpty(item_orgprc) ? "" : item_orgprc.Trim();
                            item_orgprc = TextAlignment(g, unit, item_orgprc, GetFont(fontsize), HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                            pRow = GetPRow(item_orgprc, fontsize, true, x, y, false, 0);
                            pRows.Add(pRow);
                        }
                        y += g.MeasureString(item_name, GetFont(fontsize)).Height;
                    }
                }
                //退品
                PosPrintDetail POSreturn = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                // Prints only when the template turns the entry on, even if ret_memo is empty.
                if (POSreturn?.isPrint == true)
                {
                    text = "退品原因：" + ret_memo;
                    x = 0;
                    pRow = GetPRow(text, fontsize, true, x, y);
                    y += g.MeasureString(text, GetFont(fontsize)).Height;
                    pRows.Add(pRow);
                }
                //销售备注
                PosPrintDetail POSsalememo = printCom.GetPostPrintDetail(listPrintDetail, "salememo");
                if (POSsalememo?.isPrint == true)
                {
                    string memo = POSsalememo.PrintName;
                    if (!string.IsNullOrWhiteSpace(memo))
                    {
                        memo = memo + ":";
                    }
                    // A blank memo prints nothing. A long memo wraps with the same loop as
                    // DrawStringCommon and stops early if not even one character fits.
                    if (!String.IsNullOrWhiteSpace(sale_memo))
                    {
                        text = memo + sale_memo;
                        Font font = GetFont(fontsize);
                        float xgphic = CharToPX(g, text, font);
                        if (xgphic > AreaWidth)//换行备注
                        {
                            x = 0;
                            int cutIndex = 0;
                            string nextString = text;
                            while (CharToPX(g, nextString, font) > AreaWidth)
                            {
                                string cutString = GetSubStringPX(g, AreaWidth, nextString, out cutIndex, font);
                                if (cutString.Length == 0)
                                    break;
                                pRow = GetPRow(cutString, fontsize, true, x, y);
                                pRows.Add(pRow);
                                y += g.MeasureString(cutString, font).Height;
                                nextString = nextString.Substring(cutIndex - 1);
                            }
                            pRow = GetPRow(nextString, fontsize, true, x, y);
                            pRows.Add(pRow);
                            y += g.MeasureString(nextString, font).Height;
                        }
                        else//不换行备注
                        {
                            text = memo + sale_memo;
                            x = 0;
                            pRow = GetPRow(text, fontsize, true, x, y);
                            pRows.Add(pRow);
                            y += g.MeasureString(text, font).Height;
                        }
                    }
                }
                // Both prices are rounded before comparing, so values that differ only beyond the
                // printed decimals count as equal.
                string itemPri = printCom.CutQty(real_prc, round_pri);
                string itemOrgPri = printCom.CutQty(org_prc, round_orgpri);

                // The original price line appears only when both price entries print, the rounded
                // values differ and the original is positive. It is right-aligned 10 units from
                // the edge; a price of 18.00 with an original of 22.00 prints the label with
                // 22.00.
                if (POSorgpri?.isPrint == true && POSpri?.isPrint == true && Convert.ToDecimal(itemOrgPri) != Convert.ToDecimal(itemPri) && Convert.ToDecimal(itemOrgPri) > 0)
                {
                    //第一列为实际价格，第二列是原价，容易与商品价格数值搞混，写死在右侧
                    string priText = "原价：" + itemOrgPri;
                    float priW = CharToPX(g, priText, GetFont(fontsize));
                    x = AreaWidth - priW - 10;
                    pRow = GetPRow("原价：" + itemOrgPri.Trim(), fontsize, true, x, y);
                    y += g.MeasureString(itemOrgPri, GetFont(fontsize)).Height;
                    pRows.Add(pRow);
                }
                //做法口味
                PosPrintDetail POStasteprint = printCom.GetPostPrintDetail(listPrintDetail, "tasteprint");
                if (POStasteprint?.isPrint == true)
                {
                    // Tastes are looked up with the softid field and this dish's sheet_sort.
                    // Entries of type "01" print before those of type "02", each under its own
                    // title.
                    List<pos_detailtaste> listTaste = bizOrder.SelectPrintDetailTaste(softid, sheet_no, sheet_sort);
                    if (listTaste?.Count > 0)
                    {
                        GetPRowMethod(AreaWidth, codepx, width, unit, Style, ref pRows, listPrintDetail, printDetail, listTaste, linefeed, "01", sub_qty, POStasteprint);
                        GetPRowMethod(AreaWidth, codepx, width, unit, Style, ref pRows, listPrintDetail, printDetail, listTaste, linefeed, "02", sub_qty, POStasteprint);
                    }
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }
        }
        /// <summary>
        /// 做法，口味打印格式设置
        /// </summary>
        /// <param name="linefeed">是否换行打印</param>
        protected void GetPRowMethod(int AreaWidth, int codepx, int NameWidth, int priceWidth, MILELOR.Food.Model.CookPrintModel Style, ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail posPrinter, List<pos_detailtaste> lstTaste, bool linefeed, string tasteType, decimal foodNum, PosPrintDetail printTastePrint)
        {
            // Prints the taste rows of one type for a dish and adds their surcharges to totalPri.
            // With linefeed, each taste gets its own line with quantity and price columns; without
            // it, all tastes of the type are joined with commas below the title.
            try
            {
                PRows pRow = new PRows();
                string text = string.Empty;
                //获取实际价格
                PosPrintDetail POSpri = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                int round_pri = 2;
                if (POSpri != null)
                {
                    round_pri = POSpri.round;
                }
                //获取小数位数
                PosPrintDetail POSnum = printCom.GetPostPrintDetail(listPrintDetail, "num");
                int round_num = 0;
                if (POSnum != null)
                {
                    round_num = POSnum.round;
                }
                string fontSize = printTastePrint.fontSize;
                Font font = GetFont(fontSize);
                Font smallFont = GetFont("小号字体");
                // The type is matched with Contains, not equality, so any taste_type text
                // containing the code matches.
                var model = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                if (model?.Count > 0)
                {
                    if (linefeed)
                    {
                        string code = "";//口味代码
                        string text_code = "";//口味名称
                        decimal add_range = 0;
                        string text_tasteTitle = "做法:";
                        if (tasteType == "02")
                        {
                            text_tasteTitle = "口味:";
                        }
                        // The title sits at codepx on the current line without ending it, and each
                        // taste then starts at codepx + tastepx on that same line.
                        x = codepx;
                        pRow = GetPRow(text_tasteTitle, "小号字体", false, x, y);
                        pRows.Add(pRow);
                        x = g.MeasureString(text_tasteTitle, smallFont).Width;
                        float tastepx = CharToPX(g, text_tasteTitle, smallFont);
                        foreach (var item in model)
                        {
                            x = codepx + tastepx;//第二行开始偏移
                            code = Utils.ToStringEx(item.taste_no);
                            add_range = Utils.ToDecimal(item.add_range);
                            #region 口味、做法增加收费数量，价格处理
                            // GetQtyDou returns "1" when the surcharge is multiplied by the dish
                            // quantity. add_range 2 with foodNum 3 then adds 6 to totalPri,
                            // otherwise 2. In this mode the printed price stays the unsigned
                            // single surcharge.
                            string tastedou = bizOrder.GetQtyDou(softid, code);//加价设置（0不乘以数量，1乘数量）

                            string item_num = printCom.CutQty(foodNum, round_num);
                            float QTYpx = CharToPX(g, item_num, font);

                            //口味计算
                            if (tastedou == "1")
                            {
                                totalPri += foodNum * add_range;
                            }
                            else
                            {
                                totalPri += add_range;
                            }

                            string price = printCom.CutQty(Math.Abs(add_range), round_pri);
                            float pricepx = CharToPX(g, price, font);

                            #endregion
                            text_code = Utils.ToStringEx(item.taste_name);
                            float Coldepx = CharToPX(g, text_code, font);

                            #region 做法口味打印规则
                            // With both columns shown: when title, name, quantity and price
                            // together exceed AreaWidth, the name goes on its own line or lines
                            // and the values on the next; otherwise they all share one line.
                            if (POSnum?.isPrint == true && POSpri?.isPrint == true)
                            {
                                if (codepx + tastepx + Coldepx + QTYpx + pricepx > AreaWidth)
                                {
                                    // A name wider than the name column is cut into two lines at
                                    // NameWidth - tastepx, and text beyond the second line is not
                                    // printed.
                                    if (tastepx + Coldepx > NameWidth)
                                    {
                                        //换行,先打印做法名称一行，后打印数量价格一行
                                        y += g.MeasureString(text_tasteTitle, smallFont).Height;

                                        int cutIndex = (text_code).Length;
                                        int cWidh = NameWidth - Utils.ToIntEx(tastepx);
                                        x = tastepx;
                                        string cutString = GetSubStringPX(g, NameWidth - tastepx, text_code, out cutIndex, font);
                                        pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                        pRows.Add(pRow);
                                        y += g.MeasureString(cutString, font).Height;
                                        string othText = text_code.Substring(cutIndex - 1);
                                        cutString = GetSubStringPX(g, NameWidth - tastepx, othText, out cutIndex, font);
                                        pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                        pRows.Add(pRow);
                                        y += g.MeasureString(cutString, font).Height;
                                    }
                                    else
                                    {
                                        pRow = GetPRow(text_code, printTastePrint.fontSize, true, x, y);
                                        pRows.Add(pRow);
                                        y += g.MeasureString(text_code, font).Height;
                                    }
                                    // The quantity is centred in a price-width column just right
                                    // of the name column, and the price is right-aligned in the
                                    // column after it.
                                    x = codepx + NameWidth;
                                    item_num = TextAlignment(g, priceWidth, item_num, font, HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                                    pRow = GetPRow(item_num, printTastePrint.fontSize, false, x, y);
                                    pRows.Add(pRow);
                                    x = x + priceWidth;
                                    price = String.IsNullOrEmpty(price) ? "" : price.Trim();
                                    price = TextAlignment(g, priceWidth, price, font, HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                                    pRow = GetPRow(price, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(price, font).Height;
                                }
                                else
                                {
                                    pRow = GetPRow(text_code, printTastePrint.fontSize, false, x, y);
                                    pRows.Add(pRow);
                                    x = codepx + NameWidth;
                                    item_num = TextAlignment(g, priceWidth, item_num, font, HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                                    pRow = GetPRow(item_num, printTastePrint.fontSize, false, x, y);
                                    pRows.Add(pRow);
                                    x = x + priceWidth;
                                    price = String.IsNullOrEmpty(price) ? "" : price.Trim();
                                    price = TextAlignment(g, priceWidth, price, font, HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                                    pRow = GetPRow(price, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(price, font).Height;
                                }
                            }
                            else if (POSnum?.isPrint == true)
                            {
                                //3.1只有数量，右侧开启换行，文字+数量超过整个商品名称列宽，换行打印；
                                //3.2只有数量，右侧开启换行，文字+数量小于整个商品名称列宽，不换行打印；
                                if (tastepx + Coldepx > NameWidth)
                                {
                                    //换行,先打印做法名称一行，后打印数量一行
                                    y += g.MeasureString(text_tasteTitle, smallFont).Height;

                                    int cutIndex = (text_code).Length;
                                    int cWidh = NameWidth - Utils.ToIntEx(tastepx);
                                    x = tastepx;
                                    string cutString = GetSubStringPX(g, NameWidth - tastepx, text_code, out cutIndex, font);
                                    pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(cutString, font).Height;
                                    string othText = text_code.Substring(cutIndex - 1);
                                    cutString = GetSubStringPX(g, NameWidth - tastepx, othText, out cutIndex, font);
                                    pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(cutString, font).Height;
                                }
                                else
                                {
                                    pRow = GetPRow(text_code, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(text_code, font).Height;
                                }
                                x = codepx + NameWidth;
                                item_num = TextAlignment(g, priceWidth, item_num, font, HorizontalAlignment.Center);//后端写方法，计算长度，进行Padding
                                pRow = GetPRow(item_num, printTastePrint.fontSize, false, x, y);
                                pRows.Add(pRow);
                            }
                            else if (POSpri?.isPrint == true)
                            {
                                //4.1只有价格，右侧开启换行，文字+价格超过整个商品名称列宽，换行打印；
                                //4.2只有价格，右侧开启换行，文字+价格小于整个商品名称列宽，不换行打印；
                                if (tastepx + Coldepx > NameWidth)
                                {
                                    //换行,先打印做法名称一行，后打印价格一行
                                    y += g.MeasureString(text_tasteTitle, smallFont).Height;

                                    int cutIndex = (text_code).Length;
                                    int cWidh = NameWidth - Utils.ToIntEx(tastepx);
                                    x = tastepx;
                                    string cutString = GetSubStringPX(g, NameWidth - tastepx, text_code, out cutIndex, font);
                                    pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(cutString, font).Height;
                                    string othText = text_code.Substring(cutIndex - 1);
                                    cutString = GetSubStringPX(g, NameWidth - tastepx, othText, out cutIndex, font);
                                    pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(cutString, font).Height;
                                }
                                else
                                {
                                    pRow = GetPRow(text_code, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(text_code, font).Height;
                                }
                                x = x + NameWidth;
                                price = String.IsNullOrEmpty(price) ? "" : price.Trim();
                                price = TextAlignment(g, priceWidth, price, font, HorizontalAlignment.Right);//后端写方法，计算长度，进行Padding
                                pRow = GetPRow(price, printTastePrint.fontSize, true, x, y);
                                pRows.Add(pRow);
                                y += g.MeasureString(price, font).Height;
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        #region 不换行打印
                        // In this mode the title takes a line of its own, and the joined list goes
                        // below it.
                        string text_code = "";//口味名称
                        string text_tasteTitle = "做法:";
                        if (tasteType == "02")
                        {
                            text_tasteTitle = "口味:";
                        }
                        x = codepx;
                        pRow = GetPRow(text_tasteTitle, "小号字体", false, x, y);
                        pRows.Add(pRow);
                        x = g.MeasureString(text_tasteTitle, smallFont).Width;
                        y += g.MeasureString(text_tasteTitle, smallFont).Height;
                        float tastepx = CharToPX(g, text_tasteTitle, smallFont);
                        string tastedou = "";
                        decimal add_range;
                        foreach (var item in model)
                        {
                            tastedou = Utils.ToStringEx(item.taste_no);
                            add_range = Utils.ToDecimal(item.add_range);
                            #region 口味、做法增加收费数量，价格处理
                            string s = bizOrder.GetQtyDou(softid, tastedou);//加价设置（0不乘以数量，1乘数量）
                            // Example: taste A with no surcharge and B with 3 multiplied by a
                            // quantity of 2 give "A,B(6.00)" with two price decimals, and add 6 to
                            // totalPri. Only positive surcharges appear in brackets, and only when
                            // the price entry prints.
                            if (s == "1")
                            {
                                add_range = foodNum * add_range;
                            }
                            totalPri += add_range;
                            if (add_range > 0)
                            {
                                if (POSpri != null && POSpri.isPrint)
                                {
                                    round_pri = POSpri.round;
                                    string price = printCom.CutQty(Math.Abs(add_range), round_pri);
                                    text_code = text_code + Utils.ToStringEx(item.teste_txt) + "(" + price + "),";
                                }
                                else
                                {
                                    text_code = text_code + Utils.ToStringEx(item.teste_txt) + ",";
                                }
                            }
                            else
                            {
                                text_code = text_code + Utils.ToStringEx(item.teste_txt) + ",";
                            }
                            #endregion
                        }
                        // Removes the comma left after the last taste.
                        text_code = text_code.TrimEnd(',');
                        float Coldepx = CharToPX(g, text_code, font);
                        // If the list overflows the line and is also wider than the name column, y
                        // moves down once more. The text then wraps within AreaWidth - codepx -
                        // tastepx, and every line starts at codepx + tastepx.
                        if (codepx + tastepx + Coldepx > AreaWidth)
                        {
                            if (tastepx + Coldepx > NameWidth)
                            {
                                //换行
                                y += g.MeasureString(text_tasteTitle, smallFont).Height;

                                int cutIndex = (text_code).Length;
                                int cWidh = AreaWidth - Utils.ToIntEx(tastepx) - codepx;
                                x = codepx + tastepx;
                                string othText = text_code;
                                while (CharToPX(g, othText, font) > cWidh)
                                {
                                    string cutString = GetSubStringPX(g, cWidh, othText, out cutIndex, font);
                                    if (cutString.Length == 0)
                                        break;
                                    pRow = GetPRow(cutString, printTastePrint.fontSize, true, x, y);
                                    pRows.Add(pRow);
                                    y += g.MeasureString(cutString, font).Height;
                                    othText = othText.Substring(cutIndex - 1);
                                }
                                pRow = GetPRow(othText, printTastePrint.fontSize, true, x, y);
                                pRows.Add(pRow);
                                y += g.MeasureString(othText, font).Height;
                            }
                            else
                            {
                                x = codepx + tastepx;
                                pRow = GetPRow(text_code, printTastePrint.fontSize, true, x, y);
                                pRows.Add(pRow);
                                y += g.MeasureString(text_code, font).Height;
                            }
                        }
                        else
                        {
                            x = codepx + tastepx;
                            pRow = GetPRow(text_code, printTastePrint.fontSize, true, x, y);
                            pRows.Add(pRow);
                            y += g.MeasureString(text_code, GetFont(printTastePrint.fontSize)).Height;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }
        }
        /// <summary>
        /// 按格式输出打印行
        /// </summary>
        private void DrawStringCommon(Graphics g, int AreaWidth, PosPrintDetail printDetail, String printTag, string printText, Boolean isAdd, bool lineFeed, MILELOR.Food.Model.CookPrintModel Style, ref List<PRows> pRows, ref float x, ref float y)
        {
            // Appends printText at the left edge in the entry's font size and always ends the line
            // by moving y down by the measured height.
            PRows pRow = new PRows();
            // x is a ref to the shared cursor, so the caller's x is also left at 0.
            x = 0;
            string fontSize = printDetail.fontSize;
            Font font = GetFont(fontSize);
            float priW = CharToPX(g, printText, font);
            // Text wider than the area is split into as many lines as it needs, with lineFeed. The
            // y position advances after each line.
            if (priW > AreaWidth)//换行备注
            {
                int cutIndex = printText.Length;
                string othText = printText;
                while (CharToPX(g, othText, font) > AreaWidth)
                {
                    string cutString = GetSubStringPX(g, AreaWidth, othText, out cutIndex, font);
                    if (cutString.Length == 0)
                        break;
                    pRow = GetPRow(cutString, fontSize, lineFeed, x, y);
                    pRows.Add(pRow);
                    y = y + g.MeasureString(cutString, font).Height;
                    // Continues right after the text already printed, as GetSubStringPX's cutIndex
                    // is one past the kept length.
                    othText = othText.Substring(cutIndex - 1);
                }
                pRow = GetPRow(othText, fontSize, lineFeed, x, y);
                pRows.Add(pRow);
                y = y + g.MeasureString(othText, font).Height;
            }
            else//不换行备注
            {
                pRow = GetPRow(printText, fontSize, lineFeed, x, y);
                pRows.Add(pRow);
                y = y + g.MeasureString(printText, font).Height;
            }
        }
        /// <summary>
        /// 输出每行数据，pos_proutprint_detail
        /// </summary>
        protected PRows GetPRow(string printText, string fontSize, bool lineFeed, float x = 0, float y = 0, bool IsBarcode = false, int FontStyle = 0)
        {
            // Only records values; nothing is measured here. nOrgx and both size multipliers are
            // always set to zero.
            PRows prow = new PRows();
            prow.IsPrintBar = IsBarcode;
            prow.PrintText = printText;
            prow.FontSize = fontSize;
            prow.LineFeed = lineFeed;
            prow.nFontStyle = FontStyle;
            prow.nOrgx = 0;
            prow.nRowx = x;
            prow.nRowy = y;
            prow.nWidthTimes = 0;
            prow.nHeightTimes = 0;
            if (IsBarcode)
            {
                // For a barcode row the text is split at colons. "No:123" keeps "No:" as the text
                // and 123 as BarCodeNum, and any part after a second colon is not kept.
                string[] strText = printText.Split(':');
                if (strText != null && strText.Length > 1)
                {
                    prow.PrintText = strText[0] + ":";
                    prow.BarCodeNum = strText[1];
                }
            }
            return prow;
        }
        private string getdeskNO(pos_master master, bool KCOrderPrintRealDrName = true)
        {
            // Builds the desk text that the brandNum entry parses. A takeaway order (order_type
            // "1" with a tablet number) becomes "number@1", or "desk!number@1" when kc_dr_no is
            // set, with the desk name coming from BizDeskManage. Any other order gives dr_name
            // plus the part of dr_no after its first underscore, so "A" with "T_2" gives "A2".
            string ret = "";
            if (master.order_type == "1" && !String.IsNullOrEmpty(master.tablet_no))
            {
                if (!String.IsNullOrEmpty(master.kc_dr_no) && master.kc_dr_no.Trim() != "")
                {
                    string kc_dr_no = String.IsNullOrEmpty(master.kc_dr_no) ? "" : master.kc_dr_no.Trim();
                    if (kc_dr_no != "")
                    {
                        // The only call in this class uses the default, true, so the real desk
                        // name is looked up.
                        if (KCOrderPrintRealDrName)
                        {
                            string dr_name = new BizDeskManage().GetDeskName(kc_dr_no);
                            ret = dr_name + "!" + master.tablet_no + "@" + master.order_type;
                        }
                        else
                        {
                            ret = "快餐!" + master.tablet_no + "@" + master.order_type;
                        }
                    }
                    else
                    {
                        if (KCOrderPrintRealDrName)
                        {
                            ret = "快餐!" + master.tablet_no + "@" + master.order_type;
                        }
                        else
                            ret = master.tablet_no.ToString() + "@" + master.order_type;

                    }
                }
                else
                    ret = master.tablet_no.ToString() + "@" + master.order_type;
            }
            else
            {
                ret = master.dr_name;
                if (master.dr_no.IndexOf("_") != -1)
                {
                    ret = master.dr_name + master.dr_no.Split('_')[1];
                }

            }
            return ret;
        }
        /// <summary>
        /// Names a slave desk with the same dr_name and underscore rule as a dine-in master.
        /// </summary>
        private string getdeskNO(bi_deskroom_statusParam slave)
        {
            string ret = "";
            ret = slave.dr_name;
            if (slave.dr_no.IndexOf("_") != -1)
            {
                ret = slave.dr_name + slave.dr_no.Split('_')[1];
            }

            return ret;
        }
        /// <summary>
        /// Printing goes through the spooler, so there is no connection to open or close. Both
        /// connection methods throw NotSupportedException, and callers must not use them.
        /// </summary>
        public override Model.Result DoCloseConn()
        {
            throw new NotSupportedException();
        }

        public override Model.Result DoOpenConn(string sIP)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 打印单个打印机的一桌单据
        /// </summary>
        public override Result DoPrint(PrintObject item)
        {
            // Prints one ticket on printdoc and reports whether Print completed. PrintName only
            // becomes the document name here; no printer is chosen by name.
            Result result = new Result();
            result.bResult = false;
            try
            {
                PrintItem = item;
                printdoc.DocumentName = PrintName;
                printdoc.PrintController = new StandardPrintController(); //关闭打印状态对话框 
                // PrintCmd prints each ticket through a new instance, so the tall page that
                // PrintOut sets on its own document is set here too.
                PageSettings setting = new PageSettings();
                // Same tall page as in PrintOut, so long tickets fit on the single page the
                // handler draws.
                setting.PaperSize = new PaperSize(setting.PaperSize.PaperName, setting.PaperSize.Width, 12897);
                printdoc.DefaultPageSettings = setting;
                // The page handler takes its rows from PrintItem, so PrintItem is set before Print
                // is called.
                printdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPageEventHandler);
                // Print raises PrintPage before it returns. With StandardPrintController no status
                // dialog is shown.
                printdoc.Print();
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // Any exception from the print pipeline is reported through errMsg and logged.
                result.bResult = false;
                result.errMsg = "打印异常";
                Log.WriteLog(typeof(NewDrivePrinter), ex);
            }
            return result;
        }

        private void PrintPageEventHandler(Object obj, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //x y坐标是一个点 横向平移量 纵向平移量
            //Width指的是纸张的宽度
            int width = e.PageSettings.PaperSize.Width;
            // Resets the shared cursor before the whole ticket is drawn on this one page.
            x = 0f;
            y = 0f;
            DrawString(e.Graphics);
        }
        public void DrawString(Graphics g)
        {
            try
            {
                if (PrintItem != null)
                {
                    // These locals shadow the fields. Rows are drawn at their stored nRowx and
                    // nRowy. The local y only decides where the feed dots go, as the sum of every
                    // row's height, including rows that share a line.
                    float x = 0f;
                    float y = 0f;
                    foreach (PRows pRow in PrintItem.ListPRows)
                    {
                        if (!pRow.IsPrintBar)
                        {
                            // nFontStyle is parsed from its number text, so 0 draws regular and 1
                            // draws bold.
                            g.DrawString(pRow.PrintText, GetFont(pRow.FontSize, (FontStyle)Enum.Parse(typeof(FontStyle), pRow.nFontStyle.ToString())), Brushes.Black, pRow.nRowx, pRow.nRowy);
                            y += g.MeasureString(pRow.PrintText, GetFont(pRow.FontSize, FontStyle.Regular)).Height;
                        }
                        else
                        {
                            // A barcode row without a number draws nothing, not even its label.
                            if (!string.IsNullOrWhiteSpace(pRow.BarCodeNum))
                            {
                                g.DrawString(pRow.PrintText, GetFont(pRow.FontSize), Brushes.Black, pRow.nRowx, pRow.nRowy);
                                y += g.MeasureString(pRow.PrintText, GetFont(pRow.FontSize)).Height;
                                #region 写入一行条形码
                                Font barFont = new Font("微软雅黑", 10);
                                Image barCodeImage = null;
                                // The image is drawn 10 to the right of and 20 below the row
                                // position, and the local y moves by 80, which only shifts the
                                // feed dots. The image and the font are disposed after use.
                                byte[] cbyte = BizPrintContent.GetBarcode(60, 170, 27, pRow.BarCodeNum, out barCodeImage, barFont);
                                if (barCodeImage != null)
                                {
                                    g.DrawImage(barCodeImage, new Point((int)pRow.nRowx + 10, (int)pRow.nRowy + 20));
                                    y += 80;
                                    barCodeImage.Dispose();
                                }
                                barFont.Dispose();
                                #endregion
                            }
                        }
                    }
                    //打印走纸
                    for (int i = 0; i < PrintItem.PrintLine; i++)
                    {
                        g.DrawString(".", GetFont("小号字体"), Brushes.Black, x, y);
                        y += g.MeasureString(".", GetFont("小号字体")).Height;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(NewDrivePrinter), ex.Message);
            }
        }
        #region 公共方法
        /// <summary>
        /// 按指定最大长度截取字符串
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="px">最大像素宽度</param>
        /// <param name="text">原来的字符串</param>
        /// <param name="cutIndex">截取的位置</param>
        /// <param name="font">字体</param>
        public string GetSubStringPX(Graphics g, float px, string text, out int cutIndex, Font font = null)
        {
            // Returns the longest leading part that fits in px, found by dropping one character at
            // a time from the end. cutIndex is set to that length plus one, so callers continue
            // with Substring(cutIndex - 1). For "ABCDE" with room for three characters the result
            // is "ABC" and cutIndex is 4. Text that fits is returned whole with cutIndex equal to
            // its length. If not even one character fits, the result is empty, which the wrapping
            // loops check so they can stop. Blank text comes back with cutIndex 0.
            string NewText = text;
            cutIndex = 0;
            if (String.IsNullOrEmpty(text) || text.Trim() == "")
            {
                return NewText;
            }
            if (font == null)
                font = GetFont("小号字体");
            int WordNum = cutIndex = text.Length;
            float Colmirth = 0;
            Colmirth = CharToPX(g, text, font);
            if (Colmirth > px)
            {
                for (int i = WordNum; i > 0; i--)
                {
                    NewText = text.Substring(0, i - 1);
                    Colmirth = CharToPX(g, NewText, font);
                    if (Colmirth <= px)
                    {
                        cutIndex = i;
                        break;
                    }
                }
            }
            return NewText;
        }
        /// <summary>
        /// 将指定的字符串按指定的像素进行填充(常常使用这个填 "-" 做分割行)
        /// </summary>
        public string FillChar(Graphics g, float px, string text, char rep = '-', Font font = null)
        {
            // Prefixes the trimmed text with as many rep characters as fit in the remaining width.
            // With px 576 and a dash 6 wide, the gap is 570 and 95 dashes are added, 96 in all.
            // Text already as wide as px comes back unchanged.
            text = String.IsNullOrEmpty(text) ? "" : text.Trim();
            string rText = text;
            if (font == null)
                font = GetFont("小号字体");
            float tWidth = CharToPX(g, text, font);
            if (px > tWidth)
            {
                float diff = px - tWidth;
                string strWa = rep.ToString();
                float wWidth = CharToPX(g, strWa, font);
                int padLeft = Utils.ToIntEx(diff / wWidth);
                strWa = strWa.PadLeft(padLeft, rep);
                rText = strWa + rText;
            }
            return rText;
        }
        /// <summary>
        /// 文字格式化
        /// </summary>
        /// <param name="px">对齐的像素宽度</param>
        public string TextAlignment(Graphics g, float px, string text, Font font = null, HorizontalAlignment alignment = HorizontalAlignment.Left)
        {
            // Pads the trimmed text with spaces measured in pixels. Text as wide as px or wider
            // comes back unchanged.
            text = String.IsNullOrEmpty(text) ? "" : text.Trim();
            string rText = text;
            if (font == null)
                font = GetFont("小号字体");
            float tWidth = CharToPX(g, text, font);
            if (alignment == HorizontalAlignment.Center)
            {
                if (tWidth < px)
                {
                    // Centre places leading spaces up to half the free width and always adds at
                    // least one. Example: px 174, text 40 wide and spaces 5 wide give a target of
                    // 67, reached with 13 spaces (65).
                    float wI = px / 2;
                    float wT = tWidth / 2;
                    float twI = wI - wT;
                    string strWa = " ";
                    float twa = CharToPX(g, strWa, font);
                    float wWidth = CharToPX(g, strWa, font);
                    while (twa < twI)
                    {
                        if (wWidth + twa >= twI)
                        {
                            break;
                        }
                        strWa = " " + strWa;
                        twa = CharToPX(g, strWa, font);
                    }
                    rText = strWa + rText;
                }
            }
            else
            {
                string strWa = " ";
                float wWidth = CharToPX(g, strWa, font);
                // Right adds spaces in front and Left adds them behind, until one more space would
                // reach px. With px 174, text 40 wide and spaces 5 wide, 26 spaces are added,
                // reaching 170.
                while (tWidth < px)
                {
                    if (tWidth + wWidth >= px)
                    {
                        break;
                    }
                    switch (alignment)
                    {
                        case HorizontalAlignment.Right:
                            rText = " " + rText; break;
                        case HorizontalAlignment.Left:
                        default:
                            rText += " "; break;
                    }
                    tWidth = CharToPX(g, rText, font);
                }
            }
            return rText;
        }
        /// <summary>
        /// 获取字符串像素宽度
        /// </summary>
        private float CharToPX(Graphics g, string text, Font font = null)
        {
            if (font == null)
                font = GetFont("小号字体");
            // Measures the typographic width with trailing spaces counted. Without
            // MeasureTrailingSpaces, the spaces that TextAlignment appends on the right would
            // measure zero and its Left loop would never end. Heights elsewhere come from the
            // default MeasureString, which adds padding.
            StringFormat gen = StringFormat.GenericTypographic;
            gen.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float widthPixel = g.MeasureString(text, font, 0, gen).Width;
            return widthPixel;
        }
        /// <summary>
        /// 根据配置获取字体大小和样式
        /// </summary>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontStyle">样式</param>
        private Font GetFont(string fontSize = "小号字体", FontStyle fontStyle = FontStyle.Regular)
        {
            // Fonts come from BizCommand by size name, so every size name the template uses must
            // be one it knows.
            return comm.GetFont(fontSize, fontStyle);
        }
        /// <summary>
        /// 获取字符串宽度
        /// </summary>
        private float GetXWidth(string text, string fontSize = "小号字体")
        {
            // Uses the default MeasureString on the g field, padding included, unlike CharToPX.
            float width = 0;
            width = g.MeasureString(text, GetFont(fontSize)).Width;
            return width;
        }
        /// <summary>
        /// 获取字符宽度
        /// </summary>
        private float GetCharWidth(string fontSize = "小号字体")
        {
            // Width of one dash without the padding MeasureString adds to every string.
            // Subtracting the width of "-" from that of "--" cancels the padding; for example, 21
            // - 14 = 7.
            float width = g.MeasureString("-", GetFont(fontSize)).Width;
            float width2 = g.MeasureString("--", GetFont(fontSize)).Width;
            float width3 = width2 - width;
            return width3;
        }

        #endregion
    }
}
