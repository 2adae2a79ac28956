/*
 * Maps rows of a DataTable to bi_cmpy_detail objects for derived classes. Each known column is
 * read only when the table has it, and absent ones are left at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class CmpyDetailCommon : BaseCommon
    {
        protected virtual List<bi_cmpy_detail> ToModel(DataTable dts)
        {
            // A null table, null Rows or zero rows all return a new empty list rather than null,
            // so callers can enumerate the result directly.
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                bi_cmpy_detail detailInfo = new bi_cmpy_detail();
                var parList = new List<bi_cmpy_detail>();
                foreach (DataRow item in dts.Rows)
                {
                    // A fresh object per row is required, because reusing one instance would make
                    // every list entry the same object holding the last row's values.
                    detailInfo = new bi_cmpy_detail();
                    if (dts.Columns.Contains("softid"))
                    {
                        detailInfo.softid = Utils.ToIntEx(item["softid"]);
                    }
                    if (dts.Columns.Contains("cmpy_no"))
                    {
                        detailInfo.cmpy_no = Utils.ToStringEx(item["cmpy_no"]);
                    }
                    if (dts.Columns.Contains("cus_man"))
                    {
                        detailInfo.cus_man = Utils.ToStringEx(item["cus_man"]);
                    }
                    if (dts.Columns.Contains("cus_tel"))
                    {
                        detailInfo.cus_tel = Utils.ToStringEx(item["cus_tel"]);
                    }
                    if (dts.Columns.Contains("m_memo"))
                    {
                        detailInfo.m_memo = Utils.ToStringEx(item["m_memo"]);
                    }
                    if (dts.Columns.Contains("sheet_sort"))
                    {
                        // sheet_sort and softid are converted with Utils.ToIntEx, while the
                        // remaining fields go through Utils.ToStringEx.
                        detailInfo.sheet_sort = Utils.ToIntEx(item["sheet_sort"]);
                    }
                    parList.Add(detailInfo);
                }
                return parList;
            }
            return new List<bi_cmpy_detail>();
        }
    }
}
