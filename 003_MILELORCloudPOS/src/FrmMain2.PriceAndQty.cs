/*
 * Lets the cashier change one sale line's price, discount or quantity in the sale grid, and also
 * handles closing the form, the expiry reminder and gathering lines for later offer calculations.
 * Each editing path works the same way. It reads the bi_item object and cell values from the
 * current grid row and checks permissions through AuthOper and settings through
 * BizSystem.GetValue. It then writes the price, amount and marker cells back, logs the action with
 * BizLog, sends a text line to the customer display when that is turned on, and calls StatisTotal
 * to refresh the totals. The check for selling below the purchase price and the check against the
 * lowest sale price appear twice, once in the discount path and once in the price path, so any
 * change to one must be made to the other.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Tools;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Static, so it is shared by every FrmMain2 instance. GetUserItemInfo replaces it with a
        /// new list on each call, and other code can read it afterwards as the latest snapshot of
        /// the sale lines.
        /// </summary>
        public static List<UserItem> listUserItem;

        /// <summary>
        /// Applies a percentage discount to the selected line, or removes one, through FrmDiscount.
        /// The new unit price is built from the org_price and sale_price cells or the item's
        /// sale_prc. It must not fall below the purchase price (subject to the lessinPrice setting)
        /// or the lowest sale price. It is then passed to BizPrice.ChangePrice, and the row is
        /// marked with "31" so that a later recalculation keeps the edited price.
        /// </summary>
        private void btnDis_Click(object sender, EventArgs e)
        {
            //权限验证
            if (!AuthOper.Authorized("AA"))
                return;

            // Stays empty unless a discount is actually applied. At the end it is written into
            // both SpecType and discount_info, so a cancelled discount clears the line's marker
            // text.
            string spectype = "";//销售模式
            bi_item model = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
            decimal ItemOrgPrice = UtilityHandler.ToDecimal( dgvSaleDetail.SelectedRows[0].Cells["org_price"].Value);
            decimal ItemPrice = UtilityHandler.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value);
            // This setting is read as three cases. "1" refuses to discount a line already sold
            // below its original price. "2" always bases the discount on the original price. Any
            // other value bases it on the current price, or on sale_prc in the non-flagged branch.
            string IsMoreDiscount = BizSystem.GetValue("IsMoreDiscount", false);
            if (model == null)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "", false);
                return;
            }

            //零售特价打包不允许折扣
            if (model.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                return;
            }

            //赠送商品不允许折扣
            if (UtilityHandler.ToDecimal(dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value) == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                return;
            }

            decimal curprice = 0;
            // isListen is cleared before the modal dialog opens. The discount dialog is centred on
            // screen, unlike the price and quantity dialogs, which are centred on this form.
            using (var f = new FrmDiscount())
            {
                isListen = false;
                f.TopMost = true;
                f.StartPosition = FormStartPosition.CenterScreen;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Runs a second check with the chosen discount value, after the basic "AA"
                    // check at the top, so the permission decision can depend on how deep the
                    // discount is.
                    if (!AuthOper.Authorized("AA", f.Discount))
                        return;

                    // inprice stays 0 for any unit type other than "A" or "B". With 0, the
                    // purchase-price check further down can only trigger on a negative price.
                    decimal inprice = 0;
                    int itemId = model.item_id;
                    var p = BizPrice.GetInPrice(itemId);
                    // The quantity is used only when recomputing the normal price while cancelling
                    // a discount on an "A" unit line.
                    decimal qnty = GetMSQty(model);
                    if (model.unit_type == "A")
                    {
                        inprice = BizCommon.GetInPriceOfBranch("A", model.item_id, p.in_prc);
                    }
                    else if (model.unit_type == "B")
                    {
                        inprice = BizCommon.GetInPriceOfBranch("B", model.item_id, p.big_inprc);
                    }
                    // Items without zk_flag "1" skip all pricing and only get the "not allowed"
                    // message. StatisTotal still runs afterwards.
                    if (model.zk_flag == "1")//要允许件打折
                    {
                        //判断是否允许折扣
                        if (model.unit_type == "A")
                        {
                            // Cancelling restores the price. For item_flag "01" or "03" it goes
                            // back to the org_price cell. For other items it goes to the price
                            // from BizPrice.GetSalePrice, or to the plain sale_prc when that
                            // lookup fails.
                            if (f.isdisCancel)
                            {
                                //取消折扣
                                if (UtilityHandler.ToStringEx( dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value) == "31")
                                    spectype = "";
                                if (model.item_flag == "01" || model.item_flag == "03")
                                {
                                    curprice = ItemOrgPrice;
                                }
                                else
                                {
                                    SalePriceRet bret = BizPrice.GetSalePrice(model, "A", vipType, isIntegral, qnty, vipInfo);
                                    if (bret.bResult)
                                      curprice = bret.Price.Value;
                                    else
                                      curprice = model.sale_prc;
                                }
                            }
                            else
                            {
                                
                                // A line counts as already discounted when its current price is
                                // below its original price. Only IsMoreDiscount "1" blocks a
                                // second discount. Other values let the new discount stack or
                                // rebase.
                                if (ItemPrice < ItemOrgPrice)
                                {
                                    if (IsMoreDiscount=="1")
                                    {
                                        MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                        return;
                                    }

                                }
                                if (model.item_flag == "01" || model.item_flag == "03")
                                {
                                    // f.Discount is a percentage. For example, Discount 85 on an
                                    // original price of 20.00 gives 20.00 × 0.85 = 17.00.
                                    if(IsMoreDiscount=="2")
                                       curprice = ItemOrgPrice * (f.Discount / 100);
                                    else
                                       curprice = ItemPrice * (f.Discount / 100);
                                }
                                else
                                {
                                    //原价分支配货，如果销售单价<零售价，按照销售单价打折
                                    if (ItemPrice < model.sale_prc && IsMoreDiscount == "0")
                                    {
                                        curprice = ItemPrice * (f.Discount / 100);
                                    }
                                    else if (ItemPrice < model.sale_prc && IsMoreDiscount == "2")
                                    {
                                        curprice = ItemOrgPrice * (f.Discount / 100);
                                    }
                                    else
                                        curprice = model.sale_prc * (f.Discount / 100); //参考价应该是原始价（零售价）

                                    if (model.unit_type == "B")
                                    {
                                        curprice = curprice / model.unit_factor;
                                    }
                                }
                                // EditPrice and SpecialType are set here and set again after
                                // ChangePrice. A return on a failed check further down therefore
                                // still leaves these two cells holding the new price.
                                spectype = "31";
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = curprice;
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "31"; //要改价，所以标记为折扣，防止商品重算时被覆盖掉
                            }
                        }
                        else if (model.unit_type == "B")
                        {
                            if (f.isdisCancel)
                            {
                                //取消折扣
                                if (UtilityHandler.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value) == "31")
                                    spectype = "";
                                // The "B" recompute passes a quantity of 0, while the "A" path
                                // passes the line quantity.
                                SalePriceRet bret = BizPrice.GetSalePrice(model, "B", vipType, isIntegral, 0, vipInfo);
                                if (bret.bResult)
                                    curprice = bret.Price.Value;
                                else
                                    curprice = model.big_saleprc;
                            }
                            else
                            {
                                if (ItemPrice < ItemOrgPrice)
                                {
                                    if (IsMoreDiscount == "1")
                                    {
                                        MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                        return;
                                    }

                                }
                                // A "B" line always discounts from big_saleprc, whatever
                                // IsMoreDiscount says. For example, big_saleprc 120 with Discount
                                // 80 gives 96.
                                curprice = model.big_saleprc * (f.Discount / 100);//零售价*折扣
                                spectype = "31";
                                //折扣后价格更新
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = curprice;
                                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "31"; //要改价，所以标记为折扣，防止商品重算时被覆盖掉
                            }
                        }
                        //判断 curprice是否小于进价
                        if (curprice < inprice)
                        {
                            // lessinPrice decides what happens below the purchase price. Empty or
                            // "0" refuses the change. "1" allows it silently. "2" asks the
                            // cashier, and No cancels. Any other value falls through and allows
                            // it.
                            string mut = BizSystem.GetValue("lessinPrice", false);
                            if (string.IsNullOrEmpty(mut) || mut == "0")
                            {
                                MessageBoxEx.Show("不能低于进价", "", false);
                                return;
                            }
                            //  允许低于进价销售
                            else if (mut == "1")
                            {
                            }
                            else if (mut == "2")
                            {
                                DialogResult rd = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                   MessageBoxDefaultButton.Button1);
                                if (rd == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }

                        //判断 curprice是否小于商品最低售价
                        decimal dLowPrice = 0;

                        //20151106  最低售价取最低售价字段
                        if (model.unit_type == "A") dLowPrice = model.lowsale_prc;
                        else if (model.unit_type == "B") dLowPrice = model.lowsale_prc*model.unit_factor;
                        if (curprice < dLowPrice && dLowPrice > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价", "", false);
                            return;
                        }
                        // Everything from here on runs only after every check has passed.
                        // SpecialType is set to "31" even when the discount was cancelled, so a
                        // reset line stays protected from recalculation.
                        BizPrice.ChangePrice(dgvSaleDetail, dgvSaleDetail.CurrentRow.Index, curprice);
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = spectype;
                        //新增折扣信息更新
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = BizCommon.GetSpectype(spectype);
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = curprice;
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "31"; //要改价，所以标记为折扣，防止商品重算时被覆盖掉
                        dgvSaleDetail.Update();
                        // Logs the discount with the item id but, unlike the price and quantity
                        // logs, without the sheet number or text.
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx((int)MyConstant.LogType.DisType),
                            item_id = UtilityHandler.ToIntEx(model.item_id)
                        });

                        //客显
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djVideo = new DJVideo();
                            // The display shows the discount on a tenths scale. Discount 85 is
                            // shown as 8.5. The text is centred within 40 characters.
                            string scrText = string.Format("商品,货号({0}),单品折扣:{1} 折", model.item_subno, f.Discount / 10);
                            scrText = djVideo.PaddingCenter(scrText, 40);
                            List<string> listVideo = new List<string>();
                            listVideo.Add(scrText);
                            djVideo.SendVideoMsg(UtilityHandler.ToStringEx((int)MyConstant.LogType.DisType), listVideo);
                        }
                    }
                    else
                        MessageBoxEx.Show(this, "[" + dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value + "]不允许折扣", "", false);

                    // Runs after any OK from the dialog, including when the item was refused, but
                    // not after the early returns on failed checks.
                    StatisTotal();
                }
            }
        }

        //修改价格
        private void ChgFrmPrice()
        {
            // Opens FrmItemEdit in price mode, centred on this form. Any value of 0 or more is
            // passed to ChgPrice with isChgPrc set to true. A 0 turns the line into a gift there.
            bi_item model = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (model == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }

            using (var f = new FrmItemEdit(OperType.price, null, ""))
            {
                //标志:界面打开状态
                isListen = false;
                //根据当前界面大小确认弹出界面的显示位置
                Point sbPoint = new Point((Width / 2 - f.Width / 2), (Height / 2 - f.Height / 2));
                f.Location = sbPoint;

                f.TopMost = true;
                f.StartPosition = FormStartPosition.Manual;
                f.Text = "修改价格";
                // This dialog signals acceptance with DialogResult.Yes, not OK. A non-numeric
                // entry becomes whatever UtilityHandler.ToDecimal returns and is then
                // range-checked.
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    decimal result = UtilityHandler.ToDecimal(f.Result);
                    if (result >= 0)
                    {
                        ChgPrice(result, true);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "输入的价格不正确", "", false);
                    }
                }
            }

        }

        //改价格
        private void ChgPrice(decimal price, bool isChgPrc = false)
        {
            // The whole body is inside try/catch. Any exception is written to the log and the grid
            // keeps whatever cells were already updated.
            decimal inPrice = 0;
            try
            {
                bi_item model = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                if (model == null)
                {
                    MessageBoxEx.Show("没有选择行", "", false);
                    return;
                }

                //零售特价打包不允许价格修改
                if (model.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许改价！", "", false);
                    return;
                }

                //赠送商品不允许改价
                if (UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value) == 0)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！", "", false);
                    return;
                }

                //权限验证
                if (!AuthOper.Authorized("A9"))
                    return;

                //称重产品改价控制
                if (model.item_flag == "01")
                {
                    // Only the value "0" blocks price changes on weighed items. An empty or
                    // missing setting allows them.
                    string val = BizSystem.GetValue("elenumChangePrice", false);
                    if (val == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                        return;
                    }
                }

                // A price of 0 needs the extra "AE" permission and marks the memo as a gift. It
                // skips the purchase-price, lowest-price and return checks, which run only for
                // nonzero prices.
                if (price == 0)//变成赠品
                {
                    //权限验证
                    if (!AuthOper.Authorized("AE"))
                        return;

                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "赠送";
                }
                else
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "";

                    ItemPrice p = BizPrice.GetInPrice(model.item_id);
                    if (model.unit_type == "A")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("A", model.item_id, p.in_prc);
                    }
                    else if (model.unit_type == "B")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("B", model.item_id, p.big_inprc);
                    }

                    //判断是否能低于进价
                    string mut = BizSystem.GetValue("lessinPrice", false);
                    // The same lessinPrice rules as in the discount path. Here mut is read before
                    // the comparison, but it is used only when price is below inPrice.
                    if (price < inPrice)
                    {
                        if (string.IsNullOrEmpty(mut) || mut == "0")
                        {
                            MessageBoxEx.Show("不能低于进价", "", false);
                            return;
                        }
                        //  允许低于进价销售
                        else if (mut == "1")
                        {
                        }
                        else if (mut == "2")
                        {
                            DialogResult rd = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
                            if (rd == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    //判断是否能低于最低售价
                    decimal dLowPrice = 0;

                    //20151106  最低售价取最低售价字段
                    if (model.unit_type == "A") dLowPrice = model.lowsale_prc;
                    else if (model.unit_type == "B") dLowPrice = model.lowsale_prc*model.unit_factor;
                    if (price < dLowPrice && dLowPrice > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "", false);
                        return;
                    }

                    // When returning against a sheet without payment, the new price may not exceed
                    // the item's sale_prc in absolute value. Because both sides use Math.Abs,
                    // negative return prices are compared correctly.
                    if (sellWay == SellWay.ret && isNoPayRet)
                    {
                        if (Math.Abs(price) > Math.Abs(model.sale_prc))
                        {
                            MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                            return;
                        }
                    }
                }

                //改价之后进行飞 0 处理
                string IsMoney = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyround = BizSystem.GetValue("moneyround", false);
                // Setting "1" rounds the unit price through GetPosdecimal and stores the
                // difference in round_amt. For example, 9.987 rounded to 9.99 stores -0.003.
                // Setting "2" instead rounds the line amount further down. Only one of the two
                // ever applies.
                if (IsMoney == "1")//单价保留两位小数逻辑
                {
                    decimal posprice = BizPrice.GetPosdecimal(price);
                    if (posprice != price)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = price - posprice;
                    }
                    price = posprice;
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value = BizCommon.FormatPrice(price);
                // Only for item_flag "03" items changed from the price dialog does the original
                // price move too. This keeps the next discount on those lines working from the new
                // price.
                if ((model.item_flag == "03") && (isChgPrc == true))
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value = BizCommon.FormatPrice(price);
                }
                string msg = BizSystem.GetValue("eleIsDouPrice", false);
                // The amount is quantity times the freshly formatted sale_price cell. Weighed
                // items are doubled when eleIsDouPrice is "1". For example, 0.5 × 12.00 gives
                // 6.00, which becomes 12.00.
                decimal itemAmt = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value) * UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                if (model.item_flag == "01" && msg == "1")
                {
                    itemAmt = itemAmt * 2;
                }

                if (IsMoney == "2")//金额保留两位小数逻辑
                {
                    decimal posprice = BizPrice.GetPosdecimal(itemAmt);
                    if (posprice != itemAmt)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = itemAmt - posprice;
                    }
                    itemAmt = posprice;
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(itemAmt);

                // For this trade type only, the line shows price divided by original price as a
                // percentage. For example, 8 / 10 × 100 shows as "80%".
                if (SysPara.Trade == PosTrade.ruihong)
                {
                    decimal itemOriPrice = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value);
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice((price) / (itemOriPrice) * 100)) + "%";
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                // Writes marker "30" into SpecType, SpecialType and discount_info. This overrides
                // any "31" discount marker left by btnDis_Click on the same line.
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "30";
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = BizCommon.FormatPrice(price);
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "30"; //要改价，所以标记为折扣，防止商品重算时被覆盖掉
                //新增折扣信息更新
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = BizCommon.GetSpectype("30");
                dgvSaleDetail.Update();
                //记录日志
                BizLog.AddLog(new pos_log
                {
                    oper_type = UtilityHandler.ToStringEx((int)MyConstant.LogType.modPrc),
                    item_id = model.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "价格改为：" + price.ToString()
                });

                // The customer display text is padded to 40 characters and sent under the
                // price-change log type.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo djVideo = new DJVideo();

                    string scrText = "将商品,货号(" + model.item_subno + ")价格改为:" + price.ToString();
                    scrText = djVideo.PaddingCenter(scrText, 40);
                    List<string> listVideo = new List<string>();
                    listVideo.Add(scrText);
                    djVideo.SendVideoMsg(MILELOR.Utility.UtilityHandler.ToStringEx((int)MyConstant.LogType.modPrc), listVideo);
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        //修改数量---从键盘输入
        private void QtyFrmAddSub()
        {
            // Opens FrmItemEdit in quantity mode, centred on this form. It rejects zero and
            // negative entries, so a return line's sign is applied later inside QtyAddSub, not
            // typed by the cashier.
            bi_item model = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (model == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }

            using (var f = new FrmItemEdit(OperType.qnty, null, ""))
            {
                //标志:界面打开状态
                isListen = false;
                //根据当前界面大小确认弹出界面的显示位置
                Point sbPoint = new Point((Width / 2 - f.Width / 2), (Height / 2 - f.Height / 2));
                f.Location = sbPoint;

                f.TopMost = true;
                f.StartPosition = FormStartPosition.Manual;
                f.Text = "修改数量";
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    decimal result = UtilityHandler.ToDecimal(f.Result);
                    if (result > 0)
                    {
                        QtyAddSub(result);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "数量不正确","", false);
                    }
                }
            }
        }

        //修改数量1
        private void QtyAddSub(decimal qnty)
        {
            // Sets the current row's quantity to qnty. The new quantity first goes through a stock
            // check and, when it is smaller, the "A0" permission. The line amount is then
            // recomputed from sale_price, and ChangeQty and StatisTotal run. A negative qnty in
            // return mode comes from the sign flip below.
            bi_item model = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            decimal oldQnty = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value);
            decimal newQnty = qnty;
            if (model == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }

            if (model.itemcs_flag == "1")
            {
                MessageBoxEx.Show("特价打包促销商品不允许修改数量！", "", false);
                return;
            }

            // Stock is checked in "A" units. For a "B" line with unit_factor 6, changing 2 to 3
            // compares 12 with 18, so the change adds 6.
            if (model.unit_type == "B")
            {
                oldQnty = oldQnty * model.unit_factor;
                newQnty = newQnty * model.unit_factor;
            }

            //检查商品库存
            decimal exQty = ExistsSaleQty(model);
            // The quantity checked is the other lines' existing quantity plus this line's change.
            // For this trade type, a separate quantity source and check replace the default
            // result.
            bool qtyOk = FrmCommon.CheckItemQty(this, model, (newQnty + exQty) - oldQnty, sellWay);
            if (SysPara.Trade == PosTrade.ruihong)
            {
                exQty = ExistsSaleQtyFZ(model);
                qtyOk = FrmCommon.CheckItemQtyFZ(this, model, (newQnty + exQty) - oldQnty, sellWay, "");
            }

            if (qtyOk)
            {
                // Only a decrease needs permission. An increase, or an unchanged quantity, goes
                // straight through.
                if (newQnty < oldQnty)
                {
                    //控制只有数量减少时才需要权限验证
                    //权限验证
                    if (!AuthOper.Authorized("A0"))
                        return;
                }

                // In return mode the quantity is always stored as negative, whatever sign was
                // passed in. The sale amount computed below therefore becomes negative too.
                if (sellWay == SellWay.ret)
                    qnty = Math.Abs(qnty) * (-1);

                if (sellWay == SellWay.ret && isNoPayRet)
                {
                    // When returning against a sheet, the returned amount may not exceed
                    // model.item_qty.
                    if (Math.Abs(qnty) > model.item_qty)
                    {
                        MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！", "", false);
                        return;
                    }
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value = BizCommon.FormatQty(qnty);
                string msg = BizSystem.GetValue("eleIsDouPrice", false);
                // Uses the same doubling rule for weighed items as ChgPrice. Only the amount is
                // rounded here (setting "2"). Setting "1" has no effect because the price is
                // unchanged.
                decimal itemAmt = qnty * UtilityHandler.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                if (model.item_flag == "01" && msg == "1")
                {
                    itemAmt = itemAmt * 2;
                }

                string IsMoney = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string moneyround = BizSystem.GetValue("moneyround", false);
                if (IsMoney == "2")//金额保留两位小数逻辑
                {
                    decimal posprice = BizPrice.GetPosdecimal(itemAmt);
                    if (posprice != itemAmt)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = itemAmt - posprice;
                    }
                    itemAmt = posprice;
                }

                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(itemAmt);
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                //记录日志
                BizLog.AddLog(new pos_log
                {
                    oper_type = UtilityHandler.ToStringEx((int)MyConstant.LogType.modNum),
                    item_id = model.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "修改数量为：" + qnty.ToString()
                });

                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo djVideo = new DJVideo();

                    string scrText = "将商品,货号(" + model.item_subno + ")数量改为:" + qnty.ToString();
                    scrText = djVideo.PaddingCenter(scrText, 40);
                    List<string> listVideo = new List<string>();
                    listVideo.Add(scrText);
                    djVideo.SendVideoMsg(MILELOR.Utility.UtilityHandler.ToStringEx((int)MyConstant.LogType.modNum), listVideo);
                }

                //批发--根据客户有数量折扣
                ChangeQty(model);
                StatisTotal();
            }
        }

        //关闭窗体时，退出程序
        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception is logged and the close is not cancelled, so the form can still close
            // after a failed device shutdown.
            try
            {
                // Refuses to close while a sale is in progress. Setting e.Cancel keeps the form
                // open.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "", false);
                    e.Cancel = true;
                    return;
                }
                //检查有无挂单
                string posInFetchNo = BizSystem.GetValue("posInFetchNoExit", false);
                // Held orders block closing unless posInFetchNoExit is set to something other than
                // empty or "1".
                if (string.IsNullOrEmpty(posInFetchNo) || posInFetchNo == "1")
                {
                    BizSale p = new BizSale();
                    int count = p.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }

                // When isShowDialog is false, the close goes ahead without the user-leave, backup
                // and device shutdown steps below.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The handler detaches itself first. Application.Exit raises FormClosing
                        // again, and without this the checks and prompt would run a second time.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain2_FormClosing);
                        //收银员离开
                        bizPosUser.UserLeave();
                        // Records the cashier leaving and backs up the sale data before any
                        // devices are closed.
                        bizSale.BakSaleData();
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            //客显
                            DJVideo djVideo = new DJVideo();

                            string scrText = "退出软件";
                            scrText = djVideo.PaddingCenter(scrText, 40);
                            List<string> listVideo = new List<string>();
                            listVideo.Add(scrText);
                            djVideo.SendVideoMsg(MILELOR.Utility.UtilityHandler.ToStringEx((int)MyConstant.LogType.exitSoft), listVideo);
                            DJVideo.exitWfSDK();
                        }
                        //消毁易博丹健
                        string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                        // These three scale names get a create-then-destroy call on the
                        // EBDingJianNew communication link before exit.
                        if (scalgeName == "PS1XD" || scalgeName == "PS1X6" || scalgeName == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }
                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        // Checks Config.xml just before Application.Exit ends the message loop.
                        MILELOR.Utility.Xml.CheckConfig("Config.xml");

                        Application.Exit();
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }
        /// <summary>
        /// 主界面有效期提醒
        /// </summary>
        /// <param name="vaildDate"></param>
        private void ShowMsg(string vaildDate) 
        {
                // An empty string or one that cannot be parsed shows nothing. Otherwise the
                // reminder appears when fewer than 5 whole days remain.
                if (!string.IsNullOrEmpty(vaildDate))
                {
                    string strVaildDate = vaildDate;
                    DateTime? testDate = UtilityHandler.ToDateTime(strVaildDate, null);
                    if (testDate != null)
                    {
                        // Days truncates toward zero, and the message adds 1. An expiry 3.6 days
                        // away gives 3 and reads "4 days". Dates already past give 0 or less and
                        // still show the reminder.
                        int timeSpan = (testDate.Value - DateTime.Now).Days;
                        if (timeSpan < 5)
                        {
                            string tip = string.Format("您的企业账户[{0}]机构编号[{1}]离过期还有{2}天，请及时联系供应商续费！", SysPara.softid, SysPara.BranchNo, timeSpan + 1);
                            MessageBoxEx.Show(tip, MessageBoxButtons.OK);
                        }
                    }
                }
        }

        //收集商品信息，用于积分转换/经典优惠等计算
        private List<UserItem> GetUserItemInfo()
        {
            // Replaces the shared static list rather than clearing it, so any earlier reference
            // keeps the old snapshot.
            listUserItem = new List<UserItem>();
            //收集商品信息，用于计算会员价 20130820
            if (dgvSaleDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    bi_item modelItem = (bi_item)dgvSaleDetail.Rows[i].Cells["bi_item"].Value;
                    // Skips rows with no item, item id 0, or packaged items (itemcs_flag "1").
                    // Those rows never reach the offer calculations.
                    if (modelItem != null && modelItem.item_id != 0 && modelItem.itemcs_flag != "1")//打包品称不会产生优惠
                    {
                        decimal itemQty = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value);
                        decimal itemPrice = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_price"].Value);
                        string unitType = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[i].Cells["unit_type"].Value);
                        decimal itemAmt = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_amt"].Value);
                        decimal orgprice = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells["org_price"].Value);
                        int order = UtilityHandler.ToIntEx(dgvSaleDetail.Rows[i].Cells["flow_id"].Value);
                        // Each entry copies the row's current quantity, price, amount, unit type
                        // and original price, and records flow_id as Order, so the consumer can
                        // match results back to grid rows.
                        UserItem item = new UserItem(UserItem.Style.LOOKUPSHOW, modelItem);
                        item.item_qty = itemQty;
                        item.sale_amt = itemAmt;
                        item.sale_prc = itemPrice;
                        item.unit_type = unitType;
                        item.org_prc = orgprice;
                        item.Order = order;
                        listUserItem.Add(item);
                    }
                }
            }
            // The list is returned and also left in listUserItem. An empty grid yields an empty
            // list, not null.
            return listUserItem;
        }
    }
}
