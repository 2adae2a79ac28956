using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 价格功能类
    /// </summary>
    public class BizPrice
    {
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
        public static int GetIsExistLimitPrc()
        {
            DAL.DalSalePrice dal = new DAL.DalSalePrice();
            return dal.GetIsExistLimitPrc();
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
