/*
 * Prints kitchen tickets for a batch of orders and, when every ticket of an order prints,
 * transfers the order's data and marks the order done. RunInThread walks the order rows and loads
 * each order's item details. It attaches each item's kitchen-scheme and printer settings, groups
 * the items by scheme, then splits each group by printer type. Driver and network groups are
 * checked for a configured printer and a print style, with CheckPrint and CheckPrintStyle
 * recording failures per item; network printers are connection-tested and can fall back to a
 * backup scheme. Progress goes to the log and to the static ShowMsg, IngGridViewNew and
 * AddGridViewFinish events, and PrintCommon is closed once at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MILELOR.Printer.Model;
using MILELOR.Printer.BLL;
using MILELOR.Printer.BLL.WcfSrv;
using MILELOR.Printer.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Printer
{
    /// <summary>
    /// The class has no instance fields; everything RunInThread uses is created per order, while
    /// its three events are static and shared by every instance.
    /// </summary>
    public class PrintThread
    {
        /// <summary>
        /// Raised with every progress or error message; as the calls below use it, the first
        /// ShowInfo argument is true for progress and success text and false for failures.
        /// </summary>
        public static event Action<ShowInfo> ShowMsg;
        /// <summary>
        /// Raises ShowMsg synchronously on the calling thread and does nothing when no handler is
        /// attached.
        /// </summary>
        private void doShowMsg(ShowInfo showInfo)
        {
            if (ShowMsg != null)
            {
                ShowMsg.Invoke(showInfo);
            }
        }

        /// <summary>
        /// Raised only after an order has printed and its data transfer succeeded, with the order's
        /// softid and sheet number.
        /// </summary>
        public static event Action<string, string> AddGridViewFinish;
        private void doAddGridView(string softid, string sheetno)
        {
            if (AddGridViewFinish != null)
            {
                AddGridViewFinish.Invoke(softid, sheetno);
            }
        }

        /// <summary>
        /// Raised at the start of each order, before any details are loaded, with softid, sheet
        /// number and operation date, so listeners see the order even if printing later fails.
        /// </summary>
        public static event Action<string, string, DateTime> IngGridViewNew;
        private void doIngGridView(string softid, string sheetno,DateTime operdate)
        {
            if (IngGridViewNew != null)
            {
                IngGridViewNew.Invoke(softid, sheetno, operdate);
            }
        }
        /// <summary>
        /// Processes dtPrint row by row, and each row must have softid, sheet_no and oper_date
        /// columns. A null or empty table does nothing except close PrintCommon. One try block
        /// wraps the whole loop, so an exception in any order stops the rest of the batch and is
        /// reported through ShowMsg and the log instead of being thrown.
        /// </summary>
        public void RunInThread(DataTable dtPrint)
        {
            try
            {
                if (dtPrint != null && dtPrint.Rows.Count > 0)
                {
                    for (int i = 0; i < dtPrint.Rows.Count; i++)
                    {

                        // New helpers are built for every order; posPrinter carries the order's
                        // softid and sheet number into each PrintOut call.
                        PosPrinter posPrinter = new PosPrinter();
                        WinPrinter cPrinter = new WinPrinter();
                        IpBWPrinter ipPrinter = new IpBWPrinter();
                        CommonPrinter printOut = new CommonPrinter();
                        WinPrinter driveHelper = new WinPrinter();
                        QianTaiXiaoShouBLL bllxs = new QianTaiXiaoShouBLL();
                        SaveReturnResult datareturn = new SaveReturnResult();
                        BizOrderManage bomgr = new BizOrderManage();

                        // softid and sheet_no identify the order for every later detail lookup,
                        // item and order update, and event.
                        posPrinter.softId = UtilityHandler.ToStringEx(dtPrint.Rows[i]["softid"]);
                        string softid = posPrinter.softId;
                        posPrinter.sheetNo = UtilityHandler.ToStringEx(dtPrint.Rows[i]["sheet_no"]);
                        string sheetno = posPrinter.sheetNo;
                        // oper_date is converted with DateTime.Now passed as the fallback, and
                        // Value is taken from the nullable result.
                        DateTime operdate = UtilityHandler.ToDateTime(UtilityHandler.ToStringEx(dtPrint.Rows[i]["oper_date"]),DateTime.Now).Value;

                        doIngGridView(softid, sheetno,operdate);

                        // pflag is the order's overall result. It starts true and is cleared by
                        // any scheme that ends with flag false or by a backup-scheme failure, and
                        // the order is transferred and marked done only while it is still true.
                        bool pflag = true;
                        Log.WriteDebug("单号" + sheetno + "开始打印...");
                        doShowMsg(new ShowInfo(true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号 " + sheetno + " 开始打印..."));

                        DataTable dtcook = new DataTable();
                        // SysPara.setTaoCai equal to 1 loads details with SelectPosDetail; any
                        // other value uses SelectPosDetailNew.
                        if (SysPara.setTaoCai == 1)
                        {
                            dtcook = bomgr.SelectPosDetail(softid, sheetno);
                        }
                        else
                        {
                            dtcook = bomgr.SelectPosDetailNew(softid, sheetno);
                        }

                        // Without detail rows nothing is printed and pflag stays true, so the
                        // order goes straight to the transfer step.
                        if (dtcook != null && dtcook.Rows.Count > 0)
                        {
                            // These empty columns give the table the schema that the later reads
                            // of print_type, print_id, print_name, print_model, print_no and
                            // cookroom_no2 expect; their values are read from the table that
                            // SelectCookroom returns.
                            dtcook.Columns.Add("cookroom_no", typeof(string));
                            dtcook.Columns.Add("print_no", typeof(string));
                            dtcook.Columns.Add("cookroom_rule", typeof(string));
                            dtcook.Columns.Add("print_num", typeof(int));
                            dtcook.Columns.Add("cookroom_no2", typeof(string));
                            dtcook.Columns.Add("print_line", typeof(int));
                            dtcook.Columns.Add("print_type", typeof(string));
                            dtcook.Columns.Add("cut_cmd", typeof(string));
                            dtcook.Columns.Add("print_name", typeof(string));
                            dtcook.Columns.Add("print_id", typeof(string));
                            dtcook.Columns.Add("print_port", typeof(string));
                            dtcook.Columns.Add("baud_rate", typeof(string));
                            dtcook.Columns.Add("databits", typeof(int));
                            dtcook.Columns.Add("stopbits", typeof(int));
                            dtcook.Columns.Add("print_model", typeof(string));
                            dtcook.Columns.Add("cls_no", typeof(string));

                            // The loop body runs at most once: the whole table is passed to
                            // SelectCookroom and replaced by the table it returns.
                            for (int j = 0; j < dtcook.Rows.Count; j++)
                            {
                                dtcook = BizCookroomManage.SelectCookroom(dtcook);
                                break;
                            }

                            //区分厨打方案

                            var query = from t in dtcook.AsEnumerable()
                                        group t by new { t1 = t.Field<String>("cookroom_no") } into m
                                        select new
                                        {
                                            m.Key.t1
                                        };
                            // Each distinct cookroom_no value is one kitchen scheme, handled in
                            // turn. For example, items with schemes A, A, B and blank give three
                            // passes: A with two rows, B with one row, and the blank pass.
                            foreach (var s in query)
                            {

                                // flag records the outcome of the printer groups in the current
                                // scheme and decides at the end of the scheme whether pflag is
                                // cleared.
                                bool flag = false;
                                string print_type = UtilityHandler.ToStringEx(s.t1);

                                string msg = "";
                                string err = "";
                                string order_msg = "";
                                // One timestamp per scheme, stamped on every item-state update
                                // made for that scheme.
                                string print_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                // A non-empty scheme is printed; the empty key goes to the else
                                // branch, which marks its items as needing no kitchen print.
                                if (print_type != "")
                                {

                                    DataTable dt = dtcook.Copy();
                                    dt.Rows.Clear();
                                    // Single quotes are doubled because DataTable.Select parses
                                    // the filter as an expression, so a scheme named A'B becomes
                                    // 'A''B' instead of breaking the filter.
                                    DataRow[] drsplit = dtcook.Select("cookroom_no = '" + print_type.Replace("'", "''") + "'");
                                    if (drsplit != null && drsplit.Length > 0)
                                    {
                                        // 区分驱动、网络、串口打印
                                        DataTable dtdrive = dtcook.Copy();
                                        // Copy followed by Rows.Clear gives empty tables with the
                                        // full schema, including the added columns, so ImportRow
                                        // can copy rows in unchanged.
                                        dtdrive.Rows.Clear();
                                        DataTable dtip = dtcook.Copy();
                                        dtip.Rows.Clear();
                                        DataTable dtcom = dtcook.Copy();
                                        dtcom.Rows.Clear();

                                        foreach (DataRow drsinfo in drsplit)
                                        {

                                            DataRow dr = drsinfo;
                                            string printtype = UtilityHandler.ToStringEx(dr["print_type"]);
                                            // Rows are split by print_type: 01 goes to dtdrive, 02
                                            // to dtip and 03 to dtcom. A row with any other value
                                            // joins no group, so in this pass it is neither
                                            // printed nor given an item state.
                                            switch (printtype)
                                            {
                                                case "01": dtdrive.ImportRow(dr);
                                                    break;
                                                case "02": dtip.ImportRow(dr);
                                                    break;
                                                case "03": dtcom.ImportRow(dr);
                                                    break;
                                            }

                                        }
                                        //驱动打印
                                        if (dtdrive != null && dtdrive.Rows.Count > 0)
                                        {
                                            flag = false;
                                            Log.WriteDebug("驱动打印失败");
                                            // drive_flag starts true and can only be cleared,
                                            // either by a missing printer name here or by
                                            // CheckPrintStyle when no print style text is found.
                                            bool drive_flag = true;
                                            // The whole driver group is printed with the printer
                                            // name and model of its first row.
                                            string print_drive = UtilityHandler.ToStringEx(dtdrive.Rows[0]["print_name"]);
                                            string print_model = UtilityHandler.ToStringEx(dtdrive.Rows[0]["print_model"]);

                                            // A missing printer marks every row of the group as
                                            // state 0 with the reason, and printing is skipped.
                                            if (string.IsNullOrEmpty(print_drive))
                                            {

                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + "厨打方案：" + print_type + "未设置打印机";
                                                order_msg = "厨打方案未设置打印机";
                                                CheckPrint(dtdrive, sheetno, print_type, print_date, msg, order_msg);
                                                drive_flag = false;
                                                
                                            }else
                                            {
                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 厨打方案：" + print_type + " 未设置厨打格式";
                                                order_msg = "未设置厨打格式";
                                                CheckPrintStyle(dtdrive, sheetno, print_type, print_date, msg, order_msg, ref drive_flag);
                                            }

                                            if (drive_flag)
                                            {
                                                // PrintOut gets the group table, the order info and
                                                // type 01, and its boolean result alone decides
                                                // whether the items are marked printed.
                                                flag = printOut.PrintOut(dtdrive, posPrinter, "01", print_model);
                                            }
                                            if (flag)
                                            {

                                                order_msg = "打印成功";
                                                // On success every row of the group is set to state
                                                // 1; a failed PrintOut leaves the item states
                                                // untouched here.
                                                BizOrderManage.UpdateItemState(dtdrive, "1", order_msg, print_date);
                                            }
                                        }
                                        if (dtip != null && dtip.Rows.Count > 0)
                                        {
                                            flag = false;
                                            // Unlike the driver branch, ip_drive_flag starts false
                                            // and becomes true only after a successful connection
                                            // test. It must be set true before CheckPrintStyle,
                                            // which can only clear it.
                                            bool ip_drive_flag = false;
                                            // The network printer address comes from print_id of
                                            // the group's first row.
                                            string print_ip = UtilityHandler.ToStringEx(dtip.Rows[0]["print_id"]);
                                            string print_model = UtilityHandler.ToStringEx(dtip.Rows[0]["print_model"]);

                                            if (string.IsNullOrEmpty(print_ip))
                                            {
                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + "厨打方案：" + print_type + "未设置打印机";
                                                order_msg = "厨打方案未设置打印机";
                                                CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                ip_drive_flag = false;

                                            }
                                            else
                                            {
                                                // IsConn tests the printer before anything is sent;
                                                // on failure PrintCommon.lasterror supplies the
                                                // reason shown to the user.
                                                if (PrintCommon.IsConn(print_ip, print_model))
                                                {
                                                    msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 厨打方案：" + print_type + " 打印机" + print_ip + " 连接成功";
                                                    doShowMsg(new ShowInfo(true, msg));
                                                    Log.WriteDebug(msg);
                                                    ip_drive_flag = true;
                                                    msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 厨打方案：" + print_type + " 未设置厨打格式";
                                                    order_msg = "未设置厨打格式";
                                                    CheckPrintStyle(dtip, sheetno, print_type, print_date, msg, order_msg, ref ip_drive_flag);
                                                    
                                                }
                                                else
                                                {
                                                    msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n厨打方案：" + print_type + " 打印机" + print_ip + " 连接失败:" + PrintCommon.lasterror;
                                                    order_msg = "打印机连接失败";
                                                    CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                    ip_drive_flag = false;
                                                }
                                            }
                                            if (ip_drive_flag)
                                            {
                                                flag = printOut.PrintOut(dtip, posPrinter, "02", print_model);
                                                // If the primary printer passed the connection and
                                                // style checks but PrintOut returned false, the
                                                // group is retried on the backup scheme named in
                                                // cookroom_no2; with no backup, flag stays false.
                                                if (!flag)
                                                {
                                                    string no2 = UtilityHandler.ToStringEx(dtip.Rows[0]["cookroom_no2"]);
                                                    if (no2 != "")
                                                    {
                                                        for (int j = 0; j < dtip.Rows.Count; j++)
                                                        {
                                                            // dtip is replaced by the result of
                                                            // SelectCookroom_no2, and the backup printer's
                                                            // address and model are then read from the first row
                                                            // of that result.
                                                            dtip = BizCookroomManage.SelectCookroom_no2(dtip);
                                                        }
                                                        string print_ip2 = UtilityHandler.ToStringEx(dtip.Rows[0]["print_id"]);
                                                        string print_model2 = UtilityHandler.ToStringEx(dtip.Rows[0]["print_model"]);

                                                        // IsNullOrWhiteSpace is stricter than the
                                                        // IsNullOrEmpty check on the primary, so a backup
                                                        // address made only of spaces counts as unset.
                                                        if (string.IsNullOrWhiteSpace(print_ip2))
                                                        {
                                                            msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 未设置打印机";
                                                            order_msg = "备用厨打方案未设置打印机";
                                                            CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                            ip_drive_flag = false;
                                                            pflag = false;
                                                            // Jumping to the next scheme also skips the
                                                            // serial-group handling and the flag check at the
                                                            // end of this scheme.
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            if (PrintCommon.IsConn(print_ip2, print_model2))
                                                            {
                                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 打印机" + print_ip2 + " 连接成功";
                                                                doShowMsg(new ShowInfo(true, msg));
                                                                Log.WriteDebug(msg);
                                                                // Setting ip_drive_flag true before CheckPrintStyle
                                                                // lets a found style keep it true; the style is
                                                                // looked up with the print_no of the backup table.
                                                                ip_drive_flag = true;

                                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 未设置厨打格式";
                                                                order_msg = "备用方案未设置厨打格式";
                                                                CheckPrintStyle(dtip, sheetno, print_type, print_date, msg, order_msg, ref ip_drive_flag);

                                                            }
                                                            else
                                                            {
                                                                msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n 备用厨打方案：" + no2 + " 打印机" + print_ip2 + " 连接失败:" + PrintCommon.lasterror;
                                                                order_msg = "打印机连接失败";
                                                                CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                                ip_drive_flag = false;
                                                                pflag = false;
                                                                continue;
                                                            }
                                                        }

                                                        // From here only the backup's print result counts,
                                                        // and the backup's print_model2 replaces the primary
                                                        // model.
                                                        if (ip_drive_flag)
                                                            flag = printOut.PrintOut(dtip, posPrinter, "02", print_model2);
                                                        else
                                                            flag = false;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Reached when the primary had no printer, failed to
                                                // connect or had no style. Those rows already got
                                                // state 0 from CheckPrint or CheckPrintStyle, and a
                                                // later backup success overwrites that with state 1.
                                                string no2 = UtilityHandler.ToStringEx(dtip.Rows[0]["cookroom_no2"]);
                                                if (no2 != "")
                                                {
                                                    for (int j = 0; j < dtip.Rows.Count; j++)
                                                    {
                                                        dtip = BizCookroomManage.SelectCookroom_no2(dtip);
                                                    }
                                                    string print_ip2 = UtilityHandler.ToStringEx(dtip.Rows[0]["print_id"]);
                                                    string print_model2 = UtilityHandler.ToStringEx(dtip.Rows[0]["print_model"]);

                                                    if (string.IsNullOrWhiteSpace(print_ip2))
                                                    {
                                                        msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 未设置打印机";
                                                        order_msg = "备用厨打方案未设置打印机";
                                                        CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                        ip_drive_flag = false;
                                                        // This skips the rest of this scheme, including the
                                                        // pflag update, so pflag is cleared here.
                                                        pflag = false;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        if (PrintCommon.IsConn(print_ip2, print_model2))
                                                        {
                                                            msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 打印机" + print_ip2 + " 连接成功";
                                                            doShowMsg(new ShowInfo(true, msg));
                                                            Log.WriteDebug(msg);
                                                            ip_drive_flag = true;

                                                            msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n单号：" + sheetno + " 备用厨打方案：" + no2 + " 未设置厨打格式";
                                                            order_msg = "备用方案未设置厨打格式";
                                                            CheckPrintStyle(dtip, sheetno, print_type, print_date, msg, order_msg, ref ip_drive_flag);

                                                        }
                                                        else
                                                        {
                                                            msg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n 备用厨打方案：" + no2 + " 打印机" + print_ip2 + " 连接失败:" + PrintCommon.lasterror;
                                                            order_msg = "打印机连接失败";
                                                            CheckPrint(dtip, sheetno, print_type, print_date, msg, order_msg);
                                                            ip_drive_flag = false;
                                                            // This skips the rest of this scheme, including the
                                                            // pflag update, so pflag is cleared here.
                                                            pflag = false;
                                                            continue;
                                                        }
                                                    }

                                                    if (ip_drive_flag)
                                                        flag = printOut.PrintOut(dtip, posPrinter, "02", print_model2);
                                                    else
                                                        flag = false;

                                                }
                                            }


                                            // Whichever printer finally printed, success sets
                                            // state 1 on the rows of dtip, which by then may be
                                            // the table returned for the backup scheme.
                                            if (flag)
                                            {
                                                order_msg = "打印成功";
                                                BizOrderManage.UpdateItemState(dtip, "1", order_msg, print_date);
                                            }
                                        }
                                        if (dtcom != null && dtcom.Rows.Count > 0)
                                        {
                                            flag = false;
                                            Log.WriteDebug("串口打印失败");
                                        }

                                        // flag now holds the last printer group that set it: false
                                        // if serial rows exist, otherwise the network result,
                                        // otherwise the driver result, and still false if no row
                                        // had a known type. A false value clears pflag for the
                                        // whole order.
                                        if (!flag)
                                        {
                                            pflag = false;
                                        }
                                    }

                                }
                                else
                                {
                                    // Both conditions are needed because an empty string and a
                                    // null value are different values in a DataTable filter.
                                    DataRow[] drsplit = dtcook.Select("cookroom_no =''" + " or cookroom_no is null");

                                    if (drsplit != null && drsplit.Length > 0)
                                    {
                                        DataTable dtnotcook = dtcook.Copy();
                                        dtnotcook.Rows.Clear();
                                        foreach (DataRow drsinfo in drsplit)
                                        {

                                            DataRow dr = drsinfo;
                                            dtnotcook.ImportRow(dr);

                                        }
                                        // These items are set to state 1 with the no-kitchen-print
                                        // reason, so they count as handled without printing; this
                                        // branch sets flag but does not touch pflag.
                                        order_msg = "不厨打";
                                        BizOrderManage.UpdateItemState(dtnotcook, "1", order_msg, print_date);
                                        flag = true;
                                    }

                                }
                            }
                        }

                        // Only an order whose schemes all succeeded reaches the transfer step.
                        if (pflag)
                        {

                            doShowMsg(new ShowInfo(true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印成功，正在转存数据..."));

                            Log.WriteDebug("打印成功，正在转存数据...");

                            // SaveDataTobak is called with the order's softid and sheet number,
                            // and its boolReturn and errmessage decide what follows.
                            datareturn = bllxs.SaveDataTobak(posPrinter.softId, posPrinter.sheetNo);



                            if (!datareturn.boolReturn)
                            {
                                doShowMsg(new ShowInfo(false, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n转存数据异常:" + datareturn.errmessage));
                                Log.WriteDebug("转存数据异常:" + datareturn.errmessage);
                            }
                            else
                            {
                                doShowMsg(new ShowInfo(true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n转存数据成功"));
                                Log.WriteDebug("转存数据成功");
                                // The grid event and the order-state update run only after a
                                // successful transfer. A failed transfer leaves the order state
                                // unchanged, though its items may already be marked printed.
                                doAddGridView(posPrinter.softId, posPrinter.sheetNo);

                                string state = "1";
                                BizOrderManage.UpdateOrderState(softid, sheetno, state);
                            }

                        }
                        else
                        {
                            // A failed order is reported but not transferred, and its order state
                            // is not set; item states written during printing remain.
                            doShowMsg(new ShowInfo(false, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印失败"));
                            Log.WriteDebug("打印失败...");
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Only the exception's message is shown, and the remaining orders in the batch are
                // not processed.
                doShowMsg(new ShowInfo(false, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n打印异常，异常信息：" + ee.Message));
                Log.WriteDebug("打印异常，异常信息：" + ee.Message);
            }
            finally
            {
                // Runs on every exit from the method, including an empty input table and an
                // exception.
                PrintCommon.Close();
            }

        }

        /// <summary>
        /// Reports a configuration or connection failure for a whole group. The message goes to
        /// ShowMsg as a failure and to the log, and every row of dt is set to item state 0 with
        /// order_msg as the reason and print_date as the time.
        /// </summary>
        protected void CheckPrint(DataTable dt, string sheetno,string tmp,string print_date,string msg,string order_msg)
        {
            doShowMsg(new ShowInfo(false, msg));
            Log.WriteDebug(msg);
            string drive_item_state = "0";
            BizOrderManage.UpdateItemState(dt, drive_item_state, order_msg, print_date);

        }

        /// <summary>
        /// Looks up the group's print style from the first row's print_no, so dt must have at least
        /// one row. If no style is found, the failure is reported the way CheckPrint reports it and
        /// drive_flag is cleared; otherwise drive_flag keeps the value the caller gave it, so
        /// callers set it true first.
        /// </summary>
        protected void CheckPrintStyle(DataTable dt, string sheetno, string tmp, string print_date, string msg, string order_msg,ref bool drive_flag)
        {
            string print_no = UtilityHandler.ToStringEx(dt.Rows[0]["print_no"]);
            // The style is found with the program-wide SysPara.softid, not with the order's
            // softid.
            DataTable idtprint = BizCookroomManage.SelectPrintStyle(SysPara.softid, print_no);
            string print_text = "";
            if (idtprint != null && idtprint.Rows.Count > 0)
            {
                print_text = UtilityHandler.ToStringEx(idtprint.Rows[0]["print_text"]);
            }

            // A style row whose print_text is empty is handled the same way as having no style
            // row.
            if (print_text == "")
            {
                doShowMsg(new ShowInfo(false, msg));
                Log.WriteDebug(msg);
                string drive_item_state = "0";
                BizOrderManage.UpdateItemState(dt, drive_item_state, order_msg, print_date);
                drive_flag = false;
            }
        }
    }
}
