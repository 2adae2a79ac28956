/*
 * Turns each row of a DataTable into a bi_tasteParam, copying whichever of ten taste columns the
 * table contains, and returns the objects in row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class TasteCommon  : BaseCommon
    {
        protected virtual List<bi_tasteParam> ToModel(DataTable dts)
        {
            List<bi_tasteParam> results = new List<bi_tasteParam>();
            bi_tasteParam result = null;

            // A null table yields an empty list.
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    result = new bi_tasteParam();
                    // dr.Table is the same table as dts, so each check gives the same answer for
                    // every row. Each check keeps the indexer from throwing on an absent column
                    // and leaves that property at its initial value.
                    if (dr.Table.Columns.Contains("softid")) { result.softid = Utils.ToIntEx(dr["softid"]); }
                    if (dr.Table.Columns.Contains("taste_no")) { result.taste_no = Utils.ToStringEx(dr["taste_no"]); }
                    if (dr.Table.Columns.Contains("taste_name")) { result.taste_name = Utils.ToStringEx(dr["taste_name"]); }
                    if (dr.Table.Columns.Contains("taste_type")) { result.taste_type = Utils.ToStringEx(dr["taste_type"]); }
                    if (dr.Table.Columns.Contains("qty_dou")) { result.qty_dou = Utils.ToStringEx(dr["qty_dou"]); }
                    if (dr.Table.Columns.Contains("add_type")) { result.add_type = Utils.ToStringEx(dr["add_type"]); }
                    // add_range is the only decimal field, and softid and taste_sort are the only
                    // integers. qty_dou is copied as text.
                    if (dr.Table.Columns.Contains("add_range")) { result.add_range = Utils.ToDecimal(dr["add_range"]); }
                    if (dr.Table.Columns.Contains("taste_sort")) { result.taste_sort = Utils.ToIntEx(dr["taste_sort"]); }
                    if (dr.Table.Columns.Contains("addchg_flag")) { result.addchg_flag = Utils.ToStringEx(dr["addchg_flag"]); }
                    if (dr.Table.Columns.Contains("py_code")) { result.py_code = Utils.ToStringEx(dr["py_code"]); }
                    results.Add(result);
                }
            }

            return results;
        }
    }
}
