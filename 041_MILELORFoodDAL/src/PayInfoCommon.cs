/*
 * Converts a DataTable of payment-method settings into bi_payinfoParam objects. Each property is
 * filled only when its column is present, so the one mapper serves queries that return different
 * column subsets. coin_rate and the minimum and maximum pay and change limits are converted as
 * decimals; every other field is read as a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class PayInfoCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<bi_payinfoParam> ToModel(DataTable dts)
        {
            List<bi_payinfoParam> list = new List<bi_payinfoParam>();
            bi_payinfoParam item = null;
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    item = new bi_payinfoParam();
                    if (dts.Columns.Contains("coin_name"))
                    {
                        item.coin_name = Utils.ToStringEx(row["coin_name"]);
                    }
                    if (dts.Columns.Contains("coin_no"))
                    {
                        item.coin_no = Utils.ToStringEx(row["coin_no"]);
                    }
                    if (dts.Columns.Contains("coin_rate"))
                    {
                        item.coin_rate = Utils.ToDecimal(row["coin_rate"]);
                    }
                    if (dts.Columns.Contains("maxchg_amt"))
                    {
                        item.maxchg_amt = Utils.ToDecimal(row["maxchg_amt"]);
                    }
                    if (dts.Columns.Contains("maxpay_amt"))
                    {
                        item.maxpay_amt = Utils.ToDecimal(row["maxpay_amt"]);
                    }
                    if (dts.Columns.Contains("minchg_amt"))
                    {
                        item.minchg_amt = Utils.ToDecimal(row["minchg_amt"]);
                    }
                    if (dts.Columns.Contains("minpay_amt"))
                    {
                        item.minpay_amt = Utils.ToDecimal(row["minpay_amt"]);
                    }
                    if (dts.Columns.Contains("pay_name"))
                    {
                        item.pay_name = Utils.ToStringEx(row["pay_name"]);
                    }
                    if (dts.Columns.Contains("pay_status"))
                    {
                        item.pay_status = Utils.ToStringEx(row["pay_status"]);
                    }
                    if (dts.Columns.Contains("pay_type"))
                    {
                        item.pay_type = Utils.ToStringEx(row["pay_type"]);
                    }
                    // The column name pay_typeName differs from the property name payTypeName.
                    // Renaming either one means updating this mapping line as well.
                    if (dts.Columns.Contains("pay_typeName"))
                    {
                        item.payTypeName = Utils.ToStringEx(row["pay_typeName"]);
                    }
                    if (dts.Columns.Contains("pay_way"))
                    {
                        item.pay_way = Utils.ToStringEx(row["pay_way"]);
                    }
                    if (dts.Columns.Contains("pay_flag"))
                    {
                        item.pay_flag = Utils.ToStringEx(row["pay_flag"]);
                    }
                    // Each iteration adds the object it just created, so the list length always
                    // equals the row count.
                    list.Add(item);
                }
            }
            return list;
        }
        public PayInfoCommon()
            : base()
        { }

    }
}
