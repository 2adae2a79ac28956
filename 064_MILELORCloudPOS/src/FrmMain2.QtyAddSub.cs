/*
 * Edits the quantity of the sale-detail grid's current row, runs the shutdown sequence when the
 * main form closes, warns about account expiry, and turns the grid into a list of sale items.
 * QtyFrmAddSub asks for a number in a modal dialog and passes any value in range to QtyAddSub.
 * QtyAddSub runs a series of guards, a stock check and an authorization check, then either
 * rebuilds the row or rewrites its quantity, amounts and pack count, and recalculates totals.
 * FrmMain2_FormClosing can cancel the close; once the user confirms, it backs up the config,
 * releases devices and kills the process. All of these methods read the grid's current row and
 * shared form state such as sellWay, sheetNo and poisonQty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using System.Threading;
using System.Diagnostics;
using System.IO;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using System.Xml;
using MILELOR.Cloud.POS.Transfer;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Device;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Helper;
using MILELOR.Cloud.POS.ControlEx;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WindowsInput;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.Policy;
using Newtonsoft.Json.Converters;
using System.Security.AccessControl;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 数量编辑触发事件
        /// <summary>
        /// 数量编辑触发事件
        /// </summary>
        private void QtyFrmAddSub()
        {
            // A row whose zk_barcode cell is non-blank already has a discount code applied, so its
            // quantity stays locked and no dialog is shown.
            var zk_barcode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value);
            if (Utils.ToStringEx(zk_barcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + zk_barcode + "】的商品不能改数量", "", false);
                return;
            }
            // The bi_item cell holds the row's item entity; a null value is treated as no row
            // being selected.
            var item = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (item == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }
            using (MILELOR.Cloud.POS.Pub.FrmItemEdit f = new FrmItemEdit(OperType.View, null))
            {
                isListen = false;
                // The dialog is centred on this form's size. The Location is honoured because
                // StartPosition is set to Manual.
                Point point = new Point(this.Width / 2 - f.Width / 2, this.Height / 2 - f.Height / 2);
                f.Location = point;
                f.TopMost = true;
                f.StartPosition = FormStartPosition.Manual;
                // Only a Yes result is acted on; any other result leaves the row unchanged.
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    decimal qty = Utils.ToDecimal(f.Result);
                    // Zero, negative and unparsable input all fall into the "quantity incorrect"
                    // branch, since anything that converts to 0 or less fails this test.
                    if (qty > 0)
                    {
                        // The upper bound is exclusive: 100000 is accepted and 100000.01 is
                        // refused. On refusal the barcode box is cleared before returning.
                        if (qty > 100000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        QtyAddSub(qty);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "数量不正确", "", false);
                    }
                }
            }
        }
        #endregion

        #region 计算商品数量加减
        /// <summary>
        /// 计算数量加减
        /// </summary>
        private void QtyAddSub(decimal qnty)
        {
            // Any exception from the steps below is only logged. Grid cells already written before
            // the failure keep their new values.
            try
            {

                var item = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                // old_qty is the quantity shown in the row before the edit, in the row's displayed
                // unit.
                var old_qty = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
                var zk_barcode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value);
                // This repeats the discount-code guard because QtyAddSub may be reached without
                // going through QtyFrmAddSub.
                if (Utils.ToStringEx(zk_barcode, true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + zk_barcode + "】的商品不能改数量", "", false);
                    return;
                }
                // tmpqty is a working copy used only for stock checks. qnty stays in the displayed
                // unit and is the value written back to the grid.
                var tmpqty = qnty;
                if (item == null)
                {
                    MessageBoxEx.Show("没有选择行", "", false);
                    return;
                }
                // itemcs_flag "1" marks a packaged special-price promotion line, whose quantity
                // cannot change. The same flag makes GetUserItemInfo skip the line.
                if (item.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许修改数量！", "", false);
                    return;
                }
                // This applies only to weighed items (item_flag "01") that came from a scan and
                // only when the system setting from GetCZItemUpdateQty is on. The scanshop cell is
                // cast straight to bool here.
                if (item.item_flag == "01" && (bool)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value && BizCommonHelper.Instance.GetCZItemUpdateQty())
                {
                    MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                    return;
                }
                // For unit_type "B" both quantities are multiplied by unit_factor so the stock
                // check works in base units. For example, with factor 12, an old 2 becomes 24 and
                // a new 3 becomes 36.
                if (item.unit_type == "B")
                {
                    old_qty = old_qty * item.unit_factor;
                    tmpqty = tmpqty * item.unit_factor;
                }
                decimal cqty = 0;
                var tmp = false;
                // The apparel/footwear trade uses its own existing-quantity and stock-check
                // routines; every other trade uses the general ones.
                if (SysPara.Trade == PosTrade.服装鞋包业)
                {
                    cqty = ExistsSaleQtyFZ(item);
                    // The value checked is the line total after swapping this row's old quantity
                    // for the new one. For example, with cqty 24, a new 36 and an old 24, 36 + 24
                    // - 24 = 36 is checked.
                    tmp = MILELOR.Cloud.POS.Pub.FrmCommon.CheckItemQtyFZ(this, item, tmpqty + cqty - old_qty, sellWay);
                }
                else
                {
                    cqty = ExistsSaleQty(item);
                    tmp = MILELOR.Cloud.POS.Pub.FrmCommon.CheckItemQty(this, item, tmpqty + cqty - old_qty, sellWay);

                }

                // Nothing changes unless the stock check passes, and even then the operator must
                // pass the "A0" authorization.
                if (tmp)
                {
                    bool Authorized = AuthOper.Authorized("A0");
                    if (!Authorized)
                    {
                        return;
                    }
                    // In wholesale-return mode the entered quantity is forced negative, whatever
                    // sign was typed, before it is stored.
                    if (sellWay == SellWay.批发销售退货)
                        qnty = -Math.Abs(qnty);
                    // For a return against an original sale (isNoPayRet), the magnitude is
                    // compared with the entity's item_qty. A return larger than the original sale
                    // is refused.
                    if (sellWay == SellWay.批发销售退货 && isNoPayRet && Math.Abs(qnty) > Math.Abs(item.item_qty))
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！", "", false);
                        return;
                    }

                    // spcNtQty is the same base-unit total used for the stock check. IsMSPromote
                    // decides from it whether the promotion rules allow the change.
                    decimal spcNtQty = tmpqty + cqty - old_qty;
                    if (!IsMSPromote(spcNtQty))
                    {
                        return;
                    }

                    //检测限数量特价

                    var dr = BizPrice.GetSalePrice(item, sheetNo, item.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
                    // A positive limit quantity with Limit_Type 1 on an item that has specs is
                    // handled by removing the row and adding a new one. Every other case edits the
                    // row in place.
                    if (dr.Limit_Qty > 0 && dr.Limit_Type == 1 && item.haveSpec)
                    {
                        // Barcode, scan flag, price, edited price, memo and salesperson are read
                        // before DelItem so they survive the row's removal and can be passed to
                        // the new row.
                        string barcode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["barcode"].Value);
                        var scanshop = Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"].Value);
                        var old_price = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                        decimal EditPrice = 0;
                        if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["scanshop"] != null)
                        {
                            EditPrice = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value);
                        }
                        string memo = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value);
                        string sale_man = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_man"].Value);
                        string sale_manname = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_manname"].Value);
                        DelItem(item, false);
                        // The copy is added with haveSpec false and the old price in sale_oldPrc,
                        // and qnty is passed as the new row's quantity.
                        var itemCopy = CopyEntity(item);
                        itemCopy.haveSpec = false;
                        itemCopy.sale_oldPrc = old_price;
                        AddSpecDataGridRow(itemCopy, itemCopy.unit_type, isIntegral, false, barcode, qnty, scanshop, false, false, EditPrice, memo, sale_man, sale_manname, barcode, false);
                    }
                    else
                    {
                        string cz_wp_flag = item.poison_flag;
                        // A null or empty poison_flag counts as "0". The second check catches a
                        // flag that was only whitespace before Trim.
                        cz_wp_flag = string.IsNullOrEmpty(cz_wp_flag) ? "0" : cz_wp_flag.Trim();
                        if (cz_wp_flag == "") cz_wp_flag = "0";
                        // This applies only to wholesale sale mode in the catering dish-push trade
                        // for flagged items. poisonQty moves by the difference from the grid's old
                        // quantity; for example, a change from 2 to 5 adds 3.
                        if ((sellWay == SellWay.批发销售) && SysPara.Trade == PosTrade.餐饮推菜模式 && cz_wp_flag != "0")
                            poisonQty = poisonQty + qnty - Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);//毒性商品处理

                        // Items with item_flag "01" or "02" get the weight format; all other items
                        // get the quantity format.
                        if (item.item_flag == "01" || item.item_flag == "02")
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatWeight(qnty);
                        else
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatQty(qnty);


                        decimal oldRoundAmt = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value);
                        // The existing rounding amount is scaled in proportion to the new
                        // quantity. old_qty is already in base units, so qnty is multiplied by
                        // unit_factor for "B" units. For example, 0.06 at quantity 3 becomes 0.10
                        // at quantity 5. The step is skipped when old_qty is 0 to avoid dividing
                        // by zero.
                        if (old_qty != 0)
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = Utils.ToStringAmtEx(oldRoundAmt / old_qty * qnty * (item.unit_type == "B" ? item.unit_factor : 1));

                        string IsDouPrice = BizSystem.GetValue(Model.SysIds.eleIsDouPrice);

                        // The line amount is the new quantity times the row's unit price. For
                        // example, 3 × 4.50 gives 13.50, which is then normalised to the amount
                        // format.
                        decimal sale_amt = qnty * Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);

                        string IsMoneyRudPriceAmt = BizSystem.GetValue(Model.SysIds.IsMoneyRudPriceAmt);
                        string moneyround = BizSystem.GetValue(Model.SysIds.moneyround);

                        sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt));

                        // Under rounding modes "2" and "12", GetPosdecimal gives the payable
                        // amount, and the difference between the exact and payable amounts is
                        // stored in round_amt.
                        if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                        {
                            var sale_amt_mod = BizPrice.GetPosdecimal(sale_amt);
                            sale_amt_mod = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt_mod));
                            // Cash rounding of the new amount replaces the scaled value set above.
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = Utils.ToStringAmtEx(sale_amt - sale_amt_mod);
                            sale_amt = sale_amt_mod;
                        }

                        // The amount is shown with two decimals, with thousands separators if
                        // IsAmtAddComma is set.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = Utils.ToStringAmtN(sale_amt.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
                        // Pack quantity is worked out from the item_qty cell just written, so it
                        // matches the formatted quantity shown in the row.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["pack_qty"].Value =
                              GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value),
                              item, Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value));

                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;

                        // ChangeQty runs after all the cells are updated, and StatisTotal then
                        // recalculates the sale totals from the grid.
                        ChangeQty(item);
                        StatisTotal(false, false, true);
                    }

                    // The quantity-change log entry is written for both branches and records qnty
                    // after any return-mode sign change.
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log
                    {
                        oper_type = Utils.ToStringEx((int)PosLogType.修改数量),
                        item_id = item.item_id,
                        sheet_no = sheetNo,
                        oper_txt = "修改数量为：" + qnty.ToString()
                    });
                    // The customer video display, when enabled, gets one line centred to a width
                    // of 40 characters.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo video = new DJVideo();
                        var str = "将商品,货号(" + item.item_subno + ")数量改为:" + qnty.ToString();
                        str = video.PaddingCenter(str, 40);//测试格式化打印
                        List<string> listMsg = new List<string>();
                        listMsg.Add(str);
                        video.SendVideoMsg(((int)PosLogType.修改数量).ToString(), listMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain2), ex.Message);
            }
        }
        #endregion

        #region 关闭窗口
        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing is always refused while a sale is in progress.
                if (this.isSale())
                {
                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "", false);
                    e.Cancel = true;
                    return;
                }
                var p1 = BizSystem.GetValue(Model.SysIds.posInFetchNoExit);
                // With the posInFetchNoExit setting at "1", any held order blocks exit.
                if (p1 == "1")
                {
                    BizSale bizSale = new BizSale();
                    int count = bizSale.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }

                //是否提示未交班再退出系统

                var p = BizSystem.GetValue(Model.SysIds.IsExitDealMsg);
                // An open shift only produces a warning here; it does not cancel the close.
                if (p == "1")
                {
                    BLL.BizDeal merchant_deal = new BLL.BizDeal();
                    var m = merchant_deal.GetDealNo(string.Empty);
                    if (!string.IsNullOrWhiteSpace(m))
                    {
                        MessageBoxEx.Show(this, "前台尚未交班", "", false);
                    }
                }

                // When isShowDialog is false, none of the confirmation or cleanup below runs and
                // the close goes ahead without being cancelled.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                    {
                        // In the multimedia trade, exiting needs the "BQ" authorization. If it
                        // fails, the close is cancelled.
                        if (SysPara.Trade == PosTrade.多媒体)//进入退出需授权，备份XML
                        {
                            bool Authorized = false;
                            Authorized = AuthOper.Authorized("BQ");
                            if (!Authorized)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }

                        // Backup failures, including a missing Config.xml, are swallowed so they
                        // never stop the exit.
                        try
                        {
                            var path = Path.Combine(Xml.AppPath, "XmlBak");
                            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                            try
                            {
                                // This grants the Everyone group full control over the backup
                                // folder. Any failure is ignored and the copy is still tried.
                                DirectorySecurity directorySecurity = Directory.GetAccessControl(path);
                                SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(securityIdentifier, FileSystemRights.FullControl, AccessControlType.Allow);
                                directorySecurity.AddAccessRule(fileSystemAccessRule);
                                Directory.SetAccessControl(path, directorySecurity);
                            }
                            catch
                            {
                            }

                            var sourcePath = Path.Combine(Xml.AppPath, "Config.xml");
                            // The backup name embeds the current date and time. The copy
                            // overwrites any file with the same name.
                            var destPath = Path.Combine(path, "Config_" + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime + ".xml");
                            File.Copy(sourcePath, destPath, true);
                        }
                        catch
                        {
                        }

                        // Unsubscribing here stops later close events from running this handler
                        // again during shutdown.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain2_FormClosing);

                        if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                        {
                            try
                            {
                                // The global keyboard hook is detached and stopped only if one
                                // exists. The static IsKeyBoardHook flag is reset so other code
                                // sees it is gone.
                                if (actHook != null)
                                {
                                    actHook.KeyDown -= new System.Windows.Forms.KeyEventHandler(actHook_KeyDown);
                                    actHook.Stop();
                                    actHook = null;
                                    FrmMain2.IsKeyBoardHook = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), "释放勾键盘失败：原因：" + ex.Message);
                            }
                        }

                        try
                        {
                            ntfMenu.Dispose();
                            ntfMenu = null;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(this.GetType(), "释放托盘：原因：" + ex.Message);
                        }
                        // The user session ends and the sale data is backed up before devices are
                        // shut down.
                        bizPosUser.UserLeave();
                        bizSale.BakSaleData();

                        if (SysPara.Instance.setupVideoSet.IsVideo)//退出软件播放欢迎光临名信片
                        {
                            DJVideo video = new DJVideo();
                            var str = "退出软件";
                            str = video.PaddingCenter(str, 40);//测试格式化打印
                            List<string> listMsg = new List<string>();
                            listMsg.Add(str);
                            video.SendVideoMsg(((int)PosLogType.退出软件).ToString(), listMsg);
                            if (SysPara.Instance.setupVideoSet.IsClear)
                                video.ClearVideo();
                            // The video SDK shutdown call depends on the configured model; other
                            // models need no exit call.
                            switch (SysPara.Instance.setupVideoSet.VideoModel)
                            {
                                case "迪杰":
                                    DJVideo.exitWfSDK();
                                    break;
                                case "迪杰2020":
                                    DJVideoNew.exitWfSDK();
                                    break;
                            }
                        }
                        // Text-to-speech resources are freed on a background task that is not
                        // awaited before the process is killed.
                        Task.Factory.StartNew(() =>
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });

                        // For these scale models, CreateComm and destoryComm are called in that
                        // order during shutdown.
                        switch (SysPara.Instance.SelScaleShow.scalgeName)
                        {
                            case "PS1XD":
                            case "PS1X6":
                            case "PS1X-New":
                                EBDingJianNew.CreateComm();
                                EBDingJianNew.destoryComm();
                                break;
                        }

                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        Xml.CheckConfig("Config.xml");

                        // If the user agrees, Windows is shut down immediately, with no delay ("-t
                        // 0").
                        if (SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                            {
                                Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }
                        // Auto-delete runs only when it is enabled and at least one retention
                        // period is positive. With IsAutoDeleteTip set, the user is asked first.
                        if (SysPara.Instance.setupOpSet.IsAutoDeleteSet &&
                            (SysPara.Instance.setupOpSet.DelBakDataDay > 0 || SysPara.Instance.setupOpSet.DelLogFileDay > 0))
                        {
                            if (SysPara.Instance.setupOpSet.IsAutoDeleteTip)
                            {
                                if (MessageBoxEx.Show(this, "您已开启自动删除数据，是否退出后自动删除",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    new FrmCommon().AutoDeleteData();
                                }
                            }
                            else
                            {
                                new FrmCommon().AutoDeleteData();
                            }
                        }

                        // Exiting the thread and the application and then killing the process ends
                        // it even if other foreground threads or handlers are still running.
                        Application.ExitThread();
                        Application.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Declining the confirmation keeps the program open.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error during closing is logged and the process is ended anyway, so a failure
                // here never leaves the program running.
                Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain2), ex);
                Application.ExitThread();
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }
        }
        #endregion

        private void ShowMsg(string vaildDate)
        {
            if (!string.IsNullOrEmpty(vaildDate))
            {
                var dtTemp = vaildDate;
                // Nothing is shown when the date string is empty or does not parse.
                var date = dtTemp.ToDateTime();
                if (date.HasValue)
                {
                    var tmp = date - DateTime.Now;
                    var dataCount = tmp.Value.Days;
                    // TimeSpan.Days truncates, so the message adds 1. For example, 3.5 days
                    // remaining gives 3, shown as 4 days. A date already passed by less than a day
                    // also gives 0, shown as 1.
                    if (dataCount < 5)
                    {
                        //登录时，如果机构快到期，进行提示。
                        string msg = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, dataCount + 1);
                        MessageBoxEx.Show(msg, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// 返回销售项目
        /// </summary>
        private List<UserItem> GetUserItemInfo()
        {
            // The listUserItem field is replaced on every call, so callers always get a fresh
            // snapshot of the grid.
            listUserItem = new List<UserItem>();
            if (dgvSaleDetail.Rows.Count > 0)
            {
                MILELOR.Cloud.POS.Model.bi_item item;
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    item = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[i].Cells["bi_item"].Value;
                    // Rows with no item, an item_id of 0 or the packaged-promotion flag "1" are
                    // left out of the result.
                    if (item != null && item.item_id != 0 && item.itemcs_flag != "1")
                    {
                        var qty = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value);
                        var sale_price = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_price"].Value);

                        var u = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["unit_type"].Value);
                        var sale_amt = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_amt"].Value);
                        var org_prc = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["org_price"].Value);
                        var flow_id = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["flow_id"].Value);
                        UserItem uitem = new UserItem(UserItem.Style.Normal, item, null);
                        uitem.item_qty = qty;
                        uitem.sale_amt = sale_amt;
                        uitem.sale_prc = sale_price;
                        uitem.unit_type = u;
                        uitem.org_prc = org_prc;
                        // Order takes the row's flow_id, keeping each item tied to its sale line.
                        uitem.Order = flow_id;
                        // IsScanAmt is true only when the cell converts to exactly 1.
                        uitem.IsScanAmt = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["IsScanAmt"].Value) == 1;
                        listUserItem.Add(uitem);
                    }
                }
            }
            return listUserItem;
        }
    }
}
