/*
 * Turns the lines on the sale panel into hold-sale records and saves them, and also handles the
 * keyboard, whole-order discount, price change, gift and VIP buttons. btnSaveSale_Click runs its
 * guards first. If isSale() returns true, it calls SaveFatchSheet. Otherwise it clears the sale
 * and opens FrmFetchSale to load a held sale back in. SaveFatchSheet gets the lines from
 * GetSaleDetail and builds a pos_master around them. It passes both to LocalSaveSale or
 * RemoteSaveSale, and on success it renews the sheet number, clears the screen, writes logs and
 * may print a receipt. These methods share form state: sellWay, sheetNo, the VIP fields and the
 * SaleCard control, whose sheetNo the button handlers copy in before each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// AI根据
    /// </summary>
    public partial class FrmMainNewAI : FrmBase
    {
        #region 私有方法
        /// <summary>
        /// 获取销售单的商品数据
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            // Fixed pack size used as unit_pack for lines sold in the small unit "A".
            var powerQty = 1;
            List<pos_detail> lstSale = new List<pos_detail>();
            try
            {
                pos_detail posDetail = null;
                bi_item iteminfo = null;
                decimal real_prc = 0;
                string unitType = string.Empty;
                //营销员必输
                string posMustInputSaleNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputSaleNo);
                //导购员必输 
                string posMustInputToItem = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputToItem);
                //商品营销员必输---这里是面辅料中销售员必输才有这个
                string posMustInputItemNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputItemNo);

                //积分归属方式
                string itemIntegral = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.ItemIntegral);

                // Collects one points log per line that earns points. They are saved in one call
                // after the loop.
                List<pos_log> logsList = new List<pos_log>();

                // Each UserItemNew control gives one pos_detail. Because each one is inserted at
                // index 0, the list ends up in reverse control order.
                foreach (var i in SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    // Reset to true for every line. The points-attribution rules below may clear
                    // it, and when it is false the line earns no points.
                    bool isCan = true;
                    {
                        iteminfo = i.itemInfo;
                        posDetail = new pos_detail();
                        posDetail.allowZK = (iteminfo.zk_flag == "1");//允许折扣
                        posDetail.IsItemGive = i.IsItemGive;//是否赠送  
                        // A line with a zero sale amount may not be discounted, unless its spec
                        // type is "31".
                        if (i.sale_amt == 0 && i.SpecType != "31")
                        {
                            posDetail.allowZK = false;//允许折扣
                        } 
                        // In return mode the quantity and amount are made negative whatever sign
                        // was entered. The control's own item_qty is overwritten too, so org_amt
                        // below also comes out negative. Example: qty 2, amount 10 gives sub_qty
                        // -2 and real_amt -10.
                        if (sellWay == SellWay.Return)
                        {
                            posDetail.sub_qty = -Math.Abs(i.item_qty);//数量
                            i.item_qty = -Math.Abs(i.item_qty);//数量
                            posDetail.real_amt = -Math.Abs(i.sale_amt);//实际金额
                        }
                        else
                        {
                            posDetail.sub_qty = i.item_qty;//数量
                            posDetail.real_amt = i.sale_amt;//实际金额
                        }
                        // The input barcode is the scanned barcode if there is one. Otherwise it
                        // is the big or small barcode, matching the unit type, and if that is
                        // blank it falls back to item_subno.
                        if (string.IsNullOrEmpty(iteminfo.scan_barcode))
                        {
                            posDetail.input_bar = (i.unit_type == "B") ? iteminfo.big_barcode : iteminfo.item_barcode;//输入条码
                            if (string.IsNullOrWhiteSpace(posDetail.input_bar))
                            {
                                posDetail.input_bar = iteminfo.item_subno;
                            }
                        }
                        else
                        {
                            posDetail.input_bar = iteminfo.scan_barcode;//输入条码
                        }
                        posDetail.item_id = iteminfo.item_id;//商品ID
                        posDetail.item_name = iteminfo.item_name;//商品名称
                        posDetail.item_subno = iteminfo.item_subno;//商品货号
                        posDetail.cls_no = iteminfo.cls_no;//商品货号
                        posDetail.brand_no = iteminfo.brand_no; //品牌
                        posDetail.ml_amt = default(decimal);//成本价格
                        posDetail.item_barcode = (i.unit_type == "B") ? iteminfo.big_barcode : iteminfo.item_barcode;//商品条码

                        // Gets the list price used for org_amt. Small unit: sale_prc. Big unit
                        // with itemcs_flag "1": also sale_prc. Other big units: big_saleprc, or
                        // sale_prc × unit_factor when big_saleprc ≤ 0. Example: sale_prc 2.5,
                        // unit_factor 12, big_saleprc 0 gives 30.
                        if (i.unit_type == "A")
                        {
                            real_prc = iteminfo.sale_prc;//零售价

                            posDetail.vip_prc = iteminfo.vip_prc;//VIP价格

                        }
                        else
                        {
                            if (iteminfo.itemcs_flag == "1")
                            {

                                real_prc = iteminfo.sale_prc;//零售价

                                posDetail.vip_prc = iteminfo.vip_prc;//  VIP价格
                            }
                            else
                            {
                                real_prc = ((iteminfo.big_saleprc <= 0) ? (iteminfo.sale_prc * iteminfo.unit_factor) : iteminfo.big_saleprc);//零售价
                                posDetail.vip_prc = iteminfo.big_vipprc;
                            }
                        }
                        posDetail.org_prc = i.org_prc;
                        if (i.itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                        {
                            posDetail.org_prc = i.org_prc;
                        }
                        // Lines with item_flag "03" take their original amount from the control's
                        // org_prc. All other lines use the list price found above. Example: qty 3
                        // at price 30 gives org_amt 90.
                        if (i.itemInfo.item_flag == "03")
                        {
                            posDetail.org_amt = i.item_qty * i.org_prc;//原始金额
                        }
                        else
                        {
                            posDetail.org_amt = i.item_qty * real_prc;//原始金额
                        }
                        posDetail.real_prc = i.sale_prc;
                        // If either must-input setting is "1", each line keeps its own
                        // salesperson. Otherwise every line gets the form-level saleManId.
                        if (posMustInputToItem == "1" || posMustInputItemNo == "1")
                        {
                            posDetail.sale_man = i.SaleMan;//营销员,导购
                        }
                        else
                        {
                            posDetail.sale_man = saleManId;//营销员,导购
                        }

                        // Rounds by formatting to two decimals and parsing back. For example,
                        // 12.3456 becomes 12.35.
                        posDetail.org_amt = Utils.ToDecimal(posDetail.org_amt.Value.ToString("F2"));
                        posDetail.real_amt = Utils.ToDecimal(posDetail.real_amt.Value.ToString("F2"));//实际金额

                        // The code comes from GetSell_way, which uses the current mode and this
                        // line's unit price.
                        posDetail.sell_way = GetSell_way(i.sale_prc);//销售类型
                        // SaveFatchSheet later overwrites this with the hold number.
                        posDetail.sheet_no = (sellWay == SellWay.Book) ? ydSheetNo : sheetNo;
                        posDetail.sheet_sort = Utils.ToIntEx(i.Order);//单据排序号
                        posDetail.softid = Utils.ToStringEx(SysPara.softid, false);
                        posDetail.spec_type = i.SpecType;//指定折扣类别 00 原价 01 指定折扣 10 优惠金额 20 积分抵扣 30 赠送 31 赠价
                        posDetail.spec_sheet = i.SpecSheet;//指定单据
                        posDetail.power_id = i.power_id;
                        // tempUnitType keeps the unit type for unit_type below. The switch only
                        // handles "A" and "B", so any other value leaves unit_no and unit_pack
                        // unset.
                        string tempUnitType = unitType = i.unit_type;//单位类型

                        switch (unitType)
                        {
                            case "A":
                                posDetail.unit_no = iteminfo.unit_no;//小单位 
                                posDetail.unit_pack = powerQty;//小单位包装量
                                break;
                            case "B":
                                posDetail.unit_no = iteminfo.maxunit_no;//大单位
                                posDetail.unit_pack = iteminfo.unit_factor;//包装量
                                break;
                        }

                        posDetail.item_flag = iteminfo.item_flag;//商品标志
                        posDetail.unit_type = tempUnitType;//销售单位（A 进销货单位 B零售单位）

                        #region 积分
                        decimal vip_integral = default(decimal);
                        //按积分归属方式判断该折扣类别是否积分
                        string specType = i.SpecType;
                        // An empty spec type, or attribution mode "0", skips these rules. Mode "1"
                        // blocks points for the most spec types, mode "2" blocks the same list
                        // without "30" and "31", and mode "3" blocks only "30" and "31". Spec
                        // types not listed keep isCan true.
                        if (!string.IsNullOrWhiteSpace(specType) && itemIntegral != "0")
                        {
                            if (itemIntegral == "1")
                            {
                                if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                                {
                                    isCan = false;
                                }
                            }
                            else if (itemIntegral == "2")
                            {
                                if (specType == "00" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                                {
                                    isCan = false;
                                }
                            }
                            else if (itemIntegral == "3")
                            {
                                if (specType == "30" || specType == "31")
                                {
                                    isCan = false;
                                }
                            }
                        }
                        // Points are only worked out when the VIP allows points (is_integral "1")
                        // or when sFVipInfo is set.
                        if ((vipInfo != null && vipInfo.is_integral == "1") || sFVipInfo != null)
                        {
                            //物理店商品启用积分为1计算积分
                            decimal integral_rate = iteminfo.integral_rate;
                            // The line must be marked for points and must also pass the
                            // attribution rules above.
                            bool is_integral = (i.is_integral == "1" && isCan);
                            // An integral_rate of -1 uses the card's point rules, 0 gives no
                            // points, and a positive rate divides the sale amount by the rate.
                            if (integral_rate == -1)
                            {
                                if (is_integral)
                                {
                                    //VIP按系统卡积分规则算积分
                                    vip_integral = BizVipInfo.GetVipIntegral(iteminfo, vipInfo, i.sale_amt);

                                    string oper_log = string.Format("商品名称：{2},商品货号：{0}，积分：{1}",
                                              i.itemInfo.item_subno, vip_integral,
                                              i.itemInfo.item_name);

                                    logsList.Add(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)LogType.VipIntegral),
                                        item_id = i.itemInfo.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = oper_log
                                    });
                                }
                            }
                            else if (integral_rate == 0)
                            {
                            }
                            else if (integral_rate > 0)
                            {
                                if (is_integral)
                                {
                                    // A rate between 0 and 1 is reloaded from the item record
                                    // before dividing, and the rate used is logged.
                                    if (integral_rate > 0 && integral_rate < 1)
                                    {
                                        //直接获取商品积分比例
                                        var integralInfo = bizItemInfo.GetItemInfo(Utils.ToStringEx(iteminfo.item_id));
                                        if (integralInfo != null)
                                            integral_rate = integralInfo.integral_rate;
                                        Log.WriteLog(typeof(FrmMainNewAI), "积分率为小数," + integral_rate);
                                    }

                                    // Example: a sale amount of 50 at rate 10 gives 5 points. The
                                    // result is rounded to two places and made positive, and the
                                    // return-mode sign is applied after this.
                                    vip_integral = (integral_rate <= 0) ? 0 : Math.Abs(UtilityHandler.ToDecimalRound(i.sale_amt / integral_rate, 2).Value);//积分
                                    string oper_log = string.Format("商品名称：{2},商品货号：{0}，积分：{1}",
                                               i.itemInfo.item_subno, vip_integral,
                                               i.itemInfo.item_name);
                                    logsList.Add(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)LogType.VipIntegral),
                                        item_id = i.itemInfo.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = oper_log
                                    });
                                }
                            }
                        }
                        //负数商品积分为负数
                        posDetail.vip_integral = (sellWay == SellWay.Return) ? -Math.Abs(vip_integral) : Math.Abs(vip_integral);
                        #endregion

                        // Falls back to the whole-order remark when the line has no memo of its
                        // own. isDPRemard marks lines that carry their own memo.
                        posDetail.sale_memo = string.IsNullOrEmpty(i.item_demo) ? this.strReMark : i.item_demo;//备注

                        if (!string.IsNullOrEmpty(i.item_demo))
                        {
                            posDetail.isDPRemard = true;
                        }
                        posDetail.is_print = iteminfo.print_flag;//POS打印标志
                        posDetail.item_flag = iteminfo.item_flag;//类型标志
                        posDetail.oper_date = DateTimeEx.GetNowLongDate;//时间日期
                        posDetail.pack_no = iteminfo.master_id;//主条码
                        // Brand and supplier names are looked up for every line. sup_no holds the
                        // name returned by GetSupName, not the raw code.
                        posDetail.brand_name = DalBrand.GetBrandName(SysPara.softid, iteminfo.brand_no);
                        posDetail.sup_no = DalBrand.GetSupName(SysPara.softid, iteminfo.sup_no);
                        posDetail.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(i.round_amt, 2));
                        posDetail.item_size = iteminfo.item_size;

                        // For these items the quantity-based org_amt set above is replaced by the
                        // single price real_prc, without the two-place rounding.
                        if (iteminfo.itemcs_flag == "1")
                        {
                            posDetail.is_itemcs = "2";
                            posDetail.pack_no = iteminfo.master_id;
                            posDetail.org_amt = real_prc;//是散码的话 原价录入的大包价
                        }

                        #region 服装行业
                        // Colour and size fields are filled only for the garment trade.
                        if (SysPara.Trade == PosTrade.GZ)
                        {
                            posDetail.color_id = Utils.ToIntEx(i.colorId);
                            posDetail.cm_id = Utils.ToIntEx(i.cmId);
                            posDetail.color_name = i.colorName;
                            posDetail.cm_name = i.cmName;
                        }
                        #endregion

                        // Appends a marker to the memo when the line's total was edited by hand.
                        if (i.IsChangeTotalPrice)
                        {
                            posDetail.sale_memo += "金额修改";
                        }
                        posDetail.vip_name = string.IsNullOrEmpty(uSaleCardHead1.VipName) ? "" : uSaleCardHead1.VipName;
                        posDetail.oper_handle = "";
                        // A weighed-scan flag is packed as a key/value object into JSON and stored
                        // in oper_handle. For any other line, oper_handle stays empty.
                        if (i.scanWeight)
                        {
                            posDetail.oper_handle = MILELOR.Utility.JsonHelp.ToString<OperHandle>(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(i.scanWeight)));
                        }

                        lstSale.Insert(0, posDetail);
                    }
                }
                // Point logs are written only once the whole loop has finished. An exception on
                // any line skips them all and returns an empty list.
                BizLog.AddLogs(logsList);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers must treat an empty list as possible.
                Log.WriteLog(typeof(FrmMainNewAI), ex);
                // On any error the whole result is dropped. The points logs are never written, and
                // the caller sees an empty list.
                lstSale.Clear();
            }
            return lstSale;
        }

        /// <summary>
        /// 根据单价判断属于零售还是退货
        /// </summary>
        /// <param name="salePrice">单价</param>
        /// <returns></returns>
        private String GetSell_way(decimal salePrice)
        {
            // Maps the mode and unit price to a line code. Sell at price 0 gives "C", sell at any
            // other price gives "A", and return gives "B". Every other mode, such as book or take,
            // gives "A".
            string sellway = "A";
            switch (sellWay)
            {
                case SellWay.Sell:
                    if (salePrice == 0)
                        sellway = "C";
                    else
                        sellway = "A";
                    break;
                case SellWay.Return:
                    sellway = "B";
                    break;
            }
            return sellway;
        }
        /// <summary>
        /// Toggles the on-screen number pad beside the barcode box. The pad is offset to the right
        /// by the widths of the box and its two buttons plus 10.
        /// </summary>
        private void picSechItem_Click(object sender, EventArgs e)
        {
            int vLeft = txtBarcode.Width + picSechDel.Width + picSechItem.Width + 10;
            // Style 0 keeps a FrmKeyboardCommon in a field: a second click closes it and clears
            // both the field and FrmKeyboardCommon.IsShow. Other styles call ShowNum on every
            // click.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)
            {
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                }
                else keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this, txtBarcode, vLeft, true);

            }
            else
            {
                ShowKeyBorard.ShowNum(this, txtBarcode, vLeft, true);
            }
        }
        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            // SaleCard works with its own sheetNo, so the current number is copied in before each
            // action; the same is done for price change and gift.
            SaleCard.sheetNo = this.sheetNo;
            //整单折扣
            SaleCard.Discount();
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            SaleCard.sheetNo = this.sheetNo;
            //改价
            SaleCard.ChangePrice();
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVip_Click(object sender, EventArgs e)
        {
            // The checks run in order: authorization "A6", then an order with userId set, then a
            // booking that already has a VIP, then an exchange whose lines already name a VIP. Any
            // failure returns without opening the dialog.
            try
            {
                //授权
                bool isAccess = AuthOper.Authorized("A6", "", "");
                if (!isAccess)
                {
                    return;
                }
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！", "", false);
                    return;
                }
                if (sellWay == SellWay.Book && vipInfo != null)
                {
                    MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!", "", false);
                    return;
                }

                if (sellWay == SellWay.Replace && cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                {
                    MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!", "", false);
                    return;
                }
                using (FrmVipInfoNew from = new FrmVipInfoNew(vipInfo, null))
                {
                    // Stops SaleCard's listening while the modal dialog is open.
                    SaleCard.isListen = false;
                    Point pLeft = PointToScreen(btnVip.Location);
                    // Centres the dialog on this form by its size; the screen point from
                    // PointToScreen is overwritten.
                    pLeft.X = Width / 2 - from.Width / 2;
                    pLeft.Y = Height / 2 - from.Height / 2;
                    from.Location = pLeft;
                    from.StartPosition = FormStartPosition.Manual;
                    // Reset before the dialog, so a cancelled dialog leaves it false.
                    SaleCard.isCancelVip = false;
                    if (from.ShowDialog() == DialogResult.OK)
                    {
                        // OK either clears the VIP, when the dialog set isCancelVip, or applies
                        // the chosen VIP through frm_GetVipNo.
                        SaleCard.isCancelVip = isCancelVip = from.isCancelVip;
                        if (isCancelVip)
                            CancelVipInfo();
                        else
                            frm_GetVipNo(from.objVipInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }

        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            // Only acts while isCancelVip is set. Form and SaleCard VIP fields are cleared
            // together so both agree.
            if (isCancelVip)
            {
                SaleCard.vipInfo= vipInfo  = null;
                // Points stay on if sFVipInfo still exists, even after the card VIP is removed.
                if (sFVipInfo != null)
                {
                    SaleCard.isIntegral= isIntegral = true;
                }
                else
                {
                    SaleCard.isIntegral = isIntegral = false;
                }
                SaleCard.vipType =  vipType=string.Empty;
                vipNo = string.Empty;
                txtVipNo = string.Empty;
                vipIntegral =  0;
                vipMoeny =  0;
                VipName = string.Empty;
                //会员取消,要改价
                if (BizPrice.GetIsExistLimitPrc())
                    SaleCard.NewSetPricePrc(); //启用会员价同时启用限价（会员价最低控制为限价）
                else
                    SaleCard.SetPricePrc();

                // Refreshes the customer display after the VIP fields and prices change.
                ShowDisplay.ShowDisVipInfo();
            }
        }

        /// <summary>
        /// 赠送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGive_Click(object sender, EventArgs e)
        {
            SaleCard.sheetNo = this.sheetNo;
            SaleCard.Give();
        }

        /// <summary>
        /// Either holds the current sale or, when isSale() returns false, opens the list of held
        /// sales. The guards below stop the action with a message when the checks fail.
        /// </summary>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Holding needs an open shift; DealNo is empty before one starts.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.Return)
                {
                    MessageBoxEx.Show("退货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.Book)
                {
                    MessageBoxEx.Show("订货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.Take)
                {
                    MessageBoxEx.Show("提货时不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.Replace)
                {
                    MessageBoxEx.Show("换购时不能挂单！", "", false);
                    return;
                }
                // The remote hold mode cannot run while the network is marked lost.
                if (SysPara.LostNet && SysPara.Instance.setupOpSet.IsRemoteSaveSale)
                {
                    MessageBoxEx.Show("断网不允许操作远程挂单！", "", false);
                    return;
                }

                //授权
                bool isAccess = AuthOper.Authorized("AC", "", "");
                if (!isAccess)
                {
                    return;
                }
                // Checked only after the "AC" authorization prompt has passed.
                if (!btnSaveSale.Enabled) return;
                if (isSale())
                {
                    string posInFetchInputNo = BizSystem.GetValue(SysIds.posInFetchInputNo);
                    // When the setting is "1", the cashier types the hold number. Leaving it empty
                    // or cancelling saves nothing.
                    if (posInFetchInputNo == "1")
                    {
                        using (FrmFatchSheetNo from = new FrmFatchSheetNo())
                        if (from.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(from.sheet_no))
                            {
                                SaveFatchSheet(from.sheet_no);
                            }
                        }
                    }
                    else
                    {
                        // An empty number makes SaveFatchSheet generate one.
                        SaveFatchSheet("");
                    }
                }
                else
                {
                    // Clears the screen first so a held sale loads into an empty card.
                    ResetSale(0);

                    using (FrmFetchSale form = new FrmFetchSale())
                    {
                        isListen = false;
                        // The handler forwards the event's values together with isLocal,
                        // vipInfoDalneNia and posMemo, read from the dialog when the event fires.
                        form.SetFetchSale += (listItem, fetchSaleno, vipObj, saleMan, orgSheet, deskNo) => frm_SetFetchSale(listItem, fetchSaleno, vipObj, saleMan, orgSheet, form.isLocal, form.vipInfoDalneNia, form.posMemo);
                        Point p = new Point();
                        // Centred on the primary screen and kept on top, unlike the VIP dialog,
                        // which is centred on this form.
                        Rectangle bounds = Screen.PrimaryScreen.Bounds;
                        p.X = bounds.Width / 2 - form.Width / 2;
                        p.Y = bounds.Height / 2 - form.Height / 2;
                        form.Location = p;
                        form.TopMost = true;
                        form.StartPosition = FormStartPosition.Manual;
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                }
                // Runs after either branch whenever no guard returned early and nothing threw,
                // even if a dialog was cancelled.
                SaveSaleCount();
            }
            catch (Exception ex)
            {
                // Errors here are only written to the debug log; the user sees nothing.
                Log.WriteDebug(typeof(FrmMainNewAI), ex);
            }
        }

        /// <summary>
        /// 保存挂单数据
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {


                // Callers may pass an empty string; a new hold number is then taken from
                // BizCommon.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // The total is read before GetSaleDetail, which in return mode changes the
                // controls' quantities.
                decimal pay_amt = SaleCard.TotalAmt;
                string vip_NO = uSaleCardHead1.txtVipNo;

                List<pos_detail> saledetail = GetSaleDetail(fetch_sheetNo);
                // Lines carry the hold number, not the sale or booking number GetSaleDetail gave
                // them.
                saledetail.ForEach(p => p.sheet_no = fetch_sheetNo);
                // Also returns quietly when GetSaleDetail caught an error, since it then returns
                // an empty list.
                if (saledetail.Count == 0)
                {
                    return;
                }

                //获取VIP类型
                string vipJSON = vipType;

                //是否记积分
                string strVipIntegral = isIntegral ? "1" : "0";

                string appr_flag = string.Empty;
                pos_master master = new pos_master();

                master.appr_flag = "0";
                master.branch_no = MILELOR.Cloud.POS.Model.SysPara.StockNo;//物理店号
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.pos_memo = strReMark;
                master.ml_amt = default(decimal); //毛利
                master.oper_id = SysPara.operId;
                //服务器时间
                master.oper_txt = DateTimeEx.GetNowDate;
                master.oper_date = DateTimeEx.GetNowLongDate;
                master.pay_amt = pay_amt;//应付或找零金额
                                         //销售单号
                master.sheet_no = fetch_sheetNo;
                master.softid = Utils.ToStringEx(SysPara.softid, false);
                // Packs five VIP values into one colon-separated field, in this order: card
                // number, VIP type, points flag "1"/"0", VIP money and VIP points.
                master.vip_no = string.Format("{0}:{1}:{2}:{3}:{4}",
                  vip_NO, vipJSON, strVipIntegral, uSaleCardHead1.vipMoeny, this.uSaleCardHead1.vipIntegral);
                master.org_amt = pay_amt;//原始单据金额
                // With IsLockOrg_sheet "1" the hold points back to the current sale number;
                // otherwise a separate number comes from GetGDSheetNo.
                if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1")
                    master.org_sheet = sheetNo;
                else
                master.org_sheet = BizCommon.GetGDSheetNo();
                master.sheet_type = Utils.ToStringEx((int)SheetType.PosSheetGD);//挂单
                #region 艾科小程序
                master.dalnenia_mobile = vipinfo_DalneNia?.userMobile;
                #endregion

                Result result = null;
                // The setup flag picks the save path; the network was already checked for the
                // remote path in btnSaveSale_Click.
                if (SysPara.Instance.setupOpSet.IsRemoteSaveSale)
                {
                    result = RemoteSaveSale(fetch_sheetNo, master, saledetail);
                }
                else
                {
                    result = LocalSaveSale(fetch_sheetNo, master, saledetail);
                }

                if (result != null && result.bResult)
                {
                    // With the lock setting on, the current sale number was stored as org_sheet.
                    // When GetSheetNo still returns that same number, sheet.AddDateSheetNo() is
                    // called before GetSaleSheetNo(); otherwise only GetSaleSheetNo() runs.
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1")
                    {
                        var sheetNo2 = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (sheetNo2 == sheetNo)
                        {
                            sheet.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }
                    // Clears the card and related state only after a successful save.
                    ClearSaleDetail(false);
                    //清空操作员显示
                    listUserItem.Clear();

                    this.strReMark = string.Empty;
                    ShowDisplay.ShowDisplayItem();
                    ShowDisplay.ShowDisVipInfo();

                    // One log per line with its quantity, then a summary log with item_id -1 and
                    // the line count.
                    if (saledetail?.Count > 0)
                    {
                        foreach (var item in saledetail)
                        {
                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.SaleOper), sheet_no = fetch_sheetNo, oper_txt = String.Format("交易{0}个", Utils.ToDecimal(item.sub_qty)), item_id = item.item_id });
                        }
                    }
                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.SaleOper), sheet_no = fetch_sheetNo, item_id = -1, oper_txt = string.Format("挂单,共[{0}]行商品", saledetail?.Count) });
                    // Sends the hold number to the video display, centred in 40 characters.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        //投影指令
                        DJVideo djVideo = new DJVideo();
                        string title = "挂单,单号:" + fetch_sheetNo;
                        title = djVideo.PaddingCenter(title, 40);
                        List<string> list = new List<string>() { title };
                        djVideo.SendVideoMsg(Utils.ToStringEx((int)VideirOrderNo.End), list);
                    }

                    /*打印挂单凭证*/
                    if (SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                    {
                        // The wait form is shown modally at the end and blocks the UI thread. A
                        // watchdog thread closes it when finish becomes true or after 300 seconds.
                        frmwait = new FrmWait("正在打印挂单凭证,请稍候。。。");
                        Thread thd = new Thread(() =>
                        {
                            DateTime dtAdd = DateTime.Now.AddSeconds(300);
                            while (true)
                            {
                                // finish is polled every second, and the wait form is closed once
                                // it is set.
                                if (finish)
                                {
                                    CloseWait(frmwait);
                                    break;
                                }
                                //等待超时
                                if (DateTime.Now > dtAdd)
                                {
                                    try
                                    {
                                        // Timeout work is marshalled to the UI thread: show a
                                        // message, abort the print thread, set finish and close
                                        // the wait form.
                                        this.BeginInvoke(new ThreadStart(() =>
                                        {
                                            MessageBoxEx.Show(this, "打印挂单凭证超时，请检查设置", "", false);
                                            if (this.thdPrint != null)
                                            {
                                                this.thdPrint.Abort();
                                            }
                                            finish = true;
                                            CloseWait(frmwait);
                                        }));
                                    }
                                    catch { }
                                    // Any error from BeginInvoke is swallowed, and the watchdog
                                    // stops either way.
                                    break;
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                        });
                        thd.Start();
                        // Printing runs on a separate background thread, so it does not keep the
                        // process alive on exit.
                        this.thdPrint = new Thread(new ThreadStart(() => { Print(master, saledetail); }));
                        thdPrint.IsBackground = true;
                        thdPrint.Start();
                        frmwait.ShowDialog();
                    }
                    // Resets the sale after printing ends or times out, or at once when printing
                    // is off.
                    ResetSale(0);
                }
                else
                {
                    // Shows the error message from the save result.
                    MessageBoxEx.Show(this, result.errMsg, "", false);
                }

            }
            catch (Exception ex)
            {
                // Any exception during the save is shown to the cashier.
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        #region 挂单
        /// <summary>
        /// 本地保存挂单信息
        /// </summary>
        /// <param name="master"></param>
        /// <param name="saledetail"></param>
        private Result LocalSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            try
            {
                // A hold has no payments, so an empty payment list is passed. Exceptions go back
                // to SaveFatchSheet, which shows them.
                List<pos_pay> paylist = new List<pos_pay>();
                BizSale bizSale = new BizSale();
                return bizSale.AddLocal(master, saledetail, paylist, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 远程保存挂单信息
        /// </summary>
        /// <param name="master"></param>
        /// <param name="saledetail"></param>
        private Result RemoteSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            try
            {
                List<pos_pay> paylist = new List<pos_pay>();
                BizSale bizSale = new BizSale();
                // Tests the connection right before saving. When offline, it returns a failed
                // Result instead of throwing, and SaveFatchSheet shows its message.
                if (PosProxy.TestNet())
                    return bizSale.AddRemote(master, saledetail, paylist, null);
                else
                {
                    Result result = new Result();
                    result.bResult = false;
                    result.errMsg = "离线模式不允许远程挂单";
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion



    }
}
