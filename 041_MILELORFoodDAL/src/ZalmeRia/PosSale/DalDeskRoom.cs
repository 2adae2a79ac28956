/*
 * Reads and writes rows of the bi_deskroom table, where each desk or room is identified by softid,
 * branch_jg and dr_no. Every method builds its own SQL and runs it through a new DbHelper created
 * for the row's softid, so the class keeps no state between calls. SrvCommand supplies the next
 * number, the change counter for updates and the paged query, and the inherited ToModel turns the
 * result tables into bi_deskroomParam lists. BatchAdd calls Exists for each model before it queues
 * that model's insert, and then runs every queued insert in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface.PosSale;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public class DalDeskRoom : DeskRoomCommon, IDalDeskRoom
    {
        /// <summary>
        /// 获取最大的台位房编码
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public string GetMaxNo(int softid)
        {
            // The result stays empty when the lookup throws, so callers get an empty string
            // instead of an exception.
            string result = string.Empty;
            try
            {
                // Adds one to the value from SrvCommand.GetTableMax for dr_no and pads it on the
                // left with zeros to four characters. For example, a maximum of 7 gives "0008".
                // PadLeft never cuts a longer value, so a maximum of 12345 gives "12346".
                result = (SrvCommand.GetTableMax(softid, "bi_deskroom", "dr_no") + 1).ToStringEx().PadLeft(4, '0');
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller cannot tell a failed lookup from a valid
                // number except by the empty result.
                Log.WriteLog(typeof(DalDeskRoom), ex);
            }
            return result;
        }

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bool Exists(int softid, string branch_jg, string dr_no)
        {
            StringBuilder strSql = new StringBuilder();
            // count(1) returns one number, and DbHelper.Exists turns it into the boolean result.
            // The three columns in the filter are the same composite key that Update and Delete
            // use.
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where branch_jg=@branch_jg and dr_no=@dr_no and softid=@softid ");
            // These sizes match the other methods: branch_jg takes 4 characters and dr_no takes
            // 10. Longer values are sent at these lengths.
            SqlParameter[] parameters = {
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@softid", SqlDbType.Int,4)};
            parameters[0].Value = branch_jg;
            parameters[1].Value = dr_no;
            parameters[2].Value = softid;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(bi_deskroomParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom(");
            strSql.Append("softid,branch_jg,dr_no,salearea_no,drtype_no,dr_name,dr_sort,dr_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_jg,@dr_no,@salearea_no,@drtype_no,@dr_name,@dr_sort,@dr_memo,@last_date,@last_change)");
            // The array order differs from the column list in the SQL. This works because each
            // SqlParameter binds to its placeholder by name, not by position.
            SqlParameter[] parameters = {
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4),
					new SqlParameter("@dr_name", SqlDbType.VarChar,100),
					new SqlParameter("@dr_sort", SqlDbType.Int,4),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,50),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int,4),};
            parameters[0].Value = model.branch_jg;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.salearea_no;
            parameters[3].Value = model.drtype_no;
            parameters[4].Value = model.dr_name;
            parameters[5].Value = model.dr_sort;
            parameters[6].Value = model.dr_memo;
            // The caller cannot set the timestamp or the change counter for a new row. last_date
            // is always the current time, and last_change always starts at 1. Update later
            // replaces both.
            parameters[7].Value = DateTimeEx.GetNowLongDate;
            parameters[8].Value = 1;
            parameters[9].Value = model.softid;

            // The method reports success only when the insert affects at least one row.
            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts only the models whose key is not stored yet, and skips the others without any
        /// signal. All queued inserts run in one transaction through a helper built from the first
        /// model's softid, so every model in the list should carry that same softid.
        /// </summary>
        public void BatchAdd(List<bi_deskroomParam> models)
        {
            var builder = new StringBuilder();
            var cmdList = new List<CommandInfo>();
            foreach (var model in models)
            {
                // Each check is its own query, run before the transaction and against stored rows
                // only. Two models with the same key in one list therefore both pass the check and
                // are both queued.
                if (!this.Exists(model.softid, model.branch_jg, model.dr_no))
                {
                    // A new builder for each model keeps one model's SQL text from adding to the
                    // next model's.
                    builder = new StringBuilder();
                    builder.Append("insert into bi_deskroom(");
                builder.Append("softid,branch_jg,dr_no,salearea_no,drtype_no,dr_name,dr_sort,dr_memo,last_date,last_change)");
                builder.Append(" values (");
                builder.Append("@softid,@branch_jg,@dr_no,@salearea_no,@drtype_no,@dr_name,@dr_sort,@dr_memo,@last_date,@last_change)");
                SqlParameter[] parameters = {
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4),
					new SqlParameter("@dr_name", SqlDbType.VarChar,100),
					new SqlParameter("@dr_sort", SqlDbType.Int,4),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,50),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int,4),};
                parameters[0].Value = model.branch_jg;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.salearea_no;
            parameters[3].Value = model.drtype_no;
            parameters[4].Value = model.dr_name;
            parameters[5].Value = model.dr_sort;
            parameters[6].Value = model.dr_memo;
            // A batch insert uses the same rule as Add: the current time goes into last_date and 1
            // into last_change.
            parameters[7].Value = DateTimeEx.GetNowLongDate;
            parameters[8].Value = 1;
            parameters[9].Value = model.softid;

                    cmdList.Add(new CommandInfo(builder.ToStringEx(), parameters));
                }
            }
            // With an empty list, or when every key already exists, no transaction runs. This also
            // keeps the first-model lookup below from running on an empty list.
            if (cmdList.Count > 0)
            {
                new DbHelper(models.FirstOrDefault().softid).ExecuteSqlTran(cmdList);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(bi_deskroomParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom set ");
            strSql.Append("salearea_no=@salearea_no,");
            strSql.Append("drtype_no=@drtype_no,");
            strSql.Append("dr_name=@dr_name,");
            strSql.Append("dr_sort=@dr_sort,");
            strSql.Append("dr_memo=@dr_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            // The key columns only appear in the WHERE clause, so Update cannot change a row's
            // softid, branch or number. Changing them takes a Delete followed by an Add.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4),
					new SqlParameter("@dr_name", SqlDbType.VarChar,100),
					new SqlParameter("@dr_sort", SqlDbType.Int,4),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,50),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)};
            parameters[0].Value = model.salearea_no;
            parameters[1].Value = model.drtype_no;
            parameters[2].Value = model.dr_name;
            parameters[3].Value = model.dr_sort;
            parameters[4].Value = model.dr_memo;
            parameters[5].Value = DateTimeEx.GetNowLongDate;
            // Takes the change counter from SrvCommand for this table instead of from the model,
            // so whatever last_change the caller set is ignored.
            parameters[6].Value = SrvCommand.GetLastChg(model.softid, "bi_deskroom");
            parameters[7].Value = model.softid;
            parameters[8].Value = model.branch_jg;
            parameters[9].Value = model.dr_no;

            // Returns false when no row has this key, as well as when the update affects no rows.
            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string branch_jg, string dr_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_deskroom ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;
            // Returns true when at least one row with the key was removed, and false when nothing
            // matched.
            if (new DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when at least one desk in the given branch refers to the given sales area
        /// number.
        /// </summary>
        public bool ExistsSaleArea(int softid, string branchNo, string saleAreaNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where softid=@softid and  branch_jg=@branch_jg and salearea_no=@salearea_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4)
            };
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = saleAreaNo;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns true when at least one desk in the given branch refers to the given room type
        /// number.
        /// </summary>
        public bool ExistsRoomType(int softid, string branchNo, string drtypeNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where  softid=@softid and  branch_jg=@branch_jg and drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)
            };
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = drtypeNo;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取台位图总数和对应的状态
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetDeskSum(bi_deskroomParam condition)
        {
            StringBuilder builder = new StringBuilder();
            // The inner query gathers every desk row together with its status, and the outer query
            // counts rows for each status.
            builder.Append(@" select count(1) as total, isnull(desk_status,'')as desk_status    from ( select a.*,b.desk_status  from bi_deskroom a  ");
            // The left join keeps desks that have no status row. The OR conditions let a row pass
            // when either side belongs to the tenant and branch. The join matches on softid,
            // branch_jg and dr_no.
            builder.Append(@" LEFT JOIN bi_deskroom_status b on a.softid=b.softid and a.branch_jg=b.branch_jg and a.dr_no=b.dr_no  where (a.softid=@softid or b.softid=@softid) and (a.branch_jg=@branch_jg or b.branch_jg=@branch_jg) ");

            // The RIGHT JOIN branch adds status rows that have no matching desk, so their desk
            // columns come back null. UNION removes the matching pairs that both branches return,
            // so each desk is counted once.
            builder.Append(@" UNION ");
            builder.Append(@" select  a.*,b.desk_status   from bi_deskroom a  ");
            builder.Append(@" RIGHT JOIN bi_deskroom_status b on a.softid=b.softid and a.branch_jg=b.branch_jg and a.dr_no=b.dr_no  where (a.softid=@softid or b.softid=@softid) and (a.branch_jg=@branch_jg or b.branch_jg=@branch_jg) ) a ");
            // A missing status is grouped under an empty string. Desks without a status row
            // therefore form a single "" group next to the real status values.
            builder.Append(@" group by isnull(desk_status,'') ");
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4)};
            parameters[0].Value = condition.softid;
            parameters[1].Value = condition.branch_jg;
            return new DbHelper(condition.softid).QueryTable(builder.ToStringEx(), parameters);
        }
        /// <summary>
        /// 获取台位对应的台位类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
         public string GetDrtypeNoInfo(int softid, string dr_no)
         {
             StringBuilder builder = new StringBuilder();
             // An underscore marks a suffixed number. For example, "A01_2" matches either a row
             // numbered "A01_2" or the base row "A01", using the text before the first underscore.
             // A value without an underscore matches exactly.
             if (dr_no.IndexOf('_') != -1)
             {
                 // Unlike GetDeskName, this query does not filter by branch. GetSingle takes the
                 // first column of the first row, so when more than one row matches, the result
                 // depends on row order.
                 builder.Append("select drtype_no  from bi_deskroom where (dr_no=@dr_no or dr_no=substring(@dr_no,1,charindex('_',@dr_no)-1)) and softid=@softid");
             }
             else
             {
                 builder.Append("select drtype_no  from bi_deskroom where (dr_no=@dr_no and softid=@softid)");
             }
             SqlParameter[] parameters ={  
                                           new SqlParameter("@dr_no", SqlDbType.VarChar,30),
					                       new SqlParameter("@softid", SqlDbType.Int,4)};
             parameters[0].Value = dr_no;
             parameters[1].Value = softid;
             return new DbHelper(softid).GetSingle(builder.ToStringEx(), parameters).ToStringEx();
         }
         public string GetDeskName(bi_deskroomParam condition)
         {
             StringBuilder builder = new StringBuilder();
             builder.Append("select dr_name from bi_deskroom where softid=@softid ");
             builder.Append(" and branch_jg=@branch_jg ");
             // Uses the same underscore rule as GetDrtypeNoInfo. For example, "A01_2" also matches
             // the base desk "A01" in the same branch and tenant.
             if (condition.dr_no.IndexOf('_') != -1)
             {
                 builder.Append(" and ( dr_no=@dr_no or dr_no=substring(@dr_no,1,charindex('_',@dr_no)-1))");
             }
             else
             {
                 builder.Append(" and ( dr_no=@dr_no)");
             }
             SqlParameter[] parameters ={  
                                           new SqlParameter("@softid", SqlDbType.Int),
                                           new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					                       new SqlParameter("@dr_no", SqlDbType.VarChar,30)};
             parameters[0].Value = condition.softid;
             parameters[1].Value = condition.branch_jg;
             parameters[2].Value = condition.dr_no;
             return new DbHelper(condition.softid).GetSingle(builder.ToStringEx(), parameters).ToStringEx();
         }


         /// <summary>
         ///  区域点菜分页数据
         /// </summary>
         /// <param name="param"></param>
         /// <param name="iPageSize"></param>
         /// <returns></returns>
         public List<bi_deskroomParam> GetPageLst(bi_deskroomParam param, out int iPageSize)
         {
             PageQueryParam qParam = new PageQueryParam();
             StringBuilder stbWhere = new StringBuilder();
             // The out value is set to 0 before the query runs, so it stays 0 when GetPageData
             // returns null.
             iPageSize = 0;
             qParam.iPageIndex = param.iPageIndex;
             qParam.iPageSize = param.iPageSize;
             qParam.sFiled = @" branch_jg, dr_no, salearea_no, drtype_no, dr_name, dr_sort, dr_memo, last_date, last_change ";
             qParam.sTableName = @"bi_deskroom";
             // The WHERE fragment is written as literal text, not as parameters. Every clause
             // starts with " and " so that the fragment can be added after an existing condition.
             stbWhere.AppendFormat(" and softid={0}", param.softid);
             if (!string.IsNullOrWhiteSpace(param.dr_name))
             {
                 // The dr_name filter is a substring search on both the name and the number. For
                 // example, "01" matches "A01" and "Room 101". Single quotes are doubled so that
                 // the value stays inside its SQL string.
                 stbWhere.AppendFormat(" and (dr_name like'%{0}%' or dr_no like'%{0}%') ", param.dr_name.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.branch_jg))
             {
                 stbWhere.AppendFormat(" and  branch_jg='{0}'", param.branch_jg.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.dr_no))
             {
                 stbWhere.AppendFormat(" and  dr_no='{0}'", param.dr_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.salearea_no))
             {
                 stbWhere.AppendFormat(" and  salearea_no='{0}'", param.salearea_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.drtype_no))
             {
                 stbWhere.AppendFormat(" and  drtype_no='{0}'", param.drtype_no.Replace("'", "''"));
             }

             // The rows are sorted by branch and then by desk number. dr_no is passed as the key
             // column for paging.
             qParam.sOverKey = "dr_no";
             qParam.sOrderBy = "branch_jg ,dr_no";
             

             qParam.softid = param.softid;
             qParam.sWhere = stbWhere.ToStringEx();
             qParam.ToChinNameLst = new List<pubQueryModel>()
             {
                 pubQueryModel.dr_no_Or_dr_name,
                 pubQueryModel.dr_no,
                 pubQueryModel.dr_SortNoOrname_Order
             };
             try
             {
                 var pageRet = SrvCommand.GetPageData(qParam);
                 if (pageRet != null)
                 {
                     // The out parameter is set from the page size that GetPageData returns, not
                     // from the size that was requested.
                     iPageSize = pageRet.iPageSize;
                     return ToModel(pageRet.dts);
                 }
                 else
                 {
                     // A null result from GetPageData is passed on as null, not as an empty list,
                     // so callers must check for it.
                     return null;
                 }
             }
             catch (Exception ex)
             {
                 // The WHERE fragment is written to the log together with the exception, and then
                 // the exception is thrown again to the caller.
                 Log.WriteLog(typeof(DalDeskRoom), ex.ToString() + ";sql=" + stbWhere.ToStringEx());
                 throw ex;
             }
         }
         /// <summary>
         /// 获取底台位料数据
         /// </summary>
         /// <param name="softid"></param>
         /// <returns></returns>
         public List<bi_deskroomParam> GetRedisData(int softid)
         {
             List<bi_deskroomParam> lstRet = new List<bi_deskroomParam>();
             try
             {
                 // Loads every desk row for the tenant, across all branches, without filtering or
                 // paging. softid is an int, so it is written into the SQL directly.
                 var sql = string.Format("select * from bi_deskroom where softid={0}", softid);
                 DataTable dt = new DbHelper(softid).QueryTable(sql);
                 lstRet = ToModel(dt);
             }
             catch (Exception ex)
             {
                 // On failure, the error is logged and the method returns the empty list it
                 // created at the start, so the caller never gets null.
                 Log.WriteLog(this.GetType(), ex);
             }
             return lstRet;
         }
    }
}
