/*
 * Maps price rows from a DataTable into bi_distprcParam objects, building one per row with an
 * object initializer.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class DistPrcCommon : BaseCommon
    {
        protected List<bi_distprcParam> ToModel(DataTable dt)
        {
            List<bi_distprcParam> list = new List<bi_distprcParam>();
            // The null-conditional test is false for a null table, null rows or zero rows, so all
            // three cases return the empty list created above.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // All six columns are read without checks and so must exist in the table.
                    // softid and item_id are integers and item_prc is a decimal.
                    list.Add(new bi_distprcParam
                    {
                        softid = row["softid"].ToIntEx(),
                        branch_no = row["branch_no"].ToStringEx(),
                        item_id = row["item_id"].ToIntEx(),
                        prc_type = row["prc_type"].ToStringEx(),
                        use_flag = row["use_flag"].ToStringEx(),
                        item_prc = row["item_prc"].ToDecimal(),
                    });
                }
            }
            return list;

        }
    }
}
