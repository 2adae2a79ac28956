/*
 * Turns stock query results into jxc_stockParam models. ToModel sends each row through the per-row
 * DataRowToModel, which parses only non-empty values. The DataTable overload of DataRowToModel
 * maps whole tables on its own, reading extra name and unit columns and converting through Utils
 * instead of Parse. Both list methods return an empty list for a null table.
 */
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 数据访问类:jxc_stock
    /// </summary>
    public class JxcStockCommon : BaseCommon
    {

        protected virtual jxc_stockParam DataRowToModel(DataRow row)
        {
            jxc_stockParam model = new jxc_stockParam();
            // A null row gives a model with default values.
            if (row != null)
            {
                // Each column read here must exist or the indexer throws. A database null turns
                // into an empty string, so the empty-string test skips it, while non-numeric text
                // makes int.Parse or decimal.Parse throw.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // branch_no has no empty-string test, so a database null becomes an empty string.
                if (row["branch_no"] != null)
                {
                    model.branch_no = row["branch_no"].ToString();
                }
                if (row["item_id"] != null && row["item_id"].ToString() != "")
                {
                    model.item_id = int.Parse(row["item_id"].ToString());
                }
                if (row["stock_qty"] != null && row["stock_qty"].ToString() != "")
                {
                    model.stock_qty = decimal.Parse(row["stock_qty"].ToString());
                }
                if (row["cost_prc"] != null && row["cost_prc"].ToString() != "")
                {
                    model.cost_prc = decimal.Parse(row["cost_prc"].ToString());
                }
                if (row["cost_amt"] != null && row["cost_amt"].ToString() != "")
                {
                    model.cost_amt = decimal.Parse(row["cost_amt"].ToString());
                }
                if (row["last_prc"] != null && row["last_prc"].ToString() != "")
                {
                    model.last_prc = decimal.Parse(row["last_prc"].ToString());
                }
            }
            return model;
        }
        protected virtual List<jxc_stockParam> ToModel(DataTable dt)
        {
            List<jxc_stockParam> ModelList = new List<jxc_stockParam>();
            if (dt == null || dt.Rows == null)
            {
                return ModelList;
            }
            foreach (DataRow row in dt.Rows)
            {
                // Each row gets its own model from the per-row overload, so a row with missing
                // values keeps defaults only in its own entry.
                ModelList.Add(DataRowToModel(row));
            }
            return ModelList;
        }
        /// <summary>
        /// Not virtual, unlike the other two methods.
        /// </summary>
        protected List<jxc_stockParam> DataRowToModel(DataTable dataTable)
        {
            jxc_stockParam model = new jxc_stockParam();
            List<jxc_stockParam> li = new List<jxc_stockParam>();

            if (dataTable == null)
            {
                return li;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                model = new jxc_stockParam();
                // All ten columns are required here, and values are converted through Utils
                // instead of being tested and parsed.
                model.softid = Utils.ToIntEx(row["softid"]);
                model.branch_no = row["branch_no"].ToString();
                model.item_id = Utils.ToIntEx(row["item_id"]);
                model.item_name = Utils.ToStringEx(row["item_name"]);
                model.item_subno = Utils.ToStringEx(row["item_subno"]);
                model.unit_no = Utils.ToStringEx(row["unit_no"]);
                model.stock_qty = Utils.ToDecimal(row["stock_qty"]);
                model.cost_prc = Utils.ToDecimal(row["cost_prc"]);
                model.cost_amt = Utils.ToDecimal(row["cost_amt"]);
                model.last_prc = Utils.ToDecimal(row["last_prc"]);
                li.Add(model);
            }
            return li;
        }
    }
}
