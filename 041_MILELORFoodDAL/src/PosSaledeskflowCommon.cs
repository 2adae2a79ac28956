/*
 * Maps a table of rows to posSaledeskflowParam models, one per row, in row order. Each of the nine
 * fields is copied only when its column exists, so a query that selects any subset of columns
 * still maps, and absent fields keep the model's defaults. A null table yields an empty list.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class PosSaledeskflowCommon : BaseCommon
    {
        protected virtual List<posSaledeskflowParam> DataRowToModel(DataTable dataTable)
        {
            posSaledeskflowParam smodel = new posSaledeskflowParam();
            List<posSaledeskflowParam> models = new List<posSaledeskflowParam>();
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // A new instance per row is needed; reusing one object would leave every list
                    // entry pointing at the last row's values.
                    smodel = new posSaledeskflowParam();

                    // row.Table is the same table as dataTable, so these checks give the same
                    // answer on every row; softid, flow_id and item_id go through Utils.ToIntEx,
                    // oper_date through Utils.ToDateTime and the rest through Utils.ToStringEx.
                    if (row.Table.Columns.Contains("softid"))
                    {
                        smodel.softid = Utils.ToIntEx(row["softid"]);
                    }
                    if (row.Table.Columns.Contains("flow_id"))
                    {
                        smodel.flow_id = Utils.ToIntEx(row["flow_id"]);
                    }
                    if (row.Table.Columns.Contains("sheet_no"))
                    {
                        smodel.sheet_no = Utils.ToStringEx(row["sheet_no"]);
                    }
                    if (row.Table.Columns.Contains("oper_date"))
                    {
                        smodel.oper_date = Utils.ToDateTime(row["oper_date"]);
                    }
                    if (row.Table.Columns.Contains("oper_id"))
                    {
                        smodel.oper_id = Utils.ToStringEx(row["oper_id"]);
                    }
                    if (row.Table.Columns.Contains("dr_no"))
                    {
                        smodel.dr_no = Utils.ToStringEx(row["dr_no"]);
                    }

                    if (row.Table.Columns.Contains("newdr_no"))
                    {
                        smodel.newdr_no = Utils.ToStringEx(row["newdr_no"]);
                    }
                    if (row.Table.Columns.Contains("oper_txt"))
                    {
                        smodel.oper_txt = Utils.ToStringEx(row["oper_txt"]);
                    }

                    if (row.Table.Columns.Contains("item_id"))
                    {
                        smodel.item_id = Utils.ToIntEx(row["item_id"]);
                    }
                    models.Add(smodel);
                }
            }

            return models;
        }

    }
}
