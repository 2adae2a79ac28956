/*
 * Covers several jobs of the POS main window: holding the current sale and recalling held ones,
 * applying a member to the sale and repricing its lines, queueing remote-database rows for the
 * current sheet, locking the screen after idle time, and restarting the program. When a member is
 * applied, frm_GetVipNo fills the member labels, then a background task marshals repricing
 * (NewSetPricePrc or SetPricePrc) onto the UI thread while the shared frmwait dialog blocks the
 * window; CloseWait on that field ends the wait. Holding goes btnSaveSale_Click → SaveFatchSheet,
 * which builds a master record from the lines and member labels, saves it locally or remotely,
 * clears the sale and may print a voucher under a watchdog thread. SetYCData only appends rows to
 * the shared pos_Ycdatas list; GetUpdateYCData decides which lines get rows, then flushes and
 * clears that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Pay.Model;
using MILELOR.Tools;
using MILELOR.Utility;
using WindowsInput;
using System.Diagnostics;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using SellSheetType = MILELOR.Cloud.POS.Model.Static.SheetType;
using Result = MILELOR.Cloud.POS.Model.Result;
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// 强制重启程序
        /// </summary>
        private void RestartApplication()
        {
            // Builds start info for the executable in the application directory, asks WinForms to
            // exit, starts the new instance, then kills the current process. Any exception is only
            // logged, so if it happens before Kill the running program keeps going.
            try
            {
                string path = CurProc.ExeName; // the program's .exe (under Mono the process's main module is the runtime)
                ProcessStartInfo info = new ProcessStartInfo();
                info.WorkingDirectory = CurProc.AppDir;
                info.FileName = path;
                info.UseShellExecute = true;
                // Exit is requested before the new instance starts so open forms get their closing
                // events; Kill below ends the process without them.
                Application.ExitThread();
                Application.Exit();
                Process.Start(info);
                for (int i = 0; i < 3; i++)
                {
                    Process currentProcess = Process.GetCurrentProcess();
                    if (currentProcess == null)
                    {
                        break;
                    }
                    currentProcess.Kill();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        #region 增加微信动态码支付信息
        /// <summary>
        /// 增加微信动态码支付信息
        /// </summary>
        /// <param name="vpayAmt"></param>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            // Builds one dynamic-code payment record that ties the current sheetNo (as flow_no) to
            // the order, platform and transaction numbers in payResult, then hands it to
            // BizSale.AddVPayInfo. pay_amt is the vpayAmt argument, not an amount read from
            // payResult.
            pos_t_vpay_sheet payD = new pos_t_vpay_sheet();
            payD.softid = SysPara.softid;
            payD.flow_no = sheetNo;
            payD.order_no = payResult.order_no;
            payD.platorderno = payResult.pay_no;
            // Status and pay type are stored as strings through ToStringEx.
            payD.status_flag = payResult.pay_status.ToStringEx();
            payD.pay_amt = vpayAmt;
            payD.oper_date = DateTimeEx.GetNowLongDate;
            payD.pay_way = payResult.pay_type.ToStringEx();
            payD.tpc_no = payResult.tpc_no;
            payD.transaction_id = payResult.transaction_id;
            BizSale e_bizSale = new BizSale();
            e_bizSale.AddVPayInfo(payD);
        }
        #endregion

        /// <summary>
        /// 刷入会员。3
        /// </summary>
        /// <param name="VipInfo"></param>
        private void SetVipInfo(vip_infoResult vip_info)
        {
            // The field is assigned before the null check, so a null argument clears vipInfo but
            // leaves the labels, vipNo, vipType and isIntegral as they were. Unlike frm_GetVipNo,
            // this path does not reprice the lines.
            vipInfo = vip_info;
            if (vipInfo != null)
            {
                // Only the string "1" sets isIntegral; any other value, including null, gives
                // false.
                isIntegral = vipInfo.is_integral == "1" ? true : false;
                this.vipType = vipInfo.viptype_no;

                // vipNo and the label get the same number; SetYCData later reads vipNo, while
                // SaveFatchSheet reads the label.
                lblVipNo.Text = vipNo = vipInfo.vip_no;
                // A null value shows "0.00"; otherwise two decimals, so 12.5 shows as "12.50".
                lblvipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                lblvipMoeny.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                lblVipName.Text = vipInfo.vip_name;
                pos_log log = new pos_log();
                log.oper_type = ((int)LogType.RemVip).ToStringEx();
                log.sheet_no = sheetNo;
                log.item_id = -1;
                // When spare_amt has no value, Nullable.ToString yields an empty string, so the
                // log reads "消费前金额：" followed directly by "是否积分".
                log.oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString() + "是否积分:" + vipInfo.is_integral;
                BizLog.AddLog(log);
                ShowDisplay.ShowDisVipInfo(vipInfo);
            }
        }


        #region 弹出扩展菜单
        /// <summary>
        /// 弹出扩展菜单
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="IsCenter"></param>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            // The form's Tag carries the permission code passed to AuthOper.Authorized; when it is
            // refused the method returns before the form is shown.
            var pass = AuthOper.Authorized(frm.Tag.ToStringEx(), "", "");
            if (!pass) { return; }
            Point point = new Point();
            if (IsCenter)
            {
                // Centering uses the primary screen bounds: a 1920×1080 screen and a 600×400 form
                // give (660, 340).
                Rectangle rt = Screen.PrimaryScreen.Bounds;
                point.X = (rt.Width - frm.Width) / 2;
                point.Y = (rt.Height - frm.Height) / 2;
            }
            else
            {
                // Otherwise the form is anchored to btnMore: the button's screen position, moved
                // 434 pixels right and up by half the form height, so the form's vertical middle
                // sits at the button's top edge.
                point = PointToScreen(btnMore.Location);
                point.X += 434;
                point.Y -= frm.Height / 2;
            }
            frm.Location = point;
            // Manual start position is required, otherwise ShowDialog would ignore the Location
            // set above.
            frm.StartPosition = FormStartPosition.Manual;
            frm.TopMost = true;
            frm.ShowDialog();
            // The form is disposed after the modal dialog closes, so each call needs a new form
            // instance.
            frm.Dispose();
        }
        #endregion

        #region 获取要导入远程库表数据

        /// <summary>
        /// 获取要导入远程库表数据
        /// 1-删除销售数据导入,2-结算销售数据导入
        /// </summary>
        /// <param name="type"></param>
        private void GetUpdateYCData(int type, UserItem userItem = null)
        {
            try
            {
                // type 1 or 2 on a SalesOrderYC sale writes a row for every line, as YCType.sale
                // or YCType.finish. type 0 on SalesOrderYC writes only zero-amount lines
                // (giveaway), SpecType "30"/"31" lines priced below the item's list price
                // (promotion) and SpecType "20" lines (VIP). type 0 on SalesOrderYT writes every
                // line as salesReturn. type 4 writes the single userItem as delItem whatever the
                // sell way.
                if (sellWay == SellWay.SalesOrderYC && isSale() && (type == 1 || type == 2))
                {
                    // Starts as sale, so type 1 keeps that value and only type 2 changes it.
                    YCType ycType = YCType.sale;
                    if (type == 1)
                        ycType = YCType.sale;
                    else if (type == 2)
                        ycType = YCType.finish;
                    // index is raised only for lines that get a row, so sheet_sort runs 1, 2, 3
                    // without gaps in every branch.
                    int index = 0;
                    foreach (UserItem item in listUserItem)
                    {
                        index++;
                        this.SetYCData(item, ycType, sheetNo, index);
                    }
                }
                else if (sellWay == SellWay.SalesOrderYC && isSale() && type == 0)
                {
                    // For lines [zero amount, normal price, SpecType "20"] this branch writes two
                    // rows, with sorts 1 and 2.
                    int index = 0;
                    foreach (UserItem item in listUserItem)
                    {
                        if (item.sale_amt == 0)
                        {
                            index++;
                            this.SetYCData(item, YCType.giveaway, sheetNo, index);
                        }
                        else if ((item.SpecType == "30" || item.SpecType == "31") && item.sale_prc < item.itemInfo.sale_prc)
                        {
                            index++;
                            this.SetYCData(item, YCType.promotion, sheetNo, index);
                        }
                        else if (item.SpecType == "20")
                        {
                            index++;
                            this.SetYCData(item, YCType.VIP, sheetNo, index);
                        }
                    }
                }
                else if (sellWay == SellWay.SalesOrderYT && isSale() && type == 0)
                {
                    int index = 0;
                    foreach (UserItem item in listUserItem)
                    {
                        index++;
                        this.SetYCData(item, YCType.salesReturn, sheetNo, index);
                    }
                }
                else if (type == 4)
                {
                    // delNumSheet is a field, so deleted items on the same sheet keep numbering on
                    // from the previous delete instead of starting at 1.
                    delNumSheet++;
                    this.SetYCData(userItem, YCType.delItem, sheetNo, delNumSheet);
                }
                if (pos_Ycdatas != null && pos_Ycdatas.Count > 0)
                {
                    // All queued rows go to bizSale in one call, tagged with the current sheet
                    // number.
                    bizSale.AddYCData(pos_Ycdatas, sheetNo);
                }
                // Clearing after the flush keeps the next call from sending the same rows again.
                pos_Ycdatas.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        /// <summary>
        /// 组装要上传远程库数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="ycType"></param>
        /// <param name="sheet"></param>
        /// <param name="sort"></param>
        private void SetYCData(UserItem item, YCType ycType, string sheet, int sort = 0)
        {
            try
            {
                // The unit factor is 1 for unit type "A" and the item's unit_factor for any other
                // unit.
                decimal factor = 1;
                if (item.unit_type == "A")
                {
                    factor = 1;
                }
                else
                {
                    factor = item.itemInfo.unit_factor;
                }
                // Appends one row to the shared pos_Ycdatas list; nothing is saved here,
                // GetUpdateYCData flushes the list. org_amt is list price × quantity and zk_amt is
                // org_amt minus the line amount: list price 10.00, quantity 3 and sale_amt 27.00
                // give org_amt 30.00 and zk_amt 3.00. work_id takes the same DealNo as deal_no. An
                // exception while building the row is caught with no action, so that line gets no
                // row.
                pos_Ycdatas.Add(new pos_ycdata()
                {
                    softid = SysPara.softid
                          ,
                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                          ,
                    yc_type = Convert.ToInt32(ycType)
                          ,
                    sheet_no = sheet
                          ,
                    sheet_sort = sort
                          ,
                    jh_id = SysPara.Jh.ToIntEx()
                          ,
                    branch_jg = SysPara.BranchNo
                          ,
                    branch_no = SysPara.StockNo
                          ,
                    oper_id = SysPara.operId
                          ,
                    deal_no = SysPara.DealNo
                          ,
                    work_id = SysPara.DealNo
                          ,
                    vip_id = vipNo
                          ,
                    item_id = item.itemInfo.item_id
                          ,
                    unit_id = item.unit_type
                          ,
                    unit_name = item.unit
                          ,
                    unit_factor = factor
                          ,
                    sale_qty = item.item_qty
                          ,
                    org_prc = item.itemInfo.sale_prc
                          ,
                    org_amt = item.itemInfo.sale_prc * item.item_qty
                          ,
                    real_prc = item.sale_prc
                          ,
                    real_amt = item.sale_amt
                          ,
                    zk_amt = (item.itemInfo.sale_prc * item.item_qty) - item.sale_amt
                          ,
                    power_man = item.power_id
                          ,
                    chg_stamp = Utils.getDefauleTimestamp().ToString()
                });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        /// <summary>
        /// Checks permission A6, then refuses member changes when userId is set, when an Order sale
        /// already has a member, or when a Change sale has detail rows carrying a member name;
        /// otherwise opens FrmVipInfo with the current member.
        /// </summary>
        private void btnVip_Click(object sender, EventArgs e)
        {
            try
            {
                //权限检查
                var pass = AuthOper.Authorized("A6", "", "");
                if (!pass) { return; }
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                    return;
                }
                if (sellWay == SellWay.Order && vipInfo != null)
                {
                    MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!", "", false);
                    return;
                }
                if (sellWay == SellWay.Change && cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                {
                    MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!", "", false);
                    return;
                }
                using (FrmVipInfo frm = new FrmVipInfo(vipInfo))//添加会员信息
                {
                    isListen = false;
                    Point point = PointToScreen(btnVip.Location);
                    // Both coordinates are replaced, so the button position is not used; each is
                    // half the difference of this form's and the dialog's sizes, e.g. a 1024-wide
                    // form and a 400-wide dialog give X 312.
                    point.X = this.Width / 2 - frm.Width / 2;
                    point.Y = this.Height / 2 - frm.Height / 2;
                    frm.Location = point;
                    frm.StartPosition = FormStartPosition.Manual;
                    //会员登录时候要为false,避免取消报错
                    isCancelVip = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // An OK result either cancels the member through CancelVipInfo or applies
                        // the returned member through frm_GetVipNo, which also reprices the sale.
                        isCancelVip = frm.isCancelVip;
                        if (isCancelVip)
                            CancelVipInfo();
                        else
                            frm_GetVipNo(frm.objVipInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text is shown in lblMsg as well as logged.
                lblMsg.Text = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        #region 统计最新售价
        private void SetPricePrc()
        {
            try
            {
                // Walks the UserItem controls in pnlSaleDetail and reprices each one in place. By
                // operator precedence the first test is "zero amount, or a discount barcode whose
                // zkm.clsbrand_flag is "1"", and such lines are left untouched. Lines with a
                // discount barcode and any other flag go to BizPrice.GetZKPrice; all remaining
                // lines go to ChangePrice with the current vipType.
                foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (item.sale_amt == 0 || item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag == "1")
                    {
                    }
                    else if (item.sale_amt == 0)
                    {
                        continue;
                    }
                    else if (item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag != "1")
                    {
                      
                        var VipType = string.Empty;
                        if (vipInfo != null)
                        {
                            VipType = vipInfo.viptype_no;
                        }
                        // The member type is empty when no member is set; the line's current price
                        // and its is_integral flag ("1" → true) are passed in.
                        var priceResult = BizPrice.GetZKPrice(SysPara.softid, sheetNo, item.itemInfo, VipType, item.unit_type, item.is_integral == "1" ? true : false, item.sale_prc);
                        // The discount-code price is applied only when the lookup succeeds and
                        // returns SaleType "40"; any other result leaves the line unchanged.
                        if (priceResult.bResult && priceResult.SaleType == "40")
                        {
                            item.sale_prc = Utils.ToDecimal(priceResult.Price);
                            // The line amount is built from Price alone, passed through
                            // Utils.ToStringAmt with two places and back to decimal.
                            item.sale_amt = Utils.ToDecimal(Utils.ToStringAmt(priceResult.Price, 2));
                            item.is_integral = priceResult.Is_integral ? "1" : "0";
                            // Dropping zkm and zk_barcode means the line no longer enters the
                            // discount-code branch on a later repricing.
                            item.zkm = null;
                            item.zk_barcode = string.Empty;
                            item.SpecType = "40";
                            item.SpecialType = "40";  //专柜专供折扣码价格标志
                            string demo = item.sale_memo.ToStringEx();
                            if (demo != "" && demo.Contains("使用折扣码"))
                            {
                                // Removes the "使用折扣码" note from the memo: up to 24
                                // characters from the marker onward.
                                string memo = demo.Substring(demo.IndexOf("使用折扣码"), Math.Min(24, demo.Length - demo.IndexOf("使用折扣码")));
                                demo = demo.Replace(memo, "");
                            }
                            item.sale_memo = demo;
                        }
                    }
                    else
                    {
                        ChangePrice(item, vipType);
                        // DoEvents lets the window repaint between lines, since this loop runs on
                        // the UI thread through Invoke.
                        Application.DoEvents();
                    }
                }
                string issueString = string.Empty;
                // A second pass over the same controls collects the lines whose memo now reports a
                // minimum-price fallback.
                foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    // Zero-amount lines never produce a warning.
                    if (item.sale_amt == 0)
                    {
                    }
                    else if (item.sale_memo.ToStringEx() != "" && item.sale_memo.ToStringEx().Contains("低于最低价")
                        && item.sale_memo.ToStringEx().Contains("转原价"))
                    {
                        // A line is listed only when its memo contains both "低于最低价" and "转原价";
                        // each name gets its own line in the message.
                        issueString += "[" + item.itemInfo?.item_name + "]不能低于最低售价，系统自动转原价销售" + Environment.NewLine;
                    }
                }
                if (issueString.ToStringEx() != "")
                {
                    MessageBoxEx.Show(this, issueString);
                }
                // Totals are recomputed once, after every line has its new price.
                StatisTotal(true);
                // Closes the shared frmwait that frm_GetVipNo opened before calling this method.
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }
        #endregion

        #region 计算商品售价-新方案
        /// <summary>
        /// 计算商品售价-新方案
        /// 先计算商品原价，统计总的商品金额，再根据折扣码计算折扣额，然后再根据价格分摊方式进行计算
        /// </summary>
        private void NewSetPricePrc()
        {
            try
            {
                // Each line is copied into a new UserItem first, because the panel and
                // listUserItem are cleared next and the sale is rebuilt from these copies in their
                // original order.
                tmpUserItemList = new List<UserItem>();
                foreach (var item in listUserItem)
                {
                    UserItem userItem = new UserItem(UserItem.Style.Add, item.itemInfo, null);
                    CopyControlValue(userItem, item);
                    tmpUserItemList.Add(userItem);
                }
                pnlSaleDetail.Controls.Clear();
                listUserItem.Clear();
                foreach (var item in tmpUserItemList)
                {
                    // Zero-amount lines go back unchanged.
                    if (item.sale_amt == 0)
                    {
                        listUserItem.Add(item);
                        ReflashDataGridView();
                    }
                    else if (item.zk_barcode.ToStringEx() != "" && item.zkm.clsbrand_flag != "1")
                    {
                        var VipType = string.Empty;
                        if (vipInfo != null)
                        {
                            VipType = vipInfo.viptype_no;
                        }
                        // Same discount-code lookup as in SetPricePrc: member type or empty,
                        // integral flag and current price.
                        var priceResult = BizPrice.GetZKPrice(SysPara.softid, sheetNo, item.itemInfo, VipType, item.unit_type, item.is_integral == "1" ? true : false, item.sale_prc);
                        // Single-item discounts of sale type "31" are exempt from the discount
                        // code: such a line keeps its price. Either way the copied line is added
                        // back to listUserItem.
                        if (priceResult.bResult && priceResult.SaleType != "31") //专柜专供单品折扣不计算折扣码
                        {
                            item.sale_prc = Utils.ToDecimal(priceResult.Price);
                            item.sale_amt = Utils.ToDecimal(Utils.ToStringAmt(priceResult.Price, 2));
                            item.is_integral = priceResult.Is_integral ? "1" : "0";
                            item.zkm = null;
                            item.zk_barcode = string.Empty;
                            item.SpecType = "40";
                            item.SpecialType = "40";  //专柜专供折扣码价格标志
                            string demo = item.sale_memo.ToStringEx();
                            if (demo != "" && demo.Contains("使用折扣码"))
                            {
                                // Cuts a 24-character span starting at the "使用折扣码" marker out of
                                // the memo.
                                string memo = demo.Substring(demo.IndexOf("使用折扣码"), 24);
                                demo = demo.Replace(memo, "");
                            }
                            item.sale_memo = demo;
                        }
                        listUserItem.Add(item);
                        ReflashDataGridView();
                    }
                    else
                    {
                        // Other lines are added again through AddSpecSaleItem, using a copy of the
                        // item data that carries the line's quantity, eighteen flag, unit, color,
                        // weight, edited price, note and sales person, so their price is worked
                        // out again from the item data.
                        var itemInfo = CopyEntity(item.itemInfo);
                        itemInfo.isEighteen = item.isEighteen;

                        itemInfo.item_qty = item.item_qty;
                        itemInfo.haveSpec = false;
                        AddSpecSaleItem(itemInfo, item.unit_type, sellWay, false, itemInfo.item_qty, item.itemcolorcm,
                            item.scanWeight, true, false, item.EditPrice, item.item_demo, item.SaleMan);
                    }
                    // DoEvents keeps the window responsive while lines are rebuilt one by one on
                    // the UI thread.
                    Application.DoEvents();
                }
                // Totals are recomputed once after the whole sale has been rebuilt, then the
                // shared wait dialog is closed.
                StatisTotal(true);
                CloseWait(frmwait);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }
        #endregion
        #region 操作员刷会员
        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                // The wait dialog is kept in the frmwait field so the repricing methods can close
                // it through CloseWait.
                frmwait = new FrmWait("正在统计价格,请稍候。。。");
                // Invoke runs the label updates synchronously, so the labels and vipNo are set
                // before the task below starts.
                this.Invoke(new ThreadStart(() =>
                {
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    lblvipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblvipMoeny.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;
                }));
                // The task stores the member and marshals repricing onto the UI thread with
                // Invoke. That thread is meanwhile inside frmwait.ShowDialog below, whose message
                // loop runs the invoked delegate.
                new Task(() =>
                {
                    if (vipInfo != null)
                    {
                        this.vipInfo = vipInfo;
                        isIntegral = vipInfo.is_integral == "1" ? true : false;
                        this.vipType = vipInfo.viptype_no;
                        ShowDisplay.ShowDisVipInfo(vipInfo);
                        string opName = "刷会员";
                        string strOpInfo = isIntegral ? "1" : "0";
                        if (!string.IsNullOrWhiteSpace(vipNo))
                        {
                            pnlSaleDetail.Invoke(new ThreadStart(() =>
                            {
                                // GetIsExistLimitPrc picks the method: true rebuilds every line
                                // through NewSetPricePrc, false reprices the lines in place
                                // through SetPricePrc.
                                if (BizPrice.GetIsExistLimitPrc())//如果有促销计算最新价格，并对价格进行检查
                                {
                                    NewSetPricePrc();//价格计算初版
                                    Log.WriteDebug("单号：" + sheetNo + " 刷会员:" + vipInfo.vip_no + "，NewSetPricePrc");
                                }
                                else
                                {
                                    SetPricePrc();//价格计算不变
                                    Log.WriteDebug("单号：" + sheetNo + " 刷会员:" + vipInfo.vip_no + "，SetPricePrc");
                                }
                            }));
                        }
                        // The log records the member number, balance before the sale and integral
                        // flag, as SetVipInfo does.
                        pos_log log = new pos_log();
                        log.oper_type = ((int)LogType.RemVip).ToStringEx();
                        log.sheet_no = sheetNo;
                        log.item_id = -1;
                        log.oper_txt = "会员号：" + vipInfo.vip_no+ ",消费前金额：" + vipInfo.spare_amt.ToString()+ "是否积分:" + vipInfo.is_integral;
                        BizLog.AddLog(log);
                    }
                    // Closes the wait dialog from the task thread; the repricing methods may
                    // already have closed it through CloseWait.
                    frmwait.FormClose();
                }).Start();

                // Blocks the caller until the wait dialog is closed, which keeps the cashier from
                // editing the sale during repricing.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }
        #endregion

        #region 刷会员
        /// <summary>
        /// 刷会员
        /// </summary>
        /// <param name="vipInfo"></param>
        private void frm_SetVipNo(vip_infoResult vipInfo)
        {
            try
            {
              // Only stores the member in fastVipInfo; no labels are changed and no repricing
              // happens here.
              fastVipInfo = vipInfo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 关闭进度条
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Waits 100 ms on the calling thread before closing; a null dialog returns after
                // that pause.
                Thread.Sleep(100);
                if (frmwait == null)
                    return;
                frmwait?.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        #region 锁屏相关        

        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time in minutes is read again on every tick; zero or less turns the idle
            // check off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long idletime = WindowsAPI.GetIdleTime();
                // Idle milliseconds become whole minutes, truncated: 179999 ms gives 2, so a lock
                // time of 3 is not yet reached.
                int minute = (int)idletime / 1000 / 60;
                if (minute >= lockTime)
                {
                    // LockWin stops this timer, so ticks do not stack up more lock screens while
                    // it is shown.
                    LockWin();
                }
            }
        }

        private void LockWin()
        {
            // The lock is written to the log and sent to the video link before the lock form
            // opens.
            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.ScreenLock).ToStringEx(), oper_txt = "锁屏" });
            SendMsgToVideo(LogType.ScreenLock, "锁屏");
            // The timer stays off while the modal lock form is shown; frmLockBack turns it back on
            // when FrmLock invokes FrmLockClose.
            tmrChkLock.Enabled = false;
            FrmLock frm = new FrmLock();
            frm.FrmLockClose = frmLockBack;
            frm.ShowDialog();
        }

        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }
        #endregion

        /// <summary>
        /// After the checks, a sale with lines is held through SaveFatchSheet; with no sale in
        /// progress the button instead opens the list of held sales for recall.
        /// </summary>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                #region 检查
                // An empty DealNo means no shift is open, and holding is refused.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                    return;
                }
                if (sellWay == SellWay.SalesOrderYT)
                {
                    MessageBoxEx.Show("退货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.Order)
                {
                    MessageBoxEx.Show("订货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.TH)
                {
                    MessageBoxEx.Show("提货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.Change)
                {
                    MessageBoxEx.Show("换购时不能挂单！");
                    return;
                }
                // Offline mode is refused only when holds are set to be saved remotely; local
                // holds still work offline.
                if (SysPara.LostNet && SysPara.Instance.setupOpSet.IsRemoteSaveSale)
                {
                    MessageBoxEx.Show("断网不允许操作远程挂单！");
                    return;
                }
                var pass = AuthOper.Authorized("AC", "", "");
                if (!pass) { return; }
                #endregion
                if (!btnSaveSale.Enabled) return;// 图片按钮 禁用无效
                if (isSale())//处理销售数据
                {
                    // When posInFetchInputNo is "1" the cashier types the hold number; a cancelled
                    // dialog or an empty number holds nothing. Otherwise SaveFatchSheet generates
                    // the number.
                    string i_fetchNo = BizSystem.GetValue(SysIds.posInFetchInputNo, false);
                    if (i_fetchNo == "1")
                    {
                        FrmFatchSheetNo frm = new FrmFatchSheetNo();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.sheet_no))
                            {
                                SaveFatchSheet(frm.sheet_no);
                            }
                        }
                    }
                    else
                    {
                        SaveFatchSheet();
                    }
                }
                else//获取挂单的销售数据
                {
                    // The current sale is reset before recall; the chosen held sale arrives
                    // through the SetFetchSale event, which is forwarded to frm_SetFetchSale.
                    ResetSale();
                    using (FrmFetchSale frm = new FrmFetchSale())
                    {
                        isListen = false;
                        // 042's FrmFetchSale hands back the food editions' six values (its last the desk);
                        // whether the sheet is local, its [我店] member and remark are its fields.
                        frm.SetFetchSale += (listItem, fetchSaleno, vipObj, saleMan, orgSheet, deskNo) => frm_SetFetchSale(listItem, fetchSaleno, vipObj, saleMan, orgSheet, frm.isLocal, frm.vipInfoDalneNia, frm.posMemo);

                        Point point;
                        point = new Point();
                        // The recall dialog is centered on the primary screen.
                        Rectangle rt = Screen.PrimaryScreen.Bounds;
                        point.X = rt.Width / 2 - frm.Width / 2;
                        point.Y = rt.Height / 2 - frm.Height / 2;
                        frm.Location = point;
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.Manual;
                        // Nothing follows an OK result, since the recalled data already arrived
                        // through the event.
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {


                        }
                    }
                }
                // SaveSaleCount runs after both paths, including when nothing was held or
                // recalled.
                SaveSaleCount();
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmMainAI), ex);
            }
        }

        #region 保存挂单销售数据
        /// <summary>
        /// 保存挂单销售数据
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                // Without a number from the caller, a new hold number comes from
                // BizCommon.GetFetchSheetNo.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // The total from uTotalAmt is stored as both pay_amt and org_amt of the held
                // sheet.
                decimal pay_amt = Utils.ToDecimal(uTotalAmt.sale_amt);
                string vip_no1 = lblVipNo.Text.ToStringEx();
                // This local list shadows the cPosDetail field; every line is moved onto the hold
                // number.
                List<pos_detail> cPosDetail = GetSaleDetail(fetch_sheetNo);
                cPosDetail.ForEach(p => {
                    p.sheet_no = fetch_sheetNo;
                });
                // With no lines the method returns without a message and without saving.
                if(cPosDetail.Count == 0)
                {
                    return;
                }
                string strFlag = string.Empty;
                // vip_no packs five colon-separated values: member number, member type, integral
                // flag, balance label and points label, e.g. "V01:2:1:12.50:300.00", or
                // "::0:0.00:0.00" style values when no member is set. org_sheet is the current
                // sheetNo when IsLockOrg_sheet is "1", otherwise a new number from
                // BizCommon.GetGDSheetNo.
                pos_master pMaster = new pos_master
                {
                    appr_flag = "0"
                    ,
                    branch_no = SysPara.StockNo
                    ,
                    deal_no = SysPara.DealNo
                    ,
                    jh_no = SysPara.Jh
                    ,
                    ml_amt = 0
                    ,
                    pos_memo = strReMark
                    ,
                    oper_id = SysPara.operId
                    ,
                    oper_txt = DateTimeEx.GetNowDate
                    ,
                    oper_date = DateTimeEx.GetNowLongDate
                    ,
                    pay_amt = pay_amt
                    ,
                    sheet_no = fetch_sheetNo
                    ,
                    softid = SysPara.softid.ToStringEx()
                    ,
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vip_no1, vipType, isIntegral ? "1" : "0", lblvipMoeny.Text, lblvipIntegral.Text)
                    ,
                    org_amt = pay_amt
                    ,
                    org_sheet = BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "1" ? sheetNo : BizCommon.GetGDSheetNo()
                    ,
                    sheet_type = ((int)SellSheetType.NormalFetch).ToStringEx()
                    ,dalnenia_mobile=vipinfo_DalneNia?.userMobile
                };
                Result result = null;
                // The IsRemoteSaveSale setting chooses remote or local storage of the held sheet.
                if (SysPara.Instance.setupOpSet.IsRemoteSaveSale)
                {
                    result = RemoteSaveSale(fetch_sheetNo, pMaster, cPosDetail);
                }
                else
                {
                    result = LocalSaveSale(fetch_sheetNo, pMaster, cPosDetail);
                }
                // A null result returns silently; a failed result shows its error. In both cases
                // the sale stays on screen.
                if (result == null) return;
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, result.errMsg);
                    return;
                }
                // Only when IsLockOrg_sheet is "1": if the number BizCommon.GetSheetNo returns
                // equals sheetNo, sheet.AddDateSheetNo is called, and GetSaleSheetNo runs in
                // either case.
                if (BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "1")
                {
                    string tmpSheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    if (tmpSheetNo == sheetNo)
                    {
                        sheet.AddDateSheetNo();
                    }
                    GetSaleSheetNo();
                }
                #region 挂单归零
                // The held sale is cleared from the screen, the line list, the remark and the
                // customer display.
                ClearSaleDetail(false);
                listUserItem.Clear();
                strReMark = string.Empty;
                ShowDisplay.ShowDisplayItem(null);
                ShowDisplay.ShowDisVipInfo(null);
                #endregion
                #region 写日志
                // One log per held line with its quantity, then a summary log with the line count.
                if (cPosDetail?.Count > 0)
                {
                    foreach (var item in cPosDetail)
                    {
                        BizLog.AddLog(new pos_log { oper_type = ((int)LogType.LSFetch).ToStringEx(), sheet_no = fetch_sheetNo, oper_txt = string.Format("交易{0}个", item.sub_qty.ToDecimal()), item_id = item.item_id });
                    }
                }

                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.LSFetch).ToStringEx(), sheet_no = fetch_sheetNo, item_id = -1, oper_txt = string.Format("挂单,共[{0}]行商品", cPosDetail?.Count) });
                #endregion
                //发送挂单信息
                SendMsgToVideo(LogType.LSFetch, "挂单,单号:" + fetch_sheetNo);

                #region 打印挂单凭证
                // When voucher printing is off the method ends here, without the ResetSale at its
                // end.
                if (!SysPara.Instance.setupOpSet.IsPrintPendingOrder) return;
                frmwait = new FrmWait("正在打印挂单凭证,请稍候。。。");
                // The watchdog polls finish once a second for up to 300 seconds. On finish it
                // closes the wait dialog; on timeout it uses BeginInvoke to show a message on the
                // UI thread, abort thdPrint, set finish and close the dialog.
                Thread thdPrintOver = new Thread(() =>
                {

                    DateTime dt = DateTime.Now.AddSeconds(300);
                    while (true)
                    {
                        // finish is a shared field; the watchdog itself only sets it in the
                        // timeout path.
                        if (finish)
                        {
                            CloseWait(frmwait);
                            return;
                        }
                        if (DateTime.Now > dt)
                        {
                            try
                            {
                                this.BeginInvoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "打印挂单凭证超时，请检查设置");
                                    if (thdPrint != null)
                                    {
                                        thdPrint.Abort();
                                    }
                                    finish = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch
                            { }
                            return;
                        }
                        Thread.Sleep(1000);
                    }

                });
                thdPrintOver.Start();
                // The print thread is a background thread, so it does not keep the process alive
                // if the program exits during printing.
                thdPrint = new Thread(() =>
                {
                    Print(pMaster, cPosDetail);
                });
                thdPrint.IsBackground = true;
                thdPrint.Start();
                // The wait dialog blocks until the watchdog closes it, after printing finishes or
                // on timeout; only then is the sale reset.
                frmwait.ShowDialog();
                ResetSale();
                #endregion
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message);
            }
        }
        #endregion
    }

}
