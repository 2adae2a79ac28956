/*
 * Syncs queue-calling records into the pos_sortdata table. For each incoming record, Add asks
 * PosSortExists whether a row with the same softid, branch, queue number and creation time exists.
 * If none exists it queues an insert of the full record, and if one does it queues an update of
 * is_use alone. It then runs all queued statements in one transaction, after the existence checks
 * have been made as separate queries. It reports true only when the transaction reports affected
 * rows, and it logs the error and returns false on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model.RowNumber;
using MILELOR.DBUtility;

namespace MILELOR.Food.BLL.QianTai
{
    public partial class QianTaiCall
    {
     

        /**************前台叫号相关****************/
        /// <summary>
        /// 添加在排队表处理中间表里有变化的记录
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public bool Add(List<pos_sortdata_local> models)
        {
            StringBuilder strSql = null;
            bool flag = false;
            SqlParameter[] parameters;
            // Ends up holding the last record's softid, which picks the database for the whole
            // batch, while each PosSortExists check uses its own record's softid; with an empty
            // list it stays -1.
            int? softid = -1;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            try
            {
                foreach (pos_sortdata_local m in models)
                {
                    softid = m.softid;
                    // The check passes create_date through ToDateTimeEx, while the insert and
                    // update statements take m.create_date as it is.
                    if (!PosSortExists(m.softid, m.branch_jg, m.rownum_no, m.create_date.ToDateTimeEx()))
                    {

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_sortdata (");
                        strSql.Append("softid,branch_jg,rownum_no,create_date,sortcls_no,sort_date,man_nums,cust_name,cust_tel,is_use)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@branch_jg,@rownum_no,@create_date,@sortcls_no,@sort_date,@man_nums,@cust_name,@cust_tel,@is_use)");

                        parameters = new[]{
                new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
				new SqlParameter("@rownum_no", SqlDbType.VarChar,5),
				new SqlParameter("@create_date", SqlDbType.DateTime),
				new SqlParameter("@sortcls_no", SqlDbType.VarChar,2),
				new SqlParameter("@sort_date", SqlDbType.Date),
				new SqlParameter("@man_nums", SqlDbType.Int,4),
				new SqlParameter("@cust_name", SqlDbType.VarChar,50),
				new SqlParameter("@cust_tel", SqlDbType.VarChar,50),
                new SqlParameter("@is_use", SqlDbType.VarChar,1)};

                        parameters[0].Value = m.softid;
                        parameters[1].Value = m.branch_jg;
                        parameters[2].Value = m.rownum_no;
                        parameters[3].Value = m.create_date;
                        parameters[4].Value = m.sortcls_no;
                        parameters[5].Value = m.sort_date;
                        parameters[6].Value = m.man_nums;
                        parameters[7].Value = m.cust_name;
                        parameters[8].Value = m.cust_tel;
                        parameters[9].Value = m.is_use;

                        sqllist.Add(new CommandInfo() { Parameters = parameters, CommandText = strSql.ToString() });
                    }
                    else
                    {
                        strSql = new StringBuilder();
                        // An existing row keeps its other columns, and only is_use changes.
                        strSql.Append("update pos_sortdata set is_use=@is_use where softid=@softid and branch_jg=@branch_jg and rownum_no=@rownum_no and create_date=@create_date");
                        parameters = new[]{
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
				new SqlParameter("@rownum_no", SqlDbType.VarChar,5),
				new SqlParameter("@create_date", SqlDbType.DateTime),
				new SqlParameter("@is_use", SqlDbType.VarChar,1)};
                        parameters[0].Value = m.softid;
                        parameters[1].Value = m.branch_jg;
                        parameters[2].Value = m.rownum_no;
                        parameters[3].Value = m.create_date;
                        parameters[4].Value = m.is_use;
                        sqllist.Add(new CommandInfo() { Parameters = parameters, CommandText = strSql.ToString() });
                    }
                }
                MILELOR.DBUtility.DbHelper helper = new MILELOR.DBUtility.DbHelper(softid.ToIntEx());
                // ExecuteSqlTran runs every queued statement in one transaction; the returned
                // count is converted with ToIntEx and must be above zero for success.
                int rowsAffected = helper.ExecuteSqlTran(sqllist).ToIntEx();
                flag = (rowsAffected > 0) ? true : false;

            }
            catch (Exception ex)
            {
                flag = false;
                // Logs the full exception text followed by its message, and the method returns
                // false instead of throwing.
                Log.WriteLog(typeof(QianTaiCall), ex.ToString() + "       " + ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// 排队记录是否已存在
        /// </summary>
        private bool PosSortExists(int softid, string branch_jg, string rownum_no, DateTime? create_date)
        {
            SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
				new SqlParameter("@rownum_no", SqlDbType.VarChar,5),
				new SqlParameter("@create_date", SqlDbType.DateTime)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = rownum_no;
            parameters[3].Value = create_date;
            // Counts matching rows through DbHelper.Exists on the database chosen by this record's
            // softid.
            return new DbHelper(softid).Exists("select count(1) from pos_sortdata where softid=@softid and branch_jg=@branch_jg and rownum_no=@rownum_no and create_date=@create_date", parameters);
        }
    }
}
