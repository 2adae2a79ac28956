/*
 * Builds pos_deal objects from DataTables in two ways. ToModels expects a fixed set of ten columns
 * and reads each one unconditionally. ToDealModels checks for every column first and also maps
 * fini_amt into CountPrice. The two also differ on a null table: ToModels returns an empty list,
 * while ToDealModels returns null. ToDealModels is public and ToModels is protected virtual.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    public class PosDealCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<pos_deal> ToModels(DataTable dts)
        {
            List<pos_deal> list = new List<pos_deal>();
            pos_deal item = null;
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    item = new pos_deal();
                    item.softid = Utils.ToIntEx(row["softid"]);
                    item.deal_no = Utils.ToStringEx(row["deal_no"]);
                    item.jh_no = Utils.ToStringEx(row["jh_no"]);
                    item.branch_no = Utils.ToStringEx(row["branch_no"]);
                    item.oper_id = Utils.ToStringEx(row["oper_id"]);
                    item.start_date = Utils.ToDateTimeEx(row["start_date"]);
                    item.work_amt = Utils.ToDecimal(row["work_amt"]);
                    item.end_date = Utils.ToDateTimeEx(row["end_date"]);
                    item.appr_flag = Utils.ToStringEx(row["appr_flag"]);
                    item.appr_date = Utils.ToDateTimeEx(row["appr_date"]);
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public virtual List<pos_deal> ToDealModels(DataTable dts)
        {
            List<pos_deal> list = new List<pos_deal>();
            // This initial object is never added; the loop creates a new one for each row.
            pos_deal item = new pos_deal();
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                item = new pos_deal();
                if (dr.Table.Columns.Contains("softid"))
                {
                    item.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("deal_no"))
                {
                    item.deal_no = Utils.ToStringEx(dr["deal_no"]);
                }
                if (dr.Table.Columns.Contains("jh_no"))
                {
                    item.jh_no = Utils.ToStringEx(dr["jh_no"]);
                }
                if (dr.Table.Columns.Contains("branch_no"))
                {
                    item.branch_no = Utils.ToStringEx(dr["branch_no"]);
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    item.oper_id = Utils.ToStringEx(dr["oper_id"]);
                }
                if (dr.Table.Columns.Contains("start_date"))
                {
                    item.start_date = Utils.ToDateTimeEx(dr["start_date"]);
                }
                if (dr.Table.Columns.Contains("work_amt"))
                {
                    item.work_amt = Utils.ToDecimal(dr["work_amt"]);
                }
                if (dr.Table.Columns.Contains("end_date"))
                {
                    item.end_date = Utils.ToDateTimeEx(dr["end_date"]);
                }
                if (dr.Table.Columns.Contains("appr_flag"))
                {
                    item.appr_flag = Utils.ToStringEx(dr["appr_flag"]);
                }
                if (dr.Table.Columns.Contains("appr_date"))
                {
                    item.appr_date = Utils.ToDateTimeEx(dr["appr_date"]);
                }
                // There is no property named fini_amt, so its value goes into CountPrice. ToModels
                // does not read this column at all.
                if (dr.Table.Columns.Contains("fini_amt"))
                {
                    item.CountPrice = Utils.ToDecimal(dr["fini_amt"]);
                }
                list.Add(item);
            }
            return list;
        }

        public PosDealCommon()
            : base()
        { }

    }
}
