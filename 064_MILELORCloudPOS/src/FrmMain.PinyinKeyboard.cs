/*
 * Handles part of the main sales form: repricing the cart through the promotion service, showing
 * the payment summary for a timed interval, switching between online and offline mode, printing
 * pending orders, toggling the pinyin keyboard, adding no-code items and acting on Enter in the
 * pinyin text box. The handlers share form state such as listUserItem, vipInfo, scanBarcode,
 * isPayCode and the SysPara flags, and each may read what another wrote. Enter in the pinyin box
 * goes first to discount-code handling, then to quick scan payment, and otherwise to item search
 * through SechItem. Cart changes end in StatisTotal so totals follow the lines. Layout sizes are
 * computed once the form is shown, before InitializeData runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region -------------------- 公共事件 --------------------

        /// <summary>
        /// Sends the cart lines to the promotion service and, when lines come back, rebuilds the
        /// sale panel and listUserItem from them. An empty or null result leaves the cart as it
        /// was. Any exception is shown and logged, and the cart keeps whatever state it had
        /// reached.
        /// </summary>
        private void OrderRecalculatePrice()
        {
            try
            {
                // Builds a separate copy of each cart line from its item info and control values;
                // the service call below is given listUserItem itself, not this copy.
                tmpUserItemList = new List<UserItem>();
                foreach (var item in listUserItem)
                {
                    var og = new UserItem(UserItem.Style.LineStyle, item.itemInfo, null);
                    CopyControlValue(og, item);
                    tmpUserItemList.Add(og);
                }

                //这几行代码调用中台-计算促销-订单购物车项重算价格，如果哪里报错了，先看看配置文件的中台域名是否设置正确
                var data = new PromotionComputingCenter<UserItem>()
                {
                    VipTypeNo = vipInfo?.viptype_no,
                    OldDatas = listUserItem
                };
                // The service result replaces data, so a null return skips the whole rebuild
                // below.
                data = service.OrderRecalculatePrice(data);

                if (data != null && data.Datas != null && data.Datas.Count > 0)
                {
                    // Clearing first means the panel ends up holding exactly the returned lines,
                    // in the order they were returned.
                    pnlSaleDetail.ClearPanel();
                    for (int i = 0; i < data.Datas.Count; i++)
                    {
                        UserItem item = data.Datas[i];

                        // A returned line whose width differs from the panel gets colours, width,
                        // docking and click handlers here. A line that already matches the panel
                        // width keeps its existing setup and is not wired again.
                        if (item.Width != pnlSaleDetail.Width)
                        {
                            //重新计算配置参数
                            item.ButtonLostColor = Color.FromArgb(242, 233, 230);
                            item.ButtonGotColor = Color.FromArgb(250, 234, 200);

                            item.SetWidth(pnlSaleDetail.Width);
                            item.Dock = DockStyle.Top;
                            item.BorderType = DockStyle.Bottom;
                            item.Click += saleItem_Click;

                            // Double-click editing is wired only for lines with a non-zero item_id
                            // that are not flagged itemcs_flag "1". Flagged lines get the cloth
                            // double-click handler below, and only in the DC trade.
                            if (item.itemInfo.item_id != 0 && data.Datas[i].itemInfo.itemcs_flag != "1")
                            {
                                item.DoubleClick += saleItem_DoubleClick;
                            }


                            //如果是布匹软件，直接修改其尺寸数量
                            if (SysPara.Trade == PosTrade.C_POS_Trade_Service_DC)
                            {
                                if (data.Datas[i].itemInfo.itemcs_flag == "1")
                                {
                                    // 指定双击事件关联的方法
                                    item.DoubleClick += saleItem_Cloth_DoubleClick;
                                }
                            }
                        }

                        // Only the last returned line is checked, so the selection lands on the
                        // final item; with 3 lines, index 2 is checked and indexes 0 and 1 are
                        // cleared.
                        if (data.Datas.Count - 1 == i)
                            item.SetChecked(true);
                        else
                            item.SetChecked(false);

                        ShowCartItemSubNo(item);

                        pnlSaleDetail.AddPanel(item);
                        item.BringToFront();
                    }
                    // Paging controls show when the lines would overflow the panel; with
                    // paenEx.Height 60 and 5 lines, 300 pixels against a 250-pixel panel turns
                    // them on.
                    if (data.Datas.Count * paenEx.Height > pnlSaleDetail.Height)
                        pnlPage.SetControlVisible(true);
                    else
                        pnlPage.SetControlVisible(false);

                    // listUserItem is replaced only after the panel has been rebuilt, and
                    // StatisTotal runs once the new list is in place.
                    listUserItem = data.Datas;
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the cashier and logged, and nothing is rethrown to the
                // caller.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message, "", false);
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 付款界面
        /// </summary>
        /// <param name="payDisplay"></param>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            //如果不用显示则直接返回
            if (!SysPara.Instance.setupOpSet.IsShowZL)
                return;
            //0或负数不用显示
            if (SysPara.Instance.setupOpSet.AutoFormCloseTime <= 0)
            {
                // Hiding the panel here also removes one left visible by an earlier payment when
                // the display time is set to zero or less.
                panlPayDisplay.SetControlVisible(false);
                return;
            }

            panlPayDisplay.SetControlVisible(true);

            // Refunds show the refunded amount and the amount still to refund and blank the change
            // label; every other sell way shows paid, change and receivable.
            if (sellWay != SellWay.CashierRefund)
            {
                lblAccepted.SetText("付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2));
                lblGiveChange.SetText("找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2));
                lblReceivable.SetText("应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2));
            }
            else
            {
                lblAccepted.SetText("已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2));
                lblGiveChange.SetText(string.Empty);
                lblReceivable.SetText("应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2));
            }

            //看参数里，付款界面停留的时间（秒）
            timerShow.SetInterval(this, SysPara.Instance.setupOpSet.AutoFormCloseTime * 1000);
            // Removing the handler before adding it keeps a single t_Tick subscription, however
            // many times PayDisplay runs.
            timerShow.Tick -= t_Tick;
            timerShow.Tick += t_Tick;
            // Restarting resets the countdown for each new payment; with AutoFormCloseTime 5, the
            // interval is 5000 ms.
            timerShow.Start();
        }

        /// <summary>
        /// Hides the payment panel and stops the timer on the first tick that finds the panel
        /// visible; if the panel is already hidden, the timer is left running.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.SetControlVisible(false);
                (sender as System.Windows.Forms.Timer).Stop();
            }
        }

        /// <summary>
        /// 联网
        /// </summary>
        /// <returns></returns>
        private void lblNet_Click(object sender, EventArgs e)
        {
            // The result of NetControl is ignored here, so the cashier learns the outcome only
            // from its own messages and label text.
            NetControl();
        }


        /// <summary>
        /// Toggles network mode based on the label text. When the label reads online, it switches
        /// to offline at once and returns true. Otherwise it probes the business network; on
        /// success it logs in when no key is held and oldNet is not WebOK, or simply marks the till
        /// online when a key exists. With no key and oldNet already WebOK, nothing changes, yet
        /// true is returned. A failed probe or any exception returns false.
        /// </summary>
        public bool NetControl()
        {
            if (lblNet.Text == "联网")
            {
                lblNet.SetText("断网");
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }

            try
            {
                // The probe is bounded by SysPara.LostNetTimeout; a false result leads to the
                // cannot-connect message and a false return.
                bool tsTestBussNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                if (tsTestBussNet)
                {
                    BizSysOper service = new BizSysOper();
                    UserInfo user = new UserInfo();
                    if (string.IsNullOrEmpty(SysPara.Key))
                    {
                        if (oldNet != NetState.WebOK)
                        {
                            // The login uses the stored soft id, operator id and password, with
                            // sIsfast set to "0".
                            user.iSoftid = SysPara.softid;
                            user.sIsfast = "0";
                            user.sUserId = SysPara.operId;
                            user.sUserPwd = SysPara.Pwd;
                            // LostNet is cleared before the login call. If LoginSvr throws, the
                            // label and LostNet are put back and the method returns false.
                            string oldNetText = lblNet.Text;
                            bool oldLostNet = SysPara.LostNet;
                            lblNet.SetText("正在登录...");
                            SysPara.LostNet = false;
                            LoginUserResult info;
                            try
                            {
                                info = service.LoginSvr(user);
                            }
                            catch
                            {
                                lblNet.SetText(oldNetText);
                                SysPara.LostNet = oldLostNet;
                                throw;
                            }

                            // On success the returned key is stored, so the next switch to online
                            // takes the key branch and skips the login.
                            if (info.bResult)
                            {
                                SysPara.Net = true;
                                SysPara.LostNet = false;

                                SysPara.Key = info.sKey;

                                lblNet.SetText("联网");
                                // UpdateData runs only after SysPara.Net is true and the key has
                                // been stored.
                                UpdateData();


                                oldNet = NetState.Normal;
                            }
                            else
                            {
                                // A failed login still marks the till online, labels it as not
                                // logged in, and hands over to bntConNet_Click with null
                                // arguments.
                                lblNet.SetText("联网,未登录");
                                SysPara.Net = true;
                                SysPara.LostNet = false;
                                bntConNet_Click(null, null);
                            }
                        }
                    }
                    else
                    {
                        // When a key is already held, going online needs no login, only the flags,
                        // label, data refresh and state reset.
                        SysPara.Net = true;
                        SysPara.LostNet = false;
                        lblNet.SetText("联网");
                        UpdateData();
                        oldNet = NetState.Normal;
                    }
                    return true;
                }
                else
                {
                    MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！", "", false);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Every exception, including a login failure rethrown after restoring the label,
                // is only logged and reported as false.
                Log.WriteLog(typeof(FrmMain), ex);
                return false;
            }
        }
        #endregion
        #region -------------------- 操作 --------------------



        /// <summary>
        /// Prints a pending-order slip for the given master and detail lines when a printer is
        /// named and pending-order printing is enabled. The finally block sets finish and closes
        /// the wait form on every path, including the two early returns inside the try.
        /// </summary>
        private void Print(pos_master master, List<pos_detail> saledetail)
        {
            try
            {
                string errMsg = string.Empty;
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    return;

                if (!SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                    return;
                bool result = false;
                // Only the Tiny trade with name-only rows uses PrintData; every other case uses
                // PrintDataBak, which takes one more null argument.
                if (SysPara.Trade == PosTrade.C_POS_Trade_Service_Tiny && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                    result = bizSale.PrintData(master, saledetail, null, vipInfo, null, null, ref errMsg, PrintType.PendingOrder, null, null, totalAmt, true, "");
                else
                    result = bizSale.PrintDataBak(master, saledetail, null, vipInfo, null, null, ref errMsg, PrintType.PendingOrder, null, null, null, totalAmt, true, "");
                // A failed print shows a message only when an error text came back; otherwise it
                // fails silently.
                if (!result)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// Toggles the pinyin panel and the keyboard together and clears the text box whichever way
        /// it goes.
        /// </summary>
        private void btnPYM_Click(object sender, EventArgs e)
        {
            if (pnlPYM.Visible)
            {
                this.pnlPYM.SetControlVisible(false);
                this.keyboardPYM1.SetControlVisible(false);
                this.keyboardPYM1.textBox1.SetText("");
            }
            else
            {
                this.pnlPYM.SetControlVisible(true);
                // The panel and the keyboard each take half of pnlItemDetail's height; a 600-pixel
                // detail area gives each 300 pixels.
                this.pnlPYM.SetHeight(pnlItemDetail.Height / 2);
                this.keyboardPYM1.SetControlVisible(true);
                this.keyboardPYM1.SetHeight(pnlItemDetail.Height / 2);

                // pnlPYM sits directly below the keyboard: its top is the detail area's top plus
                // the keyboard height, at the keyboard's X position.
                var top = pnlItemDetail.Location.Y + keyboardPYM1.Height;
                this.pnlPYM.SetLocation(keyboardPYM1.Location.X, top);
                this.keyboardPYM1.textBox1.SetText("");
                // Focus moves to the text box so that typing or scanning lands there straight
                // away.
                this.keyboardPYM1.textBox1.Focus();
            }
        }

        /// <summary>
        /// Adds an item that has no barcode. The CanSellNoCodeItem setting must be "1"; a price is
        /// then taken from the edit dialog and passed to SechItem with a fixed search key. Any
        /// dialog result other than Yes adds nothing.
        /// </summary>
        private void btnZoreCodeItem_Click(object sender, EventArgs e)
        {
            try
            {
                string zoreCode = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                if (zoreCode != "1")
                {
                    MessageBoxEx.Show(this, "不支持无码商品销售", "", false);
                    return;
                }
                decimal price;
                using (FrmItemEdit frmedit = new FrmItemEdit(OperType.dtRelax))
                {
                    frmedit.TopMost = true;
                    frmedit.StartPosition = FormStartPosition.Manual;
                    frmedit.StartPosition = FormStartPosition.CenterScreen;
                    if (frmedit.ShowDialog() != DialogResult.Yes)
                    {
                        return;
                    }
                    // The price is read inside the using block, before the dialog is disposed.
                    price = frmedit.Result;
                }
                SechItem(new Model.bi_itemparam() { sechkey = "000000" }, price);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Runs on every key in the pinyin box but acts only on Enter. With the IsPOSZKM setting at
        /// "1", an 18-character entry is checked as a discount code first. Accepted or refused
        /// codes end the handler; others fall through. Remaining input goes to quick payment when
        /// it has a pay-code shape, and otherwise to item search.
        /// </summary>
        private void TextPY_KeyDwon(object sender, KeyEventArgs e)
        {
            try
            {
                bool isDotPrice = false;
                // scanBarcode is cleared on every key and set again only once Enter reaches the
                // payment or search part below.
                scanBarcode = string.Empty;
                if (keyboardPYM1.textBox1.Text == "")
                    return;
                // isPYMAllNum records whether the text is digits only; it is updated on every key,
                // before the Enter check, and an empty box leaves it unchanged.
                if (Regex.IsMatch(keyboardPYM1.textBox1.Text, "^\\d+$"))
                {
                    isPYMAllNum = true;
                }
                else
                {
                    isPYMAllNum = false;
                }
                if (e.KeyCode == Keys.Enter)
                {
                    string GKM = BizSystem.GetValue(SysIds.IsPOSZKM, false);

                    if (GKM == "1")
                    {
                        // Characters 2 to 5 of the code are compared with the branch number, and
                        // characters 6 to 11 must match a two-digit year, a month from 01 to 12
                        // and a day from 01 to 31.
                        if (keyboardPYM1.textBox1.Text.Trim().Length == 18)
                        {
                            string branch = keyboardPYM1.textBox1.Text.Trim().Substring(2, 4);
                            string datestr = keyboardPYM1.textBox1.Text.Trim().Substring(6, 6);
                            FlowLog.Log(FlowLogEnum.KeyDown, "branch:" + branch + ",datetime:" + datestr);
                            string dateex = @"^\d{2}(0[1-9]|1[0-2])(0[1-9]|[12]\d|3[01])"; // "20200510    is 200510
                            // Codes from another branch, or with a date part that fails the
                            // pattern, skip discount handling and are searched as items below.
                            if (branch == SysPara.BranchNo && Regex.IsMatch(datestr, dateex))
                            {
                                try
                                {
                                    FlowLog.Log(FlowLogEnum.KeyDown_IF, "");
                                    BizResultPlus<zkmModel> dr = bizZKM.GetZKMInfo(keyboardPYM1.textBox1.Text.Trim());
                                    if (dr.bResult)
                                    {
                                        zkmModel zkm = dr.Single;
                                        if (zkm != null)
                                        {
                                            // Flag "0" adds the code through SechZKMItem, after
                                            // making sure that no cart line already carries the
                                            // same code barcode.
                                            if (zkm.clsbrand_flag == "0")
                                            {
                                                // 商品重复使用
                                                bool isUsed = false;
                                                // The duplicate check walks the UserItem controls on
                                                // the panel and compares each line's stored code
                                                // barcode with the trimmed input.
                                                foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                                                {
                                                    if (item.zkm != null && item.zkm.zk_barcode == keyboardPYM1.textBox1.Text.Trim())
                                                    {
                                                        FlowLog.Log(FlowLogEnum.zkmIsUsed, "");
                                                        isUsed = true;
                                                        break;
                                                    }
                                                }
                                                if (isUsed)
                                                {
                                                    FlowLog.Log(FlowLogEnum.zkmIsUsedMsg, "折扣码：" + keyboardPYM1.textBox1.Text + "已被使用");
                                                    MessageBoxEx.Show(this, "折扣码：" + keyboardPYM1.textBox1.Text + "已被使用", "", false);
                                                    keyboardPYM1.textBox1.Text = "";
                                                    return;
                                                }
                                                SechZKMItem(zkm);

                                                keyboardPYM1.textBox1.Text = "";
                                                return;
                                            }
                                            // Flag "1" applies a category code to the checked cart
                                            // line. The checks below refuse it, each with its own
                                            // message, when userId is set, when the line has
                                            // itemcs_flag "1", when its sale_amt is zero, or when
                                            // its zk_flag is not "1".
                                            if (zkm.clsbrand_flag == "1")
                                            {
                                                UserItem uitem = GetSaleDetailCheckedItem();
                                                if (uitem != null)
                                                {
                                                    FlowLog.Log(FlowLogEnum.IsMyOrder, "");
                                                    if (!string.IsNullOrWhiteSpace(userId))
                                                    {
                                                        FlowLog.Log(FlowLogEnum.IsMyOrderNot, "");
                                                        MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！", "", false);
                                                        return;
                                                    }

                                                    if (uitem.itemInfo.itemcs_flag == "1")
                                                    {
                                                        FlowLog.Log(FlowLogEnum.IsMyOrderNot401, "");
                                                        MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                                                        return;
                                                    }
                                                    if (uitem.sale_amt == 0)
                                                    {
                                                        FlowLog.Log(FlowLogEnum.IsMyOrderNotGift, "");
                                                        MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                                                        return;
                                                    }
                                                    if (uitem.itemInfo.zk_flag != "1")
                                                    {
                                                        FlowLog.Log(FlowLogEnum.IsMyOrderNot402, "");
                                                        MessageBoxEx.Show(this, "商品不允许折扣！", "", false);
                                                        return;
                                                    }


                                                    // Scan-amount lines, isEighteen lines and lines with
                                                    // master_id above zero take no discount code: the
                                                    // code is refused with a message.
                                                    if (uitem.IsScanAmt == true || uitem.isEighteen || uitem.itemInfo.master_id > 0)
                                                    {
                                                        FlowLog.Log(FlowLogEnum.IsMyOrderex, "");
                                                        MessageBoxEx.Show(this, "商品不允许折扣！", "", false);
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        // Only a quantity of exactly 1 can take the code; a
                                                        // line with quantity 2 gets the quantity message
                                                        // instead.
                                                        if (uitem.item_qty == 1m)
                                                        {
                                                            try
                                                            {
                                                                FlowLog.Log(FlowLogEnum.IsMyOrderNotex, "");
                                                                string itemClsNo = uitem.itemInfo.cls_no;
                                                                // The line's category number must start with the
                                                                // code's clsbrand_no; cls_no 010203 matches
                                                                // clsbrand_no 0102. On a mismatch no return is
                                                                // reached, so the text goes on to item search below.
                                                                if (itemClsNo.StartsWith(zkm.clsbrand_no))
                                                                {
                                                                    FlowLog.Log(FlowLogEnum.IsMyOrderNotexOK, "");
                                                                    // 商品重复使用
                                                                    bool isUsed = false;
                                                                    foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                                                                    {
                                                                        // The checked line itself is excluded by Order, so
                                                                        // scanning the same code again onto the same line is
                                                                        // not refused.
                                                                        if (item.zkm != null && item.Order != uitem.Order && item.zkm.zk_barcode == keyboardPYM1.textBox1.Text.Trim())
                                                                        {
                                                                            FlowLog.Log(FlowLogEnum.zkmIsUsed, "");
                                                                            isUsed = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (isUsed)
                                                                    {
                                                                        FlowLog.Log(FlowLogEnum.zkmIsUsedMsg, "折扣码：" + keyboardPYM1.textBox1.Text + "已被使用");
                                                                        MessageBoxEx.Show(this, "折扣码：" + keyboardPYM1.textBox1.Text + "已被使用", "", false);
                                                                        keyboardPYM1.textBox1.Text = "";
                                                                        return;
                                                                    }

                                                                    FlowLog.Log(FlowLogEnum.zkmCalc, "");
                                                                    // Calc applies the code to the checked line for the
                                                                    // current sheet, and StatisTotal then refreshes the
                                                                    // totals.
                                                                    bizZKM.Calc(this.sheetNo, uitem.Order, uitem, dr.Single);
                                                                    FlowLog.Log(FlowLogEnum.zkmCalcOK, "");
                                                                    StatisTotal();

                                                                    keyboardPYM1.textBox1.Text = "";
                                                                    return;
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                // A failure while applying the code is logged and
                                                                // shown, and the handler ends without searching.
                                                                Log.WriteLog(typeof(FrmMain), ex);
                                                                MessageBoxEx.Show(this, "折扣码计算失败：" + ex.Message, "", false);
                                                                return;
                                                            }
                                                        }
                                                        else if (uitem.item_qty != 1m)
                                                        {
                                                            MessageBoxEx.Show(this, "折扣码要求数量必须是1", "", false);
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBoxEx.Show(this, "类别折扣码，请先扫商品后，再扫折扣码！", "", false);
                                                    return;
                                                }
                                            }

                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A lookup failure is logged and shown and ends the handler,
                                    // so the text is not searched as an item.
                                    Log.WriteLog(typeof(FrmMain), ex);
                                    MessageBoxEx.Show(this, "折扣码处理失败：" + ex.Message, "", false);
                                    return;
                                }
                            }
                        }
                    }

                    string itemCls = string.Empty;
                    // With IsPYMOnlyCls on, the search is limited to the checked category button's
                    // Tag; with no button checked, itemCls stays empty.
                    if (SysPara.Instance.setupOpSet.IsPYMOnlyCls)
                    {
                        BtnState itemClstNode = GetCheckedItem();
                        if (itemClstNode != null)
                        {
                            itemCls = itemClstNode.Tag.ToStringEx(false);
                        }
                    }
                    Log.WriteDebug("拼音码键盘搜索" + keyboardPYM1.textBox1.Text);
                    scanBarcode = keyboardPYM1.textBox1.Text;
                    Stopwatch sw = new Stopwatch();
                    string payPop = BizSystem.GetValue(SysIds.PosJustVipCard);
                    string isScanPay = string.Empty;
                    // Which scan-pay switch is read, the local one or the regular one, depends on
                    // IsUseBwPayLocal.
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        isScanPay = BizLocalSystem.IsScanPay_Local;
                    else
                        isScanPay = BizLocalSystem.IsScanPay;
                    if ((isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500")) && scanBarcode.Length == 18 && (scanBarcode.StartsWith("1") || scanBarcode.StartsWith("2") || scanBarcode.StartsWith("5")))//支付宝和微信现在对应的付款方式是1、2、但是威支付微支付宝微信统称为 “5”
                    {
                        // Such a code is tried as an item first, and the handler stops only when
                        // isSearch is true after the search; otherwise the code goes on to be paid
                        // as a pay code.
                        if (((BizLocalSystem.ElebarCodeType.Equals("94") || BizLocalSystem.ElebarCodeType.Equals("98")) && (scanBarcode.StartsWith(BizLocalSystem.ScalageStart) || scanBarcode.StartsWith(BizLocalSystem.NumStart))))//是否扫描的是计价码或厂家前缀      
                        {
                            Stopwatch s = new Stopwatch();
                            s.Reset();
                            s.Start();
                            SechItem(new bi_itemparam()
                            {
                                sechkey = scanBarcode.Trim(),
                                PYMitemCls = itemCls,
                                IsPYMSeach = true
                            });
                            s.Stop();
                            Log.WriteDebug("运行时间:" + s.Elapsed.TotalMilliseconds);
                            if (this.isSearch)
                            {
                                keyboardPYM1.textBox1.SetText(string.Empty);
                                return;
                            }
                        }

                        // Practice mode blocks scan payment in both pay branches.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        // With PosJustVipCard at "1", a stored-value member shown and a member
                        // number on the label, scan payment is refused with the stored-value-only
                        // message.
                        if (payPop == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(Utils.ToStringEx(lblVipNo.Text, false)))
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款", "", false);
                            return;
                        }

                        // The box is cleared before paying, while scanBarcode still holds the
                        // scanned code.
                        keyboardPYM1.textBox1.SetText(string.Empty);
                        // 非设置扫描后，再自动支付也允许
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            // When a pay code was prepared beforehand and this scan matches it,
                            // the flag is cleared and SysPara.PayCodeCount drops by one, so each
                            // prepared code is counted once.
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), String.Format("Count:{0}", SysPara.PayCodeCount));
                        // Each quick scan payment is written to the operation log with the sheet
                        // number and the code before btnPay_Click starts the payment.
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.WeiPayBarcodeScanPay).ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = String.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        btnPay_Click(sender, e);
                    }
                    else if (isScanPay == "1" && scanBarcode.Length == 19 && (scanBarcode.StartsWith("62")))//扫描的银联的数值，62开头为银联支付码
                    {
                        // This 19-digit branch repeats the 18-digit checks except the item-first
                        // lookup, and its stored-value refusal does not also require a member
                        // number on lblVipNo.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        if (payPop == "1" && vipInfo != null && vipInfo.is_spare == "1")
                        {
                            MessageBoxEx.Show(this, "前台刷卡仅支持储值卡付款", "", false);
                            return;
                        }
                        keyboardPYM1.textBox1.SetText(string.Empty);
                        // 非设置扫描后，再自动支付也允许
                        if (isPayCode && scanBarcode == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount.ToString());
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.WeiPayBarcodeScanPay).ToStringEx(),
                            sheet_no = sheetNo,
                            oper_txt = String.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });
                        btnPay_Click(sender, e);
                    }
                    else
                    {
                        sw.Reset();
                        sw.Start();
                        // Any other input is searched as an item using the box text as typed, not
                        // trimmed, and the search time is logged.
                        SechItem(new bi_itemparam()
                        {
                            sechkey = keyboardPYM1.textBox1.Text,
                            PYMitemCls = itemCls,
                            IsPYMSeach = true
                        });
                        sw.Stop();
                        Log.WriteDebug("运行时间:" + sw.Elapsed.TotalMilliseconds);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        private void ntfMenu_Click(object sender, EventArgs e)
        {
            // The tray menu click is routed to the same window-switch handler as the Ctrl+Home
            // key.
            picChangeWin_Click(sender, e);
        }

        private void gkh_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl together with Home switches the window, and the event arguments passed on
            // are null.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Home)
                picChangeWin_Click(sender, null);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The about dialog is shown modally and disposed when it closes.
            using (FrmAbout about = new FrmAbout())
            {
                about.StartPosition = FormStartPosition.CenterScreen;
                about.ShowDialog();
            }
        }

        //在表单显示完成后执行
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // This setting is static, so it turns off cross-thread checks for every control, not
            // only this form, before data loading starts.
            Control.CheckForIllegalCrossThreadCalls = false;
            int leftWidthPer = 0;
            // Left column width as a percentage: when Main_LeftWidth is 0 or less, panel3's share
            // of the screen width is used with 1 added, so panel3 at 480 pixels on a 1920-pixel
            // screen gives 25 + 1 = 26.
            if (SysPara.Instance.setupOpSet.Main_LeftWidth <= 0)
                leftWidthPer = Utils.ToIntEx(panel3.Width.ToDecimal() / Screen.PrimaryScreen.Bounds.Width.ToDecimal() * 100) + 1;
            else
                leftWidthPer = SysPara.Instance.setupOpSet.Main_LeftWidth;
            // The percentage becomes pixels of this form's width; 25 percent of a 1600-pixel form
            // is 400 pixels for panel3 and the sale detail.
            int leftWidth = Utils.ToIntEx(leftWidthPer / new decimal(100) * this.Width);

            panel3.SetWidth(leftWidth);
            pnlSaleDetail.SetWidth(leftWidth);//设置消费明细的宽度的位置

            // The two info panels each take half of panel3's new width, so a 400-pixel panel3
            // gives 200 pixels each.
            leftWidth = (panel3.Width / 2m).ToIntEx();
            pnlinfo1.SetWidth(leftWidth);//设置 pnlinfo1 的宽度的宽度，以上五行，是在让pnl刚好覆盖PANEL3
            pnlinfo2.SetWidth(leftWidth);

            // panel6 gets whatever width panel7 leaves after panels 5, 8 and 9, and the barcode
            // box is 4 pixels narrower than panel6.
            panel6.SetWidth(panel7.Width - panel5.Width - panel8.Width - panel9.Width);
            txtBarcode.SetWidth(panel6.Width - 4);//显示新增的行数据，金额汇总，等待输入操作

            // The AI panel and its keyboard each take half of the item detail height, in the same
            // way as the pinyin pair.
            pnlAIItemDetail.Height = pnlItemDetail.Height / 2;
            AIKeyBoard.SetHeight(pnlItemDetail.Height / 2);

            // InitializeData runs only after all of these sizes have been set.
            InitializeData();
        }
        #endregion
        #region -------------------- 刷新界面 --------------------

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Besides the base form cleanup, only the components container is disposed here, and
            // only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
