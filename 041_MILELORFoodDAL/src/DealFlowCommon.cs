/*
 * Maps a DataTable of shift-flow rows into pos_dealflow objects in row order, one object per row.
 * Every field is optional: a missing column leaves its property at the default. The same method
 * therefore serves queries that select any subset of the fifteen columns it knows.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：交班流水相关信息管理
    /// </summary>
    public class DealFlowCommon : BaseCommon
    {
        #region 指定字段对应交班流水实体数据
        /// <summary>
        /// Returns null for a null table and an empty list for a table with no rows, so callers
        /// need to handle both results.
        /// </summary>
        protected virtual List<pos_dealflow> ToModel(global::System.Data.DataTable dts)
        {
            List<pos_dealflow> MenusList = new List<pos_dealflow>();
            MILELOR.Food.Model.pos_dealflow Menus = new pos_dealflow();
            if (dts == null)
            {
                return null;
            }
            foreach (global::System.Data.DataRow dr in dts.Rows)
            {
                // A fresh object per row keeps rows from overwriting each other. If this line
                // moved out of the loop, every list entry would point to one object holding the
                // last row's values.
                Menus = new pos_dealflow();
                if (dr.Table.Columns.Contains("softid"))
                {
                    Menus.softid = dr["softid"].ToIntEx();
                }
                if (dr.Table.Columns.Contains("deal_no"))
                {
                    Menus.deal_no = dr["deal_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("pay_way"))
                {
                    Menus.pay_way = dr["pay_way"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("app_type"))
                {
                    Menus.app_type = dr["app_type"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("branch_jg"))
                {
                    Menus.branch_jg = dr["branch_jg"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("jh"))
                {
                    Menus.jh = dr["jh"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("work_no"))
                {
                    Menus.work_no = dr["work_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    Menus.oper_id = dr["oper_id"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("start_time"))
                {
                    Menus.start_time = dr["start_time"].ToDateTimeEx();
                }
                if (dr.Table.Columns.Contains("end_time"))
                {
                    Menus.end_time = dr["end_time"].ToDateTimeEx();
                }
                // coin_rate, fini_amt and up_amt are read as decimals. The amounts keep their own
                // property names here, whereas the handover mapper puts fini_amt into CountPrice.
                if (dr.Table.Columns.Contains("coin_rate"))
                {
                    Menus.coin_rate = dr["coin_rate"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("fini_amt"))
                {
                    Menus.fini_amt = dr["fini_amt"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("up_amt"))
                {
                    Menus.up_amt = dr["up_amt"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("up_flag"))
                {
                    Menus.up_flag = dr["up_flag"].ToStringEx();
                }
                // jxc_date is converted with ToDateTimeEx, the same as start_time and end_time.
                if (dr.Table.Columns.Contains("jxc_date"))
                {
                    Menus.jxc_date = dr["jxc_date"].ToDateTimeEx();
                }
                MenusList.Add(Menus);
            }
            return MenusList;
        }
        #endregion 指定字段对应交班流水实体数据
    }
}
