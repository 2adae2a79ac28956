/*
 * Resolves item sale prices from DalSalePrice queries. GetbranchPrice and GetVipPrice fetch one
 * branch price type for the current SysPara branch. GetSalePrice starts from the item's own price
 * and lets several sources replace it, each with its own rule for equal prices. GetSpecSheet maps
 * special-price sheet rows to SpecSheetRet objects.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Tools.BLL;

namespace MILELOR.Tools.BLL
{
    public class BizPrice
    {
        /// <summary>
        /// 获取分公司价格
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static SalePriceRet GetbranchPrice(bi_item item, string prc_type)
        {
            // A new DalSalePrice per call; the result is returned exactly as the DAL gives it.
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            SalePriceRet ret = dal.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, prc_type);
            return ret;
        }

        /// <summary>
        /// 获取零售会员价
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static SalePriceRet GetVipPrice(bi_item item , string unitType)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            // The price type code is the unit type plus V, e.g. unit B asks for BV.
            string prctype = unitType + "V";
            SalePriceRet ret = dal.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, prctype);
            return ret;
        }
        /// <summary>
        /// 获取商品售价
        /// </summary>
        /// <returns></returns>
        public static SalePriceRet GetSalePrice(bi_item item,string unitType,string viptype_no="",bool isIntegral = false)
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            // The branch price type is the unit type plus S, e.g. B gives BS.
            string newPrc_type = unitType + "S";
            try
            {
                DAL.DalSalePrice dal = new DAL.DalSalePrice();
                SalePriceRet tempPrice = new SalePriceRet();
                // Base price before any lookup: for unit B, big_saleprc if positive, else sale_prc
                // times unit_factor, e.g. 2.50 × 12 = 30.00. Any other unit uses sale_prc.
                if (unitType == "B")
                {
                    if (item.big_saleprc > 0)
                    {
                        ret.Price = item.big_saleprc;
                    }
                    else
                    {
                        ret.Price = item.sale_prc * item.unit_factor;
                    }
                }
                else
                {
                    ret.Price = item.sale_prc;
                }
                #region MyRegion
                if (!String.IsNullOrEmpty(viptype_no))
                {
                    bool isIntegralTemp = true;
                    // A found branch price replaces the base price even when it is higher.
                    tempPrice = dal.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, newPrc_type);
                    if (tempPrice.bResult)
                    {
                        ret = tempPrice;
                    }

                    // The member-type POS price wins ties (<=), and taking it records its
                    // Is_integral.
                    tempPrice = dal.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, viptype_no);
                    if (tempPrice.bResult && tempPrice.Price <= ret.Price)
                    {
                        ret = tempPrice;
                        isIntegralTemp =tempPrice.Is_integral;
                    }
                    // The member type price must be strictly lower and does not touch
                    // isIntegralTemp.
                    tempPrice = dal.GetViptype_Price(SysPara.softid, item, viptype_no, unitType);
                    if (tempPrice.bResult && (tempPrice.Price < ret.Price))
                    {
                        ret = tempPrice;
                    }
                    // The general POS price must also be strictly lower. Example: base 10, branch
                    // 9, member POS 9 (taken on the tie), member type 8.5 (taken), general POS 8.5
                    // (refused by the strict compare) ends at 8.5.
                    tempPrice = dal.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType);
                    if (tempPrice.bResult && (tempPrice.Price < ret.Price))
                    {
                        ret = tempPrice;
                        isIntegralTemp = tempPrice.Is_integral;
                    }
                    // Integral stays on only if the caller asked for it, the item allows it, and
                    // the last POS price taken, if any, allowed it. This is set before the class
                    // special prices, which may replace ret with an object carrying its own flag.
                    if (isIntegral && item.is_integral && isIntegralTemp)
                    {
                        ret.Is_integral = true;
                    }
                    else
                    {
                        ret.Is_integral = false;
                    }
                }
                else
                {
                    // Without a member type only the branch price and the general POS price are
                    // considered, the latter winning ties. Is_integral is whatever the chosen
                    // object carries.
                    tempPrice = dal.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, newPrc_type);
                    if (tempPrice.bResult)
                    {
                        ret = tempPrice;
                    }

                    tempPrice = dal.GetPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType);
                    if (tempPrice.bResult &&tempPrice.Price <= ret.Price)
                    {
                        ret = tempPrice;
                    }
                }

                // Class special prices of kind "1" and then "2" apply only to items whose zk_flag
                // is "1" and only when strictly lower; viptype_no is passed through, empty when
                // none.
                tempPrice = dal.GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, "1", viptype_no);
                if (tempPrice.bResult && (tempPrice.Price < ret.Price) && item.zk_flag == "1")
                {
                    ret = tempPrice;
                }

                tempPrice = dal.GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, "2", viptype_no);
                if (tempPrice.bResult && (tempPrice.Price < ret.Price) && item.zk_flag == "1")
                {
                    ret = tempPrice;
                }
                #endregion
            }
            catch (Exception ex)
            {

                // After an exception ret keeps whatever price was chosen before it.
                Log.WriteLog(typeof(BizPrice), ex);
            }
            finally
            {
                if (ret == null)
                {
                    ret.Price = default(decimal);
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定单号
        /// </summary>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public static List<SpecSheetRet> GetSpecSheet(string start_date, string end_date, string branchNo,string sheetNo, string vipType="", string approve_flag="")
        {
            List<SpecSheetRet> ret = new List<SpecSheetRet>();
            
            try
            {
                DAL.DalSalePrice dal = new DAL.DalSalePrice();
                var dtb = dal.GetSpecPosSaleSheet(SysPara.softid, start_date, end_date, branchNo, sheetNo, vipType, approve_flag);
                // A null table or one without rows gives an empty list.
                if (dtb!=null && dtb.Rows.Count>0)
                {
                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        SpecSheetRet sheet1 = new SpecSheetRet();
                        // Rows are mapped by column name, and a missing column throws into the
                        // catch while rows already added are kept.
                        sheet1.branchNo = dtb.Rows[i]["branch_no"].ToStringEx(false);
                        sheet1.saleSheet_no = dtb.Rows[i]["sheet_no"].ToStringEx(false);
                        sheet1.start_date = dtb.Rows[i]["start_date"].ToStringEx(false);
                        sheet1.end_date = dtb.Rows[i]["end_date"].ToStringEx(false);
                        sheet1.itemId = dtb.Rows[i]["item_id"].ToStringEx(false);
                        sheet1.prc_zk = dtb.Rows[i]["prc_zk"].ToStringEx(false);
                        // prc_zkrate is the only field converted to decimal; the rest are kept as
                        // strings.
                        sheet1.prc_zkrate = dtb.Rows[i]["prc_zkrate"].ToDecimal();
                        sheet1.last_date = dtb.Rows[i]["last_date"].ToStringEx(false);
                        sheet1.unit_type = dtb.Rows[i]["unit_type"].ToStringEx(false);
                        ret.Add(sheet1);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }
    }
}
