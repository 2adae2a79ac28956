/*
 * Handles the self-checkout form's touch buttons and keys: marking selected sale lines as gifts or
 * restoring their price, changing a line's quantity, entering a member card, deleting lines, using
 * a voucher and opening the "more" menu. Line edits write straight into dgvSaleDetail cells, and
 * the gift handler then calls StatisTotal to recompute the totals. Most handlers that open a modal
 * dialog stop tmrBack first and restart it in a finally block, and they set isListen to false
 * while the dialog is shown. Actions that need a permission call AuthOper.Authorized with a code
 * ("AE", "BL", "BM") before doing anything. Member entry stores vipInfo, vipNo, vipType and
 * isIntegral on a background task and reprices the grid on the UI thread.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        #region 赠送
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                // The first selected row only acts as a guard that some goods row is selected; the
                // loop below then processes every selected row that holds a bi_item.
                var objitem = dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value as bi_item;
                if (objitem == null)
                {
                    MessageBoxEx.Show(this, "没有选择行");
                    return;
                }
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    if (row.Cells["bi_item"].Value as bi_item == null) continue;

                    if (row.Selected)
                    {
                            // Rows without an item name are skipped without any change.
                            if (!string.IsNullOrWhiteSpace(row.Cells["item_name"].Value.ToStringEx()))
                            {
                                bi_item temp = (bi_item)row.Cells["bi_item"].Value;

                                // Authorization is asked inside the loop, so it happens once per
                                // selected row; a refusal returns at once, leaving rows handled
                                // earlier already changed and skipping StatisTotal.
                                bool authorized = AuthOper.Authorized("AE", "", "");
                                if (!authorized)
                                {
                                    return;
                                }
                                // The shown price string is compared with a formatted zero: a line
                                // that does not display as zero is turned into a gift, and a line
                                // that already shows zero goes to the cancel-gift branch.
                                if (row.Cells["sale_price"].Value.ToStringEx() != BizCommon.FormatPrice(0).ToStringEx())
                                {
                                    // Lines whose itemcs_flag is "1" are refused as gifts; the
                                    // handler stops at this row.
                                    if (temp.itemcs_flag == "1")
                                    {
                                        MessageBoxEx.Show(this, "零售特价打包不允许赠送！");
                                        return;
                                    }
                                    // The "[赠送]" prefix on name and memo marks the gift line, and
                                    // the cancel branch strips it again from the memo.
                                    row.Cells["item_name"].Value = "[赠送]" + temp.item_name;
                                    row.Cells["memo"].Value = "[赠送]" + temp.sale_memo;
                                    row.Cells["sale_price"].Value = BizCommon.FormatPrice(0);
                                    row.Cells["sale_amt"].Value = BizCommon.FormatPrice(0);
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = ((int)LogType.CancelChangeOther).ToStringEx(),
                                        sheet_no = sheetNo,
                                        item_id = temp.item_id,
                                        oper_txt = "赠送商品，条码为：" + row.Cells["barcode"].Value?.ToString()
                                    });
                                    // Promotion type and discount text are cleared because a
                                    // zero-priced gift no longer carries a promotion; SpecSheet is
                                    // kept for items with haveSpec set.
                                    row.Cells["discount_info"].Value = "";
                                    row.Cells["SpecType"].Value = "";
                                    if (!temp.haveSpec)
                                    {
                                        row.Cells["SpecSheet"].Value = "";
                                    }
                                    DJVideo.SendVideoMsg(LogType.CancelChangeOther, "赠送商品,货号:" + temp.item_subno);
                                }
                                else
                                {
                                    // Saying No leaves the line unchanged as a gift.
                                    DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1, false);
                                    if (dr == DialogResult.Yes)
                                    {
                                        row.Cells["item_name"].Value = temp.item_name;
                                        if (row.Cells["memo"].Value.ToStringEx().Contains("[赠送]"))
                                            row.Cells["memo"].Value = row.Cells["memo"].Value.ToStringEx().Replace("[赠送]", "");
                                        // Items with item_flag "03" skip the price engine and get
                                        // back sale_prc times the bi_item's own item_qty rather
                                        // than the grid quantity.
                                        if (temp.item_flag != "03")
                                        {
                                            SalePriceRet retinfo = null;
                                            // decRow holds the grid quantity and retQty ends up
                                            // holding the line amount, despite its comment.
                                            decimal decRow = 0;//计算前数量
                                            decimal retQty=0;//计算后数量
                                            var IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                                            // The price is looked up for the quantity from
                                            // GetMSQty with the current member type, integral flag
                                            // and member info, so a member keeps member pricing
                                            // after the gift is cancelled.
                                            decimal thisqty = GetMSQty(temp);
                                            retinfo = BizPrice.GetSalePrice(temp, temp.unit_type, vipType, isIntegral, thisqty, vipInfo, 0);
                                            //设置循环打包促销信息
                                            if (retinfo.Limit_Type == 1 && retinfo.Limit_Qty > 0 && !temp.haveSpec)
                                            {
                                                retinfo.Price = temp.sale_prc;
                                                if (row.Cells["unit_type"].Value.ToStringEx() == "B")
                                                {
                                                    retinfo.Price = temp.sale_prc * temp.unit_factor;
                                                }
                                                retinfo.SaleType = "";
                                                retinfo.SaleSheet_no = "";
                                            }
                                            row.Cells["SpecType"].Value = retinfo.SaleType;
                                            row.Cells["SpecSheet"].Value = retinfo.SaleSheet_no;
                                            row.Cells["discount_info"].Value = BizCommon.GetSpectype(retinfo.SaleType);
                                            decRow = row.Cells["item_qty"].Value.ToDecimal();
                                            // For itemcs_flag "1" the price already is the line
                                            // amount; otherwise amount = price × grid quantity,
                                            // e.g. 3.20 × 2.5 = 8.00.
                                            if (temp.itemcs_flag == "1")
                                                retQty = retinfo.Price.Value;
                                            else
                                                retQty = retinfo.Price.Value * decRow;
                                            // In rounding mode "2" the amount is replaced by
                                            // GetPosdecimal's result and the dropped part is kept
                                            // in round_amt; if 8.04 were returned as 8.00,
                                            // round_amt would be 0.04. When nothing is dropped,
                                            // round_amt is left as it was.
                                            if (IsMoneyRudPriceAmt == "2")
                                            {
                                                decimal dd = BizPrice.GetPosdecimal(retQty);
                                                if (dd != retQty)
                                                {
                                                    row.Cells["round_amt"].Value = retQty - dd;
                                                }
                                                retQty = dd;
                                            }
                                            // The purchase price is compared with the whole line
                                            // amount, not the unit price.
                                            if (temp.in_prc > retQty)
                                            {
                                                string lessinPrice = BizSystem.GetValue("lessinPrice");
                                                // An empty or "0" lessinPrice forbids selling below
                                                // cost: the line falls back to sale_prc × thisqty
                                                // with a message. Any other setting only asks the
                                                // cashier in rounding mode "2", and in other modes
                                                // the lower amount is kept silently.
                                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                                {
                                                    MessageBoxEx.Show("不能低于进价");
                                                    retinfo.Price = temp.sale_prc;
                                                    retQty = temp.sale_prc * thisqty;
                                                }
                                                else if (IsMoneyRudPriceAmt == "2")
                                                {
                                                    DialogResult dialogResult = MessageBoxEx.Show(this, "低于进价销售,是否继续?",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button1, false);
                                                    if (dialogResult == DialogResult.No)
                                                    {
                                                        retinfo.Price = temp.sale_prc;
                                                        retQty = temp.sale_prc * thisqty;
                                                    }
                                                }
                                            }
                                            // The unit price is written with a fixed "0.00" format
                                            // while the amount goes through FormatPrice.
                                            row.Cells["sale_price"].Value = retinfo.Price.Value.ToString("0.00");
                                            row.Cells["sale_amt"].Value = BizCommon.FormatPrice(retQty);
                                        }
                                        else
                                        {
                                            row.Cells["sale_price"].Value = temp.sale_prc.ToString("0.00");
                                            row.Cells["sale_amt"].Value = BizCommon.FormatPrice(temp.item_qty * temp.sale_prc);
                                        }
                                        // An operator id left by the authorization is recorded on
                                        // this line and then cleared, so it is used only once.
                                        if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                                        {
                                            row.Cells["power_id"].Value = AuthOper.AuthOperId;
                                            AuthOper.AuthOperId = string.Empty;
                                        }
                                        BizLog.AddLog(new pos_log()
                                        {
                                            oper_type = ((int)LogType.CancelChangeOther).ToStringEx(),
                                            sheet_no = sheetNo,
                                            item_id = temp.item_id,
                                            oper_txt = "取消赠送，条码为：" + row.Cells["barcode"].Value?.ToString()
                                        });

                                        DJVideo.SendVideoMsg(LogType.CancelChangeOther, "取消赠送,货号:" + temp.item_subno);
                                    }
                                }
                            }
                       
                    }
                }
                // Totals are recomputed once after all selected rows are handled, even if none
                // changed.
                StatisTotal(false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }



        #endregion 赠送

        #region 数量修改
        // 商品数量+
        private void bntQty_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // tmrBack is stopped while the quantity dialog is open; the outer finally
                    // restarts it on every path, including the early returns.
                    tmrBack.Stop();
                    if (dgvSaleDetail.CurrentCell == null)
                    {
                        MessageBoxEx.Show(this, "没有选择行");
                        return;
                    }
                    var objitem = dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value as bi_item;
                    // As in the gift handler, only rows carrying a bi_item can have their quantity
                    // changed.
                    if (objitem == null)
                    {
                        MessageBoxEx.Show(this, "没有选择行");
                        return;
                    }

                    bool authorized = AuthOper.Authorized("BL", "", "");
                    if (!authorized)
                    {
                        return;
                    }
                    using (FrmNumInputItem inputItem = new FrmNumInputItem(OperType.qtybg, ""))
                    {
                        isListen = false;
                        inputItem.TopMost = true;
                        inputItem.StartPosition = FormStartPosition.CenterScreen;
                        if (inputItem.ShowDialog() == DialogResult.Yes)
                        {
                            // Only values above zero are accepted; anything else shows an input
                            // error.
                            decimal decRel = inputItem.Result.TryDecimal();
                            if (decRel > 0)
                            {
                                // The cap is strict, so exactly 100000 is allowed and 100000.01 is
                                // refused.
                                if (decRel > 100000)
                                {
                                    MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                                    return;
                                }
                                // QtyAddSub applies the new quantity to the selected line.
                                QtyAddSub(decRel);
                            }
                            else
                                MessageBoxEx.Show(this, "数量输入错误!");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainSelfCash), ex);
                }
            }
            finally
            {
                tmrBack.Start();
            }
        }
        #endregion

        private void pnlBarCodeKey_Click(object sender, EventArgs e)
        {
            BarCodeKey();
        }

        private void pnlBack_Click(object sender, EventArgs e)
        {
            tmrBack.Stop();
            // The timer is stopped before the form closes.
            Close();
        }
        /// <summary>
        /// 辅助定时
        /// </summary>
        /// <param name="sender">辅助定时</param>
        /// <param name="e">辅助定时</param>
        private void tmrFocus_Tick(object sender, EventArgs e)
        {
            // Runs on every tick, pulling focus back to txtBarcode so typed or scanned input keeps
            // going to the barcode box.
            txtBarcode.Focus();
        }

        /// <summary>
        /// 时间
        /// </summary>
        /// <param name="sender">时间</param>
        /// <param name="e">时间</param>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Shows the current local time in 24-hour form, e.g. 2024-05-01 14:03:09 style.
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender">清空</param>
        /// <param name="e">清空</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the whole current sale through ResetSale.
            ResetSale();
        }

        /// <summary>
        /// 输入条码
        /// </summary>
        /// <param name="sender">输入条码</param>
        /// <param name="e">输入条码</param>
        private void btnBarcode_Click(object sender, EventArgs e)
        {
            // Same action as pnlBarCodeKey_Click.
            BarCodeKey();
        }

        #region 会员
        // 输入卡号
        private void btnVip_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    tmrBack.Stop();
                    // A member can only be entered while a shift number is set in SysPara.DealNo.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，请联系管理员进行当班！", false);
                        return;
                    }
                    // The current member is passed in, so the dialog can offer cancelling that
                    // member; isCancelVip is reset first so an old value is not reused.
                    using (FrmNumInputVIP inputvip = new FrmNumInputVIP(this.vipInfo, null))
                    {
                        isListen = false;
                        isCancelVip = false;
                        inputvip.StartPosition = FormStartPosition.CenterScreen;
                        if (inputvip.ShowDialog() == DialogResult.OK)
                        {
                            isCancelVip = inputvip.isCancelVip;
                            if (isCancelVip)
                                CancelVipInfo();
                            else
                            {
                                if (inputvip.objVipInfo != null)
                                {
                                    #region 密码验证
                                    string IsInputVIPPwd = BizSystem.GetValue("IsInputVIPPwd");
                                    // A password is asked only when IsInputVIPPwd is "1" and the
                                    // card has a password; a card with zero balance skips it
                                    // unless SpareZeroIsInputPwd is set.
                                    if (IsInputVIPPwd == "1" && !string.IsNullOrWhiteSpace(inputvip.objVipInfo.vip_pass))
                                    {
                                        if (inputvip.objVipInfo.spare_amt == 0 && !setupSet.setupOpSet.SpareZeroIsInputPwd)
                                        {
                                            //不处理
                                        }
                                        else
                                        {
                                            // The using statement has no braces, so it covers only
                                            // the following if; a wrong or cancelled password
                                            // shows the main form again and drops the member.
                                            using (FrmVipPwd form = new FrmVipPwd(inputvip.objVipInfo.vip_pass))
                                            if (DialogResult.OK != form.ShowDialog())
                                            {
                                                this.Show();
                                                return;
                                            }
                                        }
                                    }
                                    #endregion 密码验证
                                    // Validity and status are checked only after the password
                                    // step; status must be exactly "01".
                                    if (!inputvip.objVipInfo.Is_Datevalid)
                                    {
                                        MessageBoxEx.Show(this, "会员已经过期不允许使用");
                                        return;
                                    }
                                    else if (inputvip.objVipInfo.vip_status != "01")
                                    {
                                        MessageBoxEx.Show(this, "会员已经被停用，无法使用");
                                        return;
                                    }
                                    var punishMsg = BizSystem.GetValue("IsVipIntDateMsg");
                                    // The low-balance notice is only a warning; the member is
                                    // still applied.
                                    if (punishMsg == "1" && inputvip.objVipInfo.is_spare == "1" && inputvip.objVipInfo.spare_amt == 0)
                                    {
                                        MessageBoxEx.Show("此卡余额不足，请及时充值!");
                                    }
                                    // The log type is the literal 5 here, while frm_GetVipNo logs
                                    // with LogType.vipinfo.
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = 5.ToStringEx(),
                                        oper_txt = $"会员编号：{inputvip.objVipInfo.vip_no}，姓名：{inputvip.objVipInfo.vip_name}",
                                    });
                                    DJVideo.SendVideoMsg(LogType.vipinfo, "会员编号：" + inputvip.objVipInfo.vip_no + "，姓名：" + inputvip.objVipInfo.vip_name);
                                    // Applying the member reprices the sale in frm_GetVipNo.
                                    frm_GetVipNo(inputvip.objVipInfo);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblMsg.Text = ex.Message;
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
            finally
            {
                tmrBack.Start();
            }
        }
        /// <summary>
        /// Sets the welcome text on the UI thread, then starts a task that stores the member fields
        /// and logs, while the wait dialog blocks the UI thread. The repricing must run through
        /// dgvSaleDetail.Invoke because it touches the grid; this works while the modal dialog is
        /// open because ShowDialog keeps pumping messages.
        /// </summary>
        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                // The wait form is created before the task starts so that it exists by the time
                // the task runs.
                frmwait = new FrmWait("正在统计价格,请销后。。。");
                lblVip.Text = string.Format("欢迎您，{0}", vipInfo.vip_name);
                new Task(() =>
                {
                    this.vipInfo = vipInfo;
                    if (vipInfo != null)
                    {
                        // The member fields must be set before repricing, because the repricing
                        // reads them.
                        isIntegral = vipInfo.is_integral == "1" ? true : false;
                        this.vipNo = vipInfo.vip_no;
                        vipType = vipInfo.viptype_no;
                        dgvSaleDetail.Invoke(new ThreadStart(() =>
                        {
                            // The repricing method depends on whether limited-price promotions
                            // exist.
                            if (BizPrice.GetIsExistLimitPrc())
                                NewSetPricePrc();
                            else
                                SetPricePrc();
                        }));
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.vipinfo).ToStringEx(),
                            sheet_no = this.sheetNo,
                            oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt + "",
                        });
                        // The member's details are sent to the customer display after the grid is
                        // repriced.
                        Pub.ShowDisplay.ShowDisVipInfo(vipInfo);
                    }
                })
                .Start();

                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash),ex);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender">删除</param>
        /// <param name="e">删除</param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The button and the Delete key both go through Del_Click.
            Del_Click();
        }

        private void FrmMainSelfCash_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete://删除商品
                        Del_Click();
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // Key errors are only logged so that a failing key handler does not break the
                // form.
                Log.Error("窗体键盘事件出错。", ex);
            }
        }
        #endregion

        #region 抵用券
        /// <summary>
        /// 抵用券
        /// </summary>
        /// <param name="sender">抵用券</param>
        /// <param name="e">抵用券</param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                tmrBack.Stop();
                  // A voucher needs at least one goods line in the current sale.
                  if (!isSale())
                    {
                        MessageBoxEx.Show(this, "请先销售再使用抵用券！");
                        return;
                    }
                    using (FrmNumInputToken inputToken = new FrmNumInputToken(OperType.ticketnm, ""))
                    {
                        isListen = false;
                        inputToken.TopMost = true;
                        string inputTokenNobyBarcord = string.Empty;
                        inputToken.StartPosition = FormStartPosition.CenterScreen;
                        if (inputToken.ShowDialog() == DialogResult.Yes)
                        {
                        // The entered code is looked up by TokenQuery, which is expected to fill
                        // tokenNo and tokenValue.
                        inputTokenNobyBarcord = inputToken.Result;
                        TokenQuery(inputTokenNobyBarcord);

                    }
                        // This check runs whether or not the dialog returned Yes, so a voucher
                        // already held in tokenNo with a positive tokenValue also opens payment.
                        if (!string.IsNullOrWhiteSpace(tokenNo) && tokenValue > 0)
                        {
                            // Payment is opened straight away with null sender and args.
                            btnPay_Click(null, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainSelfCash), ex);
                }
            }
            finally
            {
                tmrBack.Start();
            }
        }
        #endregion

        #region 更多
        private void btnMore_Click(object sender, EventArgs e)
        {


            try
            {
                try
                {
                    tmrBack.Stop();
                    // The "more" menu needs the "BM" permission.
                    bool authorized = AuthOper.Authorized("BM", "", "");
                    if (!authorized)
                    {
                        return;
                    }

                    // The chosen child form starts as None and is only read after the menu closes
                    // with OK.
                    FrmMore.ChildrenFrm childfrm = FrmMore.ChildrenFrm.None;
                    using (FrmMore moreFrm = new FrmMore())
                    {
                        isListen = false;
                        moreFrm.TopMost = true;
                        moreFrm.StartPosition = FormStartPosition.CenterScreen;
                        if (moreFrm.ShowDialog() == DialogResult.OK)
                        {
                            childfrm = moreFrm.childrenfrm;
                            // ShowMoreFrm runs inside the using block, before moreFrm is disposed.
                            ShowMoreFrm(childfrm);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainSelfCash),ex);
                }
            }
            finally
            {
                // The timer is restarted after the menu and any child form it opened have
                // returned.
                tmrBack.Start();
            }
        }
        #endregion
    }
}
