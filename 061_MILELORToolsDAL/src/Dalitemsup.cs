/*
 * Looks up the supplier for each requested item. The bi_item rows for the softid whose item_id is
 * in the list are left-joined to bi_sup on softid and sup_no, and each result row becomes a
 * bi_item_sup with the item id, supplier number and supplier name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using MILELOR.Tools.Model;
using MILELOR.Utility;
using System.Linq;
using MILELOR.DBUtility;

namespace MILELOR.Tools.DAL
{
   public class Dalitemsup
    {
       /// <summary>
       /// 取供应商与商品关系
       /// </summary>
       /// <param name="softid"></param>
       /// <param name="ids"></param>
       /// <returns></returns>
        public List<bi_item_sup> GetItemSup(int softid, List<int> ids)
        {
            // Ids with no bi_item row are missing from the result. A repeated id adds no extra
            // rows, because IN only tests whether an id is in the list.
            List<bi_item_sup> list = new List<bi_item_sup>();
            if (ids == null || ids.Count == 0)
                return list;
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(" select bi.item_id,bs.sup_no,bs.sup_name ");
                sb.Append(" from bi_item bi ");
                // The LEFT JOIN keeps items whose sup_no has no bi_sup match. Their supplier
                // columns come back null and then pass through ToStringEx.
                sb.Append(" LEFT JOIN bi_sup bs on bi.softid=bs.softid and bi.sup_no=bs.sup_no ");
                // softid goes in as a number, so it needs no quoting.
                sb.Append(string.Format(" where bi.softid={0} ",softid));
                // Ids are joined straight into the list; an empty list returns early above with
                // an empty result.
                sb.Append(" and bi.item_id in(" + string.Join(",", ids) + ") ");
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.SA))
                {
                    DataTable dt = helper.ExecuteDataTable(sb.ToStringEx());
                    if (dt?.Rows.Count>0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            list.Add(new bi_item_sup() { 
                               item_id= dr["item_id"].ToIntEx(),
                               sup_no =dr["sup_no"].ToStringEx(),
                               sup_name=dr["sup_name"].ToStringEx()
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and then thrown on to the caller.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return list;
        }
    }
}
