/*
 * Looks up the advertisement media to play for a branch. GetPageLstCmd builds a query joining the
 * play, item-meta, item and meta tables, together with its parameters. GetPageLst runs that
 * command on the softid's DbHelper and maps the rows into add_metaParam objects.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class AdvertisementManager : AdvertisementCommon, IAdvertisementManager, IDisposable
    {
        public CommandInfo GetPageLstCmd(add_metaParam condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select  a.softid,d.meta_id,b.item_id, d.file_length,d.meta_path from add_play a ,add_itemmeta b ,add_item c,add_meta d");
            sql.Append(" where a.softid=b.softid and a.item_id=b.item_id");
            sql.Append(" and c.item_id=b.item_id ");
            sql.Append(" and d.meta_id=b.meta_id and d.softid=b.softid");
            // A play row whose branch_no is '*' applies to every branch; otherwise it must match
            // the requested branch.
            sql.Append(" and b.softid=@softid and (a.branch_no='*' or a.branch_no=@branch_no)");
            // Without an item_id, every item played for the branch is returned; with one, only
            // that item.
            if (!string.IsNullOrEmpty(condition.item_id))
            {
                sql.AppendFormat("  and b.item_id=@item_id", condition.item_id);
            }
            // All three parameters are created every time, even when the item_id clause is left
            // out.
            SqlParameter[] pars = new SqlParameter[]{
                            new SqlParameter("@softid",SqlDbType.Int),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                            new SqlParameter("@item_id",SqlDbType.Int)            
            };
            pars[0].Value = condition.softid;
            pars[1].Value = condition.branch_no;
            pars[2].Value = condition.item_id;
            return new CommandInfo(Utils.ToStringEx(sql), pars);
        }


        /// <summary>
        /// 播放广告
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<add_metaParam> GetPageLst(add_metaParam condition)
        {
            try
            {
                Log.WriteDebug(this.GetType(), $"softid:{condition.softid}");
                // The command from GetPageLstCmd carries both the SQL and its parameters, so
                // QueryTable needs nothing else.
                DataTable table = new DbHelper(condition.softid).QueryTable(GetPageLstCmd(condition));
                return ToModel(table);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
