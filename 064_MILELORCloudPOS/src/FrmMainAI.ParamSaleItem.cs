/*
 * Adds one item to the current sale as a new cart row and refreshes the cart panel around it. It
 * works out the unit price and line amount first. For returns it makes the amounts negative. For
 * normal sales it applies level and cost-price checks and the lowest-price check, and it asks for
 * a salesperson when that is configured. It may then ask for a manual price or read a weight,
 * either through a dialog or from the main weight panel. It then rounds the amount and builds a
 * UserItem row, adds it to listUserItem and rebuilds pnlSaleDetail. Rebuilding can re-price
 * earlier rows of the same item at a quantity price. The method finishes with logging, video,
 * speech and totals. It shares form state with other members: itemList and oldkg for stacked
 * weighing, Predeckg for repeat-weight checks, listUserItem, paenEx, poisonQty, sellWay, sheetNo,
 * vipType and vipInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.Service;
using System.Drawing;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Cloud.POS.Pay;
using System.Security.Cryptography;
using OperEvent = MILELOR.Cloud.POS.Model.LogType;
using bi_itemEx = MILELOR.Cloud.POS.Model.bi_item;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 商品录入
        /// <summary>
        ///  采购录入小码
        /// </summary>
        /// <param name="item">商品资料</param>
        /// <param name="param">录入商品附加参数</param>
        private void AddSaleItem(bi_item item, AddSaleItemParam param)
        {
            // Any exception is written to the log and not rethrown, so the caller cannot tell a
            // failed add from a cancelled one. The finally block still runs after every early
            // return.
            try
            {
                // integralFlag is reassigned along the pricing paths. IsEditPrice records whether
                // a zero-price weighed item may get a keyed-in price. IsConSn marks stacked
                // weighing, where the scale reading is cumulative.
                string integralFlag = "";
                bool IsEditPrice = false;
                bool IsConSn = false;
                // oldkg is the total quantity of rows already kept in itemList. Rows are added
                // there only under stacked weighing. For example, rows of 0.5 and 0.3 give oldkg
                // 0.8, which is later subtracted from the scale reading.
                if ( itemList == null ||  itemList.Count == 0)
                {
                    oldkg = 0;
                }
                else
                {
                    oldkg = itemList.Sum(t => t.item_qty);
                }
                // Both settings are compared as strings later. Doubling happens only when
                // sCanDoublePrice is "1" and barCodetype is not "07".
                string sCanDoublePrice = BizSystem.GetValue(SysIds.eleIsDouPrice, false);/*是否按斤翻倍*/
                string barCodetype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                // An empty scale name is replaced by the sentinel "无电子秤_none". Every later scale
                // check compares against this exact literal, so the two must stay identical.
                string salescale = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(salescale))
                {
                    salescale = "无电子秤_none";
                }

                // In the 电子秤按斤销售 path only Price is set on _spr. SaleType, SaleSheet_no and
                // roundAmt keep the defaults of a new SalePriceRet.
                SalePriceRet _spr = new SalePriceRet();
                SpecLevelResult _spl = new SpecLevelResult();
                decimal amt;


                // IsRound is checked against "2" and "12" before the final rounding. moneyround
                // decides whether a rounded promotional row gets SpecType "20".
                string IsRound = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = BizSystem.GetValue(SysIds.moneyround, false);
                bool IsConWeight = SysPara.Instance.SelScaleShow.IsConWeight;

                // All pricing results are written to this row. It reaches listUserItem and the
                // panel only near the end, so every early return discards it.
                UserItem ucpSaleItem = new UserItem(UserItem.Style.ShowSaleItem, item, null);
                ucpSaleItem.sale_memo = param.sale_memo;
                // For 硬退货 both quantities are forced negative before any amount is computed. Every
                // product below then comes out negative without further sign handling.
                if (sellWay == SellWay.硬退货)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    param.addNum = -Math.Abs(param.addNum);
                }
                //校验选择营业员
                string IsInputMainNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                // When PosMustInputItemNo is "1", a salesperson must be chosen before the item is
                // added. The dialog is prefilled from the first control in pnlSaleDetail, if there
                // is one.
                if (IsInputMainNo == "1")
                {
                    string sSaleManCode = string.Empty;
                    string sSaleManName = string.Empty;
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        sSaleManName = (pnlSaleDetail.Controls[0] as UserItem).SaleManName;
                        sSaleManCode = (pnlSaleDetail.Controls[0] as UserItem).SaleMan;
                    }
                    using (FrmSaleMan frmSale = new FrmSaleMan(sSaleManName, sSaleManCode))
                    {
                        bool Authorized = false;
                        // Authorization is checked against the dialog's Tag in lower case. A
                        // refusal, like a cancelled dialog, returns before any price work is done.
                        Authorized = AuthOper.Authorized(frmSale.Tag.ToStringEx().ToLower(), "", "");
                        if (!Authorized)
                        {
                            return;
                        }
                        frmSale.TopMost = true;
                        if (frmSale.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        ucpSaleItem.SaleManName = frmSale.saleManName;
                        UIHelper.SetText(lblSaleMan, frmSale.saleManName);
                        ucpSaleItem.SaleMan = frmSale.saleMan;

                        // The message text identifies the item by item_subno. In the 服装 trade with
                        // a colour-size record, it uses colorcm_bar instead. The same text goes to
                        // the log and to the video message.
                        string barCodeMsg = string.Format("商品货号：{0}", item.item_subno);

                        if (SysPara.Trade == PosTrade.服装)
                        {
                            if (param.colorcm != null)
                            {
                                barCodeMsg = string.Format("商品色码：{0}", param.colorcm.colorcm_bar);
                            }
                        }

                        BizLog.AddLog(new pos_log() { oper_type = OperEvent.客户接待.ToStringEx(), oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frmSale.saleMan, frmSale.saleManName, barCodeMsg) });


                        string barCodeSpeak = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frmSale.saleMan, frmSale.saleManName, barCodeMsg);

                        SendMsgToVideo(LogType.客户接待, barCodeSpeak);
                    }

                }

                // Any selltype other than 电子秤按斤销售 goes through the full price lookup and all price
                // checks. 电子秤按斤销售 takes item.sale_prc directly in the else branch.
                if (SellWay.电子秤按斤销售 != param.selltype)
                {

                    // Passing 0 as the quantity gives the single-item price. A multi-quantity
                    // price is applied separately when the cart is rebuilt.
                    _spr = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, isIntegral, 0.0M, vipInfo, 0, param.isEighteen);
                    integralFlag = _spr.Is_integral == true ? "1" : "0";
                    // A zero price is accepted only for item_flag "01" items, and only in one of
                    // two cases. First, an auto item with the main weight panel shown, where
                    // IsEditPrice depends on a stable reading above zero. Second, a manual pick
                    // with IsAllowEditPrice_Weight and a configured scale. Any other zero-price
                    // item, except item_flag "03", stops with a message.
                    if (_spr.Price.Value == 0 && item.item_flag != "03")
                    {
                        if (item.item_flag == "01" && _spr.Price.Value == 0 && param.isAutoItem && SysPara.Instance.SelScaleShow.IsShowMain)               /*不需要设置按斤销售价*/
                        {
                            if (SysPara.Instance.SelScaleShow.IsShowMain)
                            {                               

                                Log.WriteDebug(" oldkg：" + oldkg);

                                Log.WriteDebug(" ucpnlWegiht.bstate：" + oldkg + " ucpnlWegiht.lblWeight：" + ucpnlWegiht.lblWeight.Text.ToDecimal());
                                if (ucpnlWegiht.bstate && ucpnlWegiht.lblWeight.Text.ToDecimal() > 0)
                                {
                                    IsEditPrice = true;
                                }
                                else
                                {
                                    IsEditPrice = false;
                                }
                            }
                        }
                        else if (item.item_flag == "01" && (decimal.Zero == _spr.Price.Value && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && !param.isAutoItem) && salescale != "无电子秤_none")   /*未设置按斤销售价  使用电子秤*/
                        {
                            IsEditPrice = true;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！", string.Empty);
                            return;
                        }
                    }
                    // Level pricing applies only to unit "A" items with zk_flag "1". The base is
                    // item.sale_prc, or the looked-up member price when vipType is set and no
                    // promotion type was returned. The level price replaces _spr only when it is
                    // lower, and it then marks the row with SpecCode.MJCX and the level sheet.
                    if (param.unitType == "A" && item.zk_flag == "1")
                    {
                        _spl = BizPrice.GetSpecLevelPrice(item);
                        if (_spl != null && _spl.SpecLevels != null)
                        {
                            var price = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace((_spr.SaleType)))
                            {
                                price = _spr.Price.Value;
                                integralFlag = _spr.Is_integral == true ? "1" : "0";
                            }
                            var prc = BizCommon.GetSpecLevelPrice(_spl.SpecLevels, price, param.saleQty, item.sale_prc);
                            integralFlag = _spr.Is_integral == true ? "1" : "0";
                            if (prc < _spr.Price.Value)
                            {
                                _spr.SaleSheet_no = _spl.sheet_no;
                                _spr.Price = prc;
                                _spr.SaleType = SpecCode.MJCX;
                            }
                            integralFlag = _spr.Is_integral == true ? "1" : "0";
                        }
                    }
                    // With itemcs_flag "1", the amount is the unit price itself, regardless of
                    // quantity. Otherwise it is price times item_qty when addNum is 0, else price
                    // times addNum. Two-place formatting uses ToString("0.00"), which rounds, so
                    // 12.99 × 0.347 = 4.50753 becomes 4.51.
                    if (item.itemcs_flag == "1")
                    {
                        amt = _spr.Price.Value;
                        if (sellWay == SellWay.硬退货)
                        {
                            amt = -Math.Abs(amt);
                        }
                    }
                    else
                    {
                        if (param.addNum == 0)
                        {
                            amt = (_spr.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            if (param.isEighteen)
                            {
                                // CZBarAmtRule "1" switches the addNum product to ToDecimalCut(2).
                                // A missing setting is treated as "0". The switch is only
                                // reachable for isEighteen codes or scanSource 1.
                                string sCZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(sCZBarAmtRule))
                                {
                                    sCZBarAmtRule = "0";
                                }
                                if (sCZBarAmtRule == "1")
                                {
                                    amt = (_spr.Price.Value * param.addNum).ToDecimalCut(2).ToDecimal();
                                }
                                else
                                {
                                    amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }
                            }
                            else
                            {
                                if (param.scanSource == 1)//扫描条码
                                {
                                    string sCZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                    if (string.IsNullOrEmpty(sCZBarAmtRule))
                                    {
                                        sCZBarAmtRule = "0";
                                    }
                                    if (sCZBarAmtRule == "1")
                                    {
                                        amt = (_spr.Price.Value * param.addNum).ToDecimalCut(2).ToDecimal();
                                    }
                                    else
                                    {
                                        amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                    }
                                }
                                else
                                {
                                    amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }                                
                            }
                        }
                    }
                    // Returns skip both price-floor checks.
                    if (sellWay != SellWay.硬退货)
                    {
                        // The price is compared with the cost price. Cost is big_inprc when the
                        // item's unit_type is "B", else in_prc.
                        Result _r = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, param.unitType, _spr, amt);
                        // Only item_flag "00" items are reverted. The fallback is the original
                        // price: sale_prc for unit "A", and for unit "B" big_saleprc, or sale_prc
                        // × unit_factor when big_saleprc is 0 (plain sale_prc when the factor is 0
                        // too). The promotion fields are then cleared, and the amount is
                        // recomputed from item_qty rather than addNum.
                        if (!_r.bResult && item.item_flag == "00")
                        {
                            MessageBoxEx.Show(this, _r.errMsg + ",系统自动转原价销售", string.Empty);
                            decimal newPrc = 0;
                            decimal cp = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                            if (param.unitType == "A")
                            {
                                newPrc = item.sale_prc;
                            }
                            else if (param.unitType == "B")
                            {
                                if (item.big_saleprc == 0)
                                {
                                    if (item.unit_factor == 0)
                                    {
                                        newPrc = item.sale_prc;
                                    }
                                    else
                                    {
                                        newPrc = item.sale_prc * item.unit_factor;
                                    }
                                }
                                else
                                {
                                    newPrc = item.big_saleprc;
                                }
                            }
                            string memo1 = string.Format("促销价{0}不能低于进价{1},转原价{2}", _spr.Price.Value, cp, newPrc);

                            // Each reason is appended to sale_memo with "|" as separator, so
                            // earlier memos on the row are kept.
                            ucpSaleItem.sale_memo = ucpSaleItem.sale_memo.ToStringEx(true) == "" ? memo1 : ucpSaleItem.sale_memo + "|" + memo1;
                            _spr.Price = newPrc;
                            amt = (_spr.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            _spr.SaleType = string.Empty;
                            _spr.SaleSheet_no = string.Empty;
                            _spr.roundAmt = 0;
                        }
                        else if (!string.IsNullOrEmpty(_r.errMsg) && item.item_flag == "00")
                        {
                            DialogResult result = MessageBoxEx.Show(this, _r.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == System.Windows.Forms.DialogResult.No)
                            {
                                return;
                            }
                        }

                        // lowPriceA is the minimum allowed price and lowPriceB is the original
                        // price to fall back to, both scaled to the chosen unit. For example, unit
                        // "B" with lowsale_prc 2, unit_factor 12, big_saleprc 0 and sale_prc 3
                        // gives floor 24 and fallback 36.
                        decimal lowPriceA = 0;
                        decimal lowPriceB = 0;
                        if (param.unitType == "A")
                        {
                            lowPriceA = item.lowsale_prc;
                            lowPriceB = item.sale_prc;
                        }
                        else if (param.unitType == "B")
                        {
                            lowPriceA = item.lowsale_prc * item.unit_factor;
                            if (item.big_saleprc == 0)
                            {
                                if (item.unit_factor == 0)
                                {
                                    lowPriceB = item.sale_prc;
                                }
                                else
                                {
                                    lowPriceB = item.sale_prc * item.unit_factor;
                                }
                            }
                            else
                            {
                                lowPriceB = item.big_saleprc;
                            }
                        }
                        // A floor of 0 disables the check, and item_flag "03" items are exempt
                        // because they are always priced by hand later.
                        if (_spr.Price.Value < lowPriceA && lowPriceA > 0 && item.item_flag != "03")
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价，系统自动转原价销售", string.Empty);

                            string memo = string.Format("{0}低于最低价{1},转原价{2}", _spr.Price.Value, lowPriceA, lowPriceB);
                            ucpSaleItem.sale_memo = ucpSaleItem.sale_memo.ToStringEx(true) == "" ? memo : ucpSaleItem.sale_memo + "|" + memo;

                            _spr.Price = lowPriceB;
                            amt = (_spr.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            _spr.SaleType = string.Empty;
                            _spr.SaleSheet_no = string.Empty;
                            _spr.roundAmt = 0;
                        }
                    }
                }
                else
                {
                    // This path applies no promotion, level or floor checks. The amount rules are
                    // the same as above, except that a scan source does not change the rounding.
                    _spr.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                        amt = _spr.Price.Value;
                    else
                    {
                        if (param.addNum == 0)
                        {
                            amt = (_spr.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            if (param.isEighteen)
                            {
                                string sCZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(sCZBarAmtRule))
                                {
                                    sCZBarAmtRule = "0";
                                }
                                if (sCZBarAmtRule == "1")
                                {
                                    amt = (_spr.Price.Value * param.addNum).ToDecimalCut(2).ToDecimal();
                                }
                                else
                                {
                                    amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }
                            }
                            else
                            {
                                amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                            }
                        }
                    }
                }

                // The row takes its price, rounding, promotion type and integral flag from _spr.
                // SaleType "40" stores the item's master_id as SpecSheet in place of a promotion
                // sheet number.
                ucpSaleItem.round_amt = _spr.roundAmt.ToStringAmtEx().ToDecimal();
                ucpSaleItem.sale_prc = _spr.Price.Value;
                if (_spr.SaleType == "40")
                {
                    ucpSaleItem.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    ucpSaleItem.SpecSheet = _spr.SaleSheet_no;
                }
                ucpSaleItem.SpecType = _spr.SaleType;
                ucpSaleItem.is_integral = _spr.Is_integral == true ? "1" : "0";
                ucpSaleItem.item_qty = item.item_qty;

                // Colour and size fields are copied only in the 服装 trade, and only when a
                // colour-size record came with the scan.
                if (SysPara.Trade == PosTrade.服装)
                {
                    if (param.colorcm != null)
                    {
                        ucpSaleItem.colorId = param.colorcm.color_id;
                        ucpSaleItem.cmId = param.colorcm.cm_id;

                        ucpSaleItem.colorName = param.colorcm.color_name;
                        ucpSaleItem.cmName = param.colorcm.cm_name;
                        ucpSaleItem.colorcmBar = param.colorcm.colorcm_bar;
                    }
                }

                // For unit "B", a branch other than "0000" may override item.big_saleprc with the
                // branch price. org_prc then falls back to sale_prc × unit_factor when big_saleprc
                // is 0; for example, 3 × 12 gives 36.
                if (param.unitType == "B")
                {
                    ucpSaleItem.unit = item.maxunit_no;

                    if (SysPara.BranchNo != "0000")
                    {
                        var branchPriceInfo = BizPrice.GetbranchPrice(item, param.unitType + "S");
                        if (branchPriceInfo.bResult)
                            item.big_saleprc = branchPriceInfo.Price.Value;
                        integralFlag = branchPriceInfo.Is_integral == true ? "1" : "0";
                    }
                    ucpSaleItem.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    ucpSaleItem.unit = item.unit_no;
                    ucpSaleItem.org_prc = item.sale_prc;
                }
                //先进行过磅
                if (param.isClick && item.item_flag == "01" && salescale != "无电子秤_none" && param.unitType == "A" && item.itemcs_flag != "1")
                {
                    //需要按键盘输入金额:不允许称自动取重量,改价 
                    if ((decimal.Zero == item.sale_prc || decimal.Zero == item.sale_prc) && (IsEditPrice || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight))
                    {

                        // Used for zero-price weighed items when price editing is allowed. The
                        // entered price must not fall below the unit's minimum price.
                        FrmItemEdit fkey = new FrmItemEdit(OperType.部分商品改价, item, param.unitType);
                        // The dialog's left edge is placed at the horizontal centre of
                        // pnlItemDetail, and the dialog is centred vertically on that panel.
                        fkey.Location = new Point(this.pnlItemDetail.Location.X + (this.pnlItemDetail.Width / 2), this.pnlItemDetail.Location.Y + (this.pnlItemDetail.Height / 2) - (fkey.Height / 2));
                        fkey.StartPosition = FormStartPosition.Manual;
                        if (fkey.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                        decimal prc = fkey.Result;
                        decimal lowPriceA = 0;
                        if (param.unitType == "A")
                            lowPriceA = item.lowsale_prc;
                        else if (param.unitType == "B")
                            lowPriceA = item.lowsale_prc * item.unit_factor;
                        if (prc < lowPriceA && lowPriceA > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价", string.Empty);
                            return;
                        }
                        ucpSaleItem.org_prc = prc;
                        _spr.Price = prc;
                        var beforeSalePrc = ucpSaleItem.itemInfo.sale_prc;
                        var beforeBigSalePrc = ucpSaleItem.itemInfo.big_saleprc;
                        // The entered price is written into item temporarily so that GetSalePrice
                        // applies member and promotion rules to it. Afterwards sale_prc and
                        // big_saleprc are restored, but sale_oldPrc keeps the entered price.
                        ucpSaleItem.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = ucpSaleItem.org_prc;
                        ucpSaleItem.sale_prc = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0, false).Price.ToDecimal();
                        _spr.Price = ucpSaleItem.sale_prc;

                        item.sale_prc = beforeSalePrc;
                        item.big_saleprc = beforeBigSalePrc;

                        BizPrice.ChangePrice(ucpSaleItem, ucpSaleItem.sale_prc, false, null);
                    }
                    // When the main weight panel is hidden, the FrmScaleItem dialog supplies the
                    // weight, amount and price. Otherwise the reading is taken from ucpnlWegiht.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        //如果需要，电子
                        FrmScaleItem scaleItem = new FrmScaleItem(item, _spr.Price.Value, oldkg);
                        DialogResult result = scaleItem.ShowDialog();
                        if (result != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        // Stacked weighing is enabled only for the named scale models, and only
                        // when IsConWeight is set.
                        if (IsConWeight && (salescale == "大华ACS-A" || salescale == "PBX-OS2系列"))           /*叠加重量*/
                            IsConSn = true;

                        Log.WriteDebug("读取后的重量:" + scaleItem.deckg);

                        // The branch depends on the incoming quantity. A value between 0 and 1
                        // caps the weight: a reading above it abandons the add. A value of 1 or
                        // more takes the weight as it is. Zero or negative, as for returns, makes
                        // both weight and amount negative.
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            if (scaleItem.deckg <= item.item_qty)
                            {
                                amt = scaleItem.deAmt;
                                ucpSaleItem.item_qty = scaleItem.deckg;
                                // Doubling multiplies amount and quantity by two and logs it. For
                                // example, 0.4 kg at 6.00 becomes 0.8 and 12.00.
                                if ("1" == sCanDoublePrice && "07" != barCodetype)
                                {
                                    BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt.ToString() + "金额 翻倍为：" + (amt * 2).ToString(), oper_type = OperEvent.其他.ToStringEx() });
                                    amt = (amt * 2);
                                    ucpSaleItem.item_qty = ucpSaleItem.item_qty * 2;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            amt = scaleItem.deAmt;
                            ucpSaleItem.item_qty = scaleItem.deckg;
                            if ("1" == sCanDoublePrice && barCodetype != "07")
                            {
                                BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt.ToString() + "金额 翻倍为：" + (amt * 2).ToString(), oper_type = OperEvent.其他.ToStringEx() });
                                amt = (amt * 2);
                                ucpSaleItem.item_qty = ucpSaleItem.item_qty * 2;
                            }
                        }
                        else
                        {
                            amt = -Math.Abs(scaleItem.deAmt);
                            ucpSaleItem.item_qty = -Math.Abs(scaleItem.deckg);
                            if ("1" == sCanDoublePrice && barCodetype != "07")
                            {
                                BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt.ToString() + "金额 翻倍为：" + (amt * 2).ToString(), oper_type = OperEvent.其他.ToStringEx() });
                                amt = (amt * 2);
                                ucpSaleItem.item_qty = ucpSaleItem.item_qty * 2;
                            }
                        }
                        //如果改价，则记录日志
                        if (_spr.Price.Value != scaleItem.dprice)
                        {
                            ucpSaleItem.sale_prc = scaleItem.dprice;
                            BizLog.AddLog(new pos_log() { oper_type = OperEvent.改价.ToStringEx(), item_id = item.item_id, sheet_no = sheetNo, oper_txt = "改价为：" + scaleItem.dprice.ToString() + " ，原价：" + _spr.Price.Value.ToString() });

                        }

                    }
                    else
                    {
                        // The weight panel shows the price and name of the item being weighed.
                        UIHelper.SetText(ucpnlWegiht.lblPrice, BizCommon.FormatPrice(_spr.Price.Value));
                        UIHelper.SetText(ucpnlWegiht.lblName, item.item_name);

                        if (IsConWeight && (salescale == "大华ACS-A" || salescale == "PBX-OS2系列" || salescale == "PBX-OS2X"))
                            IsConSn = true;

                        // bw is the scale's stable flag and thkg the displayed weight. Either one
                        // failing lets the operator key a weight, but only when
                        // IsAllowEditWight_Weight is set.
                        bool bw = ucpnlWegiht.bstate;
                        decimal thkg = ucpnlWegiht.lblWeight.Text.ToDecimal();
                        /*划价处理*/
                        if (!bw || thkg <= 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (var fkey = new FrmItemEdit(OperType.修改重量, null, ""))
                                {
                                    fkey.StartPosition = FormStartPosition.CenterScreen;
                                    if (fkey.ShowDialog() == DialogResult.Yes)
                                    {
                                        thkg = fkey.Result;
                                        bw = true;
                                    }
                                }
                            }
                        }

                        if (!bw || thkg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！", string.Empty);
                            return;
                        }
                        /*屏蔽连续录入重复过磅*/
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == thkg)
                            {
                                var ucsaleitemex = GetSaleDetail("");   //取已录入的商品
                                bool bfind = false;
                                if (ucsaleitemex?.Count > 0)
                                {
                                    bfind = ucsaleitemex.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == thkg) != null;

                                }
                                else
                                {
                                    bfind = false;
                                }

                                if (bfind)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)", string.Empty);
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = thkg;
                            }
                        }

                        // The amount is rebuilt from weight times the formatted price. Under
                        // stacked weighing with earlier rows, only the increase is sold. For
                        // example, oldkg 0.8 and a reading of 1.25 give 0.45, and a reading of 0.8
                        // or less abandons the add.
                        amt = 0;
                        item.item_qty = thkg;
                        var _waitWeight = thkg - oldkg;//叠加称重量时，称重量为两次重量相减
                        if (IsConSn && oldkg > 0)
                        {
                            if (_waitWeight > 0)
                                item.item_qty = BizCommon.FormatWeight(_waitWeight).ToDecimal();
                            else
                                return;
                        }

                        if (!string.IsNullOrWhiteSpace(thkg.ToStringEx()))
                            amt = item.item_qty * BizCommon.FormatPrice(_spr.Price.Value).ToDecimal();

                        // The return sign is applied here because this path overwrote the quantity
                        // and amount that were negated at the start.
                        if (sellWay == SellWay.硬退货)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            amt = -Math.Abs(amt);
                        }

                        ucpSaleItem.item_qty = item.item_qty;

                        // The doubling rule is the same as in the dialog path, and it is applied
                        // after the return sign.
                        if ("1" == sCanDoublePrice && barCodetype != "07")
                        {
                            BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt.ToString() + "金额 翻倍为：" + (amt * 2).ToString(), oper_type = OperEvent.其他.ToStringEx() });
                            amt = (amt * 2);
                            ucpSaleItem.item_qty = ucpSaleItem.item_qty * 2;
                        }
                    }
                }
                else if (item.item_flag == "01" && "1" == sCanDoublePrice && item.itemcs_flag != "1")
                {
                    if (param.addNum == 0)
                    {
                        amt = (_spr.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                    }
                    else
                    {
                        if (param.isEighteen)
                        {
                            string sCZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                            if (string.IsNullOrEmpty(sCZBarAmtRule))
                            {
                                sCZBarAmtRule = "0";
                            }
                            if (sCZBarAmtRule == "1")
                            {
                                amt = (_spr.Price.Value * param.addNum).ToDecimalCut(2).ToDecimal();
                            }
                            else
                            {
                                amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                            }
                        }
                        else
                        {
                            amt = (_spr.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                        }
                    }
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    FrmItemEdit fkey = new FrmItemEdit(OperType.部分商品改价, item, param.unitType);
                    // The dialog is positioned against pnlItemLst rather than pnlItemDetail.
                    fkey.Location = new Point(this.pnlItemLst.Location.X + (this.pnlItemLst.Width / 2), this.pnlItemLst.Location.Y + (this.pnlItemLst.Height / 2) - (fkey.Height / 2));
                    fkey.StartPosition = FormStartPosition.Manual;
                    if (fkey.ShowDialog() != DialogResult.Yes)
                    {
                        return;
                    }
                    decimal prc = fkey.Result;
                    decimal lowPriceA = 0;
                    if (param.unitType == "A")
                        lowPriceA = item.lowsale_prc;
                    else if (param.unitType == "B")
                        lowPriceA = item.lowsale_prc * item.unit_factor;
                    if (prc < lowPriceA && lowPriceA > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价", string.Empty);
                        return;
                    }
                    ucpSaleItem.org_prc = prc;
                    var beforeSalePrc = ucpSaleItem.itemInfo.sale_prc;
                    var beforeBigSalePrc = ucpSaleItem.itemInfo.big_saleprc;
                    ucpSaleItem.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = ucpSaleItem.org_prc;
                    ucpSaleItem.sale_prc = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0, false).Price.ToDecimal();

                    item.sale_prc = beforeSalePrc;
                    item.big_saleprc = beforeBigSalePrc;
                    amt = ucpSaleItem.sale_prc * ucpSaleItem.item_qty;
                    BizPrice.ChangePrice(ucpSaleItem, ucpSaleItem.sale_prc, false, null);
                }

                // The amount is normalised through ToStringAmtEx before optional rounding, so
                // every path leaves here in the same amount format.
                amt = amt.ToStringAmtEx().ToDecimal();

                // With IsRound "2" or "12", the amount is replaced by GetPosdecimal's result and
                // the difference is stored in round_amt, overwriting the value set from _spr. For
                // example, 10.37 rounded to 10.30 stores 0.07.
                if (IsRound == "2" || IsRound == "12")
                {
                    decimal _roundprice = BizPrice.GetPosdecimal(amt);
                    _roundprice = _roundprice.ToStringAmtEx().ToDecimal();
                    if (_roundprice != amt)
                    {
                        ucpSaleItem.round_amt = amt - _roundprice;
                        // A promotional row that was rounded is re-marked as SpecType "20" unless
                        // moneyround is "0".
                        if (!string.IsNullOrEmpty(_spr.SaleType) && moneyround != "0")
                        {
                            ucpSaleItem.SpecType = "20";
                        }
                    }
                    amt = _roundprice;
                }

                // Only item.sale_prc is reset to the stored item price here, for unit "B" scaled
                // by unit_factor when big_saleprc is 0. The row's own prices are already set, so
                // they do not change.
                if (param.isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                {
                    bi_item info = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                    if (info != null)
                    {
                        item.sale_prc = param.unitType == "B" ?
                            info.big_saleprc == 0 ? info.sale_prc * info.unit_factor : info.big_saleprc : info.sale_prc;
                    }
                }
                ucpSaleItem.isEighteen = param.isEighteen;
                ucpSaleItem.scanWeight = param.scanshop;
                ucpSaleItem.IsScanAmt = param.IsScanAmt;
                ucpSaleItem.sale_amt = amt;
                ucpSaleItem.unit_type = param.unitType;
                ucpSaleItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                ucpSaleItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                ucpSaleItem.Width = pnlSaleDetail.Width;
                ucpSaleItem.Dock = System.Windows.Forms.DockStyle.Top;

                ucpSaleItem.BorderType = DockStyle.Bottom;
                // The Click handler is removed before it is added, so it is attached only once.
                // Items with item_id 0 or itemcs_flag "1" get no DoubleClick handler.
                ucpSaleItem.Click -= new EventHandler(saleItem_Click);
                ucpSaleItem.Click += new EventHandler(saleItem_Click);
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    ucpSaleItem.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                // The new row becomes the last entry of listUserItem and the current row in
                // paenEx. The panel is then cleared and refilled from the list.
                listUserItem.Add(ucpSaleItem);
                paenEx = ucpSaleItem;

                UIHelper.ClearPanel(pnlSaleDetail);

                // GetMoreQty gives the quantity used for the quantity-price check. A price for
                // that quantity is fetched only when GetMoreNumPrice reports one applies, and the
                // loop below uses it.
                decimal qty = GetMoreQty(ucpSaleItem);//数量!!!!
                SalePriceRet sPrice = new SalePriceRet();
                bool booMorePrice = BizPrice.GetMoreNumPrice(item, param.unitType, qty);
                if (booMorePrice)
                {
                    sPrice = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, isIntegral, qty, vipInfo, 0, false);
                }

                var paenltemHeight = ucpSaleItem.Height;

                // Order, repricing and adding to the panel use ucpItem, taken from the end of the
                // list. Checked and Visible are set on listUserItem[i], taken from the start, and
                // only the last index is checked. For example, 5 rows of height 40 in a 150 panel
                // hide listUserItem[0] and [1], since 200 and 160 exceed 150.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem ucpItem = listUserItem[listUserItem.Count - i - 1];
                    ucpItem.Order = listUserItem.Count - i;

                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * paenltemHeight > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true, false);
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false, false);
                    }

                    // Earlier rows of the same item and unit are re-priced only when the quantity
                    // price is lower. Returns, SpecType "30" or "31", rows with zero price and
                    // zero amount, and rows with IsChangeTotalPrice are left alone.
                    if (booMorePrice && ucpItem.itemInfo.item_id == item.item_id && ucpItem.unit_type == param.unitType && sellWay != SellWay.硬退货)
                    {
                        var saleIszero = ucpItem.sale_prc == 0 && ucpItem.sale_amt == 0;
                        var saleIsWeighType = ucpItem.SpecType == "31" || ucpItem.SpecType == "30";
                        if (ucpItem.itemInfo != null && !saleIsWeighType && !saleIszero && !ucpItem.IsChangeTotalPrice)
                        {
                            if (ucpItem.sale_prc > sPrice.Price.ToDecimal())
                            {
                                ucpItem.sale_amt = (sPrice.Price.ToDecimal() * ucpItem.item_qty).ToStringAmtEx().ToDecimal();
                                ucpItem.sale_prc = sPrice.Price.ToDecimal();
                                ucpItem.round_amt = sPrice.roundAmt.ToStringAmtEx().ToDecimal();
                                ucpItem.SpecSheet = sPrice.SaleSheet_no;
                                ucpItem.SpecType = sPrice.SaleType;
                                ucpItem.is_integral = sPrice.Is_integral == true ? "1" : "0";
                                ucpItem.itemInfo.is_integral = sPrice.Is_integral == true ? "1" : "0";
                            }
                        }
                    }
                    ShowCartItemSubNo(ucpItem);

                    UIHelper.AddPanel(pnlSaleDetail, ucpItem);
                }

                // Keeping stacked rows in itemList makes the next call's oldkg include this
                // weight.
                if (IsConSn)                                          /*自动擦除称台*/
                    itemList.Add(ucpSaleItem);
                // The pager is shown only when all rows together are taller than the panel.
                if (listUserItem.Count * paenltemHeight > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false, false);
                }
                //执行播报  
                SetItemMsg(ucpSaleItem.itemInfo, ucpSaleItem.unit_type, ucpSaleItem.sale_prc);

                // The item name and amount are spoken only for AI-added items whose itemcs_flag is
                // not "1".
                if (param.isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(ucpSaleItem.item_name, ucpSaleItem.sale_amt);
                }
                // Scanned items log scan_barcode with the caller's message, and other entries log
                // item_barcode.
                if (param.scanSource == 1)
                {
                    BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，" + param.barCodeMsg + "条码为：" + item.scan_barcode, oper_type = OperEvent.其他.ToStringEx() });
                }
                else
                {
                    BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = OperEvent.其他.ToStringEx() });
                }
                //show video msg
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    // The video text is two fixed-width lines. The first is the name padded to 40.
                    // The second is sub number 18, quantity 6, price 8 and amount 8.
                    var videoHelper = new DJVideo();
                    var videos = new List<string>();
                    var line1 = videoHelper.PaddingRight(item.item_name, 40);
                    var line2 = videoHelper.PaddingRight(item.item_subno, 18) + videoHelper.PaddingRight(ucpSaleItem.item_qty.ToStringEx(), 6) + videoHelper.PaddingRight(ucpSaleItem.sale_prc.ToString("F2"), 8) + videoHelper.PaddingRight(ucpSaleItem.sale_amt.ToString("F2"), 8);
                    videos.Add(line1);
                    videos.Add(line2);

                    videoHelper.SendVideoMsg(LogType.采购录入.ToStringEx(), videos);
                }

                // Speech runs only for items with master_id of 0 or less. An empty or blank
                // template falls back to "查询成功", and the template's $itemName$ and $itemPrc$ are
                // filled in. A failed replacement keeps the default text.
                if (SysPara.Instance.setupOpSet.IsOpenVoice == true && !String.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem == true)
                {
                    bi_itemEx masterItem = ucpSaleItem.itemInfo;
                    if (masterItem.master_id <= 0)
                    {
                        string speakContent = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                        if (speakContent == "") speakContent = "查询成功";
                        string resultSpeak = "查询成功";
                        try
                        {
                            resultSpeak = speakContent.Replace("$itemName$", item.item_name).Replace("$itemPrc$", ucpSaleItem.sale_prc.ToString("F2"));
                        }
                        catch { }
                        DoTTSSpeak(resultSpeak);
                    }
                }

                // Called only after the row is in listUserItem and the panel.
                StatisTotal(true);

                // The customer display is sent the item id as text.
                MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());

                //毒麻
                string item_flag = GetPoisonFlag(item.poison_flag);

                // poisonQty counts added rows rather than quantity. It counts only 零售销售 in the 医药
                // trade with a flag other than "0".
                if (sellWay == SellWay.零售销售 && SysPara.Trade == PosTrade.医药 && item_flag != "0")
                    poisonQty += 1;


                // The pay display is hidden whenever an item is added successfully.
                if (this.panlPayDisplay.Visible)
                    UIHelper.SetControlVisible(this.panlPayDisplay, false, false);
            }
            catch (Exception ex)
            {
                // Failures are only logged, and any partial state changed before the exception
                // stays as it was.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                //如果是第三方码称重的商品（京东），则商品数量为1
                if (param.scanshop && item.item_flag == "01")
                {
                    // For items from a third-party weight code with item_flag "01", item_qty is
                    // reset to 1 on every exit. This includes cancellations, so the same item
                    // object starts from 1 next time.
                    item.item_qty = 1;
                }
            }
        }
        #endregion
    }
}
