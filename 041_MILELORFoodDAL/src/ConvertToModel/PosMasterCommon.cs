/*
 * Converts POS sheet header rows from a DataTable into pos_master models, one per row, in table
 * order. Most columns are read directly and must exist. Names, discount, order and jxc fields are
 * copied only when the query supplied them. A null table or null Rows yields an empty list rather
 * than null, so callers can iterate the result without a null check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// POS出库主表结构类
    /// </summary>
    public class PosMasterCommon : BaseCommon
    {
        /// <summary>
        /// Columns read without a Contains guard, such as sheet_no, real_amt or settle_date, must
        /// be in the query, or reading them throws ArgumentException.
        /// </summary>
        protected List<pos_master> MasterToModel(DataTable dts)
        {
            var list = new List<pos_master>();
            pos_master model = null;
            if (dts == null || dts.Rows == null) return list;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_master();
                model.softid = dr["softid"].ToIntEx();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_type = dr["sheet_type"].ToStringEx();
                model.branch_jg = dr["branch_jg"].ToStringEx();
                // oper_date and settle_date go through ToDateTimeEx, while sign_time, jxc_time and
                // jxc_date are kept as strings.
                model.oper_date = dr["oper_date"].ToDateTimeEx();
                model.oper_txt = dr["oper_txt"].ToStringEx();
                model.deal_no = dr["deal_no"].ToStringEx();
                model.oper_id = dr["oper_id"].ToStringEx();

                // dts.Columns and dr.Table.Columns refer to the same table here, so the two styles
                // of guard in this method are equivalent.
                if (dts.Columns.Contains("oper_name"))
                    model.oper_name = dr["oper_name"].ToStringEx();
                model.jh_no = dr["jh_no"].ToStringEx();
                model.vip_no = dr["vip_no"].ToStringEx();
                // org_amt, real_amt, pay_amt and ml_amt are copied as decimals independently; none
                // is computed from another here.
                model.org_amt = dr["org_amt"].ToDecimal();
                model.real_amt = dr["real_amt"].ToDecimal();
                model.pay_amt = dr["pay_amt"].ToDecimal();
                model.ml_amt = dr["ml_amt"].ToDecimal();
                model.ret_flag = dr["ret_flag"].ToStringEx();
                model.appr_flag = dr["appr_flag"].ToStringEx();
                model.pos_memo = dr["pos_memo"].ToStringEx();
                model.dr_no = dr["dr_no"].ToStringEx();
                if (dr.Table.Columns.Contains("cust_name"))
                    model.cust_name = dr["cust_name"].ToStringEx();
                model.cust_tel = dr["cust_tel"].ToStringEx();
                model.cust_addr = dr["cust_addr"].ToStringEx();
                model.sect_no = dr["sect_no"].ToStringEx();
                model.sale_type = dr["sale_type"].ToStringEx();
                model.pay_status = dr["pay_status"].ToStringEx();
                model.service_amt = dr["service_amt"].ToDecimal();
                model.service_man = dr["service_man"].ToStringEx();
                model.zk_man = dr["zk_man"].ToStringEx();
                model.order_no = dr["order_no"].ToStringEx();
                model.order_amt = dr["order_amt"].ToDecimal();
                model.free_amt = dr["free_amt"].ToDecimal();
                model.drsheet_no = dr["drsheet_no"].ToStringEx();
                model.pos_frm = dr["pos_frm"].ToStringEx();
                if (dts.Columns.Contains("dr_name"))
                    model.dr_name = dr["dr_name"].ToStringEx();
                if (dr.Table.Columns.Contains("sect_name"))
                    model.sect_name = dr["sect_name"].ToStringEx();
                model.sign_time = dr["sign_time"].ToStringEx();
                model.settle_date = dr["settle_date"].ToDateTimeEx();
                if (dr.Table.Columns.Contains("discount"))
                    model.discount = dr["discount"].ToDecimal();
                if (dr.Table.Columns.Contains("order_type"))
                    model.order_type = dr["order_type"].ToStringEx();
                if (dr.Table.Columns.Contains("tablet_no"))
                    model.tablet_no = dr["tablet_no"].ToStringEx();
                if (dr.Table.Columns.Contains("kc_dr_no"))
                    model.kc_dr_no = dr["kc_dr_no"].ToStringEx();
                if (dr.Table.Columns.Contains("pos_memo"))
                    model.pos_memo = dr["pos_memo"].ToStringEx();
                // The column totalPaymat maps to the property totalPay_amt. When the column is
                // absent the amount is set to 0 instead of being left at the model default; when
                // it is present the cell is converted with ToDecimal.
                if (dr.Table.Columns.Contains("totalPaymat"))
                {
                    if (dr["totalPaymat"] != null && dr["totalPaymat"].ToString() != null)
                        model.totalPay_amt = dr["totalPaymat"].ToDecimal();
                }
                else
                    model.totalPay_amt = 0;
                if (dr.Table.Columns.Contains("jxc_time"))
                    model.jxc_time = dr["jxc_time"].ToStringEx();
                if (dr.Table.Columns.Contains("jxc_date"))
                    model.jxc_date = dr["jxc_date"].ToStringEx();
                list.Add(model);
            }
            return list;
        }
    }
}
