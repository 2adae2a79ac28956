/*
 * Builds bi_cookroomParam objects from a DataTable of query results, one per row, in table order.
 * ToModels is public, so any caller holding a filled table can use it. Every property is guarded
 * by a column-existence check, so a query that selects only some columns still maps, with the rest
 * left at their defaults. Values are converted through Utils: integer fields with ToIntEx, text
 * fields with ToStringEx, and one flag by comparing its text with "1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using System.Data;


namespace MILELOR.Food.DAL
{
    public class CookRoomCommon:BaseCommon
    {

        /// <summary>
        /// 根据查询的数据返回实体类
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> ToModels(DataTable dataTable)
        {
            var optSoft = new bi_cookroomParam();
            var list = new List<bi_cookroomParam>();
            // A null table returns an empty list, and a table with no rows does the same because
            // the loop body never runs.
            if (dataTable != null)
            {
                foreach (DataRow dr in dataTable?.Rows)
                {
                    // A new object per row keeps list entries independent, because reusing one
                    // instance would leave every entry holding the last row's values.
                    optSoft = new bi_cookroomParam();
                                    // dr.Table is the same table for every row, so these checks
                                    // give the same answer on each pass, and a missing column
                                    // simply leaves its property unset.
                                    if (dr.Table.Columns.Contains("softid"))
                                    {
                                        // softid, cb_sort, print_num, print_line, databits and
                                        // stopbits are the integer fields converted by
                                        // Utils.ToIntEx. Every other field except moredeskmorebill
                                        // is a string.
                                        optSoft.softid= Utils.ToIntEx(dr["softid"]);
                                    }
                                        if (dr.Table.Columns.Contains("cb_no"))
                                    {
                                        optSoft.cb_no=Utils.ToStringEx(dr["cb_no"]);
                                    }
                                        if (dr.Table.Columns.Contains("branch_jg"))
                                    {
                                        optSoft.branch_jg=Utils.ToStringEx(dr["branch_jg"]);
                                    }
                                        if (dr.Table.Columns.Contains("cb_sort"))
                                    {
                                        optSoft.cb_sort= Utils.ToIntEx(dr["cb_sort"]);
                                    }
                                        if (dr.Table.Columns.Contains("cb_type"))
                                    {
                                        optSoft.cb_type=Utils.ToStringEx(dr["cb_type"]);
                                    }
                                        if (dr.Table.Columns.Contains("cb_name"))
                                    {
                                        optSoft.cb_name=Utils.ToStringEx(dr["cb_name"]);
                                    }
                                        // cookroom_rule is copied as text exactly as ToStringEx
                                        // returns it, with no parsing or validation here.
                                        if (dr.Table.Columns.Contains("cookroom_rule"))
                                    {
                                        optSoft.cookroom_rule=Utils.ToStringEx(dr["cookroom_rule"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_num"))
                                    {
                                        optSoft.print_num= Utils.ToIntEx(dr["print_num"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_line"))
                                    {
                                        optSoft.print_line= Utils.ToIntEx(dr["print_line"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_type"))
                                    {
                                        optSoft.print_type=Utils.ToStringEx(dr["print_type"]);
                                    }
                                        // cut_cmd, like add_cmd and cut_cmd_bak, is stored as the
                                        // string ToStringEx returns, with no decoding.
                                        if (dr.Table.Columns.Contains("cut_cmd"))
                                    {
                                        optSoft.cut_cmd=Utils.ToStringEx(dr["cut_cmd"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_name"))
                                    {
                                        optSoft.print_name=Utils.ToStringEx(dr["print_name"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_id"))
                                    {
                                        optSoft.print_id=Utils.ToStringEx(dr["print_id"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_port"))
                                    {
                                        optSoft.print_port=Utils.ToStringEx(dr["print_port"]);
                                    }
                                        // baud_rate is kept as a string, while databits and
                                        // stopbits just below are converted to integers.
                                        if (dr.Table.Columns.Contains("baud_rate"))
                                    {
                                        optSoft.baud_rate=Utils.ToStringEx(dr["baud_rate"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_agreement"))
                                    {
                                        optSoft.print_agreement=Utils.ToStringEx(dr["print_agreement"]);
                                    }
                                        if (dr.Table.Columns.Contains("other_agreement"))
                                    {
                                        optSoft.other_agreement=Utils.ToStringEx(dr["other_agreement"]);
                                    }
                                        if (dr.Table.Columns.Contains("databits"))
                                    {
                                        optSoft.databits= Utils.ToIntEx(dr["databits"]);
                                    }
                                        if (dr.Table.Columns.Contains("stopbits"))
                                    {
                                        optSoft.stopbits= Utils.ToIntEx(dr["stopbits"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_model"))
                                    {
                                        optSoft.print_model=Utils.ToStringEx(dr["print_model"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_style"))
                                    {
                                        optSoft.print_style=Utils.ToStringEx(dr["print_style"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_no"))
                                    {
                                        optSoft.print_no=Utils.ToStringEx(dr["print_no"]);
                                    }
                                        if (dr.Table.Columns.Contains("style_name"))
                                    {
                                        optSoft.style_name=Utils.ToStringEx(dr["style_name"]);
                                    }
                                        // Each _bak column maps onto a same-named property, next
                                        // to its counterpart without the suffix (cut_cmd,
                                        // print_name, print_id, print_model).
                                        if (dr.Table.Columns.Contains("cut_cmd_bak"))
                                    {
                                        optSoft.cut_cmd_bak=Utils.ToStringEx(dr["cut_cmd_bak"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_name_bak"))
                                    {
                                        optSoft.print_name_bak=Utils.ToStringEx(dr["print_name_bak"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_id_bak"))
                                    {
                                        optSoft.print_id_bak=Utils.ToStringEx(dr["print_id_bak"]);
                                    }
                                        if (dr.Table.Columns.Contains("print_model_bak"))
                                    {
                                        optSoft.print_model_bak=Utils.ToStringEx(dr["print_model_bak"]);
                                    }
                                        if (dr.Table.Columns.Contains("add_cmd"))
                                    {
                                        optSoft.add_cmd=Utils.ToStringEx(dr["add_cmd"]);
                                    }
                                        // moredeskmorebill becomes true only when the column's
                                        // string form is exactly "1". Values such as "0", an empty
                                        // string, "true" or " 1" all give false, because the
                                        // comparison is exact.
                                        if (dr.Table.Columns.Contains("moredeskmorebill"))
                                    {
                                        optSoft.moredeskmorebill= Utils.ToStringEx(dr["moredeskmorebill"])=="1"?true:false;
                                    }

                // The object is added after all checks, so a row whose table lacks every listed
                // column still contributes an instance with default values.
                list.Add(optSoft);
                }
            }
            // Result order follows dataTable.Rows, so any ordering has to come from the query that
            // filled the table.
            return list;
        }
    }
}
