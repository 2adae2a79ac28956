/*
 * Changes the selling price of lines in the sale grid (dgvSaleDetail) to the entered price. When
 * the batch price-change setting is on and the trade state is TRADE_LOGIN, every selected row is
 * checked and changed; otherwise only the grid's current row is. Both paths run the same steps in
 * the same order: row checks, "A9" authorization, a discount-rate authorization unless the caller
 * passes authA9Passed, a weighed-item setting check, then either the "AE" authorization for a zero
 * price or the cost, minimum-price and return checks. Then come rounding, writing the row cells,
 * the log entry and the customer display message. It reads form state (userId, sheetNo, sellWay,
 * isNoPayRet) and consumes the shared AuthOper.AuthOperId, and it refreshes totals through
 * StatisTotal only when a change is applied.
 */
using ZXing;
using System;
using System.Linq;
using System.Data;
using MILELOR.Utility;
using System.Drawing.Text;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using WindowsInput.Native;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using System.Xml.Serialization;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
namespace MILELOR.Cloud.POS
{
    /// <summary>
	/// 主界面
	/// </summary>
	public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 改价
        /// </summary>
        private void ChgPrice(decimal price, bool isChgPrc = false, bool authA9Passed = false)
        {
            // Holds the cost price of the item being checked and starts at 0, so for a unit_type
            // other than "A" or "B" no cost is looked up for it here.
            decimal InPrice = 0;
            // Any exception in either path is written to the log and swallowed, and StatisTotal is
            // then skipped. Cells written before the exception keep their new values.
            try
            {
                //品牌促销批量改价
                if (SysPara.Instance.setupOpSet.IsBatChangePri && SysPara.Trade == PosTrade.TRADE_LOGIN)
                {
                    // Batch mode needs at least one selected row; with none, the else branch shows
                    // the no-row message and nothing changes.
                    if (dgvSaleDetail.SelectedRows?.Count > 0)
                    {
                        // A non-blank userId refuses the whole batch before any row is checked,
                        // the same rule the single-row path applies.
                        if (!string.IsNullOrWhiteSpace(userId))
                        {
                            MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！");
                            return;
                        }
                        // Collects each selected row's grid index, its bi_item and its current
                        // sale amount. Every later batch step, including authorization, the price
                        // checks and the cell writes, works from this list.
                        List<KeyBroadMoreItemChgPri> lsInPri = new List<KeyBroadMoreItemChgPri>();
                        lsInPri.Clear();

                        string errmsg = string.Empty;
                        bool hasError = false;
                        // Checks run row by row in a fixed order: missing item, discount code,
                        // itemcs_flag "1", zero sale amount, then chgprc_flag "0". The first
                        // failing row stops the loop, and since no cell is written until all
                        // checks pass, a failure leaves every row unchanged.
                        foreach (DataGridViewRow item in dgvSaleDetail.SelectedRows)
                        {
                            bi_item itemInfoTemp = (bi_item)item.Cells["bi_item"].Value;
                            if (itemInfoTemp == null)
                            {
                                errmsg = "没有选择行";
                                hasError = true;
                                break;
                            }
                            // A non-blank zk_barcode means a discount code is already applied to
                            // the row, which blocks the change.
                            var zkbarcode = Utils.ToStringEx(item.Cells["zk_barcode"].Value);
                            if (Utils.ToStringEx(zkbarcode, true) != "")
                            {
                                errmsg = "已使用折扣码【" + zkbarcode + "】的商品不能改价";
                                hasError = true;
                                break;
                            }
                            if (itemInfoTemp.itemcs_flag == "1")
                            {
                                errmsg = "特价打包促销商品不允许改价！";
                                hasError = true;
                                break;
                            }
                            // A row whose sale amount is 0 is treated as a gift line and cannot be
                            // repriced.
                            if (Utils.ToDecimal(item.Cells["sale_amt"].Value) == 0)
                            {
                                errmsg = "赠送商品不允许改价！";
                                hasError = true;
                                break;
                            }
                            // chgprc_flag "0" forbids a new price but still lets the price be set
                            // to 0, which goes on to the gift path further down.
                            if (itemInfoTemp.chgprc_flag == "0" && price != 0)
                            {
                                errmsg = "商品档案设置此商品不允许改价！";
                                hasError = true;
                                break;
                            }
                            lsInPri.Add(new KeyBroadMoreItemChgPri { RowIndex = item.Index, Item = itemInfoTemp, sale_amt = Utils.ToDecimal(item.Cells["sale_amt"].Value) });
                        }
                        // Each failure in the loop above sets a non-empty message together with
                        // hasError, so the user always sees why the batch was refused before
                        // returning.
                        if (hasError)
                        {
                            errmsg = string.IsNullOrEmpty(errmsg) ? "" : errmsg.Trim();
                            if (errmsg != "")
                                MessageBoxEx.Show(this, errmsg);
                            return;
                        }
                        // First authorization for role "A9", covering every item id in the batch
                        // on the current sheet. A refusal returns without a message from this
                        // method.
                        var r = AuthOper.Authorized("A9", lsInPri.Select(p => Utils.ToStringEx(p.Item.item_id)).ToList(), sheetNo);
                        if (!r)
                        {
                            return;
                        }

                        // A true authA9Passed lets the caller skip the discount-rate authorization
                        // below; the "A9" check above still runs.
                        if (!authA9Passed)
                        {
                            //买赠商品不走上级授权,也不需要折扣额
                            List<KeyBroadMoreItemChgPri> ls = lsInPri.FindAll(p => p.sale_amt != 0);
                            if (ls?.Count > 0)
                            {
                                List<MoreItemChgPri> lsPower = new List<MoreItemChgPri>();
                                lsPower.Clear();
                                foreach (KeyBroadMoreItemChgPri item in ls)
                                {
                                    // The base price is big_saleprc for unit_type "B" and sale_prc
                                    // otherwise. The rate is the new price as a percentage of it,
                                    // for example 8 over 10 gives 80.
                                    decimal tempPrice = item.Item.unit_type == "B" ? item.Item.big_saleprc : item.Item.sale_prc;
                                    decimal itemdisRate = (price / tempPrice) * 100;
                                    lsPower.Add(new MoreItemChgPri { roleTag = "A9", disRate = itemdisRate, sheet_no = sheetNo, item_id = Utils.ToStringEx(item.Item.item_id) });
                                }
                                // All rows' rates go into one authorization call, so a single
                                // refusal cancels the whole batch.
                                var rSinglePro = AuthOper.Authorized(lsPower);
                                if (!rSinglePro)
                                {
                                    return;
                                }
                            }
                        }
                        //称重品控制修改价格
                        if (lsInPri.Find(p => p.Item.item_flag == "01") != null)
                        {
                            string eleNum = BizSystem.GetValue(SysIds.elenumChangePrice);
                            if (eleNum == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价");
                                return;
                            }
                        }
                        // A price of 0 needs the extra "AE" authorization and then marks each
                        // selected row's memo as a gift. It skips the cost, minimum-price and
                        // return checks entirely.
                        if (price == 0)
                        {
                            var ra = AuthOper.Authorized("AE", lsInPri.Select(p => Utils.ToStringEx(p.Item.item_id)).ToList(), sheetNo);
                            if (!ra)
                            {
                                return;
                            }
                            // Walks the grid's SelectedRows rather than lsInPri; these are the
                            // same rows, because lsInPri was built from that selection.
                            foreach (DataGridViewRow dr in dgvSaleDetail.SelectedRows)
                            {
                                dr.Cells["memo"].Value = "赠送";
                            }
                        }
                        else
                        {
                            // The memo is cleared before the price checks run, so it stays cleared
                            // even if a check below then cancels the change.
                            foreach (DataGridViewRow dr in dgvSaleDetail.SelectedRows)
                            {
                                dr.Cells["memo"].Value = "";
                            }
                            //低于进价销售 0不允许:1允许;2提示
                            string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                            errmsg = string.Empty;
                            string msg2 = string.Empty;
                            hasError = false;
                            // For each row, the cost is fetched with BizPrice.GetInPrice and
                            // passed through GetInPriceOfBranch with the unit type. Unit "A" uses
                            // in_prc and unit "B" uses big_inprc.
                            foreach (var itemTemp in lsInPri)
                            {
                                ItemPrice priceInfo = BizPrice.GetInPrice(itemTemp.Item.item_id);
                                if (itemTemp.Item.unit_type == "A")
                                {
                                    InPrice = BizCommon.GetInPriceOfBranch("A", itemTemp.Item.item_id, priceInfo.in_prc);
                                }
                                else if (itemTemp.Item.unit_type == "B")
                                {
                                    InPrice = BizCommon.GetInPriceOfBranch("B", itemTemp.Item.item_id, priceInfo.big_inprc);
                                }
                                //判断是不是低于进价销售
                                if (price < InPrice)
                                {
                                    // With the refuse setting, the first below-cost row ends the
                                    // loop with a hard error.
                                    if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                    {
                                        errmsg = "不能低于进价";
                                        hasError = true;
                                        break;
                                    }
                                    else if (lessinPrice == "1")
                                    {

                                    }
                                    else if (lessinPrice == "2")
                                    {
                                        // The confirmation is shown only after the loop, and the
                                        // remaining rows still go through the minimum-price and
                                        // return checks.
                                        msg2 = "低于进价销售,是否继续?";
                                        hasError = true;
                                    }
                                }
                                //判断是否低于最低售价
                                decimal lowSalePrice = 0;
                                // For unit "B", the per-unit minimum is scaled by unit_factor, for
                                // example 2.50 × 12 = 30.00. A minimum of 0 turns this check off.
                                if (itemTemp.Item.unit_type == "A")
                                    lowSalePrice = itemTemp.Item.lowsale_prc;
                                else if (itemTemp.Item.unit_type == "B")
                                    lowSalePrice = itemTemp.Item.lowsale_prc * itemTemp.Item.unit_factor;
                                // This error is reached even after a below-cost prompt was queued,
                                // and because errmsg wins below, the user gets the hard error
                                // instead of the prompt.
                                if (price < lowSalePrice && lowSalePrice > 0)
                                {
                                    errmsg = "不能低于最低售价";
                                    hasError = true;
                                    break;
                                }
                                //按单退改价不能大于原价
                                if (this.sellWay == SellWay.OnRetrunTag && this.isNoPayRet == true)
                                {
                                    // Magnitudes are compared so that negative return prices are
                                    // measured against the original sale_prc. For example, a price
                                    // of -12 against a sale_prc of 10 is refused.
                                    if (Math.Abs(price) > Math.Abs(itemTemp.Item.sale_prc))
                                    {
                                        errmsg = "按单退货价格不能大于原销售价格！";
                                        hasError = true;
                                        break;
                                    }
                                }
                            }
                            // Any hard error in errmsg is shown and ends the method. Otherwise the
                            // queued below-cost question is asked once for the whole batch, and
                            // Yes carries on.
                            if (hasError)
                            {
                                //弹出提示选择框
                                errmsg = string.IsNullOrEmpty(errmsg) ? "" : errmsg.Trim();
                                if (errmsg != "")
                                {
                                    MessageBoxEx.Show(this, errmsg);
                                    return;
                                }
                                msg2 = string.IsNullOrEmpty(msg2) ? "" : msg2.Trim();
                                if (msg2 != "")
                                {
                                    DialogResult dr = MessageBoxEx.Show(this, msg2, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (dr == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        //金额计算取整方式
                        string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                        var moneyround = BizSystem.GetValue(SysIds.moneyround);
                        var IsDou = BizSystem.GetValue(SysIds.eleIsDouPrice);
                        // The entered price is cut to two decimals through the amount formatter
                        // before any rounding mode applies; inputPrice keeps this value for every
                        // row.
                        price = Utils.ToDecimal(Utils.ToStringAmtEx(price, 2));
                        decimal inputPrice = price;
                        string authOperId = AuthOper.AuthOperId;
                        // Each row starts from the same entered price, so per-price rounding and
                        // round_amt are worked out for every row.
                        foreach (KeyBroadMoreItemChgPri item in lsInPri)
                        {
                            price = inputPrice;
                            //单价取整
                            if (IsMoneyRudPriceAmt == "1" || IsMoneyRudPriceAmt == "11")
                            {
                                // Modes "1" and "11" round the unit price with GetPosdecimal and
                                // store the dropped difference in round_amt. For example, if 9.99
                                // comes back as 10.00, round_amt is 9.99 − 10.00 = −0.01.
                                decimal newPrice = BizPrice.GetPosdecimal(price);
                                newPrice = Utils.ToDecimal(Utils.ToStringAmtEx(newPrice, 2));
                                dgvSaleDetail.Rows[item.RowIndex].Cells["round_amt"].Value = Utils.ToStringAmtEx(price - newPrice, 2);
                                price = newPrice;
                            }
                            //更改价格
                            dgvSaleDetail.Rows[item.RowIndex].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(price), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            // For item_flag "03" with isChgPrc set, org_price is overwritten as
                            // well, so the discount computed below becomes 100%.
                            if (item.Item.item_flag == "03" && isChgPrc)
                            {
                                dgvSaleDetail.Rows[item.RowIndex].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(price), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            }
                            //销售金额
                            decimal newAmt = Utils.ToDecimal(dgvSaleDetail.Rows[item.RowIndex].Cells["item_qty"].Value) * Utils.ToDecimal(dgvSaleDetail.Rows[item.RowIndex].Cells["sale_price"].Value);
                            newAmt = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt, 2));
                            // Modes "2" and "12" round the line amount instead of the unit price,
                            // and the difference goes to round_amt. Each mode value matches only
                            // one of the two branches, so only one rounding applies.
                            if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                            {
                                decimal newAmt2 = BizPrice.GetPosdecimal(newAmt);
                                newAmt2 = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt2, 2));
                                dgvSaleDetail.Rows[item.RowIndex].Cells["round_amt"].Value = Utils.ToStringAmtEx(newAmt - newAmt2, 2);
                                newAmt = newAmt2;
                            }
                            // sale_amt is stored as formatted text, with commas when IsAmtAddComma
                            // is set.
                            dgvSaleDetail.Rows[item.RowIndex].Cells["sale_amt"].Value = Utils.ToStringAmtN(Utils.ToStringAmtEx(newAmt, 2), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            //重新计算折扣
                            if (SysPara.Trade == PosTrade.TRADE_LOGIN || SysPara.Trade == PosTrade.TRADE_SALES)
                            {
                                decimal itemOrgPrice = Utils.ToDecimal(dgvSaleDetail.Rows[item.RowIndex].Cells["org_price"].Value);
                                // The discount is shown as the new price over the original price,
                                // for example 8 / 10 × 100 = "80%"; an org_price of 0 leaves it.
                                if (itemOrgPrice != 0)
                                    dgvSaleDetail.Rows[item.RowIndex].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(price / itemOrgPrice * 100)) + "%";
                            }
                            // The row is re-selected and tagged with SpecType and SpecialType
                            // "30". The matching discount_info text comes from GetSpectype, and
                            // EditPrice keeps the final rounded price.
                            dgvSaleDetail.Rows[item.RowIndex].Selected = true;
                            dgvSaleDetail.Rows[item.RowIndex].Cells["SpecType"].Value = "30";
                            //记录修改价格
                            dgvSaleDetail.Rows[item.RowIndex].Cells["EditPrice"].Value = BizCommon.FormatPrice(price);
                            dgvSaleDetail.Rows[item.RowIndex].Cells["SpecialType"].Value = "30";
                            dgvSaleDetail.Rows[item.RowIndex].Cells["discount_info"].Value = BizCommon.GetSpectype("30");
                            // The approving operator's id, read before the loop, is recorded on
                            // every row of the batch, and the shared id is then cleared.
                            if (!string.IsNullOrWhiteSpace(authOperId))
                            {
                                dgvSaleDetail.Rows[item.RowIndex].Cells["power_id"].Value = authOperId;
                                AuthOper.AuthOperId = string.Empty;
                            }
                            // One log entry is written per row, holding the final price after
                            // rounding rather than the price as entered.
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx((int)LogType.ChgPrice),
                                item_id = item.Item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "价格改为：" + price.ToString()
                            });
                            //推送给客显
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                // When the customer display is enabled, each row sends its own
                                // message, centred to 40 characters with PaddingCenter.
                                DJVideo djvedio = new DJVideo();
                                string showTxt = "将商品,货号(" + item.Item.item_subno + ")价格改为:" + price.ToString();
                                showTxt = djvedio.PaddingCenter(showTxt, 40);
                                List<string> showRows = new List<string>();
                                showRows.Add(showTxt);
                                djvedio.SendVideoMsg(Utils.ToStringEx((int)LogType.ChgPrice), showRows);//发送屏显命令
                            }
                        }
                        // The grid is repainted once, after every row of the batch has been
                        // written.
                        dgvSaleDetail.Update();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有选择行");
                        return;
                    }
                }
                else
                {
                    // The single-row path reads the grid's CurrentRow and runs the same checks as
                    // the batch, except that userId is checked after the discount code, and each
                    // failure shows its own message at once.
                    bi_item itemInfo = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                    if (itemInfo == null)
                    {
                        MessageBoxEx.Show("没有选择行");
                        return;
                    }
                    var zkbarcode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value);
                    if (Utils.ToStringEx(zkbarcode, true) != "")
                    {
                        MessageBoxEx.Show(this, "已使用折扣码【" + zkbarcode + "】的商品不能改价");
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(userId))
                    {
                        MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！");
                        return;
                    }
                    if (itemInfo.itemcs_flag == "1")
                    {
                        MessageBoxEx.Show("特价打包促销商品不允许改价！");
                        return;
                    }
                    if (Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value) == 0)
                    {
                        MessageBoxEx.Show("赠送商品不允许改价！");
                        return;
                    }
                    if (itemInfo.chgprc_flag == "0" && price != 0)
                    {
                        MessageBoxEx.Show("商品档案设置此商品不允许改价！");
                        return;
                    }
                    // "A9" authorization for just this item on the current sheet; a refusal
                    // returns silently.
                    var r = AuthOper.Authorized("A9", sheetNo, Utils.ToStringEx(itemInfo.item_id));
                    if (!r)
                    {
                        return;
                    }
                    //买赠商品不走上级授权,也不需要折扣额
                    if (Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value) != 0 && !authA9Passed)
                    {
                        decimal tempPrice = itemInfo.unit_type == "B" ? itemInfo.big_saleprc : itemInfo.sale_prc;
                        decimal itemdisRate = (price / tempPrice) * 100;
                        var rSinglePro = AuthOper.Authorized("A9", itemdisRate, sheetNo, Utils.ToStringEx(itemInfo.item_id));
                        if (!rSinglePro)
                        {
                            return;
                        }
                    }
                    //称重品控制修改价格
                    if (itemInfo.item_flag == "01")
                    {
                        // A setting of "0" refuses a price change on an item whose item_flag is
                        // "01".
                        string eleNum = BizSystem.GetValue(SysIds.elenumChangePrice);
                        if (eleNum == "0")
                        {
                            MessageBoxEx.Show("称重产品不允许改价");
                            return;
                        }
                    }
                    // A zero price needs "AE" authorization, marks the memo as a gift and skips
                    // the price checks, just as in the batch.
                    if (price == 0)
                    {
                        var ra = AuthOper.Authorized("AE", sheetNo, Utils.ToStringEx(itemInfo.item_id));
                        if (!ra)
                        {
                            return;
                        }
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "赠送";
                    }
                    else
                    {
                        // The memo is cleared before the price checks, so a later refusal leaves
                        // it cleared.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "";
                        //低于进价销售 0不允许:1允许;2提示
                        string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                        // Cost lookup as in the batch: in_prc for unit "A" and big_inprc for unit
                        // "B", both passed through GetInPriceOfBranch.
                        ItemPrice priceInfo = BizPrice.GetInPrice(itemInfo.item_id);
                        if (itemInfo.unit_type == "A")
                        {
                            InPrice = BizCommon.GetInPriceOfBranch("A", itemInfo.item_id, priceInfo.in_prc);
                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            InPrice = BizCommon.GetInPriceOfBranch("B", itemInfo.item_id, priceInfo.big_inprc);
                        }
                        //判断是不是低于进价销售
                        if (price < InPrice)
                        {
                            if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                            {
                                MessageBoxEx.Show("不能低于进价");
                                return;
                            }
                            else if (lessinPrice == "1")
                            {

                            }
                            else if (lessinPrice == "2")
                            {
                                // Unlike the batch, the below-cost question is asked right away,
                                // before the minimum-price and return checks; No cancels the
                                // change.
                                DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (dr == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        //判断是否低于最低售价
                        decimal lowSalePrice = 0;
                        if (itemInfo.unit_type == "A")
                            lowSalePrice = itemInfo.lowsale_prc;
                        else if (itemInfo.unit_type == "B")
                            lowSalePrice = itemInfo.lowsale_prc * itemInfo.unit_factor;
                        // The minimum price is scaled by unit_factor for unit "B", and a minimum
                        // of 0 disables the check.
                        if (price < lowSalePrice && lowSalePrice > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价");
                            return;
                        }
                        //按单退改价不能大于原价
                        if (this.sellWay == SellWay.OnRetrunTag && this.isNoPayRet == true)
                        {
                            // In this return mode the price magnitude may not exceed the original
                            // sale_prc.
                            if (Math.Abs(price) > Math.Abs(itemInfo.sale_prc))
                            {
                                MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！");
                                return;
                            }
                        }
                    }
                    //金额计算取整方式
                    string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                    var moneyround = BizSystem.GetValue(SysIds.moneyround);
                    var IsDou = BizSystem.GetValue(SysIds.eleIsDouPrice);
                    // The price is cut to two decimals before the unit-price rounding mode is
                    // applied.
                    price = Utils.ToDecimal(Utils.ToStringAmtEx(price, 2));
                    //单价取整
                    if (IsMoneyRudPriceAmt == "1" || IsMoneyRudPriceAmt == "11")
                    {
                        decimal newPrice = BizPrice.GetPosdecimal(price);
                        newPrice = Utils.ToDecimal(Utils.ToStringAmtEx(newPrice, 2));
                        // round_amt records the price before rounding minus the price after it,
                        // and later becomes the basis of the stored price.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = Utils.ToStringAmtEx(price - newPrice, 2);
                        price = newPrice;
                    }
                    //更改价格
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(price), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    // For item_flag "03" with isChgPrc, org_price follows the new price, so the
                    // discount shows 100%.
                    if (itemInfo.item_flag == "03" && isChgPrc)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(price), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    }
                    //销售金额
                    decimal newAmt = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value) * Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                    newAmt = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt, 2));
                    if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                    {
                        decimal newAmt2 = BizPrice.GetPosdecimal(newAmt);
                        newAmt2 = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt2, 2));
                        // In amount-rounding modes, round_amt holds the amount before rounding
                        // minus the amount after it.
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = Utils.ToStringAmtEx(newAmt - newAmt2, 2);
                        newAmt = newAmt2;
                    }
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = Utils.ToStringAmtN(Utils.ToStringAmtEx(newAmt, 2), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    //重新计算折扣
                    if (SysPara.Trade == PosTrade.TRADE_LOGIN || SysPara.Trade == PosTrade.TRADE_SALES)
                    {
                        // If org_price is 0, the discount is left as it is.
                        decimal itemOrgPrice = Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value);
                        // The discount is the new price over org_price, for example 8 / 10 × 100 =
                        // "80%".
                        if (itemOrgPrice != 0)
                            dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(price / itemOrgPrice * 100)) + "%";
                    }
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "30";
                    //记录修改价格
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = BizCommon.FormatPrice(price);
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "30";
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = BizCommon.GetSpectype("30");

                    // The approving operator's id is copied to power_id, then the shared id is
                    // cleared so it is not carried into the next authorized action.
                    if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["power_id"].Value = AuthOper.AuthOperId;
                        AuthOper.AuthOperId = string.Empty;
                    }
                    // The grid is repainted before the log entry and the display message are sent.
                    dgvSaleDetail.Update();
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)LogType.ChgPrice),
                        item_id = itemInfo.item_id,
                        sheet_no = sheetNo,
                        oper_txt = "价格改为：" + price.ToString()
                    });
                    //推送给客显
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        // The display text carries the item's item_subno and the final price,
                        // centred to 40 characters.
                        DJVideo djvedio = new DJVideo();
                        string showTxt = "将商品,货号(" + itemInfo.item_subno + ")价格改为:" + price.ToString();
                        showTxt = djvedio.PaddingCenter(showTxt, 40);
                        List<string> showRows = new List<string>();
                        showRows.Add(showTxt);
                        djvedio.SendVideoMsg(Utils.ToStringEx((int)LogType.ChgPrice), showRows);//发送屏显命令
                    }
                }
                // Totals are refreshed only after a change has been applied on either path; every
                // early return and every exception skips this call.
                StatisTotal(false, false, true);
            }
            catch (Exception ex)
            {
                // The exception is logged against FrmMain2 and the user sees no message.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
    }
}
