/*
 * Turns a DataTable of query results into a list of add_metaParam objects, one per row, for
 * derived data-access classes to call. Each property is copied only when the table has the
 * matching column, so one mapper serves queries that select any subset of these fields.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class AdvertisementCommon : BaseCommon
    {
        protected virtual List<add_metaParam> ToModel(DataTable dt)
        {
            var deflist = new List<add_metaParam>();
            add_metaParam def;
            // A null table returns an empty list rather than null, and a table with no rows does
            // too because the loop never runs.
            if (dt == null)
            {
                return deflist;
            }
            foreach (DataRow dr in dt?.Rows)
            {

                def = new add_metaParam();
                // A column missing from the result leaves that property at its default instead of
                // failing on the dr[...] lookup.
                if (dt.Columns.Contains("softid"))
                {
                    def.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dt.Columns.Contains("branch_no"))
                {
                    def.branch_no = Utils.ToStringEx(dr["branch_no"]);
                }
                if (dt.Columns.Contains("item_id"))
                {
                    def.item_id = Utils.ToStringEx(dr["item_id"]);
                }
                if (dt.Columns.Contains("meta_id"))
                {
                    def.meta_id = Utils.ToIntEx(dr["meta_id"]);
                }
                if (dt.Columns.Contains("meta_path"))
                {
                    def.meta_path = Utils.ToStringEx(dr["meta_path"]);
                }
                if (dt.Columns.Contains("file_length"))
                {
                    def.file_length = Utils.ToIntEx(dr["file_length"]);
                }

                deflist.Add(def);
            }
            return deflist;
        }
    }
}
