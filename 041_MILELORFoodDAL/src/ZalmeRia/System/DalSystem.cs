/*
 * Reads and writes setting values kept at three levels: company rows in sys_system, per-store rows
 * in sys_system_branch and per-store local rows in sys_localsystem. It also reads one running
 * number from pos_sheetno. Most methods build parameterized SQL and create a DbHelper from the
 * softid they are given, or from the first item of a list. They then either read a scalar or a
 * table, or queue CommandInfo objects that go to ExecuteSqlTran in a single call. The list readers
 * share the private GetList union query, which tags company and local rows with branchNo '*', the
 * same marker Update uses to choose which table a change goes to. Write methods report success
 * when ExecuteSqlTran returns a positive count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.DAL.Interface.System;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.Common;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;

namespace MILELOR.Food.DAL.ZalmeRia.System
{
    /// <summary>
    /// 将 System[ 数据表]里数据，提取到大结构体（用于商超，屏蔽了软件权限体系）
    /// </summary>
    public class DalSystem : SystemCommon, IDalSystem
    {
        /// <summary>
        /// Returns one table that combines store, company and local rows for a softid and store,
        /// with each row tagged in a branchNo column. Store rows carry the real store number, and
        /// rows from the other two sources carry '*'. Store rows fill name, default and display
        /// flag with empty strings, because only sys_id and sys_value are read from
        /// sys_system_branch here.
        /// </summary>
        private DataTable GetList(int? softid, string branchNo)
        {
            Log.WriteDebug(GetType(), string.Format("softid:{0}", softid));
            try
            {
                StringBuilder strSql = new StringBuilder();

                //查询指定门店系统参数及值  
                strSql.Append(" select  sys_id,'' as sys_name,sys_value,'' as sys_default,'' as is_disp,branch_no as branchNo from sys_system_branch  where softid=@softid and  branch_no=@branch_no ");
                // UNION drops only rows that are identical in every column. A store row and a
                // company row for the same sys_id therefore both survive, because their branchNo
                // differs ('0001' against '*'), and callers receive both and must choose between
                // them.
                strSql.Append(" union  ");
                //顺带查询公共系统参数及值，有就直接取指定门店的值，没有就会默认升级到全公司。
                strSql.Append(" select  sys_id,sys_name,sys_value,sys_default,is_disp, '*' as branchNo from sys_system  where  softid=@softid and sys_id<>'1006' and sys_id<>'1007'  ");
                // This condition is joined with AND to the WHERE clause above, so it can only
                // remove company rows. It cannot add rows stored under softid 0 unless @softid
                // itself is 0.
                strSql.Append("AND ( softid=@softid or (sys_id in(select sys_id from sys_system where  softid=@softid and sys_id not in( select sys_id from sys_system  where  softid=@softid  UNION ALL  select sys_id from sys_system_branch where softid=@softid and branch_no=@branch_no )) and softid=0 )) ");
                // Local rows for this store, and local rows with a null or empty branch_no, are
                // also tagged '*'. In the result, branchNo alone cannot tell them apart from
                // company rows.
                strSql.Append(@"union 
                                    select sys_id, sys_name, sys_value, sys_default, is_disp, '*' as branchNo  from sys_localsystem where softid=@softid  and (branch_no=@branch_no or branch_no is null or branch_no='')");
                SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@branch_no",SqlDbType.VarChar, 6)
                                            };
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;

                // The helper is created from softid.Value, so a null softid throws
                // InvalidOperationException here, before any SQL runs.
                return new DbHelper(softid.Value).QueryTable(strSql.ToStringEx(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 获取系统参数表值（非完全表结构，多了个分公司标志）
        /// </summary>
        /// <returns></returns>
        public List<sys_system_branchParam> GetModels(int? softid, string branchNo)
        {
            // Hands the GetList table straight to ToModel and performs no null or empty check of
            // its own, unlike GetModel below. The branchNo tag travels with each row.
            return ToModel(GetList(softid, branchNo));
        }
        /// <summary>
        /// 获取系统参数表值
        /// </summary>
        /// <returns></returns>
        public List<sys_systemParam> GetModel(int? softid, string branchNo)
        {
            DataTable dt = GetList(softid, branchNo);
            // A null table or one with no rows yields a new empty list. For that case, callers get
            // an empty list rather than null.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.DataTableChangeList<sys_systemParam>();
            }

            return new List<sys_systemParam>();
        }
        /// <summary>
        /// 获取系统参数表值
        /// </summary>
        /// <returns></returns>
        public object GetModel(int softid, string branchNo, string sysId)
        {
            // Resolves one sys_id to a single string: the store value when it is non-empty,
            // otherwise the company value, otherwise string.Empty. The declared return type is
            // object, but every path returns a string.
            StringBuilder strSql = new StringBuilder();
            Log.WriteDebug(GetType(), string.Format("softid:{0}", softid));

            strSql.Append("  select  sys_value, 0 as lvl  from sys_system_branch where softid=@softid and  branch_no=@branch_no and  sys_id=@sys_id");
            // The lvl column orders store-level rows before company rows, so the loop below
            // returns the store value when both levels are non-empty.
            strSql.Append(" union  ");
            // ORDER BY placed after the UNION sorts the whole combined result, not only the second
            // SELECT.
            strSql.Append(" select  sys_value, 1 as lvl from sys_system where softid=@softid and  sys_id=@sys_id  order by lvl ");
            SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar, 20),
					    new SqlParameter("@branch_no",SqlDbType.VarChar, 6)
                                            };
            parameters[0].Value = softid;
            parameters[1].Value = sysId;
            parameters[2].Value = branchNo;

            DataTable dt = new DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
            string returnValue = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Example: store value '' and company value '5' give the rows (''/0) and ('5'/1);
                // the first is skipped as empty and '5' is returned. With store '3' and company
                // '5', '3' is returned on the first pass.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[i][0].ToStringEx()))
                    {
                        returnValue = dt.Rows[i][0].ToStringEx();
                        return returnValue;
                    }

                }
            }
            // Reached when no row exists or every row's value is empty.
            return returnValue;
        }
        /// <summary>
        /// 更新系统参数表值
        /// </summary>
        /// <returns></returns>
        public bool Update(List<sys_system_branchParam> models)
        {
            // Queues one UPDATE per item and runs them together. A branch_no of '*', the tag
            // GetList gives company and local rows, routes the item to sys_system; any other value
            // routes it to sys_system_branch for that store.
            SqlParameter[] parameters = null; StringBuilder strSql = new StringBuilder();
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (sys_system_branchParam param in models)
            {
                // strSql is rebuilt for every item so each command carries only its own SQL text.
                strSql = new StringBuilder();
                if (param.branch_no == "*")//处理公司级参数
                {
                    strSql.Append("update sys_system set ");
                    strSql.Append("sys_value=@sys_value,");
                    strSql.Append("last_date=@last_date,");
                    strSql.Append("last_change=@last_change");
                    // Company rows are matched by softid and sys_id only, so one item changes that
                    // id for the whole company. An UPDATE that matches no row adds nothing, so
                    // items without an existing row are not stored.
                    strSql.Append(" where softid=@softid and  sys_id=@sys_id ");

                    parameters = new SqlParameter[]{ 
					    new SqlParameter("@sys_value",SqlDbType.VarChar, 2000),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int), 
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
                        new SqlParameter("@softid",SqlDbType.Int)
                                            };
                    parameters[0].Value = param.sys_value;
                    // last_date takes the current time from DateTimeEx.GetNowLongDate, and
                    // last_change is set to 1 on every write this class makes to sys_system and
                    // sys_system_branch.
                    parameters[1].Value = DateTimeEx.GetNowLongDate;
                    parameters[2].Value = "1";
                    parameters[3].Value = param.sys_id;
                    parameters[4].Value = param.softid;

                    // A fresh parameter array is created on each pass, so reassigning parameters
                    // for the next item leaves commands already queued unchanged.
                    list.Add(new CommandInfo { CommandText = strSql.ToStringEx(), Parameters = parameters });
                }
                else //处理门店级参数
                {
                    strSql.Append("update sys_system_branch set ");
                    strSql.Append("sys_value=@sys_value,");
                    strSql.Append("last_date=@last_date,");
                    strSql.Append("last_change=@last_change");
                    // Store rows also match branch_no, so the item's branch_no decides which
                    // store's row changes.
                    strSql.Append(" where  softid=@softid and sys_id=@sys_id and branch_no=@branch_no ");

                    parameters = new SqlParameter[]{ 
					    new SqlParameter("@sys_value",SqlDbType.VarChar, 2000),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int), 
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@softid",SqlDbType.Int)
                                            };
                    parameters[0].Value = param.sys_value;
                    parameters[1].Value = DateTimeEx.GetNowLongDate;
                    parameters[2].Value = 1;
                    parameters[3].Value = param.sys_id;
                    parameters[4].Value = param.branch_no;
                    parameters[5].Value = param.softid;
                    list.Add(new CommandInfo { CommandText = strSql.ToStringEx(), Parameters = parameters });
                }
            }
            // The first item's softid picks the database for the whole batch, while each item's
            // own softid is still used in its WHERE clause. Items are therefore expected to share
            // one softid.
            Log.WriteDebug(GetType(), string.Format("softid:{0}", models.FirstOrDefault().softid));
            DbHelper dbHelper = new DbHelper(models.FirstOrDefault().softid);
            return dbHelper.ExecuteSqlTran(list) > 0;
        }

        /// <summary>
        /// 获取当前流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="operDate"></param>
        /// <param name="jh"></param>
        /// <returns></returns>
        public object GetPosMaxflow(int softid, string branchNo, string operDate, string jh)
        {
            // Returns the raw scalar from GetSingle for max_flow in the pos_sheetno row that
            // matches softid, oper_date, store and jh_no. There is no conversion, so callers
            // handle the value's type and the case where no row is found.
            StringBuilder strSql = new StringBuilder();
            Log.WriteDebug(GetType(), string.Format("softid:{0}", softid));
            strSql.Append("  select max_flow from pos_sheetno where softid=@softid and oper_date=@oper_date  ");
            strSql.Append("  and branch_no=@branch_no and jh_no=@jh_no ");

            SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@oper_date",SqlDbType.VarChar, 20),
					    new SqlParameter("@branch_no",SqlDbType.VarChar, 6),
					    new SqlParameter("@jh_no",SqlDbType.VarChar, 4)};

            parameters[0].Value = softid;
            parameters[1].Value = operDate;
            parameters[2].Value = branchNo;
            parameters[3].Value = jh;
            return new DbHelper(softid).GetSingle(strSql.ToStringEx(), parameters);
        }


        public bool Add(sys_systemParam param)
        {
            // Replaces one setting at both levels in a single ExecuteSqlTran call with four
            // commands, queued in this order: delete the store rows for the sys_id, insert one
            // store row, delete the company row, insert a new company row. Queuing each delete
            // before its insert leaves one company row and one store row for the id, instead of
            // adding a copy next to any existing row.
            Log.WriteDebug(GetType(), string.Format("softid:{0}", param.softid));
            bool result;
            SqlParameter[] parameters = null;
            string strSql = string.Empty;
            StringBuilder strb = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();

            //删除不同收银机的系统参数，因为这些参数要以最后上传为准
            strb.Append("delete  from  sys_system_branch where softid=@softid and sys_id=@sys_id");
            // This delete has no branch_no filter, so rows for this sys_id are removed for every
            // store, not only for param.branchNo. Only the inserted store row remains afterwards.
            parameters = new SqlParameter[]{ 
					    new SqlParameter("@softid",SqlDbType.Int),    
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20)
                                            };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sys_id;

            sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });

            //插入门店参数
            strb = new StringBuilder();
            strb.Append("insert into sys_system_branch(");
            strb.Append("softid,branch_no,sys_id,sys_value,last_date,last_change)");
            strb.Append(" values (");
            strb.Append("@softid,@branch_no,@sys_id,@sys_value,@last_date,@last_change)");
            // sys_value is declared VarChar 1000 for the store insert and VarChar 254 for the
            // company insert below, against 2000 in Update.
            parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,1000),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branchNo;
            parameters[2].Value = param.sys_id;
            parameters[3].Value = param.sys_value;
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = 1;

            sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });

            //删除公共参数
            strb = new StringBuilder();
            strb.Append("delete  from  sys_system where softid=@softid and sys_id=@sys_id");
            parameters = new SqlParameter[]{ 
					    new SqlParameter("@softid",SqlDbType.Int),      
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sys_id;

            sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });

            //插入公共参数
            strb = new StringBuilder();
            strb.Append("insert into sys_system(");
            strb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
            strb.Append(" values (");
            strb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");
            parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_name",SqlDbType.VarChar,100),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,254),
					    new SqlParameter("@sys_default",SqlDbType.VarChar,254),
					    new SqlParameter("@is_disp",SqlDbType.VarChar,1),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sys_id;
            parameters[2].Value = param.sys_name;
            parameters[3].Value = param.sys_value;
            parameters[4].Value = param.sys_default;
            parameters[5].Value = param.is_disp;
            parameters[6].Value = DateTimeEx.GetNowLongDate;
            parameters[7].Value = 1;

            sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });

            // result mirrors ExecuteSqlTran: it is true only when the returned count is positive.
            if (new DbHelper(param.softid).ExecuteSqlTran(sqllist) > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        public bool AddJh(sys_systemParam param)
        {
            // Upserts only the company row. A lookup on softid and sys_id runs on its own, before
            // the transaction, and decides between an INSERT and a full UPDATE. The single chosen
            // command then goes through ExecuteSqlTran.
            Log.WriteDebug(GetType(), string.Format("softid:{0}", param.softid));
            bool result;
            SqlParameter[] parameters = null; string strSql = string.Empty;
            StringBuilder strb = new StringBuilder();
            DbHelper dbhelper = new DbHelper(param.softid);
            List<CommandInfo> sqllist = new List<CommandInfo>();
            //查询公共参数是否存在
            strb.Append("select  sys_id from  sys_system where softid=@softid and sys_id=@sys_id");
            parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20) };
            parameters[0].Value = param.softid;
            // A null sys_id is sent as an empty string for this lookup only; the INSERT or UPDATE
            // below binds param.sys_id as given.
            parameters[1].Value = param.sys_id ?? string.Empty;

            // Any non-blank scalar counts as an existing row and leads to the UPDATE branch.
            if (string.IsNullOrWhiteSpace(dbhelper.GetSingle(strb.ToStringEx(), parameters).ToStringEx()))
            {
                strb = new StringBuilder();
                strb.Append("insert into sys_system(");
                strb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
                strb.Append(" values (");
                strb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");
                parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_name",SqlDbType.VarChar,100),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,254),
					    new SqlParameter("@sys_default",SqlDbType.VarChar,254),
					    new SqlParameter("@is_disp",SqlDbType.VarChar,1),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = param.sys_default;
                parameters[5].Value = param.is_disp;
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;

                sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });
            }
            else
            {
                strb = new StringBuilder();
                // The update overwrites name, default and display flag as well as the value, so
                // callers must fill every field, not only sys_value.
                strb.Append("update sys_system set");
                strb.Append(" sys_name=@sys_name,sys_value=@sys_value,sys_default=@sys_default,is_disp=@is_disp,last_date=@last_date,last_change=@last_change");
                strb.Append(" where softid=@softid and sys_id=@sys_id");
                parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_name",SqlDbType.VarChar,100),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,254),
					    new SqlParameter("@sys_default",SqlDbType.VarChar,254),
					    new SqlParameter("@is_disp",SqlDbType.VarChar,1),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = param.sys_default;
                parameters[5].Value = param.is_disp;
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;

                sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });
            }
            if (dbhelper.ExecuteSqlTran(sqllist) > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 获取系统参数表值
        /// </summary>
        /// <returns></returns>
        public object LocalGetModel(int? softid, string branch_no, string sysId)
        {
            // Reads one value from sys_localsystem for an exact store match. Unlike GetList, rows
            // with a null or empty branch_no are not used as a fallback. The raw GetSingle scalar
            // is returned without conversion.
            StringBuilder strSql = new StringBuilder();
            Log.WriteDebug(GetType(), string.Format("softid:{0}", softid));

            strSql.Append("  select  sys_value  from sys_localsystem where sys_id=@sys_id and softid=@softid and branch_no=@branch_no");

            SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@branch_no",SqlDbType.VarChar, 6),
					    new SqlParameter("@sys_id",SqlDbType.VarChar, 20)
                                            };
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = sysId;

            return new DbHelper(softid.Value).GetSingle(strSql.ToStringEx(), parameters);
        }
        /// <summary>
        /// 更新本地系统参数表值
        /// </summary>
        /// <returns></returns>
        public bool LocalUpdate(List<sys_localsystemParam> models)
        { if (models == null || models.Count == 0) return true;

            // Returning true for a null or empty list, before any DbHelper is built, makes
            // "nothing to save" count as success. It also keeps FirstOrDefault below from seeing
            // an empty list.
            SqlParameter[] parameters = null; StringBuilder strSql = new StringBuilder();
            List<CommandInfo> list = new List<CommandInfo>();
            // The first item's softid picks the database for every item, and softid.Value throws
            // InvalidOperationException when that softid is null.
            DbHelper dbHelper = new DbHelper(models.FirstOrDefault().softid.Value);
            Log.WriteDebug(GetType(), string.Format("softid:{0}", models.FirstOrDefault().softid));
            // Each item is looked up before anything is written, so the insert-or-update choice
            // reflects the table as it was before this call. Two items with the same key that is
            // not yet stored both become INSERT commands.
            foreach (sys_localsystemParam param in models)
            {
                string selectSql = "select  sys_id from  sys_localsystem where sys_id=@sys_id and softid=@softid and branch_no=@branch_no";
                SqlParameter[] selectParameters = new SqlParameter[]{
                    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
                    new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar, 6)};
                // Null sys_id and branch_no are looked up as empty strings, but the INSERT and
                // UPDATE below bind the original, possibly null, values.
                selectParameters[0].Value = param.sys_id ?? string.Empty;
                selectParameters[1].Value = param.softid.Value;
                selectParameters[2].Value = param.branch_no ?? string.Empty;
                if (string.IsNullOrEmpty(dbHelper.GetSingle(selectSql, selectParameters).ToStringEx()))
                {
                    strSql = new StringBuilder();
                    // Only softid, branch_no, sys_id and sys_value are written; this class sets no
                    // last_date or last_change on sys_localsystem.
                    strSql.Append("insert into sys_localsystem (softid,branch_no,sys_id,sys_value) values(@softid,@branch_no,@sys_id,@sys_value) ");
                    parameters = new SqlParameter[]{ 
                    new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar, 6),
					new SqlParameter("@sys_value",SqlDbType.VarChar, 2000),
					new SqlParameter("@sys_id",SqlDbType.VarChar,20)};
                    parameters[0].Value = param.softid.Value;
                    parameters[1].Value = param.branch_no;
                    parameters[2].Value = param.sys_value;
                    parameters[3].Value = param.sys_id;

                    list.Add(new CommandInfo { CommandText = strSql.ToStringEx(), Parameters = parameters });
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_localsystem set ");
                    strSql.Append("sys_value=@sys_value");
                    strSql.Append(" where sys_id=@sys_id and softid=@softid and branch_no=@branch_no");
                    parameters = new SqlParameter[]{ 
                    new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar, 6),
					new SqlParameter("@sys_value",SqlDbType.VarChar, 2000),
					new SqlParameter("@sys_id",SqlDbType.VarChar,20)};
                    parameters[0].Value = param.softid.Value;
                    parameters[1].Value = param.branch_no;
                    parameters[2].Value = param.sys_value;
                    parameters[3].Value = param.sys_id;
                    list.Add(new CommandInfo { CommandText = strSql.ToStringEx(), Parameters = parameters });
                }
            }

            // Every queued insert and update goes through one ExecuteSqlTran call, and success
            // means a positive count.
            return dbHelper.ExecuteSqlTran(list) > 0;
        }
        /// <summary>
        /// 获取系统参数表值
        /// </summary>
        /// <returns></returns>
        public DataTable LocalGetModels(int? softid, string branch_no)
        {
            Log.WriteDebug(GetType(), string.Format("softid:{0} branch_no:{1}", softid, branch_no));

            StringBuilder strSql = new StringBuilder();

            // Returns every column of sys_localsystem for an exact store match as a DataTable,
            // with no mapping to models. Both the parameter and the helper read softid.Value, so
            // softid must have a value.
            strSql.Append("  select  * from sys_localsystem  where softid=@softid and branch_no=@branch_no");
            SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@branch_no",SqlDbType.VarChar, 6) };
            parameters[0].Value = softid.Value;
            parameters[1].Value = branch_no;
            return new DbHelper(softid.Value).QueryTable(strSql.ToStringEx(), parameters);
        }
        public string GetValue(int softid, string systemid)
        {
            // Reads the company-level value only, so store and local overrides are ignored, unlike
            // GetModel(softid, branchNo, sysId). The scalar passes through TryStr before it is
            // returned.
            string returnStatus = string.Empty;
            Log.WriteDebug(GetType(), string.Format("softid:{0}", softid));
            try
            {
                string strSql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sysid",SqlDbType.VarChar,20) };
                parameters[0].Value = softid;
                parameters[1].Value = systemid;
                returnStatus = new DbHelper(softid).GetSingle(strSql, parameters).TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnStatus;
        }

        public bool UpdateCmtrans(int softid)
        {
            // Returns true without touching the database; softid is not used.
            return true;
        }
        /// <summary>
        /// 获取升级表返回值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sys_id"></param>
        /// <param name="upgrades"></param>
        /// <returns></returns>
        public bool GetUpgrade(int softid, string sys_id, out List<UpgradeParam> upgrades)
        {
            bool result = false;
            // upgrades starts as null so the out value is defined when nothing matches. It becomes
            // the converted list, and result becomes true, only when the query returns at least
            // one row.
            upgrades = null;
            try
            {
                SqlParameter[] parameters = {
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20) };
                parameters[0].Value = softid;
                parameters[1].Value = sys_id ?? string.Empty;
                // This query goes through DbHelperSQL.QueryTable rather than a DbHelper created
                // from softid, so here softid only filters rows and does not pick the database.
                var rd = DbHelperSQL.QueryTable("select * from dbo.sys_system where softid=@softid and sys_id=@sys_id", parameters);
                if (rd != null && rd.Rows.Count > 0)
                {
                    upgrades = rd.DataTableChangeList<UpgradeParam>();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public bool Update(int softid, string sys_id, string item_ver)
        {
            // Returns true without touching the database; none of the arguments are used.
            return true;
        }


        /// <summary>
        /// 提供后台(KTV/商超)配置参数使用
        /// </summary>
        public bool AddOrUpdate(sys_systemParam param)
        {
            // Follows the same lookup-then-insert-or-update steps as AddJh. sys_default and
            // is_disp are always written as "0" whatever the model holds, and nothing is logged.
            DbHelper dbhelper = new DbHelper(param.softid);
            SqlParameter[] parameters = null; string strSql = string.Empty;
            StringBuilder strb = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            //查询公共参数是否存在
            strb.Append("select  sys_id from  sys_system where softid=@softid and sys_id=@sys_id");
            parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20) };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sys_id ?? string.Empty;

            // A blank lookup result means no company row exists yet for this softid and sys_id, so
            // an INSERT is queued. Otherwise the existing row is overwritten.
            if (string.IsNullOrWhiteSpace(dbhelper.GetSingle(strb.ToStringEx(), parameters).ToStringEx()))
            {
                strb = new StringBuilder();
                strb.Append("insert into sys_system(");
                strb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
                strb.Append(" values (");
                strb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");
                parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_name",SqlDbType.VarChar,100),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,254),
					    new SqlParameter("@sys_default",SqlDbType.VarChar,254),
					    new SqlParameter("@is_disp",SqlDbType.VarChar,1),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = "0";
                parameters[5].Value = "0";
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;

                sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });
            }
            else
            {
                strb = new StringBuilder();
                strb.Append("update sys_system set");
                strb.Append(" sys_name=@sys_name,sys_value=@sys_value,sys_default=@sys_default,is_disp=@is_disp,last_date=@last_date,last_change=@last_change");
                strb.Append(" where softid=@softid and sys_id=@sys_id");
                parameters = new SqlParameter[]{
					    new SqlParameter("@softid",SqlDbType.Int),
					    new SqlParameter("@sys_id",SqlDbType.VarChar,20),
					    new SqlParameter("@sys_name",SqlDbType.VarChar,100),
					    new SqlParameter("@sys_value",SqlDbType.VarChar,254),
					    new SqlParameter("@sys_default",SqlDbType.VarChar,254),
					    new SqlParameter("@is_disp",SqlDbType.VarChar,1),
					    new SqlParameter("@last_date",SqlDbType.DateTime),
					    new SqlParameter("@last_change",SqlDbType.Int) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = "0";
                parameters[5].Value = "0";
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;

                sqllist.Add(new CommandInfo { CommandText = strb.ToStringEx(), Parameters = parameters });
            }
            // The single queued command runs through ExecuteSqlTran, and a positive count is
            // reported as success.
            return dbhelper.ExecuteSqlTran(sqllist) > 0;

        }
    }
}
