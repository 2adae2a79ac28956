/*
 * Builds and adjusts the lines of the current sale on the POS main form. Each sale line is a
 * UserItem control inside pnlSaleDetail, and the methods here read those controls to total the
 * discountable amount, push a whole-order discount down into line prices, and turn the lines into
 * pos_detail and pos_detail_pc records for saving. The static sellWay field drives refund signs,
 * the sheet number used and the per-line sell_way code. frm_ItemDiscount rewrites prices, then
 * calls StatisTotal and GetSaleDetail, so its result reflects the updated uTotalAmt. The file also
 * covers a VIP lookup from a scanned payment code and two toolbar button handlers.
 */
namespace MILELOR.Cloud.POS
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.DAL;
    using MILELOR.Cloud.POS.Device.Barcode;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Static;
    using MILELOR.Cloud.POS.Pay;
    using MILELOR.Cloud.POS.Pay.WPayNew;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Cloud.POS.Virtual;
    using MILELOR.Pay.Model;
    using MILELOR.Utility;
    using MILELOR.Utility.CircularArray;
    using MILELOR.Utility.Common;
    using MILELOR.Utility.Config;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using ZXing;

    /// <summary>
    /// POS销售窗口
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Shared by every FrmMain instance. GetSaleDetail, GetDetailPC and GetSell_way read it to
        /// choose the quantity sign, the sheet number (ydSheetNo or sheetNo) and the sell_way code,
        /// so it must be set before those methods run.
        /// </summary>
        public static SellWay sellWay;
        /// <summary>
        /// Copied into power_id on every pos_detail built by GetSaleDetail.
        /// </summary>
        public static string AuthOperId;

        /// <summary>
        /// 设置vip扫付
        /// </summary>
        private void VpaySetVip()
        {
            // Resolves the scanned code in scanBarcode to a member in two steps. First the pay
            // controller turns the code into a buyer_pid. Then the cloud maps buyer_pid to a
            // vip_no, and the local query loads the member and member type into vipData before
            // frm_GetVipNo is raised. Any exception is logged and swallowed, so a failed lookup
            // leaves vipData unchanged.
            try
            {
                //首先需要check是否开启了BW支付VIP
                string isVPayVip = BizSystem.GetValue(SysIds.IsBWPayVIP, false);
                bool isPayHq = SysPara.isPayHq;
                string pay_isUsed;
                // When the local scan-pay proxy option is on, the branch-level switch is read
                // instead of the cloud value.
                if (setupSet.setupOpSet.IsUseBwPayLocal)
                {
                    //强行覆盖云端。使用扫码付代理的情况
                    pay_isUsed = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                }
                else
                {
                    pay_isUsed = BizSystem.GetValue(SysIds.IsScanPay, isPayHq);
                }
                bool isPayWayUsed = BizCommon.GetPosPayWayIsUse("502");
                // All six conditions must hold: a non-blank scanned code, VIP-by-pay enabled
                // ("1"), network up, not in fast-pay mode, scan pay switched on ("1"), and pay way
                // "502" enabled. Otherwise the method does nothing.
                if (!string.IsNullOrWhiteSpace(scanBarcode) && isVPayVip == "1" && SysPara.Net && !SysPara.IsFastPay && pay_isUsed == "1" && isPayWayUsed)
                {
                    BizVipInfo bll = new BizVipInfo();
                    SetupPayInfo vpayInfo = SysPara.VPayInfo;
                    var payController = new VPayController();
                    var vPayParam = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(Operate.BarcodeToVipInfo);
                    vPayParam.qRCode = scanBarcode;
                    //从扫付这边获取vip的identify_id
                    PayResultNew payResult = payController.GetVWXOpenId(vPayParam, vpayInfo.bwPayVer);
                    Log.Debug("GetVWXOpenId:\n" + JsonHelp.ToString(payResult));
                    if (payResult != null && payResult.ret_code == "1" && !string.IsNullOrWhiteSpace(payResult.buyer_pid))
                    {
                        //获得云端数据----身份唯一标识-->VipNo
                        var dr = bll.SelectVpayVip(payResult.buyer_pid);
                        // A null result, a false bResult or an empty oResult each return without
                        // touching vipData.
                        if (dr != null)
                        {
                            if (!dr.bResult)
                            {
                                return;
                            }
                            else
                            {
                                var oResult = UtilityHandler.ToStringEx(dr.oResult);
                                if (string.IsNullOrWhiteSpace(oResult))
                                {
                                    return;
                                }
                                else
                                {
                                    //获取了该值
                                    var vipInfos = JsonHelp.ToObject<List<vip_infoResult>>(oResult);
                                    //根据vipno获取身份
                                    var dr2 = bll.Select(new SechParam
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = vipInfos[0].vip_no
                                    });
                                    // The second lookup queries by exact vip_no equality. Only the
                                    // first returned member is used, and its viptype_no selects
                                    // the member type.
                                    if (dr2 != null && dr2.bResult)
                                    {
                                        var dr2Result = UtilityHandler.ToStringEx(dr2.oResult);
                                        if (string.IsNullOrWhiteSpace(dr2Result)) return;
                                        var objVip = JsonHelp.ToObject<List<vip_infoResult>>(dr2Result);
                                        if (objVip == null || !objVip.Any()) return;
                                        var vipTypeInfo = bll.SelectVipTypeInfo(SysPara.softid, objVip[0].viptype_no);
                                        //组装vipData
                                        vipData.VipInfo = objVip[0];
                                        vipData.VipType = vipTypeInfo;
                                        // Raises the same handler used when a member number is
                                        // entered, so the sale is repriced for this member.
                                        frm_GetVipNo(vipData);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }


        #region old

        /// <summary>
        /// Loop form of the GetPayable rules. It sums sale_amt over lines that are not gifts, have
        /// non-zero sale_amt and have zk_flag "1". When IsMoreDiscount is "1", lines already sold
        /// below their original price are left out.
        /// </summary>
        private decimal GetPayableOld()
        {
            decimal payableAmt = 0;

            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            foreach (UserItem userItem in this.pnlSaleDetail.Controls.OfType<UserItem>())
            {
                decimal price1 = userItem.org_prc;//小计单价（原价=行单价）
                decimal price2 = userItem.sale_prc;//小计单价（折后价=行单价）

                // itemcs_flag "1" marks a gift line. Gift lines never count toward the payable
                // base.
                if (userItem.itemInfo.itemcs_flag == "1") continue;
                if (userItem.sale_amt == decimal.Zero) continue;
                if (price2 < price1)
                {
                    if (IsMoreDiscount == "1") continue;
                }
                if (userItem.itemInfo.zk_flag == "1")
                {
                    payableAmt += userItem.sale_amt;
                }
            }
            return payableAmt;
        }

        #endregion

        #region 应付金额计算--仅计算 [折扣参与]的商品   -20220330----计算zk_flag和subtype_type
        /// <summary>
        /// Returns the amount a whole-order discount may apply to. Example: line A has org 10, sale
        /// 8, amount 16, and line B has org 5, sale 5, amount 10, both with zk_flag "1". With
        /// IsMoreDiscount "1", A is dropped as already discounted and the result is 10. With any
        /// other setting the result is 26.
        /// </summary>
        private decimal GetPayable()
        {
            System.Collections.Generic.List<MILELOR.Cloud.POS.ControlEx.UserItem> UserItemlist = this.GetSaleDetailUserItems();
            UserItemlist = UserItemlist.Where(x => x.itemInfo.itemcs_flag != "1" && x.sale_amt != decimal.Zero && x.itemInfo.zk_flag == "1").ToList();
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            if (IsMoreDiscount == "1")
            {
                // Keeps only lines whose sale price has not dropped below the original price.
                UserItemlist = UserItemlist.Where(x => x.sale_prc >= x.org_prc).ToList();
            }
            decimal payableAmt = UserItemlist.Sum(x => x.sale_amt);
            return payableAmt;
        }
        #endregion

        #region 整单折扣

        /// <summary>
        /// Applies or cancels a whole-order discount line by line, then reconciles rounding and
        /// recalculates totals. Lines that are gifts or lack zk_flag "1" are never touched. For
        /// DisType.Price, FrmPay.disAmtNew must already hold the target order amount. The returned
        /// DiscountItemInfo carries the rebuilt details and the new total.
        /// </summary>
        private FrmPay.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate)
        {
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
            {
                decimal price1 = item.org_prc;//小计单价（原价=行单价）
                decimal price2 = item.sale_prc;//小计单价（折后价=行单价）
                //如果是赠品，跳过
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (item.itemInfo.zk_flag != "1")
                {
                    continue;
                }
                // Zero-amount lines are skipped unless SpecType is "31". This way a line that an
                // earlier whole-order discount drove to zero can still be re-priced or cancelled.
                if (item.sale_amt == decimal.Zero && item.SpecType != "31")
                {
                    continue;
                }
                // Applies to every discount except cancel and the enum's default value. With
                // IsMoreDiscount "1", lines already below their original price keep their current
                // price.
                if (disType != DisType.CancelDis && disType != default(DisType))
                {
                    if (price2 < price1)
                    {
                        //如果已经是特价的单据再次特价（处理）
                        if (IsMoreDiscount == "1") continue;
                    }
                }
                //取消优惠
                if (disType == DisType.CancelDis)
                {
                    // Cancel re-derives the line price from item data, unit type and the current
                    // member with zero extra discounts. It also clears the "31" marker so later
                    // passes treat the line as an ordinary one.
                    SalePriceRet salePriceRet = BizPrice.GetSalePrice(item.itemInfo,item.unit_type, vipData, decimal.Zero, decimal.Zero);
                    decimal priceRet = UtilityHandler.ToDecimal(salePriceRet.Price);
                    BizPrice.ChangePrice(item, priceRet);
                    if (item.SpecType == "31") item.SpecType = "";
                }
                else if (disType == DisType.None)
                {
                    // With IsMoreDiscount "2", discounts are always computed from org_prc, so
                    // earlier markdowns are discarded. With any other value, they stack on the
                    // current sale_prc.
                    if (IsMoreDiscount == "2")
                        BizPrice.ChangePrice(item, item.org_prc);
                    else
                        BizPrice.ChangePrice(item, item.sale_prc);
                }
                else if (disType == DisType.Price)
                {
                    // For Price, disrebate is applied as a multiplier to the current sale price,
                    // whatever the IsMoreDiscount setting is.
                    BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                }
                else
                {
                    // Rate-type discount. Example: org_prc 10, sale_prc 8, disrebate 0.9 gives 9
                    // under setting "2" and 7.2 otherwise.
                    if (IsMoreDiscount == "2")
                        BizPrice.ChangePrice(item, item.org_prc * disrebate);
                    else
                        BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                    // "31" records that this price came from a whole-order discount. The
                    // zero-amount check above and the cancel branch both rely on it, and
                    // GetSaleDetail uses it for points.
                    item.SpecType = "31";//修改特价类型--整单折合到商品
                }
                if (disType != DisType.CancelDis && disType != default(DisType))
                {
                    string disDescription = JsonHelp.GetDescription(disType);

                    disDescription = "整单折扣(" + disDescription + ")";

                    string item_memo = item.itemInfo.item_memo;
                    // The discount description is added to the line memo. It is skipped when the
                    // memo already contains "手动折扣", so a manual-discount note is not followed by a
                    // whole-order note.
                    if (string.IsNullOrEmpty(item_memo))
                    {
                        item.itemInfo.item_memo = disDescription;
                    }
                    else
                    {
                        if (!item_memo.Contains("手动折扣"))
                        {
                            item.itemInfo.item_memo = item_memo + "," + disDescription;
                        }
                    }
                }
                item.Update();
            }
            // The counter starts at the total number of panel controls, not only UserItems. The
            // last line is therefore found only when every control in the panel is a UserItem.
            int num = this.pnlSaleDetail.Controls.Count;
            // Rounding reconciliation runs only for DisType.Price with a non-zero target in
            // FrmPay.disAmtNew.
            decimal disAmt = disType == DisType.Price ? FrmPay.disAmtNew : decimal.Zero;
            if (disAmt != decimal.Zero && disType == DisType.Price)
            {
                decimal disAmtTotal = 0;
                UserItem lastUIT = null;
                foreach (UserItem item in this.pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    num--;

                    // Each line amount is rounded to two decimals before summing, which matches
                    // what the receipt shows.
                    disAmtTotal += UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(item.sale_amt, 2));
                    if (num == 0)
                        lastUIT = item;
                }
                if (num == 0 && lastUIT != null)
                {
                    // The whole gap goes onto the last enumerated line. Example: target 100.00 and
                    // rounded sum 99.99 add 0.01 to that line. A rounded sum of 100.02 takes 0.02
                    // off it.
                    if (disAmtTotal < disAmt)
                        lastUIT.sale_amt += Math.Abs(disAmtTotal - disAmt);
                    else
                        lastUIT.sale_amt -= Math.Abs(disAmtTotal - disAmt);

                    lastUIT.Update();
                }
            }
            // Totals must be recalculated before uTotalAmt is read into disPay below.
            StatisTotal();
            return new FrmPay.DiscountItemInfo
            {
                details = this.GetSaleDetail(),
                disPay = UtilityHandler.ToDecimal(this.uTotalAmt.sale_amt),
                disType = disType
            };
        }


        /// <summary>
        /// Reports the current order total after discounts, as shown in uTotalAmt.
        /// </summary>
        private decimal frm_GetDiscountPayEventHander()
        {
            return UtilityHandler.ToDecimal(this.uTotalAmt.sale_amt);
        }

        #endregion

        #region 生成商品明细

        /// <summary>
        /// 整单多买赠折扣 特价修改
        /// </summary>
        /// <param name="fetch_sheetNo">实体销售单号</param>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo="")
        {
            // Converts each sale-line control into a pos_detail record with price, amount, unit,
            // salesperson and loyalty points. Records are inserted at the front, so the list runs
            // in reverse panel order. A non-blank fetch_sheetNo marks a held order being recalled,
            // and it changes the original price of item_flag "03" lines. For refunds this method
            // also makes each line's on-screen quantity negative.
            int uu = 1;
           
            var rt = new List<pos_detail>();

            // When either must-input setting is "1", each line keeps its own salesperson.
            // Otherwise the form-level saleMan is used for every line.
            string mustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
            string mustInputintItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            string integralType = BizSystem.GetValue(SysIds.ItemIntegral, false);
            List<int> itemIdList = new List<int>();
            List <bi_item> itemInfoListAll = new List<bi_item>();
            //如果是预订单--则
            if (sellWay == SellWay.ReservationPickup)
            {
                // For reservation pickups, current item records are loaded in one batch by id.
                // Item fields then come from the item table rather than the copy held by the line.
                // If an id is not found, the line's own copy is kept.
                var items = GetSaleDetailUserItems();
                itemIdList = items.Select(x => x.itemInfo.item_id).ToList();
                if (itemIdList.Any())
                {
                    itemInfoListAll = new BizItemInfo().GetItemListNoLimit(itemIdList);
                }
            }
            foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                bool isCalculateIntegral = true;//是否有参与积分可用
                bi_item itemInfo = userItem.itemInfo;
                //预订单情况下，类型取商品表的 商品类型
                if (sellWay == SellWay.ReservationPickup)
                {
                    //获得 商品对象
                    if (itemInfoListAll != null)
                    {
                        var itemInfo2 = itemInfoListAll.FirstOrDefault(x => x.item_id == itemInfo.item_id);
                        if (itemInfo2 != null)
                        {
                            itemInfo = itemInfo2;
                        }
                    }
                }

                pos_detail detail = new pos_detail();
                detail.sale_memo = userItem.item_memo;

                // Refund lines are stored with negative quantity and amount whatever sign they
                // were entered with. The control's quantity is changed too, so the screen matches
                // the record.
                if (SellWay.Refund == sellWay)
                {
                    //退货:数量
                    detail.sub_qty = Math.Abs(userItem.item_qty) * -1;
                    userItem.item_qty = Math.Abs(userItem.item_qty) * -1;
                    detail.real_amt = Math.Abs(userItem.sale_amt) * -1;
                }
                else
                {
                    detail.sub_qty = userItem.item_qty;
                    detail.real_amt = userItem.sale_amt;
                }
                detail.input_bar = FrmCommon.GetScanItemInputBar(itemInfo, userItem.unit_type);
                detail.item_id = itemInfo.item_id;
                detail.item_name = itemInfo.item_name;
                detail.item_subno = itemInfo.item_subno;
                detail.cls_no = itemInfo.cls_no;
                detail.brand_no = itemInfo.brand_no;
                detail.ml_amt = 0;

                // Unit "A" uses the item's base sale price. Any other unit uses big_saleprc, or
                // sale_prc times unit_factor when big_saleprc is not positive. Example: sale_prc
                // 2, unit_factor 12 and big_saleprc 0 give 24.
                decimal org_prc;  //原价
                if (userItem.unit_type == "A")
                {
                    //单据的(打印得单据，显示得原价) 原价 = 原得原价.
                    org_prc = itemInfo.sale_prc;
                    detail.vip_prc = itemInfo.vip_prc;
                }
                else
                {
                    org_prc = itemInfo.big_saleprc <= 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc;
                    detail.vip_prc = itemInfo.big_vipprc;
                }
                detail.org_prc = org_prc;
                #region 2026.1.13新增
                // This check and the next read item_flag from the line's own itemInfo, even when a
                // reservation reload replaced itemInfo above.
                if (userItem.itemInfo.item_flag=="03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                {
                    //fetch_sheetNo这个参数表示是挂单取单--直接修改为原单价
                    detail.org_prc = userItem.org_prc;
                }
                #endregion
                // item_flag "03" lines take their original amount from the line's org_prc. Other
                // lines multiply quantity by the catalog price worked out above.
                if (userItem.itemInfo.item_flag == "03")
                {
                    //原金额=数量*userItem.org_prc;(原商品中的isGlass)
                    detail.org_amt = userItem.item_qty * userItem.org_prc;
                    //2024.10.30--对于带称Item,明细表的原价【org_prc】使用商品表中的原价 但是 原价金额org_amt=明细.org_prc*item_qty
                }
           
                else
                {
                    //实际原金额=数量*小计原价
                    detail.org_amt = userItem.item_qty * org_prc;
                }
                    detail.real_prc = userItem.sale_prc;
                if (mustInputToItem == "1" || mustInputintItemNo == "1")
                {
                    detail.sale_man = userItem.SaleMan;
                }
                else
                {
                    detail.sale_man = saleMan;
                }
                // The sell_way code depends on sellWay and this line's sale price. See
                // GetSell_way.
                detail.sell_way = GetSell_way(userItem.sale_prc);
                // Gift-reservation sales are filed under ydSheetNo and every other sale under
                // sheetNo. GetDetailPC uses the same rule.
                detail.sheet_no = sellWay == SellWay.GiftReservations ? this.ydSheetNo : this.sheetNo;
                // sheet_sort comes from the line's Order. GetDetailPC writes the same value, so
                // batch rows can be matched to their detail rows.
                detail.sheet_sort = UtilityHandler.ToIntEx(userItem.Order);
                detail.softid = UtilityHandler.ToStringEx(SysPara.softid);
                detail.spec_type = userItem.SpecType;
                detail.spec_sheet = userItem.SpecSheet;
                detail.power_id = AuthOperId;

                string unit_type = userItem.unit_type;
                // Only units "A" and "B" set unit_no and unit_pack. A pack of 1 is used for the
                // base unit and unit_factor for the large unit.
                if (unit_type == "A")
                {
                    detail.unit_no = itemInfo.unit_no;
                    detail.unit_pack = uu;
                }
                else if (unit_type == "B")
                {
                    detail.unit_no = itemInfo.maxunit_no;
                    detail.unit_pack = itemInfo.unit_factor;
                }
                detail.item_flag = itemInfo.item_flag;
                detail.unit_type = unit_type;

                // Points are worked out only for members whose is_integral is "1". Otherwise
                // vip_integral stays 0.
                decimal integral_rate = default(System.Decimal);
                //是否为赠品(兑换的商品不算积分)
                string spec_type = userItem.SpecType;
                //特价区--积分参与处理
                if (!string.IsNullOrWhiteSpace(spec_type) && integralType != "0")
                {
                    // Setting "1" excludes spec types 00, 30, 31, 10, 40 and 50 from points.
                    // Setting "2" still awards points on 30 and 31, which include whole-order
                    // discounted lines. Setting "0" or a blank spec type leaves points allowed.
                    if (integralType == "1")
                    {
                        if (spec_type == "00" ||
                            spec_type == "30" ||
                            spec_type == "31" ||
                            spec_type == "10" ||
                            spec_type == "40" ||
                            spec_type == "50")
                        {
                            isCalculateIntegral = false;
                        }
                    }
                    else if (integralType == "2")
                    {
                        if (spec_type == "00" ||
                            spec_type == "10" ||
                            spec_type == "40" ||
                            spec_type == "50")
                        {
                            isCalculateIntegral = false;
                        }
                    }
                }

                vip_infoResult vipInfo = vipData.VipInfo;
                //如果指定或者产品积分率为-1，使用商品档积分率
                if (vipInfo != null && vipInfo.is_integral == "1")
                {
                    bool is_integral;
                    // An item rate of -1 defers to the member-level calculation. A rate of 0 gives
                    // no points. A positive rate divides the line amount by the rate.
                    decimal itemRate = itemInfo.integral_rate;
                    //单品是否参与积分
                    is_integral = userItem.is_integral;
                    if (is_integral)
                    {
                        //是否计积分
                        is_integral = isCalculateIntegral;
                    }
                    if (itemRate == -1)
                    {
                        //为-1 -按照默认金额来
                        if (is_integral)
                        {
                            // A -1 result from the member calculation is treated as zero points.
                            // The result is logged with oper_type 43.
                            integral_rate = BizVipInfo.GetVipIntegral(itemInfo, vipInfo, userItem.sale_amt);

                            if (integral_rate == -1)
                            {
                                integral_rate = 0;
                            }
                            string stringEx = string.Format("商品ID：{0}，名称：{1}，货号：{2}，积分：{3}", itemInfo.item_id, itemInfo.item_name, itemInfo.item_subno, integral_rate);
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = UtilityHandler.ToStringEx(43),
                                item_id = itemInfo.item_id,
                                sheet_no = sheetNo,
                                oper_txt = stringEx
                            });
                        }
                    }
                    else if (itemRate == 0)
                    {
                        //单品积分因子为0
                    }
                    else if (itemRate > 0)
                    {
                        if (is_integral)
                        {
                            // A fractional rate is re-read from the item record before use. If
                            // that lookup returns nothing, the fractional rate is kept.
                            if (itemRate > 0 && itemRate < 1)
                            {
                                // bug-积分修正-20201114-start
                                var item2 = bizItemInfo.GetItemInfo(UtilityHandler.ToStringEx(itemInfo.item_id));
                                if (item2 != null)
                                    //bug-积分修正-20201114-自计算处理
                                    itemRate = item2.integral_rate;

                                //另行计算积分率
                                Log.Debug("积分率为小数," + itemRate);

                                // bug-积分修正-20201114-end
                            }
                            //自计算
                            integral_rate = itemRate <= 0 ? decimal.Zero : UtilityHandler.ToDecimalRound(userItem.sale_amt / itemRate).Value;
                            //取绝对值
                            integral_rate = Math.Abs(itemRate <= 0 ? decimal.Zero : integral_rate);
                            // Points are sale_amt divided by the rate, rounded and made positive.
                            // Example: amount 25 with rate 5 gives 5 points.
                            string str2 = string.Format("商品ID：{0}，积分：{1}", userItem.itemInfo.item_id, integral_rate);
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = UtilityHandler.ToStringEx(43),
                                oper_txt = str2
                            });
                        }
                    }
                }

                // The stored points are negative for refunds and positive otherwise, whatever sign
                // the calculation produced.
                detail.vip_integral = SellWay.Refund == sellWay ? -Math.Abs(integral_rate) : Math.Abs(integral_rate);
                detail.pc_no = userItem.pcNo;
                detail.birth_date = userItem.birthDate;
                detail.valid_date = userItem.validDate;

                detail.is_print = itemInfo.print_flag;
                detail.item_flag = itemInfo.item_flag;
                detail.oper_date = DateTimeEx.GetNowLongDate;
                detail.pack_no = itemInfo.master_id;
                detail.brand_name = DalBrand.GetBrandName(SysPara.softid, itemInfo.brand_no);
                detail.sup_no = DalBrand.GetSupName(SysPara.softid, itemInfo.sup_no);
                detail.round_amt = userItem.round_amt;
                detail.item_size = itemInfo.item_size;
                // Gift lines are marked with is_itemcs "2" and linked to their main item through
                // master_id. Their original amount is the unit original price, not multiplied by
                // quantity.
                if (itemInfo.itemcs_flag == "1")
                {
                    //是赠品
                    detail.is_itemcs = "2";
                    //原商品id 取主品的商品id
                    detail.pack_no = itemInfo.master_id;
                    detail.org_amt = org_prc;//赠品的原金额==原价
                }
                //服装影院
                if (SysPara.Trade == PosTrade.Cinema)
                {
                    // Color and size fields are filled only when the trade type is Cinema.
                    detail.color_id = userItem.colorId;
                    detail.cm_id = userItem.cmId;
                    detail.color_name = userItem.colorName;
                    detail.cm_name = userItem.cmName;
                }
                // Lines whose total was edited by hand get "金额修改" appended to the memo.
                if (userItem.IsChangeTotalPrice)
                {
                    detail.sale_memo += "金额修改";
                }
                rt.Insert(0, detail);
            }
            return rt;
        }
        #endregion

        #region 获取商品居前(有效期+生产日期)

        /// <summary>
        /// 生成批次明细(有效期+生产日期)
        /// </summary>
        /// <param name="fetch_sheetNo">实体销售单号</param>
        private List<pos_detail_pc> GetDetailPC(string fetch_sheetNo="")
        {
            // Builds batch rows (batch number, production date and expiry date) for lines that
            // carry a batch number. Lines without one are skipped. The sheet number and sheet_sort
            // follow the same rules as GetSaleDetail, and the front insertion gives the same
            // reverse order.
            var detailList = new List<pos_detail_pc>();
            foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                var detail = new pos_detail_pc();
                //没有批次号
                if (string.IsNullOrWhiteSpace(userItem.pcNo))
                {
                    continue;
                }
                detail.sheet_no =sellWay == SellWay.GiftReservations ? this.ydSheetNo : this.sheetNo;
                detail.sheet_sort = UtilityHandler.ToIntEx(userItem.Order);
                detail.softid = SysPara.softid;
                detail.pc_no = userItem.pcNo;
                detail.birth_date = userItem.birthDate;
                detail.valid_date = userItem.validDate;
                detailList.Insert(0, detail);
            }
            return detailList;
        }

        #endregion

        /// <summary>
        /// 获得 sell_way
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // Gift sales give "C" for zero-priced lines and "A" otherwise. Refunds give "B". Every
            // other sellWay gives "A".
            string rt = "A";
            switch (sellWay)
            {
                case SellWay.Give:
                    {
                        if (salePrice == 0)
                            rt = "C";
                        else
                            rt = "A";
                    }
                    break;
                case SellWay.Refund:
                    {
                        rt = "B";
                    }
                    break;
            }
            return rt;
        }

        #region 灵活-界面数据

        private bool isSale()
        {
            // True when the panel holds at least one sale line.
            bool res = this.pnlSaleDetail.Controls.OfType<UserItem>().Any();
            return res;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The numeric keypad is bound to txtBarcode and opened without blocking, so the main
            // form stays usable.
            FrmNumKeyBoard frm = new FrmNumKeyBoard(this.txtBarcode);
            frm.StartPosition = FormStartPosition.Manual;
            frm.Show();
        }

        /// <summary>
        /// Opens the "more" menu as a modal dialog. If the dialog returns OK, it opens the child
        /// form the user chose. Any error is shown in lblMsg and logged.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            //提机相关 禁止提机提示
            isClearNfc = false;
            try
            {
                using (FrmMore frm = new FrmMore())
                {
                    // Listening is switched off before the dialog opens, so input is not handled
                    // by the main form while the menu is up.
                    isListen = false;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.IsActivateShop = this.IsActivateShop;
                    frm.ManualNetstate += Manualnet;
                    // ManualNetstate is wired to Manualnet above, so a manual network switch made
                    // in the menu reaches this form while the dialog is open.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ChildrenFrm childrenfrm = frm.childrenfrm;
                        ShowMoreFrm(childrenfrm);
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }
        #endregion
    }
}
