/*
 * Maps item-size rows to bi_sizeParam models, one per row in row order, copying each of sixteen
 * fields only when the table has its column; a null table gives an empty list.
 */
using System;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data;
using System.Collections.Generic;


namespace MILELOR.Food.DAL
{
    public class SizeCommon:BaseCommon
    {
        /// <summary>
        /// Example: a query selecting item_id, item_size and sale_prc yields models with those
        /// three fields set and the other thirteen, including every other price, left at their
        /// defaults.
        /// </summary>
        protected virtual List<bi_sizeParam> ToModel(DataTable dataTable)
        {
            List<bi_sizeParam> models = new List<bi_sizeParam>();

            if (dataTable!=null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // Created inside the loop so each row gets its own object.
                    bi_sizeParam model = new bi_sizeParam();

                    // The Columns.Contains tests read the table's schema, which is the same for
                    // every row, so the set of filled fields is identical across the whole result.
                    if (dataTable.Columns.Contains("softid"))
                    {
                        // softid and item_id convert through Utils.ToIntEx, item_size and
                        // size_memo through Utils.ToStringEx.
                        model.softid = Utils.ToIntEx(row["softid"]);
                    }
                    if (dataTable.Columns.Contains("item_id"))
                    {
                        model.item_id = Utils.ToIntEx(row["item_id"]);
                    }
                    if (dataTable.Columns.Contains("item_size"))
                    {
                        model.item_size = Utils.ToStringEx(row["item_size"]);
                    }
                    if (dataTable.Columns.Contains("size_memo"))
                    {
                        model.size_memo = Utils.ToStringEx(row["size_memo"]);
                    }
                    // All twelve price fields, from in_prc through out_prc5, convert through
                    // Utils.ToDecimal; a new price column needs both a model field and a guarded
                    // block here, or the column is not mapped.
                    if (dataTable.Columns.Contains("in_prc"))
                    {
                        model.in_prc = Utils.ToDecimal(row["in_prc"]);
                    }
                    if (dataTable.Columns.Contains("sale_prc"))
                    {
                        model.sale_prc =Utils.ToDecimal(row["sale_prc"]);
                    }
                    if (dataTable.Columns.Contains("vipdesk_prc"))
                    {
                        model.vipdesk_prc =Utils.ToDecimal(row["vipdesk_prc"]);
                    }
                    if (dataTable.Columns.Contains("togo_prc"))
                    {
                        model.togo_prc =Utils.ToDecimal(row["togo_prc"]);
                    }
                    if (dataTable.Columns.Contains("house_prc"))
                    {
                        model.house_prc = Utils.ToDecimal(row["house_prc"]);
                    }
                    if (dataTable.Columns.Contains("viphouse_prc"))
                    {
                        model.viphouse_prc =Utils.ToDecimal(row["viphouse_prc"]);
                    }
                    if (dataTable.Columns.Contains("dist_prc"))
                    {
                        model.dist_prc = Utils.ToDecimal(row["dist_prc"]);
                    }
                    // out_prc1 to out_prc5 are five separate fields mapped one by one from
                    // matching column names.
                    if (dataTable.Columns.Contains("out_prc1"))
                    {
                        model.out_prc1 =Utils.ToDecimal(row["out_prc1"]);
                    }
                    if (dataTable.Columns.Contains("out_prc2"))
                    {
                        model.out_prc2 = Utils.ToDecimal(row["out_prc2"]);
                    }
                    if (dataTable.Columns.Contains("out_prc3"))
                    {
                        model.out_prc3 =Utils.ToDecimal(row["out_prc3"]);
                    }
                    if (dataTable.Columns.Contains("out_prc4"))
                    {
                        model.out_prc4 = Utils.ToDecimal(row["out_prc4"]);
                    }
                    if (dataTable.Columns.Contains("out_prc5"))
                    {
                        model.out_prc5 = Utils.ToDecimal(row["out_prc5"]);
                    }
                    models.Add(model);
                }
            }
            return models;
        }
    }
}
