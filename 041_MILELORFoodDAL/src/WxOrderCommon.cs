/*
 * Reads order payment rows from a DataTable into wshop_t_order_paymentParam objects.
 * PaymentToModel folds every row into a single object, while PaymentToModels builds one object per
 * row. Both copy the same ten columns only when they are present, and both return an empty result
 * for a null table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class WxOrderCommon : BaseCommon
    {
        /// <summary>
        /// Returns a single object even when there are several rows. Each row overwrites the fields
        /// its table holds, so the last row wins: for two rows with order_no "A" then "B", order_no
        /// ends as "B". A null or empty table gives a new object with no field set here.
        /// </summary>
        protected wshop_t_order_paymentParam PaymentToModel(DataTable dt)
        {
            wshop_t_order_paymentParam result = new wshop_t_order_paymentParam();
            if (dt == null || dt.Rows == null)
            {
                return result;
            }

            foreach (DataRow dr in dt.Rows)
            {
                // The column checks keep the indexer from throwing, and an absent column leaves
                // its property untouched.
                if (dr.Table.Columns.Contains("order_no")) { result.order_no = Utils.ToStringEx(dr["order_no"]); }
                if (dr.Table.Columns.Contains("payment_no")) { result.Payment_no = Utils.ToStringEx(dr["payment_no"]); }
                // payment_amount and coin_rate are read as decimals, and all other fields are read
                // as text.
                if (dr.Table.Columns.Contains("payment_amount")) { result.Payment_amount =Utils.ToDecimal( dr["payment_amount"]); }
                if (dr.Table.Columns.Contains("payment_way")) { result.payment_way = Utils.ToStringEx(dr["payment_way"]); }
                if (dr.Table.Columns.Contains("coin_no")) { result.coin_no = Utils.ToStringEx(dr["coin_no"]); }
                if (dr.Table.Columns.Contains("coin_rate")) { result.coin_rate = Utils.ToDecimal(dr["coin_rate"]); }
                if (dr.Table.Columns.Contains("payment_type")) { result.Payment_type = Utils.ToStringEx(dr["payment_type"]); }
                if (dr.Table.Columns.Contains("transaction_id")) { result.Transaction_id = Utils.ToStringEx(dr["transaction_id"]); }
                if (dr.Table.Columns.Contains("bank_type")) { result.bank_type = Utils.ToStringEx(dr["bank_type"]); }
                if (dr.Table.Columns.Contains("payment_man")) { result.payment_man = Utils.ToStringEx(dr["payment_man"]); }
            }
            return result;
        }
        /// <summary>
        /// Unlike PaymentToModel, this method keeps every row: a table of three payment rows gives
        /// a list of three objects in row order.
        /// </summary>
        protected List<wshop_t_order_paymentParam> PaymentToModels(DataTable dt)
        {
            List<wshop_t_order_paymentParam> results = new List<wshop_t_order_paymentParam>();
            if (dt == null || dt.Rows == null)
            {
                return results;
            }
            wshop_t_order_paymentParam result = null;

            foreach (DataRow dr in dt.Rows)
            {
                // A new object is needed for each row so that the list entries do not share one
                // reference.
                result = new wshop_t_order_paymentParam();
                if (dr.Table.Columns.Contains("order_no")) { result.order_no = Utils.ToStringEx(dr["order_no"]); }
                if (dr.Table.Columns.Contains("payment_no")) { result.Payment_no = Utils.ToStringEx(dr["payment_no"]); }
                if (dr.Table.Columns.Contains("payment_amount")) { result.Payment_amount = Utils.ToDecimal(dr["payment_amount"]); }
                if (dr.Table.Columns.Contains("payment_way")) { result.payment_way = Utils.ToStringEx(dr["payment_way"]); }
                if (dr.Table.Columns.Contains("coin_no")) { result.coin_no = Utils.ToStringEx(dr["coin_no"]); }
                if (dr.Table.Columns.Contains("coin_rate")) { result.coin_rate = Utils.ToDecimal(dr["coin_rate"]); }
                if (dr.Table.Columns.Contains("payment_type")) { result.Payment_type = Utils.ToStringEx(dr["payment_type"]); }
                if (dr.Table.Columns.Contains("transaction_id")) { result.Transaction_id = Utils.ToStringEx(dr["transaction_id"]); }
                if (dr.Table.Columns.Contains("bank_type")) { result.bank_type = Utils.ToStringEx(dr["bank_type"]); }
                if (dr.Table.Columns.Contains("payment_man")) { result.payment_man = Utils.ToStringEx(dr["payment_man"]); }

                results.Add(result);
            }
            return results;
        }
    }
}
