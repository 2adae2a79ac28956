/*
 * Maps a DataTable of other-payment records to pos_otherpay_flow objects. It reads only pay_name,
 * pay_type and m_memo, and each one only when the table has that column.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL
{
    public class OtherPayCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<pos_otherpay_flow> ToModel(DataTable dts)
        {
            List<pos_otherpay_flow> list = new List<pos_otherpay_flow>();
            pos_otherpay_flow item = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    item = new pos_otherpay_flow();
                    if (dts.Columns.Contains("pay_name"))
                    {
                        item.pay_name = Utils.ToStringEx(dr["pay_name"]);
                    }
                    if (dts.Columns.Contains("pay_type"))
                    {
                        item.pay_type = Utils.ToStringEx(dr["pay_type"]);
                    }
                    if (dts.Columns.Contains("m_memo"))
                    {
                        item.m_memo = Utils.ToStringEx(dr["m_memo"]);
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public OtherPayCommon()
            : base()
        { }

    }
}
