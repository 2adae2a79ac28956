/*
 * Builds pos_deal objects from a DataTable of shift-handover records, one per row, reading each
 * field only when its column exists. softid goes through ToIntEx and the amounts through
 * ToDecimal. The three date columns go through ToDateTimeEx and the text columns through
 * ToStringEx.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：交班相关信息管理
    /// </summary>
    public class DealCommon : BaseCommon
    {
        #region 指定字段对应交班实体数据
        /// <summary>
        /// A null table returns null; a table with no rows returns an empty list.
        /// </summary>
        protected virtual List<pos_deal> ToModel(global::System.Data.DataTable dts)
        {
            List<pos_deal> MenusList = new List<pos_deal>();
            // The instance created here is replaced at the top of every loop pass. Each row
            // therefore gets its own object, and the list never holds the same reference twice.
            MILELOR.Food.Model.pos_deal Menus = new pos_deal();
            if (dts == null)
            {
                return null;
            }
            foreach (global::System.Data.DataRow dr in dts.Rows)
            {
                Menus = new pos_deal();
                // Checking dr.Table.Columns is the same test as checking dts.Columns, since every
                // row being enumerated belongs to dts.
                if (dr.Table.Columns.Contains("softid"))
                {
                    Menus.softid = dr["softid"].ToIntEx();
                }
                if (dr.Table.Columns.Contains("deal_no"))
                {
                    Menus.deal_no = dr["deal_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("jh_no"))
                {
                    Menus.jh_no = dr["jh_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("branch_no"))
                {
                    Menus.branch_no = dr["branch_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    Menus.oper_id = dr["oper_id"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("start_date"))
                {
                    Menus.start_date = dr["start_date"].ToDateTimeEx();
                }
                if (dr.Table.Columns.Contains("work_amt"))
                {
                    Menus.work_amt = dr["work_amt"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("end_date"))
                {
                    Menus.end_date = dr["end_date"].ToDateTimeEx();
                }
                if (dr.Table.Columns.Contains("appr_flag"))
                {
                    Menus.appr_flag = dr["appr_flag"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("appr_date"))
                {
                    Menus.appr_date = dr["appr_date"].ToDateTimeEx();
                }
                // The fini_amt column fills CountPrice, not a property of the same name.
                if (dr.Table.Columns.Contains("fini_amt"))
                {
                    Menus.CountPrice = dr["fini_amt"].ToDecimal();
                }
                MenusList.Add(Menus);
            }
            return MenusList;
        }
        #endregion 指定字段对应交班实体数据
    }
}
