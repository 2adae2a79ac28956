/*
 * Maps print master rows from a DataTable into pos_printmasterParam objects, one per row in row
 * order, copying each of twelve columns only when it exists. Every field except softid is copied
 * as a string, including print_flag and print_type.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：打印主表相关信息管理
    /// </summary>
    public class PrintMasterCommon : BaseCommon
    {
        #region 指定字段对应打印主表实体数据
        /// <summary>
        /// Subclasses reach this mapper under the name ToModels, not ToModel as in the other
        /// mappers.
        /// </summary>
        protected virtual List<pos_printmasterParam> ToModels(global::System.Data.DataTable dts)
        {
            List<pos_printmasterParam> MenusList = new List<pos_printmasterParam>();
            MILELOR.Food.Model.PrintModel.pos_printmasterParam Menus = new pos_printmasterParam();
            // A null table, or a table whose Rows collection is null, returns null. A table with
            // zero rows returns an empty list.
            if (dts == null || dts.Rows == null)
            {
                return null;
            }
            foreach (global::System.Data.DataRow dr in dts.Rows)
            {
                // Each pass creates a new object, so the instance made before the loop is never
                // added to the list.
                Menus = new pos_printmasterParam();
                if (dr.Table.Columns.Contains("softid"))
                {
                    Menus.softid = dr["softid"].ToIntEx();
                }
                if (dr.Table.Columns.Contains("branch_jg"))
                {
                    Menus.branch_jg = dr["branch_jg"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    Menus.sheet_no = dr["sheet_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("print_id"))
                {
                    Menus.print_id = dr["print_id"].ToStringEx();
                }
                // print_flag and print_type are kept as text here. The print detail mapper instead
                // reads print_type as an integer and also derives isPrintCook from print_flag.
                if (dr.Table.Columns.Contains("print_flag"))
                {
                    Menus.print_flag = dr["print_flag"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("print_type"))
                {
                    Menus.print_type = dr["print_type"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("dr_no"))
                {
                    Menus.dr_no = dr["dr_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("sect_no"))
                {
                    Menus.sect_no = dr["sect_no"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("sect_name"))
                {
                    Menus.sect_name = dr["sect_name"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("service_man"))
                {
                    Menus.service_man = dr["service_man"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("order_type"))
                {
                    Menus.order_type = dr["order_type"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("tablet_no"))
                {
                    Menus.tablet_no = dr["tablet_no"].ToStringEx();
                }
                // A row with none of the known columns still adds an object holding default
                // values.
                MenusList.Add(Menus);
            }
            return MenusList;
        }
        #endregion 指定字段对应打印主表实体数据
    }
}
