/*
 * Maps print-detail rows from a DataTable into pos_printdetailParam objects, one per row, in table
 * order. Each field is set only when its column exists. Integers go through ToIntEx, quantities
 * and prices through ToDecimal, times through ToDateTimeEx and the rest through ToStringEx. Two
 * booleans are derived by comparing a column with 1. The print_flag column is read twice, once as
 * a string and once for a boolean.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 说明：打印明细相关信息管理
    /// </summary>
    public class PrintDetailCommon : BaseCommon
    {
        #region 指定字段对应打印明细实体数据
        /// <summary>
        /// 返回打印明细信息实体
        /// </summary>
        /// <param name="dataTable">打印明细数据表</param>
        /// <returns>打印明细信息实体</returns>
        protected virtual List<MILELOR.Food.Model.PrintModel.pos_printdetailParam> ToModel(global::System.Data.DataTable dataTable)
        {
            // This first instance is replaced at the start of every loop pass, so each row gets a
            // new object and list entries stay independent.
            pos_printdetailParam _pos_printdetail = new pos_printdetailParam();
            List<pos_printdetailParam> _lstPos_PrintDetail = new List<pos_printdetailParam>();
            // A null table returns an empty list rather than null, so the result can be enumerated
            // directly.
            if (dataTable != null)
            {
                foreach (global::System.Data.DataRow _dr in dataTable.Rows)
                {
                    _pos_printdetail = new pos_printdetailParam();
                    // Columns are looked up by exact name through the row's table. A column absent
                    // from the query leaves its property at whatever pos_printdetailParam
                    // initialises it to.
                    if (_dr.Table.Columns.Contains("softid"))
                    {
                        _pos_printdetail.softid = _dr["softid"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("oper_id"))
                    {
                        _pos_printdetail.oper_id = _dr["oper_id"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("sheet_no"))
                    {
                        _pos_printdetail.sheet_no = _dr["sheet_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("sheet_sort"))
                    {
                        _pos_printdetail.sheet_sort = _dr["sheet_sort"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("print_id"))
                    {
                        _pos_printdetail.print_id = _dr["print_id"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("cb_no"))
                    {
                        _pos_printdetail.cb_no = _dr["cb_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("cb_name"))
                    {
                        _pos_printdetail.cb_name = _dr["cb_name"].ToStringEx();
                    }
                    // item_id and flow_id are read as integers, while cls_no, cb_no and hc_no stay
                    // strings.
                    if (_dr.Table.Columns.Contains("item_id"))
                    {
                        _pos_printdetail.item_id = _dr["item_id"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("cls_name"))
                    {
                        _pos_printdetail.cls_name = _dr["cls_name"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("cls_sort"))
                    {
                        _pos_printdetail.cls_sort = _dr["cls_sort"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("item_name"))
                    {
                        _pos_printdetail.item_name = _dr["item_name"].ToStringEx();
                    }
                    // sub_qty, real_prc and org_prc are decimals, so fractional quantities and
                    // prices are kept.
                    if (_dr.Table.Columns.Contains("sub_qty"))
                    {
                        _pos_printdetail.sub_qty = _dr["sub_qty"].ToDecimal();
                    }
                    if (_dr.Table.Columns.Contains("unit_no"))
                    {
                        _pos_printdetail.unit_no = _dr["unit_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("real_prc"))
                    {
                        _pos_printdetail.real_prc = _dr["real_prc"].ToDecimal();
                    }
                    if (_dr.Table.Columns.Contains("org_prc"))
                    {
                        _pos_printdetail.org_prc = _dr["org_prc"].ToDecimal();
                    }
                    if (_dr.Table.Columns.Contains("is_itemcs"))
                    {
                        _pos_printdetail.is_itemcs = _dr["is_itemcs"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("ret_memo"))
                    {
                        _pos_printdetail.ret_memo = _dr["ret_memo"].ToStringEx();
                    }
                    // create_date, print_date and the later post_time all go through ToDateTimeEx.
                    if (_dr.Table.Columns.Contains("create_date"))
                    {
                        _pos_printdetail.create_date = _dr["create_date"].ToDateTimeEx();
                    }
                    if (_dr.Table.Columns.Contains("print_date"))
                    {
                        _pos_printdetail.print_date = _dr["print_date"].ToDateTimeEx();
                    }
                    if (_dr.Table.Columns.Contains("print_memo"))
                    {
                        _pos_printdetail.print_memo = _dr["print_memo"].ToStringEx();
                    }
                    // print_num and print_type are integers, while print_flag and group_sort stay
                    // strings.
                    if (_dr.Table.Columns.Contains("print_num"))
                    {
                        _pos_printdetail.print_num = _dr["print_num"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("print_flag"))
                    {
                        _pos_printdetail.print_flag = _dr["print_flag"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("isprimary"))
                    {
                        _pos_printdetail.isprimary = _dr["isprimary"].ToStringEx();
                    }
                    // item_size and sale_memo are copied as text without further parsing.
                    if (_dr.Table.Columns.Contains("item_size"))
                    {
                        _pos_printdetail.item_size = _dr["item_size"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("sale_memo"))
                    {
                        _pos_printdetail.sale_memo = _dr["sale_memo"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("hc_no"))
                    {
                        _pos_printdetail.hc_no = _dr["hc_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("flow_id"))
                    {
                        _pos_printdetail.flow_id = _dr["flow_id"].ToIntEx();
                    }
                    if (_dr.Table.Columns.Contains("cls_no"))
                    {
                        _pos_printdetail.cls_no = _dr["cls_no"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("group_sort"))
                    {
                        _pos_printdetail.group_sort = _dr["group_sort"].ToStringEx();
                    }
                    if (_dr.Table.Columns.Contains("post_time"))
                    {
                        _pos_printdetail.post_time = _dr["post_time"].ToDateTimeEx();
                    }
                    // Only a value whose ToStringEx text is exactly "1" sets moredeskmorebill to
                    // true; text such as "0" or "true" gives false.
                    if (_dr.Table.Columns.Contains("moredeskmorebill"))
                    {
                        _pos_printdetail.moredeskmorebill = _dr["moredeskmorebill"].ToStringEx() == "1" ? true : false;
                    }
                    // print_type is an integer here, whereas the print master mapper keeps a
                    // column of the same name as a string.
                    if (_dr.Table.Columns.Contains("print_type"))
                    {
                        _pos_printdetail.print_type = _dr["print_type"].ToIntEx();
                    }
                    // print_flag is read a second time, as an integer. A value that ToIntEx turns
                    // into 1 gives print_flag "1" and isPrintCook true, while 0 leaves isPrintCook
                    // false. This test compares numbers, not text as the moredeskmorebill check
                    // does.
                    if (_dr.Table.Columns.Contains("print_flag"))
                    {
                        _pos_printdetail.isPrintCook = _dr["print_flag"].ToIntEx() == 1;
                    }
                    // The object is added even if no known column matched, so for a non-null table
                    // the list length always equals the row count.
                    _lstPos_PrintDetail.Add(_pos_printdetail);
                }
            }
            return _lstPos_PrintDetail;
        }
        #endregion 指定字段对应打印明细实体数据
    }
}
