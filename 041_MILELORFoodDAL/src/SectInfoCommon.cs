/*
 * Maps rows to bi_sectinfoParam models, one per row in row order, returning an empty list for a
 * null table.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SectInfoCommon : BaseCommon
    {
        protected virtual List<bi_sectinfoParam> ToModel(DataTable dataTable)
        {
            List<bi_sectinfoParam> models = new List<bi_sectinfoParam>();

            if (dataTable != null)
            {
                // All six columns must exist in the table, as none is tested with
                // Columns.Contains.
                foreach (DataRow row in dataTable.Rows)
                {
                    bi_sectinfoParam model = new bi_sectinfoParam();
                    // The DataRow indexer returns DBNull.Value for a NULL column, and
                    // DBNull.Value.ToString() is an empty string, so the empty-string test is what
                    // leaves NULL or blank columns at the model's default.
                    if (row["softid"] != null && row["softid"].ToString() != "")
                    {
                        // int.Parse throws FormatException on text that is not a whole number,
                        // e.g. "3.0", and OverflowException beyond Int32 range; last_change is
                        // parsed the same way.
                        model.softid = int.Parse(row["softid"].ToString());
                    }
                    if (row["sect_no"] != null && row["sect_no"].ToString() != "")
                    {
                        model.sect_no = row["sect_no"].ToString();
                    }
                    if (row["sect_name"] != null && row["sect_name"].ToString() != "")
                    {
                        model.sect_name = row["sect_name"].ToString();
                    }
                    if (row["start_time"] != null && row["start_time"].ToString() != "")
                    {
                        model.start_time =Utils.ToDateTimeEx(row["start_time"]);
                    }
                    if (row["last_date"] != null && row["last_date"].ToString() != "")
                    {
                        model.last_date = Utils.ToDateTimeEx(row["last_date"]);
                    }
                    if (row["last_change"] != null && row["last_change"].ToString() != "")
                    {
                        model.last_change = int.Parse(row["last_change"].ToString());
                    }

                    models.Add(model);
                }
            }

            return models;
        }
    }
}
