/*
 * Computes a give quantity from a total. It takes a third of the total, rounds it to two decimals
 * and then snaps the fraction to 0, 0.5 or 1. It is a static helper on the base form for
 * self-checkout windows.
 */
using System;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 自助收银的前台窗口基类
    /// </summary>
    public class FrmCommon : POS.Pub.FrmCommon
    {
        public FrmCommon()
        {
        }

        #region 整数赠送
        /// <summary>
        /// 该方法，用来计算该赠送的数量
        /// </summary>
        /// <param name="allQty"></param>
        /// <returns></returns>
        public static decimal GetGiveQty(decimal allQty)
        {
            decimal newQty = 0;//计算出来的赠送数量
            try
            {
                decimal toclearqty = 0;//前面实际赠送与向上赠送的差额

                decimal qtydec = allQty / 3;

                // Formatting rounds to two decimals, so 8/3 becomes "2.67". The whole and
                // fractional parts are then cut at the point.
                string qtyStr = qtydec.ToString("0.00");
                int num = qtyStr.IndexOf(".");
                decimal smallqty = Utils.ToDecimal("0" + "." + qtyStr.Substring(num + 1));//小数部分
                decimal bigqty = Utils.ToDecimal(qtyStr.Substring(0, num));//整数部分
               
                //整数赠送方式
                if (smallqty > 0)
                {
                    // A fraction of 0.5 or less is dropped, above 0.7 adds one, and 0.51 to 0.70
                    // adds a half. For example, 10 gives 3.33 and so 3, 8 gives 2.67 and so 2.5,
                    // and 2.4 gives 0.80 and so 1.
                    if (smallqty <= Utils.ToDecimal("0.5"))
                    {
                        toclearqty = Utils.ToDecimal("0");
                    }
                    else if (smallqty > Utils.ToDecimal("0.7"))
                    {
                        toclearqty = Utils.ToDecimal("1"); 
                    }
                    else
                        toclearqty = Utils.ToDecimal("0.5");
                }
                newQty = bigqty + toclearqty;
            }
            catch (Exception ex)
            {
                // If parsing or cutting fails, the error is logged and 0 is returned.
                Log.WriteLog(typeof(FrmNumInputVIP), ex.Message);
            }
            return newQty;
        }
        #endregion
    }
}
