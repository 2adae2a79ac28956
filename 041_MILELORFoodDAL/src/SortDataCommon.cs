/*
 * Maps rows to pos_sortdata_local models, one per row in row order. softid and branch_jg start
 * from SysParam.softId and SysParam.BranchNo and are replaced only when the table has its own
 * softid or branch_jg column; every other field is copied only when its column exists.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class SortDataCommon : BaseCommon
    {
        /// <summary>
        /// There is no null check: a null table makes the foreach throw NullReferenceException, so
        /// callers must pass a table.
        /// </summary>
        protected virtual List<pos_sortdata_local> ToModel(DataTable dts)
        {
            List<pos_sortdata_local> models = new List<pos_sortdata_local>();

            foreach (DataRow dr in dts.Rows)
            {
                pos_sortdata_local model = new pos_sortdata_local();
                // These defaults must be set before the column blocks at the end of the loop;
                // moving them after would overwrite values read from the row. Example: with
                // SysParam.softId 5 and a row whose softid column holds 9, the model ends with
                // softid 9; without that column it keeps 5.
                model.softid = SysParam.softId;
                model.branch_jg = SysParam.BranchNo;
                if (dr.Table.Columns.Contains("rownum_no"))
                {
                    model.rownum_no = Utils.ToStringEx(dr["rownum_no"]);
                }

                if (dr.Table.Columns.Contains("create_date"))
                {
                    model.create_date = Utils.ToDateTimeEx(dr["create_date"]);
                }

                if (dr.Table.Columns.Contains("sortcls_no"))
                {
                    model.sortcls_no = Utils.ToStringEx(dr["sortcls_no"]);
                }

                if (dr.Table.Columns.Contains("sort_date"))
                {
                    model.sort_date = Utils.ToDateTimeEx(dr["sort_date"]);
                }

                // man_nums converts through Utils.ToIntEx and the two dates through
                // Utils.ToDateTimeEx; the rest are strings.
                if (dr.Table.Columns.Contains("man_nums"))
                {
                    model.man_nums = Utils.ToIntEx(dr["man_nums"]);
                }

                if (dr.Table.Columns.Contains("cust_name"))
                {
                    model.cust_name = Utils.ToStringEx(dr["cust_name"]);
                }

                if (dr.Table.Columns.Contains("cust_tel"))
                {
                    model.cust_tel = Utils.ToStringEx(dr["cust_tel"]);
                }

                if (dr.Table.Columns.Contains("is_use"))
                {
                    model.is_use = Utils.ToStringEx(dr["is_use"]);
                }
                if (dr.Table.Columns.Contains("is_up"))
                {
                    model.is_up = Utils.ToStringEx(dr["is_up"]);
                }
                if (dr.Table.Columns.Contains("is_phone"))
                {
                    model.is_phone = Utils.ToStringEx(dr["is_phone"]);
                }
                if (dr.Table.Columns.Contains("softid"))
                {
                    model.softid =Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("branch_jg"))
                {
                    model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                }
                models.Add(model);
            }

            return models;
        }
    }
}
