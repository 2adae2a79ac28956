/*
 * Handles Enter and the arrow keys in the barcode box, and resets the form for a new sale. On
 * Enter, txtBarcodeEnter tries the text in a fixed order: the clothing-trade '#' shortcut, an
 * 18-character discount code, exercise mode, an empty entry that opens payment, payment codes
 * passed on through scanBarcode to bntPay_Click, and finally an item lookup through SechItem. A
 * branch that consumes the text normally clears txtBarcode and returns, so later branches never
 * see it. txtBarcode_KeyDown runs txtBarcodeEnter at once or only sets shouldProcessEnter, and
 * turns a typed number into a quantity or price change. ResetSale gets a new sheet number and
 * clears the per-sale fields these handlers read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using WindowsInput;
using WindowsInput.Native;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.IO.Ports;
using MILELOR.Cloud.POS.Pay;
using System.Diagnostics.Eventing.Reader;
using MILELOR.Cloud.POS.Transfer;
using bi_itemparam = MILELOR.Cloud.POS.Model.bi_itemparam;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// txtBarcode回车
        /// </summary>
        private void txtBarcodeEnter()
        {
            // Any exception in the branches below is only written to the log. The finally block
            // resets EnterNum whether the method returns early, finishes normally or fails.
            try
            {
                Debug.WriteLine("执行回车");
                Log.WriteDebug(GetType(), "扫描条码:" + txtBarcode.Text);
                // A scan that arrives with a carriage return has both \r and \n stripped before
                // the length and prefix tests below. Without this, an 18-character code followed
                // by a line break would be 19 or 20 characters long and would miss the
                // discount-code and payment-code branches.
                if (txtBarcode.Text.Contains("\r"))
                {
                    txtBarcode.Text = txtBarcode.Text.Replace("\r", "").Replace("\n", "");
                }

                // A lone '#' in the clothing trade acts on the current grid row instead of being
                // looked up, but only when the grid allows a single selection and a row is
                // current. If that row is not a package line, the '#' falls through to the normal
                // handling below.
                if (SysPara.Trade == PosTrade.服饰 && !dgvSaleDetail.MultiSelect &&
                    dgvSaleDetail.CurrentRow != null && txtBarcode.Text.Trim() == "#")
                {
                    var mItem = dgvSaleDetail.CurrentRow.Cells["bi_item"].Value as bi_item;
                    if (mItem != null && mItem.itemcs_flag == "1") //Tiro打包
                    {
                        // The row index of the package line is passed together with its item_id,
                        // so SetItemColorCm works on that exact grid row. The box is then cleared
                        // and refocused for the next scan.
                        var mPkgMaster = dgvSaleDetail.CurrentRow.Index;
                        SetItemColorCm(mPkgMaster, mItem.item_id);
                        txtBarcode.Text = "";
                        txtBarcode.Focus();
                        return;
                    }
                }

                //启用折扣码功能,扫描折扣码时不走后续条码逻辑
                var isUseBarcode = BizSystem.GetValue(SysIds.IsPOSZKM);
                // The discount-code path runs only when the IsPOSZKM setting is "1" and the
                // trimmed text is exactly 18 characters. A code that fails the branch or date
                // check, fails the server lookup, or is refused further down without a message
                // drops through to the payment and item logic below, with its 18 characters still
                // in the box.
                if (isUseBarcode == "1" && txtBarcode.Text.Trim().Length == 18)//第3-6位是自己门店编号
                {
                    // Substring(2, 4) takes characters 3 to 6, and Substring(6, 6) takes
                    // characters 7 to 12. Both are read from the trimmed text, which the length
                    // test above has already fixed at 18 characters, so neither call can run past
                    // the end.
                    var servNo = txtBarcode.Text.Trim().Substring(2, 4);
                    var datestr = txtBarcode.Text.Trim().Substring(6, 6);
                    // The pattern wants two digits of year, a month from 01 to 12 and a day from
                    // 01 to 31. It is anchored only at the start, but datestr is always six
                    // characters long, so the whole part is checked.
                    var dateReg = @"^\d{2}(0[1-9]|1[0-2])(0[1-9]|[12]\d|3[01])";

                    if (servNo == SysPara.BranchNo && Regex.IsMatch(datestr, dateReg))
                    {

                        // The server record decides how the code is used. A clsbrand_flag of "0"
                        // is handed to SechZKMItem, and "1" is applied to the selected sale line.
                        // Any other flag, a failed lookup or a null Single changes nothing here,
                        // and the text is then treated like any other scan.
                        var result = bizZKM.GetZKMInfo(txtBarcode.Text.Trim());
                        if (result.bResult)
                        {
                            var dr = result.Single;
                            if (dr != null)
                            {
                                if (dr.clsbrand_flag == "0")
                                {
                                    //判断折扣码是否已被使用
                                    var zkflag = false;
                                    // A code already stored in the zk_barcode cell of any row
                                    // counts as used. This keeps one code from being applied twice
                                    // within the same sale.
                                    foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                                    {
                                        var curzk = Utils.ToStringEx(row.Cells["zk_barcode"].Value);
                                        if (curzk == txtBarcode.Text.Trim())
                                        {
                                            zkflag = true;
                                            break;
                                        }
                                    }
                                    if (zkflag)
                                    {
                                        // A used code is not applied again. The box is cleared so
                                        // the cashier can scan something else.
                                        MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                        txtBarcode.Text = "";
                                        return;
                                    }
                                    else
                                    {
                                        // An unused code is handed to SechZKMItem together with
                                        // the whole server record. The box is cleared and the
                                        // method returns.
                                        SechZKMItem(dr);
                                        txtBarcode.Text = "";
                                        return;
                                    }
                                }
                                else if (dr.clsbrand_flag == "1")
                                {
                                    // A category code acts on the current row, so a line must be
                                    // selected first. Each refusal check below shows a message and
                                    // returns without clearing the box, which leaves the code in
                                    // place.
                                    var cursel = dgvSaleDetail.CurrentRow?.Cells["bi_item"].Value as bi_item;
                                    if (cursel != null)
                                    {
                                        // org_price and sale_price are read from SelectedRows[0],
                                        // while cursel comes from CurrentRow. The code below
                                        // therefore relies on these being the same line.
                                        var orgPrice = Utils.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["org_price"].Value);
                                        var saleprice = Utils.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value);
                                        // A non-empty userId means this sale carries an order that
                                        // refuses discounts, so the code is rejected before any
                                        // line checks.
                                        if (!string.IsNullOrWhiteSpace(userId))
                                        {
                                            MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！");
                                            return;
                                        }
                                        if (cursel.itemcs_flag == "1")
                                        {
                                            MessageBoxEx.Show(this, "零售特价打包不允许折扣！");
                                            return;
                                        }
                                        // A line whose sale_amt converts to zero is treated as a
                                        // gift and refused.
                                        if (Utils.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value) == 0)//赠送品
                                        {
                                            MessageBoxEx.Show(this, "赠送商品不允许折扣！");
                                            return;
                                        }
                                        if (cursel.zk_flag != "1")
                                        {
                                            MessageBoxEx.Show(this, "商品不允许折扣！");
                                            return;
                                        }

                                        // Qty is read once here. It is needed both for the
                                        // sale_amt recalculation and for the rule below that the
                                        // line quantity must be exactly 1.
                                        var Qty = Utils.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["item_qty"].Value);

                                        // Some lines are skipped without any message: lines
                                        // flagged is_MasterGive, is_Give or isEighteen, lines with
                                        // IsScanAmt set, and lines whose quantity is not exactly
                                        // 1. For these the method falls through to the payment and
                                        // item logic with the code still in the box.
                                        if (!(Utils.ToBoolEx(dgvSaleDetail.SelectedRows[0].Cells["is_MasterGive"].Value)) &&
                                            !(Utils.ToBoolEx(dgvSaleDetail.SelectedRows[0].Cells["is_Give"].Value)) &&
                                            !Utils.ToBoolEx(dgvSaleDetail.SelectedRows[0].Cells["isEighteen"].Value))
                                        {
                                            if (!Utils.ToBoolEx(dgvSaleDetail.SelectedRows[0].Cells["IsScanAmt"].Value))
                                            {
                                                if (Qty == 1)
                                                {
                                                    try
                                                    {
                                                        var clsno = cursel.cls_no;
                                                        // The code applies only when the item's cls_no
                                                        // starts with the code's clsbrand_no. For example, a
                                                        // clsbrand_no of 01 matches categories 01 and 0102
                                                        // but not 02. A non-matching category changes
                                                        // nothing and falls through to the logic below.
                                                        if (clsno.StartsWith(dr.clsbrand_no))
                                                        {
                                                            //判断折扣码是否已被使用
                                                            var zkflag = false;
                                                            // Unlike the check for flag "0", this check skips
                                                            // the selected row itself. Rescanning the same code
                                                            // on the same line is therefore allowed and applies
                                                            // it again, while using it on another line is
                                                            // refused.
                                                            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                                                            {
                                                                var curzk = Utils.ToStringEx(row.Cells["zk_barcode"].Value);
                                                                if ((curzk == txtBarcode.Text.Trim()) && (dgvSaleDetail.SelectedRows[0].Index != row.Index))
                                                                {
                                                                    zkflag = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (zkflag)
                                                            {
                                                                MessageBoxEx.Show(this, "折扣码：" + txtBarcode.Text + "已被使用");
                                                                txtBarcode.Text = "";
                                                                return;
                                                            }
                                                            //结算区上调方式
                                                            if (result.Single.is_upzk == "1")//上调商品
                                                            {
                                                                // This raised-price branch handles only the
                                                                // percentage form, where prc_zk is "1". Any other
                                                                // prc_zk leaves the row unchanged, but still reaches
                                                                // the grid refresh, the total recalculation and the
                                                                // clearing at the end of the block.
                                                                if (result.Single.prc_zk == "1")
                                                                {
                                                                    // The price before the first code is saved in
                                                                    // zk_salePrc, but only while the row has no code
                                                                    // yet. A second code is then computed from that
                                                                    // saved price, not from the already discounted one,
                                                                    // so rates do not stack.
                                                                    if (Utils.ToStringEx(dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value) == "")
                                                                    {
                                                                        dgvSaleDetail.SelectedRows[0].Cells["zk_salePrc"].Value = dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value;//原始零售价
                                                                    }
                                                                    saleprice = Utils.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["zk_salePrc"].Value);
                                                                    // prc_zkrate works as a multiplier here. A saved
                                                                    // price of 200 with a rate of 0.8 gives a new price
                                                                    // of 160, and sale_amt becomes 160 times Qty.
                                                                    var price = saleprice * result.Single.prc_zkrate;
                                                                    dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value = price;//新的零售价
                                                                    dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value = price * Qty;
                                                                    // discount shows the new price as a percentage of
                                                                    // org_price, and is left blank when org_price is 0
                                                                    // so nothing is divided by zero. A price of 160
                                                                    // against an org_price of 200 gives 80 before
                                                                    // formatting, shown with a % sign.
                                                                    dgvSaleDetail.SelectedRows[0].Cells["discount"].Value = orgPrice == 0 ? string.Empty : BizCommon.TrimZero(BizCommon.FormatPrice(price / orgPrice * 100)) + "%";
                                                                    // SpecType and SpecialType are both set to "31".
                                                                    // discount_info gets the text that
                                                                    // BizCommon.GetSpectype returns for that value, and
                                                                    // EditPrice gets the new price.
                                                                    dgvSaleDetail.SelectedRows[0].Cells["SpecType"].Value = "31";
                                                                    dgvSaleDetail.SelectedRows[0].Cells["discount_info"].Value = BizCommon.GetSpectype("31");
                                                                    dgvSaleDetail.SelectedRows[0].Cells["EditPrice"].Value = price;
                                                                    dgvSaleDetail.SelectedRows[0].Cells["SpecialType"].Value = "31";
                                                                    var memo = Utils.ToStringEx(dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value);
                                                                    if (memo != "" && memo.Contains("使用折扣码"))
                                                                    {
                                                                        // This drops the earlier discount-code note (up to 24
                                                                        // characters from the marker onward) so the memo
                                                                        // carries only the latest code.
                                                                        var mstr = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                                                        memo = memo.Replace(mstr, "");
                                                                    }
                                                                    // The note appended to item_memo always ends with
                                                                    // 使用折扣码: followed by the code from the server
                                                                    // record. zk_barcode is set to the same code, and
                                                                    // the used-code checks compare later scans against
                                                                    // that cell.
                                                                    dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value = string.IsNullOrEmpty(memo) ? "使用折扣码:" + result.Single.zk_barcode : memo + "使用折扣码:" + result.Single.zk_barcode;
                                                                    dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value = result.Single.zk_barcode;
                                                                    // Each applied code writes one pos_log entry of type
                                                                    // SignItem, carrying the item, the current sheetNo
                                                                    // and the code text.
                                                                    var log = new pos_log
                                                                    {
                                                                        item_id = cursel.item_id,
                                                                        jh_no = SysPara.Jh,
                                                                        oper_id = SysPara.operId,
                                                                        sheet_no = sheetNo,
                                                                        softid = SysPara.softid,
                                                                        oper_txt = "使用折扣码:" + result.Single.zk_barcode,
                                                                        other_flag = "1",
                                                                        oper_type = Utils.ToStringEx((int)SaleOperType.SignItem)
                                                                    };
                                                                    BizLog.AddLog(log);
                                                                    // When video output is on, a line with the item's
                                                                    // item_subno and the rate times 10 is centred to 40
                                                                    // characters and sent. A rate of 0.8 gives 8 before
                                                                    // formatting.
                                                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                                                    {
                                                                        var dj = new DJVideo();
                                                                        var itemspcall = string.Format("商品,货号({0}),单品折扣:{1} 折", cursel.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(result.Single.prc_zkrate * 10)));
                                                                        itemspcall = dj.PaddingCenter(itemspcall, 40);
                                                                        var llist = new List<string>();
                                                                        llist.Add(itemspcall);
                                                                        dj.SendVideoMsg(Utils.ToStringEx((int)SaleOperType.SignItem), llist);
                                                                    }
                                                                }
                                                            }
                                                            else//下浮方式
                                                            {
                                                                if (result.Single.prc_zk == "1")//百分比，大于
                                                                {
                                                                    // In the lowered-price branch the rate applies to
                                                                    // org_price, not to the current price, and the row
                                                                    // changes only when the result is lower. With an
                                                                    // org_price of 200 and a rate of 0.7 the target is
                                                                    // 140: a line at 180 drops to 140, while a line
                                                                    // already at 120 is left alone. zk_salePrc is not
                                                                    // saved in this branch.
                                                                    var specprice = orgPrice * result.Single.prc_zkrate;
                                                                    if (saleprice > specprice)
                                                                    {
                                                                        dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value = specprice;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value = specprice * Qty;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["discount"].Value = orgPrice == 0 ? string.Empty : BizCommon.TrimZero(BizCommon.FormatPrice(specprice / orgPrice * 100)) + "%";
                                                                        dgvSaleDetail.SelectedRows[0].Cells["SpecType"].Value = "31";
                                                                        dgvSaleDetail.SelectedRows[0].Cells["discount_info"].Value = BizCommon.GetSpectype("31");
                                                                        dgvSaleDetail.SelectedRows[0].Cells["EditPrice"].Value = specprice;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["SpecialType"].Value = "31";
                                                                        var memo = Utils.ToStringEx(dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value);
                                                                        if (memo != "" && memo.Contains("使用折扣码"))
                                                                        {
                                                                            var mstr = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                                                            memo = memo.Replace(mstr, "");
                                                                        }
                                                                        dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value = string.IsNullOrEmpty(memo) ? "使用折扣码:" + result.Single.zk_barcode : memo + "使用折扣码:" + result.Single.zk_barcode;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value = result.Single.zk_barcode;
                                                                        var log = new pos_log
                                                                        {
                                                                            item_id = cursel.item_id,
                                                                            jh_no = SysPara.Jh,
                                                                            oper_id = SysPara.operId,
                                                                            sheet_no = sheetNo,
                                                                            softid = SysPara.softid,
                                                                            oper_txt = "使用折扣码:" + result.Single.zk_barcode,
                                                                            other_flag = "1",
                                                                            oper_type = Utils.ToStringEx((int)SaleOperType.SignItem)
                                                                        };
                                                                        BizLog.AddLog(log);
                                                                        if (SysPara.Instance.setupVideoSet.IsVideo)
                                                                        {
                                                                            var dj = new DJVideo();
                                                                            var itemspcall = string.Format("商品,货号({0}),单品折扣:{1} 折", cursel.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(result.Single.prc_zkrate * 10)));
                                                                            itemspcall = dj.PaddingCenter(itemspcall, 40);
                                                                            var llist = new List<string>();
                                                                            llist.Add(itemspcall);
                                                                            dj.SendVideoMsg(Utils.ToStringEx((int)SaleOperType.SignItem), llist);
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // For any other prc_zk, prc_zkrate is used as a
                                                                    // fixed price rather than as a rate. A line at 180
                                                                    // with a value of 150 becomes 150, while a line at
                                                                    // 120 stays unchanged. No video message is sent in
                                                                    // this case.
                                                                    if (saleprice > result.Single.prc_zkrate)
                                                                    {
                                                                        dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value = result.Single.prc_zkrate;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value = result.Single.prc_zkrate * Qty;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["discount"].Value = orgPrice == 0 ? string.Empty : BizCommon.TrimZero(BizCommon.FormatPrice(result.Single.prc_zkrate / orgPrice * 100)) + "%";
                                                                        dgvSaleDetail.SelectedRows[0].Cells["SpecType"].Value = "31";
                                                                        dgvSaleDetail.SelectedRows[0].Cells["discount_info"].Value = BizCommon.GetSpectype("31");
                                                                        dgvSaleDetail.SelectedRows[0].Cells["EditPrice"].Value = result.Single.prc_zkrate;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["SpecialType"].Value = "31";
                                                                        var memo = Utils.ToStringEx(dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value);
                                                                        if (memo != "" && memo.Contains("使用折扣码"))
                                                                        {
                                                                            var mstr = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                                                            memo = memo.Replace(mstr, "");
                                                                        }
                                                                        dgvSaleDetail.SelectedRows[0].Cells["item_memo"].Value = string.IsNullOrEmpty(memo) ? "使用折扣码:" + result.Single.zk_barcode : memo + "使用折扣码:" + result.Single.zk_barcode;
                                                                        dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value = result.Single.zk_barcode;
                                                                        var log = new pos_log
                                                                        {
                                                                            item_id = cursel.item_id,
                                                                            jh_no = SysPara.Jh,
                                                                            oper_id = SysPara.operId,
                                                                            sheet_no = sheetNo,
                                                                            softid = SysPara.softid,
                                                                            oper_txt = "使用折扣码:" + result.Single.zk_barcode,
                                                                            other_flag = "1",
                                                                            oper_type = Utils.ToStringEx((int)SaleOperType.SignItem)
                                                                        };
                                                                        BizLog.AddLog(log);
                                                                    }
                                                                }
                                                            }
                                                            // Every path through the matching-category block
                                                            // ends here, whether or not a price changed. The
                                                            // grid is refreshed, StatisTotal(false) recalculates
                                                            // the totals, and the box is cleared before
                                                            // returning.
                                                            dgvSaleDetail.Update();
                                                            StatisTotal(false);
                                                            txtBarcode.Text = "";
                                                            return;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // An exception while applying a category code shows
                                                        // a failure message, clears the box and stops. It
                                                        // does not fall through to the item lookup.
                                                        Log.WriteLog(GetType(), ex);
                                                        MessageBoxEx.Show(this, "折扣码使用失败！");
                                                        txtBarcode.Text = "";
                                                        return;
                                                    }
                                                }
                                            }
                                        }//赠送商品不允许 折扣
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show(this, "类别折扣码，请先扫商品后，再扫折扣码！");
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // isJustVipCard is read once here. Both payment-code branches below use it to
                // refuse code payment while a member card is loaded.
                var isJustVipCard = BizSystem.GetValue(SysIds.PosJustVipCard);

                // isSendToHQ is true for branch number 0000, or when IsPayHq is "1". It matters
                // only when IsScanPay is read without the local pay setting.
                bool isSendToHQ = false;

                if (SysPara.BranchNo == "0000")
                {
                    isSendToHQ = true;
                }
                else
                {
                    var isCustomSendToHQ = BizSystem.GetValue(SysIds.IsPayHq);
                    if (isCustomSendToHQ == "1")
                    {
                        isSendToHQ = true;
                    }
                }

                //是否扫码支付
                string isScanPay = string.Empty;
                // With IsUseBwPayLocal on, the scan-pay flag comes from the branch value
                // IsScanPay_Local. Otherwise it comes from IsScanPay, read with isSendToHQ.
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                {
                    isScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                }
                else
                {
                    isScanPay = BizSystem.GetValue(SysIds.IsScanPay, isSendToHQ);
                }

                // Both flags are reset on every Enter, before any further branch runs.
                // txtBarcode_KeyDown sets isChiness again when it sees the IME ProcessKey.
                isListen = false;
                isChiness = false;


                //练习单
                if (SysPara.IsExercisePay)
                {
                    // 练习单
                    if (BizSystem.GetExePOSValue(SysIds.ExePOSOneSheetItem) == "1")
                    {
                        // In exercise mode with the one-sheet-item setting, every entry goes to
                        // FrmSelectItemPrice with the current sheet number instead of to payment
                        // or lookup. This includes an empty entry, because this check comes before
                        // the empty test.
                        var frm = new FrmSelectItemPrice(sheetNo, txtBarcode.Text);
                        frm.ShowDialog();
                        txtBarcode.Text = string.Empty;
                        return;
                    }
                }


                // An empty box opens payment, so pressing Enter with nothing typed moves the sale
                // to checkout.
                if (txtBarcode.Text == "")
                {
                    isListen = false;
                    bntPay_Click(null, null);
                }
                else
                {
                    // Payment-code detection runs when scan pay is "1" or pay way 500 is enabled.
                    // Inside it, an 18-character code is either looked up as a scale barcode or
                    // sent to payment.
                    if (isScanPay == "1" || BizCommon.GetPosPayWayIsUse("500"))
                    {
                        // Only 18-character codes starting with 1, 2 or 5 are considered here.
                        // Other 18-character values skip this block and reach the 19-character
                        // check and then the item lookup.
                        if (txtBarcode.Text.Length == 18 && (txtBarcode.Text.StartsWith("1") || txtBarcode.Text.StartsWith("2") || txtBarcode.Text.StartsWith("28") || txtBarcode.Text.StartsWith("5")))
                        {
                            // The two scale prefixes and the scale type come from system values.
                            // When a value is empty, 22, 25 and 02 are used instead.
                            var eleBarCodeTypeItem = BizSystem.GetSysValue("elescalageStart");
                            var eleBarCodeTypePrice = BizSystem.GetSysValue("elenumStart");
                            var eleBarCodeType = BizSystem.GetSysValue("elebarCodeType");

                            if (string.IsNullOrEmpty(eleBarCodeTypeItem))
                            {
                                eleBarCodeTypeItem = "22";
                            }

                            if (string.IsNullOrEmpty(eleBarCodeTypePrice))
                            {
                                eleBarCodeTypePrice = "25";
                            }

                            if (string.IsNullOrEmpty(eleBarCodeType))
                            {
                                eleBarCodeType = "02";
                            }

                            // A code is treated as a scale barcode only when the type is 94 or 98
                            // and the text starts with one of the two prefixes. With the default
                            // type 02 this branch is never taken, so every qualifying 18-character
                            // code goes to payment.
                            if ((eleBarCodeType.Equals("94") || eleBarCodeType.Equals("98")) && (txtBarcode.Text.StartsWith(eleBarCodeTypeItem) || txtBarcode.Text.StartsWith(eleBarCodeTypePrice)))
                            {
                                //估重称称重码    
                                Stopwatch stopwatch1 = new Stopwatch();
                                stopwatch1.Reset();
                                stopwatch1.Start();
                                SechItem(new bi_itemparam { sechkey = txtBarcode.Text.Trim() }, 0, false, false, false, false, false);
                                stopwatch1.Stop();
                                Log.WriteDebug("运行时间:" + (stopwatch1.Elapsed.TotalMilliseconds).ToString());
                                // Both outcomes return without opening payment. The box is cleared
                                // only when isSearch is true after the lookup.
                                if (isSearch)
                                {
                                    txtBarcode.Text = string.Empty;
                                    return;
                                }
                                return;
                            }
                            else
                            {
                                // Exercise mode refuses code payment before anything is stored,
                                // and the code stays in the box.
                                if (SysPara.IsExercisePay)
                                {
                                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                                    return;
                                }

                                //刷前台VIP电子卡一键刷卡
                                if (isJustVipCard == "1" && vipInfo != null)
                                {
                                    MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                                    return;
                                }

                                // The code is kept in the scanBarcode field and the box is cleared
                                // before payment is opened. txtBarcode_KeyDown empties that field
                                // on every key press.
                                scanBarcode = txtBarcode.Text;
                                txtBarcode.Text = string.Empty;

                                // When a pay code is pending and this scan equals SysPara.PayCode
                                // exactly, the pending flag is cleared and PayCodeCount is reduced
                                // by one.
                                if (isPayCode)
                                {
                                    if (scanBarcode == SysPara.PayCode)
                                    {
                                        isPayCode = false;
                                        SysPara.PayCodeCount--;
                                    }
                                }

                                Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount);

                                //添加日志
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx((int)SaleOperType.WPay),
                                    sheet_no = sheetNo,
                                    oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                                });

                                // Payment is opened with the code in scanBarcode. The method then
                                // returns, so the code is never also looked up as an item.
                                bntPay_Click(null, null);
                                return;
                            }

                        }
                    }

                    //新增芸卡码付款
                    if (isScanPay == "1" && txtBarcode.Text.Length == 19 && txtBarcode.Text.StartsWith("62"))
                    {
                        // This second payment route needs scan pay itself; pay way 500 alone is
                        // not enough. It also needs exactly 19 characters with prefix 62, and then
                        // repeats the checks, handoff and log of the route above.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        //刷前台VIP电子卡一键刷卡
                        if (isJustVipCard == "1" && vipInfo != null)
                        {
                            MessageBoxEx.Show("前台刷卡仅支持储值卡付款");
                            return;
                        }

                        scanBarcode = txtBarcode.Text;
                        txtBarcode.Text = string.Empty;

                        if (isPayCode)
                        {
                            if (scanBarcode == SysPara.PayCode)
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                            }
                        }

                        Log.WriteDebug(GetType(), "Count::" + SysPara.PayCodeCount);

                        //添加日志
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)SaleOperType.WPay),
                            sheet_no = sheetNo,
                            oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode)
                        });

                        bntPay_Click(null, null);
                        return;
                    }
                    else
                    {
                        //商品
                        var sechkey = txtBarcode.Text.Trim();
                        // The trimmed text is copied to sechkey and the box is cleared before the
                        // lookup. The lookup and the pay-code check below work on that copy.
                        txtBarcode.Text = string.Empty;

                        if (isPayCode)
                        {
                            // Here a pending pay code is matched with Contains rather than
                            // equality, so any scanned value that includes SysPara.PayCode also
                            // clears it.
                            if (sechkey.Contains(SysPara.PayCode))
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                                Log.WriteDebug(GetType(), "Count:" + SysPara.PayCodeCount);
                            }
                        }

                        // The lookup is timed, and the elapsed milliseconds are written to the
                        // debug log after SechItem returns, for both the no-code and the normal
                        // case.
                        Stopwatch stopwatch1 = new Stopwatch();
                        stopwatch1.Reset();
                        stopwatch1.Start();

                        // When CanSellNoCodeItem is "1", the value 000000 asks for a price in
                        // FrmItemEdit first. Any dialog result other than Yes returns without
                        // adding an item. Otherwise the entered Result is passed to SechItem with
                        // its fourth argument set to true.
                        var isUse0000 = BizSystem.GetValue(SysIds.CanSellNoCodeItem);
                        if (isUse0000 == "1" && sechkey == "000000")
                        {
                            decimal mSecPirce = 0;
                            using (var mFrm = new FrmItemEdit(OperType.Price))
                            {
                                mFrm.TopMost = true;
                                mFrm.StartPosition = FormStartPosition.Manual;
                                mFrm.StartPosition = FormStartPosition.CenterScreen;
                                if (mFrm.ShowDialog() != DialogResult.Yes) return;
                                mSecPirce = mFrm.Result;
                            }
                            SechItem(new bi_itemparam { sechkey = "000000" }, mSecPirce, false, true, false, false, false);
                        }
                        else
                        {
                            SechItem(new bi_itemparam { sechkey = sechkey }, 0, false, false, false, false, false);
                        }

                        stopwatch1.Stop();
                        Log.WriteDebug("运行时间:" + (stopwatch1.Elapsed.TotalMilliseconds).ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // EnterNum is reset to 0 on every exit from the method, including early returns
                // and caught exceptions.
                EnterNum = 0;
            }
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var show = false;

                // scanBarcode is emptied on every key press, so a code left over from an earlier
                // payment cannot carry into the next one.
                scanBarcode = string.Empty;


                if (e.KeyCode == Keys.Return)
                {
                    // With IsOpenPayTime on, Enter only sets shouldProcessEnter and leaves the
                    // handling to the code that reads that flag. Otherwise txtBarcodeEnter runs at
                    // once.
                    if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                    {
                        Debug.WriteLine("回车");
                        shouldProcessEnter = true;
                    }
                    else
                    {
                        txtBarcodeEnter();
                    }
                }
                //数量
                if (e.KeyCode == Keys.Right)
                {
                    // Right arrow turns the typed number into a quantity change and needs
                    // authorization A0. Without it the handler returns and the text stays in the
                    // box.
                    if (!AuthOper.Authorized("A0"))
                    {
                        return;
                    }

                    //输入框中的数量
                    var tmpqty = Utils.ToDecimal(txtBarcode.Text);
                    // Any value that converts to zero or less is rejected with a message. Values
                    // above 100000 are refused and the box is cleared. So a typed 5 calls
                    // QtyAddSub(5), while 200000 does not.
                    if (tmpqty > 0)
                    {
                        if (tmpqty > 100000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        QtyAddSub(tmpqty);
                    }
                    else
                        MessageBoxEx.Show(this, "数量输入错误!");

                    // The box is cleared after both an accepted and a rejected quantity.
                    txtBarcode.Text = "";
                }
                else if (e.KeyCode == Keys.Left)
                {
                    //单价
                    if (txtBarcode.Text.Trim() != "0" && Utils.ToDecimal(txtBarcode.Text) == 0)
                    {
                        MessageBoxEx.Show(this, "价格输入错误!");
                        txtBarcode.Text = "";
                        return;
                    }

                    //输入框中的金额
                    var tmpPrice = Utils.ToDecimal(txtBarcode.Text);

                    // Only a literal 0 can reach this point as zero, because other text that
                    // converts to zero was rejected above. A 0 marks the line as a gift through
                    // btnGive_Click. Values above 10000000 are refused, and anything else goes to
                    // ChgPrice.
                    if (tmpPrice >= 0)
                    {
                        if (tmpPrice == 0)
                        {
                            btnGive_Click(null, null);
                            txtBarcode.Text = string.Empty;
                            return;
                        }

                        if (tmpPrice > 10000000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        ChgPrice(tmpPrice, true, false);
                    }
                    else
                        MessageBoxEx.Show(this, "价格输入错误!");

                    txtBarcode.Text = string.Empty;
                }
                else if (e.KeyCode == Keys.ProcessKey)
                {
                    //是否断句了
                    isChiness = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        #region IsValidToPay 付款控制
        /// <summary>
        /// 付款合法性检验
        /// </summary>
        /// <returns></returns>
        private bool IsValidPay()
        {
            return true;
        }
        #endregion

        #region ResetSale 重新开单

        /// <summary>
        /// 重新开单
        /// </summary>
        private void ResetSale(int state = 0)
        {
            // The new sheet number is fetched first, because the reset log and the video message
            // below both use sheetNo.
            GetSaleSheetNo();//赋值sheetNo 令牌和小票号
            ClearSaleDetail(true);//清除交易数据
            Alldisrebate = 100;//全场折扣率为100
            AlldisType = DisType.None;//AlldisType全场折扣类型 = None             
            try
            {
                // Exercise mode is read again at each reset and the label follows it, so
                // txtBarcodeEnter sees the current mode for the new sale.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                lblExercisePay.Visible = SysPara.IsExercisePay;
                // A state of 0, the default, is logged as an automatic reset, and any other value
                // as a manual one.
                var res = state == 0 ? "重新开单(自动)" : "重新开单(手动)";
                //增加重新开单日志
                BizLog.AddLog(new pos_log
                {
                    item_id = -1,
                    oper_type = Utils.ToStringEx((int)SaleOperType.ReSale),
                    sheet_no = sheetNo,
                    oper_txt = res
                });

                // The video message has three lines: a 40-character separator, a centred line with
                // the new sheet number, and a column header. The header columns are padded to 18,
                // 6, 8 and 8 characters, 40 in all.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    var dj = new DJVideo();
                    var list = new List<string>();

                    var itemspcall = dj.PaddingCenter("========================================", 40);
                    var gz = dj.PaddingCenter("重新开单,单号:" + sheetNo, 40);
                    var itemName = dj.PaddingRight("商品", 18);
                    var itemNum = dj.PaddingRight(Utils.ToStringEx("数量"), 6);
                    var itemPrice = dj.PaddingRight("单价", 8);
                    var itemSum = dj.PaddingRight("金额", 8);
                    list.Add(itemspcall);
                    list.Add(gz);
                    list.Add(itemName + itemNum + itemPrice + itemSum);

                    dj.SendVideoMsg(Utils.ToStringEx((int)SaleOperType.ReSale), list);
                }

                //清空展示
                ShowDisplay.ShowDisplayItem(null, "0.00");
                //顾客--初始化
                ShowDisplay.ShowDisVipInfo(null);

                // The per-sale fields are cleared last, and isListen is set back to true after
                // txtBarcodeEnter set it false. An exception anywhere in this try block is only
                // logged, so the fields after the failing line keep their old values.
                isPickUpOrder = false;
                isChiness = false;
                isListen = true;
                payList = null;
                ydSheetNo = string.Empty;
                isCancelVip = false;
                totalAmt = 0;
                cPosDetail = null;
                FrmPayNew.disAmtNew = 0;
                this.vipinfo_DalneNia = null;
                userId = string.Empty;
                saleManInfo = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion
        #region ResetScanerHook 重置键盘钩子

        private void ResetScanerHook()
        {
        }
        #endregion
    }
}
