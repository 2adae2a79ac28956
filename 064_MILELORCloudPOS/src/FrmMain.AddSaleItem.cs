/*
 * Adds one item to the current sale as a new UserItem row. It prices the row, then adjusts the
 * line amount for returns, scale weighing, hand-entered prices and amount rounding. Finally it
 * redraws the sale list and logs, speaks and refreshes the totals. The price comes from
 * BizPrice.GetSalePrice, then passes through a spec-level promotion check and the BizPriceNew
 * floor checks; each later stage overwrites the local salePriceRet and DecSaleAmt. The method
 * reads and writes form state shared with the rest of FrmMain, such as itemList, listUserItem,
 * oldkg, Predeckg, poisonQty and the weight panel. Exceptions are logged and swallowed, and the
 * finally block runs on every exit, including early returns.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZXing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {  
        /// <summary>
        /// item and param are used without null checks, including inside the finally block, so both
        /// must be non-null. The method also changes the passed item: it negates item_qty for
        /// returns, sets it to the weight on the main-screen scale, may replace big_saleprc with a
        /// branch price and may reload sale_prc. Any early return (a cancelled dialog, a failed
        /// check or a rejected weight) leaves the sale list unchanged, because the new row is only
        /// added near the end.
        /// </summary>
        private void AddSaleItem(bi_item item, AddSaleItemParam param)
        {
            try
            {
                string Is_integral = string.Empty;
                string sellmode = string.Empty;
                // Becomes true only when continuous weighing is enabled and the configured scale
                // name matches one of the listed models. It then makes the new weight count as an
                // increase over oldkg, and the finished row is also stored in itemList.
                bool enabledSign = false;
                // Set only while handling a zero price. Later it lets a weighed item with a zero
                // sale_prc open the price-entry dialog in the scale flow.
                bool isAddoInt = false;
                // oldkg is the total quantity of the rows already kept in itemList. It is the
                // baseline for continuous weighing. Example: rows of 0.5 and 0.3 give oldkg 0.8,
                // so a later reading of 1.2 adds only 0.4.
                if (itemList == null || itemList.Count==0)
                {
                    oldkg = 0;
                }
                else
                    oldkg = itemList.Sum(t=>t.item_qty);
                // When this is "1", weighed items get both their amount and their quantity doubled
                // in the scale flow. The doubling is skipped when barCodeType is "07".
                string IsMul = BizSystem.GetValue(SysIds.eleIsDouPrice);
                //电子秤量，称重商品量翻倍销售
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType); //EAN13内日标识为02 屏显位数09时做商品量翻倍销售 07位数为0
                // An empty scale name is replaced by a sentinel string. Every later "is a scale
                // configured" test then compares against that one value instead of also checking
                // for empty.
                string ScaleName = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(ScaleName))
                {
                    ScaleName = "无电子秤_none";
                }
                // These start empty. The phone-order branch sets only Price, so SaleType,
                // SaleSheet_no and roundAmt keep their defaults there.
                SalePriceRet salePriceRet = new SalePriceRet();
                SpecLevelResult specLevelRet = new SpecLevelResult();
                // Both the phone-order branch and the normal-pricing branch assign DecSaleAmt
                // before any later stage reads it.
                decimal DecSaleAmt;
                // Only the values "2" and "12" turn on the amount rounding step near the end.
                string ISzRet = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);//取整方式   10元取整
                // When this is not "0", a line whose amount gets rounded and that carries a
                // promotion type has its SpecType set to "20".
                string MoneyRound = BizSystem.GetValue(SysIds.moneyround);
                bool isWLEnabled = SysPara.Instance.SelScaleShow.IsConWeight;
                // The row is built up locally here. It only joins listUserItem and the panel after
                // all pricing, weighing and checks succeed.
                UserItem dr = new UserItem(UserItem.Style.detail, item, null);
                dr.sale_memo = param.sale_memo;
                // In this return mode, both the item quantity and addNum are forced negative.
                // Every amount derived from them is then negative too. Example: a quantity of 2
                // becomes -2, and a price of 3.00 gives -6.00.
                if (sellWay == SellWay.ChargeCouponsEnterReturn)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    param.addNum = -Math.Abs(param.addNum);
                }

                // When the setting is "1", a salesperson must be chosen before the item is added.
                // The dialog is prefilled from the first row currently in pnlSaleDetail, if there
                // is one.
                string mustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                if (mustInputItemNo == "1")
                {
                    string sales = string.Empty;
                    string sales1 = string.Empty;
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        sales = ((UserItem)pnlSaleDetail.Controls[0]).SaleManName;
                        sales1 = ((UserItem)pnlSaleDetail.Controls[0]).SaleMan;

                    }
                    using (FrmSaleMan frm = new FrmSaleMan(sales, sales1))
                    {
                        bool bIsRight = false;
                        // Authorization is checked with the dialog's Tag, lowercased, before the
                        // dialog is shown. Failing authorization or cancelling the dialog aborts
                        // the whole add.
                        bIsRight = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                        if (!bIsRight)
                        {
                            return;
                        }

                        frm.TopMost = true;
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        // The chosen salesperson is shown on the form label and stored on the new
                        // row.
                        lblSaleMan.Text = dr.SaleManName = frm.saleManName;
                        dr.SaleMan = frm.saleMan;
                        // The log text uses the item subno. In the fashion trade it uses the
                        // color-size barcode instead when param.colorcm is given.
                        string itemNo = $"商品货号：{item.item_subno}";
                        if (SysPara.Trade == PosTrade.Fashion)
                        {
                            if (param.colorcm != null)
                            {
                                itemNo = $"商品色码：{param.colorcm.colorcm_bar}";
                            }
                        }
                        BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx(LogType.销售录入.GetHashCode()), oper_txt = $"{itemNo}，营业员编号：{frm.saleMan}，姓名：{frm.saleManName}" });
                        string resultMsg = $"{itemNo}，输入营业员,编号:{frm.saleMan}，姓名:{frm.saleManName}";
                        SendMsgToVideo(LogType.销售录入, resultMsg);
                    }
                }

                // Every sell type except phone orders gets full pricing: the member price,
                // spec-level promotion, zero-price handling and the cost and low-price checks.
                // Phone orders take item.sale_prc as it stands and skip all of these.
                if (SellWay.PhoneOrder != param.selltype)
                {
                    // Quantity and edited price are passed as 0, so this first lookup prices a
                    // single unit without any edit override.
                    CalcuParam param1 = new CalcuParam();
                    param1.sheetNo = sheetNo;
                    param1.item = item;
                    param1.unitType = param.unitType;
                    param1.viptype_no = vipType;
                    param1.isIntegral = isIntegral;
                    param1.qtyValue = 0;
                    param1.vipInfo = vipInfo;
                    param1.EditPrice = 0;
                    param1.isEighteen = param.isEighteen;

                    salePriceRet = BizPrice.GetSalePrice(param1);
                    Is_integral = salePriceRet.Is_integral ? "1" : "0";
                    // A zero price is accepted in only a few cases; item_flag "03" skips this test
                    // because its price is entered later. An automatic weighed item shown on the
                    // main scale panel passes, setting isAddoInt from the current weight reading.
                    // A manual weighed item passes when weight price editing is allowed and a
                    // scale is configured. Anything else is rejected unless itemcs_flag is "1".
                    if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                    {
                        if ((item.item_flag == "01" && salePriceRet.Price.Value == 0 && param.isAutoItem && SysPara.Instance.SelScaleShow.IsShowMain))
                        {
                            Log.WriteDebug(" oldkg："+ oldkg.ToString());
                            Log.WriteDebug(" ucpnlWegiht.bstate：" + ucpnlWegiht.bstate.ToString() + " ucpnlWegiht.lblWeight：" +Utils.ToDecimal(ucpnlWegiht.lblWeight.Text).ToString());
                            // isAddoInt becomes true only when the weight panel's bstate is true
                            // and its displayed weight is above zero.
                            if (!ucpnlWegiht.bstate || Utils.ToDecimal(ucpnlWegiht.lblWeight.Text) <= 0) //标识是否是自动称取称重量
                                isAddoInt = false; //不允许称取
                            else
                                isAddoInt = true;  //允许称取
                        }
                        else
                        {
                            if ((item.item_flag == "01" && salePriceRet.Price.Value == 0 && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && !param.isAutoItem) && ScaleName != "无电子秤_none")  //标识是否是自动称取称重量
                            {
                                isAddoInt = true;
                            }
                            else
                            {
                                if (item.itemcs_flag != "1")
                                {
                                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                                    return;
                                }
                            }
                        }
                    }


                    #region  特别处理 组合 活动 指定价格的促销
                    //指定只适用零售规格
                    if (param.unitType == "A" && item.zk_flag == "1")
                    {
                        // Only unit type "A" items with zk_flag "1" reach this lookup. A null
                        // result, or a result with no SpecLevels, leaves the price unchanged.
                        specLevelRet = BizPrice.GetSpecLevelPrice(item);
                        if (specLevelRet != null && specLevelRet.SpecLevels != null)
                        {
                            decimal basePrice = item.sale_prc;
                            // The base for the spec-level price is the item's sale_prc. The one
                            // exception is a member sale that got no promotion type from
                            // GetSalePrice, where the member price is the base instead.
                            if (!String.IsNullOrWhiteSpace(vipType) && String.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                basePrice = salePriceRet.Price.Value;
                                Is_integral = salePriceRet.Is_integral ? "1" : "0";
                            }

                            decimal newSpecPrice = BizCommon.GetSpecLevelPrice(specLevelRet.SpecLevels, basePrice, param.saleQty, item.sale_prc);
                            Is_integral = salePriceRet.Is_integral ? "1" : "0";
                            // The spec-level price replaces the current price only when it is
                            // lower, and it then tags the row as this promotion type. Example: a
                            // current price of 10.00 and a spec price of 9.50 gives 9.50 with
                            // SpecCode.MJCX and the spec sheet number.
                            if (newSpecPrice < salePriceRet.Price.Value)
                            {
                                salePriceRet.SaleSheet_no = specLevelRet.sheet_no;
                                salePriceRet.Price = newSpecPrice;
                                salePriceRet.SaleType = SpecCode.MJCX;
                            }
                            Is_integral = salePriceRet.Is_integral ? "1" : "0";
                        }
                    }

                    #endregion

                    // For itemcs_flag "1" the amount is price × quantity only when
                    // IsTJDBOnlyShowMain is set. Otherwise the price alone is the amount and the
                    // quantity is ignored.
                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            DecSaleAmt = salePriceRet.Price.Value;
                        }
                        if (sellWay == SellWay.ChargeCouponsEnterReturn)
                        {
                            DecSaleAmt = -Math.Abs(DecSaleAmt);
                        }
                    }
                    else
                    {
                        // With no addNum the amount is price × item_qty, rounded to two places by
                        // formatting with "0.00". Example: 3.456 × 2 = 6.912 becomes 6.91.
                        if (param.addNum == 0)
                        {
                            DecSaleAmt = Utils.ToDecimal((salePriceRet.Price.Value * item.item_qty).ToString("0.00"));
                        }
                        else
                        {                           

                            // Two kinds of input use addNum with a selectable rule: 18-digit
                            // barcodes, and scans with scanSource 1. CZBarAmtRule "1" cuts the
                            // product to two places, and anything else rounds it. Example: 12.80 ×
                            // 0.357 = 4.5696 gives 4.56 when cut and 4.57 when rounded. Other
                            // sources always round.
                            if (param.isEighteen)
                            {
                                string CZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                // An empty setting is treated as "0", which means rounding.
                                if (string.IsNullOrEmpty(CZBarAmtRule))
                                {
                                    CZBarAmtRule = "0";
                                }
                                if (CZBarAmtRule == "1")
                                {
                                    DecSaleAmt = Utils.ToDecimal(Utils.ToDecimalCut(salePriceRet.Price.Value * param.addNum, 2));
                                }
                                else
                                {
                                    DecSaleAmt = Utils.ToDecimal((salePriceRet.Price.Value * param.addNum).ToString("0.00"));
                                }
                            }
                            else
                            {
                                if (param.scanSource == 1)
                                {
                                    string CZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                    if (string.IsNullOrEmpty(CZBarAmtRule))
                                    {
                                        CZBarAmtRule = "0";
                                    }
                                    if (CZBarAmtRule == "1") //小数点后面舍去
                                    {
                                        DecSaleAmt = Utils.ToDecimal(Utils.ToDecimalCut(salePriceRet.Price.Value * param.addNum, 2));
                                    }
                                    else
                                    {
                                        DecSaleAmt = Utils.ToDecimal((salePriceRet.Price.Value * param.addNum).ToString("0.00"));
                                    }
                                }
                                else
                                {
                                    DecSaleAmt = Utils.ToDecimal((salePriceRet.Price.Value * param.addNum).ToString("0.00"));
                                }
                            }
                        }
                    }

                    // Returns skip the cost and low-price checks entirely.
                    if (sellWay != SellWay.ChargeCouponsEnterReturn)
                    {
                        #region 不能低于成本价，底价及销价可软件控制是否弹窗，并可设置优惠扣款，再优惠是否也要判断
                        bi_item item_info = item;
                        // LessInPrice has three outcomes. An informational result that changes the
                        // price shows its message, appends its remark to sale_memo and switches to
                        // RealPrc. A question result asks Yes/No, and No aborts the add. Any other
                        // result is ignored.
                        var auth = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item_info);
                        var check = BizPriceNew.LessInPrice(item, salePriceRet, auth, DecSaleAmt);
                        if (!check.Question && Utils.ToStringEx(check.Message) != "" && check.IsChangedPrc == true)
                        {
                            MessageBoxEx.Show(this, check.Message);
                            // Remarks are joined with "|" onto any memo that is already there. An
                            // empty memo takes the remark alone.
                            dr.sale_memo = Utils.ToStringEx(dr.sale_memo) == "" ? check.Remark : dr.sale_memo + "|" + check.Remark;
                            salePriceRet.Price = check.RealPrc;
                            // The amount is rebuilt from item.item_qty, not addNum, and rounded to
                            // two places. The promotion type, sheet and rounding amount are
                            // cleared because the price no longer comes from the promotion.
                            DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                            DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                            salePriceRet.SaleType = String.Empty;
                            salePriceRet.SaleSheet_no = String.Empty;
                            salePriceRet.roundAmt = 0;
                        }else if (check.Question && Utils.ToStringEx(check.Message) != "")
                        {
                            DialogResult dialogResult = MessageBoxEx.Show(this, check.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dialogResult == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // The low-price check runs on salePriceRet after the first check may
                        // already have changed it. If it changes the price, it resets the row in
                        // the same way.
                        var checkLowPrc = BizPriceNew.lessLowPrc(item, salePriceRet, auth);
                        if (checkLowPrc.IsChangedPrc == true)
                        {
                            MessageBoxEx.Show(this, checkLowPrc.Message);
                            dr.sale_memo = Utils.ToStringEx(dr.sale_memo) == "" ? checkLowPrc.Remark : dr.sale_memo + "|" + checkLowPrc.Remark;
                            salePriceRet.Price = checkLowPrc.RealPrc;
                            DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                            DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                            salePriceRet.SaleType = String.Empty;
                            salePriceRet.SaleSheet_no = String.Empty;
                            salePriceRet.roundAmt = 0;
                        }
                        #endregion
                    }

                }
                else
                {
                    // Phone orders use the item's stored sale price directly, with no member or
                    // promotion pricing.
                    salePriceRet.Price = item.sale_prc;

                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            DecSaleAmt = salePriceRet.Price.Value;
                        }
                    }
                    else
                    {
                        // The rules for quantity and addNum follow the normal branch. The one
                        // difference is that the cut rule is checked only for 18-digit barcodes
                        // here, not for scanSource 1.
                        if (param.addNum == 0)
                        {
                            DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                            DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                        }
                        else
                        {
                           

                            if (param.isEighteen)
                            {
                                string CZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(CZBarAmtRule))
                                {
                                    CZBarAmtRule = "0";
                                }
                                if (CZBarAmtRule == "1") //小数点后面舍去
                                {
                                    DecSaleAmt = Utils.ToDecimal(Utils.ToDecimalCut(salePriceRet.Price.Value * param.addNum, 2));
                                }
                                else
                                {
                                    DecSaleAmt = salePriceRet.Price.Value * param.addNum;
                                    DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                                }
                            }
                            else
                            {
                                DecSaleAmt = salePriceRet.Price.Value * param.addNum;
                                DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                            }
                        }
                    }
                }
                // This round_amt from the price lookup is replaced later if the amount rounding
                // step changes the amount.
                dr.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(salePriceRet.roundAmt, 2));
                dr.sale_prc = salePriceRet.Price.Value;
                // For SaleType "40" the row's spec sheet is the item's master_id. For every other
                // type it is the sheet number returned by pricing.
                if (salePriceRet.SaleType == "40")
                {
                    dr.SpecSheet = Utils.ToStringEx(item.master_id);
                }
                else
                {
                    dr.SpecSheet = salePriceRet.SaleSheet_no;
                }

                dr.SpecType = salePriceRet.SaleType;
                dr.is_integral = salePriceRet.Is_integral ? "1" : "0";
                dr.item_qty = item.item_qty;

                // In the fashion trade a row must carry a color and size. For itemcs_flag "1" the
                // first entry returned by GetItemcolorcm is used, and an empty list aborts with a
                // message. Otherwise the color and size come from param.colorcm when it is given.
                if (SysPara.Trade == PosTrade.Fashion)
                {
                    if (item.itemcs_flag == "1")
                    {
                        //服装扫描主码时，没有颜色和尺码,取该商品第一个没有停用的颜色尺码
                        var itemcolorcms = bizClothColorCm.GetItemcolorcm(item.item_id);
                        if (itemcolorcms?.Count > 0)
                        {
                            var colorcm = itemcolorcms.FirstOrDefault();
                            dr.colorId = colorcm.color_id;
                            dr.cmId = colorcm.cm_id;
                            dr.colorName = colorcm.color_name;
                            dr.cmName = colorcm.cm_name;
                            dr.colorcmBar = colorcm.colorcm_bar;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, item.item_name + ":颜色尺码全部停用,不能销售！");
                            return;
                        }
                    }
                    else
                    {
                        if (param.colorcm != null)
                        {
                            dr.colorId = param.colorcm.color_id;
                            dr.cmId = param.colorcm.cm_id;
                            dr.colorName = param.colorcm.color_name;
                            dr.cmName = param.colorcm.cm_name;
                            dr.colorcmBar = param.colorcm.colorcm_bar;
                        }
                    }
                }

                // Unit "B" rows use the large unit. Away from branch "0000", a successful branch
                // price overwrites item.big_saleprc. The original price is big_saleprc, or
                // sale_prc × unit_factor when that is 0. Example: 2.50 × 12 = 30.00.
                if (param.unitType == "B")
                {
                    dr.unit = item.maxunit_no;
                    if (SysPara.BranchNo != "0000")
                    {
                        var p = BizPrice.GetbranchPrice(item, param.unitType + "S");
                        if (p.bResult) item.big_saleprc = p.Price.Value;
                        Is_integral = p.Is_integral ? "1" : "0";
                    }
                    dr.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    dr.unit = item.unit_no;
                    dr.org_prc = item.sale_prc;
                }

                #region 电子秤输入流程

                // The scale flow applies only to clicked unit "A" weighed items that are not
                // itemcs_flag "1" while a scale is configured. The else-if branches below handle
                // doubling without the scale and items with item_flag "03".
                if (param.isClick && item.item_flag == "01" && ScaleName != "无电子秤_none" && param.unitType == "A" && item.itemcs_flag != "1") //扫自动称重标签需要称取重量
                {

                    #region 西式双秤商品

                    // A weighed item with a zero stored price opens the price entry dialog. This
                    // happens when isAddoInt is true or weight price editing is allowed.
                    if ((isAddoInt || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                    {
                        FrmItemEdit frm = new FrmItemEdit(OperType.inPrice, item, param.unitType);
                        frm.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - frm.Height / 2);
                        frm.StartPosition = FormStartPosition.Manual;
                        if (frm.ShowDialog() != DialogResult.Yes)
                        {
                            frm.Dispose();
                            return;
                        }
                        decimal p = frm.Result;
                        frm.Dispose();
                        decimal deal_low = 0;
                        // The entered price is compared against the minimum sale price, which is
                        // multiplied by unit_factor for unit "B". A minimum of 0 disables the
                        // check. A positive minimum above the entered price aborts the add.
                        if (param.unitType == "A")
                        {
                            deal_low = item.lowsale_prc;
                        }
                        else if (param.unitType == "B")
                        {
                            deal_low = item.lowsale_prc * item.unit_factor;
                        }
                        if (p < deal_low && deal_low > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价");
                            return;
                        }

                        //输入价格
                        dr.org_prc = p;
                        salePriceRet.Price = p;


                        #region -----------------------设置价格----------------------

                        //设置价格
                        decimal oldorg_prc = dr.itemInfo.sale_prc;
                        decimal oldbig_prc = dr.itemInfo.big_saleprc;
                        dr.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = dr.org_prc;
                        dr.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0).Price);
                        item.sale_prc = oldorg_prc;
                        item.big_saleprc = oldbig_prc;
                        // The repriced value is applied to the row through BizPrice.ChangePrice.
                        BizPrice.ChangePrice(dr, dr.sale_prc);

                        #endregion
                    }

                    #endregion

                    // There are two weighing flows. When the scale panel is not on the main
                    // screen, a dialog does the weighing. Otherwise the weight is read from the
                    // main-screen panel.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {

                        #region 多按钮电子秤流程
                        // The dialog gets the current price and oldkg. Any result other than OK
                        // aborts the add without a row.
                        FrmScaleItem frmScale = new FrmScaleItem(item, salePriceRet.Price.Value, oldkg);
                        DialogResult DR = frmScale.ShowDialog();
                        if (DR != DialogResult.OK)
                        {
                            frmScale.Dispose();
                            return;
                        }
                        //大华电子称ACS-A 需要判断 是否具备连续称重
                        if (isWLEnabled && (ScaleName == "大华ACS-A" || ScaleName == "PBX-OS2系列"))
                        {
                            enabledSign = true;
                        }
                        Log.WriteDebug("读取后的重量:"+ frmScale.deckg);   
                        // The quantity already on the item decides how the reading is used.
                        // Between 0 and 1, the reading must not exceed it, otherwise the add
                        // aborts (for example, 0.45 is accepted against 0.5 but 0.6 is not). At 1
                        // or more, the reading is taken as it is. At zero or below, as for
                        // returns, the amount and weight are negated.
                        if (0 < item.item_qty && 1 > item.item_qty)
                        {
                            if (frmScale.deckg <= item.item_qty)
                            {
                                DecSaleAmt = frmScale.deAmt;
                                dr.item_qty = frmScale.deckg;

                                // Doubling multiplies both the amount and the quantity by 2 and
                                // logs the change. Example: 3.20 for 0.4 becomes 6.40 for 0.8.
                                if (IsMul == "1" && barCodeType != "07") //电子秤量，称重商品量翻倍销售
                                {
                                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + DecSaleAmt + "金额 翻倍为：" + DecSaleAmt * 2, oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                                    DecSaleAmt = DecSaleAmt * 2;
                                    dr.item_qty = dr.item_qty * 2;
                                }

                            }
                            else //这些值为 1的时候 称多次 可能不符合业务逻辑   
                            {
                                frmScale.Dispose();
                                return;
                            }

                        }
                        else if (item.item_qty >= 1)
                        {
                            DecSaleAmt = frmScale.deAmt;
                            dr.item_qty = frmScale.deckg;

                            if (IsMul == "1" && barCodeType != "07") //电子秤量，称重商品量翻倍销售
                            {
                                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + DecSaleAmt + "金额 翻倍为：" + DecSaleAmt * 2, oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                                DecSaleAmt = DecSaleAmt * 2;
                                dr.item_qty = dr.item_qty * 2;
                            }
                        }
                        else
                        {
                            DecSaleAmt = -Math.Abs(frmScale.deAmt);
                            dr.item_qty = -Math.Abs(frmScale.deckg);

                            if (IsMul == "1" && barCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + DecSaleAmt + "金额 翻倍为：" + DecSaleAmt * 2, oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                                DecSaleAmt = DecSaleAmt * 2;
                                dr.item_qty = dr.item_qty * 2;
                            }
                        }

                        #region -----------------------设置价格----------------------

                        // If the dialog ended with a different unit price, the row takes that
                        // price and the change is logged. The amount stays the dialog's own deAmt
                        // and is not recomputed.
                        if (salePriceRet.Price != frmScale.dprice)
                        {
                            //设置价格
                            dr.sale_prc = frmScale.dprice;
                            BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.电子秤改价), item_id = item.item_id, sheet_no = sheetNo, oper_txt = "改价为：" + frmScale.dprice + " ，原价：" + salePriceRet.Price });
                        }
                        frmScale.Dispose();
                        #endregion
                        #endregion
                    }
                    else
                    {

                        #region 主界面电子秤流程
                        // The price and name are shown on the main weight panel before the weight
                        // is read.
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(salePriceRet.Price.Value); //价格放到主界面后更新出来
                        ucpnlWegiht.lblName.Text = item.item_name;

                        //大华电子称ACS-A 需要判断 是否具备连续称重
                        if (isWLEnabled && (ScaleName == "大华ACS-A" || ScaleName == "PBX-OS2系列" || ScaleName == "PBX-OS2X"))
                        {
                            enabledSign = true;
                        }
                        bool bstate = ucpnlWegiht.bstate;
                        decimal deckg = Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                        // If the panel is unstable or shows no weight, and manual weight entry is
                        // allowed, a weight dialog is offered. A Yes answer treats the typed
                        // weight as stable.
                        if ((!bstate || deckg <= 0) && SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                        {
                            using (FrmItemEdit frm = new FrmItemEdit(OperType.inWegiht, null, ""))
                            {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    deckg = frm.Result;
                                    bstate = true;
                                }
                            }
                        }

                        // A weight of zero or less, or an unstable reading with no manual entry,
                        // rejects the add.
                        if (!bstate || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！");
                            return;
                        }

                        // With the same-weight tip on, a reading equal to the previous one is
                        // rejected when the sale already has a line for this item whose sub_qty
                        // equals that weight. This catches repeated clicks. A different reading
                        // becomes the new Predeckg.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == deckg)
                            {
                                var details = GetSaleDetail("");
                                bool flag = false;
                                if (details?.Count > 0)
                                {
                                    flag = details.Find(p => p.item_id == item.item_id && Utils.ToDecimal(p.sub_qty) == deckg) != null;
                                }
                                else
                                {
                                    flag = false;
                                }

                                if (flag)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)");
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = deckg;
                            }
                        }


                        decimal DecSaleAmt2 = 0;
                        item.item_qty = deckg;
                        // With continuous weighing and earlier weighed rows, only the increase is
                        // sold. Example: oldkg 0.8 and a reading of 1.2 sell 0.4. A reading at or
                        // below oldkg returns without adding anything.
                        decimal decOne = deckg - oldkg;
                        if (enabledSign && oldkg > 0)
                        {
                            if (decOne > 0)
                                item.item_qty = Utils.ToDecimal(BizCommon.FormatWeight(decOne));
                            else
                                return;
                        }
                        // The amount is the quantity × the formatted price. It is left unrounded
                        // here and rounded to two places at the end.
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(deckg)))
                            DecSaleAmt2 = item.item_qty * Utils.ToDecimal(BizCommon.FormatPrice(salePriceRet.Price.Value));

                        DecSaleAmt = DecSaleAmt2;
                        // In return mode the weighed quantity and amount are negated, matching the
                        // sign rule applied at the start.
                        if (sellWay == SellWay.ChargeCouponsEnterReturn)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            DecSaleAmt = -Math.Abs(DecSaleAmt);
                        }
                        dr.item_qty = item.item_qty;
                        if (IsMul == "1" && barCodeType != "07") //电子秤量，称重商品量翻倍销售
                        {
                            BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + DecSaleAmt + "金额 翻倍为：" + DecSaleAmt * 2, oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                            DecSaleAmt = DecSaleAmt * 2;
                            dr.item_qty = dr.item_qty * 2;
                        }
                        #endregion
                    }

                }
                #endregion

                #region 计重难题目前只能 强制在此时灭掉它
                else if (item.item_flag == "01" && IsMul == "1" && item.itemcs_flag != "1") //称重商品量翻倍销售
                {
                    if (param.addNum == 0)
                    {
                        DecSaleAmt = salePriceRet.Price.Value * item.item_qty;
                        DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                    }
                    else
                    {

                        if (param.isEighteen)
                        {
                            string CZBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                            if (string.IsNullOrEmpty(CZBarAmtRule))
                            {
                                CZBarAmtRule = "0";
                            }
                            if (CZBarAmtRule == "1") //小数点后面舍去
                            {
                                DecSaleAmt = Utils.ToDecimal(Utils.ToDecimalCut(salePriceRet.Price.Value * param.addNum, 2));
                            }
                            else
                            {
                                DecSaleAmt = salePriceRet.Price.Value * param.addNum;
                                DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                            }
                        }
                        else
                        {
                            DecSaleAmt = salePriceRet.Price.Value * param.addNum;
                            DecSaleAmt = Utils.ToDecimal(DecSaleAmt.ToString("0.00"));
                        }

                    }
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1") //金价商品
                {
                    FrmItemEdit frm = new FrmItemEdit(OperType.inPrice, item, param.unitType);
                    frm.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - frm.Height / 2);
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() != DialogResult.Yes)
                    {
                        frm.Dispose();
                        return;
                    }
                    decimal p = frm.Result;
                    frm.Dispose();
                    decimal deal_low = 0;
                    if (param.unitType == "A") deal_low = item.lowsale_prc;
                    else if (param.unitType == "B") deal_low = item.lowsale_prc * item.unit_factor;
                    if (p < deal_low && deal_low > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价");
                        return;
                    }
                    //输入价格
                    dr.org_prc = p;

                    #region -----------------------设置价格----------------------

                    //设置价格
                    decimal oldorg_prc = dr.itemInfo.sale_prc;
                    decimal oldbig_prc = dr.itemInfo.big_saleprc;
                    dr.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = dr.org_prc;
                    dr.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0).Price);
                    item.sale_prc = oldorg_prc;
                    item.big_saleprc = oldbig_prc;
                    DecSaleAmt = dr.sale_prc * dr.item_qty;
                    BizPrice.ChangePrice(dr, dr.sale_prc);
                    #endregion

                }
                #endregion


                #region 0元取整

                // From here on the amount is kept to two decimal places.
                DecSaleAmt = Utils.ToDecimal(Utils.ToStringAmtEx(DecSaleAmt, 2));
                // For rounding modes "2" and "12", the difference between the amount and the value
                // from BizPrice.GetPosdecimal goes into round_amt, and the line amount becomes
                // that value. Example: if 12.37 maps to 12.30, round_amt is 0.07 and the line
                // amount is 12.30.
                if (ISzRet == "2" || ISzRet == "12")
                {
                    decimal dtNewPosAmt = BizPrice.GetPosdecimal(DecSaleAmt);
                    dtNewPosAmt = Utils.ToDecimal(Utils.ToStringAmtEx(dtNewPosAmt, 2));
                    if (dtNewPosAmt != DecSaleAmt)
                    {
                        dr.round_amt = DecSaleAmt - dtNewPosAmt;
                        if (!string.IsNullOrEmpty(salePriceRet.SaleType) && MoneyRound != "0")
                        {
                            dr.SpecType = "20";
                        }
                    }
                    DecSaleAmt = dtNewPosAmt;
                }

                // For 18-digit barcodes, with the original-price setting on, the item's sale_prc
                // is reloaded from the stored item info after the amount is fixed. Unit "B" uses
                // big_saleprc, falling back to sale_prc × unit_factor. Only the item object
                // changes; the row's price and amount stay as computed.
                if (param.isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)//条码18位,称重商品，贵品先扫描条码保存原价
                {
                    var tempItem = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                    if (tempItem != null)
                    {
                        item.sale_prc = param.unitType == "B" ? tempItem.big_saleprc == 0 ? tempItem.sale_prc * tempItem.unit_factor : tempItem.big_saleprc : tempItem.sale_prc;
                    }
                }
                #endregion

                dr.isEighteen = param.isEighteen;
                dr.scanWeight = param.scanshop;
                dr.sale_amt = DecSaleAmt;
                dr.unit_type = param.unitType;


                dr.IsTJDBOnlyShowMain = param.IsTJDBOnlyShowMain;
                dr.ButtonLostColor = Color.FromArgb(242, 233, 230);
                dr.ButtonGotColor = Color.FromArgb(250, 234, 200);
                dr.Width = pnlSaleDetail.Width;
                dr.Dock = DockStyle.Top;
                dr.IsScanAmt = param.IsScanAmt;
                dr.BorderType = DockStyle.Bottom;
                // Removing the Click handler before adding it keeps the row at exactly one
                // subscription.
                dr.Click -= new EventHandler(saleItem_Click);
                dr.Click += new EventHandler(saleItem_Click);
                // Only rows with a nonzero item_id that are not itemcs_flag "1" get the normal
                // double-click handler. In the fashion trade, itemcs_flag "1" rows get the cloth
                // handler instead.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    dr.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }

                if (SysPara.Trade == PosTrade.Fashion)
                {
                    if (item.itemcs_flag == "1")
                    {
                        dr.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);
                    }
                }
                // The row joins the sale list here. paenEx then points at it as the latest row.
                listUserItem.Add(dr);
                paenEx = dr;

                // The panel is cleared and every row is re-added in the loop below. GetMoreQty
                // supplies the quantity for multi-quantity pricing. Only when GetMoreNumPrice
                // reports such a price is the price at that quantity fetched.
                UIHelper.ClearPanel(pnlSaleDetail);
                decimal saleQty = GetMoreQty(dr);
                SalePriceRet priceRet = new SalePriceRet();
                bool result = BizPrice.GetMoreNumPrice(item, param.unitType, saleQty);
                if (result)
                {
                    priceRet = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, isIntegral, saleQty, vipInfo, 0);
                }
                int height = dr.Height;
                // pane_temp walks the list from last to first, with Order counting down. Example:
                // with 3 rows, the newest gets Order 3. Checked is set by index, so only the last
                // row in listUserItem ends up checked. Rows whose running height overflows the
                // panel are hidden and the pager is shown.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem pane_temp = listUserItem[listUserItem.Count - i - 1];
                    pane_temp.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true, false);
                        UIHelper.SetControlVisible(listUserItem[i], false, false);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false, false);
                    }

                    // After a multi-quantity price is found, older rows of the same item and unit
                    // are lowered to that price, except in return mode. Zero-price zero-amount
                    // rows, SpecType "30" or "31" rows and total-price-changed rows are skipped.
                    // Example: 5.00 drops to 4.50, so 3 units become 13.50.
                    if (result && pane_temp.itemInfo.item_id == item.item_id && pane_temp.unit_type == param.unitType && sellWay != SellWay.ChargeCouponsEnterReturn)
                    {
                        bool flag = pane_temp.sale_prc == 0 && pane_temp.sale_amt == 0;
                        bool isSepcial = pane_temp.SpecType == "31" || pane_temp.SpecType == "30";
                        if (pane_temp.itemInfo != null && !isSepcial && !flag && !pane_temp.IsChangeTotalPrice)
                        {
                            if (pane_temp.sale_prc > Utils.ToDecimal(priceRet.Price))
                            {
                                pane_temp.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(Utils.ToDecimal(priceRet.Price) * pane_temp.item_qty, 2));
                                pane_temp.sale_prc = Utils.ToDecimal(priceRet.Price);
                                pane_temp.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(priceRet.roundAmt, 2));
                                pane_temp.SpecSheet = priceRet.SaleSheet_no;
                                pane_temp.SpecType = priceRet.SaleType;
                                pane_temp.is_integral = priceRet.Is_integral ? "1" : "0";
                                pane_temp.itemInfo.is_integral = priceRet.Is_integral ? "1" : "0";
                            }
                        }
                    }
                    // Each row is updated for its subno display before being put back on the
                    // panel.
                    ShowCartItemSubNo(pane_temp);
                    UIHelper.AddPanel(pnlSaleDetail, pane_temp);
                }
                // itemList only grows while continuous weighing is active. It feeds oldkg on the
                // next call.
                if (enabledSign)
                    itemList.Add(dr);
                // The final pager visibility depends on the height of all the rows, which
                // overrides whatever the loop set last.
                if (listUserItem.Count * height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false, false);
                }

                //商品主单据显示命名  以及 图片显示
                SetItemMsg(dr.itemInfo, dr.unit_type, dr.sale_prc);
                //LED输出 以及 语音播报
                if (param.isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(dr.item_name, dr.sale_amt);
                }
                // Scans with scanSource 1 log the scan barcode together with param.barCodeMsg.
                // Every other source logs item_barcode.
                if(param.scanSource == 1)
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = $"扫描商品，{param.barCodeMsg}条码为：{item.scan_barcode}", oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                }else
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = Utils.ToStringEx((int)LogType.扫描商品) });
                }
                     

                // The video overlay gets two fixed-width lines: the name padded to 40, then the
                // subno, quantity, price and amount padded to 18, 6, 8 and 8 and joined together.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dvideo = new DJVideo();
                    List<string> Msgs = new List<string>();
                    string msg1 = dvideo.PaddingRight(item.item_name, 40);
                    string msg2 = dvideo.PaddingRight(item.item_subno, 18);
                    string msg3 = dvideo.PaddingRight(Utils.ToStringEx(dr.item_qty), 6);
                    string msg4 = dvideo.PaddingRight(dr.sale_prc.ToString("F2"), 8);
                    string msg5 = dvideo.PaddingRight(dr.sale_amt.ToString("F2"), 8);
                    Msgs.Add(msg1);
                    Msgs.Add(msg2 + msg3 + msg4 + msg5);
                    dvideo.SendVideoMsg(Utils.ToStringEx((int)LogType.扫描商品), Msgs);
                }

                // The item name and price are spoken only when master_id is not positive.
                if (!(dr.itemInfo.master_id > 0))
                {
                    BizSpeak.ScanItemSpeak(item.item_name, dr.sale_prc);
                }

                // Totals are recalculated only after every row has been placed back on the panel.
                StatisTotal(); //控制新增时将scrollPanel 滚动条滚动到最下最前面，具体操作在 显示图片方法之前；
                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(item.item_id));//形象照片显示

                // In pharmacy cashier sales, poisonQty counts one for a flagged item. A pack item
                // also counts one more for each flagged component.
                string strPoisonFlag = GetPoisonFlag(item.poison_flag);
                if (sellWay == SellWay.CashierSales && SysPara.Trade == PosTrade.Pharmacy && strPoisonFlag != "0")
                    poisonQty++;

                if (sellWay == SellWay.CashierSales && SysPara.Trade == PosTrade.Pharmacy && item.IsTJDBOnlyShowMain)
                {
                    List<bi_item> packDetailList = bizPackDetail.GetPackDetailModels(Utils.ToIntEx(item.item_id));
                    if (packDetailList?.Count > 0)
                    {
                        foreach (var p in packDetailList)
                        {
                            strPoisonFlag = GetPoisonFlag(p.poison_flag);
                            if (strPoisonFlag != "0")
                                poisonQty++;
                        }
                    }
                }


                // The pay display is hidden so the updated sale list is visible.
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false, false);
            }
            catch (Exception ex)
            {
                // The exception is only logged. If it is thrown after the row was added, the row
                // stays in the list.
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // This runs on every exit, including early returns. A scanned weighed item gets
                // its quantity reset to 1, so the item does not keep the weight for its next use.
                if (param.scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1.0m;
                }
                // Spec() runs whether the add succeeded, returned early or failed.
                Spec();
            }
        }
    }
}
