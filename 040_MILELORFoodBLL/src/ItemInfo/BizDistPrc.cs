/*
 * Looks up a shop's item sale price. Comand sends the food and 查询门店商品价格 requests to GetBrancPrice.
 * That method reads every price row the data layer returns and keeps the lowest one together with
 * its price type.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizDistPrc : IBase<bi_distprcParam, BizResult>
    {
        #region 查

        /// <summary>
        /// 查
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_distprcParam> GetPageLst(bi_distprcParam condition)
        {
            PageQueryParam page = new PageQueryParam();
            PageQueryResult<bi_payinfoParam> result = new PageQueryResult<bi_payinfoParam>();
            return null;
        }

        /// <summary>
        /// 查询分店商品售价
        /// 如果有多个市场，取价格最低的科目
        /// </summary>
        /// <returns></returns>
        public SalePriceRet GetBrancPrice(bi_distprcParam condition)
        {
            // If the table is null or has no rows, ret is returned with Price, SaleType and
            // bResult untouched.
            var ret = new SalePriceRet();
            var dt = Manager.DistPrc.GetbranchPrice(condition);
            decimal iPrice, tmpPrice = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Row 0 is the starting candidate, and the loop compares the other rows against
                // it.
                ret.SaleType = dt.Rows[0]["prc_type"].ToStringEx();
                ret.Price = dt.Rows[0]["item_prc"].ToDecimal();
                tmpPrice = ret.Price.Value;
                for (var i = 1; i < dt.Rows.Count; i++)
                {
                    iPrice = dt.Rows[i]["item_prc"].ToDecimal();
                    // The comparison is strict, so on a tie the earlier row wins. For prices 12.5,
                    // 10, 10, row 1 is chosen with price 10 and row 1's prc_type.
                    if (tmpPrice > iPrice)
                    {
                        tmpPrice = iPrice;
                        ret.Price = tmpPrice;
                        ret.SaleType = dt.Rows[i]["prc_type"].ToStringEx();
                    }
                }
                // bResult is true whenever at least one row was found.
                ret.bResult = true;
            }
            return ret;
        }

        /// <summary>
        /// Types not listed here go to the base dispatcher.
        /// </summary>
        public override object Comand(bi_distprcParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.查询单个商品类型:
                    {
                        return null;
                    }
                case BizType.food:
                case BizType.查询门店商品价格:
                    return GetBrancPrice(condition);
            }
            return base.Comand(condition);
        }

        #endregion
    }
}
