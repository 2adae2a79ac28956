/*
 * Maps a table-area query result into one bi_deskroomParam per row. Every column is optional: it
 * is copied only when the table has it, so queries selecting different column sets can share this
 * mapping. Columns that are absent leave the model's default values. A null table gives an empty
 * list.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 桌台区域类信息操作 优化服务器定义的公共方法
    /// </summary>
    public class DeskRoomCommon: BaseCommon
    {
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual List<bi_deskroomParam> ToModel(DataTable dts)
        {
            bi_deskroomParam model = new bi_deskroomParam();
            List<bi_deskroomParam> ModelList = new List<bi_deskroomParam>();
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    // A new instance per row is needed; reusing one object would make every list
                    // entry the same model holding the last row's values.
                    model = new bi_deskroomParam();
                    // Columns.Contains checks the table schema, not the row value, so a column
                    // that is present but holds a database null is still passed to the Utils
                    // conversion.
                    if (dts.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dts.Columns.Contains("branch_jg"))
                    {
                        model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                    }
                    if (dts.Columns.Contains("branch_name"))
                    {
                        model.branch_name = Utils.ToStringEx(dr["branch_name"]);
                    }
                    if (dts.Columns.Contains("dr_no"))
                    {
                        model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                    }
                    if (dts.Columns.Contains("salearea_no"))
                    {
                        model.salearea_no = Utils.ToStringEx(dr["salearea_no"]);
                    }
                    if (dts.Columns.Contains("salearea_name"))
                    {
                        model.salearea_name = Utils.ToStringEx(dr["salearea_name"]);
                    }
                    if (dts.Columns.Contains("drtype_no"))
                    {
                        model.drtype_no = Utils.ToStringEx(dr["drtype_no"]);
                    }
                    if (dts.Columns.Contains("drtype_name"))
                    {
                        model.drtype_name = Utils.ToStringEx(dr["drtype_name"]);
                    }
                    if (dts.Columns.Contains("dr_name"))
                    {
                        model.dr_name = Utils.ToStringEx(dr["dr_name"]);
                    }
                    if (dts.Columns.Contains("dr_sort"))
                    {
                        // dr_sort goes through Utils.ToStringEx first and then Utils.ToIntEx,
                        // while softid is converted directly.
                        model.dr_sort = Utils.ToIntEx(Utils.ToStringEx(dr["dr_sort"]));
                    }
                    if (dts.Columns.Contains("dr_memo"))
                    {
                        model.dr_memo = Utils.ToStringEx(dr["dr_memo"]);
                    }
                    if (dts.Columns.Contains("tf_no"))
                    {
                        model.tf_no = Utils.ToStringEx(dr["tf_no"]);
                    }
                    if (dts.Columns.Contains("dr_status"))
                    {
                        model.dr_status = Utils.ToStringEx(dr["dr_status"]);
                    }
                    ModelList.Add(model);
                }
            }
            // Rows come out in the table's order; no sorting by dr_sort is done here.
            return ModelList;
        }
    }
}
