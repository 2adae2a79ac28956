/*
 * Maps query results into bi_cmpy_master objects for derived data-access classes. Each row becomes
 * one object, and each field is filled only if the result set contains its column, so partial
 * selects still map without errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class CmpyMasterCommon:BaseCommon
    {
        protected virtual List<bi_cmpy_master> ToModel(DataTable dts)
        {
            // The list is created up front and returned as is, so null, row-less or empty input
            // all produce an empty list, never null.
            var dselt=new List<bi_cmpy_master>();
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                bi_cmpy_master masterInfo = new bi_cmpy_master();
                foreach (DataRow item in dts.Rows)
                {
                    // Each row needs its own instance, because without this new every entry would
                    // reference one object holding the final row.
                    masterInfo = new bi_cmpy_master();
                    if (dts.Columns.Contains("softid"))
                    {
                        masterInfo.softid = Utils.ToIntEx(item["softid"]);
                    }
                    if (dts.Columns.Contains("cmpy_no"))
                    {
                        masterInfo.cmpy_no = Utils.ToStringEx(item["cmpy_no"]);
                    }
                    if (dts.Columns.Contains("cmpy_name"))
                    {
                        masterInfo.cmpy_name = Utils.ToStringEx(item["cmpy_name"]);
                    }
                    if (dts.Columns.Contains("cmpy_py"))
                    {
                        masterInfo.cmpy_py = Utils.ToStringEx(item["cmpy_py"]);
                    }
                    if (dts.Columns.Contains("cmpy_tel"))
                    {
                        masterInfo.cmpy_tel = Utils.ToStringEx(item["cmpy_tel"]);
                    }
                    if (dts.Columns.Contains("cmpy_addr"))
                    {
                        masterInfo.cmpy_addr = Utils.ToStringEx(item["cmpy_addr"]);
                    }
                    if (dts.Columns.Contains("cmpy_max"))
                    {
                        // cmpy_max and cmpy_debt are the two decimal fields and go through
                        // Utils.ToDecimal, while softid uses ToIntEx and the text fields use
                        // ToStringEx.
                        masterInfo.cmpy_max = Utils.ToDecimal(item["cmpy_max"]);
                    }
                    if (dts.Columns.Contains("cmpy_memo"))
                    {
                        masterInfo.cmpy_memo = Utils.ToStringEx(item["cmpy_memo"]);
                    }
                    if (dts.Columns.Contains("cmpy_debt"))
                    {
                        masterInfo.cmpy_debt= Utils.ToDecimal(item["cmpy_debt"]);
                    }
                    
                    dselt.Add(masterInfo);
                }
            }
            return dselt;
        }
    }
}
