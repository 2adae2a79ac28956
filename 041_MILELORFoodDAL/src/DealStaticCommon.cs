/*
 * Turns each row of a DataTable into a dealNowOfVip object holding that row's pay_way text and
 * spare_cash decimal; a null table gives an empty list.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 营业统计
    /// </summary>
    public class DealStaticCommon : BaseCommon
    {
        #region DataTableToModel
        protected virtual List<dealNowOfVip> ToModel(DataTable dts)
        {
            var lstdealNow = new List<dealNowOfVip>();
            dealNowOfVip obj = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    obj = new dealNowOfVip();
                    // There is no column check here, so both pay_way and spare_cash must be in the
                    // table. Indexing a DataRow by a missing column name throws ArgumentException.
                    obj.payWay = dr["pay_way"].ToStringEx();
                    obj.spareCash = dr["spare_cash"].ToDecimal();
                    lstdealNow.Add(obj);
                }
            }
            return lstdealNow;
        }
        #endregion
    }
}
