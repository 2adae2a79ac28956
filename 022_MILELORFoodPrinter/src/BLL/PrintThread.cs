/*
 * Takes a batch of print jobs, each a sheet with its item lines, and sends the lines to kitchen
 * printers section by section, recording the outcome on every line and on the job. RunInThread
 * walks the jobs and calls CookPrint for each one. CookPrint groups the lines by section code and
 * has GetPrintData load that section's printer settings onto each line and split the lines by
 * connection type. DrivePrint and IpPrint then check the printer and its template through
 * CheckPrint and CheckPrintStyle, print through the shared PrintCommon instance, and write results
 * back with UpdatePrintDetailState, after which CookPrint sets the job state through
 * UpdatePrintMasterState. Progress and failures reach the UI through static events, and detailed
 * operator logging runs only when InfoOperLog is 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.Food.Printer.Device;
using MILELOR.Food.Printer.BLL;

namespace MILELOR.Food.Printer.BLL
{
    public class PrintThread
    {
        /// <summary>
        /// 后台打印异常显示消息
        /// </summary>
        public static event Action<ShowInfo> ShowMsg;
        /// <summary>
        /// ShowMsg is static, so any subscriber receives messages raised by every PrintThread
        /// instance, and when nothing is subscribed the message is dropped. Throughout this class
        /// the first ShowInfo argument is true for progress or success text and false for failures.
        /// </summary>
        private void doShowMsg(ShowInfo showInfo)
        {
            if (ShowMsg != null)
                ShowMsg(showInfo);
        }

        /// <summary>
        /// 刷新打印异常
        /// </summary>
        public static event Action RefreshPrint;
        private void doRefreshPrint()
        {
            if (RefreshPrint != null)
                RefreshPrint();
        }

        /// <summary>
        /// 打印异常代替
        /// </summary>
        public static event Action<pos_printmasterParam> AddGridViewIng;
        /// <summary>
        /// Raised once per job in RunInThread, before that job's start message and before any of
        /// its sections print.
        /// </summary>
        private void doAddGridIng(pos_printmasterParam param)
        {
            if (AddGridViewIng != null)
                AddGridViewIng(param);
        }


        /// <summary>
        /// One PrintCommon serves every job and section in a RunInThread call and is closed once in
        /// RunInThread's finally block, after all jobs. Its static lasterror supplies the reason
        /// text when a network connection fails.
        /// </summary>
        PrintCommon cp = new PrintCommon();
        BizCookroomManage bizManage = new BizCookroomManage();
        BizDeskManage bizDesk = new BizDeskManage();
        BizSaleArea bizSaleArea = new BizSaleArea();
        BizOperManage BizOper = new BizOperManage();
        /// <summary>
        /// Shared configuration instance; InfoOperLog equal to 1 turns on the step-by-step operator
        /// log written throughout this class.
        /// </summary>
        PrintConfig config = PrintConfig.PrintInstance;
        /// <summary>
        /// 运行线程
        /// </summary>
        public void RunInThread(List<pos_printmasterParam> paramLst)
        {
            // A single try wraps the whole loop, so an exception escaping one job skips every
            // later job in the list. CookPrint catches its own errors, so what reaches this
            // handler comes from the steps in this loop itself, such as the event handlers.
            try
            {
                // A null or empty list prints nothing; the finally block still closes the shared
                // PrintCommon.
                if (paramLst != null && paramLst.Count > 0)
                {
                    foreach (pos_printmasterParam arow in paramLst)
                    {
                        // Each job gets its own PosPrinter, which carries the software id, sheet
                        // number and type description into every print call for that job.
                        // AreaPrint overwrites printType on the object it receives.
                        PosPrinter posPrinter = new PosPrinter();
                        posPrinter.softId = arow.softid;
                        posPrinter.sheetNo = arow.sheet_no;
                        // printType holds the description text; DrivePrint and IpPrint map it
                        // back to its numeric code.
                        posPrinter.printType = BizPrintType.GetDesc(Utils.ToIntEx(arow.print_type));
                        doAddGridIng(arow);
                        // The readable job label is used only in messages and logs. A code not
                        // listed, such as "24", leaves it empty and does not stop the job.
                        string temp = string.Empty;
                        if (arow.print_type == "21")
                            temp = "总单";
                        else if (arow.print_type == "22")
                            temp = "厨打单";
                        else if (arow.print_type == "23")
                            temp = "催菜单";
                        else if (arow.print_type == "20")
                            temp = "退品单";
                        else if (arow.print_type == "17")
                            temp = "换台单";
                        else if (arow.print_type == "26")
                            temp = "叫起单";
                        else if (arow.print_type == "27")
                            temp = "起叫单";
                        else if (arow.print_type == "25")
                            temp = "划菜单";
                        else if (arow.print_type == "29")
                            temp = "备菜单";
                        else if (arow.print_type == "30")
                            temp = "传菜单";
                        doShowMsg(new ShowInfo(true, "打印类型:" + temp + " 单号：" + arow.sheet_no + " 批次号：" + arow.print_id + " 开始打印【" + posPrinter.printType + "】"));
                        if (config.InfoOperLog == 1)
                        {
                            Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Log.OperLog("打印类型:" + temp + " 单号：" + arow.sheet_no + " 批次号：" + arow.print_id + " 开始打印【" + posPrinter.printType + "】");
                        }
                        // The raw type code becomes CookPrint's print_style, which GetPrintData
                        // uses to find the section's printer settings for that document type.
                        CookPrint(arow.sheet_no, arow.print_id, arow.print_type, posPrinter, arow.details);

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is reported three ways: the operator log when enabled, a UI failure
                // message, and the error log.
                if (config.InfoOperLog == 1)
                {
                    Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    Log.OperLog("打印异常，信息：" + ex.Message);
                }
                doShowMsg(new ShowInfo(false, "打印异常，信息：" + ex.Message));
                Log.WriteLog(typeof(PrintThread), "打印异常，信息：" + ex.Message);
            }
            finally
            {
                // Runs whether the batch finished or threw, closing the shared PrintCommon once
                // for the whole batch.
                cp.Close();
            }
        }

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="posPrinter"></param>
        private void CookPrint(string sheetno,string printid,string print_style, PosPrinter posPrinter, List<pos_printdetailParam> detailLst)
        {
            try
            {
                // masterflag starts true and turns false only when a printable section fails. A
                // job with no lines, or whose lines are all in section "-1", is therefore marked
                // "1". A null list throws, is logged, and leaves the job state unchanged.
                bool masterflag = true;
                // Groups only by section code to get the distinct sections; the items for each
                // section are collected again below with an exact match, not taken from the
                // group.
                var newLst = from c in detailLst group c by new { c.cb_no } into b select new { Key = b.Key };
                foreach (var category in newLst)
                {
                    // detailflag receives the result of the last PrintOut reached for this
                    // section. DrivePrint clears it first, and IpPrint changes it only when it
                    // gets as far as PrintOut, so it stays false when neither method reaches a
                    // print.
                    bool detailflag = false;
                    string cbno = Utils.ToStringEx(category.Key.cb_no);
                    // Lines in section "-1" are neither printed nor counted toward the job result.
                    if (cbno != "-1")
                    {
                        // Exact match on the section code, so each item lands only in its own
                        // section's list.
                        List<pos_printdetailParam> cookLst = detailLst.Where(p => Utils.ToStringEx(p.cb_no) == cbno).ToList();
                        // Query key for this section's printer settings: software id, branch,
                        // section code and document type code.
                        bi_cookroomParam cookParam = new bi_cookroomParam();
                        cookParam.softid = SysParam.softId;
                        cookParam.branch_jg = SysParam.BranchNo;
                        cookParam.cb_no = cbno;
                        cookParam.print_style = print_style;
                        cookParam.bizType = BizType.BAS_COOKROOM;//厨部代码

                        List<pos_printdetailParam> drvLst = new List<pos_printdetailParam>();
                        List<pos_printdetailParam> ipLst = new List<pos_printdetailParam>();
                        List<pos_printdetailParam> comLst = new List<pos_printdetailParam>();
                        // GetPrintData writes the printer settings onto this section's line
                        // objects in place and adds each line to a list by connection type. When
                        // no settings exist, all three lists stay empty, detailflag stays false
                        // and the section counts as failed.
                        GetPrintData(cookParam, cookLst, ref drvLst, ref ipLst, ref comLst, sheetno, printid);
                        // GetPrintData routes all of a section's lines by one settings row, so at
                        // most one of these lists is filled per section.
                        if (drvLst != null && drvLst.Count > 0)
                        {
                            DrivePrint(drvLst, posPrinter, sheetno, ref detailflag);
                        }
                        if (ipLst != null && ipLst.Count > 0)
                        {
                            IpPrint(ipLst, posPrinter, sheetno, ref detailflag);
                        }
                        if (comLst != null && comLst.Count > 0)
                        {
                            ComPrint();
                        }
                        // Example: sections A and B, where A prints and B has no printer name. B's
                        // detailflag stays false and the job is marked "0", while A's lines have
                        // already been marked "1" by DrivePrint.
                        if (!detailflag)
                        {
                            masterflag = false;
                        }
                    }
                }
                if (masterflag)
                {
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog("打印成功");
                        Log.OperLog("");
                        Log.OperLog("");
                    }
                    doShowMsg(new ShowInfo(true, "打印成功"));
                    // The job state is written only after every section has been tried, "1" here
                    // and "0" below. An exception earlier in this method skips the write, leaving
                    // the job state as it was.
                    UpdatePrintMasterState(sheetno, printid, "1");
                }
                else
                {
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog("打印失败");
                    }
                    doShowMsg(new ShowInfo(false, "打印失败"));
                    UpdatePrintMasterState(sheetno, printid, "0");
                }
            }
            catch (Exception ex)
            {
                // An error in any section stops the remaining sections and goes only to the error
                // log, without a UI message.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 区域打印
        /// </summary>
        /// <param name="drno"></param>
        /// <param name="sheetno"></param>
        /// <param name="posPrinter"></param>
        /// <param name="detailLst"></param>
        private void AreaPrint(string drno,string sheetno, PosPrinter posPrinter, List<pos_printdetailParam> detailLst)
        {
            try
            {
                // Finds the desk by its number and then the desk's sale area. An unknown desk or
                // area leaves nothing to print, and no message is shown.
                bi_deskroomParam deskParam = bizDesk.GetDeskModel(drno);
                if(deskParam != null)
                {
                    List<string> printnoLst = new List<string>();
                    string temp = deskParam.salearea_no;
                    bi_saleareaParam param1 = bizSaleArea.SelectSaleArea(temp);
                    if (param1 != null)
                    {
                        // Collects up to three area printers, print_no1 to print_no3, in that
                        // order. Blank entries are skipped, so an area with none configured prints
                        // nothing.
                        if (!string.IsNullOrWhiteSpace(param1.print_no1))
                        {
                            printnoLst.Add(param1.print_no1);
                        }
                        if (!string.IsNullOrWhiteSpace(param1.print_no2))
                        {
                            printnoLst.Add(param1.print_no2);
                        }
                        if (!string.IsNullOrWhiteSpace(param1.print_no3))
                        {
                            printnoLst.Add(param1.print_no3);
                        }
                    }
                    if (printnoLst != null)
                    {
                        // Overwrites the caller's posPrinter description with the area type.
                        // DrivePrint and IpPrint then resolve AREA_PRINT from it, and CheckPrint
                        // skips its line updates for that type.
                        posPrinter.printType = BizPrintType.GetDesc(PrintType.AREA_PRINT);
                        foreach (var printno in printnoLst)
                        {
                            List<bi_cbstyleParam> cbStyleLst = new List<bi_cbstyleParam>();
                            bi_cbstyleParam param2 = new bi_cbstyleParam();
                            param2.cb_no = printno;
                            param2.print_style = Utils.ToStringEx(PrintType.AREA_PRINT);
                            // A printer number prints only when a cook style exists for it with
                            // the area document type; otherwise it is skipped without a message.
                            cbStyleLst = BizCookroomManage.SelectCookStyle(param2);
                            if (cbStyleLst == null || cbStyleLst.Count == 0)
                            {
                                continue;
                            }
                            bool flag = false;
                            bi_cookroomParam cookParam = new bi_cookroomParam();
                            cookParam.softid = SysParam.softId;
                            cookParam.branch_jg = SysParam.BranchNo;
                            // The area printer number goes in the query's cb_no field. The whole
                            // line list, not a single section, is passed on with an empty batch
                            // id.
                            cookParam.cb_no = printno;
                            cookParam.print_style = Utils.ToStringEx(PrintType.AREA_PRINT);
                            cookParam.bizType = BizType.BAS_COOKROOM;//厨部代码

                            List<pos_printdetailParam> drvLst = new List<pos_printdetailParam>();
                            List<pos_printdetailParam> ipLst = new List<pos_printdetailParam>();
                            List<pos_printdetailParam> comLst = new List<pos_printdetailParam>();
                            // GetPrintData rewrites the same line objects on every pass of this
                            // loop, so each printer number re-applies its own settings. A later
                            // pass reads oper_id as the name written by the earlier pass.
                            GetPrintData(cookParam, detailLst, ref drvLst, ref ipLst, ref comLst, sheetno, string.Empty);
                            if (drvLst != null && drvLst.Count > 0)
                            {
                                // flag is shared by the driver and network steps of one printer
                                // number. Each result is reported separately, naming the section
                                // code found on the first line of that list.
                                DrivePrint(drvLst, posPrinter, sheetno, ref flag);
                                if (!flag)
                                {
                                    if (config.InfoOperLog == 1)
                                    {
                                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Log.OperLog("厨部：" + drvLst[0].cb_no + "，区域总单打印失败");
                                    }
                                    doShowMsg(new ShowInfo(false, "厨部：" + drvLst[0].cb_no + "，区域总单打印失败"));
                                }
                                else
                                {
                                    if (config.InfoOperLog == 1)
                                    {
                                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Log.OperLog("厨部：" + drvLst[0].cb_no + "，区域总单打印成功");
                                    }
                                    doShowMsg(new ShowInfo(true, "厨部：" + drvLst[0].cb_no + "，区域总单打印成功"));
                                }
                            }
                            if (ipLst != null && ipLst.Count > 0)
                            {
                                IpPrint(ipLst, posPrinter, sheetno, ref flag);
                                if (!flag)
                                {
                                    if (config.InfoOperLog == 1)
                                    {
                                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Log.OperLog("厨部：" + ipLst[0].cb_no + "，区域总单打印失败");
                                    }
                                    doShowMsg(new ShowInfo(false, "厨部：" + ipLst[0].cb_no + "，区域总单打印失败"));
                                }
                                else
                                {
                                    if (config.InfoOperLog == 1)
                                    {
                                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Log.OperLog("厨部：" + ipLst[0].cb_no + "，区域总单打印成功");
                                    }
                                    doShowMsg(new ShowInfo(true, "厨部：" + ipLst[0].cb_no + "，区域总单打印成功"));
                                }
                            }
                            if (comLst != null && comLst.Count > 0)
                            {
                                ComPrint();
                            }
                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="param"></param>
        /// <param name="detailLst"></param>
        /// <param name="lstDrive"></param>
        /// <param name="lstIp"></param>
        /// <param name="lstCom"></param>
        private void GetPrintData(bi_cookroomParam param,List<pos_printdetailParam> detailLst, 
            ref List<pos_printdetailParam> lstDrive,ref List<pos_printdetailParam> lstIp,ref List<pos_printdetailParam> lstCom,
            string sheet_no,string printid)
        {
            try
            {                
                // Only the first settings row returned is used. Every line gets that row's
                // printer, model, cut commands, rule and copy count, and is routed by the row's
                // print_type.
                List<bi_cookroomParam> cookLst = BizCookroomManage.SelectCookroom(param);
                if (cookLst != null && cookLst.Count > 0)
                {
                    string saleName = string.Empty;
                    string opername = string.Empty;
                    if (detailLst != null && detailLst.Count > 0)
                    {
                        // Operator and salesperson names are resolved once from the first line and
                        // then written to every line. A blank oper_id leaves the operator name
                        // empty.
                        string temp = string.IsNullOrEmpty(detailLst[0].oper_id) ? "" : detailLst[0].oper_id.Trim();
                        if (temp != "")
                        {
                            opername = BizOper.GetSaleManName(temp);
                        }
                        saleName = BizOper.GetSaleManName(detailLst[0].service_man);
                    }
                    string cookLsts = JsonHelp.ToString(cookLst);
                    Log.WriteDebug("cookLst:" + cookLsts);

                    string print_type = cookLst[0].print_type;
                    string print_model = cookLst[0].print_model;
                    string cookroom_rule = cookLst[0].cookroom_rule;
                    int cookroom_num = Utils.ToIntEx(cookLst[0].print_num);
                    int print_line = Utils.ToIntEx(cookLst[0].print_line);
                    string cut_cmd = cookLst[0].cut_cmd;
                    string print_no = cookLst[0].print_no;
                    string print_name = cookLst[0].print_name;
                    string print_ip = cookLst[0].print_id;
                    string cut_cmd_bak = cookLst[0].cut_cmd_bak;
                    string print_name_bak = cookLst[0].print_name_bak;
                    string print_ip_bak = cookLst[0].print_id_bak;
                    string print_model_bak = cookLst[0].print_model_bak;
                    string add_cmd = cookLst[0].add_cmd;
                    bool sign_flag = cookLst[0].moredeskmorebill;
                   
                    foreach (pos_printdetailParam item in detailLst)
                    {
                        item.print_model = print_model;
                        item.cookroom_rule = cookroom_rule;
                        item.cookroom_num = cookroom_num;
                        item.print_line = print_line;
                        item.cut_cmd = cut_cmd;
                        item.print_no = print_no;
                        item.print_name = print_name;
                        item.print_ip = print_ip;
                        item.cut_cmd_bak = cut_cmd_bak;
                        item.print_name_bak = print_name_bak;
                        item.print_ip_bak = print_ip_bak;
                        item.print_model_bak = print_model_bak;
                        item.add_cmd = add_cmd;
                        // oper_id is replaced by the resolved operator name, or by an empty string
                        // when the first line had no operator. service_man keeps its original
                        // value when no name was found.
                        item.oper_id = opername;
                        item.service_man = string.IsNullOrWhiteSpace(saleName) ? item.service_man : saleName;
                        if (config.InfoOperLog == 1)
                        {
                            string printName = "";
                            string ruleName = "";
                            // The rule and connection labels are for the log only; the codes
                            // themselves drive the routing below.
                            if (cookroom_rule == "1")
                                ruleName = "一菜一打";
                            else if (cookroom_rule == "2")
                                ruleName = "一单一打";
                            else if (cookroom_rule == "3")
                                ruleName = "一类一打";
                            if (print_type == "01")
                                printName = "驱动打印";
                            else if (print_type == "02")
                                printName = "网口打印";
                            else if (print_type == "03")
                                printName = "串口打印";
                            Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            Log.OperLog("单号：" + sheet_no + " 批次号：" + printid + " 商品ID:" + item.item_id.ToString() + " 商品名称:" + item.item_name + " 商品规格:" + item.item_size + " 打印类型：" + printName + "  打印机型号：" + print_model + " 打印机名称：" + print_name + " 打印机网口IP：" + print_ip + " 厨打单规则：" + ruleName + " 厨打份数:" + cookroom_num.ToString());
                        }
                        // Type "01" is driver, "02" network and "03" serial. Any other code leaves
                        // the line in no list, so it is neither printed nor marked by this
                        // section's print step.
                        switch (print_type)
                        {
                            case "01":
                                lstDrive.Add(item);
                                break;
                            case "02":
                                lstIp.Add(item);
                                break;
                            case "03":
                                lstCom.Add(item);
                                break;
                        }
                        // Set after the line is added to a list. The lists hold the same objects,
                        // so the printing step still sees the flag.
                        item.moredeskmorebill = sign_flag;
                    }
                }
                else
                {
                    //未设置打印机
                    string printType = BizPrintType.GetDesc(Utils.ToIntEx(param.print_style));
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The messages read the sheet and section from the first line, so an empty
                    // list throws here and reaches only the error log.
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog("单号：" + detailLst[0].sheet_no + "厨部：" + detailLst[0].cb_no + "未设置【" + printType + "】打印格式");

                    }
                    string showMess = "单号：" + detailLst[0].sheet_no + "厨部：" + detailLst[0].cb_no + "未设置【" + printType + "】打印格式";
                    string order_msg = "厨部未设置【" + printType + "】打印格式";
                    // CheckPrint reports the missing settings and marks every line "0" unless the
                    // document type is area printing.
                    CheckPrint(detailLst, showMess, order_msg, Utils.ToIntEx(param.print_style));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 驱动打印
        /// </summary>
        /// <param name="lstDrive"></param>
        /// <param name="posPrinter"></param>
        /// <param name="sheetno"></param>
        private void DrivePrint(List<pos_printdetailParam> lstDrive, PosPrinter posPrinter, string sheetno,ref bool flag)
        {
            // The ref flag is cleared first, so it ends true only when PrintOut below reports
            // success.
            flag = false;
            string showMess = "";
            string order_msg = "";
            bool drive_flag = true;
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                // posPrinter.printType holds a description, so GetPrintTypeCode turns it back into
                // the numeric type that CheckPrint needs to decide whether to update lines.
                int print_type = GetPrintTypeCode(posPrinter.printType);
                // Only the first line is checked, because GetPrintData gave every line of the list
                // the same printer settings.
                if (string.IsNullOrEmpty(lstDrive[0].print_name))
                {
                    showMess = "单号：" + sheetno + "厨部：" + lstDrive[0].cb_no + "未设置打印机";
                    order_msg = "厨部未设置打印机";
                    CheckPrint(lstDrive, showMess, order_msg, print_type);
                    drive_flag = false;
                }
                else
                {
                    showMess = "单号：" + sheetno + " 厨部：" + lstDrive[0].cb_no + " 未设置厨打格式";
                    order_msg = "未设置厨打格式";
                    // CheckPrintStyle leaves drive_flag true when the printer's template has text.
                    // When the template is missing or blank, it marks the lines and clears the
                    // flag.
                    CheckPrintStyle(lstDrive, showMess, order_msg, print_type,ref drive_flag);
                }
                if (drive_flag)
                {
                    showMess = "厨部：" + lstDrive[0].cb_no + " 开始打印【" + posPrinter.printType + "】";
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog(showMess);
                    }
                    doShowMsg(new ShowInfo(true, showMess));
                    string lst = JsonHelp.ToString(lstDrive);
                    Log.WriteDebug("驱动lstDrive:" + lst);
                    // Driver printing passes connection code "01" and the configured model; this
                    // path does no ping or connection test.
                    flag = cp.PrintOut(lstDrive, posPrinter, "01", lstDrive[0].print_model);
                }
                // Success marks every line "1" and increments its print count. On failure, the
                // lines keep whatever CheckPrint set, or are left untouched.
                if (flag)
                {
                    string state = "1";
                    order_msg = "打印成功";
                    UpdatePrintDetailState(lstDrive, state, order_msg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 网口打印
        /// </summary>
        /// <param name="lstIp"></param>
        /// <param name="posPrinter"></param>
        /// <param name="sheetno"></param>
        private void IpPrint(List<pos_printdetailParam> lstIp, PosPrinter posPrinter, string sheetno, ref bool flag)
        {
            // Unlike DrivePrint, this method does not clear the ref flag. The flag changes only
            // when PrintOut is reached, so the caller's earlier value survives a failed
            // connection.
            bool ip_flag = false;
            string showMess = "";
            string order_msg = "";
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                int print_type = GetPrintTypeCode(posPrinter.printType);
                // With no primary address, the method reports it, also reports a missing backup,
                // and stops. The backup address is not tried on this path even when it is set.
                if (string.IsNullOrEmpty(lstIp[0].print_ip))
                {
                    showMess = "单号：" + sheetno + "厨部：" + lstIp[0].cb_no + "未设置打印机";
                    order_msg = "厨部未设置打印机";
                    CheckPrint(lstIp, showMess, order_msg, print_type);
                    ip_flag = false;
                    if (string.IsNullOrEmpty(lstIp[0].print_ip_bak))
                    {
                        showMess = "单号：" + sheetno + "厨部：" + lstIp[0].cb_no + "未设置备用打印机";
                        order_msg = "厨部未设置备用打印机";
                        CheckPrint(lstIp, showMess, order_msg, print_type);
                        ip_flag = false;
                    }
                }
                else
                {
                    // The primary printer must answer a ping and then accept a PrintCommon
                    // connection with its model before the template is checked.
                    if (NetPing(lstIp[0].print_ip))
                    {
                        if (cp.IsConn(lstIp[0].print_ip, lstIp[0].print_model))
                        {
                            ip_flag = true;
                            showMess = "单号：" + sheetno + " 厨部：" + lstIp[0].cb_no + " 打印机" + lstIp[0].print_ip + " 连接成功";
                            if (config.InfoOperLog == 1)
                            {
                                Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                Log.OperLog(showMess);
                            }
                            doShowMsg(new ShowInfo(true, showMess));
                            showMess = "单号：" + sheetno + " 厨部：" + lstIp[0].cb_no + " 未设置厨打格式";
                            order_msg = "未设置厨打格式";
                            CheckPrintStyle(lstIp, showMess, order_msg, print_type,ref ip_flag);
                        }
                        else
                        {
                            // PrintCommon.lasterror is static and is read right after IsConn
                            // fails, then appended as the reason.
                            showMess = "厨部：" + lstIp[0].cb_no + " 打印机" + lstIp[0].print_ip + " 连接失败:" + PrintCommon.lasterror;
                            order_msg = "打印机连接失败";
                            CheckPrint(lstIp, showMess, order_msg, print_type);
                            ip_flag = false;
                        }
                    }
                    else
                    {
                        showMess = "单号：" + sheetno + "厨部：" + lstIp[0].cb_no + "无法连接打印机，请检查打印机是否连接正确";
                        order_msg = "厨部无法连接打印机";
                        CheckPrint(lstIp, showMess, order_msg, print_type);
                        ip_flag = false;
                    }

                    // The backup is tried whenever ip_flag is still false, including when the
                    // primary connected but had no template. Each CheckPrint call overwrites
                    // print_memo, so the last failure wins. For example, if the primary refuses
                    // the connection and the backup is unreachable, the lines end with
                    // "厨部无法连接打印机".
                    if (!ip_flag && NetPing(lstIp[0].print_ip_bak))
                    {
                        // The backup check uses print_model_bak when set, otherwise the main
                        // print_model.
                        if (cp.IsConn(lstIp[0].print_ip_bak, string.IsNullOrEmpty(lstIp[0].print_model_bak) ? lstIp[0].print_model : lstIp[0].print_model_bak))
                        {
                            // Isback is set only on the first line, which is the line the model
                            // choice for PrintOut below reads.
                            lstIp[0].Isback = true;
                            ip_flag = true;
                            showMess = "单号：" + sheetno + " 厨部：" + lstIp[0].cb_no + " 打印机" + lstIp[0].print_ip_bak + " 连接成功";
                            if (config.InfoOperLog == 1)
                            {
                                Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                Log.OperLog(showMess);
                            }
                            doShowMsg(new ShowInfo(true, showMess));
                            showMess = "单号：" + sheetno + " 厨部：" + lstIp[0].cb_no + " 未设置厨打格式";
                            order_msg = "未设置厨打格式";
                            CheckPrintStyle(lstIp, showMess, order_msg, print_type,ref ip_flag);
                        }
                        else
                        {
                            showMess = "厨部：" + lstIp[0].cb_no + " 打印机" + lstIp[0].print_ip_bak + " 连接失败:" + PrintCommon.lasterror;
                            order_msg = "打印机连接失败";
                            CheckPrint(lstIp, showMess, order_msg, print_type);
                            ip_flag = false;
                        }
                    }
                    else if(!ip_flag)
                    {
                        showMess = "单号：" + sheetno + "厨部：" + lstIp[0].cb_no + "无法连接打印机，请检查打印机是否连接正确";
                        order_msg = "厨部无法连接打印机";
                        CheckPrint(lstIp, showMess, order_msg, print_type);
                        ip_flag = false;
                    }
                }
                if (ip_flag)
                {
                    showMess = "厨部：" + lstIp[0].cb_no + " 开始打印【" + posPrinter.printType + "】";
                    if (config.InfoOperLog == 1)
                    {
                        Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.OperLog(showMess);
                    }
                    doShowMsg(new ShowInfo(true, showMess));
                    string lst = JsonHelp.ToString(lstIp);
                    Log.WriteDebug("网口lstIp:" + lst);
                    // After a backup connects, the backup model is passed in when it is set.
                    flag = cp.PrintOut(lstIp, posPrinter, "02", lstIp[0].Isback && !string.IsNullOrEmpty(lstIp[0].print_model_bak) ? lstIp[0].print_model_bak : lstIp[0].print_model);
                }
                if (flag)
                {
                    string state = "1";
                    order_msg = "打印成功";
                    UpdatePrintDetailState(lstIp, state, order_msg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 串口打印
        /// </summary>
        private void ComPrint()
        {
        }

        /// <summary>
        /// Reverses BizPrintType.GetDesc by returning the first PrintType, in the order
        /// Enum.GetValues yields them, whose description equals desc. When none matches, it
        /// converts the text itself with Utils.ToIntEx.
        /// </summary>
        private static int GetPrintTypeCode(string desc)
        {
            foreach (PrintType t in Enum.GetValues(typeof(PrintType)))
            {
                if (BizPrintType.GetDesc(t) == desc)
                    return (int)t;
            }
            return Utils.ToIntEx(desc);
        }

        /// <summary>
        /// ping网络
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool NetPing(string ip)
        {
            // Returns true only for a reply with IPStatus.Success; a timeout or any other status
            // gives false. Send uses Ping's default timeout, so an unreachable printer delays the
            // caller. Any exception from Send, such as for an empty address, is logged and also
            // gives false.
            bool pingable = false;
            using (Ping pingSend = new Ping())
            {
                try
                {
                    PingReply reply = pingSend.Send(ip);
                    if (reply == null)
                    {
                        pingable = false;
                    }
                    else
                    {
                        if (reply.Status == IPStatus.Success)
                        {
                            pingable = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    pingable = false;
                    Log.WriteLog(typeof(PrintThread), ex);
                }
            }
            return pingable;
        }


        /// <summary>
        /// 更改菜品打印状态
        /// </summary>
        /// <param name="print_flag"></param>
        protected void UpdatePrintDetailState(List<pos_printdetailParam> paramLst, string print_flag, string order_msg)
        {
            if (paramLst != null && paramLst.Count > 0)
            {
                try
                {
                    foreach (pos_printdetailParam arow in paramLst)
                    {
                        // Each line's print count goes up by one per success, so 0 becomes 1 and 1
                        // becomes 2. Lines are saved one by one, and an exception stops the loop,
                        // leaving earlier lines saved and later ones unchanged.
                        arow.print_num = Utils.ToIntEx(arow.print_num) + 1;
                        arow.print_flag = print_flag;
                        arow.print_memo = order_msg;
                        bizManage.UpdatePrintDetail(arow);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(PrintThread), ex);
                }
            }
        }

        /// <summary>
        /// 更改总单打印状态
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="print_id"></param>
        /// <param name="print_flag"></param>
        protected void UpdatePrintMasterState(string sheet_no, string print_id, string print_flag)
        {
            // Writes a fresh master record holding only the sheet number, batch id and state. This
            // method has no catch of its own, so errors surface in CookPrint's handler.
            pos_printmasterParam param = new pos_printmasterParam();
            param.sheet_no = sheet_no;
            param.print_id = print_id;
            param.print_flag = print_flag;
            bizManage.UpdatePrintMaster(param);
        }

        /// <summary>
        /// 检查缺少的打印机打印格式
        /// </summary>
        /// <param name="msg"></param>
        protected void CheckPrintStyle(List<pos_printdetailParam> lstParam, string msg, string order_msg, int print_style,ref bool drive_flag)
        {
            try
            {
                // The template is looked up by the first line's printer number for this software
                // id and branch. Only the first result's print_text counts, and whitespace-only
                // text is treated as missing.
                string pindo = Utils.ToStringEx(lstParam[0].print_no);
                bi_printinfoParam param1 = new bi_printinfoParam();
                param1.softid = SysParam.softId;
                param1.branch_jg = SysParam.BranchNo;
                param1.print_no = pindo;
                List<bi_printinfoParam> lstPrintInfo = BizCookroomManage.SelectPrintStyle(param1);
                string print_text = "";
                if (lstPrintInfo != null && lstPrintInfo.Count > 0)
                {
                    print_text = Utils.ToStringEx(lstPrintInfo[0].print_text);
                }
                if (string.IsNullOrWhiteSpace(print_text))
                {
                    CheckPrint(lstParam,msg,order_msg,print_style);
                    // drive_flag is only ever cleared here, never set. A found template, or an
                    // exception, leaves the caller's value as it was.
                    drive_flag = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintThread),ex);
            }
        }

        /// <summary>
        ///检查打印机缺少的打印机打印格式
        /// </summary>
        /// <param name="paramLst"></param>
        /// <param name="msg"></param>
        protected void CheckPrint(List<pos_printdetailParam> paramLst,string msg,string order_msg,int print_style)
        {
            try
            {
                if (config.InfoOperLog == 1)
                {
                    Log.OperLog("本地时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    Log.OperLog(msg);
                }
                doShowMsg(new ShowInfo(false, msg));
                // Enum.ToObject accepts any integer, so an undefined code still yields a PrintType
                // value and is not treated as area printing.
                PrintType type = (PrintType)Enum.ToObject(typeof(PrintType), print_style);
                // Area printing only shows the message. Other types mark every line "0" with the
                // reason, leaving print_num unchanged, unlike UpdatePrintDetailState.
                if(paramLst != null && paramLst.Count > 0 && type != PrintType.AREA_PRINT)
                {
                    foreach(pos_printdetailParam arow in paramLst)
                    {
                        arow.print_flag = "0";
                        arow.print_memo = order_msg;
                        bizManage.UpdatePrintDetail(arow);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintThread), ex);
            }
        }
    }
}
