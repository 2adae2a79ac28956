/*
 * Reads and writes table records, the rows of bi_deskroom, in MySQL through parameterised SQL
 * passed to DBHelperMySQL, scoped by softid and usually by branch_jg. Single-row Add, Update and
 * Delete return true only when the helper reports more than zero affected rows. BatchAdd instead
 * checks each model with Exists and sends the remaining inserts together through ExecuteSqlTran.
 * Name and type lookups accept a table number either exactly or by the part before its first
 * underscore, GetDeskSum counts tables per status joined from bi_deskroom_status, and paging and
 * bulk loading hand their DataTables to the inherited ToModel. On an exception GetMaxNo and
 * GetRedisData log and return a fallback, GetPageLst logs and rethrows, and the other methods add
 * no handling.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using System.Data.Common;
using MILELOR.Food.DAL.Interface.PosSale;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:餐桌资料
    /// </summary>
    public class DalDeskRoom : DeskRoomCommon, IDalDeskRoom
    {

        /// <summary>
        /// 返回主键值
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public string GetMaxNo(int softid)
        {
            // Stays empty unless the lookup succeeds, so callers get an empty string rather than
            // an exception when DalCommand.GetTableMax or the formatting fails.
            string returnStr = string.Empty;
            try
            {
                int iMax = DalCommand.GetTableMax(softid, "bi_deskroom", "dr_no");
                // Adds one to the value from DalCommand.GetTableMax and left-pads it with zeros to
                // four characters, so 41 becomes "0042". PadLeft never truncates, so 9999 gives
                // "10000", five characters.
                returnStr = (iMax + 1).ToString().PadLeft(4, '0');
                return returnStr;
            }
            catch (Exception ex)
            {
                // The exception is only logged; the empty returnStr is the failure signal the
                // caller must check for.
                Log.WriteLog(typeof(DalDeskRoom), ex);
                return returnStr;
            }
        }
        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_jg, string dr_no)
        {
            // The count query's result is handed to DBHelperMySQL.Exists, which turns it into the
            // boolean returned here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where branch_jg=@branch_jg and dr_no=@dr_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),		
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10)			};
            // Values are bound by parameter name, so the array only needs each name once and its
            // order does not have to follow the SQL text.
            parameters[0].Value = branch_jg;
            parameters[1].Value = dr_no;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_deskroomParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom(");
            strSql.Append("softid,branch_jg,dr_no,salearea_no,drtype_no,dr_name,dr_sort,dr_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_jg,@dr_no,@salearea_no,@drtype_no,@dr_name,@dr_sort,@dr_memo,@last_date,@last_change)");
            // The array order differs from the column list in the insert statement. This works
            // because MySqlParameter binds by name, but the numeric indexes below must stay
            // aligned with this array.
            MySqlParameter[] parameters = {
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@salearea_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@drtype_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@dr_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@dr_memo", MySqlDbType.VarChar,50),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,4)};
            parameters[0].Value = model.branch_jg;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.salearea_no;
            parameters[3].Value = model.drtype_no;
            parameters[4].Value = model.dr_name;
            parameters[5].Value = model.dr_sort;
            parameters[6].Value = model.dr_memo;
            // The model's own last_date is ignored; every inserted row is stamped with the current
            // time from DateTimeEx.GetNowLongDate.
            parameters[7].Value = DateTimeEx.GetNowLongDate;
            // New rows always start with last_change set to 1. Update replaces it with the value
            // from DalCommand.GetLastChg.
            parameters[8].Value = 1;
            parameters[9].Value = model.softid;
            // True only when at least one row was inserted; database errors are not caught here
            // and reach the caller.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 批量增加数据
        /// </summary>
        public void BatchAdd(List<bi_deskroomParam> models)
        {
            // Collects one insert command per new model so that all of them can be executed in a
            // single ExecuteSqlTran call at the end.
            List<CommandInfo> lst = new List<CommandInfo>();
            foreach (bi_deskroomParam model in models)
            {
                // Each Exists check is a separate query run before any insert in this batch.
                // Models already in the table are skipped silently, and two models in the same
                // list with the same key both pass the check.
                if (!Exists(model.softid, model.branch_jg, model.dr_no))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into bi_deskroom(");
                    strSql.Append("softid,branch_jg,dr_no,salearea_no,drtype_no,dr_name,dr_sort,dr_memo,last_date,last_change)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@branch_jg,@dr_no,@salearea_no,@drtype_no,@dr_name,@dr_sort,@dr_memo,@last_date,@last_change)");
                    MySqlParameter[] parameters = {
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@salearea_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@drtype_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@dr_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@dr_memo", MySqlDbType.VarChar,50),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,4)};
                    parameters[0].Value = model.branch_jg;
                    parameters[1].Value = model.dr_no;
                    parameters[2].Value = model.salearea_no;
                    parameters[3].Value = model.drtype_no;
                    parameters[4].Value = model.dr_name;
                    parameters[5].Value = model.dr_sort;
                    parameters[6].Value = model.dr_memo;
                    parameters[7].Value = DateTimeEx.GetNowLongDate;
                    parameters[8].Value = 1;
                    parameters[9].Value = model.softid;

                    // The command pairs this row's parameter array with its SQL text. A fresh
                    // array and builder are created on every pass, so no command shares parameters
                    // with another.
                    lst.Add(new CommandInfo(parameters, strSql.ToString()));
                }
            }
            // Runs only the commands for models that passed the Exists check. The method returns
            // nothing, so callers cannot tell how many rows were added or skipped.
            DBHelperMySQL.ExecuteSqlTran(lst);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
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
            // The row is located by the full key of softid, branch_jg and dr_no. Those three
            // fields are never changed by this statement.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@salearea_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@drtype_no", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@dr_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@dr_memo", MySqlDbType.VarChar,50),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10)};
            parameters[0].Value = model.salearea_no;
            parameters[1].Value = model.drtype_no;
            parameters[2].Value = model.dr_name;
            parameters[3].Value = model.dr_sort;
            parameters[4].Value = model.dr_memo;
            // As in Add, the timestamp is always the current time rather than a value taken from
            // the model.
            parameters[5].Value = DateTimeEx.GetNowLongDate;
            // The change counter comes from DalCommand.GetLastChg for this softid and table name,
            // not from the model.
            parameters[6].Value = DalCommand.GetLastChg(model.softid, "bi_deskroom");
            parameters[7].Value = model.softid;
            parameters[8].Value = model.branch_jg;
            parameters[9].Value = model.dr_no;

            // Returns false when no row matched the key, not only when the statement fails.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string branch_jg, string dr_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_deskroom ");
            // Deletes by the same three-part key as Update, so at most the rows with this exact
            // softid, branch and table number are removed.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;

            // False means nothing matched the key. Database errors propagate to the caller.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否存在区域编号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="saleAreaNo"></param>
        /// <returns></returns>
        public bool ExistsSaleArea(int softid, string branchNo, string saleAreaNo)
        {
            // Counts table rows in this softid and branch that reference the given sale-area
            // number, and returns the result of DBHelperMySQL.Exists on that count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where softid=@softid and  branch_jg=@branch_jg and salearea_no=@salearea_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),		
					new MySqlParameter("@salearea_no", MySqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = saleAreaNo;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在房间类型编号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="drtypeNo"></param>
        /// <returns></returns>
        public bool ExistsRoomType(int softid, string branchNo, string drtypeNo)
        {
            // Same pattern as ExistsSaleArea, but matching tables on their room-type number
            // drtype_no.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom");
            strSql.Append(" where  softid=@softid and  branch_jg=@branch_jg and drtype_no=@drtype_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),		
					new MySqlParameter("@drtype_no", MySqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = drtypeNo;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);

        }

        /// <summary>
        /// 获取汇总信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetDeskSum(bi_deskroomParam condition)
        {
            // MySQL has no FULL OUTER JOIN, so the inner query joins both ways and combines the
            // two results with UNION. This keeps tables without a status row as well as status
            // rows without a matching table. UNION drops the duplicate rows that both joins return
            // for matched pairs. The outer query groups by status, and a null status becomes ''.
            // For example, tables 01, 02 and 03 with status rows only for 01 and 02, both holding
            // status s, give the groups s with total 2 and '' with total 1.
            StringBuilder strSqlTemp = new StringBuilder();
            strSqlTemp.Append(" select count(1) as total, ifnull(desk_status,'')as desk_status    from ( select a.*,b.desk_status  from bi_deskroom a  "
                            + " LEFT JOIN bi_deskroom_status b on a.softid=b.softid and a.branch_jg=b.branch_jg and a.dr_no=b.dr_no  where (a.softid=@softid or b.softid=@softid) and (a.branch_jg=@branch_jg or b.branch_jg=@branch_jg) "
                            + " UNION "
                            + " select  a.*,b.desk_status   from bi_deskroom a  "
                            + " RIGHT JOIN bi_deskroom_status b on a.softid=b.softid and a.branch_jg=b.branch_jg and a.dr_no=b.dr_no  where (a.softid=@softid or b.softid=@softid) and (a.branch_jg=@branch_jg or b.branch_jg=@branch_jg) ) a "
                            + " group by ifnull(desk_status,'') ");
            // The same two parameters fill every occurrence of @softid and @branch_jg in both
            // halves of the union.
            MySqlParameter[] parameters = 
            { 
             new MySqlParameter("@softid",MySqlDbType.Int32,4),
            new MySqlParameter("@branch_jg",MySqlDbType.VarChar,4)
            };
            parameters[0].Value = condition.softid;
            parameters[1].Value = condition.branch_jg;
            return DBHelperMySQL.QueryTable(strSqlTemp.ToString(), parameters);


        }



        /// <summary>
        /// 获取餐桌名称
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string GetDeskName(bi_deskroomParam condition)
        {
            StringBuilder strSqlTemp = new StringBuilder();
            strSqlTemp.Append("select dr_name from bi_deskroom where softid=@softid ");
            strSqlTemp.Append(" and branch_jg=@branch_jg ");
            // Matches the given number exactly or by its prefix before the first underscore. For
            // "A01_2", instr returns 4, so substring(…,1,3) gives "A01". Without an underscore,
            // instr returns 0 and substring with length -1 yields an empty string, so only the
            // exact comparison applies.
            strSqlTemp.Append(" and ( dr_no=@dr_no or dr_no=substring(@dr_no,1,instr(@dr_no,'_')-1))");

            MySqlParameter[] parameters = 
            { 
             new MySqlParameter("@softid",MySqlDbType.Int32,4),
            new MySqlParameter("@branch_jg",MySqlDbType.VarChar,4),
            new MySqlParameter("@dr_no",MySqlDbType.VarChar,4)
            };
            parameters[0].Value = condition.softid;
            parameters[1].Value = condition.branch_jg;
            parameters[2].Value = condition.dr_no;

            // The first column of the single result is converted to a string through
            // Utils.ToStringEx.
            return Utils.ToStringEx(DBHelperMySQL.GetSingle(strSqlTemp.ToString(), parameters));
        }

        /// <summary>
        /// 获取房的包房类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public string GetDrtypeNoInfo(int softid, string dr_no)
        {
            StringBuilder strSqlTemp = new StringBuilder();
            // Uses the same exact-or-underscore-prefix rule as GetDeskName. The filter here is on
            // dr_no only.
            strSqlTemp.Append("select drtype_no  from bi_deskroom where dr_no=@dr_no or dr_no=substring(@dr_no,1,instr(@dr_no,'_')-1)");

            MySqlParameter[] parameters = 
            { 
            new MySqlParameter("@dr_no",MySqlDbType.VarChar,30)
            };
            parameters[0].Value = dr_no;

            // The single value from the query is converted to a string with Utils.ToStringEx.
            return Utils.ToStringEx(DBHelperMySQL.GetSingle(strSqlTemp.ToString(), parameters));
        }


        /// <summary>
        /// 获取一页数据
        /// </summary>
        /// <param name="param"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_deskroomParam> GetPageLst(bi_deskroomParam param, out int iPageSize)
        {
            PageQueryParam queryParam = new PageQueryParam();            
            StringBuilder strWhere=new StringBuilder();
            // Set to 0 first so the out value is defined even if the query returns null or throws.
            iPageSize = 0;

            queryParam.iPageIndex = param.iPageIndex;
            queryParam.iPageSize = param.iPageSize;

            // Every filter is appended with a leading " and " and is added only when its field is
            // not null or whitespace. The text filter on dr_name matches either the name or the
            // number as a substring. Values are passed through MySqlHelper.EscapeString before
            // being placed inside quotes, because this where text is built as a string rather than
            // bound as parameters.
            if (!string.IsNullOrWhiteSpace(param.dr_name))
                strWhere.AppendFormat(" and (dr_name like'%{0}%' or dr_no like'%{0}%') ", MySqlHelper.EscapeString(param.dr_name));
            if (!string.IsNullOrWhiteSpace(param.branch_jg))
                strWhere.AppendFormat(" and  branch_jg='{0}'", MySqlHelper.EscapeString(param.branch_jg));
            if (!string.IsNullOrWhiteSpace(param.dr_no))
                strWhere.AppendFormat(" and  dr_no='{0}'", MySqlHelper.EscapeString(param.dr_no));
            if (!string.IsNullOrWhiteSpace(param.salearea_no))
                strWhere.AppendFormat(" and  salearea_no='{0}'", MySqlHelper.EscapeString(param.salearea_no));
            if (!string.IsNullOrWhiteSpace(param.drtype_no))
                strWhere.AppendFormat(" and  drtype_no='{0}'", MySqlHelper.EscapeString(param.drtype_no));

            queryParam.sFiled = " branch_jg, dr_no, salearea_no, drtype_no, dr_name, dr_sort, dr_memo, last_date, last_change ";
            queryParam.sTableName = "bi_deskroom";
            // The softid condition is always added. It is an int, so it is embedded directly
            // without quoting.
            strWhere.AppendFormat(" and softid={0}", param.softid);
            queryParam.sOverKey = "dr_no";
            queryParam.sOrderBy = "branch_jg ,dr_no";
            queryParam.softid = param.softid;
            queryParam.sWhere = strWhere.ToString();
            // Passes these pubQueryModel entries to the paging helper together with the query.
            queryParam.ToChinNameLst = new List<pubQueryModel>()
            {pubQueryModel.中文编号
            ,pubQueryModel.名称
            ,pubQueryModel.最后修改时间
            };
            try
            {
                // The second argument false is passed to DalCommand.MySqlGetPageData unchanged. On
                // success the out value is taken from result.iPageSize and the rows from
                // result.dts are converted by ToModel.
                PageQueryResult result =DalCommand.MySqlGetPageData(queryParam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }
                else
                {
                    // A null page result gives a null list, not an empty one, and the out value
                    // remains 0.
                    return null;
                }
            }
            catch (Exception err)
            {
                // The log entry includes the generated where clause, so the exact filter that
                // failed can be traced. The exception is then rethrown to the caller.
                Log.WriteLog(typeof(DalDeskRoom), err.ToString()+";sql="+ strWhere.ToString());
                throw err;
            } 
        }


        /// <summary>
        /// 获取redis
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_deskroomParam> GetRedisData(int softid)
        {
            List<bi_deskroomParam> lstData = new List<bi_deskroomParam>();
            try
            {
                // Loads every bi_deskroom row for this softid with no branch filter. softid is an
                // int, so formatting it into the SQL text produces only a number.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select * from bi_deskroom where softid={0}", softid));
                lstData = ToModel(dt);
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown, so a failed load returns the empty list
                // created above, which callers cannot tell apart from a softid that has no rows.
                Log.WriteLog(GetType(), err);
            }
            return lstData;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalDeskRoom()
        {
        }

    }
}
