/*
 * Maps rows to bi_supParam models through two mappers that differ in null handling and coverage.
 * ToModels has no null check and copies fourteen fields; ToModel returns an empty list for a null
 * table and also copies sup_py and sup_tel, sixteen in all. In both, each field is copied only
 * when the table has that column, so any subset of columns maps and the rest stay at their
 * defaults.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class SupCommon : BaseCommon
    {
        /// <summary>
        /// Returns one model per row in row order. dts must not be null: the foreach dereferences
        /// it directly and would throw NullReferenceException.
        /// </summary>
        protected virtual List<bi_supParam> ToModels(DataTable dts)
        {
            List<bi_supParam> models =new List<bi_supParam>();
            bi_supParam model = null;

            foreach (DataRow dr in dts.Rows)
            {
                // A fresh model per row, so list entries never share one object.
                model = new bi_supParam();
                // The Columns.Contains test reads the table's schema, so it gives the same answer
                // for every row; a missing column leaves that field at its default rather than
                // throwing.
                if (dts.Columns.Contains("sup_no"))
                {
                    model.sup_no = Utils.ToStringEx(dr["sup_no"]);
                }

                if (dts.Columns.Contains("sup_name"))
                {
                    model.sup_name = Utils.ToStringEx(dr["sup_name"]);
                }

                if (dts.Columns.Contains("sup_licence"))
                {
                    model.sup_licence = Utils.ToStringEx(dr["sup_licence"]);
                }

                if (dts.Columns.Contains("sup_man"))
                {
                    model.sup_man = Utils.ToStringEx(dr["sup_man"]);
                }

                if (dts.Columns.Contains("sale_man"))
                {
                    model.sale_man = Utils.ToStringEx(dr["sale_man"]);
                }

                if (dts.Columns.Contains("sup_fax"))
                {
                    model.sup_fax = Utils.ToStringEx(dr["sup_fax"]);
                }

                if (dts.Columns.Contains("sup_email"))
                {
                    model.sup_email = Utils.ToStringEx(dr["sup_email"]);
                }

                if (dts.Columns.Contains("bank_acctno"))
                {
                    model.bank_acctno = Utils.ToStringEx(dr["bank_acctno"]);
                }

                if (dts.Columns.Contains("bank_no"))
                {
                    model.bank_no = Utils.ToStringEx(dr["bank_no"]);
                }

                if (dts.Columns.Contains("sup_addr"))
                {
                    model.sup_addr = Utils.ToStringEx(dr["sup_addr"]);
                }

                if (dts.Columns.Contains("sup_status"))
                {
                    model.sup_status = Utils.ToStringEx(dr["sup_status"]);
                }

                if (dts.Columns.Contains("settle_flag"))
                {
                    model.settle_flag = Utils.ToStringEx(dr["settle_flag"]);
                }

                if (dts.Columns.Contains("sup_memo"))
                {
                    model.sup_memo = Utils.ToStringEx(dr["sup_memo"]);
                }

                // init_amt is the only non-string field and goes through Utils.ToDecimal;
                // everything else uses Utils.ToStringEx.
                if (dts.Columns.Contains("init_amt"))
                {
                    model.init_amt = Utils.ToDecimal(dr["init_amt"]);
                }

                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// Same mapping as ToModels plus sup_py and sup_tel, but a null table returns an empty list
        /// instead of throwing. Example: a query selecting sup_no, sup_name and sup_tel with two
        /// rows gives two models with those three fields set; ToModels on the same table would
        /// leave sup_tel at its default.
        /// </summary>
        protected virtual List<bi_supParam> ToModel(DataTable dts)
        {
            List<bi_supParam> models = new List<bi_supParam>();
            bi_supParam model = null;

            // Returning the empty list rather than null lets callers iterate the result without a
            // null check.
            if (dts == null)
            {
                return models;
            }

            foreach (DataRow dr in dts.Rows)
            {
                model = new bi_supParam();
                if (dts.Columns.Contains("sup_no"))
                {
                    model.sup_no = Utils.ToStringEx(dr["sup_no"]);
                }

                if (dts.Columns.Contains("sup_name"))
                {
                    model.sup_name = Utils.ToStringEx(dr["sup_name"]);
                }

                // sup_py is mapped only by this method, not by ToModels.
                if (dts.Columns.Contains("sup_py"))
                {
                    model.sup_py = Utils.ToStringEx(dr["sup_py"]);
                }
                if (dts.Columns.Contains("sup_licence"))
                {
                    model.sup_licence = Utils.ToStringEx(dr["sup_licence"]);
                }

                if (dts.Columns.Contains("sup_man"))
                {
                    model.sup_man = Utils.ToStringEx(dr["sup_man"]);
                }

                if (dts.Columns.Contains("sale_man"))
                {
                    model.sale_man = Utils.ToStringEx(dr["sale_man"]);
                }

                // sup_tel is likewise mapped only here.
                if (dts.Columns.Contains("sup_tel"))
                {
                    model.sup_tel = Utils.ToStringEx(dr["sup_tel"]);
                }
                if (dts.Columns.Contains("sup_fax"))
                {
                    model.sup_fax = Utils.ToStringEx(dr["sup_fax"]);
                }

                if (dts.Columns.Contains("sup_email"))
                {
                    model.sup_email = Utils.ToStringEx(dr["sup_email"]);
                }

                if (dts.Columns.Contains("bank_acctno"))
                {
                    model.bank_acctno = Utils.ToStringEx(dr["bank_acctno"]);
                }

                if (dts.Columns.Contains("bank_no"))
                {
                    model.bank_no = Utils.ToStringEx(dr["bank_no"]);
                }

                if (dts.Columns.Contains("sup_addr"))
                {
                    model.sup_addr = Utils.ToStringEx(dr["sup_addr"]);
                }

                if (dts.Columns.Contains("sup_status"))
                {
                    model.sup_status = Utils.ToStringEx(dr["sup_status"]);
                }

                if (dts.Columns.Contains("settle_flag"))
                {
                    model.settle_flag = Utils.ToStringEx(dr["settle_flag"]);
                }

                if (dts.Columns.Contains("sup_memo"))
                {
                    model.sup_memo = Utils.ToStringEx(dr["sup_memo"]);
                }

                // As in ToModels, init_amt is converted through Utils.ToDecimal.
                if (dts.Columns.Contains("init_amt"))
                {
                    model.init_amt = Utils.ToDecimal(dr["init_amt"]);
                }

                models.Add(model);
            }
            // An empty table gives an empty list too.
            return models;
        }
    }
}
