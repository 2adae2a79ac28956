/*
 * Maps a DataTable of payment lines to pos_pay objects, one per row in table order.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL
{
    public class PosPayCommon : BaseCommon
    {
        /// <summary>
        /// Returns null for a null table. Every column except oper_id is required: a table lacking
        /// trade_no, for example, throws ArgumentException from the DataRow indexer. A missing
        /// oper_id just leaves that property at its default.
        /// </summary>
        protected List<pos_pay> ToModel(DataTable dts)
        {
            List<pos_pay> list = new List<pos_pay>();
            if (dts == null || dts.Rows == null)
            {
                return null;
            }
            else
            {
                pos_pay item = null;
                foreach (DataRow dr in dts.Rows)
                {
                    item = new pos_pay();
                    item.softid = Utils.ToIntEx(dr["softid"]);
                    item.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    item.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    item.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    item.pay_type = Utils.ToStringEx(dr["pay_type"]);
                    item.pay_way = Utils.ToStringEx(dr["pay_way"]);
                    item.card_no = Utils.ToStringEx(dr["card_no"]);
                    item.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                    // These three fields use Object.ToString, so a DBNull value becomes an empty
                    // string rather than passing through Utils.ToStringEx.
                    item.pay_memo = dr["pay_memo"].ToString();
                    item.trade_no = dr["trade_no"].ToString();
                    item.refund_flag = dr["refund_flag"].ToString();
                    if (dts.Columns.Contains("oper_id"))
                    {
                        // oper_id also uses Object.ToString, and it is read only when the column
                        // exists.
                        item.oper_id = dr["oper_id"].ToString();
                    }
                    list.Add(item);
                }
            }
            return list;
        }
        public PosPayCommon()
            : base()
        { }
    }
}
