using MILELOR.Food.DAL.ItemInfo;
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 配送价
    /// </summary>
    public class BizDistPrc 
    {
        /// <summary>
        /// 获取具体分店指定日期菜品价格
        /// </summary>
        /// <returns></returns>
        public SalePriceRet GetBrancPrice(bi_distprcParam condition)
        {
            var result = new SalePriceRet();
            // Returns the price rows for the requested branch.
            var dt = new DalDistPrc().GetbranchPrice(condition);
          
            Decimal curConsumeType;     
            curConsumeType = 0;
            Decimal consumeType;
            consumeType = 0;
           
            if (dt != null && dt.Rows.Count > 0)
            {
                // The first row's price and type are the starting result. A later row replaces the
                // price only when it is below consumeType, which starts at the first row's price.
                result.SaleType = dt.Rows[0]["prc_type"].ToStringEx();
                result.Price = dt.Rows[0]["item_prc"].ToDecimal();
                consumeType = result.Price.Value;
               
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    curConsumeType = dt.Rows[i]["item_prc"].ToDecimal();
                    if (consumeType > curConsumeType)
                    {
                        consumeType = curConsumeType;
                        result.Price = consumeType;
                        result.SaleType = dt.Rows[i]["prc_type"].ToStringEx();
                    }
                }
                result.bResult = true;
            }
            // With no rows, bResult keeps its default value and Price stays unset.
            return result;
        }
    }
}
