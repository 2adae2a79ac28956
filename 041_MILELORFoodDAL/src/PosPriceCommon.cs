/*
 * Turns price-list query results into bi_sizeParam models in two ways. ToAllModel copies the whole
 * price set, including cost, distribution and five out prices, and tolerates missing columns.
 * ToModel passes each row to DataRowToModel, which reads a fixed, smaller set of columns and needs
 * all of them present. Both list methods give an empty list for a null or empty table.
 */
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Num_pricelist 操作 优化 公共的方法
    /// </summary>
    public class PosPriceCommon : BaseCommon
    {
        //转成实体模型
        public virtual List<bi_sizeParam> ToAllModel(DataTable dt)
        {
            List<bi_sizeParam> ModelList = new List<bi_sizeParam>();

            if (dt?.Rows?.Count > 0)
            {
                bi_sizeParam model = null;
                foreach (DataRow row in dt.Rows)
                {
                    model = new bi_sizeParam();
                    // Each column is copied only when the table has it, so a partial select list
                    // works and the other fields keep their defaults.
                    if (dt.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(row["softid"]);
                    }

                    if (dt.Columns.Contains("item_id"))
                        model.item_id = Utils.ToIntEx(row["item_id"]);

                    if (dt.Columns.Contains("item_size"))
                        model.item_size = Utils.ToStringEx(row["item_size"]);

                    if (dt.Columns.Contains("size_memo"))
                        model.size_memo = Utils.ToStringEx(row["size_memo"]);

                    if (dt.Columns.Contains("in_prc"))
                        model.in_prc = Utils.ToDecimal(row["in_prc"]);

                    if (dt.Columns.Contains("sale_prc"))
                        model.sale_prc = Utils.ToDecimal(row["sale_prc"]);

                    if (dt.Columns.Contains("vipdesk_prc"))
                        model.vipdesk_prc = Utils.ToDecimal(row["vipdesk_prc"]);

                    if (dt.Columns.Contains("togo_prc"))
                        model.togo_prc = Utils.ToDecimal(row["togo_prc"]);

                    if (dt.Columns.Contains("house_prc"))
                        model.house_prc = Utils.ToDecimal(row["house_prc"]);

                    if (dt.Columns.Contains("viphouse_prc"))
                        model.viphouse_prc = Utils.ToDecimal(row["viphouse_prc"]);

                    if (dt.Columns.Contains("dist_prc"))
                        model.dist_prc = Utils.ToDecimal(row["dist_prc"]);

                    // out_prc1 to out_prc5 are copied only here; DataRowToModel does not read
                    // them.
                    if (dt.Columns.Contains("out_prc1"))
                        model.out_prc1 = Utils.ToDecimal(row["out_prc1"]);

                    if (dt.Columns.Contains("out_prc2"))
                        model.out_prc2 = Utils.ToDecimal(row["out_prc2"]);

                    if (dt.Columns.Contains("out_prc3"))
                        model.out_prc3 = Utils.ToDecimal(row["out_prc3"]);

                    if (dt.Columns.Contains("out_prc4"))
                        model.out_prc4 = Utils.ToDecimal(row["out_prc4"]);

                    if (dt.Columns.Contains("out_prc5"))
                        model.out_prc5 = Utils.ToDecimal(row["out_prc5"]);

                    // One fresh model per row is added, in table order.
                    ModelList.Add(model);
                }
            }
            return ModelList;
        }


        //转成实体模型
        public virtual List<bi_sizeParam> ToModel(DataTable dt)
        {
            List<bi_sizeParam> ModelList = new List<bi_sizeParam>();

            // The null-conditional test is false for a null table, so both null and no rows return
            // an empty list.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    ModelList.Add(DataRowToModel(row));
                }
            }
            return ModelList;
        }

        public virtual bi_sizeParam DataRowToModel(DataRow row)
        {
            bi_sizeParam model = new bi_sizeParam();
            // A null row gives a default model.
            if (row != null)
            {
                // softid and item_id are set only when Utils.ToStringEx gives a non-empty string,
                // so a blank value keeps the default.
                if (row["softid"] != null && Utils.ToStringEx(row["softid"]) != "")
                {
                    model.softid = Utils.ToIntEx(row["softid"]);
                }

                if (row["item_id"] != null && Utils.ToStringEx(row["item_id"]) != "")
                {
                    model.item_id = Utils.ToIntEx(row["item_id"]);
                }

                // All seven columns read here must exist, since the DataRow indexer throws for a
                // missing one. Fields not read, such as in_prc and the out prices, stay at their
                // defaults.
                if (row["item_size"] != null)
                {
                    model.item_size = Utils.ToStringEx(row["item_size"]);
                }

                // Prices are converted by Utils.ToDecimal with no emptiness test, unlike the id
                // columns.
                if (row["sale_prc"] != null)
                {
                    model.sale_prc = Utils.ToDecimal(row["sale_prc"]);
                }

                if (row["vipdesk_prc"] != null)
                {
                    model.vipdesk_prc = Utils.ToDecimal(row["vipdesk_prc"]);
                }

                if (row["house_prc"] != null)
                {
                    model.house_prc = Utils.ToDecimal(row["house_prc"]);
                }

                if (row["viphouse_prc"] != null)
                {
                    model.viphouse_prc = Utils.ToDecimal(row["viphouse_prc"]);
                }
            }
            // Always returns a model, never null.
            return model;

        }
    }

}
