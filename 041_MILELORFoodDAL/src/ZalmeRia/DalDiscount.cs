/*
 * Applies and removes percentage discounts and member pricing on restaurant POS sale lines, and
 * works out desk charges. Each entry point takes a sale either from the caller (trade mode) or by
 * loading it from softid and sheet number. It then refreshes branch settings through GetModels,
 * rebuilds a desk-status row and passes lines to ItemDis or ItemZDDis, which rewrite prices,
 * amounts and taste add-ons on the line objects in place. In trade mode the changed sale comes
 * back as JSON and nothing is written. Otherwise the managers' update commands are gathered into
 * one list and handed together to DbHelper.NewExecuteSqlTran. Branch settings live in instance
 * fields, so GetModels must run before any pricing call on the same instance.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// The settings fields further down are overwritten by every GetModels call, so an instance
    /// prices with whichever branch's settings it loaded last. Calls for different branches that
    /// share one instance therefore see each other's settings.
    /// </summary>
    public class DalDiscount : DiscountCommon, IDalDiscount, IDisposable
    {
        /// <summary>
        /// 单品折扣
        /// </summary>
        public BizResult DiscountOperation(DiscountParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam sale;
                #region 初始化单头单身
                // In trade mode the caller supplies the whole sale, and the result is returned as
                // JSON without touching the database. Otherwise the sale is read by softid and
                // sheet number and saved at the end of the chosen path.
                if (condition.ISPosTrade)
                {
                    sale = condition.PosSale;
                }
                else
                {
                    sale = Manager.PosSale.GetSale(condition.softid, condition.sheetNo);
                }
                // A sale without a master, or with no lines, is rejected with a message before any
                // branch setting is loaded.
                if (sale != null && sale.master != null && sale.details != null && sale.details.Count > 0)
                {
                    #endregion
                    // GetModels must succeed first. It fills IsTasteName, isMoreDis, sys_val,
                    // sys_valPriceAmt and sys_valml, which ItemDis and GetPosdecimal read while
                    // pricing; a false return stops here with a message.
                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        // A fresh desk row is built from the master each time. sign_time is taken
                        // from deskStatus when there is one.
                        sale.saleDesk = new pos_saledesk();
                        sale.saleDesk.sheet_no = sale.master.sheet_no;  
                        // Status "BB" is carried over from the current desk status. Any other
                        // status, or no desk status at all, is written as "FC" on the rebuilt desk
                        // row.
                        if (sale.deskStatus != null && sale.deskStatus.desk_status == "BB")
                        {
                            sale.saleDesk.desk_status = sale.deskStatus.desk_status;
                        }
                        else
                        {
                            sale.saleDesk.desk_status = "FC";
                        }
                        
                        sale.saleDesk.softid = sale.master.softid;
                        // When deskStatus is null, sign_time is assigned to itself, so it keeps
                        // whatever value a new pos_saledesk starts with.
                        sale.saleDesk.sign_time = sale.deskStatus != null ? sale.deskStatus.sign_time : sale.saleDesk.sign_time;
                        sale.saleDesk.dr_no = sale.master.dr_no;

                        // The sale's softid and BranchNo are aligned with the master before any
                        // line is priced or serialized.
                        sale.softid = sale.master.softid;
                        sale.BranchNo = sale.master.branch_jg;

                        // ISFind selects the whole-order discount. Otherwise only the line whose
                        // sheet_sort equals condition.sheet_sort is discounted.
                        if (condition.ISFind)
                        {
                            result = AllItemDiscount(sale.master, sale.details, sale.posTastes, condition.discount, sale.saleDesk, condition.ISPosTrade, sale);
                        }
                        else
                        {
                            // List.Find returns the first line with that sheet_sort, so if sort
                            // numbers repeat, only the first such line is touched.
                            pos_detail detail = sale.details.Find(x => x.sheet_sort == condition.sheet_sort);
                            if (detail != null)
                            {
                                // These checks match the filters in AllItemDiscount, but here each
                                // failure stops the call with a message instead of quietly
                                // skipping the line.
                                if (detail.zk_flag != "1")
                                {
                                    result.errMsg = "当前商品不能参与折扣！";
                                    return result;
                                }
                                if (detail.sub_qty <= 0 || detail.give_flag == 1)
                                {
                                    result.errMsg = "赠送 退品商品不能参与折扣！";
                                    return result;
                                }

                                // A spec_type 10 line passes only when ISCurrentPrice returns true
                                // for its item id. A spec_type 40 line never passes.
                                if (detail.spec_type == "10")
                                {
                                    if (!Manager.PromotionCalculation.ISCurrentPrice(sale.master.softid, Convert.ToInt32(detail.item_id)))
                                    {
                                        result.errMsg = "改价商品不能参与折扣！";
                                        return result;
                                    }
                                }
                                if (detail.spec_type == "40")
                                {
                                    result.errMsg = "积分兑换商品不能参与折扣！";
                                    return result;
                                }
                                // This can still report success without changing anything, because
                                // ItemDiscount treats a price refused by ItemDis as a no-op.
                                result = ItemDiscount(sale.master, detail, sale.posTastes, condition.discount, sale.saleDesk, condition.ISPosTrade, sale);
                            }
                            else
                            {
                                result.errMsg = "未找到商品数据！";
                            }
                        }
                    }
                    else
                    {
                        result.errMsg = "前台参数数据获取失败！";
                    }
                }
                else
                {
                    result.errMsg = "未获取到商品数据！";
                }
            }
            catch (Exception ex)
            {
                // Every exception, whether from a manager, a lookup or parsing a setting, becomes
                // a failed result carrying its message and is logged; nothing is rethrown.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 全单折扣
        /// </summary>
        /// <param name="master"></param>
        /// <param name="listDetail"></param>
        /// <returns></returns>
        private BizResult AllItemDiscount(pos_master master, List<pos_detail> listDetail, List<pos_detailtaste> lsitTaste, decimal discount, pos_saledesk saleDesk, bool ISPosTrade, PosSaleParam posSale)
        {
            BizResult result = new BizResult();
            // listdiscount gathers the lines ItemDis accepted. These are the same objects as in
            // listDetail, because ItemDis changes and returns the line it was given.
            List<pos_detail> listdiscount = new List<pos_detail>();
            List<CommandInfo> lists = new List<CommandInfo>();
            #region vip最优会员价
            vip_infoParam vipInfo = null;
            // The member record is looked up once for the whole order and passed to every ItemDis
            // call. Without a vip_no, each line is priced as for a non-member.
            if (!string.IsNullOrEmpty(master.vip_no))
            {
                vipInfo = StaticDelegate._SelectVip(master.softid, master.vip_no, master.branch_jg);
            }
            #endregion
            foreach (pos_detail item in listDetail)
            {
                // A line is skipped, not rejected, when it fails the eligibility tests. It needs
                // zk_flag "1", a positive quantity, no gift flag and a spec_type other than 40; a
                // spec_type 10 line also needs ISCurrentPrice to return true.
                if (item.zk_flag != "1")
                {
                    continue;
                }
                if (item.sub_qty <= 0 || item.give_flag == 1)
                {
                    continue;
                }
                if (item.spec_type == "10")
                {
                    if (!Manager.PromotionCalculation.ISCurrentPrice(master.softid, Convert.ToInt32(item.item_id)))
                    {
                        continue;
                    }
                }
                if (item.spec_type == "40")
                {
                    continue;
                }

                // A null return means the new price was below cost (when that is not allowed) or
                // above the restored price. That line is left as it was and is not included in the
                // save.
                pos_detail tempdetail = ItemDis(item, discount, vipInfo, lsitTaste, master.branch_jg, true, posSale.deskStatus);

                if (tempdetail != null)
                {
                    listdiscount.Add(tempdetail);
                }
            }
            // In trade mode the accepted lines were already changed inside posSale, so serializing
            // posSale returns the discounted order, with master.discount recording the rate.
            if (ISPosTrade)
            {
                master.discount = discount;
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
                return result;
            }
            else
            {
                // Commands are collected in a fixed order: each accepted line followed by its
                // combo children, then every taste flagged Discount, then the master, then the
                // desk row. Null commands are dropped.
                CommandInfo dr = null;
                foreach (pos_detail dt in listdiscount)
                {
                    dr = Manager.DetailManager.Update(dt, false);

                    if (dr != null)
                    {
                        lists.Add(dr);
                    }
                    if (dt.posDetails != null && dt.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs p in dt.posDetails)
                        {
                            dr = Manager.DetailcsManager.Update(p);
                            if (dr != null)
                            {
                                lists.Add(dr);
                            }
                        }
                    }
                }
                // Only tastes whose Discount flag is set are written. ItemDis sets that flag on
                // every taste it rescales.
                if (lsitTaste != null && lsitTaste.Count > 0)
                {
                    foreach (pos_detailtaste item in lsitTaste)
                    {
                        if (!item.Discount)
                        {
                            continue;
                        }
                        dr = Manager.DetailtasteManager.Update(item);
                        if (dr != null)
                        {
                            lists.Add(dr);
                        }
                    }
                }
                // The whole-order rate is stored on the master only in this method and its
                // trade-mode branch; the single-line path leaves it unchanged.
                master.discount = discount;
                dr = Manager.MasterManager.Update(master, false, false);
                if (dr != null)
                {
                    lists.Add(dr);
                }
                dr = Manager.DeskRoomStatusManager.Update(saleDesk, false);
                if (dr != null)
                {
                    lists.Add(dr);
                }
                DbHelper Dce = new DbHelper(master.softid);
                // All collected commands go to NewExecuteSqlTran in one call. A false return
                // yields the failure message, and bResult stays unset.
                if (Dce.NewExecuteSqlTran(lists))
                {
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "数据库执行更新失败!";
                }
            }
            return result;
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <returns></returns>
        private BizResult ItemDiscount(pos_master master, pos_detail detail, List<pos_detailtaste> lsitTaste, decimal discount,pos_saledesk saleDesk, bool ISPosTrade, PosSaleParam posSale)
        {
            // Single-line counterpart of AllItemDiscount. It uses the same member lookup, the same
            // ItemDis call and the same save order, but covers one line and its children, and
            // master.discount is not set.
            BizResult result = new BizResult();
            List<CommandInfo> lists = new List<CommandInfo>();

            #region vip最优会员价
            vip_infoParam vipInfo = null;
            if (!string.IsNullOrEmpty(master.vip_no))
            {
              vipInfo = StaticDelegate._SelectVip(master.softid, master.vip_no, master.branch_jg);
            }
            #endregion
            pos_detail tempdetail = ItemDis(detail, discount, vipInfo, lsitTaste, master.branch_jg, true, posSale.deskStatus);
            // When ItemDis refuses the price, the call still reports success, and nothing is saved
            // or serialized. The caller then gets bResult true with no oResult.
            if (tempdetail == null)
            {
                result.bResult = true;
                return result;
            }
            if (ISPosTrade)
            {
                // The line inside posSale was changed in place by ItemDis, so serializing the
                // whole sale carries the new price.
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
            }
            else
            {
                CommandInfo dr = null;
                dr = Manager.DetailManager.Update(tempdetail, false);

                if (dr != null)
                {
                    lists.Add(dr);
                }
                if (tempdetail.posDetails != null && tempdetail.posDetails.Count > 0)
                {
                    foreach (pos_detailcs p in tempdetail.posDetails)
                    {
                        dr = Manager.DetailcsManager.Update(p);
                        if (dr != null)
                        {
                            lists.Add(dr);
                        }
                    }
                }

                // Every taste of the order with the Discount flag is written here, not only the
                // tastes of this line.
                if (lsitTaste != null && lsitTaste.Count > 0)
                {
                    foreach (pos_detailtaste item in lsitTaste)
                    {
                        if (!item.Discount)
                        {
                            continue;
                        }
                        dr = Manager.DetailtasteManager.Update(item);
                        if (dr != null)
                        {
                            lists.Add(dr);
                        }
                    }
                }
                dr = Manager.MasterManager.Update(master, false, false);
                if (dr != null)
                {
                    lists.Add(dr);
                }
                // The desk row built in DiscountOperation is saved together with the master in the
                // same command list.
                dr = Manager.DeskRoomStatusManager.Update(saleDesk, false);
                if (dr != null)
                {
                    lists.Add(dr);
                }
                DbHelper Dce = new DbHelper(master.softid);
                if (Dce.NewExecuteSqlTran(lists))
                {
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "数据库执行更新失败!";
                }
            }
            return result;
        }

        /// <summary>
        /// 修改会员的VIP类型转换为CTx的会员类型
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        private string ZDVipTypeToCTX(string vipType)
        {
            return "000";
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="detailInfo">当前行</param>
        /// <param name="discount">折扣比率</param>
        /// <param name="vip">会员</param>
        /// <returns></returns>
        public pos_detail ItemZDDis(pos_detail detailInfo, decimal discount, ZDVipInfo vip, List<pos_detailtaste> lsitTaste, string branch_jg, bool Find, bi_deskroom_statusParam deskStatus)
        {
            // Variant of ItemDis for a ZDVipInfo member. The member type comes from ZDVipTypeToCTX
            // instead of sale_way, and the line-price branch needs only a member and isMoreDis
            // "0". The member is also passed as the fourth argument of _GetVipIntegral rather than
            // the third. The passed line is changed in place and returned, or null is returned
            // when the price is refused.
            pos_detail detail = detailInfo;

            decimal tempDetailReal = 0;
            string vipType = string.Empty;
            string drFlag = string.Empty;
            decimal PriceAmt = 0;
            #region
            //会员类型
            if (vip != null)
            {
                vipType = ZDVipTypeToCTX(vip.card_type);
            }
            // The desk type's dr_flag is fetched only when a desk status is given. It tells
            // Spec_CurrentPrice_Result whether the desk charge is part of the price, and stays
            // empty when any step of the lookup finds nothing.
            if (deskStatus != null)
            {
                string typeNo = Manager.DeskRoom.GetDrtypeNoInfo(deskStatus.softid, deskStatus.dr_no);
                if (!string.IsNullOrWhiteSpace(typeNo))
                {
                    bi_deskroom_typeParam typeInfo = Manager.DeskRoomType.GetDeskAmt(deskStatus.softid, deskStatus.branch_jg, typeNo);
                    if (typeInfo != null)
                    {
                        //不载入价格中 1 不参与    标示：价格中是否包含桌位费（0：包含 1不包含）
                        drFlag = typeInfo.dr_flag;
                    }
                }
            }
            //物价最优
            PriceAmt = Manager.PromotionCalculation.Spec_CurrentPrice_Result(detail.softid, Convert.ToInt32(detail.item_id), detail.item_size, vipType, drFlag);
            #endregion
            #region 记录原价（老系统原价没有没+桌位费）
            // A positive discount means the line was discounted before, so real_prc is divided
            // back to its undiscounted price before the new rate is applied. For example, 8.00 at
            // 0.8 becomes 10.00. A discount of 0 leaves real_prc as it is.
            if (detail.discount > 0)
            {
                detail.real_prc = detail.real_prc / detail.discount;
            }
            #endregion
            #region 计算折扣价
            // With a member and isMoreDis "0", the new price is the restored line price times the
            // rate. Otherwise the best price from PromotionCalculation is used when it is zero or
            // more; a negative result falls back to org_prc, or to real_prc when org_prc is 0.
            if (vip != null && this.isMoreDis == "0")
            {
                tempDetailReal = Utils.ToDecimal(detail.real_prc) * discount;
            }
            else
            {
                if (PriceAmt >= 0)
                {
                    tempDetailReal = Utils.ToDecimal(PriceAmt) * discount;
                }
                else
                {
                    if (detail.org_prc.Value == 0)
                    {
                        tempDetailReal = Utils.ToDecimal(detail.real_prc) * discount;
                    }
                    else
                    {
                        tempDetailReal = Utils.ToDecimal(detail.org_prc) * discount;
                    }
                }
            }

            // A price under cost_prc is refused unless sys_val holds a value other than empty or
            // "0".
            if (tempDetailReal < Utils.ToDecimal(detail.cost_prc))
            {
                if (string.IsNullOrEmpty(sys_val) || sys_val == "0")
                {
                    return null;
                }
            }
            ///折后比折前高
            if (tempDetailReal > detailInfo.real_prc)
            {
                // detail and detailInfo are the same object, so this compares against the price
                // restored above. A rate that would raise the price, such as one above 1, is
                // refused here.
                return null;
            }

            #endregion
            //计算加减项

            //将折扣比例折算到加项和减项
            if (Find)
            {
                // Every call in this class passes Find true. Each combo child's add_range is
                // rescaled from its org_range and rounded to two places; for example, org_range
                // 3.00 at 0.85 gives 2.55.
                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    foreach (pos_detailcs item in detail.posDetails)
                    {
                        item.add_range = Utils.ToDecimal((Utils.ToDecimal(item.org_range) * discount).ToString("0.00"));
                        // When IsTasteName is "1", the tastes attached to this child are rescaled
                        // the same way and flagged Discount so the save loops write them. A taste
                        // belongs to the child when its sheet_sort equals the child's child_sort.
                        if (IsTasteName == "1")
                        {
                            if (lsitTaste != null && lsitTaste.Count > 0)
                            {
                                List<pos_detailtaste> tastInfos = lsitTaste.FindAll(x => x.sheet_sort == item.child_sort);
                                if (tastInfos != null && tastInfos.Count > 0)
                                {
                                    foreach (pos_detailtaste tastInfo in tastInfos)
                                    {
                                        tastInfo.add_range = Utils.ToDecimal((tastInfo.org_range * discount).ToString("0.00"));
                                        tastInfo.Discount = true;//做折扣过
                                    }
                                }
                            }
                        }
                    }
                }
                // The line's own tastes, matched on the line's sheet_sort, get the same rescaling
                // and flag.
                if (IsTasteName == "1")
                {
                    if (lsitTaste != null && lsitTaste.Count > 0)
                    {
                        //添加非组合项口味明细
                        List<pos_detailtaste> tastInfos = lsitTaste.FindAll(x => x.sheet_sort == detail.sheet_sort);

                        if (tastInfos != null && tastInfos.Count > 0)
                        {
                            foreach (pos_detailtaste tastInfo in tastInfos)
                            {
                                tastInfo.add_range = Utils.ToDecimal((tastInfo.org_range * discount).ToString("0.00"));
                                tastInfo.Discount = true;//做折扣过
                            }
                        }
                    }
                }
            }
            // add_amt is rebuilt from the rescaled ranges. A combo line (is_itemcs not "0") sums
            // each child's add range and its tastes for Actual_Qty; a plain line uses its own
            // taste total.
            if (Find)
            {
                decimal dd = 0;
                if (detail.is_itemcs != "0")
                {
                    foreach (pos_detailcs item in detail.posDetails)
                    {
                        dd += item.Countadd_range(detail.Actual_Qty(), null);
                        dd += item.GetTasteAddRange(lsitTaste, detail.Actual_Qty(), null);
                    }
                }
                else
                {
                    dd += detail.GetTasteAddRange(lsitTaste);
                }
                detail.add_amt = dd;
            }
            decimal real_prc_ml = 0;
            //存在加项小数位，特殊处理
            detail.real_prc = Utils.ToDecimal(tempDetailReal.ToString("0.00"));
            // Setting "1" rounds the unit price with GetPosdecimal and keeps the rounded-off part
            // times the quantity in ml_amt. For example, price 9.36, quantity 2 and a rounding
            // result of 9.00 give ml_amt 0.72 and real_amt 18.00. real_prc then holds the
            // unrounded price.
            if (sys_valPriceAmt == "1")
            {
                real_prc_ml = GetPosdecimal(tempDetailReal);
                detail.ml_amt = ((tempDetailReal - real_prc_ml) * detail.sub_qty);
                detail.real_prc = tempDetailReal;
                detail.real_amt = (real_prc_ml * detail.sub_qty);
            }
            else if (sys_valPriceAmt == "2")
            {
                // Setting "2" rounds the line total once instead of the unit price. ml_amt keeps
                // the gap between the exact total and the rounded one, and real_prc again holds
                // the unrounded price.
                real_prc_ml = GetPosdecimal(tempDetailReal * Utils.ToDecimal(detail.sub_qty));
                detail.ml_amt = ((tempDetailReal * detail.sub_qty) - real_prc_ml);
                detail.real_amt = real_prc_ml;
                detail.real_prc = tempDetailReal;
            }
            else
            {
                // Any other setting keeps the two-decimal price set just above and multiplies it
                // by sub_qty.
                detail.real_amt = detail.real_prc * detail.sub_qty;
            }
            // spec_type 31 marks the line as discounted. DiscountCancel cancels only lines that
            // carry it.
            detail.spec_type = "31";//特价商品
            detail.discount = discount;
            //是否存在会员价
            if (vip != null)
            {
                // Member points are recalculated from the new real_amt, item id and size.
                decimal vipInte = StaticDelegate._GetVipIntegral(detail.softid, branch_jg, null, vip, Utils.ToDecimal(detail.real_amt), Utils.ToIntEx(detail.item_id), detail.item_size);
                detail.vip_integral = vipInte;
            }
            return detail;
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="detailInfo">当前行</param>
        /// <param name="discount">折扣比率</param>
        /// <param name="vip">会员</param>
        /// <returns></returns>
        public pos_detail ItemDis(pos_detail detailInfo, decimal discount, vip_infoParam vip, List<pos_detailtaste> lsitTaste,string branch_jg, bool Find, bi_deskroom_statusParam deskStatus)
        {
            // Reprices one line at the given rate, changing the passed line in place and returning
            // it. When the new price is refused, it puts real_prc back and returns null. Because
            // every call here passes Find true, combo add-ons and tastes are then scaled by the
            // same rate and add_amt is rebuilt. Finally the rounding chosen by sys_valPriceAmt
            // fills real_prc, real_amt and ml_amt.
            pos_detail detail = detailInfo;

            decimal tempDetailReal = 0;
            string vipType = string.Empty;
            string drFlag = string.Empty;
            decimal PriceAmt = 0;
            #region
            //会员类型
            if (vip!=null)
            {
                // The member's sale_way serves as the member type for the best-price lookup, and
                // it is also compared with "00" when the base price is chosen.
                vipType = vip.sale_way;
            }
            // dr_flag comes from the desk's type when a desk status is given. It stays empty when
            // the type number or type record is missing, and that empty value is what the
            // best-price lookup then receives.
            if (deskStatus != null)
            {
                string typeNo = Manager.DeskRoom.GetDrtypeNoInfo(deskStatus.softid, deskStatus.dr_no);
                if (!string.IsNullOrWhiteSpace(typeNo))
                {
                    bi_deskroom_typeParam typeInfo = Manager.DeskRoomType.GetDeskAmt(deskStatus.softid, deskStatus.branch_jg, typeNo);
                    if (typeInfo != null)
                    {
                        //不载入价格中 1 不参与    标示：价格中是否包含桌位费（0：包含 1不包含）
                        drFlag = typeInfo.dr_flag;
                    }
                }
            }
            //物价最优
            PriceAmt = Manager.PromotionCalculation.Spec_CurrentPrice_Result(detail.softid, Convert.ToInt32(detail.item_id), detail.item_size, vipType, drFlag);
            #endregion
            #region 记录原价（老系统原价没有没+桌位费）
            // The price before the divide-back step is kept so that both rejection paths can
            // restore the line exactly as it came in.
            var oldRealPrc = detail.real_prc;
            // A positive discount is divided out first. For example, a line at 8.00 with discount
            // 0.8 is restored to 10.00, and a new rate of 0.9 on the line-price branch gives 9.00.
            if (detail.discount > 0)
            {
                detail.real_prc = detail.real_prc/detail.discount;
            }
            #endregion
            #region 计算折扣价
            // The line's own restored price is used only for a member whose sale_way is "00" while
            // isMoreDis is "0". Every other case goes to the best-price rule.
            if (vip != null && this.isMoreDis == "0" && vip.sale_way == "00")
            {
                tempDetailReal = Utils.ToDecimal(detail.real_prc) * discount;
            }
            else
            {
                // A best price of zero counts as valid, so the line is priced at 0 unless the cost
                // check refuses it. Only a negative value falls through to org_prc, or to real_prc
                // when org_prc is 0.
                if (PriceAmt >= 0)
                {
                    tempDetailReal = Utils.ToDecimal(PriceAmt) * discount;
                }
                else
                {
                    if (detail.org_prc.Value == 0)
                    {
                        tempDetailReal = Utils.ToDecimal(detail.real_prc) * discount;
                    }
                    else
                    {
                        tempDetailReal = Utils.ToDecimal(detail.org_prc) * discount;
                    }
                }
            }

            // Below-cost prices are refused unless sys_val is set to something other than empty or
            // "0". For example, cost 6.00 against a new price of 5.40 returns null with real_prc
            // restored.
            if (tempDetailReal < Utils.ToDecimal(detail.cost_prc))
            {
                if (string.IsNullOrEmpty(sys_val) || sys_val == "0")
                {
                    detail.real_prc = oldRealPrc;
                    return null;
                }
            }
            ///折后比折前高
            if (tempDetailReal > detailInfo.real_prc)
            {
                // detail and detailInfo are the same object, so the comparison uses the restored
                // price. A new price above it is refused, and the line is reset to its incoming
                // price.
                detail.real_prc = oldRealPrc;
                return null;
            }

            #endregion
            //计算加减项

            //将折扣比例折算到加项和减项
            if (Find)
            {
                // Combo children are rescaled from org_range and rounded to two places. org_range
                // stays untouched, so repeated discounts never compound.
                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    foreach (pos_detailcs item in detail.posDetails)
                    {
                        item.add_range = Utils.ToDecimal((Utils.ToDecimal(item.org_range) * discount).ToString("0.00"));
                        // With IsTasteName "1", the tastes attached to each child (taste
                        // sheet_sort equal to child_sort) are rescaled and flagged Discount for
                        // the save loops.
                        if (IsTasteName == "1")
                        {
                            if (lsitTaste != null && lsitTaste.Count > 0)
                            {
                                List<pos_detailtaste> tastInfos = lsitTaste.FindAll(x => x.sheet_sort == item.child_sort);
                                if (tastInfos != null && tastInfos.Count > 0)
                                {
                                    foreach (pos_detailtaste tastInfo in tastInfos)
                                    {
                                        tastInfo.add_range = Utils.ToDecimal((tastInfo.org_range * discount).ToString("0.00"));
                                        tastInfo.Discount = true;//做折扣过
                                    }
                                }
                            }
                        }
                    }
                }
                // The line's own tastes, matched on its sheet_sort, are handled the same way.
                if (IsTasteName == "1")
                {
                    if (lsitTaste != null && lsitTaste.Count > 0)
                    {
                        //添加非组合项口味明细
                        List<pos_detailtaste> tastInfos = lsitTaste.FindAll(x => x.sheet_sort == detail.sheet_sort);

                        if (tastInfos != null && tastInfos.Count > 0)
                        {
                            foreach (pos_detailtaste tastInfo in tastInfos)
                            {
                                tastInfo.add_range = Utils.ToDecimal((tastInfo.org_range * discount).ToString("0.00"));
                                tastInfo.Discount = true;//做折扣过
                            }
                        }
                    }
                }
            }
            // add_amt is rebuilt from the new ranges. A combo line sums its children's add ranges
            // plus their tastes for Actual_Qty; a plain line takes its own taste total.
            if (Find)
            {
                decimal dd = 0;
                if (detail.is_itemcs != "0")
                {
                    foreach (pos_detailcs item in detail.posDetails)
                    {
                        dd += item.Countadd_range(detail.Actual_Qty(), null);
                        dd += item.GetTasteAddRange(lsitTaste, detail.Actual_Qty(), null);
                    }
                }
                else
                {
                    dd += detail.GetTasteAddRange(lsitTaste);
                }
                detail.add_amt = dd;
            }
            decimal real_prc_ml = 0;
            //存在加项小数位，特殊处理
            detail.real_prc = Utils.ToDecimal(tempDetailReal.ToString("0.00"));
            // Per-unit rounding. With price 9.36, quantity 2 and GetPosdecimal returning 9.00,
            // ml_amt is 0.72 and real_amt 18.00, while real_prc holds 9.36 unrounded.
            if (sys_valPriceAmt == "1")
            {
                real_prc_ml = GetPosdecimal(tempDetailReal);
                detail.ml_amt = ((tempDetailReal - real_prc_ml) * detail.sub_qty);
                detail.real_prc = tempDetailReal;
                detail.real_amt = (real_prc_ml * detail.sub_qty);
            }
            else if (sys_valPriceAmt == "2")
            {
                // Whole-line rounding. For example, price 3.333 with quantity 3 gives an exact
                // total of 9.999, which is rounded once; ml_amt keeps the difference.
                real_prc_ml = GetPosdecimal(tempDetailReal * Utils.ToDecimal(detail.sub_qty));
                detail.ml_amt = ((tempDetailReal * detail.sub_qty) - real_prc_ml);
                detail.real_amt = real_prc_ml;
                detail.real_prc = tempDetailReal;
            }
            else
            {
                // Without a rounding mode, the two-decimal price is used, e.g. 9.36 × 2 = 18.72.
                detail.real_amt = detail.real_prc * detail.sub_qty;
            }
            detail.spec_type = "31";//特价商品
            detail.discount = discount;
            //是否存在会员价
            if (vip != null)
            {
                // Points are recalculated from the new real_amt, with the vip_infoParam member
                // passed as the third argument of _GetVipIntegral.
                decimal vipInte = StaticDelegate._GetVipIntegral(detail.softid, branch_jg, vip,null, Utils.ToDecimal(detail.real_amt), Utils.ToIntEx(detail.item_id), detail.item_size);
                detail.vip_integral = vipInte;
            }
            return detail;
        }
        /// <summary>
        /// 根据金额进行四舍五入
        /// </summary>
        /// <param name="dVal"></param>
        /// <returns></returns>
        public decimal GetPosdecimal(decimal dVal)
        {
            // Rounds to the precision held in sys_valml, the moneyround setting loaded by
            // GetModels, and uses 0 when that setting is empty. The rounding rule itself is
            // Utils.GetWeCharRound's.
            int dround = 0;
            if (!string.IsNullOrEmpty(sys_valml))
            {
                dround = int.Parse(sys_valml);
            }
            decimal? tt = Utils.GetWeCharRound(dVal, null, dround);
            return tt.Value;
        }

        #region 折扣取消
        /// <summary>
        /// 折扣取消
        /// </summary>
        public BizResult DiscountCancel(DiscountParam condition)
        {
            // Loads the sale and builds the desk row exactly as DiscountOperation does. It then
            // cancels either every discounted line or the single line named by sheet_sort.
            BizResult result = new BizResult();
            try
            {

                PosSaleParam sale;
                #region 初始化单头单身
                if (condition.ISPosTrade)
                {
                    sale = condition.PosSale;
                }
                else
                {
                    sale = Manager.PosSale.GetSale(condition.softid, condition.sheetNo);
                }
                if (sale != null && sale.master != null && sale.details != null && sale.details.Count > 0)
                {
                    #endregion

                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        sale.saleDesk = new pos_saledesk();
                        sale.saleDesk.sheet_no = sale.master.sheet_no;
                        if (sale.deskStatus != null && sale.deskStatus.desk_status == "BB")
                        {
                            sale.saleDesk.desk_status = sale.deskStatus.desk_status;
                        }
                        else
                        {
                            sale.saleDesk.desk_status = "FC";
                        }

                        sale.saleDesk.softid = sale.master.softid;
                        sale.saleDesk.sign_time = sale.deskStatus != null ? sale.deskStatus.sign_time : sale.saleDesk.sign_time;
                        sale.saleDesk.dr_no = sale.master.dr_no;
                        sale.softid = sale.master.softid;
                        sale.BranchNo = sale.master.branch_jg;
                        if (condition.ISFind)
                        {
                            // Whole-order cancel returns directly. The single-line branch also
                            // returns on success; only the error branches fall through to the
                            // final return.
                            result = AllItemDiscountCancel(sale, condition.ISPosTrade);
                            return result;
                        }
                        else
                        {
                            pos_detail detail = sale.details.Find(x => x.sheet_sort == condition.sheet_sort);
                            if (detail != null)
                            {
                                // Only lines marked 31 by ItemDis count as discounted. Any other
                                // line gets an error message.
                                if (detail.spec_type == "31")
                                {
                                    // The working copy holds just this line, so ItemDisCancel
                                    // resets only it. The original sale is passed along so that
                                    // the trade-mode result can be rebuilt from the full order.
                                    PosSaleParam posSale = Utils.CopyValue<PosSaleParam, PosSaleParam>(sale);
                                    posSale.details = new List<pos_detail>();
                                    posSale.details.Add(detail);
                                    result = ItemDiscountCancel(posSale, sale,condition.ISPosTrade);
                                    return result;
                                }
                                else
                                {
                                    result.errMsg = "商品未参与折扣！";
                                }
                            }
                            else
                            {
                                result.errMsg = "未找到商品数据！";
                            }
                        }
                    }
                    else
                    {
                        result.errMsg = "前台参数数据获取失败！";
                    }
                }
                else
                {
                    result.errMsg = "未获取到商品数据！";
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 全单折扣取消
        /// </summary>
        /// <param name="posSale"></param>
        /// <returns></returns>
        private BizResult AllItemDiscountCancel(PosSaleParam posSale, bool ISPosTrade)
        {
            BizResult result = new BizResult();
            List<pos_detail> listdiscount = new List<pos_detail>();//折扣商品列表
            // saveAll keeps the full line list, because posSale.details is narrowed to the
            // discounted lines below.
            List<pos_detail> saveAll = posSale.details;
            ///折扣列表
            List<CommandInfo> lists = new List<CommandInfo>();
            foreach (pos_detail item in posSale.details)
            {
                // Lines are chosen by spec_type 31 alone.
                if (item.spec_type == "31")
                {
                    listdiscount.Add(item);
                }
            }
            posSale.details = listdiscount;
            // With details narrowed, ItemDisCancel resets add-ons, rate and spec_type only on the
            // discounted lines.
            ItemDisCancel(posSale, true, ISPosTrade, posSale.master.vip_no);
            if (ISPosTrade)
            {
                // In trade mode the master rate is cleared and the full line list is put back
                // before serializing. The combo price adjustment below runs only on the saving
                // path.
                posSale.master.discount = 0;
                posSale.details = saveAll;
                result.bResult = true;
                result.oResult = JsonHelp.ToString(posSale);
                return result;

            }
            CommandInfo dr = null;
            #region 商品折扣数据取消
            foreach (pos_detail item in listdiscount)
            {
                ///组合项原价扣减差值
                decimal dpip_amt = 0;
                // The children's diffprc values are added back to the line's original and real
                // figures. For example, diffprc 1 and 2 with sub_qty 3 give dpip_amt 3, so org_prc
                // and real_prc rise by 3 and org_amt and real_amt by 9.
                if (item.posDetails?.Count > 0)
                {
                    dpip_amt = item.posDetails.Sum(p => p.diffprc);
                    item.org_amt += dpip_amt * item.sub_qty;
                    item.org_prc += dpip_amt;
                    ///取消折扣只扣原价
                    item.real_prc += dpip_amt;
                    item.real_amt += (dpip_amt * item.sub_qty);
                }
                #region
                dr = Manager.DetailManager.Update(item, false);
                if (dr != null)
                {
                    lists.Add(dr);
                }
                if (item.posDetails != null && item.posDetails.Count > 0)
                {
                    foreach (pos_detailcs p in item.posDetails)
                    {
                        dr = Manager.DetailcsManager.Update(p);
                        if (dr != null)
                        {
                            lists.Add(dr);
                        }
                    }
                }
                #endregion
            }

            #endregion
            #region 口味折扣

            // Taste rows flagged Discount are written back with the add_range ItemDisCancel
            // restored; it sets the flag when IsTasteName is "1".
            if (posSale.posTastes != null && posSale.posTastes.Count > 0)
            {
                foreach (pos_detailtaste item in posSale.posTastes)
                {
                    if (!item.Discount)
                    {
                        continue;
                    }
                    dr = Manager.DetailtasteManager.Update(item);
                    if (dr != null)
                    {
                        lists.Add(dr);
                    }
                }
            }
            #endregion
            // The master rate is cleared and saved together with the desk row in the same command
            // list.
            posSale.master.discount = 0;
            dr = Manager.MasterManager.Update(posSale.master, false, false);
            if (dr != null)
            {
                lists.Add(dr);
            }
            dr = Manager.DeskRoomStatusManager.Update(posSale.saleDesk, false);
            if (dr != null)
            {
                lists.Add(dr);
            }
            DbHelper Dce = new DbHelper(posSale.master.softid);
            if (Dce.NewExecuteSqlTran(lists))
            {
                result.bResult = true;
            }
            else
            {
                result.errMsg = "数据库执行更新失败!";
            }
            return result;

        }
        /// <summary>
        /// 折扣取消
        /// </summary>
        /// <returns></returns>
        private BizResult ItemDiscountCancel(PosSaleParam posSale, PosSaleParam TradeposSale, bool ISPosTrade)
        {
            BizResult result = new BizResult();

            List<CommandInfo> lists = new List<CommandInfo>();
            #region 组织取消折扣数据数据
            // Collects the tastes of the single line (matching its sheet_sort) and of each combo
            // child (matching child_sort). This list replaces the sale's taste list so that
            // ItemDisCancel resets only these tastes.
            List<pos_detailtaste> posTaste = new List<pos_detailtaste>();
            List<pos_detailtaste> posTastes = posSale.posTastes.FindAll(x => x.sheet_sort == posSale.details[0].sheet_sort);//添加直接取消的项
            if (posTastes != null && posTastes.Count > 0)
            {
                posTaste.AddRange(posTastes);
            }
            if (posSale.details[0].posDetails != null && posSale.details[0].posDetails.Count > 0)
            {
                foreach (pos_detailcs itemcs in posSale.details[0].posDetails)
                {
                    posTastes = posSale.posTastes.FindAll(x => x.sheet_sort == itemcs.child_sort);
                    if (posTastes != null && posTastes.Count > 0)
                    {
                        posTaste.AddRange(posTastes);
                    }
                }
            }
            #endregion
            posSale.posTastes = posTaste;
            ItemDisCancel(posSale, true, ISPosTrade, posSale.master.vip_no);
            if (ISPosTrade)
            {
                // In trade mode, each reset taste is copied back into the caller's full sale by
                // replacing the entry with the same sheet_sort and taste_no; the first match wins.
                for (int i = 0; i < TradeposSale.posTastes.Count; i++)
                {
                    for (int m = 0; m < posSale.posTastes.Count; m++)
                    {
                        if (TradeposSale.posTastes[i].sheet_sort == posSale.posTastes[m].sheet_sort && TradeposSale.posTastes[i].taste_no == posSale.posTastes[m].taste_no)
                        {
                            TradeposSale.posTastes[i] = posSale.posTastes[m];
                            break;
                        }
                    }
                }
                result.bResult = true;
                result.oResult = JsonHelp.ToString(TradeposSale);
                return result;
            }
            CommandInfo dr = null;
            #region 商品折扣数据取消
            ///组合项原价扣减差值
            decimal dpip_amt = 0;
            // The children's diffprc total is added back to the line's real and original price,
            // and the same total times sub_qty to both amounts.
            if (posSale.details[0].posDetails?.Count > 0)
            {
                dpip_amt = posSale.details[0].posDetails.Sum(p => p.diffprc);
                posSale.details[0].real_prc += dpip_amt;
                posSale.details[0].real_amt += (dpip_amt * posSale.details[0].sub_qty);
                posSale.details[0].org_prc += dpip_amt;
                posSale.details[0].org_amt += (dpip_amt * posSale.details[0].sub_qty);
            }
            #region
            dr = Manager.DetailManager.Update(posSale.details[0], false);
            if (dr != null)
            {
                lists.Add(dr);
            }
            if (posSale.details[0].posDetails != null && posSale.details[0].posDetails.Count > 0)
            {
                foreach (pos_detailcs p in posSale.details[0].posDetails)
                {
                    dr = Manager.DetailcsManager.Update(p);
                    if (dr != null)
                    {
                        lists.Add(dr);
                    }
                }
            }
            #endregion
            #endregion
            #region 口味折扣

            if (posSale.posTastes != null && posSale.posTastes.Count > 0)
            {
                foreach (pos_detailtaste item in posSale.posTastes)
                {
                    if (!item.Discount)
                    {
                        continue;
                    }
                    dr = Manager.DetailtasteManager.Update(item);
                    if (dr != null)
                    {
                        lists.Add(dr);
                    }
                }
            }
            #endregion
            // master.discount is not changed here, unlike the whole-order cancel, which sets it to
            // 0.
            dr = Manager.MasterManager.Update(posSale.master, false, false);
            if (dr != null)
            {
                lists.Add(dr);
            }
            dr = Manager.DeskRoomStatusManager.Update(posSale.saleDesk, false);
            if (dr != null)
            {
                lists.Add(dr);
            }
            DbHelper Dce = new DbHelper(posSale.master.softid);
            if (Dce.NewExecuteSqlTran(lists))
            {
                result.bResult = true;
            }
            else
            {
                result.errMsg = "数据库执行更新失败!";
            }
            return result;

        }
        /// <summary>
        /// 取消折扣
        /// </summary>
        private void ItemDisCancel(PosSaleParam posSale, bool Find, bool ISPosTrade, string Vip_no)
        {
            // In trade mode the order's vip_no is passed to _GetPosdetailList; otherwise an empty
            // string is passed.
            if (ISPosTrade)
            {
                StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, Vip_no,null);
            }
            else
            {
                StaticDelegate._GetPosdetailList(posSale, posSale.master.sheet_no, false, "",null);
            }

            // Both callers pass Find true. The else branch would only clear the rate of the first
            // line.
            if (Find)
            {
                //添加非组合项口味明细
                if (IsTasteName == "1")
                {
                    // With IsTasteName "1", each taste gets its add_range back from org_range and
                    // is flagged Discount, so the callers' save loops write it.
                    if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                    {
                        foreach (pos_detailtaste item in posSale.posTastes)
                        {

                            item.add_range = Utils.ToDecimal(item.org_range);
                            item.Discount = true;//做折扣过
                        }
                    }
                }
                // Each line's children regain their org_range, and add_amt is then recomputed from
                // them. Clearing the rate and spec_type removes the 31 marker.
                foreach (pos_detail item in posSale.details)
                {
                    if (item.posDetails != null && item.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs it in item.posDetails)
                        {
                            it.add_range = Utils.ToDecimal(it.org_range);

                        }
                    }
                    decimal dd = 0;
                    if (item.is_itemcs != "0")
                    {
                        foreach (pos_detailcs it in item.posDetails)
                        {
                            dd += it.Countadd_range(item.Actual_Qty(), null);
                            dd += it.GetTasteAddRange(posSale.posTastes, item.Actual_Qty());
                        }
                    }
                    else
                    {
                        dd += item.GetTasteAddRange(posSale.posTastes);
                    }
                    item.add_amt = dd;
                    item.discount = 0;
                    item.spec_type = string.Empty;
                }
            }
            else
            {
                posSale.details[0].discount = 0;
            }
        }
        #endregion

        /// <summary>
        /// 为折扣控件提供参数：免收消费值
        /// </summary>
        /// <returns></returns>
        public BizResult FreeAmt(DiscountParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Only an existing sheet is updated. For an unknown sheet the call reports success
                // without writing anything.
                bool isExist = Manager.MasterManager.Exist(condition.softid, condition.sheetNo);
                if (isExist)
                {
                    if (Manager.MasterManager.UpdateFreeAmt(condition.softid, condition.sheetNo, condition.FreeAmt))
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.errMsg = "数据库执行更新失败!";
                    }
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
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 会员卡操作
        /// </summary>
        /// <returns></returns>
        public BizResult Vip_Operation(DiscountParam condition)
        {
            BizResult result = new BizResult();
            try
            {

                // The call needs either a card number or a ZDVipInfo object. With neither, it
                // stops before loading any sale.
                if (string.IsNullOrEmpty(condition.Vip_no) && condition.VipInfo == null)
                {
                    result.errMsg = "会员卡卡号为空！";
                    return result;
                }

                PosSaleParam sale;
                #region 初始化单头单身
                //获取POS业务数据
                if (condition.ISPosTrade)
                {
                    sale = condition.PosSale;
                }
                else
                {
                    sale = Manager.PosSale.GetSale(condition.softid, condition.sheetNo);
                }
                // Unlike the discount calls, a sale without lines is accepted. The repricing block
                // is then skipped, and only vip_no is saved.
                if (sale != null && sale.master != null)
                {
                    #endregion

                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        sale.saleDesk = new pos_saledesk();
                        sale.saleDesk.sheet_no = sale.master.sheet_no;  
                        if (sale.deskStatus != null && sale.deskStatus.desk_status == "BB")
                        {
                            sale.saleDesk.desk_status = sale.deskStatus.desk_status;
                        }
                        else
                        {
                            sale.saleDesk.desk_status = "FC";
                        }

                        sale.saleDesk.softid = sale.master.softid;
                        sale.saleDesk.sign_time = sale.deskStatus != null ? sale.deskStatus.sign_time : sale.saleDesk.sign_time;
                        sale.saleDesk.dr_no = sale.master.dr_no;
                        sale.softid = sale.master.softid;
                        sale.BranchNo = sale.master.branch_jg;

                        #region   后付会员逻辑 ，写在这里是为了走折扣逻辑         付款对会员价 折扣        折扣对会员价 付款
                        if (sale.details != null && sale.details.Count > 0)
                        {
                            // _GetPosdetailList receives the card number and ZDVipInfo before any
                            // discounted line is repriced.
                            StaticDelegate._GetPosdetailList(sale, sale.master.sheet_no, false, condition.Vip_no, condition.VipInfo);//去掉会员价
                            #region 会员数据
                            // Without a ZDVipInfo, the member is looked up by card number and
                            // lines go through ItemDis. With one, the lines go through ItemZDDis
                            // instead.
                            if (condition.VipInfo == null)
                            {
                                vip_infoParam vipInfo = null;
                                vipInfo = StaticDelegate._SelectVip(sale.master.softid, condition.Vip_no, condition.branchNo);

                                for (int i = 0; i < sale.details.Count; i++)
                                {
                                    // These filters match the discount path, except that every
                                    // spec_type 10 line is skipped without the ISCurrentPrice
                                    // check. Lines with no stored rate are also skipped.
                                    if (sale.details[i].zk_flag != "1")
                                    {
                                        continue;
                                    }
                                    //不参与折扣
                                    if (sale.details[i].sub_qty <= 0 || sale.details[i].give_flag == 1)
                                    {
                                        continue;
                                    }
                                    //不可折扣
                                    if (sale.details[i].spec_type == "10")
                                    {
                                        continue;
                                    }
                                    if (sale.details[i].spec_type == "40")
                                    {
                                        continue;
                                    }
                                    // 没有折扣过的商品 不进行会员价  仅把会员价算出来
                                    if (sale.details[i].discount <= 0)
                                    {
                                        continue;
                                    }
                                    // The stored rate is kept and the line's discount is set to 0
                                    // first, so ItemDis skips its divide-back step and applies the
                                    // same rate to the price as it now stands.
                                    decimal discount1 = sale.details[i].discount;
                                    sale.details[i].discount = 0;
                                    pos_detail temp = ItemDis(sale.details[i], discount1, vipInfo, sale.posTastes, sale.master.branch_jg, true, sale.deskStatus);
                                    if (temp != null)
                                    {
                                        // Writing the result back is a no-op in effect, since
                                        // ItemDis returns the same line object. When it returns
                                        // null, the line keeps its price but its discount stays 0.
                                        sale.details[i] = temp;
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < sale.details.Count; i++)
                                {
                                    if (sale.details[i].zk_flag != "1")
                                    {
                                        continue;
                                    }
                                    //不参与折扣
                                    if (sale.details[i].sub_qty <= 0 || sale.details[i].give_flag == 1)
                                    {
                                        continue;
                                    }
                                    //不可折扣
                                    if (sale.details[i].spec_type == "10")
                                    {
                                        continue;
                                    }
                                    if (sale.details[i].spec_type == "40")
                                    {
                                        continue;
                                    }
                                    // 没有折扣过的商品 不进行会员价  仅把会员价算出来
                                    if (sale.details[i].discount <= 0)
                                    {
                                        continue;
                                    }
                                    // Same reset of the stored rate before repricing, here through
                                    // ItemZDDis with the supplied ZDVipInfo.
                                    decimal discount1 = sale.details[i].discount;
                                    sale.details[i].discount = 0;
                                    pos_detail temp = ItemZDDis(sale.details[i], discount1, condition.VipInfo, sale.posTastes, sale.master.branch_jg, true,sale.deskStatus);
                                    if (temp != null)
                                    {
                                        sale.details[i] = temp;
                                    }

                                }
                            }
                            #endregion
                        }
                        #endregion

                        if (condition.ISPosTrade)
                        {

                            // In trade mode the caller's sale is returned as it was received, with
                            // vip_no unchanged.
                            result.bResult = true;
                            result.oResult = JsonHelp.ToString(sale);
                            return result;
                        }
                        sale.master.vip_no = condition.Vip_no;
                        // A false return from UpdateDisPrc is reported as the desk data having
                        // changed, and the request is logged together with its parameters.
                        if (Manager.PosSale.UpdateDisPrc(sale))
                        {
                            result.bResult = true;
                        }
                        else
                        {
                            result.errMsg = "操作桌台数据已经发生变化，请重新刷会员卡!";
                            Log.WriteLog(typeof(DalDiscount), "Vip_Operation:操作桌台数据已经发生变化，请重新刷会员卡!参数：" + JsonHelp.ToString(condition));
                        }
                    }
                    else
                    {
                        result.errMsg = "前台参数数据获取失败!";
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 会员取消
        /// </summary>
        /// <returns></returns>
        public BizResult Vip_Cancel(DiscountParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam sale;
                #region 初始化单头单身
                if (condition.ISPosTrade)
                {
                    sale = condition.PosSale;
                }
                else
                {
                    sale = Manager.PosSale.GetSale(condition.softid, condition.sheetNo);
                }
                if (sale != null && sale.master != null)
                {
                    #endregion

                    // Loads settings and builds the desk row in the same way as Vip_Operation.
                    if (GetModels(condition.softid, condition.branchNo))
                    {
                        sale.saleDesk = new pos_saledesk();
                        sale.saleDesk.sheet_no = sale.master.sheet_no;
                        if (sale.deskStatus != null && sale.deskStatus.desk_status == "BB")
                        {
                            sale.saleDesk.desk_status = sale.deskStatus.desk_status;
                        }
                        else
                        {
                            sale.saleDesk.desk_status = "FC";
                        }

                        sale.saleDesk.softid = sale.master.softid;
                        sale.saleDesk.sign_time = sale.deskStatus != null ? sale.deskStatus.sign_time : sale.saleDesk.sign_time;
                        sale.saleDesk.dr_no = sale.master.dr_no;
                        sale.softid = sale.master.softid;
                        sale.BranchNo = sale.master.branch_jg;

                        #region   后付会员逻辑 ，写在这里是为了走折扣逻辑         付款对会员价 折扣        折扣对会员价 付款
                        if (sale.details != null && sale.details.Count > 0)
                        {
                            StaticDelegate._GetPosdetailList(sale, sale.master.sheet_no, false, "-", null);//取消会员价
                            #region 会员数据
                            // These are the same filters as in Vip_Operation.
                            for (int i = 0; i < sale.details.Count; i++)
                            {
                                if (sale.details[i].zk_flag != "1")
                                {
                                    continue;
                                }

                                //不参与折扣
                                if (sale.details[i].sub_qty <= 0 || sale.details[i].give_flag == 1)
                                {
                                    continue;
                                }
                                //不可折扣
                                if (sale.details[i].spec_type == "10")
                                {
                                    continue;
                                }
                                if (sale.details[i].spec_type == "40")
                                {
                                    continue;
                                }

                                // 没有折扣过的商品 
                                if (sale.details[i].discount <= 0)
                                {
                                    continue;
                                }
                                // Here the rate is not reset first, so ItemDis divides real_prc by
                                // the rate and applies it again with no member. For example, 8.00
                                // at 0.8 is restored to 10.00 and repriced as for a non-member.
                                pos_detail temp = ItemDis(sale.details[i], sale.details[i].discount, null, sale.posTastes, sale.master.branch_jg, true,sale.deskStatus);
                                if (temp != null)
                                {
                                    sale.details[i] = temp;
                                }
                            }
                            #endregion
                        }
                        #endregion
                        if (condition.ISPosTrade)
                        {
                            result.bResult = true;
                            result.oResult = JsonHelp.ToString(sale);
                            return result;
                        }
                        // vip_no is cleared only on the saving path. A false return from
                        // UpdateDisPrc is reported as the desk data having changed.
                        sale.master.vip_no = string.Empty;
                        if (Manager.PosSale.UpdateDisPrc(sale))
                        {
                            result.bResult = true;
                        }
                        else
                        {
                            result.errMsg = "操作桌台数据已经发生变化，请重新取消会员卡!";
                            Log.WriteLog(typeof(DalDiscount), "Vip_Cancel:操作桌台数据已经发生变化，请重新取消会员卡!参数：" + JsonHelp.ToString(condition));
                        }

                    }
                    else
                    {
                        result.errMsg = "前台参数数据获取失败!";
                    }
                }
                else
                {
                    // A missing sale or master gives this message. Unlike Vip_Operation, this path
                    // fills errMsg.
                    result.errMsg = "订单数据获取失败!";
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }



        /// <summary>
        /// The string setting fields below start empty and are filled only by GetModels. If they
        /// are still empty, ItemDis never takes the member line-price branch and refuses below-cost
        /// prices. It also applies plain two-decimal amounts, and GetPosdecimal rounds with
        /// precision 0.
        /// </summary>
        private List<sys_system_branchParam> models = new List<sys_system_branchParam>();
        /// <summary>
        /// 必选口味
        /// </summary>
        private string IsTasteName = string.Empty;
        /// <summary>
        /// 是否支持配送类型
        /// </summary>
        private string IsCoverType = string.Empty;
        /// <summary>
        /// 是否支持服务类型
        /// </summary>
        private string IsServiceType = string.Empty;
        /// <summary>
        ///  是否取条码价
        /// </summary>
        private string isMoreDis = string.Empty;
        /// <summary>
        /// 是否允许沽清估计价折扣
        /// </summary>
        private string sys_val = string.Empty;
        /// <summary>
        /// 参数1为按金额抹零;参数2为整单抹零.
        /// </summary>
        private string sys_valPriceAmt = string.Empty;
        /// <summary>
        /// 抹零
        /// </summary>
        private string sys_valml = string.Empty;

        #region 初始
        public bool GetModels(int softid, string branchNo)
        {
            // Loads the branch settings and copies seven of them into the fields by sys_id, and
            // each listed sys_id is expected to be in the list. It returns false only when no
            // settings come back, in which case the fields keep their previous values.
            List<sys_system_branchParam> models = Manager.System.GetModels(softid, branchNo);
            if (models != null && models.Count > 0)
            {
                IsTasteName = models.Find(x => x.sys_id == "IsTasteName").sys_value;
                IsCoverType = models.Find(x => x.sys_id == "IsCoverType").sys_value;
                IsServiceType = models.Find(x => x.sys_id == "IsServiceType").sys_value;
                // IsMoreDiscount feeds isMoreDis, lessinPrice feeds sys_val, IsMoneyRudPriceAmt
                // feeds sys_valPriceAmt, and moneyround feeds sys_valml.
                isMoreDis = models.Find(x => x.sys_id == "IsMoreDiscount").sys_value;
                sys_val = models.Find(x => x.sys_id == "lessinPrice").sys_value;
                sys_valPriceAmt = models.Find(x => x.sys_id == "IsMoneyRudPriceAmt").sys_value;
                sys_valml = models.Find(x => x.sys_id == "moneyround").sys_value;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 桌台费计算
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DeskCost(DiscountParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The desk status is found by sheet number. Without one, no result value is filled
                // in.
                bi_deskroom_statusParam desk_status = Manager.DeskRoomStatusManager.GetDeskRoomState(condition.softid, condition.sheetNo);
                if (desk_status != null)
                {
                    string sql = "";
                    SqlParameter[] parameters = null;
                    // IsPosBar selects the bar procedure, which also takes the order's real
                    // amount, the rate and the order amount from condition.PosSale.master, so
                    // PosSale must be supplied in that case. The other procedure needs only the
                    // desk keys and the current time.
                    if (condition.IsPosBar)
                    {
                        #region 获取桌台费 存储过程 wx_deskcost_bar 输出桌台费类型  时长 桌台费金额
                        parameters = new SqlParameter[]{
                            new SqlParameter("@v_softid", SqlDbType.Int),
                            new SqlParameter("@v_dr_no", SqlDbType.VarChar,10),
                            new SqlParameter("@v_sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@v_date", SqlDbType.DateTime),
                             new SqlParameter("@v_saleAmt", SqlDbType.Money),
                             new SqlParameter("@v_discount", SqlDbType.Money),
                             new SqlParameter("@v_order_amt", SqlDbType.Money)};
                        parameters[0].Value = desk_status.softid;
                        parameters[1].Value = desk_status.dr_no;
                        parameters[2].Value = desk_status.sheet_no;
                        parameters[3].Value = DateTime.Now;
                        parameters[4].Value = condition.PosSale.master.real_amt;
                        parameters[5].Value = condition.discount;
                        parameters[6].Value = condition.PosSale.master.order_amt;
                        sql = "wx_deskcost_bar";
                        #endregion
                    }
                    else
                    {
                        ///获取桌台费  存储过程 wx_deskcost 输出桌台费类型  时长 桌台费金额
                        sql = "wx_deskcost"; parameters = new SqlParameter[]
                        {
                        new SqlParameter("@v_softid", SqlDbType.Int),
                        new SqlParameter("@v_dr_no", SqlDbType.VarChar,10),
                        new SqlParameter("@v_sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@v_date", SqlDbType.DateTime)};
                        parameters[0].Value = desk_status.softid;
                        parameters[1].Value = desk_status.dr_no;
                        parameters[2].Value = desk_status.sheet_no;
                        parameters[3].Value = DateTime.Now;
                    }

                    // Only the first row of the procedure's result is read. Its first four columns
                    // are taken in order as charge type, billed hours, desk charge and waived
                    // charge.
                    var res = new DbHelper(desk_status.softid).RunProcedureDT(sql, parameters, "data");
                    if (res != null && res.Rows != null && res.Rows.Count > 0)
                    {
                        // The "TI" amount from OtherCost is added to the waived charge before any
                        // cap is applied.
                        decimal pr_able = Manager.OtherCost.GetMoney(desk_status.softid, desk_status.sheet_no, "TI");
                        decimal buy_amt = Utils.ToDecimal(res.Rows[0][0]);//桌台费类型
                        decimal dr_time = Utils.ToDecimal(res.Rows[0][1]);//计费小时
                        decimal cost_amt = Utils.ToDecimal(res.Rows[0][2]);//桌台费
                        decimal free_amt = Utils.ToDecimal(res.Rows[0][3]);//免收桌台费
                        free_amt += pr_able;
                        //启用最大消费值
                        try
                        {
                            bi_deskroom_typeParam typeParam = Manager.DeskRoomType.GetDeskAmt(desk_status.softid, desk_status.branch_jg, desk_status.drtype_no);

                            if (typeParam != null)
                            {
                                string use_setMeal_flag = string.IsNullOrEmpty(typeParam.use_setMeal_flag) ? "0" : typeParam.use_setMeal_flag.Trim();
                                // When the desk type has use_setMeal_flag "1", the waived charge
                                // is capped at set_meal. For example, a waived charge of 80
                                // against a cap of 50 becomes 50.
                                if (use_setMeal_flag == "1")
                                {
                                    //超出直接使用最大变现值
                                    if (free_amt > typeParam.set_meal.Value)
                                    {
                                        free_amt = typeParam.set_meal.Value;
                                    }

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while applying the cap is only logged, and the uncapped
                            // figures are still returned.
                            Log.WriteLog(this.GetType(), ex);
                        }
                        result.bResult = true;
                        // The result is four two-decimal values joined by "|", e.g.
                        // "1.00|2.50|30.00|10.00".
                        result.oResult = buy_amt.ToString("0.00") + "|" + dr_time.ToString("0.00") + "|" + cost_amt.ToString("0.00") + "|" + free_amt.ToString("0.00");
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
    }
}
