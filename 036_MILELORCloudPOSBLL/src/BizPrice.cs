using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Const;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 价格功能类
    /// </summary>
    public class BizPrice
    {
        /// <summary>
        /// 获取商品售价（不指定流水号）
        /// </summary>
        public static SalePriceRet GetSalePrice(bi_item item, string unitType, string vipType = "", bool isIntegral = false, decimal qtyValue = 0, vip_infoResult vipInfo = null, decimal? EditPrice = 0, bool isEighteen = false)
        {
            return GetSalePrice(item, string.Empty, unitType, vipType, isIntegral, qtyValue, vipInfo, EditPrice, isEighteen);
        }

        /// <summary>
        /// 获取商品售价（按当前会员）
        /// </summary>
        public static SalePriceRet GetSalePrice(bi_item item, string unitType, VipData vipData, decimal qtyValue = 0, decimal? EditPrice = 0)
        {
            return GetSalePrice(item, string.Empty, unitType, vipData?.viptype_no, vipData != null && vipData.isIntegral, qtyValue, vipData?.VipInfo, EditPrice);
        }

        /// <summary>
        /// 获取商品售价
        /// </summary>
        public static SalePriceRet GetSalePrice(bi_item item, string sheetNo, string unitType, string vipType, bool isIntegral, decimal qtyValue, vip_infoResult vipInfo, decimal? EditPrice = 0, bool isEighteen = false)
        {
            CalcuParam calcuParam = new CalcuParam();
            calcuParam.sheetNo = sheetNo;
            calcuParam.item = item;
            calcuParam.unitType = unitType;
            calcuParam.viptype_no = vipType;
            calcuParam.isIntegral = isIntegral;
            calcuParam.qtyValue = qtyValue;
            calcuParam.vipInfo = vipInfo;
            calcuParam.EditPrice = EditPrice;
            calcuParam.isEighteen = isEighteen;
            return GetSalePrice(calcuParam);
        }

        /// <summary>
        /// 获取商品售价。优先级：标准价（分店价），特殊套装价，会员特价与会员价，POS特价，分类/品牌特价，时间特价，全场折扣，
        /// 多件多折；取最低者。会员豆限额的会员以特价取得的价格按标准价计算。
        /// </summary>
        public static SalePriceRet GetSalePrice(CalcuParam calcuParam)
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            try
            {
                FillCalcuParam(calcuParam);
                bi_item item = calcuParam.item;
                string unitType = calcuParam.unitType;
                string vipType = calcuParam.viptype_no ?? string.Empty;
                DAL.DalSalePrice dal = new DAL.DalSalePrice();
                List<pos_log> logs = null;

                //标准价
                BasePrice(ret, item, unitType, dal, calcuParam.softid);
                SalePriceRet tempPrice;

                //特殊套装，无论原来商品是否有促销，都以套装价计算
                if (item.itemcs_flag == "1" && SysPara.Trade != PosTrade.湖北珍石印务水)
                {
                    tempPrice = dal.GetViptype_Price(calcuParam.softid, string.Empty, item, vipType, unitType, out logs, "1", 0);
                    tempPrice.SaleType = ConstSpecialType.TJDBCX;
                    PriceCompare(ret, tempPrice, item, false);
                }

                //会员促销
                if (!string.IsNullOrEmpty(vipType))
                {
                    tempPrice = dal.GetPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, vipType);
                    PriceCompare(ret, tempPrice, item, false);

                    //会员管理特价
                    SalePriceRet vipPrice = dal.GetViptype_Price(calcuParam.softid, calcuParam.sheetNo, item, vipType, unitType, out logs, calcuParam.isMoreDis, calcuParam.EditPrice);
                    //允许会员价高于基础价时，会员管理特价直接作为售价
                    if (BizSystem.GetValue("allowVipTallSale", false) == "1" && vipPrice.bResult && vipPrice.Price > 0 && !ConstSpecialType.GetBoolSpecialType(ret.SaleType))
                    {
                        SetPrice(ret, vipPrice);
                    }
                    else
                    {
                        PriceCompare(ret, vipPrice, item, false);
                        tempPrice = dal.GetPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, "");
                        PriceCompare(ret, tempPrice, item, true);
                    }
                }
                else
                {
                    tempPrice = dal.GetPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, "");
                    PriceCompare(ret, tempPrice, item, true);
                }

                //商品分类、品牌特价
                tempPrice = dal.GetClssPecPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, "1", vipType);
                PriceCompare(ret, tempPrice, item, true);
                tempPrice = dal.GetClssPecPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, "2", vipType);
                PriceCompare(ret, tempPrice, item, true);

                //时间特价
                tempPrice = dal.GetTimePecPosSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, vipType);
                PriceCompare(ret, tempPrice, item, true);

                //全场折扣，非特价表中的指定商品不参与
                List<pos_nospec> noSpecs = dal.GetNoSpecs(calcuParam.softid, SysPara.BranchNo, "UQ", "UQ" + SysPara.BranchNo);
                if (noSpecs == null || noSpecs.FindAll(p => p.item_id == item.item_id).Count == 0)
                {
                    tempPrice = dal.GetAllZKPrice(calcuParam.softid, SysPara.BranchNo, unitType, item);
                    tempPrice.SaleType = ConstSpecialType.QQCX;
                    PriceCompare(ret, tempPrice, item, true);
                }

                //多件多折
                if (calcuParam.qtyValue > 0)
                {
                    tempPrice = dal.GetMoreNumSalePrice(calcuParam.softid, SysPara.BranchNo, item, unitType, calcuParam.qtyValue);
                    PriceCompare(ret, tempPrice, item, true);
                }

                //会员豆折扣限制：限额会员的特价商品按标准价计算
                if (ConstSpecialType.GetBoolSpecialType(ret.SaleType) && calcuParam.vipInfo != null
                    && !string.IsNullOrWhiteSpace(calcuParam.vipInfo.vip_no) && calcuParam.vipInfo.IsLmtSpareVipPrc)
                {
                    BasePrice(ret, item, unitType, dal, calcuParam.softid);
                }

                ret.Is_integral = calcuParam.isIntegral && ret.Is_integral;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 修改价格后重新取价 with the values passed one by one (075 FrmMainSelfCash, 043 FrmMainFood):
        /// they fill a CalcuParam for GetSalePriceNew(CalcuParam).
        /// </summary>
        public static SalePriceRet GetSalePriceNew(bi_item item, string unitType, string viptype_no, bool isIntegral, decimal qtyValue, vip_infoResult vipInfo, decimal? editPrice, bool isEighteen = false)
        {
            return GetSalePriceNew(new CalcuParam { item = item, unitType = unitType, viptype_no = viptype_no, isIntegral = isIntegral, qtyValue = qtyValue, vipInfo = vipInfo, EditPrice = editPrice, isEighteen = isEighteen });
        }

        /// <summary>
        /// 修改价格后重新取价：以修改后的价格为基础价，再与会员价比较
        /// </summary>
        public static SalePriceRet GetSalePriceNew(CalcuParam calcuParam)
        {
            if (calcuParam.EditPrice == null || calcuParam.EditPrice <= 0)
                return GetSalePrice(calcuParam);
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            try
            {
                FillCalcuParam(calcuParam);
                bi_item item = calcuParam.item;
                ret.Price = calcuParam.EditPrice;
                ret.Is_integral = item.is_integral == "1";
                ret.bResult = true;
                if (!string.IsNullOrEmpty(calcuParam.viptype_no))
                {
                    List<pos_log> logs = null;
                    DAL.DalSalePrice dal = new DAL.DalSalePrice();
                    SalePriceRet vipPrice = dal.GetViptype_Price(calcuParam.softid, calcuParam.sheetNo, item, calcuParam.viptype_no, calcuParam.unitType, out logs, calcuParam.isMoreDis, calcuParam.EditPrice);
                    PriceCompare(ret, vipPrice, item, false);
                }
                ret.Is_integral = calcuParam.isIntegral && ret.Is_integral;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 折扣码价格：商品按规则取得的售价低于折扣码价格时用售价，否则用折扣码价格（类型31）
        /// </summary>
        public static SalePriceRet GetZKPrice(int softid, string sheetNo, bi_item item, string vipTypeNo, string unitType, bool isIntegral, decimal salePrc)
        {
            CalcuParam calcuParam = new CalcuParam();
            calcuParam.softid = softid;
            calcuParam.sheetNo = sheetNo;
            calcuParam.item = item;
            calcuParam.unitType = unitType;
            calcuParam.viptype_no = vipTypeNo;
            calcuParam.isIntegral = isIntegral;
            SalePriceRet ret = GetSalePrice(calcuParam);
            if (ret.bResult && ret.Price > 0 && ret.Price < salePrc)
                return ret;
            ret = new SalePriceRet();
            ret.bResult = true;
            ret.Price = salePrc;
            ret.SaleType = ConstSpecialType.SDZK;
            ret.Is_integral = isIntegral;
            return ret;
        }

        /// <summary>
        /// 取分店最低售价，没有分店价时返回null
        /// </summary>
        public static bi_distprc SetMinBranchPrice(bi_item item, string prc_type)
        {
            SalePriceRet ret = GetbranchPrice(item, prc_type);
            if (!ret.bResult)
                return null;
            bi_distprc distprc = new bi_distprc();
            distprc.Item_id = Utils.ToStringEx(item.item_id);
            distprc.item_prc = Utils.ToDecimal(ret.Price);
            distprc.prc_type = prc_type;
            return distprc;
        }

        /// <summary>
        /// 获取分公司价格（GetbranchPrice 的另一调用名）
        /// </summary>
        public static SalePriceRet GetBranchPrice(bi_item item, string prc_type)
        {
            return GetbranchPrice(item, prc_type);
        }

        /// <summary>
        /// 群友价：按指定会员类别取会员价
        /// </summary>
        public static SalePriceRet GetQYJ(bi_item item, string sheetNo, string unitType, string vipType, decimal? EditPrice = 0)
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = false;
            try
            {
                List<pos_log> logs = null;
                ret = new DAL.DalSalePrice().GetViptype_Price(SysPara.softid, sheetNo, item, vipType, unitType, out logs, "1", EditPrice);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 促销类型是否可积分（系统设置 ItemIntegral：0-全部 1-无打折无促销商品可积分 2-无打折无指定商品可积分 3-优惠商品不能积分）
        /// </summary>
        public static bool IsSpecIntegral(string specType, string itemIntegral)
        {
            if (string.IsNullOrWhiteSpace(specType) || itemIntegral == "0")
                return true;
            if (itemIntegral == "1")// 1-无打折无促销商品可积分
            {
                if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                    return false;
            }
            else if (itemIntegral == "2")// 2-无打折无指定商品可积分
            {
                if (specType == "00" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                    return false;
            }
            else if (itemIntegral == "3")//3优惠商品不能积分
            {
                if (specType == "30" || specType == "31")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 取价参数中由系统设置决定的部分
        /// </summary>
        private static void FillCalcuParam(CalcuParam calcuParam)
        {
            if (calcuParam.softid <= 0)
                calcuParam.softid = SysPara.softid;
            if (string.IsNullOrEmpty(calcuParam.isMoreDis))
            {
                //是否允许俩个活动相互叠加："0" 叠加
                string isMoreDis = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
                calcuParam.isMoreDis = string.IsNullOrEmpty(isMoreDis) ? "1" : isMoreDis;
            }
        }

        /// <summary>
        /// 标准价：有分店价（AS/BS）取分店价；否则大单位取大包装售价，没有则按小单位售价乘以换算系数
        /// </summary>
        private static void BasePrice(SalePriceRet ret, bi_item item, string unitType, DAL.DalSalePrice dal, int softid)
        {
            if (unitType == "B")
            {
                ret.Price = item.big_saleprc > 0 ? item.big_saleprc : item.sale_prc * item.unit_factor;
            }
            else
            {
                ret.Price = item.sale_prc;
            }
            ret.SaleType = string.Empty;
            ret.SaleSheet_no = string.Empty;
            ret.Is_integral = item.is_integral == "1";
            ret.bResult = true;
            SalePriceRet branchPrice = dal.GetbranchPrice(softid, SysPara.BranchNo, item, unitType + "S");
            if (branchPrice.bResult && branchPrice.Price > 0)
            {
                ret.Price = branchPrice.Price;
                ret.SaleType = branchPrice.SaleType;
            }
        }

        /// <summary>
        /// 比较商品价格，更低时更新最终的销售价格
        /// </summary>
        /// <param name="Iszk_flag">对价格要求有折扣标记，不然不参加价格比较</param>
        private static void PriceCompare(SalePriceRet ret, SalePriceRet salePrice, bi_item item, bool Iszk_flag)
        {
            if (salePrice != null && salePrice.bResult && salePrice.Price > 0 && salePrice.Price < ret.Price)
            {
                if (Iszk_flag && item.zk_flag != "1")
                    return;
                SetPrice(ret, salePrice);
            }
        }

        private static void SetPrice(SalePriceRet ret, SalePriceRet salePrice)
        {
            ret.Price = salePrice.Price;
            ret.SaleType = salePrice.SaleType;
            ret.SaleSheet_no = salePrice.SaleSheet_no;
            ret.Is_integral = salePrice.Is_integral;
            ret.Limit_Type = salePrice.Limit_Type;
            ret.Limit_Qty = salePrice.Limit_Qty;
        }

        /// <summary>
        /// 获取分公司价格
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static SalePriceRet GetbranchPrice(bi_item item, string prc_type)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            SalePriceRet ret = dal.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, prc_type);
            return ret;
        }

        /// <summary>
        /// 促销价低于进价
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="inPrice">当前进价</param>
        /// <param name="unit_type">单位类型</param>
        /// <param name="salePriceRet"></param>
        /// <param name="sale_amt"></param>
        /// <returns></returns>
        public static Result SalePriceLessInPrice(int itemId, decimal inPrice, string unit_type, SalePriceRet salePriceRet, decimal sale_amt)
        {
            var result = new Result();
            result.bResult = true;
            try
            {
                if (salePriceRet.Price.Value < inPrice || sale_amt < inPrice)
                {
                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && salePriceRet.SaleType != "20"
                        && salePriceRet.SaleType != "AS" && salePriceRet.SaleType != "BS")//非会员卡临时改价
                    {
                        string pvmodel = BizSystem.GetValue("PvLessInPrice", false);
                        if (string.IsNullOrEmpty(pvmodel) || pvmodel == "0")
                        {
                            result.bResult = false;
                            result.errMsg = "促销价不能低于进价";
                        }
                        else if (pvmodel == "1")
                        {
                            result.bResult = true;
                        }
                        else if (pvmodel == "2")
                        {
                            result.bResult = true;
                            result.errMsg = "促销价低于进价,是否继续?";
                        }
                    }
                    else
                    {
                        string lesspricemodel = BizSystem.GetValue("lessinPrice", false);
                        if (string.IsNullOrEmpty(lesspricemodel) || lesspricemodel == "0")
                        {
                            result.bResult = false;
                            result.errMsg = "销售价不能低于进价";
                        }
                        else if (lesspricemodel == "1")
                        {
                            result.bResult = true;
                        }
                        else if (lesspricemodel == "2")
                        {
                            result.bResult = true;
                            result.errMsg = "销售价低于进价,是否继续?";
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return result;
        }

        /// <summary>
        /// 取商品进价
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static ItemPrice GetInPrice(int itemId)
        {
            DAL.DalItemInfo dal = new DAL.DalItemInfo();
            return dal.GetInPrice(SysPara.softid, itemId.ToString());
        }

        /// <summary>
        /// 数量分级促销
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static SpecLevelResult GetSpecLevelPrice(bi_item item)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetSpecLevelPrice(SysPara.softid, SysPara.BranchNo, item);
        }

        /// <summary>
        /// 偶数折扣
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static EvenzkResult GetEvenzkPrice(bi_item item)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetEvenzkPrice(SysPara.softid, SysPara.BranchNo, item);
        }

        /// <summary>
        /// 多件多折：按数量是否有促销价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit"></param>
        /// <param name="qtyValue"></param>
        /// <returns></returns>
        public static bool GetMoreNumPrice(bi_item item, string unit, decimal qtyValue)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetMoreNumSalePrice(SysPara.softid, SysPara.BranchNo, item, unit, qtyValue).bResult;
        }

        /// <summary>
        /// 是否存在多件多折
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static bool GetIsExitMoreNumSalePrice(bi_item item, string unit)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            DataTable dt = dal.GetIsExitMoreNumSalePrice(SysPara.softid, SysPara.BranchNo, item, unit);
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// 买满赠送
        /// </summary>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public static SpecGiveResult GetPosSpecGive(string viptype_no)
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetPosSaleSpecGive(SysPara.softid, SysPara.BranchNo, viptype_no);
        }

        /// <summary>
        /// 读取是否存在限量价格
        /// </summary>
        /// <returns></returns>
        public static bool GetIsExistLimitPrc()
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetIsExistLimitPrc() > 0;
        }

        /// <summary>
        /// 读取促销单的折扣
        /// </summary>
        /// <param name="sheetNo">促销单号</param>
        /// <returns></returns>
        public static pos_speczk GetposSpec(string sheetNo)
        {
            pos_speczk ret = new pos_speczk();
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            DataTable dt = dal.GetPosSpec(SysPara.softid, SysPara.BranchNo, sheetNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                ret.iszk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]) != "0";
                ret.zkrate = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
            }
            return ret;
        }

        /// <summary>
        /// 获取小数位
        /// </summary>
        public static decimal GetPosdecimal(decimal dVal)
        {
            decimal value = dVal;
            try
            {
                string moneyround = BizSystem.GetValue("moneyround", false);
                int digit = 0;
                if (!string.IsNullOrEmpty(moneyround))
                {
                    digit = int.Parse(moneyround);
                }
                value = BizCommon.GetPosRound(dVal, null, digit).Value;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return value;
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="dataRow"></param>
        /// <param name="salePrice"></param>
        /// <param name="ret"></param>
        public static void ChangePrice(System.Windows.Forms.DataGridView dataGridView, int dataRow, decimal salePrice, SalePriceRet ret = null)
        {
            decimal itemAmt;
            string specType = string.Empty;
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            string moneyround = BizSystem.GetValue("moneyround", false);

            if (IsMoneyRudPriceAmt == "0")//从小数位数
            {
                int price_length = Utils.ToIntEx(BizSystem.GetValue("price_length", false));
                salePrice = Utils.ToDecimal(salePrice.ToString("F" + price_length));
            }
            if (IsMoneyRudPriceAmt == "1")//从分钱
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice);
                if (salePrice != money_val)
                {
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        salePrice = money_val;
                    }
                }
            }
            dataGridView.Rows[dataRow].Cells["sale_price"].Value = BizCommon.FormatPrice(salePrice);
            itemAmt = Utils.ToDecimal(dataGridView.Rows[dataRow].Cells["sale_price"].Value)
                * Utils.ToDecimal(dataGridView.Rows[dataRow].Cells["item_qty"].Value);

            if (IsMoneyRudPriceAmt == "2")
            {
                decimal money_val = BizPrice.GetPosdecimal(itemAmt);
                if (itemAmt != money_val)
                {
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        itemAmt = money_val;
                    }
                }
            }
            if (moneyround != "0" && string.IsNullOrEmpty(Utils.ToStringEx(dataGridView.Rows[dataRow].Cells["SpecType"].Value)))
            {
                dataGridView.Rows[dataRow].Cells["SpecType"].Value = specType;
            }
            dataGridView.Rows[dataRow].Cells["sale_amt"].Value = BizCommon.FormatPrice(itemAmt);
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="salePrice"></param>
        /// <param name="Find"></param>
        /// <param name="ret"></param>
        public static void ChangePrice(UserItem uItem, decimal salePrice, bool Find = true, SalePriceRet ret = null)
        {
            decimal round_amt;
            decimal itemAmt = GetChangeAmt(ref salePrice, uItem.item_qty, Find, out round_amt);
            if (uItem.org_prc == 0)
            {
                uItem.org_prc = salePrice;
            }
            uItem.sale_prc = salePrice;
            uItem.sale_amt = itemAmt;
            uItem.round_amt = round_amt;
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="salePrice"></param>
        /// <param name="Find"></param>
        public static void ChangePrice(UserItemFood uItem, decimal salePrice, bool Find = true)
        {
            decimal round_amt;
            decimal itemAmt = GetChangeAmt(ref salePrice, uItem.item_qty, Find, out round_amt);
            if (uItem.org_prc == 0)
            {
                uItem.org_prc = salePrice;
            }
            uItem.sale_prc = salePrice;
            uItem.sale_amt = itemAmt;
            uItem.round_amt = round_amt;
        }

        /// <summary>
        /// 按抹零方式取改价后的金额
        /// </summary>
        private static decimal GetChangeAmt(ref decimal salePrice, decimal item_qty, bool Find, out decimal round_amt)
        {
            decimal itemAmt;
            round_amt = 0;
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            itemAmt = salePrice * item_qty;
            if (IsMoneyRudPriceAmt == "0")//从小数位数
            {
                int price_length = Utils.ToIntEx(BizSystem.GetValue("price_length", false));
                salePrice = Utils.ToDecimal(salePrice.ToString("F" + price_length));
            }
            else if (IsMoneyRudPriceAmt == "1" && Find)//从分钱
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice);
                round_amt = (salePrice - money_val) * item_qty;
                itemAmt = money_val * item_qty;
            }
            else if (IsMoneyRudPriceAmt == "2" && Find)
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice * item_qty);
                round_amt = salePrice * item_qty - money_val;
                itemAmt = money_val;
            }
            return itemAmt;
        }
    }
}
