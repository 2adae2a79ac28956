/*
 * Maps a DataTable of deal flow records to pos_dealflow objects through one protected virtual
 * method. Each of the fifteen columns is copied only when the table has it. softid is read as an
 * integer; coin_rate and the amounts as decimals; start_time, end_time and jxc_date as DateTime
 * values; the rest as strings.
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
    public class PosDealFlowCommon : BaseCommon
    {
        /// <summary>
        /// A null table returns null rather than an empty list, while an empty table returns an
        /// empty list. Rows map one-to-one and in order, and an absent column leaves its property
        /// at the default.
        /// </summary>
        protected virtual List<pos_dealflow> ToDealModels(DataTable dts)
        {
            List<pos_dealflow> list = new List<pos_dealflow>();
            // The loop replaces this object before it is used, so only the per-row instances reach
            // the list.
            pos_dealflow item = new pos_dealflow();
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                item = new pos_dealflow();
                if (dr.Table.Columns.Contains("softid"))
                {
                    item.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("deal_no"))
                {
                    item.deal_no = Utils.ToStringEx(dr["deal_no"]);
                }
                if (dr.Table.Columns.Contains("pay_way"))
                {
                    item.pay_way = Utils.ToStringEx(dr["pay_way"]);
                }
                if (dr.Table.Columns.Contains("app_type"))
                {
                    item.app_type = Utils.ToStringEx(dr["app_type"]);
                }
                if (dr.Table.Columns.Contains("branch_jg"))
                {
                    item.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                }
                // Column names here, such as jh and start_time, differ from the jh_no and
                // start_date that PosDealCommon reads for pos_deal, so the two mappers cannot
                // share a query.
                if (dr.Table.Columns.Contains("jh"))
                {
                    item.jh = Utils.ToStringEx(dr["jh"]);
                }
                if (dr.Table.Columns.Contains("work_no"))
                {
                    item.work_no = Utils.ToStringEx(dr["work_no"]);
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    item.oper_id = Utils.ToStringEx(dr["oper_id"]);
                }
                if (dr.Table.Columns.Contains("start_time"))
                {
                    item.start_time = Utils.ToDateTimeEx(dr["start_time"]);
                }
                if (dr.Table.Columns.Contains("end_time"))
                {
                    item.end_time = Utils.ToDateTimeEx(dr["end_time"]);
                }
                if (dr.Table.Columns.Contains("coin_rate"))
                {
                    item.coin_rate = Utils.ToDecimal(dr["coin_rate"]);
                }
                if (dr.Table.Columns.Contains("fini_amt"))
                {
                    item.fini_amt = Utils.ToDecimal(dr["fini_amt"]);
                }
                if (dr.Table.Columns.Contains("up_amt"))
                {
                    item.up_amt = Utils.ToDecimal(dr["up_amt"]);
                }
                if (dr.Table.Columns.Contains("up_flag"))
                {
                    item.up_flag = Utils.ToStringEx(dr["up_flag"]);
                }
                if (dr.Table.Columns.Contains("jxc_date"))
                {
                    item.jxc_date = Utils.ToDateTimeEx(dr["jxc_date"]);
                }


                list.Add(item);
            }
            return list;
        }

        public PosDealFlowCommon()
            : base()
        { }

    }
}
