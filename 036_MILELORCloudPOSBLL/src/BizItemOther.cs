/*
 * Reads the bi_item_other rows for the current softid through DalItemOther and copies each DataRow
 * into a bi_item_other object. The two id columns go through Utils.ToIntEx and the memo and flag
 * columns through Utils.ToStringEx. A null or empty table gives an empty list. Any exception, such
 * as a column missing from the table, is logged, and the rows converted before it are still
 * returned.
 */
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using System.Data;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.BLL
{
    public class BizItemOther
    {
        private DalItemOther ItemOther = new DalItemOther();

        public List<bi_item_other> GetAll()
        {
            List<bi_item_other> itemOthers = new List<bi_item_other>();
            try
            {
                DataTable dt = ItemOther.GetAll(SysPara.softid);
                // The null-conditional operators make a null table or null Rows collection fall
                // through to the empty list instead of throwing.
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every listed column must exist in the table, because the DataRow indexer
                        // throws for an unknown name and that stops the loop at this row.
                        itemOthers.Add(new bi_item_other()
                        {
                            softid = Utils.ToIntEx(dr["softid"]),
                            item_id = Utils.ToIntEx(dr["item_id"]),
                            cpm_memo =Utils.ToStringEx(dr["cpm_memo"],false),
                            qx_memo =Utils.ToStringEx(dr["qx_memo"],false),
                            branch_memo =Utils.ToStringEx(dr["branch_memo"],false),
                            color_memo =Utils.ToStringEx(dr["color_memo"],false),
                            group_memo =Utils.ToStringEx(dr["group_memo"],false),
                            other_flag1 =Utils.ToStringEx(dr["other_flag1"],false),
                            prop_memo =Utils.ToStringEx(dr["prop_memo"],false),
                            qd_memo =Utils.ToStringEx(dr["qd_memo"],false),
                            size_memo =Utils.ToStringEx(dr["size_memo"],false),
                        });
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return itemOthers;
        }

    }
}
