/*
 * Converts ADO.NET query results into bi_deskroom_typeParam objects for desk and room types.
 * ToModel maps a whole DataTable using a fixed set of columns. DataRowToModel maps a single
 * DataRow using a wider set of pricing, overtime and set-meal columns. Both methods are virtual,
 * so derived data-access classes can replace either mapping. Neither method queries the database;
 * the caller supplies the table or row.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// A BaseCommon subclass that holds only mapping helpers and a parameterless constructor.
    /// </summary>
    public class DeskRoomTypeCommon : BaseCommon
    {
        /// <summary>
        /// 把从数据库中获取到的数据表中的数据装载到实体中
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<bi_deskroom_typeParam> ToModel(DataTable dts)
        {
            // The loop replaces this object on its first pass, so an empty table still returns an
            // empty list.
            bi_deskroom_typeParam item = new bi_deskroom_typeParam();
            List<bi_deskroom_typeParam> list = new List<bi_deskroom_typeParam>();
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    // A fresh instance per row is required; reusing one would make every list
                    // entry the same reference, holding the last row's values.
                    item = new bi_deskroom_typeParam();
                    item.softid = Utils.ToIntEx(row["softid"]);
                    item.drtype_no = Utils.ToStringEx(row["drtype_no"]);
                    item.drtype_name = Utils.ToStringEx(row["drtype_name"]);
                    item.branch_jg = Utils.ToStringEx(row["branch_jg"]);
                    item.prc_type = Utils.ToStringEx(row["prc_type"]);
                    item.minman_nums = Utils.ToIntEx(row["minman_nums"]);
                    item.maxman_nums = Utils.ToIntEx(row["maxman_nums"]);
                    item.mincons_type = Utils.ToStringEx(row["mincons_type"]);
                    item.mincons_amt = Utils.ToDecimal(row["mincons_amt"]);
                    // Unlike the neighbouring fields, this uses Object.ToString directly, so a
                    // DBNull value becomes an empty string.
                    item.cover_type = row["cover_type"].ToString();
                    item.cover_amt = Utils.ToDecimal(row["cover_amt"]);
                    item.service_type = Utils.ToStringEx(row["service_type"]);
                    item.service_amt = Utils.ToDecimal(row["service_amt"]);
                    item.dr_sort = Utils.ToIntEx(row["dr_sort"]);
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps one row and returns a new object even for a null row, with every property left at
        /// its default. It reads a different column set from ToModel: it adds dr_flag, prc_zk,
        /// use_flag, the overtime fields and the set-meal fields, but leaves out drtype_name, the
        /// head-count limits and dr_sort. Each named column must exist in the row's table, because
        /// the tests against null do not check whether a column is present.
        /// </summary>
        protected virtual bi_deskroom_typeParam DataRowToModel(DataRow row)
        {
            bi_deskroom_typeParam item = new bi_deskroom_typeParam();
            if (row != null)
            {
                // softid is assigned only when its string form is non-empty, so a blank value
                // keeps the default instead of going to ToIntEx. prc_zk below follows the same
                // rule.
                if (row["softid"] != null && Utils.ToStringEx(row["softid"]) != "")
                {
                    item.softid = Utils.ToIntEx(row["softid"]);
                }
                if (row["branch_jg"] != null)
                {
                    item.branch_jg = Utils.ToStringEx(row["branch_jg"]);
                }
                if (row["prc_type"] != null)
                {
                    item.prc_type = Utils.ToStringEx(row["prc_type"]);
                }
                if (row["drtype_no"] != null)
                {
                    item.drtype_no = Utils.ToStringEx(row["drtype_no"]);
                }
                if (row["dr_flag"] != null)
                {
                    item.dr_flag = Utils.ToStringEx(row["dr_flag"]);
                }
                if (row["prc_zk"] != null && Utils.ToStringEx(row["prc_zk"]) != "")
                {
                    item.prc_zk = Utils.ToDecimal(row["prc_zk"]);
                }
                if (row["mincons_type"] != null)
                {
                    item.mincons_type = Utils.ToStringEx(row["mincons_type"]);
                }
                if (row["mincons_amt"] != null)
                {
                    item.mincons_amt = Utils.ToDecimal(row["mincons_amt"]);
                }
                if (row["cover_type"] != null)
                {
                    item.cover_type = Utils.ToStringEx(row["cover_type"]);
                }
                if (row["cover_amt"] != null)
                {
                    item.cover_amt = Utils.ToDecimal(row["cover_amt"]);
                }
                if (row["service_type"] != null)
                {
                    item.service_type = Utils.ToStringEx(row["service_type"]);
                }
                if (row["service_amt"] != null)
                {
                    item.service_amt = Utils.ToDecimal(row["service_amt"]);
                }
                if (row["use_flag"] != null)
                {
                    item.use_flag = Utils.ToStringEx(row["use_flag"]);
                }
                if (row["most_hour"] != null)
                {
                    item.most_hour = Utils.ToStringEx(row["most_hour"]);
                }
                if (row["overtime"] != null)
                {
                    item.overtime = Utils.ToStringEx(row["overtime"]);
                }
                if (row["overmoney"] != null)
                {
                    item.overmoney = Utils.ToDecimal(row["overmoney"]);
                }
                if (row["no_most_hour"] != null)
                {
                    item.no_most_hour = Utils.ToStringEx(row["no_most_hour"]);
                }
                if (row["use_setMeal_flag"] != null)
                {
                    item.use_setMeal_flag = Utils.ToStringEx(row["use_setMeal_flag"]);
                }
                if (row["set_meal"] != null)
                {
                    item.set_meal = Utils.ToDecimal(row["set_meal"]);
                }
            }
            return item;
        }


        public DeskRoomTypeCommon()
            : base()
        { }

    }
}
