/*
 * Maps payment-way query results into bi_payinfotmpParam models, either from the first row only
 * (ToSinge) or from every row (ToModel). Both methods use the same rules: a column is copied only
 * if the table has it, pay_name falls back to display_name, and flags are read in two different
 * ways. The two methods repeat the same mapping, so a change to one needs the same change in the
 * other.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Num_payinfotmp表优化操作 抽取公共的方法
    /// </summary>
    public class PayTmpInfoCommon : BaseCommon
    {
        //转成实体模型
        protected bi_payinfotmpParam ToSinge(DataTable dt)
        {
            bi_payinfotmpParam model = new bi_payinfotmpParam();
            // A null table or one without rows returns a model with default values, not null. Any
            // rows after the first are ignored.
            if (dt?.Rows?.Count > 0)
            {
                if (dt.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                }
                if (dt.Columns.Contains("pay_way"))
                {
                    model.pay_way = Utils.ToStringEx(dt.Rows[0]["pay_way"]);
                }
                if (dt.Columns.Contains("display_name"))
                {
                    model.display_name = Utils.ToStringEx(dt.Rows[0]["display_name"]);
                    // pay_name takes display_name first so it has a value when there is no
                    // pay_name column. The later pay_name step overwrites it when that column
                    // exists; for example, display_name "A" with no pay_name column gives pay_name
                    // "A". This order must stay.
                    model.pay_name = Utils.ToStringEx(dt.Rows[0]["display_name"]);
                }
                if (dt.Columns.Contains("pay_name"))
                {
                    model.pay_name = Utils.ToStringEx(dt.Rows[0]["pay_name"]);
                }
                if (dt.Columns.Contains("display_flag"))
                {
                    // Numeric flags are true for any value above zero, so "2" gives true.
                    model.display_flag = Utils.ToIntEx(dt.Rows[0]["display_flag"]) > 0;
                }
                if (dt.Columns.Contains("isctrl"))
                {
                    // These flags are true only for the exact text "1", so "2" or "true" gives
                    // false, unlike display_flag.
                    model.isctrl = Utils.ToStringEx(dt.Rows[0]["isctrl"]) == "1" ? true : false;
                }
                if (dt.Columns.Contains("isalt"))
                {
                    model.isalt = Utils.ToStringEx(dt.Rows[0]["isalt"]) == "1" ? true : false;
                }
                if (dt.Columns.Contains("isshift"))
                {
                    model.isshift = Utils.ToStringEx(dt.Rows[0]["isshift"]) == "1" ? true : false;
                }
                if (dt.Columns.Contains("hot_key"))
                {
                    model.hot_key = Utils.ToStringEx(dt.Rows[0]["hot_key"]);
                }
                if (dt.Columns.Contains("item_sort"))
                {
                    model.item_sort = Utils.ToIntEx(dt.Rows[0]["item_sort"]);
                }
                if (dt.Columns.Contains("is_system"))
                {
                    // is_system and Isdefault follow the numeric rule and are true above zero.
                    model.is_system = Utils.ToIntEx(dt.Rows[0]["is_system"]) > 0;
                }
                if (dt.Columns.Contains("Isdefault"))
                {
                    model.Isdefault = Utils.ToIntEx(dt.Rows[0]["Isdefault"]) > 0;
                }


            }
            return model;
        }
        //转成实体模型
        protected List<bi_payinfotmpParam> ToModel(DataTable dt)
        {
            List<bi_payinfotmpParam> ModelList = new List<bi_payinfotmpParam>();

            // A null table or one with no rows gives an empty list.
            if (dt?.Rows?.Count > 0)
            {
                bi_payinfotmpParam model = null;
                foreach (DataRow row in dt.Rows)
                {
                    // A fresh model per row keeps list entries independent.
                    model = new bi_payinfotmpParam();
                    if (dt.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(row["softid"]);
                    }
                    if (dt.Columns.Contains("pay_way"))
                    {
                        model.pay_way = Utils.ToStringEx(row["pay_way"]);
                    }
                    if (dt.Columns.Contains("display_name"))
                    {
                        model.display_name = Utils.ToStringEx(row["display_name"]);
                        // Same fallback as ToSinge: display_name is copied into pay_name, then
                        // replaced if a pay_name column exists.
                        model.pay_name = Utils.ToStringEx(row["display_name"]);
                    }
                    if (dt.Columns.Contains("pay_name"))
                    {
                        model.pay_name = Utils.ToStringEx(row["pay_name"]);
                    }
                    if (dt.Columns.Contains("display_flag"))
                    {
                        model.display_flag = Utils.ToIntEx(row["display_flag"]) > 0;
                    }
                    if (dt.Columns.Contains("isctrl"))
                    {
                        // Same text rule: only "1" counts as true.
                        model.isctrl = Utils.ToStringEx(row["isctrl"]) == "1" ? true : false;
                    }
                    if (dt.Columns.Contains("isalt"))
                    {
                        model.isalt = Utils.ToStringEx(row["isalt"]) == "1" ? true : false;
                    }
                    if (dt.Columns.Contains("isshift"))
                    {
                        model.isshift = Utils.ToStringEx(row["isshift"]) == "1" ? true : false;
                    }
                    if (dt.Columns.Contains("hot_key"))
                    {
                        model.hot_key = Utils.ToStringEx(row["hot_key"]);
                    }
                    if (dt.Columns.Contains("item_sort"))
                    {
                        model.item_sort = Utils.ToIntEx(row["item_sort"]);
                    }
                    if (dt.Columns.Contains("is_system"))
                    {
                        // Numeric rule again: values above zero are true.
                        model.is_system = Utils.ToIntEx(row["is_system"]) > 0;
                    }
                    if (dt.Columns.Contains("Isdefault"))
                    {
                        model.Isdefault = Utils.ToIntEx(row["Isdefault"]) > 0;
                    }

                    ModelList.Add(model);
                }
            }
            // The result is never null, and rows stay in table order.
            return ModelList;
        }


    }

}
