/*
 * Applies, cancels and recalculates item discounts, member-card pricing, a free amount and desk
 * occupancy charges for a POS sale sheet. Each public entry point loads the sale either from the
 * caller's in-memory PosSaleParam (when ISPosTrade is set) or from the database. It then calls
 * GetModels, which stores branch settings in instance fields that ItemDis, ItemZDDis and
 * GetPosdecimal read later. Pricing mutates the pos_detail, sub-item and taste objects in place.
 * In POS-trade mode the changed sale goes back as JSON in oResult; otherwise Manager update
 * commands are collected and run together, or the sale is handed to UpdateDisPrc. ItemDis marks
 * repriced lines with spec_type "31", and the cancel paths look for that mark.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.DAL.PromotionModule;
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.DAL.Calculation
{
    /// <summary>
    /// The pricing helpers read settings that GetModels stores on this instance, so GetModels must
    /// run first on the same instance. If it has not run, every setting is an empty string: the
    /// member branch is skipped, below-cost prices are rejected, amounts are not rounded,
    /// moneyround counts as 0 and tastes are not rescaled.
    /// </summary>
    public class DalDiscount : DiscountCommon, IDalDiscount
    {
        /// <summary>
        /// 商品折扣操作
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DiscountOperation(DiscountParam condition)
        {
            // Error paths only fill errMsg and leave bResult as constructed. Success paths set
            // bResult to true, and the catch block sets it to false explicitly.
            BizResult result = new BizResult();
            try
            {
                PosSaleParam posSale = null;
                // In POS-trade mode the caller's object is priced in place and returned
                // serialized, and nothing is written to the database. Otherwise the sale is read
                // by softid and sheet number.
                if (condition.ISPosTrade) posSale = condition.PosSale;
                else posSale = dalpossale.GetSale(condition.softid, condition.sheetNo);
                // A sale with no master or no detail lines cannot be discounted, so it stops here
                // with an error.
                if (posSale == null || posSale.master == null || posSale.details == null || posSale.details.Count == 0)
                    result.errMsg = "未获取到商品数据！";
                else
                {
                    // GetModels fills IsTasteName, isMoreDis, lessinPrice and the rounding
                    // settings used by ItemDis. A false return (no settings rows for the branch)
                    // stops the operation before any pricing.
                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        // A fresh desk-status record is built for every call and written with the
                        // other updates. It takes the sheet number, softid and desk number from
                        // the master.
                        posSale.saleDesk = new pos_saledesk();
                        posSale.saleDesk.sheet_no = posSale.master.sheet_no;
                        // A current desk status of "BB" is carried over. A missing desk record, or
                        // any other status, is written as "FC".
                        if (posSale.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                            posSale.saleDesk.desk_status = posSale.deskStatus.desk_status;
                        else
                            posSale.saleDesk.desk_status = "FC";
                        posSale.saleDesk.softid = posSale.master.softid;
                        // sign_time comes from the current desk record when there is one.
                        // Otherwise it keeps whatever the new pos_saledesk holds by default.
                        posSale.saleDesk.sign_time = posSale.deskStatus != null ? posSale.deskStatus.sign_time : posSale.saleDesk.sign_time;
                        posSale.saleDesk.dr_no = posSale.master.dr_no;

                        // softid and branch are copied from the master onto the sale object
                        // itself, so the serialized POS-trade result carries them.
                        posSale.softid = posSale.master.softid;
                        posSale.BranchNo = posSale.master.branch_jg;

                        // ISFind discounts every eligible line. Otherwise only the line whose
                        // sheet_sort matches the request is discounted.
                        if (condition.ISFind)
                            result = AllItemDiscount(posSale.master, posSale.details, posSale.posTastes, condition.discount, posSale.saleDesk, condition.ISPosTrade, posSale);
                        else
                        {
                            //选择一个商品进行折扣，即明细一个商品和同行的套搭子商品都折扣折扣
                            pos_detail detailInfo = posSale.details.Find(x => x.sheet_sort == condition.sheet_sort);
                            // No line with the requested sheet_sort gives the "not found" error,
                            // and nothing changes.
                            if (detailInfo != null)
                            {
                                // The single-line path applies the same eligibility rules that
                                // AllItemDiscount uses to skip lines. Here each failure returns a
                                // specific error instead of being skipped.
                                if (detailInfo.zk_flag != "1")
                                {
                                    result.errMsg = "当前商品不能参与折扣！";
                                    return result;
                                }
                                // A line with zero or negative sub_qty, or with give_flag 1, is
                                // refused.
                                if ((detailInfo.sub_qty <= 0 || detailInfo.give_flag == 1))
                                {
                                    result.errMsg = "赠送 退品商品不能参与折扣！";
                                    return result;
                                }
                                // A spec_type "10" line is refused only when ISCurrentPrice
                                // returns false for its item. When it returns true, the line is
                                // discounted like any other.
                                if (detailInfo.spec_type == "10" && !dalPromotion.ISCurrentPrice(posSale.master.softid, Convert.ToInt32(detailInfo.item_id)))
                                {
                                    result.errMsg = "改价商品不能参与折扣！";
                                    return result;
                                }
                                // Points-exchange lines (spec_type "40") are always refused.
                                if (detailInfo.spec_type == "40")//积分兑换
                                {
                                    result.errMsg = "积分兑换商品不能参与折扣！";
                                    return result;
                                }
                                // ItemDiscount receives the same detail object that sits in
                                // posSale.details, so its in-place changes show up in the
                                // serialized sale.
                                result = ItemDiscount(posSale.master, detailInfo, posSale.posTastes, condition.discount, posSale.saleDesk, condition.ISPosTrade, posSale);
                            }
                            else
                                result.errMsg = "未找到商品数据！";
                        }
                    }
                    else
                        result.errMsg = "前台参数数据获取失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading, settings lookup or pricing ends here. The message
                // goes to the caller and the full exception is logged.
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #region 单品折扣操作
        /// <summary>
        /// Discounts every eligible line of the sale by the same factor. Skipped lines are left
        /// exactly as loaded. Because listDetail is posSale.details, the lines ItemDis changes are
        /// the sale's own objects.
        /// </summary>
        BizResult AllItemDiscount(pos_master master, List<pos_detail> listDetail, List<pos_detailtaste> lsitTaste, decimal discount, pos_saledesk saleDesk, bool ISPosTrade, PosSaleParam posSale)
        {
            BizResult result = new BizResult();
            List<pos_detail> updatePosdetailList = new List<pos_detail>();
            List<CommandInfo> SQLStringList = new List<CommandInfo>();
            // The member is looked up only when the master carries a vip_no. With vip null,
            // ItemDis never takes the member price branch and sets no vip_integral.
            vip_infoParam vip = null;
            if (!string.IsNullOrEmpty(master.vip_no))
            {
                vip = StaticDelegate._SelectVip(master.softid, master.vip_no, master.branch_jg);
            }

            // The skip rules mirror the checks in DiscountOperation: not discountable, returned or
            // given away, a spec_type "10" line failing ISCurrentPrice, or a points-exchange line.
            foreach (pos_detail item in listDetail)
            {
                if (item.zk_flag != "1") continue;
                if (item.sub_qty <= 0 || item.give_flag == 1) continue;
                if (item.spec_type == "10" && !dalPromotion.ISCurrentPrice(master.softid, Convert.ToInt32(item.item_id))) continue;
                if (item.spec_type == "40") continue;//积分兑换
                // Find is true, so sub-item and taste add-on ranges are rescaled as well. A null
                // result means ItemDis refused the price (below cost, or higher than the
                // undiscounted price). Such a line is left out of the update list and keeps its
                // old price.
                pos_detail detail = ItemDis(item, discount, vip, lsitTaste, master.branch_jg, true, posSale.deskStatus);
                if (detail != null)
                    updatePosdetailList.Add(detail);
                if (ISPosTrade)
                {
                    pos_detail dr = posSale.details.Find(x => x.sheet_sort == item.sheet_sort);
                }
            }
            // In POS-trade mode the whole-order discount is recorded on the master. The sale,
            // already changed in place, is returned as JSON.
            if (ISPosTrade)
            {
                master.discount = discount;
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
            }
            else
            {
                // Commands are collected in this order: each changed line, its sub-items, flagged
                // tastes, the master, then the desk status. A null command from a manager is
                // simply not added.
                CommandInfo cmd = null;
                foreach (pos_detail dr in updatePosdetailList)
                {
                    cmd = Manager.DetailManager.Update(dr, false);
                    if (cmd != null)
                        SQLStringList.Add(cmd);

                    // Sub-item add_range values rescaled by ItemDis are saved with their parent
                    // line.
                    if (dr.posDetails != null && dr.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs itemcs in dr.posDetails)
                        {
                            cmd = Manager.DetailcsManager.Update(itemcs);
                            if (cmd != null)
                                SQLStringList.Add(cmd);
                        }
                    }
                }
                // Only tastes whose Discount flag is set are written. ItemDis sets that flag, and
                // only when IsTasteName is "1".
                if (lsitTaste != null && lsitTaste.Count > 0)
                {
                    foreach (pos_detailtaste dt in lsitTaste)
                    {
                        if (dt.Discount)
                        {
                            cmd = Manager.DetailtasteManager.Update(dt);
                            if (cmd != null)
                                SQLStringList.Add(cmd);
                        }
                    }
                }
                // The master stores the discount factor that was applied to all lines.
                master.discount = discount;
                cmd = Manager.MasterManager.Update(master, false, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                // The desk-status record built by the caller is saved with the same batch.
                cmd = Manager.DeskRoomStatusManager.Update(saleDesk, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                // The whole command list goes to NewExecuteSqlTran in one call. A false return
                // becomes an error message, and the in-memory objects keep their new values.
                if (DBHelperMySQL.NewExecuteSqlTran(SQLStringList))
                    result.bResult = true;
                else
                    result.errMsg = "数据库执行更新失败!";
            }

            return result;
        }

        /// <summary>
        /// Discounts one line and its sub-items and tastes, then returns the sale as JSON in
        /// POS-trade mode or saves the changed rows otherwise.
        /// </summary>
        BizResult ItemDiscount(pos_master master, pos_detail detail, List<pos_detailtaste> lsitTaste, decimal discount, pos_saledesk saleDesk, bool ISPosTrade, PosSaleParam posSale)
        {
            BizResult result = new BizResult();
            List<CommandInfo> SQLStringList = new List<CommandInfo>();
            vip_infoParam vip = null;
            if (!string.IsNullOrEmpty(master.vip_no))
            {
                vip = StaticDelegate._SelectVip(master.softid, master.vip_no, master.branch_jg);
            }
            pos_detail detailInfo = ItemDis(detail, discount, vip, lsitTaste, master.branch_jg, true, posSale.deskStatus);
            // When ItemDis refuses the price, the call still reports success. In that case nothing
            // is written and oResult is not set.
            if (detailInfo == null)
            {

                result.bResult = true;
                return result;
            }
            // In POS-trade mode, posSale already holds the changed line because detail is taken
            // from its details list.
            if (ISPosTrade)
            {
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
            }
            else
            {
                CommandInfo cmd = null;
                cmd = Manager.DetailManager.Update(detailInfo, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                if (detailInfo.posDetails != null && detailInfo.posDetails.Count > 0)
                {
                    foreach (pos_detailcs dr in detailInfo.posDetails)
                    {
                        cmd = Manager.DetailcsManager.Update(dr);
                        if (cmd != null)
                            SQLStringList.Add(cmd);
                    }
                }
                if (lsitTaste != null && lsitTaste.Count > 0)
                {
                    foreach (pos_detailtaste dt in lsitTaste)
                    {
                        if (dt.Discount)
                        {
                            cmd = Manager.DetailtasteManager.Update(dt);
                            if (cmd != null)
                                SQLStringList.Add(cmd);
                        }
                    }
                }
                // The master is written as loaded; its discount field is not changed for a
                // single-line discount.
                cmd = Manager.MasterManager.Update(master, false, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                cmd = Manager.DeskRoomStatusManager.Update(saleDesk, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                if (DBHelperMySQL.NewExecuteSqlTran(SQLStringList))
                    result.bResult = true;
                else
                    result.errMsg = "数据库执行更新失败!";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Supplies the price-context code that ItemZDDis passes to the promotion price lookup; as
        /// written it returns "000" for any card type.
        /// </summary>
        private string ZDVipTypeToCTX(string vipType)
        {
            string ctx = "000";
            return ctx;
        }

        /// <summary>
        /// 商品单品折扣
        /// </summary>
        /// <param name="detailInfo"></param>
        /// <param name="discount"></param>
        /// <param name="vip"></param>
        /// <param name="lsitTaste"></param>
        /// <param name="branch_jg"></param>
        /// <param name="Find"></param>
        /// <param name="deskStatus"></param>
        /// <returns></returns>
        public pos_detail ItemZDDis(pos_detail detailInfo, decimal discount, ZDVipInfo vip, List<pos_detailtaste> lsitTaste, string branch_jg, bool Find, bi_deskroom_statusParam deskStatus)
        {
            // Same pricing steps as ItemDis, but for a ZDVipInfo member. The price context comes
            // from ZDVipTypeToCTX instead of sale_way. The member branch needs only a non-null vip
            // and isMoreDis "0". The member is passed in the second member slot of the integral
            // calculation. detail and detailInfo are the same object.
            pos_detail detail = detailInfo;
            decimal SpecialPrice = 0;
            string ctx = string.Empty;
            string roomFlag = string.Empty;
            decimal currentPrice = 0;
            if (vip != null)
            {
                ctx = ZDVipTypeToCTX(vip.card_type);
            }
            // When the sale is tied to a desk, that desk's type flag is looked up. It goes to the
            // promotion price lookup as roomFlag, and stays empty when no desk type is found.
            if (deskStatus != null)
            {
                DalDeskRoom dalRoom = new PosSale.DalDeskRoom();
                string drtype_no = dalRoom.GetDrtypeNoInfo(deskStatus.softid, deskStatus.dr_no);
                if (!string.IsNullOrWhiteSpace(drtype_no))
                {
                    DalDeskRoomType dalRType = new PosSale.DalDeskRoomType();
                    bi_deskroom_typeParam rt = dalRType.GetDeskAmt(deskStatus.softid, deskStatus.branch_jg, drtype_no);
                    if (rt != null)
                    {
                        roomFlag = rt.dr_flag;
                    }
                }
            }
            // The current promotional price for the item, size, member context and room flag. A
            // negative result sends pricing to the org_prc / real_prc fallbacks below.
            currentPrice = dalPromotion.Spec_CurrentPrice_Result(detail.softid, Convert.ToInt32(detail.item_id), detail.item_size, ctx, roomFlag);
            // Divides out any earlier line discount so the new factor applies to the undiscounted
            // price rather than compounding. For example, 8.00 at discount 0.8 goes back to 10.00.
            if (detail.discount > 0)
            {
                detail.real_prc = detail.real_prc / detail.discount;
            }
            // With a member and isMoreDis "0", the member's price (the restored real_prc) is
            // discounted, and the promotional price is ignored.
            if (vip != null && isMoreDis == "0")
            {
                SpecialPrice = Utils.ToDecimal(detail.real_prc) * discount;
            }
            else if (currentPrice >= 0)
            {
                SpecialPrice = Utils.ToDecimal(currentPrice) * discount;
            }
            else if (detail.org_prc.Value == 0)
            {
                SpecialPrice = Utils.ToDecimal(detail.real_prc) * discount;
            }
            else
            {
                SpecialPrice = Utils.ToDecimal(detail.org_prc) * discount;
            }
            // A price under cost_prc is refused unless lessinPrice is set to something other than
            // empty or "0".
            if (SpecialPrice < Utils.ToDecimal(detail.cost_prc))
            {
                if (string.IsNullOrEmpty(sys_val) || sys_val == "0")
                {
                    return null;
                }
            }

            // Because detailInfo is detail, this compares against the restored undiscounted price,
            // so a discount that would raise the price is refused.
            if (SpecialPrice > detailInfo.real_prc)
            {
                return null;
            }
            // Sub-item and taste add-on ranges are rescaled from their org_range and rounded to
            // two decimals. Tastes are only touched when IsTasteName is "1".
            if (Find)
            {
                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    foreach (pos_detailcs dr in detail.posDetails)
                    {
                        dr.add_range = Utils.ToDecimal((Utils.ToDecimal(dr.org_range) * discount).ToString("0.00"));
                        if (IsTasteName == "1" && lsitTaste != null && lsitTaste.Count > 0)
                        {
                            List<pos_detailtaste> listtaste = lsitTaste.FindAll(x => x.sheet_sort == dr.child_sort);
                            if (listtaste != null && listtaste.Count > 0)
                            {
                                foreach (pos_detailtaste item in listtaste)
                                {
                                    item.add_range = Utils.ToDecimal((item.org_range * discount).ToString("0.00"));
                                    item.Discount = true;
                                }
                            }
                        }
                    }

                }
                if (IsTasteName == "1" && lsitTaste != null && lsitTaste.Count > 0)
                {
                    List<pos_detailtaste> listtaste = lsitTaste.FindAll(x => x.sheet_sort == detail.sheet_sort);
                    if (listtaste != null && listtaste.Count > 0)
                    {
                        foreach (pos_detailtaste item in listtaste)
                        {
                            item.add_range = Utils.ToDecimal((item.org_range * discount).ToString("0.00"));
                            item.Discount = true;
                        }
                    }
                }

            }

            // add_amt is rebuilt from the rescaled ranges. Combo lines sum each sub-item's range
            // and tastes by the line's actual quantity, while plain lines sum only their own
            // tastes.
            if (Find)
            {
                decimal addMoney = 0;
                if (detail.is_itemcs != "0")//检查套搭子
                {
                    foreach (pos_detailcs dr in detail.posDetails)
                    {
                        addMoney += dr.Countadd_range(detail.Actual_Qty());
                        addMoney += dr.GetTasteAddRange(lsitTaste, detail.Actual_Qty());
                    }
                }
                else
                {
                    addMoney += detail.GetTasteAddRange(lsitTaste, 0);
                }
                detail.add_amt = addMoney;
            }

            decimal valLib = 0;
            decimal svalLib = 0;
            // The price is first stored rounded to two decimals. Rounding modes 1 and 2 then put
            // back the unrounded SpecialPrice and carry the rounding difference in ml_amt.
            detail.real_prc = Utils.ToDecimal(SpecialPrice.ToString("0.00"));
            if (sys_valPriceAmt == "1")
            {
                valLib = GetPosdecimal(SpecialPrice);
                detail.ml_amt = (SpecialPrice - valLib) * detail.sub_qty;
                detail.real_prc = SpecialPrice;
                detail.real_amt = valLib * detail.sub_qty;
            }
            else if (sys_valPriceAmt == "2")
            {
                svalLib = SpecialPrice * Utils.ToDecimal(detail.sub_qty);
                valLib = GetPosdecimal(svalLib);
                detail.ml_amt = (SpecialPrice * detail.sub_qty) - valLib;
                detail.real_amt = valLib;
                detail.real_prc = SpecialPrice;
            }
            else
            {
                detail.real_amt = detail.real_prc * detail.sub_qty;
            }
            // spec_type "31" marks the line as discounted, which is what DiscountCancel checks
            // before cancelling.
            detail.spec_type = "31";
            detail.discount = discount;
            // Member points are recalculated from the new real_amt.
            if (vip != null)
            {
                decimal vipInt = StaticDelegate._GetVipIntegral(detail.softid, branch_jg, null, vip, Utils.ToDecimal(detail.real_amt),
                         Utils.ToIntEx(detail.item_id), detail.item_size);
                detail.vip_integral = vipInt;
            }
            return detail;
        }

        /// <summary>
        /// 商品单品折扣
        /// </summary>
        /// <param name="detailInfo"></param>
        /// <param name="discount"></param>
        /// <param name="vip"></param>
        /// <param name="lsitTaste"></param>
        /// <param name="branch_jg"></param>
        /// <param name="Find"></param>
        /// <returns></returns>
        public pos_detail ItemDis(pos_detail detailInfo, decimal discount, vip_infoParam vip, List<pos_detailtaste> lsitTaste, string branch_jg, bool Find, bi_deskroom_statusParam deskStatus)
        {
            // detail and detailInfo point at the same pos_detail, so every change below is made on
            // the caller's line.
            pos_detail detail = detailInfo;
            decimal SpecialPrice = 0;
            string ctx = string.Empty;
            string roomFlag = string.Empty;
            decimal currentPrice = 0;
            if (vip != null)
            {
                // The member's sale_way is the price context for the promotional lookup and also
                // decides the member branch below.
                ctx = vip.sale_way;
            }
            // When the sale is tied to a desk, that desk's type flag is looked up. It goes to the
            // promotion price lookup as roomFlag, and stays empty when no desk number type or desk
            // type record is found.
            if (deskStatus != null)
            {
                DalDeskRoom dalRoom = new PosSale.DalDeskRoom();
                string drtype_no = dalRoom.GetDrtypeNoInfo(deskStatus.softid, deskStatus.dr_no);
                if (!string.IsNullOrWhiteSpace(drtype_no))
                {
                    DalDeskRoomType dalRType = new PosSale.DalDeskRoomType();
                    bi_deskroom_typeParam rt = dalRType.GetDeskAmt(deskStatus.softid, deskStatus.branch_jg, drtype_no);
                    if (rt != null)
                    {
                        roomFlag = rt.dr_flag;
                    }
                }
            }
            // A negative currentPrice means the promotional branch is skipped, and org_prc or
            // real_prc is used instead.
            currentPrice = dalPromotion.Spec_CurrentPrice_Result(detail.softid, Convert.ToInt32(detail.item_id), detail.item_size, ctx, roomFlag);
            // Kept so real_prc can be put back when the new price is refused, leaving the line as
            // it came in.
            var oldRealPrc = detail.real_prc;
            // Divides out any earlier line discount so the new factor applies to the undiscounted
            // price rather than compounding. For example, real_prc 8.00 with discount 0.8 becomes
            // 10.00 before the new factor is applied.
            if (detail.discount > 0)
            {
                detail.real_prc = detail.real_prc / detail.discount;
            }
            // The member branch is taken only when isMoreDis is "0" and sale_way is "00". It
            // discounts the restored real_prc and ignores any promotional price.
            if (vip != null && isMoreDis == "0" && vip.sale_way == "00")
            {
                SpecialPrice = Utils.ToDecimal(detail.real_prc) * discount;
            }
            else if (currentPrice >= 0)
            {
                // With a promotional price, that price is discounted. For example, currentPrice
                // 12.00 at factor 0.9 gives 10.80.
                SpecialPrice = Utils.ToDecimal(currentPrice) * discount;
            }
            else if (detail.org_prc.Value == 0)
            {
                // With no promotion and org_prc 0, the restored real_prc is used as the base.
                SpecialPrice = Utils.ToDecimal(detail.real_prc) * discount;

            }
            else
            {
                // Otherwise the line's org_prc is the base. For example, org_prc 10.00 at factor
                // 0.85 gives 8.50.
                SpecialPrice = Utils.ToDecimal(detail.org_prc) * discount;
            }
            // A price under cost_prc is refused, and real_prc is restored, unless the lessinPrice
            // setting is non-empty and not "0".
            if (SpecialPrice < Utils.ToDecimal(detail.cost_prc))
            {
                if (string.IsNullOrEmpty(sys_val) || sys_val == "0")
                {
                    detail.real_prc = oldRealPrc;
                    return null;
                }
            }

            // Because detailInfo is detail, real_prc here is the restored undiscounted price. For
            // example, restored 10.00 against a promotional 12.00 × 0.9 = 10.80 is refused and
            // real_prc goes back to its value on entry.
            if (SpecialPrice > detailInfo.real_prc)
            {
                detail.real_prc = oldRealPrc;
                return null;
            }

            // From here on the price has been accepted, so add-on ranges are rescaled. The callers
            // in this file all pass Find as true.
            if (Find)
            {
                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    foreach (pos_detailcs dr in detail.posDetails)
                    {
                        // Each sub-item's add_range is its org_range times the factor, rounded to
                        // two decimals. For example, 3.00 × 0.85 gives 2.55.
                        dr.add_range = Utils.ToDecimal((Utils.ToDecimal(dr.org_range) * discount).ToString("0.00"));
                        if (IsTasteName == "1" && lsitTaste != null && lsitTaste.Count > 0)
                        {

                            // Tastes belonging to a sub-item are matched by the sub-item's
                            // child_sort. Each is rescaled and flagged with Discount, which is
                            // what the update loops later filter on.
                            List<pos_detailtaste> listtaste = lsitTaste.FindAll(x => x.sheet_sort == dr.child_sort);
                            if (listtaste != null && listtaste.Count > 0)
                            {
                                foreach (pos_detailtaste item in listtaste)
                                {
                                    item.add_range = Utils.ToDecimal((item.org_range * discount).ToString("0.00"));
                                    item.Discount = true;
                                }
                            }
                        }
                    }
                }
                // Tastes attached directly to the main line are matched by its sheet_sort and
                // rescaled the same way.
                if (IsTasteName == "1" && lsitTaste != null && lsitTaste.Count > 0)
                {
                    List<pos_detailtaste> listtaste = lsitTaste.FindAll(x => x.sheet_sort == detail.sheet_sort);
                    if (listtaste != null && listtaste.Count > 0)
                    {
                        foreach (pos_detailtaste item in listtaste)
                        {
                            item.add_range = Utils.ToDecimal((item.org_range * discount).ToString("0.00"));
                            item.Discount = true;
                        }
                    }
                }
            }
            // add_amt is rebuilt from the rescaled ranges so the line's add-on total matches the
            // new sub-item and taste prices.
            if (Find)
            {
                decimal addMoney = 0;
                if (detail.is_itemcs != "0")//检查套搭子
                {
                    // Combo lines add each sub-item's range and its tastes, both scaled by the
                    // parent's actual quantity.
                    foreach (pos_detailcs dr in detail.posDetails)
                    {
                        addMoney += dr.Countadd_range(detail.Actual_Qty());
                        addMoney += dr.GetTasteAddRange(lsitTaste, detail.Actual_Qty());
                    }
                }
                else
                {
                    // Plain lines add only their own tastes, called with 0 as the quantity
                    // argument.
                    addMoney += detail.GetTasteAddRange(lsitTaste, 0);
                }
                detail.add_amt = addMoney;
            }

            decimal valLib = 0;
            decimal svalLib = 0;
            // The price is stored rounded to two decimals. Modes 1 and 2 below replace it with the
            // unrounded SpecialPrice.
            detail.real_prc = Utils.ToDecimal(SpecialPrice.ToString("0.00"));
            // Mode "1" rounds the unit price. If GetPosdecimal turns 10.83 into 10.80 with sub_qty
            // 3, then real_amt is 32.40, ml_amt is 0.09 and real_prc stays 10.83.
            if (sys_valPriceAmt == "1")
            {
                valLib = GetPosdecimal(SpecialPrice);
                detail.ml_amt = (SpecialPrice - valLib) * detail.sub_qty;
                detail.real_prc = SpecialPrice;
                detail.real_amt = valLib * detail.sub_qty;
            }
            else if (sys_valPriceAmt == "2")
            {
                // Mode "2" rounds the line total instead. If 10.83 × 3 = 32.49 rounds to 32.50,
                // then real_amt is 32.50 and ml_amt is -0.01.
                svalLib = SpecialPrice * Utils.ToDecimal(detail.sub_qty);
                valLib = GetPosdecimal(svalLib);
                detail.ml_amt = (SpecialPrice * detail.sub_qty) - valLib;
                detail.real_amt = valLib;
                detail.real_prc = SpecialPrice;
            }
            else
            {
                // With any other setting, the amount is the two-decimal price times sub_qty. There
                // is no separate rounding, and ml_amt is not changed.
                detail.real_amt = detail.real_prc * detail.sub_qty;
            }
            // spec_type "31" marks the line as discounted. DiscountCancel refuses lines without
            // it, and AllItemDiscountCancel selects lines by it.
            detail.spec_type = "31";
            // The new factor is stored so a later call can divide it out again.
            detail.discount = discount;
            if (vip != null)
            {
                // Member points are recalculated from the new real_amt, with the vip_infoParam
                // passed in the first member slot.
                decimal vipInt = StaticDelegate._GetVipIntegral(detail.softid, branch_jg, vip, null, Utils.ToDecimal(detail.real_amt),
                         Utils.ToIntEx(detail.item_id), detail.item_size);
                detail.vip_integral = vipInt;
            }
            return detail;
        }

        /// <summary>
        ///获取相加后系数处理
        /// </summary>
        /// <param name="dVal"></param>
        /// <returns></returns>
        public decimal GetPosdecimal(decimal dVal)
        {
            // The moneyround setting is parsed as an integer and passed to GetWeCharRound. An
            // empty setting gives 0, and a non-numeric one makes int.Parse throw.
            int Num = 0;
            if (!string.IsNullOrEmpty(sys_valml))
            {
                Num = int.Parse(sys_valml);
            }
            // The nullable result of GetWeCharRound is unwrapped with Value.
            decimal val = Utils.GetWeCharRound(dVal, null, Num).Value;
            return val;
        }
        #region 毛利额折扣
        /// <summary>
        /// 取消商品折扣
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DiscountCancel(DiscountParam condition)
        {
            // Cancels item discounts by reloading line prices and resetting discount fields. It
            // follows the same loading, settings and desk-status steps as DiscountOperation.
            BizResult result = new BizResult();
            try
            {
                PosSaleParam posSale = null;
                if (condition.ISPosTrade) posSale = condition.PosSale;
                else posSale = dalpossale.GetSale(condition.softid, condition.sheetNo);
                if (posSale == null || posSale.master == null || posSale.details == null || posSale.details.Count == 0)
                    result.errMsg = "未获取到商品数据！";
                else
                {
                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        posSale.saleDesk = new pos_saledesk();
                        posSale.saleDesk.sheet_no = posSale.master.sheet_no;
                        if (posSale.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                            posSale.saleDesk.desk_status = posSale.deskStatus.desk_status;
                        else
                            posSale.saleDesk.desk_status = "FC";
                        posSale.saleDesk.softid = posSale.master.softid;
                        posSale.saleDesk.sign_time = posSale.deskStatus != null ? posSale.deskStatus.sign_time : posSale.saleDesk.sign_time;
                        posSale.saleDesk.dr_no = posSale.master.dr_no;

                        posSale.softid = posSale.master.softid;
                        posSale.BranchNo = posSale.master.branch_jg;
                        //全部商品
                        if (condition.ISFind)
                            result = AllItemDiscountCancel(posSale, condition.ISPosTrade);
                        else
                        {
                            //选择一个商品进行折扣，即明细一个商品和同行的套搭子商品都折扣折扣
                            pos_detail detailInfo = posSale.details.Find(x => x.sheet_sort == condition.sheet_sort);
                            if (detailInfo != null)
                            {
                                // Only lines that ItemDis marked with spec_type "31" can be
                                // cancelled.
                                if (detailInfo.spec_type != "31")
                                {
                                    result.errMsg = "商品未参与折扣！";
                                    return result;
                                }
                                // A copy of the sale gets a new details list holding only the
                                // chosen line object. The full sale is passed separately so
                                // POS-trade mode can return it with its tastes replaced.
                                PosSaleParam posSaleInfo = Utils.CopyValue<PosSaleParam, PosSaleParam>(posSale);
                                posSaleInfo.details = new List<pos_detail>();
                                posSaleInfo.details.Add(detailInfo);
                                //取消商品单品折扣
                                result = ItemDiscountCancel(posSaleInfo, posSale, condition.ISPosTrade);

                            }
                            else
                                result.errMsg = "未找到商品数据！";
                        }
                    }
                    else
                        result.errMsg = "前台参数数据获取失败！";
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 取消单品折扣
        /// </summary>
        /// <param name="posSale"></param>
        /// <returns></returns>
        BizResult AllItemDiscountCancel(PosSaleParam posSale, bool ISPosTrade)
        {
            // Cancels every discounted line of the sale, and in POS-trade mode also resets the
            // master discount.
            List<pos_detail> updatePosdetailList = new List<pos_detail>();
            // The full line list is kept so it can be put back after ItemDisCancel has worked on
            // the narrowed list.
            List<pos_detail> overPosdetail = posSale.details;
            List<CommandInfo> SQLStringList = new List<CommandInfo>();
            BizResult result = new BizResult();
            foreach (pos_detail item in posSale.details)
            {
                if (item.spec_type == "31")
                {
                    updatePosdetailList.Add(item);
                }
            }
            // posSale.details is narrowed to the "31" lines so ItemDisCancel only reprices and
            // resets those.
            posSale.details = updatePosdetailList;
            // In POS-trade mode the master's vip_no is passed on to the reload; otherwise an empty
            // vip_no is passed.
            ItemDisCancel(posSale, true, ISPosTrade, posSale.master.vip_no);

            if (ISPosTrade)
            {
                for (int i = 0; i < posSale.details.Count; i++)
                {
                    pos_detail dr = overPosdetail.Find(x => x.sheet_sort == posSale.details[i].sheet_sort);
                    if (dr != null)
                    {
                        pos_detail detail = posSale.details[0];
                    }
                }
                // The whole-order discount is cleared, and the full line list is restored before
                // serializing.
                posSale.master.discount = 0M;
                posSale.details = overPosdetail;
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
            }
            else
            {
                CommandInfo CO = null;
                foreach (pos_detail dr in updatePosdetailList)
                {
                    decimal decmlAmtqty = 0;
                    // For combo lines, the summed diffprc of the sub-items is added to the prices
                    // and amounts. For example, diffprc 2.00 and 3.00 give 5.00, so org_prc and
                    // real_prc rise by 5.00 and, at sub_qty 2, org_amt and real_amt rise by 10.00.
                    if (dr.posDetails?.Count > 0)
                    {
                        decmlAmtqty = dr.posDetails.Sum(p => p.diffprc);
                        dr.org_amt = dr.org_amt + (decmlAmtqty * dr.sub_qty);
                        dr.org_prc = dr.org_prc + decmlAmtqty;
                        dr.real_prc = dr.real_prc + decmlAmtqty;
                        dr.real_amt = dr.real_amt + (decmlAmtqty * dr.sub_qty);
                    }
                    // Each cancelled line and its sub-items are saved with the reset values.
                    CO = Manager.DetailManager.Update(dr, false);
                    if (CO != null)
                        SQLStringList.Add(CO);

                    if (dr.posDetails != null && dr.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs itemcs in dr.posDetails)
                        {
                            CO = Manager.DetailcsManager.Update(itemcs);
                            if (CO != null)
                                SQLStringList.Add(CO);
                        }
                    }
                }
                // ItemDisCancel flags every taste with Discount when IsTasteName is "1". Those
                // tastes are written back with add_range reset to org_range.
                if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                {
                    foreach (pos_detailtaste dt in posSale.posTastes)
                    {
                        if (dt.Discount)
                        {
                            CO = Manager.DetailtasteManager.Update(dt);
                            if (CO != null)
                                SQLStringList.Add(CO);
                        }
                    }
                }

                // The master's discount is cleared and saved in the same batch as the lines and
                // desk status.
                posSale.master.discount = 0.0M;
                CO = Manager.MasterManager.Update(posSale.master, false, false);
                if (CO != null)
                    SQLStringList.Add(CO);

                CO = Manager.DeskRoomStatusManager.Update(posSale.saleDesk, false);
                if (CO != null)
                    SQLStringList.Add(CO);

                if (DBHelperMySQL.NewExecuteSqlTran(SQLStringList))
                    result.bResult = true;
                else
                    result.errMsg = "数据库执行更新失败!";
            }
            return result;
        }

        BizResult ItemDiscountCancel(PosSaleParam posSale, PosSaleParam TradeposSale, bool ISPosTrade)
        {
            // Cancels one line. posSale holds only that line in details, while TradeposSale is the
            // full sale used for the POS-trade result.
            BizResult result = new BizResult();
            List<CommandInfo> SQLStringList = new List<CommandInfo>();

            List<pos_detailtaste> lsttaste = new List<pos_detailtaste>();
            // The taste list is narrowed to the tastes of this line and of its sub-items (matched
            // by child_sort), so only those are reset and written.
            List<pos_detailtaste> lsttasteInfo = posSale.posTastes.FindAll(x => x.sheet_sort == posSale.details[0].sheet_sort);
            if (lsttasteInfo != null && lsttasteInfo.Count > 0)
            {
                lsttaste.AddRange(lsttasteInfo);
            }
            if (posSale.details[0].posDetails != null && posSale.details[0].posDetails.Count > 0)
            {
                foreach (pos_detailcs itemcs in posSale.details[0].posDetails)
                {
                    lsttasteInfo = posSale.posTastes.FindAll(x => x.sheet_sort == itemcs.child_sort);
                    if (lsttasteInfo != null && lsttasteInfo.Count > 0)
                    {
                        lsttaste.AddRange(lsttasteInfo);
                    }
                }
            }
            // posSale.posTastes is replaced by the narrowed list before ItemDisCancel runs.
            posSale.posTastes = lsttaste;
            ItemDisCancel(posSale, true, ISPosTrade, posSale.master.vip_no);
            if (ISPosTrade)
            {
                pos_detail detail = TradeposSale.details.Find(x => x.sheet_sort == posSale.details[0].sheet_sort);
                if (detail != null)
                {
                    pos_detail posDetail = posSale.details[0];
                }

                // Each reset taste replaces the full sale's taste with the same sheet_sort and
                // taste_no. The full sale then carries the cancelled ranges when serialized.
                for (int i = 0; i < TradeposSale.posTastes.Count; i++)
                {
                    for (int j = 0; j < posSale.posTastes.Count; j++)
                    {
                        if (TradeposSale.posTastes[i].sheet_sort == posSale.posTastes[j].sheet_sort
                            && TradeposSale.posTastes[i].taste_no == posSale.posTastes[j].taste_no)
                        {
                            TradeposSale.posTastes[i] = posSale.posTastes[j];
                            break;
                        }
                    }
                }
                result.bResult = true;
                result.oResult = JsonHelp.ToString(TradeposSale);
            }
            else
            {
                CommandInfo cmd = null;
                decimal decmlAmtqty = 0;
                // For combo lines, the summed diffprc of the sub-items is added to the unit prices
                // and the quantity-scaled amounts, as in AllItemDiscountCancel.
                if (posSale.details[0].posDetails?.Count > 0)
                {
                    decmlAmtqty = posSale.details[0].posDetails.Sum(p => p.diffprc);
                    posSale.details[0].real_prc = posSale.details[0].real_prc + decmlAmtqty;
                    posSale.details[0].real_amt = posSale.details[0].real_amt + (decmlAmtqty * posSale.details[0].sub_qty);

                    posSale.details[0].org_prc = posSale.details[0].org_prc + decmlAmtqty;
                    posSale.details[0].org_amt = posSale.details[0].org_amt + (decmlAmtqty * posSale.details[0].sub_qty);
                }
                cmd = Manager.DetailManager.Update(posSale.details[0], false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                if (posSale.details[0].posDetails != null && posSale.details[0].posDetails.Count > 0)
                {
                    foreach (pos_detailcs dr in posSale.details[0].posDetails)
                    {
                        cmd = Manager.DetailcsManager.Update(dr);
                        if (cmd != null)
                            SQLStringList.Add(cmd);
                    }

                }

                if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                {
                    foreach (pos_detailtaste dt in posSale.posTastes)
                    {
                        if (dt.Discount)
                        {
                            cmd = Manager.DetailtasteManager.Update(dt);
                            if (cmd != null)
                                SQLStringList.Add(cmd);
                        }
                    }
                }

                // The master is written as loaded; its discount field is not cleared for a
                // single-line cancel.
                cmd = Manager.MasterManager.Update(posSale.master, false, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);
                cmd = Manager.DeskRoomStatusManager.Update(posSale.saleDesk, false);
                if (cmd != null)
                    SQLStringList.Add(cmd);

                if (DBHelperMySQL.NewExecuteSqlTran(SQLStringList))
                    result.bResult = true;
                else
                    result.errMsg = "数据库执行更新失败!";
            }
            return result;
        }

        /// <summary>
        /// Reloads line data for the sale through _GetPosdetailList, then resets discount state. In
        /// POS-trade mode the given vip_no is passed on; otherwise an empty one is passed.
        /// </summary>
        private void ItemDisCancel(PosSaleParam posSale, bool Find, bool ISPosTrade, string Vip_no)
        {
            //还原数据
            if (ISPosTrade)
                StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, Vip_no, null);
            else
                StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, "", null);
            // Find resets tastes, sub-item ranges and add_amt for every line in posSale.details.
            // Both callers pass true.
            if (Find)
            {
                if (IsTasteName == "1" && posSale.posTastes != null && posSale.posTastes.Count > 0)
                {
                    foreach (pos_detailtaste pt in posSale.posTastes)
                    {
                        // Each taste's add_range goes back to org_range and is flagged with
                        // Discount so the update loops write it.
                        pt.add_range = Utils.ToDecimal(pt.org_range);
                        pt.Discount = true;
                    }
                }
                foreach (pos_detail dd in posSale.details)
                {
                    if (dd.posDetails != null && dd.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs dr in dd.posDetails)
                        {
                            // Sub-item ranges go back to their unscaled org_range before add_amt
                            // is recomputed.
                            dr.add_range = Utils.ToDecimal(dr.org_range);
                        }
                    }
                    // add_amt is rebuilt from the reset ranges, with the same combo and plain-line
                    // rules as ItemDis.
                    decimal addMoney = 0;
                    if (dd.is_itemcs != "0")//检查套搭子
                    {
                        foreach (pos_detailcs dr in dd.posDetails)
                        {
                            addMoney += dr.Countadd_range(dd.Actual_Qty());
                            addMoney += dr.GetTasteAddRange(posSale.posTastes, dd.Actual_Qty());
                        }
                    }
                    else
                    {
                        addMoney += dd.GetTasteAddRange(posSale.posTastes, 0);
                    }
                    dd.add_amt = addMoney;
                    // Clearing discount and spec_type removes the "31" mark, so the line is no
                    // longer treated as discounted.
                    dd.discount = 0;
                    dd.spec_type = "";
                }
            }
            else
            {
                // Without Find, only the first line's discount is cleared.
                posSale.details[0].discount = 0;

            }
        }
        /// <summary>
        /// 折扣券
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult FreeAmt(DiscountParam condition)
        {
            // Records a free amount on the sale master, identified by sheet number.
            BizResult result = new BizResult();
            try
            {
                MySqlParameter[] countParms = { new MySqlParameter("@sheet_no", condition.sheetNo) };
                // The master row is counted first. When no row exists, the call reports success
                // without writing anything.
                int iCount = Utils.ToIntEx(DBHelperMySQL.GetSingle("select Count(1) from pos_master where  sheet_no=@sheet_no", countParms));
                if (iCount > 0)
                {
                    MySqlParameter[] updateParms = { new MySqlParameter("@free_amt", condition.FreeAmt), new MySqlParameter("@sheet_no", condition.sheetNo) };
                    // free_amt is updated, and sign_time is set to the current value of
                    // JsonHelp.GetTimeStamp. The update must affect at least one row to count as
                    // success.
                    if (DBHelperMySQL.ExecuteSql("update pos_master set free_amt=@free_amt,sign_time='" + JsonHelp.GetTimeStamp() + "' where sheet_no=@sheet_no", updateParms) > 0)
                        result.bResult = true;
                    else
                        result.errMsg = "数据库执行更新失败!";
                }
                else
                {
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion

        #region 操作会员卡
        /// <summary>
        /// 操作会员卡
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult Vip_Operation(DiscountParam condition)
        {
            // Attaches a member card to the sale and reprices every line that already has a
            // discount. It uses vip_infoParam pricing when only a card number is given, and
            // ZDVipInfo pricing when VipInfo is supplied.
            BizResult result = new BizResult();
            try
            {
                // At least a card number or a VipInfo object is required.
                if (string.IsNullOrEmpty(condition.Vip_no) && condition.VipInfo == null)
                    result.errMsg = "会员卡卡号为空！";
                else
                {
                    PosSaleParam posSale = null;
                    if (condition.ISPosTrade) posSale = condition.PosSale;
                    else posSale = dalpossale.GetSale(condition.softid, condition.sheetNo);
                    if (posSale != null && posSale.master != null)
                    {
                        if (GetModels(condition.softid, condition.branchNo))
                        {
                            posSale.saleDesk = new pos_saledesk();
                            posSale.saleDesk.sheet_no = posSale.master.sheet_no;
                            if (posSale.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                                posSale.saleDesk.desk_status = posSale.deskStatus.desk_status;
                            else
                                posSale.saleDesk.desk_status = "FC";
                            posSale.saleDesk.softid = posSale.master.softid;
                            posSale.saleDesk.sign_time = posSale.deskStatus != null ? posSale.deskStatus.sign_time : posSale.saleDesk.sign_time;
                            posSale.saleDesk.dr_no = posSale.master.dr_no;

                            posSale.softid = posSale.master.softid;
                            posSale.BranchNo = posSale.master.branch_jg;
                            // Line data is reloaded for the new member before the existing
                            // discounts are applied again.
                            if (posSale.details != null && posSale.details.Count > 0)
                            {
                                StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, condition.Vip_no, condition.VipInfo);
                                // With no VipInfo, the card number is looked up and lines are
                                // repriced through ItemDis.
                                if (condition.VipInfo == null)
                                {
                                    vip_infoParam vip = null;
                                    vip = StaticDelegate._SelectVip(posSale.master.softid, condition.Vip_no, condition.branchNo);
                                    for (int i = 0; i < posSale.details.Count; i++)
                                    {
                                        if (posSale.details[i].zk_flag != "1") continue;
                                        if (posSale.details[i].sub_qty <= 0 || posSale.details[i].give_flag == 1) continue;
                                        // Here spec_type "10" lines are always skipped, with no
                                        // ISCurrentPrice check.
                                        if (posSale.details[i].spec_type == "10") continue;
                                        if (posSale.details[i].spec_type == "40") continue;//积分兑换
                                        // Only lines that already carry a discount are repriced,
                                        // and each keeps its own factor.
                                        if (posSale.details[i].discount <= 0) continue;
                                        decimal discount = posSale.details[i].discount;
                                        // The discount is cleared before repricing so ItemDis does
                                        // not divide the reloaded real_prc by the old factor. If
                                        // ItemDis refuses the price, the line is left with
                                        // discount 0.
                                        posSale.details[i].discount = 0;
                                        pos_detail detail = ItemDis(posSale.details[i], discount, vip, posSale.posTastes, posSale.master.branch_jg, true, posSale.deskStatus);
                                        if (detail != null)
                                            posSale.details[i] = detail;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < posSale.details.Count; i++)
                                    {
                                        if (posSale.details[i].zk_flag != "1") continue;
                                        if (posSale.details[i].sub_qty <= 0 || posSale.details[i].give_flag == 1) continue;
                                        if (posSale.details[i].spec_type == "10") continue;
                                        if (posSale.details[i].spec_type == "40") continue;//积分兑换
                                        if (posSale.details[i].discount <= 0) continue;
                                        decimal discount = posSale.details[i].discount;
                                        posSale.details[i].discount = 0;
                                        // With a VipInfo object, the same repricing goes through
                                        // ItemZDDis.
                                        pos_detail detail = ItemZDDis(posSale.details[i], discount, condition.VipInfo, posSale.posTastes, posSale.master.branch_jg, true, posSale.deskStatus);
                                        if (detail != null)
                                            posSale.details[i] = detail;
                                    }
                                }
                            }
                            // In POS-trade mode the repriced sale is returned as JSON without
                            // saving.
                            if (condition.ISPosTrade)
                            {
                                result.bResult = true;
                                result.oResult = JsonHelp.ToString(posSale);
                            }
                            else
                            {
                                // The card number is stored on the master before UpdateDisPrc
                                // saves the repriced sale.
                                posSale.master.vip_no = condition.Vip_no;
                                // A false result from UpdateDisPrc is reported as the desk data
                                // having changed. The request parameters are logged as JSON.
                                if (dalpossale.UpdateDisPrc(posSale))
                                    result.bResult = true;
                                else
                                {
                                    result.errMsg = "操作桌台数据已经发生变化，请重新刷会员卡!";
                                    MILELOR.Utility.Log.WriteLog(typeof(DalDiscount), "Vip_Operation:操作桌台数据已经发生变化，请重新刷会员卡!参数：" + MILELOR.Utility.JsonHelp.ToString(condition));
                                }
                            }
                        }
                        else
                            result.errMsg = "前台参数数据获取失败!";
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 取消会员卡
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult Vip_Cancel(DiscountParam condition)
        {
            // Removes the member card, reloads lines without a member and reprices lines that
            // already carry a discount, without member pricing.
            BizResult result = new BizResult();
            try
            {
                PosSaleParam posSale = null;
                if (condition.ISPosTrade) posSale = condition.PosSale;
                else posSale = dalpossale.GetSale(condition.softid, condition.sheetNo);
                if (posSale != null && posSale.master != null)
                {
                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        posSale.saleDesk = new pos_saledesk();
                        posSale.saleDesk.sheet_no = posSale.master.sheet_no;
                        if (posSale.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                            posSale.saleDesk.desk_status = posSale.deskStatus.desk_status;
                        else
                            posSale.saleDesk.desk_status = "FC";
                        posSale.saleDesk.softid = posSale.master.softid;
                        posSale.saleDesk.sign_time = posSale.deskStatus != null ? posSale.deskStatus.sign_time : posSale.saleDesk.sign_time;
                        posSale.saleDesk.dr_no = posSale.master.dr_no;

                        posSale.softid = posSale.master.softid;
                        posSale.BranchNo = posSale.master.branch_jg;
                        if (posSale.details != null && posSale.details.Count > 0)
                        {
                            // "-" is passed as the vip_no for the reload.
                            StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, "-", null);
                            for (int i = 0; i < posSale.details.Count; i++)
                            {
                                if (posSale.details[i].zk_flag != "1") continue;
                                if (posSale.details[i].sub_qty <= 0 || posSale.details[i].give_flag == 1) continue;
                                if (posSale.details[i].spec_type == "10") continue;
                                if (posSale.details[i].spec_type == "40") continue;//积分兑换
                                if (posSale.details[i].discount <= 0) continue;
                                // Unlike Vip_Operation, the discount is not cleared first, so
                                // ItemDis divides real_prc by the line's factor before applying it
                                // again. For example, reloaded 9.00 at 0.9 is treated as 10.00 and
                                // then priced again.
                                pos_detail detail = ItemDis(posSale.details[i], posSale.details[i].discount, null, posSale.posTastes, posSale.master.branch_jg, true, posSale.deskStatus);
                                if (detail != null)
                                    posSale.details[i] = detail;
                            }
                        }
                        if (condition.ISPosTrade)
                        {
                            result.bResult = true;
                            result.oResult = JsonHelp.ToString(posSale);
                        }
                        else
                        {
                            // vip_no is cleared on the master before the repriced sale is saved.
                            posSale.master.vip_no = string.Empty;
                            if (dalpossale.UpdateDisPrc(posSale))
                                result.bResult = true;
                            else
                            {
                                result.errMsg = "操作桌台数据已经发生变化，请重新取消会员卡!";
                                MILELOR.Utility.Log.WriteLog(typeof(DalDiscount), "Vip_Cancel:操作桌台数据已经发生变化，请重新取消会员卡!参数：" + MILELOR.Utility.JsonHelp.ToString(condition));
                            }
                        }
                    }
                    else
                        result.errMsg = "前台参数数据获取失败!";
                }
                else
                {
                    // A sale without a master yields this error, whether it came from the request
                    // or the database.
                    result.errMsg = "订单数据获取失败!";
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion
        //钩子参数
        DalPosSale dalpossale = new DalPosSale();
        /// <summary>
        /// Supplies ISCurrentPrice and Spec_CurrentPrice_Result for eligibility checks and
        /// promotional pricing.
        /// </summary>
        DalPromotionCalculation dalPromotion = new DalPromotionCalculation();
        /// <summary>
        /// Reads the branch settings rows in GetModels.
        /// </summary>
        DalSystem dalsystem = new DalSystem();
        List<sys_system_branchParam> models = new List<sys_system_branchParam>();
        /// <summary>
        /// Setting values filled by GetModels. IsTasteName "1" enables taste rescaling, isMoreDis
        /// gates the member branch, sys_val holds lessinPrice, sys_valPriceAmt holds the rounding
        /// mode and sys_valml holds moneyround.
        /// </summary>
        string IsTasteName = string.Empty;
        string IsCoverType = string.Empty;
        string IsServiceType = string.Empty;
        string isMoreDis = string.Empty;
        string sys_val = string.Empty;
        string sys_valPriceAmt = string.Empty;
        string sys_valml = string.Empty;
        /// <summary>
        /// Returns false when the branch has no settings rows, and the callers then stop with an
        /// error.
        /// </summary>
        public bool GetModels(int softid, string branchNo)
        {
            List<sys_system_branchParam> list = dalsystem.GetModels(softid, branchNo);
            if (list != null && list.Count > 0)
            {
                // Each key is looked up with Find and its sys_value read directly. If a key is
                // absent, Find returns null and the read throws, which the calling entry point's
                // catch turns into errMsg.
                IsTasteName = list.Find(x => x.sys_id == "IsTasteName").sys_value;
                IsCoverType = list.Find(x => x.sys_id == "IsCoverType").sys_value;
                IsServiceType = list.Find(x => x.sys_id == "IsServiceType").sys_value;
                isMoreDis = list.Find(x => x.sys_id == "IsMoreDiscount").sys_value;
                sys_val = list.Find(x => x.sys_id == "lessinPrice").sys_value;
                sys_valPriceAmt = list.Find(x => x.sys_id == "IsMoneyRudPriceAmt").sys_value;
                sys_valml = list.Find(x => x.sys_id == "moneyround").sys_value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 桌台占用费计算
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DeskCost(DiscountParam condition)
        {
            // Calculates the desk occupancy charge for a sale and returns
            // "cost|time|packing|total" with each value formatted to two decimals.
            BizResult result = new BizResult();
            try
            {
                // Without a desk-status record for the sheet, nothing is calculated and no error
                // message is set.
                bi_deskroom_statusParam deskFilter = Manager.DeskRoomStatusManager.GetDeskRoomState(condition.softid, condition.sheetNo);
                if (deskFilter != null)
                {
                    string sql = "";
                    // The bar variant also passes the sale master's real_amt and order_amt from
                    // the request, plus the discount, so condition.PosSale must be present here.
                    if (condition.IsPosBar)
                    {
                        sql = string.Format(" call wx_deskcost_bar ({0},'{1}','{2}',now(),'{3}','{4}','{5}')", deskFilter.softid, deskFilter.dr_no, deskFilter.sheet_no, condition.PosSale.master.real_amt, condition.discount, condition.PosSale.master.order_amt);
                    }
                    else
                    {
                        // The standard variant passes only softid, desk number, sheet number and
                        // the current time.
                        sql = "call wx_deskcost(" + deskFilter.softid.ToString() + ",'" + deskFilter.dr_no + "','" + deskFilter.sheet_no + "',now())";
                    }

                    DataTable dt = DBHelperMySQL.QueryTable(sql);
                    // An empty result leaves the result unset, with no error message.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        decimal otherCost = Manager.OtherCost.GetMoney(deskFilter.softid, deskFilter.sheet_no, "TI");
                        // Columns 0 to 3 of the first row are read in order as cost fee, time
                        // cost, packing cost and total.
                        decimal CostFee = Utils.ToDecimal(dt.Rows[0][0]);
                        decimal timeCost = Utils.ToDecimal(dt.Rows[0][1]);
                        decimal packingCost = Utils.ToDecimal(dt.Rows[0][2]);
                        decimal TotalCost = Utils.ToDecimal(dt.Rows[0][3]);
                        // Other costs of type "TI" for the sheet are added to the total only, not
                        // to the three component values.
                        TotalCost = TotalCost + otherCost;
                        // The set-meal cap is applied in its own try, so a failure there is logged
                        // and the uncapped total is still returned.
                        try
                        {
                            bi_deskroom_typeParam deskType = Manager.DeskRoomType.GetDeskAmt(deskFilter.softid, deskFilter.branch_jg, deskFilter.drtype_no);
                            if (deskType != null)
                            {
                                // The cap applies only when use_setMeal_flag, trimmed, equals "1".
                                // A missing flag counts as "0".
                                if ((string.IsNullOrEmpty(deskType.use_setMeal_flag) ? "0" : deskType.use_setMeal_flag.Trim()) == "1")
                                {
                                    // A total above set_meal is lowered to it. For example, 180.00
                                    // plus 20.00 in other costs gives 200.00, which a set_meal of
                                    // 150.00 caps at 150.00.
                                    if (TotalCost > deskType.set_meal.Value)
                                    {
                                        TotalCost = deskType.set_meal.Value;
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MILELOR.Utility.Log.WriteLog(this.GetType(), e);
                        }
                        result.bResult = true;
                        // For example, the result can read "30.00|120.00|10.00|150.00". The total
                        // may be smaller than the sum of the parts after the cap.
                        result.oResult = CostFee.ToString("0.00") + "|" + timeCost.ToString("0.00") + "|" + packingCost.ToString("0.00") + "|" + TotalCost.ToString("0.00");
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
    }
}
