/*
 * Maps a DataTable of sale master records to pos_master objects. Thirty-seven columns are required
 * and read unconditionally. order_type, tablet_no, kc_dr_no and totalPaymat are optional and
 * checked for first. A null table returns null; otherwise each row yields one new object in table
 * order.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    public class PosSaleCommon : BaseCommon
    {
        /// <summary>
        /// Because the DataRow indexer throws ArgumentException for an unknown column, the query
        /// feeding this method must select every required column, including dr_name, sect_name and
        /// sign_time. Amount fields go through Utils.ToDecimal and date fields through
        /// Utils.ToDateTimeEx. sign_time is kept as a string.
        /// </summary>
        protected virtual List<pos_master> ToMasterModels(DataTable dts)
        {
            List<pos_master> list = new List<pos_master>();
            // This object is overwritten on the first row, so it never reaches the list.
            pos_master item = new pos_master();
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                item = new pos_master();
                item.softid = Utils.ToIntEx(dr["softid"]);
                item.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                item.sheet_type = Utils.ToStringEx(dr["sheet_type"]);
                item.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                item.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                item.oper_txt = Utils.ToStringEx(dr["oper_txt"]);
                item.deal_no = Utils.ToStringEx(dr["deal_no"]);
                item.oper_id = Utils.ToStringEx(dr["oper_id"]);
                item.jh_no = Utils.ToStringEx(dr["jh_no"]);
                item.vip_no = Utils.ToStringEx(dr["vip_no"]);
                item.org_amt = Utils.ToDecimal(dr["org_amt"]);
                item.real_amt = Utils.ToDecimal(dr["real_amt"]);
                item.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                item.ml_amt = Utils.ToDecimal(dr["ml_amt"]);
                item.ret_flag = Utils.ToStringEx(dr["ret_flag"]);
                item.appr_flag = Utils.ToStringEx(dr["appr_flag"]);
                item.pos_memo = Utils.ToStringEx(dr["pos_memo"]);
                item.dr_no = Utils.ToStringEx(dr["dr_no"]);
                item.cust_name = Utils.ToStringEx(dr["cust_name"]);
                item.cust_tel = Utils.ToStringEx(dr["cust_tel"]);
                item.cust_addr = Utils.ToStringEx(dr["cust_addr"]);
                item.sect_no = Utils.ToStringEx(dr["sect_no"]);
                item.sale_type = Utils.ToStringEx(dr["sale_type"]);
                item.pay_status = Utils.ToStringEx(dr["pay_status"]);
                item.service_amt = Utils.ToDecimal(dr["service_amt"]);
                item.service_man = Utils.ToStringEx(dr["service_man"]);
                item.zk_man = Utils.ToStringEx(dr["zk_man"]);
                item.order_no = Utils.ToStringEx(dr["order_no"]);
                item.order_amt = Utils.ToDecimal(dr["order_amt"]);
                item.free_amt = Utils.ToDecimal(dr["free_amt"]);
                item.drsheet_no = Utils.ToStringEx(dr["drsheet_no"]);
                item.pos_frm = Utils.ToStringEx(dr["pos_frm"]);
                item.dr_name = Utils.ToStringEx(dr["dr_name"]);
                item.sect_name = Utils.ToStringEx(dr["sect_name"]);
                item.sign_time = Utils.ToStringEx(dr["sign_time"]);
                item.settle_date = Utils.ToDateTimeEx(dr["settle_date"]);
                item.discount = Utils.ToDecimal(dr["discount"]);
                // These optional columns let the same mapper serve queries with or without the
                // order, tablet and kc_dr_no details. Absent ones leave their properties at the
                // defaults.
                if (dr.Table.Columns.Contains("order_type"))
                {
                    item.order_type = Utils.ToStringEx(dr["order_type"]);
                }
                if (dr.Table.Columns.Contains("tablet_no"))
                {
                    item.tablet_no = Utils.ToStringEx(dr["tablet_no"]);
                }
                if (dr.Table.Columns.Contains("kc_dr_no"))
                {
                    item.kc_dr_no = Utils.ToStringEx(dr["kc_dr_no"]);
                }
                // The column totalPaymat fills the property totalPay_amt. When the column is
                // absent, the property is set to 0 explicitly; when it is present, the row value
                // is converted.
                if (dr.Table.Columns.Contains("totalPaymat"))
                {
                    if (dr["totalPaymat"] != null && dr["totalPaymat"].ToString() != null)
                    {
                        item.totalPay_amt = Utils.ToDecimal(dr["totalPaymat"]);
                    }
                }
                else
                    item.totalPay_amt = 0;
                list.Add(item);
            }
            return list;
        }

        public PosSaleCommon()
            : base()
        { }
    }
}
