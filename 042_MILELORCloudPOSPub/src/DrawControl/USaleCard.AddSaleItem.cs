/*
 * Builds one sale line for an item and adds it to the sale card. It may first ask for a
 * salesperson, then prices the item through BizPrice with member, discount-level and lowest-price
 * checks. It works out the line amount from the quantity, from addNum or from a scale weight, and
 * applies per-line rounding. It then adds the new UserItemNew row to listUserItem, rebuilds
 * pnlSaleDetail, and may move earlier rows of the same item to a cheaper multi-piece price. Fields
 * such as oldkg, Predeckg, itemList, listUserItem and poisonQty carry state from one call to the
 * next. Every early return happens before the row is added; exceptions are logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using System.Drawing;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 用户控件--销售卡片区域
    /// </summary>
    public partial class USaleCard : UserControl
    {
        #region 方法=================================

        /// <summary>
        /// 销售卡片面板添加对象
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="isClick">是否点击</param>
        /// <param name="saleQty">销售数量不受条码多件影响</param>
        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool isEighteen = false, decimal addNum = 0, int scanSource = 0, string barCodeMsg = "", bool IsScanAmt = false)
        {
            #region 原来的
            // Every way out of the method, including each early return below, still runs the
            // finally block at the end.
            try
            {
                // Set when a weighed item (item_flag "01") has no price, but manual price editing
                // for weighed goods is allowed and a scale is configured; it later forces the
                // unit-price dialog instead of blocking the sale.
                bool usemanual = false;
                // Becomes true only for the listed continuous-weighing scales. It makes the line
                // take just the weight added since oldkg, and it puts the new row into itemList.
                bool weight = false;
                // oldkg is the total quantity of the rows in itemList; for example, rows of 0.50
                // and 0.30 give 0.80, and an empty or null list gives 0.
                if (itemList == null || itemList.Count == 0)
                    oldkg = 0;
                else
                    oldkg = itemList.Sum(t => t.item_qty);
                // Settings come back as strings: douPrice "1" together with a barCodeType other
                // than "07" turns on the doubling of weighed amounts and quantities further down.
                string douPrice = BizSystem.GetValue(SysIds.eleIsDouPrice, false);
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);
                // An empty scale name is replaced by the marker "无电子秤_none", and every later scale
                // check compares against that marker.
                string serialType = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(serialType))
                {
                    serialType = "无电子秤_none";
                }
                // saletemp gathers the price, the promotion type, the promotion sheet and the
                // rounding amount for this line; specResult is only used by the discount-level
                // check.
                SalePriceRet saletemp = new SalePriceRet();
                SpecLevelResult specResult = new SpecLevelResult();
                decimal amt;
                // IsMoeneyRudPriceAmt values "2" and "12" enable per-line rounding at the end of
                // the method. When moneyround is "0", that rounding leaves SpecType alone.
                string IsMoeneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);//单据级四舍五入金额处理
                string moneyround = BizSystem.GetValue(SysIds.moneyround, false);
                bool IsConWeight = SysPara.Instance.SelScaleShow.IsConWeight;
                // A new row control is built on every call, and this card's AddQty and SubQty
                // handlers are subscribed to its events.
                paenEx = new UserItemNew(0, item, null);
                paenEx.AddQty += AddQty;
                paenEx.SubQty += SubQty;
                paenEx.IsScanAmt = IsScanAmt;

                // For SellWay.发货, both item_qty and addNum are forced negative, so every amount
                // derived from them is negative too; for example, item_qty 2 becomes -2.
                if (this.sellWay == SellWay.发货)
                {
                    item.item_qty = -System.Math.Abs(item.item_qty);
                    addNum = -System.Math.Abs(addNum);
                }
                // When PosMustInputItemNo is "1", a salesperson must be chosen before the line can
                // be added. Failing authorization or cancelling the dialog returns without adding
                // anything.
                string PosInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);//获取是否录入营业员
                if (PosInputItemNo == "1")
                {
                    string saleMan = string.Empty;
                    string saleManName = string.Empty;
                    // The first control in pnlSaleDetail is the newest row, because the panel is
                    // refilled newest first below. It supplies the preset salesperson, so the
                    // choice carries over from line to line.
                    if (pnlSaleDetail.Controls.Count > 0) //营业保持不变 
                    {
                        if (pnlSaleDetail.Controls[0] is UserItemNew)
                        {
                            saleMan = ((UserItemNew)pnlSaleDetail.Controls[0]).SaleManName; //营业员
                            saleManName = ((UserItemNew)pnlSaleDetail.Controls[0]).SaleMan;
                        }
                    }
                    // The dialog is disposed by the using block whichever way it closes.
                    using (FrmSaleMan frm = new FrmSaleMan(saleMan, saleManName))
                    {
                        bool flag = false;
                        // Authorization is checked against the dialog's Tag before the dialog is
                        // shown.
                        flag = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                        if (!flag)
                        {
                            return;
                        }
                        // The main form gives up TopMost so that the salesperson dialog can stay
                        // above it.
                        Frm.TopMost = false;
                        frm.TopMost = true;//置顶
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen salesperson is stored on the row and also passed to the
                            // SaleMan event when it has subscribers.
                            paenEx.SaleManName = frm.saleManName;
                            if (SaleMan != null)
                            {
                                SaleMan(paenEx.SaleManName);
                            }
                            paenEx.SaleMan = frm.saleMan;
                            // The log text names the item sub-number. In the 鞋零 trade, when a
                            // colour/size entry is given, it names that entry's barcode instead.
                            string jg = string.Format("商品货号：{0}", item.item_subno);
                            if (SysPara.Trade == PosTrade.鞋零)
                            {
                                if (colorcm != null)
                                {
                                    jg = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                }
                            }
                            BizLog.AddLog(new pos_log {
                                oper_type = 27.ToStringEx(),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, jg)
                            });
                            #region 输入营业员时显示在副屏
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo video = new DJVideo();
                                // The display line is centred to 40 characters by DJVideo before
                                // being sent as message type 27.
                                string str = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, jg);
                                str = video.PaddingCenter(str, 40);
                                List<string> alist = new List<string>();
                                alist.Add(str);
                                video.SendVideoMsg(27.ToStringEx(), alist);
                            }
                            #endregion
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // When selltype is SellWay.换出, all pricing rules are skipped and the shelf price
                // is used; see the else branch.
                if (SellWay.换出 != selltype)
                {
                    // The lookup gets qtyValue 0 and EditPrice 0, so it prices the item without a
                    // quantity and without an edited price.
                    CalcuParam calcParam = new CalcuParam();
                    calcParam.sheetNo = this.sheetNo;
                    calcParam.item = item;
                    calcParam.unitType = unitType;
                    calcParam.viptype_no = this.vipType;
                    calcParam.isIntegral = this.isIntegral;
                    calcParam.qtyValue = 0;
                    calcParam.vipInfo = vipInfo;
                    calcParam.EditPrice = 0;
                    calcParam.isEighteen = isEighteen;
                    saletemp = BizPrice.GetSalePrice(calcParam);
                    // A zero price stops the sale unless item_flag is "03". A weighed item ("01")
                    // is also let through when manual editing is allowed and a scale is present;
                    // usemanual is then set so the price is entered later.
                    if (saletemp.Price.Value == 0 && item.item_flag != "03")
                    {
                        if (item.item_flag == "01" && saletemp.Price.Value == 0 && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && serialType != "无电子秤_none")
                        {
                            usemanual = true;
                        }
                        else
                        {
                            MessageBoxEx.Show(this.Frm, "价格未录入,不能销售！", "");
                            return;
                        }
                        
                    }
                    // Discount levels apply only to unit type "A" items whose zk_flag is "1".
                    if (unitType == "A" && item.zk_flag == "1")//折扣控制
                    {
                        specResult = BizPrice.GetSpecLevelPrice(item);//查询折扣，商品能进入折扣，因为是会员价优先所以不管按会员还是正价是否折扣
                        if (specResult != null && specResult.SpecLevels != null)
                        {
                            decimal SalePrice = item.sale_prc;
                            //看是否有会员价
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(saletemp.SaleType))
                            {
                                SalePrice = saletemp.Price.Value;
                            }
                            decimal Price = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, SalePrice, saleQty, item.sale_prc);  //获取折后价
                            //小于活动价
                            if (Price < saletemp.Price)
                            {
                                saletemp.SaleSheet_no = specResult.sheet_no;
                                saletemp.Price = Price;
                                saletemp.SaleType = SpecCode.MJCX;
                            }
                        }
                    }
                    // For itemcs_flag "1", the amount is the price alone, whatever the quantity;
                    // under SellWay.发货 it is made negative.
                    if (item.itemcs_flag == "1")
                    {
                        amt = saletemp.Price.Value;
                        if (this.sellWay == SellWay.发货)
                        {
                            amt = -System.Math.Abs(amt);
                        }
                    }
                    else
                    {
                        // With addNum 0, the amount is price × item_qty rounded through the "0.00"
                        // format; for example, 3.99 × 3 = 11.97.
                        if (addNum == 0)
                        {
                            amt = Utils.ToDecimal((saletemp.Price.Value * item.item_qty).ToString("0.00"));
                        }
                        else if (isEighteen)
                        {
                            // For weight-code barcodes, the amount uses addNum. CZBarAmtRule "1"
                            // goes through Utils.ToDecimalCut to 2 places, and any other value,
                            // with empty read as "0", rounds through "0.00"; for example, 4.165
                            // formats as 4.17.
                            string Is18char = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                            if (string.IsNullOrEmpty(Is18char))
                            {
                                Is18char = "0";
                            }
                            //解决条码称重签金额计算方式有误的问题
                            if (Is18char == "1")
                            {
                                amt = Utils.ToDecimal(Utils.ToDecimalCut(saletemp.Price.Value * addNum, 2));
                            }
                            else
                            {
                                amt = Utils.ToDecimal((saletemp.Price.Value * addNum).ToString("0.00"));
                            }
                        }
                        else
                        {
                            // scanSource 1 applies the same CZBarAmtRule choice to price × addNum.
                            // Any other source just multiplies by addNum and rounds to 2 places.
                            if (scanSource == 1)
                            {
                                string Is18char = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                                if (string.IsNullOrEmpty(Is18char))
                                {
                                    Is18char = "0";
                                }

                                if (Is18char == "1")
                                {
                                    amt = Utils.ToDecimal(Utils.ToDecimalCut(saletemp.Price.Value * addNum, 2));
                                }
                                else
                                {
                                    amt = Utils.ToDecimal((saletemp.Price.Value * addNum).ToString("0.00"));
                                }
                            }
                            else //行列卡的金额以系统的为准进行乘法，不直接取商品行的金额。
                            {
                                amt = Utils.ToDecimal((saletemp.Price.Value * addNum).ToString("0.00"));
                            }
                        }
                    }

                    // The lowest-price checks run for every sell way except SellWay.发货.
                    if (!(this.sellWay == SellWay.发货))
                    {
                        #region 改变商品金额后，低于最低销售价处理
                        // LessInPrice can force a new price with a message, or it can ask a yes/no
                        // question, where No abandons the line. A forced price becomes RealPrc,
                        // the amount is recomputed from item_qty, and the promotion data and
                        // rounding are cleared.
                        BizLessPrcCheckPrc param = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);
                        BizLessPrcResult lessEntryResult = BizPriceNew.LessInPrice(item, saletemp, param, amt);
                        if (!lessEntryResult.Question && Utils.ToStringEx(lessEntryResult.Message) != "" && lessEntryResult.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this.ParentForm, lessEntryResult.Message);
                            // Remarks build up in item_demo, separated by "|".
                            paenEx.item_demo = Utils.ToStringEx(paenEx.item_demo) == "" ? lessEntryResult.Remark : paenEx.item_demo + "|" + lessEntryResult.Remark;
                            saletemp.Price = lessEntryResult.RealPrc;
                            amt = Utils.ToDecimal((saletemp.Price.Value * item.item_qty).ToString("0.00"));
                            saletemp.SaleType = string.Empty;//置空，以免库存条码、超市卡出错
                            saletemp.SaleSheet_no = string.Empty;
                            saletemp.roundAmt = 0; //置空，不参与圆整计算
                        }
                        else if (lessEntryResult.Question && Utils.ToStringEx(lessEntryResult.Message) != "")
                        {
                            DialogResult dresult = MessageBoxEx.Show(this.ParentForm, lessEntryResult.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dresult == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // lessLowPrc is checked second, against the possibly adjusted saletemp,
                        // and it can replace the price again in the same way.
                        BizLessPrcResult lessEntryResultNew = BizPriceNew.lessLowPrc(item, saletemp, param);
                        if (lessEntryResultNew.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this.ParentForm, lessEntryResultNew.Message);
                            paenEx.item_demo = Utils.ToStringEx(paenEx.item_demo) == "" ? lessEntryResultNew.Remark : paenEx.item_demo + "|" + lessEntryResultNew.Remark;
                            saletemp.Price = lessEntryResultNew.RealPrc;
                            amt = Utils.ToDecimal((saletemp.Price.Value * item.item_qty).ToString("0.00"));

                            saletemp.SaleType = string.Empty;//置空，以免库存条码、超市卡出错
                            saletemp.SaleSheet_no = string.Empty;
                            saletemp.roundAmt = 0; //置空，不参与圆整计算
                        }
                        #endregion
                    }

                }
                else
                {
                    // Under SellWay.换出, the shelf price is used as it is, with the same
                    // itemcs_flag and addNum amount rules as the normal path.
                    saletemp.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                        amt = saletemp.Price.Value; //换货出
                    else
                    {
                        if (addNum == 0)
                        {
                            amt = Utils.ToDecimal((saletemp.Price.Value * item.item_qty).ToString("0.00"));
                        }
                        else
                        {
                            amt = Utils.ToDecimal((saletemp.Price.Value * addNum).ToString("0.00"));
                        }
                    }
                }

                // The rounding amount from pricing is copied to the row at 2 places; the per-line
                // rounding further down can overwrite it.
                paenEx.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(saletemp.roundAmt, 2));
                paenEx.sale_prc = saletemp.Price.Value;
                // Promotion type "40" takes its sheet from item.master_id instead of the promotion
                // sheet number.
                if (saletemp.SaleType == "40")
                {
                    paenEx.SpecSheet = Utils.ToStringEx(item.master_id);
                }
                else
                {
                    paenEx.SpecSheet = saletemp.SaleSheet_no;
                }
                paenEx.SpecType = saletemp.SaleType;
                paenEx.is_integral = saletemp.Is_integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                //鞋零
                if (SysPara.Trade == PosTrade.鞋零)
                {
                    // Colour and size fields are filled only in the 鞋零 trade, and only when a
                    // colour/size entry is passed in.
                    if (colorcm != null)
                    {
                        paenEx.colorId = colorcm.color_id;
                        paenEx.cmId = colorcm.cm_id;
                        paenEx.colorName = colorcm.color_name;
                        paenEx.cmName = colorcm.cm_name;
                        paenEx.colorcmBar = colorcm.colorcm_bar;
                    }
                }
                // Unit type "B" uses the large unit. Outside branch "0000", a branch price can
                // refresh big_saleprc, and org_prc falls back to sale_prc × unit_factor when
                // big_saleprc is 0; for example, 2.50 × 12 = 30.00.
                if (unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;
                    if (SysPara.BranchNo != "0000")
                    {
                        SalePriceRet saleEnry = BizPrice.GetbranchPrice(item, unitType + "S");
                        if (saleEnry.bResult) item.big_saleprc = saleEnry.Price.Value;
                    }
                    paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }
                // Interactive pricing and weighing run only for a clicked "A" item with item_flag
                // "01" and no itemcs_flag "1", and only when a scale is configured. When isClick
                // is false, this whole block is skipped.
                if (isClick && item.item_flag == "01" && serialType != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")
                {
                    // When the shelf price is 0 and manual editing is allowed or was forced by
                    // usemanual, the unit-price dialog opens beside this card.
                    if ((usemanual || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                    {
                        using (FrmItemEdit f = new FrmItemEdit(OperType.散装单价录入, item, unitType))
                        {
                        // x is 6 px right of this card, and the dialog's left edge sits in the
                        // middle of the remaining width; for example, with X 0, card width 600 and
                        // form width 1920, x is 606, cWidth is 1308, and the left edge is 1260.
                        int x = this.Location.X + this.Width + 6;
                        int cWidth = Frm.Width - x - 6;
                        int y = this.Location.Y;
                        int cHeight = y + this.Height;
                        f.Location = new Point(x + cWidth / 2, y + cHeight / 2 - f.Height / 2);
                        f.StartPosition = FormStartPosition.Manual;
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            decimal deEditPrice = f.Result;

                            // The entered price may not be below lowsale_prc, multiplied by
                            // unit_factor for "B". A lowsale_prc of 0 disables the check.
                            decimal minPrice = 0m;
                            //取正确的最低售价  共  5 次使用 同一个 要修改必须 5 处同时
                            if (unitType == "A")
                                minPrice = item.lowsale_prc;
                            else if (unitType == "B")
                                minPrice = item.lowsale_prc * item.unit_factor;
                            //取正确的最低售价  共  5 次使用 同一个 要修改必须 5 处同时
                            if (deEditPrice < minPrice && minPrice > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }
                            #region 菜市场输入价格
                            // The entered price is written into item.big_saleprc, item.sale_oldPrc
                            // and paenEx.itemInfo.sale_prc before GetSalePrice runs on item.
                            // item.sale_prc and big_saleprc are then set back to the values saved
                            // from paenEx.itemInfo, while sale_oldPrc keeps the entered price.
                            paenEx.org_prc = deEditPrice;
                            saletemp.Price = deEditPrice;
                            decimal sale_prc_temp = paenEx.itemInfo.sale_prc;
                            decimal big_saleprc_temp = paenEx.itemInfo.big_saleprc;    //临时赋值保存   ---------   ↓
                            paenEx.sale_prc = item.big_saleprc = item.sale_oldPrc = paenEx.itemInfo.sale_prc = paenEx.org_prc;
                            paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, this.sheetNo, unitType, vipType, false, 0, vipInfo, 0).Price);
                            item.sale_prc = sale_prc_temp;
                            item.big_saleprc = big_saleprc_temp;    //  ↑----------------------------- 传过去，然后还原回 原始值

                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                            #endregion
                        }
                        else return;
                        }
                    }
                    // Without the main-screen weight panel, FrmScaleItem reads the weight and the
                    // amount, starting from the price and oldkg. Otherwise the reading comes from
                    // ucpnlWegiht.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        using (FrmScaleItem f = new FrmScaleItem(item, saletemp.Price.Value, oldkg))
                        {
                        DialogResult dresult = f.ShowDialog();
                        if (dresult == DialogResult.OK)
                        {

                            //逢高称屏蔽全流程称重功能
                            if (IsConWeight && (serialType == "大华ACS-A" || serialType == "PBX-OS2系列"))
                                weight = true;
                            Log.WriteDebug("读取后的重量:" + f.deckg.ToString());

                            #region 商品数量小于1不翻倍
                            // When the item quantity is between 0 and 1, a weight above it
                            // abandons the line; for example, with item_qty 0.5, a reading of 0.6
                            // returns and a reading of 0.4 is accepted.
                            if ((0 < item.item_qty) && (item.item_qty < 1))
                            {
                                if (f.deckg <= item.item_qty)
                                {
                                    amt = f.deAmt;
                                    paenEx.item_qty = f.deckg;
                                    // In double-price mode, both the amount and the weighed
                                    // quantity are doubled and the change is logged; for example,
                                    // 0.8 kg for 6.40 becomes 1.6 kg for 12.80.
                                    if (douPrice == "1" && barCodeType != "07")//双价模式,且不是条码秤
                                    {
                                        BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2, oper_type = 20.ToStringEx() });
                                        amt = amt * 2;
                                        paenEx.item_qty = paenEx.item_qty * 2; //双价模式影响称重数量
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else if (item.item_qty >= 1)
                            {
                                // A quantity of 1 or more takes the dialog's weight and amount as
                                // read.
                                amt = f.deAmt;
                                paenEx.item_qty = f.deckg;
                                if (douPrice == "1" && barCodeType != "07")//双价模式,且不是条码秤
                                {
                                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2, oper_type = 20.ToStringEx() });
                                    amt = amt * 2;
                                    paenEx.item_qty = paenEx.item_qty * 2; //双价模式影响称重数量
                                }
                            }
                            else
                            {
                                // A zero or negative item quantity makes both the weight and the
                                // amount negative, and doubling still applies.
                                amt = -Math.Abs(f.deAmt);
                                paenEx.item_qty = -Math.Abs(f.deckg);
                                if (douPrice == "1" && barCodeType != "07")//双价模式,且不是条码秤
                                {
                                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2, oper_type = 20.ToStringEx() });
                                    amt = amt * 2;
                                    paenEx.item_qty = paenEx.item_qty * 2; //双价模式影响称重数量
                                }
                            }
                            #endregion

                            // When the dialog price differs from saletemp, the row keeps the
                            // dialog price and the change is logged as type 21.
                            if (saletemp.Price.Value != f.dprice)
                            {
                                paenEx.sale_prc = f.dprice;
                                BizLog.AddLog(new pos_log { oper_type = 21.ToStringEx(), item_id = item.item_id, sheet_no = sheetNo, oper_txt = "改价为：" + f.dprice + " ，原价：" + saletemp.Price.Value });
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
                        // The weight panel shows the price and the name, and its bstate and
                        // lblWeight supply the stability flag and the current weight.
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(saletemp.Price.Value);
                        ucpnlWegiht.lblName.Text = item.item_name;
                        //逢高称屏蔽全流程称重功能
                        if (IsConWeight && (serialType == "大华ACS-A" || serialType == "PBX-OS2系列" || serialType == "PBX-OS2X"))
                            weight = true;

                        bool bstate = ucpnlWegiht.bstate;
                        decimal deckg = Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                        // An unstable or zero reading can be replaced by a weight typed in, when
                        // IsAllowEditWight_Weight is on. A weight that is still missing abandons
                        // the line.
                        if (!bstate || deckg <= 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (FrmItemEdit f = new FrmItemEdit(OperType.散装数量录入, null, ""))
                                {
                                    f.StartPosition = FormStartPosition.CenterScreen;
                                    if (f.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = f.Result;
                                        bstate = true;
                                    }
                                }
                            }
                        }

                        if (!(bstate) || deckg <= 0)
                        {
                            MessageBoxEx.Show(this.Frm, "请确认称台是否已放商品且已稳定！", "");
                            return;
                        }
                        // With IsSomeWeightTip on, a reading equal to the previous one (Predeckg)
                        // is refused only if a row of this item already holds exactly that
                        // quantity, so a repeated click cannot add it twice. A different reading
                        // becomes the new Predeckg.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == deckg)
                            {
                                Log.OperLog(string.Format("上次重量:{0},本次重量:{1}", Predeckg, deckg));
                                bool IsSomeWeight = false;
                                if (listUserItem?.Count > 0)
                                {
                                    IsSomeWeight = listUserItem.Find(p => p.itemInfo.item_id == item.item_id && Utils.ToDecimal(p.item_qty) == deckg) != null;
                                }
                                else
                                {
                                    IsSomeWeight = false;
                                }
                                if (IsSomeWeight)
                                {
                                    MessageBoxEx.Show(this.FindForm(), $"商品[{item.item_name}]重量未发生变动,不允许录入(可能重复点击)", "");
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = deckg;
                            }
                        }
                        // In continuous weighing with weight already counted in oldkg, the line
                        // gets only the increase; for example, 1.25 on the scale with oldkg 0.80
                        // gives 0.45. No increase abandons the line.
                        decimal sale_amt = 0;
                        item.item_qty = deckg;
                        decimal diff_kg = deckg - oldkg;
                        if (weight && oldkg > 0)
                        {
                            if (diff_kg > 0)
                                item.item_qty = Utils.ToDecimal(BizCommon.FormatWeight(diff_kg));//差值重量
                            else return;
                        }
                        // The amount is quantity × the price after BizCommon.FormatPrice; it is
                        // rounded to 2 places later.
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(deckg)))
                            sale_amt = item.item_qty * Utils.ToDecimal((BizCommon.FormatPrice(saletemp.Price.Value)));

                        amt = sale_amt;
                        // SellWay.发货 makes the weighed quantity and the amount negative before
                        // they are copied to the row.
                        if (this.sellWay == SellWay.发货)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            amt = -Math.Abs(amt);
                        }
                        paenEx.item_qty = item.item_qty;

                        // The same doubling as in the dialog path applies to the panel reading.
                        if (douPrice == "1" && barCodeType != "07")//双价模式,且不是条码秤
                        {
                            BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2, oper_type = 20.ToStringEx() });
                            amt = amt * 2;
                            paenEx.item_qty = paenEx.item_qty * 2; //双价模式影响称重数量
                        }
                    }
                }
                else if (item.item_flag == "01" && douPrice == "1" && item.itemcs_flag != "1")
                {
                    // Weighed items that skipped interactive weighing take price × item_qty in
                    // double-price mode, with no doubling.
                    amt = saletemp.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    #region 非称重商品批量也允许 改价
                    // Items with item_flag "03" always go through the unit-price dialog, and
                    // cancelling abandons the line. The amount becomes the looked-up price × the
                    // row quantity, using the same minimum-price check and temporary write-back as
                    // the weighed path.
                    using (FrmItemEdit f = new FrmItemEdit(OperType.散装单价录入, item, unitType))
                    {
                    int x = this.Location.X + this.Width + 6;
                    int cWidth = Frm.Width - x - 6;
                    int y = this.Location.Y;
                    int cHeight = y + this.Height;
                    f.Location = new Point(x + cWidth / 2, y + cHeight / 2 - f.Height / 2);
                    f.StartPosition = FormStartPosition.Manual;
                    if (f.ShowDialog() == DialogResult.Yes)
                    {
                        decimal deEditPrice = f.Result;

                        decimal minPrice = 0m;
                        //取正确的最低售价  共  5 次使用 同一个 要修改必须 5 处同时
                        if (unitType == "A")
                            minPrice = item.lowsale_prc;
                        else if (unitType == "B")
                            minPrice = item.lowsale_prc * item.unit_factor;
                        //取正确的最低售价  共  5 次使用 同一个 要修改必须 5 处同时
                        if (deEditPrice < minPrice && minPrice > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价");
                            return;
                        }
                        #region 菜市场输入价格
                        paenEx.org_prc = deEditPrice;
                        decimal sale_prc_temp = paenEx.itemInfo.sale_prc;
                        decimal big_saleprc_temp = paenEx.itemInfo.big_saleprc;    //临时赋值保存   ---------   ↓
                        paenEx.sale_prc = item.big_saleprc = item.sale_oldPrc = paenEx.itemInfo.sale_prc = paenEx.org_prc;
                        paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, this.sheetNo, unitType, vipType, false, 0, vipInfo, 0).Price);
                        item.sale_prc = sale_prc_temp;
                        item.big_saleprc = big_saleprc_temp;    //  ↑----------------------------- 传过去，然后还原回 原始值
                        amt = paenEx.sale_prc * paenEx.item_qty;
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                        #endregion
                    }
                    else
                    {
                        return;
                    }
                    }
                    #endregion
                }

                //单品取整
                amt = Utils.ToDecimal(Utils.ToStringAmtEx(amt, 2));
                // Per-line rounding stores the difference in round_amt; for example, if
                // GetPosdecimal turns 12.37 into 12.40, round_amt is -0.03.
                if (IsMoeneyRudPriceAmt == "2" || IsMoeneyRudPriceAmt == "12")
                {
                    decimal amt2 = BizPrice.GetPosdecimal(amt);
                    amt2 = Utils.ToDecimal(Utils.ToStringAmtEx(amt2, 2));
                    if (amt2 != amt)
                    {
                        paenEx.round_amt = (amt - amt2); //记录圆整金额
                        // A promoted line gets SpecType "20" here, unless moneyround is "0".
                        if (!string.IsNullOrEmpty(saletemp.SaleType) && moneyround != "0")
                        {
                            paenEx.SpecType = "20";//这将影响扫描缺省数量，只在四舍五入情况下满足条件
                        }
                    }
                    amt = amt2;
                }
                // For weight-code items with IsWeightCodeOrgPri, item.sale_prc is reloaded from
                // the item master. For "B" it takes the large-unit price, or sale_prc ×
                // unit_factor when that is 0; otherwise it takes sale_prc. The line amount is
                // already fixed at this point.
                if (isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                {
                    bi_item biiteminfo = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                    if (biiteminfo != null)
                    {
                        item.sale_prc = unitType == "B" ? (biiteminfo.big_saleprc == 0 ? biiteminfo.sale_prc * biiteminfo.unit_factor : biiteminfo.big_saleprc) : biiteminfo.sale_prc;
                    }
                }
                paenEx.isEighteen = isEighteen;
                paenEx.scanWeight = scanshop;
                paenEx.sale_amt = amt;
                paenEx.unit_type = unitType;
                // Row height scales with the screen height SH against 1080; for example, SH 768
                // gives 85.
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.ButtonLostColor = Color.White;
                paenEx.BackColor = Color.White;
                paenEx.Width = pnlSaleDetail.Width + 2;
                paenEx.Height = SH * 120 / 1080;//every height
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                // Double-click editing is wired only for items whose item_id is not 0 and that
                // lack itemcs_flag "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                listUserItem.Add(paenEx);

                // The panel is emptied and refilled from listUserItem, newest first, so
                // Controls[0] is always the newest row.
                pnlSaleDetail.Controls.Clear();
                // GetMoreQty gives the quantity to test against multi-piece promotions. The
                // promotion price is fetched only when GetMoreNumPrice reports that one applies.
                decimal qty = GetMoreQty(paenEx);
                SalePriceRet moreSelePrice = new SalePriceRet();
                var IsMoreNum = BizPrice.GetMoreNumPrice(item, unitType, qty);
                //用于原来的其他促销不进入
                if (IsMoreNum)
                {
                    moreSelePrice = BizPrice.GetSalePrice(item, this.sheetNo, unitType, vipType, isIntegral, qty, vipInfo, 0);
                }
                // Order runs from Count for the newest row down to 1 for the oldest; for example,
                // with three rows the newest gets 3.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItemNew itemtemp = listUserItem[listUserItem.Count - i - 1];
                    //前面所有行还原为促销价
                    itemtemp.Order = listUserItem.Count - i;

                    // Only the last row in listUserItem is left checked.
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    // listUserItem[i] is hidden when Count − i rows would be taller than the
                    // panel; for example, 10 rows of 85 px in a 600 px panel hide indexes 0 to 2.
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    // Rows of the same item and unit type get the multi-piece price when it is
                    // lower, except under SellWay.发货. Skipped rows are promotion types "30" and
                    // "31", weighed rows with zero price and zero amount, and rows whose total
                    // price was changed.
                    if (IsMoreNum && itemtemp.itemInfo.item_id == item.item_id && itemtemp.unit_type == item.unit_type && this.sellWay != SellWay.发货)
                    {
                        bool IsWeigh = itemtemp.sale_prc == 0 && itemtemp.sale_amt == 0;
                        bool saletyle = itemtemp.SpecType == "31" || itemtemp.SpecType == "30";
                        if (itemtemp.itemInfo != null && !saletyle && !IsWeigh && !itemtemp.IsChangeTotalPrice)
                        {
                            //ItemPrice.GetMoreNumPrice 判断是否需要多件促销 排除不满足多件促销条件的商品
                            if (itemtemp.sale_prc > Utils.ToDecimal(moreSelePrice.Price))
                            {
                                // The new amount is the promotion price × the row quantity; for
                                // example, a drop from 5.00 to 4.50 on quantity 2 gives 9.00.
                                itemtemp.sale_amt = Utils.ToDecimal(moreSelePrice.Price) * itemtemp.item_qty;
                                itemtemp.sale_prc = Utils.ToDecimal(moreSelePrice.Price);
                                itemtemp.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(moreSelePrice.roundAmt, 2));
                                itemtemp.SpecSheet = moreSelePrice.SaleSheet_no;
                                itemtemp.SpecType = moreSelePrice.SaleType;
                                itemtemp.is_integral = moreSelePrice.Is_integral ? "1" : "0";
                                itemtemp.itemInfo.is_integral = moreSelePrice.Is_integral ? "1" : "0";
                            }
                        }
                    }
                    pnlSaleDetail.Controls.Add(itemtemp);
                }
                // Only continuous-weighing rows go into itemList, which sets oldkg on the next
                // call.
                if (weight) itemList.Add(paenEx);
                #region 从购物车左上到右下的滚动条移动效果，如果购物车超出最大则最上方面按照当前的数量剔除，可能会多剔除一个，由于会员比较多，个人思路已经屏蔽

                // The paging panel is shown once all rows together are taller than the detail
                // panel.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                #endregion
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                // scanSource 1 logs the scanned barcode with barCodeMsg; other sources log
                // item_barcode.
                if (scanSource == 1)//扫描
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，" + barCodeMsg + "条码为：" + item.scan_barcode, oper_type = 20.ToStringEx() });
                }
                else
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = 20.ToStringEx() });
                }
                #region 添加扫描至副屏
                // The customer display gets two strings: the name padded to 40, then the
                // sub-number, quantity, price and amount padded to 18, 6, 8 and 8.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> alist = new List<string>();
                    // 红色笔芯型记号笔                C000101463              13.00  1            13.00
                    string str_name = video.PaddingRight(item.item_name, 40);
                    string str_barCode = video.PaddingRight(item.item_subno, 18);
                    string str_qty = video.PaddingRight(Utils.ToStringEx(paenEx.item_qty), 6);
                    string str_prc = video.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string str_amt = video.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    alist.Add(str_name);
                    alist.Add(str_barCode + str_qty + str_prc + str_amt);
                    video.SendVideoMsg(20.ToStringEx(), alist);
                }
                #endregion


                // Rows with a master_id above 0 get no voice prompt.
                if (paenEx.itemInfo.master_id > 0)
                {

                }
                else
                {
                    // The price text is taken before the task starts. Speech runs on a separate
                    // task, and each step inside it catches and logs its own errors.
                    string voicePrc = paenEx.sale_prc.ToString("F2");
                    Task.Factory.StartNew(new Action(() =>
                        {
                            string message = "查询成功";
                            if (SysPara.Instance.setupOpSet.IsOpenVoice == true &&
                            !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) &&
                            SysPara.Instance.setupOpSet.IsVoiceSearchItem == true)
                            {
                                try
                                {
                                    // ScanItemSpeak falls back to "查询成功" when empty or blank, and
                                    // its $itemName$ and $itemPrc$ markers are replaced; for
                                    // example, a price of 3.5 is spoken as "3.50".
                                    string scanItemName = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                    if (scanItemName == "")
                                        scanItemName = "查询成功";
                                    message = scanItemName.Replace("$itemName$", item.item_name).Replace("$itemPrc$", voicePrc);
                                }
                                catch (Exception err)
                                {
                                    Log.WriteLog(this.GetType(), err);
                                }
                                try
                                {
                                    Device.BWWinTTSSDK.BWTTSSpeek(message);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteInfo(typeof(USaleCard), ex.Message);
                                }
                            }
                        }
                    ));
                }
                // Totals are refreshed only after the new row is in listUserItem.
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                // A missing or blank poison_flag counts as "0". Any other value in a SellWay.现金销售
                // sale in the 便利 trade adds one to poisonQty.
                string PoisonFlag = item.poison_flag;
                PoisonFlag = string.IsNullOrEmpty(PoisonFlag) ? "0" : PoisonFlag.Trim();
                if (PoisonFlag == "") PoisonFlag = "0";
                if (sellWay == SellWay.现金销售 && SysPara.Trade == PosTrade.便利 && PoisonFlag != "0") poisonQty++;
                // The payment display, shown after clearing or totalling, is hidden once an item
                // is added.
                if (panlPayDisplay.Visible)//清除或统计后会显，扫描商品后隐藏
                    panlPayDisplay.Visible = false;
            }
            catch (Exception exp)
            {
                // Errors are logged and not rethrown, so the caller sees no failure, and the row
                // may or may not have been added.
                Log.WriteLog(typeof(USaleCard), exp);
            }
            finally
            {
                // Scanned weighed items get item_qty reset to 1 even after an early return or an
                // exception, so the weight written into item during this call does not stay on it.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }
            #endregion
        }
        #endregion
    }
}
