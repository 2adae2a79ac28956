/*
 * Converts query results into models: MasterToModel builds one pi_masterParam per master row, and
 * DetailToModel builds one pi_detailParam per detail row. The two methods are independent, each
 * takes its own DataTable and they share no state; both map softid and sheet_no columns when
 * present. Every field is guarded by a Columns.Contains check, so a query that selects only some
 * columns still maps, leaving the unselected fields at the model's defaults. A null table makes
 * either method return an empty list, never null.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class RuKuYanShouDanCommon : BaseCommon
    {
        /// <summary>
        /// Returns masters in the table's row order. Example: a table with columns sheet_no and
        /// sheet_amt and two rows gives two models, each with only sheet_no and sheet_amt set and
        /// softid, dates and names left at their defaults.
        /// </summary>
        protected virtual List<pi_masterParam> MasterToModel(DataTable dts)
        {
            List<pi_masterParam> masters = new List<pi_masterParam>();
            pi_masterParam master = null;

            // A null table skips the loop and returns the empty list built above.
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    // A fresh instance per row; reusing one object would make every list entry the
                    // same reference holding the last row.
                    master = new pi_masterParam();
                    // The column test is against the table, not the row, so its result is the same
                    // for every row; it lets one mapper serve queries with different column lists.
                    if (dts.Columns.Contains("softid"))
                    {
                        master.softid = Utils.ToIntEx(dr["softid"]);
                    }

                    if (dts.Columns.Contains("sheet_no"))
                    {
                        master.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }

                    if (dts.Columns.Contains("sup_no"))
                    {
                        master.sup_no = Utils.ToStringEx(dr["sup_no"]);
                    }

                    if (dts.Columns.Contains("sup_name"))
                    {
                        master.sup_name = Utils.ToStringEx(dr["sup_name"]);
                    }

                    if (dts.Columns.Contains("branch_no"))
                    {
                        master.branch_no = Utils.ToStringEx(dr["branch_no"]);
                    }

                    if (dts.Columns.Contains("branch_name"))
                    {
                        master.branch_name = Utils.ToStringEx(dr["branch_name"]);
                    }

                    // sheet_amt is read as a decimal through Utils.ToDecimal, matching the decimal
                    // amount and quantity fields of the detail mapper.
                    if (dts.Columns.Contains("sheet_amt"))
                    {
                        master.sheet_amt =Utils.ToDecimal(dr["sheet_amt"]);
                    }

                    if (dts.Columns.Contains("oper_id"))
                    {
                        master.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }

                    if (dts.Columns.Contains("deal_man"))
                    {
                        master.deal_man = Utils.ToStringEx(dr["deal_man"]);
                    }

                    // oper_date, approve_date and pay_date all go through Utils.ToDateTimeEx.
                    if (dts.Columns.Contains("oper_date"))
                    {
                        master.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    }

                    if (dts.Columns.Contains("approve_date"))
                    {
                        master.approve_date = Utils.ToDateTimeEx(dr["approve_date"]);
                    }

                    if (dts.Columns.Contains("approve_flag"))
                    {
                        master.approve_flag = Utils.ToStringEx(dr["approve_flag"]);
                    }

                    if (dts.Columns.Contains("pay_date"))
                    {
                        master.pay_date = Utils.ToDateTimeEx(dr["pay_date"]);
                    }

                    if (dts.Columns.Contains("m_memo"))
                    {
                        master.m_memo = Utils.ToStringEx(dr["m_memo"]);
                    }

                    // oper_name, deal_man_name and approve_flag_name are filled only when the
                    // query supplies those columns; without them only oper_id, deal_man and
                    // approve_flag are set among these pairs.
                    if (dts.Columns.Contains("oper_name"))
                    {
                        master.oper_name = Utils.ToStringEx(dr["oper_name"]);
                    }

                    if (dts.Columns.Contains("deal_man_name"))
                    {
                        master.deal_man_name = Utils.ToStringEx(dr["deal_man_name"]);
                    }

                    if (dts.Columns.Contains("approve_flag_name"))
                    {
                        master.approve_flag_name = Utils.ToStringEx(dr["approve_flag_name"]);
                    }

                    masters.Add(master);
                }
            }

            return masters;
        }


        /// <summary>
        /// Same pattern as MasterToModel for detail rows: one pi_detailParam per row in row order,
        /// each field copied only when its column exists. Example: a table holding just item_id,
        /// in_qty and real_prc gives models with those three fields set and every other quantity,
        /// price and name at its default.
        /// </summary>
        protected virtual List<pi_detailParam> DetailToModel(DataTable dts)
        {
            List<pi_detailParam> details = new List<pi_detailParam>();
            pi_detailParam master = null;

            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    // New object per row for the same reason as in MasterToModel.
                    master = new pi_detailParam();
                    if (dts.Columns.Contains("softid"))
                    {
                        master.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dts.Columns.Contains("sheet_no"))
                    {
                        master.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }

                    // sheet_sort and item_id are integers through Utils.ToIntEx; the quantity,
                    // pack, price, rate and amount fields below are decimals through
                    // Utils.ToDecimal.
                    if (dts.Columns.Contains("sheet_sort"))
                    {
                        master.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    }

                    if (dts.Columns.Contains("item_id"))
                    {
                        master.item_id = Utils.ToIntEx(dr["item_id"]);
                    }

                    if (dts.Columns.Contains("input_bar"))
                    {
                        master.input_bar = Utils.ToStringEx(dr["input_bar"]);
                    }

                    if (dts.Columns.Contains("max_pack"))
                    {
                        master.max_pack = Utils.ToDecimal(dr["max_pack"]);
                    }

                    if (dts.Columns.Contains("max_qty"))
                    {
                        master.max_qty = Utils.ToDecimal(dr["max_qty"]);
                    }

                    if (dts.Columns.Contains("unit_no"))
                    {
                        master.unit_no = Utils.ToStringEx(dr["unit_no"]);
                    }

                    if (dts.Columns.Contains("in_qty"))
                    {
                        master.in_qty =Utils.ToDecimal(dr["in_qty"]);
                    }

                    if (dts.Columns.Contains("sub_qty"))
                    {
                        master.sub_qty = Utils.ToDecimal(dr["sub_qty"]);
                    }
                    if (dts.Columns.Contains("give_qty"))
                    {
                        master.give_qty = Utils.ToDecimal(dr["give_qty"]);
                    }

                    if (dts.Columns.Contains("org_prc"))
                    {
                        master.org_prc = Utils.ToDecimal(dr["org_prc"]);
                    }

                    if (dts.Columns.Contains("org_amt"))
                    {
                        master.org_amt = Utils.ToDecimal(dr["org_amt"]);
                    }

                    if (dts.Columns.Contains("real_prc"))
                    {
                        master.real_prc = Utils.ToDecimal(dr["real_prc"]);
                    }

                    if (dts.Columns.Contains("zk_rate"))
                    {
                        master.zk_rate = Utils.ToDecimal(dr["zk_rate"]);
                    }

                    if (dts.Columns.Contains("sub_amt"))
                    {
                        master.sub_amt = Utils.ToDecimal(dr["sub_amt"]);
                    }

                    // valid_date is the only date on a detail row and goes through
                    // Utils.ToDateTimeEx.
                    if (dts.Columns.Contains("valid_date"))
                    {
                        master.valid_date = Utils.ToDateTimeEx(dr["valid_date"]);
                    }

                    if (dts.Columns.Contains("curr_pack"))
                    {
                        master.curr_pack = Utils.ToDecimal(dr["curr_pack"]);
                    }

                    if (dts.Columns.Contains("m_memo"))
                    {
                        master.m_memo = Utils.ToStringEx(dr["m_memo"]);
                    }


                    // item_subno, item_barcode, item_name and item_size are read as strings and
                    // are set only when the query selects them along with the detail columns.
                    if (dts.Columns.Contains("item_subno"))
                    {
                        master.item_subno = Utils.ToStringEx(dr["item_subno"]);
                    }

                    if (dts.Columns.Contains("item_barcode"))
                    {
                        master.item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                    }

                    if (dts.Columns.Contains("item_name"))
                    {
                        master.item_name = Utils.ToStringEx(dr["item_name"]);
                    }

                    if (dts.Columns.Contains("item_size"))
                    {
                        master.item_size = Utils.ToStringEx(dr["item_size"]);
                    }

                    details.Add(master);
                }
            }

            // An empty but non-null table returns an empty list, as does a null one.
            return details;
        }
    }
}
