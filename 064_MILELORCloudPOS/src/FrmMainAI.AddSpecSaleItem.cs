/*
 * Builds one sale line (a UserItem kept in the paenEx field) from an item, adds it to listUserItem
 * and redraws the sale-detail panel. It first copies the item and may ask for a salesperson. It
 * then prices the line through BizPrice, unless selltype is SellWay.VIP送, applying
 * limited-quantity, tier and minimum-price rules. After that it may read a weight from a scale
 * dialog or the on-screen weight panel, or ask for a price when item_flag is "03". Finally it
 * rounds the amount, reapplies any multi-quantity price to matching lines, updates totals, logs,
 * voice and video, and checks the drug counter. When a limited-quantity promotion caps the
 * quantity, or a weighed item falls under such a promotion, the method calls itself with a copied
 * item. Exceptions are logged and swallowed, and a finally block puts item.item_qty back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using ZXing;

using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Device;
using DevPrint = MILELOR.Cloud.POS.Device.Printer;
using System.Xml.Linq;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Adds one line to the cart and mutates the passed item along the way. unitType "A" prices
        /// per item.sale_prc and item.unit_no; "B" uses sale_prc × unit_factor and maxunit_no. Only
        /// isClick calls can open the scale path. saleQty feeds the tier-price lookup. With reFresh
        /// and a nonzero EditPrice, GetSalePriceNew is used, and a refresh also keeps an earlier
        /// edited price. needConWeight seeds accumulated weighing, and isAI lets the amount be
        /// spoken. A cancelled dialog or a failed check returns before anything is added.
        /// </summary>
        private void AddSpecSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool reFresh = false, bool needConWeight = false, decimal? EditPrice = 0, string memo = "", string saleMan = "", string saleManName = "",bool isAI=false)
        {
            // Set only when the limited-quantity promotion lowers the quantity. It triggers the
            // remainder call at the end and the restore in the finally block.
            bool qtyLimit = false;

            // qty receives the capped quantity. salePrc and itemQty keep the incoming price and
            // quantity, so the recursive calls and the finally block can rebuild the original
            // request.
            decimal qty = 0;
            decimal salePrc = 0;
            decimal itemQty = 0;

            string isInte = string.Empty;

            // The finally block runs on every early return as well, so the item's quantity is
            // restored whatever path exits.
            try
            {
                // The catch only logs. The caller gets no error, and a line may or may not already
                // be in listUserItem when the failure happens.
                try
                {
                    bool isConWeight = needConWeight;   //是否开启累加重量
                    // oldkg is the weight already collected in itemList, the lines kept for
                    // accumulated weighing. For example, lines of 0.50 and 0.30 give oldkg 0.80,
                    // which is later subtracted from a new scale reading.
                    if (this.itemList == null || this.itemList.Count == 0)
                        this.oldkg = 0m;
                    else
                        this.oldkg = itemList.Sum(t => t.item_qty);

                    string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                    string elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType);  //1224改价允许输入

                    // With no scale name configured, the sentinel "无电子秤_none" is stored, and the
                    // scale branch below checks for it and is skipped.
                    string inspectX = SysPara.Instance.SelScaleShow.scalgeName;
                    if (string.IsNullOrEmpty(inspectX))
                    {
                        inspectX = "无电子秤_none";
                    }
                    SalePriceRet price = new SalePriceRet();
                    SpecLevelResult specLevel = new SpecLevelResult();

                    decimal amt;
                    // roundflag values "2" and "12" switch on the amount rounding near the end.
                    // moneyround decides whether a rounded promotion line gets SpecType "20".
                    string roundflag = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                    string moneyround = BizSystem.GetValue(SysIds.moneyround, false);

                    bool isCon = SysPara.Instance.SelScaleShow.IsConWeight;//电子秤是否开启累加重量规则

                    // The UserItem is built on a copy. Later restores of sale_prc and big_saleprc
                    // are applied to both item and scanItem so the two stay in step.
                    bi_item scanItem = CopyEntity(item);
                    if (colorcm != null)
                    {
                        bi_itemcolorcm colorcmCopy = CopyEntity(colorcm);
                        // paenEx is a form field, so helpers such as GetSpecAny see the line under
                        // construction, and each recursive call replaces it with a new line.
                        paenEx = new UserItem(UserItem.Style.Normal, scanItem, colorcmCopy);
                    }
                    else
                    {
                        paenEx = new UserItem(UserItem.Style.Normal, scanItem, null);
                    }
                    // For SellWay.退货 the quantity is forced negative on both objects: 2 becomes
                    // -2, and -2 stays -2. Every amount derived from it is therefore negative.
                    if (sellWay == SellWay.退货)
                    {
                        item.item_qty = -Math.Abs(item.item_qty);
                        scanItem.item_qty = -Math.Abs(item.item_qty);
                    }
                    // Snapshots are taken after the sign change, so a remainder call for a 退货 line
                    // starts from the negative quantity.
                    qty = item.item_qty;
                    salePrc = item.sale_prc;
                    itemQty = item.item_qty;

                    // When PosMustInputItemNo is "1" and no saleMan was passed, a salesperson
                    // dialog opens. If the permission check on the form's Tag fails, or the dialog
                    // is not OK, the method returns without adding a line.
                    string isMustInput = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                    if (isMustInput == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        using (FrmSaleMan man = new FrmSaleMan("", ""))
                        {
                            bool permssionFlag = false;
                            string authID = man.Tag.ToStringEx().ToLower();
                            permssionFlag = Pub.AuthOper.Authorized(authID);
                            if (!permssionFlag)
                            {
                                return;
                            }
                            man.TopMost = true;
                            if (man.ShowDialog() == DialogResult.OK)
                            {
                                // The chosen salesperson is written to the label and the line. The
                                // log text names the item sub number, or colorcm_bar for the
                                // clothing trade when a colour/size is given.
                                this.lblSaleMan.Text = paenEx.SaleManName = man.saleManName;
                                paenEx.SaleMan = man.saleMan;
                                var itemINFO = string.Format("商品货号：{0}", item.item_subno);
                                if (SysPara.Trade == PosTrade.服装POS)
                                {
                                    if (colorcm != null)
                                    {
                                        itemINFO = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                    }
                                }
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = ((int)LogType.输入营业员).ToStringEx(),
                                    oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", man.saleMan, man.saleManName, itemINFO)
                                });
                                var content = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", man.saleMan, man.saleManName,itemINFO);
                                SendMsgToVideo(LogType.输入营业员, content);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // A salesperson code passed in by the caller overrides anything set above.
                    if (!string.IsNullOrEmpty(saleMan))
                    {
                        paenEx.SaleMan = saleMan;
                    }

                    //特价处理
                    if (SellWay.VIP送 != selltype)
                    {
                        // qtyValue is 0 and isEighteen is false here. The multi-quantity price is
                        // requested separately later with a real quantity.
                        CalcuParam cal = new CalcuParam
                        {
                            sheetNo = sheetNo,
                            item = item,
                            unitType = unitType,
                            viptype_no = vipType,
                            isIntegral = isIntegral,
                            qtyValue = 0,
                            vipInfo = vipInfo,
                            EditPrice = EditPrice,
                            isEighteen = false
                        };
                        if (reFresh && EditPrice != null && EditPrice != 0)
                        {
                            //满包邮,满件改价,满金额减
                            price = BizPrice.GetSalePriceNew(cal);
                        }
                        else
                        {
                            price = BizPrice.GetSalePrice(cal);
                        }
                        // A zero price blocks the sale, except for item_flag "03", whose price is
                        // entered further down.
                        if (price.Price.Value == 0 && item.item_flag != "03")
                        {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！");
                            return;
                        }
                        isInte = price?.Is_integral == true ? "1" : "0";
                        if (price.Limit_Type == 1 && price.Limit_Qty > 0 && item.item_flag != "03")
                        {
                            qty = GetSpecAny(price, unitType, item, paenEx);//*
                            if (qty != item.item_qty)
                            {
                                qtyLimit = true;
                                item.item_qty = qty;
                                saleQty = qty;
                            }
                            // orgPrc is the regular price for the chosen unit. For example,
                            // sale_prc 3.00 with unit_factor 12 gives 36.00 for "B".
                            decimal orgPrc = 0;
                            if (unitType == "A")
                            {
                                orgPrc = item.sale_prc;
                            }
                            else if (unitType == "B")
                            {
                                orgPrc = item.sale_prc * item.unit_factor;
                            }
                            //控制已改价的维持已改价
                            if (item.sale_oldPrc != 0 && item.sale_oldPrc != price.Price.Value &&
                                price.Price!=orgPrc && orgPrc != 0
                                && !reFresh)
                            {
                                // Outside a refresh, an earlier edited price (sale_oldPrc) that
                                // differs from both the promotion price and the regular price wins
                                // over the promotion price.
                                price.Price = item.sale_oldPrc;
                            }

                            isInte = price?.Is_integral == true ? "1" : "0";
                        }
                        // Tier pricing runs only for unit "A" items with zk_flag "1" that are not
                        // in a limited-quantity promotion. The base is the regular price, or the
                        // member price when a vipType is set and the price has no SaleType.
                        if (unitType == "A" && item.zk_flag == "1" && 
                            !(price.Limit_Qty > 0 && price.Limit_Type == 1))//组合优惠、限量促销、会员折扣设定不进行阶梯价格
                        {
                            specLevel = BizPrice.GetSpecLevelPrice(item);
                            if (specLevel != null && specLevel.SpecLevels != null)
                            {
                                decimal oldPrice = item.sale_prc;
                                if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(price.SaleType))
                                {
                                    oldPrice = price.Price.Value;
                                }
                                decimal specPrice = BizCommon.GetSpecLevelPrice(specLevel.SpecLevels, oldPrice, saleQty, item.sale_prc);
                                // The tier price is taken only when it is lower than the price
                                // already found, and the line is then marked SpecCode.MJCX.
                                if (specPrice < price.Price.Value)
                                {
                                    price.Price = specPrice;
                                    price.SaleType = SpecCode.MJCX;
                                }
                            }
                        }
                        isInte = price?.Is_integral == true ? "1" : "0";
                        // For itemcs_flag "1" lines the amount is the single price, not price ×
                        // quantity. It is negated for SellWay.退货.
                        if (item.itemcs_flag == "1")//押金无法享受满减等优惠
                        {
                            amt = price.Price.Value;
                            if (sellWay == SellWay.退货)
                            {
                                amt = -Math.Abs(amt);
                            }
                        }
                        else
                        {
                            amt = price.Price.Value * item.item_qty;
                        }
                        // Minimum-price checks skip returns and itemcs_flag "1" lines.
                        // totalDetailPrc is the line amount, except under a limited-quantity
                        // promotion or a refresh, where it is the unit price.
                        if (sellWay != SellWay.退货 && item.itemcs_flag != "1")
                        {
                            decimal totalDetailPrc = amt;
                            if (price.Limit_Type == 1 && price.Limit_Qty > 0 || reFresh)
                            {
                                totalDetailPrc = price.Price.Value;
                            }
                            //清空备注
                            paenEx.sale_memo = Utils.RemoveString(paenEx.sale_memo
                                , new string[] { "低于最低价", "低于进价" }, '|');
                            BizLessPrcCheckPrc checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);
                            BizLessPrcResult inPrice = BizPriceNew.LessInPrice(item, price, checkPrc, totalDetailPrc);//最低改价   
                            // When LessInPrice adjusts the price without asking, the message is
                            // shown and the remark appended. The price becomes RealPrc and the
                            // amount is recomputed to two decimals; for example, RealPrc 2.50 × 3
                            // gives 7.50. Promotion type, sheet and rounding are cleared, so the
                            // line no longer counts as a promotion.
                            if (inPrice.Question == false && inPrice.Message.ToStringEx() != "" && inPrice.IsChangedPrc == true)//最低改价调价
                            {
                                MessageBoxEx.Show(this, inPrice.Message);
                                paenEx.sale_memo = paenEx.sale_memo.ToStringEx() == "" ? inPrice.Remark : (paenEx.sale_memo + "|" + inPrice.Remark);
                                price.Price = inPrice.RealPrc;
                                amt = totalDetailPrc = (price.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                                price.SaleType = string.Empty;
                                price.SaleSheet_no = string.Empty;
                                price.roundAmt = 0m;
                            }
                            // lessLowPrc runs after the first check, against the possibly changed
                            // price. It applies the same replacement silently, with no message.
                            BizLessPrcResult lowPrice = BizPriceNew.lessLowPrc(item, price, checkPrc);
                            if (lowPrice.IsChangedPrc == true)
                            {
                                paenEx.sale_memo = paenEx.sale_memo.ToStringEx() == "" ? lowPrice.Remark : (paenEx.sale_memo + "|" + lowPrice.Remark);
                                price.Price = lowPrice.RealPrc;
                                amt = totalDetailPrc = (price.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                                price.SaleType = string.Empty;
                                price.SaleSheet_no = string.Empty;
                                price.roundAmt = 0m;
                            }
                        }
                    }
                    else
                    {
                        // For SellWay.VIP送 no price lookup or minimum check is done; the regular
                        // sale_prc is used.
                        price.Price = item.sale_prc;
                        if (item.itemcs_flag == "1")
                        {
                            amt = price.Price.Value;
                        }
                        else
                        {
                            amt = price.Price.Value * item.item_qty;
                        }
                    }
                    // The promotion's rounding amount is stored to two decimals. SaleType "40"
                    // keeps the item's master_id as the sheet; other types keep the promotion
                    // sheet number.
                    paenEx.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(price.roundAmt, 2));
                    paenEx.sale_prc = price.Price.Value;
                    if (price.SaleType == "40")//第3方优惠赠券
                    {
                        paenEx.SpecSheet = item.master_id.ToStringEx();
                    }
                    else
                    {
                        paenEx.SpecSheet = price.SaleSheet_no;
                    }
                    paenEx.SpecType = price.SaleType;
                    paenEx.is_integral = price.Is_integral ? "1" : "0";
                    paenEx.item_qty = item.item_qty;
                    if (SysPara.Trade == PosTrade.服装POS)
                    {
                        if (colorcm != null)
                        {
                            paenEx.colorId = colorcm.color_id;
                            paenEx.cmId = colorcm.cm_id;
                            paenEx.colorName = colorcm.color_name;
                            paenEx.cmName = colorcm.cm_name;
                            paenEx.colorcmBar = colorcm.colorcm_bar;
                            paenEx.itemcolorcm = colorcm;
                        }
                    }
                    // For unit "B", branches other than "0000" look up a branch price under
                    // unitType + "S", i.e. "BS". org_prc falls back to sale_prc × unit_factor when
                    // big_saleprc is 0; for example, 3.00 × 12 gives 36.00.
                    if (unitType == "B")
                    {
                        paenEx.unit = item.maxunit_no;
                        if (SysPara.BranchNo != "0000")
                        {
                            SalePriceRet branchPrice = BizPrice.GetbranchPrice(item, unitType + "S");
                            if (branchPrice.bResult == true)
                            {
                                item.big_saleprc = branchPrice.Price.Value;
                            }
                        }
                        paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                    }
                    else
                    {
                        paenEx.unit = item.unit_no;
                        paenEx.org_prc = item.sale_prc;
                    }

                    // Scale handling needs all of these: a click, item_flag "01", a configured
                    // scale, unit "A" and itemcs_flag not "1". IsShowMain false uses the
                    // FrmScaleItem dialog; true reads the weight panel on the main form.
                    if (isClick && item.item_flag == "01" && inspectX != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")
                    {
                        if (!SysPara.Instance.SelScaleShow.IsShowMain)
                        {
                            //称重显示框
                            using (FrmScaleItem frmScaleItem = new FrmScaleItem(item, price.Price.Value, oldkg))
                            {
                            DialogResult dialog = frmScaleItem.ShowDialog();
                            if (dialog == DialogResult.OK)
                            {
                                // These scale models force accumulated weighing when the scale
                                // setting IsConWeight is on. The panel branch also accepts
                                // "PBX-OS2X".
                                if (isCon && (inspectX == "大华ACS-A" || inspectX == "PBX-OS2系列"))
                                    isConWeight = true;
                                Log.WriteDebug("读取后的重量:" + frmScaleItem.deckg);
                                // Branches on the incoming quantity. Between 0 and 1, the dialog
                                // weight is accepted only if it does not exceed that quantity or a
                                // limited promotion applies; otherwise the call returns. At 1 or
                                // above it is accepted. At zero or below, amount and weight are
                                // made negative.
                                if (0 < item.item_qty && item.item_qty < 1)
                                {
                                    if (frmScaleItem.deckg <= item.item_qty || (price.Limit_Qty > 0 && price.Limit_Type == 1))
                                    {
                                        amt = frmScaleItem.deAmt;
                                        paenEx.item_qty = frmScaleItem.deckg;
                                        // With eleIsDouPrice "1" and elebarCodeType not "07",
                                        // amount and weight are doubled and logged. For example,
                                        // 0.40 kg for 6.00 becomes 0.80 kg for 12.00. The same
                                        // rule repeats in each weight branch.
                                        if (eleIsDouPrice == "1" && elebarCodeType != "07")
                                        {
                                            BizLog.AddLog(new pos_log
                                            {
                                                item_id = item.item_id,
                                                sheet_no = sheetNo,
                                                oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2
                                                ,
                                                oper_type = ((int)LogType.云POS新增统计日志).ToStringEx()
                                            });
                                            amt *= 2;
                                            paenEx.item_qty = paenEx.item_qty * 2;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else if (item.item_qty >= 1)
                                {
                                    amt = frmScaleItem.deAmt;
                                    paenEx.item_qty = frmScaleItem.deckg;
                                    if (eleIsDouPrice == "1" && elebarCodeType != "07")
                                    {
                                        BizLog.AddLog(new pos_log
                                        {
                                            item_id = item.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2
                                            ,
                                            oper_type = ((int)LogType.云POS新增统计日志).ToStringEx()
                                        });
                                        amt *= 2;
                                        paenEx.item_qty = paenEx.item_qty * 2;
                                    }
                                }
                                else
                                {
                                    amt = -Math.Abs(frmScaleItem.deAmt);
                                    paenEx.item_qty = -Math.Abs(frmScaleItem.deckg);
                                    if (eleIsDouPrice == "1" && elebarCodeType != "07")
                                    {
                                        BizLog.AddLog(new pos_log
                                        {
                                            item_id = item.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2
                                            ,
                                            oper_type = ((int)LogType.云POS新增统计日志).ToStringEx()
                                        });
                                        amt *= 2;
                                        paenEx.item_qty = paenEx.item_qty * 2;
                                    }
                                }

                                // A price changed inside the scale dialog becomes the line price
                                // and is logged as a price change. The amount still comes from the
                                // dialog's deAmt.
                                if (price.Price.Value != frmScaleItem.dprice)
                                {
                                    paenEx.sale_prc = frmScaleItem.dprice;
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = ((int)LogType.价格变更).ToStringEx(),
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "改价为：" + frmScaleItem.dprice + " ，原价：" + price.Price.Value
                                    });
                                }
                                // Under a limited promotion the weighed line is not added here. A
                                // copy with the weighed quantity, original price and the dialog
                                // price as sale_oldPrc is re-entered with isClick false, so the
                                // limit split runs on the real weight without weighing again.
                                if (price.Limit_Qty > 0 && price.Limit_Type == 1)
                                {
                                    item.item_qty = itemQty;
                                    bi_item item1 = CopyEntity(item);
                                    item1.haveSpec = false;
                                    item1.item_qty = paenEx.item_qty;
                                    item1.sale_prc = salePrc;
                                    item1.sale_oldPrc = frmScaleItem.dprice;
                                    AddSpecSaleItem(item1, unitType, selltype, false, item1.item_qty, colorcm, scanshop, false, isConWeight, 0, memo, saleMan);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            }
                        }
                        else
                        {
                            // Panel mode shows the price and name on the weight panel before the
                            // reading is taken.
                            ucpnlWegiht.lblPrice.SetText(BizCommon.FormatPrice(price.Price.Value));
                            ucpnlWegiht.lblName.SetText(item.item_name);
                            if (isCon && (inspectX == "大华ACS-A" || inspectX == "PBX-OS2系列" || inspectX == "PBX-OS2X"))
                                isConWeight = true;//电子秤开启变动后的重量

                            //称重逻辑，使用INSPECT电子秤
                            bool bstate = ucpnlWegiht.bstate;

                            // The weight comes from the panel label. If it is unstable or not
                            // positive, manual entry may supply it when IsAllowEditWight_Weight
                            // allows; only a Yes result counts.
                            decimal deckg = Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                            if (!bstate || deckg <= 0)
                            {
                                if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                                {
                                    using (FrmItemEdit frmEdit = new FrmItemEdit(OperType.输入重量))
                                    {
                                        frmEdit.StartPosition = FormStartPosition.CenterScreen;
                                        if (frmEdit.ShowDialog() == DialogResult.Yes)
                                        {
                                            deckg = frmEdit.Result;
                                            bstate = true;
                                        }
                                    }
                                }
                            }
                            // With no stable positive weight, even after manual entry, the
                            // operator is told to check the scale and nothing is added.
                            if (bstate == false || deckg <= 0)
                            {
                                MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！");

                                return;
                            }
                            // With IsSomeWeightTip on, a reading equal to the previous one
                            // (Predeckg) is refused if a cart line already has the same item with
                            // that sub_qty. A different reading just becomes the new Predeckg.
                            if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                            {
                                if (Predeckg == deckg)
                                {
                                    var saleDetail1 = this.GetSaleDetail();
                                    bool isTip = false;
                                    if (saleDetail1?.Count > 0)
                                    {
                                        isTip = saleDetail1.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == deckg) == null ? false : true;
                                    }
                                    else
                                    {
                                        isTip = false;
                                    }

                                    if (isTip)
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
                            decimal bAmt1 = 0m;//电子称固定成分
                            item.item_qty = deckg;
                            // In accumulated mode with earlier weight present, only the increase
                            // is billed. For example, a reading of 1.25 with oldkg 0.80 bills
                            // 0.45; a reading with no increase returns without adding.
                            decimal addWeight = deckg - oldkg;
                            if (isConWeight && oldkg > 0)
                            {
                                if (addWeight > 0)
                                    item.item_qty = Utils.ToDecimal(BizCommon.FormatWeight(addWeight));
                                else
                                    return;
                            }
                            if (!string.IsNullOrWhiteSpace(deckg.ToStringEx()))
                            {
                                // The amount is quantity × the price formatted by
                                // BizCommon.FormatPrice, so it uses the displayed price.
                                bAmt1 = item.item_qty * Utils.ToDecimal(BizCommon.FormatPrice(price.Price.Value));//仅仅称重金额 百分比摆脱掉使用重量检测
                            }
                            amt = bAmt1;
                            // Returns negate the weighed quantity and amount here, after the
                            // accumulated-weight subtraction.
                            if (sellWay == SellWay.退货)
                            {
                                item.item_qty = -Math.Abs(item.item_qty);
                                amt = -Math.Abs(amt);
                            }
                            paenEx.item_qty = item.item_qty;
                            if (eleIsDouPrice == "1" && elebarCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2,
                                    oper_type = ((int)LogType.云POS新增统计日志).ToStringEx()
                                });
                                amt *= 2;
                                paenEx.item_qty = paenEx.item_qty * 2;
                            }
                            // As in the dialog branch, a limited promotion re-enters the method
                            // with the weighed quantity and original price. No sale_oldPrc is
                            // carried here.
                            if (price.Limit_Qty > 0 && price.Limit_Type == 1)
                            {
                                item.item_qty = itemQty;
                                bi_item item1 = CopyEntity(item);
                                item1.haveSpec = false;
                                item1.item_qty = paenEx.item_qty;
                                item1.sale_prc = salePrc;
                                AddSpecSaleItem(item1, unitType, selltype, false, item1.item_qty, colorcm, scanshop, false, isConWeight, 0, memo, saleMan);
                                return;
                            }
                        }
                    }
                    else if (item.item_flag == "01" && eleIsDouPrice == "1" && item.itemcs_flag != "1")
                    {
                        amt = price.Price.Value * item.item_qty;
                    }
                    else if (item.item_flag == "03" && item.itemcs_flag != "1")
                    {
                        if (reFresh)
                        {
                            decimal salePricOld = item.sale_prc;
                            decimal saleBigPricOld = item.big_saleprc;
                            // The stored price is put onto the item temporarily so GetSalePrice
                            // computes the promotion price from it. The item's own prices are put
                            // back afterwards, so only the line keeps the new price.
                            paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc = item.sale_oldPrc;
                            paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo).Price);//取优惠价格
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);
                            amt = paenEx.sale_prc * item.item_qty;
                            //数据还原
                            item.sale_prc = salePricOld;
                            scanItem.sale_prc = salePricOld;
                            item.big_saleprc = saleBigPricOld;
                            scanItem.big_saleprc = saleBigPricOld;
                        }
                        else
                        {
                            using (FrmItemEdit frmItem = new FrmItemEdit(OperType.更改价格, item, unitType))
                            {
                            // The dialog is placed at the horizontal middle of pnlItemDetail and
                            // centred on it vertically.
                            frmItem.Location = new Point(pnlItemDetail.Location.X + (pnlItemDetail.Width / 2), pnlItemDetail.Location.Y + (pnlItemDetail.Height / 2) - frmItem.Height / 2);
                            frmItem.StartPosition = FormStartPosition.Manual;
                            if (frmItem.ShowDialog() != DialogResult.Yes)
                            {
                                return;
                            }
                            decimal newPrc = frmItem.Result;
                            decimal lowPrc = 0;
                            // The minimum price follows the unit. For example, lowsale_prc 2.00
                            // with factor 12 gives 24.00 for "B". A price under a positive minimum
                            // is refused.
                            if (unitType == "A")
                                lowPrc = item.lowsale_prc;
                            else if (unitType == "B")
                                lowPrc = item.lowsale_prc * item.unit_factor;

                            if (newPrc < lowPrc && lowPrc > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价");
                                return;
                            }
                            paenEx.org_prc = newPrc;
                            decimal salePricOld = paenEx.itemInfo.sale_prc;
                            decimal saleBigPricOld = paenEx.itemInfo.big_saleprc;
                            // The entered price serves as the base for the promotion lookup. It is
                            // then recorded as sale_oldPrc on both item and copy, so a later
                            // refresh of this line reuses it.
                            paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;
                            paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo).Price);//取优惠价格
                            //数据还原
                            item.sale_prc = salePricOld;
                            scanItem.sale_prc = salePricOld;
                            item.big_saleprc = saleBigPricOld;
                            scanItem.big_saleprc = saleBigPricOld;
                            item.sale_oldPrc = newPrc;
                            scanItem.sale_oldPrc = newPrc;
                            // The amount uses the line's quantity, which already carries the
                            // return sign.
                            amt = paenEx.sale_prc * paenEx.item_qty;
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);
                            }
                        }
                    }

                    // For isEighteen items, CZBarAmtRule "1" selects Utils.ToDecimalCut to two
                    // places. Any other value, with empty treated as "0", uses
                    // Utils.ToStringAmtEx, which is also used for all other items.
                    if (item.isEighteen)
                    {
                        string czRule = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                        if (string.IsNullOrEmpty(czRule))
                        {
                            czRule = "0";
                        }
                        if (czRule == "1")
                        {
                            amt = Utils.ToDecimal(Utils.ToDecimalCut(amt, 2));
                        }
                        else
                        {
                            amt = Utils.ToDecimal(Utils.ToStringAmtEx(amt, 2));
                        }
                    }
                    else amt = Utils.ToDecimal(Utils.ToStringAmtEx(amt, 2));
                    // The amount is replaced by BizPrice.GetPosdecimal's value, and the difference
                    // goes to round_amt, replacing the promotion's rounding. For example, if 10.37
                    // yields 10.30, round_amt is 0.07. Promotion lines then get SpecType "20"
                    // unless moneyround is "0".
                    if(roundflag == "2" || roundflag == "12")//四舍五入
                    {
                        decimal realPrc = BizPrice.GetPosdecimal(amt);
                        realPrc = Utils.ToDecimal(Utils.ToStringAmtEx(realPrc, 2));
                        if (realPrc != amt)
                        {
                            paenEx.round_amt = amt - realPrc;
                            if (!string.IsNullOrEmpty(price.SaleType))
                            {
                                if (moneyround != "0")
                                {
                                    paenEx.SpecType = "20";
                                }
                            }
                        }
                        amt = realPrc;
                    }
                    paenEx.item_demo = memo;
                    paenEx.scanWeight = scanshop;
                    paenEx.sale_amt = amt;
                    paenEx.unit_type = unitType;
                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

                    paenEx.Width = this.pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;
                    // Every line gets the click handler. Double-click is attached only to lines
                    // with a real item_id that are not itemcs_flag "1".
                    paenEx.Click += new EventHandler(saleItem_Click);
                    if (item.item_id != 0 && item.itemcs_flag != "1")
                    {
                        paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                    }

                    // The panel is cleared and every line is added back in the loop below, so the
                    // panel always matches listUserItem.
                    listUserItem.Add(paenEx);
                    UIHelper.ClearPanel(this.pnlSaleDetail);
                    // A multi-quantity price is fetched only when GetMoreNumPrice reports one for
                    // the quantity from GetMoreQty. It is then applied to matching lines in the
                    // loop.
                    decimal moreQty = GetMoreQty(paenEx);
                    SalePriceRet mprice = new SalePriceRet();
                    bool isMQty = BizPrice.GetMoreNumPrice(item, unitType, moreQty);
                    if (isMQty)
                    {
                        mprice = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, moreQty, vipInfo);
                    }
                    // citem runs from the newest line to the oldest and gets Order Count - j, so
                    // with 3 lines the newest gets 3. Checked and Visible use listUserItem[j] from
                    // the front. Only index Count-1, the new line, is checked. Front entries are
                    // hidden while (Count - j) rows exceed the panel: with 40-pixel rows, a
                    // 200-pixel panel and 7 lines, indexes 0 and 1 are hidden.
                    for (int j = 0; j < listUserItem.Count; j++)
                    {
                        UserItem citem = listUserItem[listUserItem.Count - j - 1];
                        citem.Order = listUserItem.Count - j;
                        if (listUserItem.Count - 1 == j)
                        {
                            listUserItem[j].Checked = true;
                        }
                        else
                        {
                            listUserItem[j].Checked = false;
                        }
                        if ((listUserItem.Count - j) * paenEx.Height > this.pnlSaleDetail.Height)
                        {
                            UIHelper.SetControlVisible(this.pnlPage);
                            listUserItem[j].Visible = false;
                        }
                        else
                        {
                            UIHelper.SetControlVisible(this.pnlPage, false);
                        }

                        // The multi-quantity price is applied to lines of the same item and unit.
                        // Returns, limited promotions, SpecType "30"/"31", lines with zero price
                        // and amount, and lines with IsChangeTotalPrice are left alone. A price is
                        // changed only when the new one is lower, and the amount becomes new price
                        // × that line's quantity.
                        if (isMQty && citem.itemInfo.item_id == item.item_id && citem.unit_type == unitType
                            && sellWay != SellWay.退货 && !(price.Limit_Qty > 0 && price.Limit_Type == 1))
                        {
                            bool isSalePrc = citem.sale_prc == 0 && citem.sale_amt == 0;
                            bool specAMJ = citem.SpecType == "31" || citem.SpecType == "30";//满件甩改为满包邮，满件改价,满件送优惠方式不变更
                            if (citem.itemInfo != null && !specAMJ && !isSalePrc && !citem.IsChangeTotalPrice)
                            {
                                if (citem.sale_prc > mprice.Price.ToDecimal())
                                {
                                    citem.sale_amt = mprice.Price.ToDecimal() * citem.item_qty;
                                    citem.sale_prc = mprice.Price.ToDecimal();
                                    citem.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(mprice.roundAmt, 2));
                                    citem.SpecSheet = mprice.SaleSheet_no;
                                    citem.SpecType = mprice.SaleType;
                                    citem.is_integral = mprice.Is_integral ? "1" : "0";
                                    citem.itemInfo.is_integral = mprice.Is_integral ? "1" : "0";
                                }
                            }
                        }
                        this.ShowCartItemSubNo(citem);
                        UIHelper.AddPanel(this.pnlSaleDetail, citem);
                    }
                    // In accumulated mode the line joins itemList, so its weight is part of oldkg
                    // on the next weighing.
                    if (isConWeight)
                        itemList.Add(paenEx);
                    // Pager visibility is settled once more from the full line count, since the
                    // loop toggles it on every row.
                    if (listUserItem.Count * paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(this.pnlPage);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(this.pnlPage, false);
                    }
                    SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                    // The amount is spoken only for calls with isAI set, and not for itemcs_flag
                    // "1" lines.
                    if (isAI&& item.itemcs_flag != "1")
                    {
                        BizSpeak.SpeakAIRealAmt(paenEx.item_name, paenEx.sale_amt);
                    }
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = ((int)LogType.云POS新增统计日志).ToStringEx() });
                   
                    // With video enabled, two text rows are sent: the padded name (40), then sub
                    // number (18), quantity (6), price (8) and amount (8), with price and amount
                    // shown to two decimals.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo dj = new DJVideo();
                        List<string> msglist = new List<string>();
                        string msg_Name = dj.PaddingRight(item.item_name, 40);
                        string msg_Item = dj.PaddingRight(item.item_subno, 18);
                        string msg_Qty = dj.PaddingRight(paenEx.item_qty.ToStringEx(), 6);
                        string msg_Price = dj.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                        string msg_Amt = dj.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                        msglist.Add(msg_Name);
                        msglist.Add(msg_Item + msg_Qty + msg_Price + msg_Amt);
                        dj.SendVideoMsg(((int)LogType.云POS新增统计日志).ToStringEx(), msglist);
                    }
                    // Totals are recalculated after the line is in the list. The customer display
                    // shows the item's image.
                    StatisTotal(true);
                    ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                    var pType=GetPoisonFlag(item.poison_flag);
                    // In the drug trade, a 收银 sale of an item whose GetPoisonFlag result is not
                    // "0" increments poisonQty.
                    if (sellWay == SellWay.收银 && SysPara.Trade== PosTrade.药品POS && pType!="0")
                        poisonQty++;
                    if (panlPayDisplay.Visible)
                        panlPayDisplay.Visible = false;
                    // The remainder of a capped request is added as a new call. For example, 5
                    // requested with 2 allowed adds 3 at the original price, with sale_oldPrc 0.
                    // That call runs GetSpecAny again, so it may split further.
                    if (qtyLimit)
                    {
                        Log.WriteDebug(typeof(FrmMainAI), "开始限量促销拆分。品名:" + item.item_name + ",原数量:" + itemQty + ",拆分数量:" + paenEx.item_qty + ",拆分后单价:" + paenEx.sale_prc + ",拆分后价格:" + paenEx.sale_amt);
                        qtyLimit = false;
                        item.item_qty = itemQty;
                        bi_item item2 = CopyEntity(item);
                        item2.haveSpec = false;
                        item2.item_qty = itemQty - qty;
                        item2.sale_prc = salePrc;
                        item2.sale_oldPrc = 0;
                        AddSpecSaleItem(item2, unitType, selltype, false, item2.item_qty, colorcm, scanshop, reFresh, needConWeight, 0, memo, saleMan);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainAI), ex);
                }
            }
            finally
            {
                // A split that did not finish, through an early return or an exception, still
                // restores the original quantity. Scanned weighed items (scanshop with item_flag
                // "01") have item_qty reset to 1 on every exit.
                if (qtyLimit)
                {
                    qtyLimit = false;
                    item.item_qty = itemQty;
                }
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }
        }
    }
}
