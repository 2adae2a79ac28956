/*
 * Converts printer configuration rows from a DataTable into bi_printinfoParam objects, one per
 * row. Identifiers and texts are copied as strings, and softid and print_len as integers. Most
 * option columns become booleans that are true only when the column's text is "1". Missing columns
 * are skipped, so their properties keep the defaults set by bi_printinfoParam.
 */
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：打印机信息相关管理
    /// </summary>
    public class PrintInfoCommon : BaseCommon
    {
        #region 指定字段对应打印机信息实体数据
        /// <summary>
        /// 返回打印机信息实体
        /// </summary>
        /// <param name="dataTable">打印机信息数据表</param>
        /// <returns>打印机信息实体</returns>
        protected virtual List<bi_printinfoParam> ToModel(global::System.Data.DataTable dataTable)
        {
            // Replaced on every pass of the loop, so each row gets a new object.
            bi_printinfoParam _bi_printinfo = new bi_printinfoParam();
            List<bi_printinfoParam> _lstbi_printinfo = new List<bi_printinfoParam>();
            // A null table yields an empty list, never null.
            if (dataTable != null)
            {
                foreach (global::System.Data.DataRow _dr in dataTable.Rows)
                {
                    _bi_printinfo = new bi_printinfoParam();
                    // Column names are checked through the row's table, which is dataTable itself,
                    // so each check gives the same answer on every row.
                    if (_dr.Table.Columns.Contains("softid"))
                    {
                        _bi_printinfo.softid = _dr["softid"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("print_no"))
                    {
                        _bi_printinfo.print_no = _dr["print_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("print_name"))
                    {
                        _bi_printinfo.print_name = _dr["print_name"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("print_text"))
                    {
                        _bi_printinfo.print_text = _dr["print_text"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("print_status"))
                    {
                        _bi_printinfo.print_status = _dr["print_status"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("print_type"))
                    {
                        _bi_printinfo.print_type = _dr["print_type"].ToStringEx();
                    }
                    // print_len is the only integer besides softid; print_type stays a string
                    // here.
                    if (_dr.Table.Columns.Contains("print_len"))
                    {
                        _bi_printinfo.print_len = _dr["print_len"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("print_memo"))
                    {
                        _bi_printinfo.print_memo = _dr["print_memo"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("print_style"))
                    {
                        _bi_printinfo.print_style = _dr["print_style"].ToStringEx();
                    }
                    // The flag columns have lower-case names in the table and map to PascalCase
                    // properties. Each becomes true only when ToStringEx returns exactly "1", so
                    // "0", "Y" or an empty value all give false.
                    if (_dr.Table.Columns.Contains("itemgroup"))
                    {
                        _bi_printinfo.ItemGroup = _dr["itemgroup"].ToStringEx() == "1" ? true : false;
                    }
                    if (_dr.Table.Columns.Contains("itemnamenolinefeed"))
                    {
                        _bi_printinfo.ItemNameNoLineFeed = _dr["itemnamenolinefeed"].ToStringEx() == "1" ? true : false;
                    }
                    if (_dr.Table.Columns.Contains("printdetail"))
                    {
                        _bi_printinfo.PrintDetail = _dr["printdetail"].ToStringEx() == "1" ? true : false;
                    }
                    // The printkcordertablet_no column sets KCOrdertablet_no, which holds a
                    // boolean, not a number.
                    if (_dr.Table.Columns.Contains("printkcordertablet_no"))
                    {
                        _bi_printinfo.KCOrdertablet_no = _dr["printkcordertablet_no"].ToStringEx() == "1" ? true : false;
                    }
                    if (_dr.Table.Columns.Contains("printkcorderrealdrname"))
                    {
                        _bi_printinfo.KCOrderPrintRealDrName = _dr["printkcorderrealdrname"].ToStringEx() == "1" ? true : false;
                    }
                    if (_dr.Table.Columns.Contains("printbealoneoper"))
                    {
                        _bi_printinfo.PrintBealoneoper = _dr["printbealoneoper"].ToStringEx() == "1" ? true : false;
                    }
                    // cookroom_rule is the one option copied as a raw string into Cookroom_rule
                    // instead of being turned into a boolean.
                    if (_dr.Table.Columns.Contains("cookroom_rule"))
                    {
                        _bi_printinfo.Cookroom_rule = _dr["cookroom_rule"].ToStringEx();
                    }
                    // somecolnameqty follows the same exact-"1" rule as the other flags.
                    if (_dr.Table.Columns.Contains("somecolnameqty"))
                    {
                        _bi_printinfo.SomeColNameQty = _dr["somecolnameqty"].ToStringEx() == "1" ? true : false;
                    }
                    // The object is appended even if none of the columns matched.
                    _lstbi_printinfo.Add(_bi_printinfo);
                }
            }
            return _lstbi_printinfo;
        }
        #endregion 指定字段对应打印机信息实体数据
    }
}
