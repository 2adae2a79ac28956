/*
 * Maps taste rows for print details from a DataTable into pos_detailtaste objects, one per row,
 * reading each column only if it exists.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：打印明细口味相关信息管理
    /// </summary>
    public class PrintDetailTasteCommon : BaseCommon
    {
        #region 指定字段对应打印明细口味实体数据
        protected virtual List<pos_detailtaste> ToModel(global::System.Data.DataTable dts)
        {
            List<pos_detailtaste> MenusList = new List<pos_detailtaste>();
            pos_detailtaste Menus = new pos_detailtaste();
            // A null table returns null, unlike the print detail mapper, which returns an empty
            // list.
            if (dts == null)
            {
                return null;
            }
            foreach (global::System.Data.DataRow dr in dts.Rows)
            {
                Menus = new pos_detailtaste();
                if (dr.Table.Columns.Contains("softid"))
                {
                    Menus.softid = dr["softid"].ToIntEx();
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    Menus.sheet_no = dr["sheet_no"].ToStringEx();
                }
                // sheet_sort is read as an integer, as in the print detail mapper.
                if (dr.Table.Columns.Contains("sheet_sort"))
                {
                    Menus.sheet_sort = dr["sheet_sort"].ToIntEx();
                }
                if (dr.Table.Columns.Contains("taste_no"))
                {
                    Menus.taste_no = dr["taste_no"].ToStringEx();
                }
                // The column spelled teste_txt feeds two properties at once, taste_name and
                // teste_txt, so both hold the same text after mapping.
                if (dr.Table.Columns.Contains("teste_txt"))
                {
                    Menus.taste_name = Menus.teste_txt = dr["teste_txt"].ToStringEx();
                }
                // add_range is read as a decimal, while taste_type, qty_dou and add_type stay
                // strings and are not parsed.
                if (dr.Table.Columns.Contains("add_range"))
                {
                    Menus.add_range = dr["add_range"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("taste_type"))
                {
                    Menus.taste_type = dr["taste_type"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("qty_dou"))
                {
                    Menus.qty_dou = dr["qty_dou"].ToStringEx();
                }
                if (dr.Table.Columns.Contains("add_type"))
                {
                    Menus.add_type = dr["add_type"].ToStringEx();
                }
                // Every row produces one entry, so the list keeps the table's row order and count.
                MenusList.Add(Menus);
            }
            return MenusList;
        }
        #endregion 指定字段对应打印明细口味实体数据
    }
}
