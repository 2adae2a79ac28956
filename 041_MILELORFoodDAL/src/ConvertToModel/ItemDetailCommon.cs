/*
 * Turns ADO.NET DataTable rows into item model lists for derived data-access classes: ToModel
 * builds bi_itemParam items, CsToModel builds bi_itemcs_detailParam rows and ToModelcs builds
 * bi_itemcsParam rows. Each method reads columns by name, so the query that fills the table must
 * return every column the method reads. The one exception is print_flag in ToModel, which is
 * checked before it is read. The three methods share no state and can be called in any order. They
 * differ on a null table: ToModel needs a table, CsToModel returns null and ToModelcs returns an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// Has only protected conversion helpers, so they are reached through a subclass, alongside
    /// whatever BaseCommon supplies.
    /// </summary>
    public class ItemDetailCommon : BaseCommon
    {
        /// <summary>
        /// dt转model列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        protected List<bi_itemParam> ToModel(DataTable dt)
        {
            // Builds one bi_itemParam for each non-null row; dt itself is used without a check, so
            // callers must pass a table, and an empty table yields an empty list.
            List<bi_itemParam> modelList = new List<bi_itemParam>();
            bi_itemParam model;
            foreach (DataRow row in dt.Rows)
            {
                if (row != null)
                {
                    model = new bi_itemParam();
                    // softid and item_id go through int.Parse, so blank text leaves the default,
                    // but text such as "12.5" or "abc" throws FormatException and stops the whole
                    // conversion.
                    if (row["softid"] != null && Utils.ToStringEx(row["softid"]) != "")
                    {
                        model.softid = int.Parse(Utils.ToStringEx(row["softid"]));
                    }
                    if (row["item_id"] != null && Utils.ToStringEx(row["item_id"]) != "")
                    {
                        model.item_id = int.Parse(Utils.ToStringEx(row["item_id"]));
                    }
                    // String columns are copied whenever the indexer returns a non-null object,
                    // with no blank check, so an empty value becomes whatever Utils.ToStringEx
                    // yields for it.
                    if (row["cls_no"] != null)
                    {
                        model.cls_no = Utils.ToStringEx(row["cls_no"]);
                    }
                    if (row["brand_no"] != null)
                    {
                        model.brand_no = Utils.ToStringEx(row["brand_no"]);
                    }
                    if (row["item_flag"] != null)
                    {
                        model.item_flag = Utils.ToStringEx(row["item_flag"]);
                    }
                    if (row["item_subno"] != null)
                    {
                        model.item_subno = Utils.ToStringEx(row["item_subno"]);
                    }
                    if (row["item_barcode"] != null)
                    {
                        model.item_barcode = Utils.ToStringEx(row["item_barcode"]);
                    }
                    if (row["item_name"] != null)
                    {
                        model.item_name = Utils.ToStringEx(row["item_name"]);
                    }
                    if (row["item_alias"] != null)
                    {
                        model.item_alias = Utils.ToStringEx(row["item_alias"]);
                    }
                    if (row["py_code"] != null)
                    {
                        model.py_code = Utils.ToStringEx(row["py_code"]);
                    }
                    if (row["unit_no"] != null)
                    {
                        model.unit_no = Utils.ToStringEx(row["unit_no"]);
                    }
                    if (row["maxunit_no"] != null)
                    {
                        model.maxunit_no = Utils.ToStringEx(row["maxunit_no"]);
                    }
                    // Decimal and integer columns are converted only when their text form is
                    // non-empty, so a blank value leaves the model property at its initial value
                    // instead of converting an empty string.
                    if (row["unit_factor"] != null && Utils.ToStringEx(row["unit_factor"]) != "")
                    {
                        model.unit_factor = Utils.ToDecimal(row["unit_factor"]);
                    }
                    if (row["item_size"] != null)
                    {
                        model.item_size = Utils.ToStringEx(row["item_size"]);
                    }
                    if (row["in_prc"] != null && Utils.ToStringEx(row["in_prc"]) != "")
                    {
                        model.in_prc = Utils.ToDecimal(row["in_prc"]);
                    }
                    if (row["sale_prc"] != null && Utils.ToStringEx(row["sale_prc"]) != "")
                    {
                        // The sale price is kept twice: sale_prc may later be replaced by salepri,
                        // while sale_prc_bak keeps the value read from sale_prc.
                        model.sale_prc = Utils.ToDecimal(row["sale_prc"]);
                        model.sale_prc_bak = Utils.ToDecimal(row["sale_prc"]);
                    }
                    if (row["vipdesk_prc"] != null && Utils.ToStringEx(row["vipdesk_prc"]) != "")
                    {
                        model.vipdesk_prc = Utils.ToDecimal(row["vipdesk_prc"]);
                    }
                    if (row["sup_no"] != null)
                    {
                        model.sup_no = Utils.ToStringEx(row["sup_no"]);
                    }
                    if (row["item_status"] != null)
                    {
                        model.item_status = Utils.ToStringEx(row["item_status"]);
                    }
                    if (row["integral_rate"] != null && Utils.ToStringEx(row["integral_rate"]) != "")
                    {
                        model.integral_rate = Utils.ToDecimal(row["integral_rate"]);
                    }
                    if (row["sale_flag"] != null)
                    {
                        model.sale_flag = Utils.ToStringEx(row["sale_flag"]);
                    }
                    if (row["stock_flag"] != null)
                    {
                        model.stock_flag = Utils.ToStringEx(row["stock_flag"]);
                    }
                    if (row["zk_flag"] != null)
                    {
                        model.zk_flag = Utils.ToStringEx(row["zk_flag"]);
                    }
                    if (row["item_sort"] != null && Utils.ToStringEx(row["item_sort"]) != "")
                    {
                        model.item_sort = Utils.ToIntEx(row["item_sort"]);
                    }
                    if (row["big_inprc"] != null && Utils.ToStringEx(row["big_inprc"]) != "")
                    {
                        model.big_inprc = Utils.ToDecimal(row["big_inprc"]);
                    }
                    if (row["big_saleprc"] != null && Utils.ToStringEx(row["big_saleprc"]) != "")
                    {
                        model.big_saleprc = Utils.ToDecimal(row["big_saleprc"]);
                    }
                    if (row["big_vipprc"] != null && Utils.ToStringEx(row["big_vipprc"]) != "")
                    {
                        model.big_vipprc = Utils.ToDecimal(row["big_vipprc"]);
                    }
                    if (row["big_barcode"] != null)
                    {
                        model.big_barcode = Utils.ToStringEx(row["big_barcode"]);
                    }
                    // salepri, when present and non-blank, overrides sale_prc; for example
                    // sale_prc 20 and salepri 18 give sale_prc 18 and sale_prc_bak 20.
                    if (row["salepri"] != null && Utils.ToStringEx(row["salepri"]) != "")
                    {
                        model.sale_prc = Utils.ToDecimal(row["salepri"]);
                    }
                    // print_flag is the only column tested for existence, so tables from queries
                    // that leave it out still convert and leave print_flag unset.
                    if (dt.Columns.Contains("print_flag"))
                    {
                        model.print_flag = Utils.ToStringEx(row["print_flag"]);
                    }
                    // itemcs_flag and cs_qty are read without any check, so the source table must
                    // contain both; cs_qty is stored as item_qty.
                    model.itemcs_flag = Utils.ToStringEx(row["itemcs_flag"]);// 是否配菜
                    model.item_qty =Utils.ToDecimal(row["cs_qty"]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 菜肴转做法数据转模型
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected List<bi_itemcs_detailParam> CsToModel(DataTable dts)
        {
            // Maps each row into a bi_itemcs_detailParam, reading all nine columns unconditionally
            // through the Utils converters; a null table returns null rather than an empty list,
            // so callers must test for null.
            List<bi_itemcs_detailParam> list = new List<bi_itemcs_detailParam>();
            bi_itemcs_detailParam detailParam = null;

            if (dts == null)
            { return null; }
            // Unlike ToModel, rows are not null-checked here, and a missing column is not skipped.
            foreach (DataRow dr in dts.Rows)
            {
                detailParam = new bi_itemcs_detailParam();
                detailParam.softid = Utils.ToIntEx(dr["softid"]);
                detailParam.item_id = Utils.ToIntEx(dr["item_id"]);
                detailParam.child_id = Utils.ToIntEx(dr["child_id"]);
                detailParam.chg_id = Utils.ToIntEx(dr["chg_id"]);
                detailParam.sort_id = Utils.ToIntEx(dr["sort_id"]);
                detailParam.cs_qty = Utils.ToDecimal(dr["cs_qty"]);
                detailParam.add_amt = Utils.ToDecimal(dr["add_amt"]);
                detailParam.last_date = Utils.ToDateTimeEx(dr["last_date"]);
                detailParam.last_change = Utils.ToIntEx(dr["last_change"]);
                list.Add(detailParam);
            }
            return list;
        }

        protected List<bi_itemcsParam> ToModelcs(DataTable dt)
        {
            // Always returns a list, never null: a null table, a null Rows collection or zero rows
            // all give an empty list.
            List<bi_itemcsParam> modelList = new List<bi_itemcsParam>();

            // The null-conditional chain makes Count a nullable int; comparing null with > 0
            // yields false, so the loop is skipped instead of throwing.
            if ((dt?.Rows?.Count) > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    bi_itemcsParam model = new bi_itemcsParam();
                    model.softid = Utils.ToIntEx(row["softid"]);
                    model.item_id = Utils.ToIntEx(row["item_id"]);
                    model.child_id = Utils.ToIntEx(row["child_id"]);
                    // tcchg_flag is the only string column here; the other six fields go through
                    // the int and decimal converters.
                    model.tcchg_flag = Utils.ToStringEx(row["tcchg_flag"]);
                    model.sort_id = Utils.ToIntEx(row["sort_id"]);
                    model.cs_qty = Utils.ToDecimal(row["cs_qty"]);
                    model.add_prc = Utils.ToDecimal(row["add_prc"]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }
    }
}
