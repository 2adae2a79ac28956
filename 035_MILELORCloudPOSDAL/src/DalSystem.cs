/*
 * Reads and writes system parameters kept in SQLite tables: per-softid values in sys_system,
 * per-branch values in sys_system_branch and zdy_system_branch, and a fixed row in sys_param.
 * Single-value reads go through the inherited Query with DbOperate.Dapper. List reads and all
 * writes open a DbHelperSQLite per call and dispose it with using. Agent details are stored as
 * three sys_system rows, each written as an update or an insert depending on Exists. ClearDB
 * deletes one softid's data from a fixed table list in one transaction and can then call
 * ClearDBUp, which clears every table of the database opened with DbOperate.EntityFramework; both
 * retry on failure using counters held on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Derives from the Dapper BaseRepository, which supplies the Query method used by the GetValue
    /// overloads and GetBranchValue; every other method works through DbHelperSQLite directly.
    /// </summary>
    public class DalSystem : MILELOR.DBUtility.DapperSqlite.BaseRepository
    {
        #region  Method
        /// <summary>
        /// 查询系统参数值
        /// </summary>
        public string GetValue(string softid, string systemid,string itemver)
        {
            try
            {
                // All three keys filter the row, and limit 1 caps the result at one value even if
                // duplicates exist for the same softid, sys_id and item_ver.
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid and item_ver=@item_ver limit 1";
                // The anonymous object's property names must match the @-names in the SQL, so
                // systemid is passed as sysid and itemver as item_ver for Dapper to bind them.
                object obj = this.Query<string>(sql, new { softid, sysid = systemid,item_ver= itemver },DbOperate.Dapper);
                // Utils.ToStringEx turns whatever Query returned into the string handed back to
                // the caller.
                return Utils.ToStringEx(obj,false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetValue(string softid, string systemid)
        {
            try
            {
                // With no item_ver filter, several versions of one sys_id can match; because there
                // is no ORDER BY, limit 1 returns whichever row SQLite yields first.
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid limit 1";
                object obj = this.Query<string>(sql, new { softid,sysid=systemid }, DbOperate.Dapper);
                return Utils.ToStringEx(obj, false); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Sys_systemParam> GetSystem(string strWhere = "")
        {
            // The list is created before the query, so a call that finds no rows returns an empty
            // list rather than null.
            List<Sys_systemParam> dList = new List<Sys_systemParam>();
            try
            {
                // The constant "where 1=1" lets an optional filter be appended with a leading
                // "and" without checking whether a where clause already exists.
                string strSql = "select softid,sys_id,module_id,sys_name,value_type,sys_value,sys_default,value_min,value_max,change_flag,item_ver from sys_system where 1=1";
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // strWhere is SQL text, not a value, and is pasted into the statement as-is
                    // inside parentheses. For example, "softid=1 or sys_id='x'" becomes "where 1=1
                    // and (softid=1 or sys_id='x')", so the OR stays grouped. Callers must pass a
                    // complete, valid SQL condition.
                    strSql = strSql + " and (" + strWhere + ")";
                }
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    DataTable dt = db.ExecuteDataTable(strSql);
                    // The null-conditional chain treats a null table or null Rows the same as zero
                    // rows, leaving the empty list.
                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Only the selected columns are mapped. sys_sort, is_disp, last_date
                            // and last_change keep their defaults, and branch_no is not part of
                            // this table's query.
                            dList.Add(new Sys_systemParam
                            {
                                softid = dr["softid"].ToIntEx(),
                                sys_id = dr["sys_id"].ToStringEx(),
                                module_id = dr["module_id"].ToIntEx(),
                                sys_name = dr["sys_name"].ToStringEx(),
                                value_type = dr["value_type"].ToStringEx(),
                                sys_value = dr["sys_value"].ToStringEx(),
                                sys_default = dr["sys_default"].ToStringEx(),
                                value_min = dr["value_min"].ToStringEx(),
                                value_max = dr["value_max"].ToStringEx(),
                                change_flag = dr["change_flag"].ToStringEx(),
                                item_ver = dr["item_ver"].ToStringEx()
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dList;
        }
        public bool SaveBranchValue(string sys_id,string sys_value)
        {
            bool flag = false;
            // The branch and softid come from the global SysPara settings, not from arguments, so
            // this writes only for the currently configured branch.
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                List<string> strSql = new List<string>();
                string strSql1 = "delete from sys_system_branch where softid=@softid and branch_no=@branch_no and sys_id=@sys_id";
                // Deleting first turns the following insert into a replace. When no previous row
                // exists, the delete simply affects nothing and its result is not checked.
                db.ExecuteNonQuery(strSql1, new SQLiteParameter("@softid", SysPara.softid), new SQLiteParameter("@branch_no", SysPara.BranchNo), new SQLiteParameter("@sys_id", sys_id ?? string.Empty));

                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("insert into sys_system_branch(");
                strSql2.Append("softid,branch_no,sys_id,sys_value,last_date,last_change)");
                strSql2.Append(" values (");
                strSql2.Append("@softid,@branch_no,@sys_id,@sys_value,@last_date,@last_change)");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,4),
					new SQLiteParameter("@sys_id", DbType.String,20),
					new SQLiteParameter("@sys_value", DbType.String,254),
					new SQLiteParameter("@last_date", DbType.DateTime),
					new SQLiteParameter("@last_change", DbType.Int32,4)};
                parameters[0].Value = MILELOR.Cloud.POS.Model.SysPara.softid;
                parameters[1].Value = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                parameters[2].Value = sys_id;
                parameters[3].Value = sys_value;
                // Every save stamps the local current time into last_date and sets last_change to
                // 1.
                parameters[4].Value = DateTime.Now;
                parameters[5].Value = 1;
                Log.WriteDebug("保存系统机构参数信息：" + strSql2?.ToString());
                // Success depends only on the insert affecting at least one row. Exceptions are
                // not caught here, so a failing insert propagates to the caller.
                if (db.ExecuteNonQuery(strSql2.ToString(), parameters) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool SaveValue(Sys_systemParam param)
        {
            // This is a plain insert with no existence check; AddOrUpdate or Exists decide between
            // update and insert.
            bool flag = false;
            using (DbHelperSQLite db = new DbHelperSQLite())
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into sys_system(");
                strSql.Append("softid,sys_id,module_id,sys_name,value_type,sys_value,sys_default,sys_sort,is_disp,value_min,value_max,change_flag,last_date,last_change)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sys_id,@module_id,@sys_name,@value_type,@sys_value,@sys_default,@sys_sort,@is_disp,@value_min,@value_max,@change_flag,@last_date,@last_change)");
                // Parameter sizes mirror the column widths, for example 20 for sys_id and 254 for
                // the value. Array positions must stay aligned with the index assignments below.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sys_id", DbType.String,20),
					new SQLiteParameter("@module_id", DbType.Int32,10),
					new SQLiteParameter("@sys_name", DbType.String,100),
					new SQLiteParameter("@value_type", DbType.String,1),
					new SQLiteParameter("@sys_value", DbType.String,254),
					new SQLiteParameter("@sys_default", DbType.String,254),
					new SQLiteParameter("@sys_sort", DbType.Int32,4),
					new SQLiteParameter("@is_disp", DbType.String,1),
					new SQLiteParameter("@value_min", DbType.String,30),
					new SQLiteParameter("@value_max", DbType.String,30),
					new SQLiteParameter("@change_flag", DbType.String,1),
					new SQLiteParameter("@last_date", DbType.DateTime),
					new SQLiteParameter("@last_change", DbType.Int32,4)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.module_id;
                parameters[3].Value = param.sys_name;
                parameters[4].Value = param.value_type;
                parameters[5].Value = param.sys_value;
                parameters[6].Value = param.sys_default;
                parameters[7].Value = param.sys_sort;
                parameters[8].Value = param.is_disp;
                parameters[9].Value = param.value_min;
                parameters[10].Value = param.value_max;
                parameters[11].Value = param.change_flag;
                parameters[12].Value = param.last_date;
                parameters[13].Value = param.last_change;

                // Returns true when the insert affects at least one row. Database errors are not
                // caught and reach the caller.
                if (db.ExecuteNonQuery(strSql.ToString(), parameters) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            return flag;
        }



        /// <summary>
        /// 修改或增加一条数据
        /// </summary>
        public bool AddOrUpdate(int softid, string sys_id, string sys_value)
        {
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // One parameter array serves both the update and the fallback insert, since both
                // statements use the same three names.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sysid", DbType.String,20),
					new SQLiteParameter("@sys_value", DbType.String,254)};
                parameters[0].Value = softid;
                parameters[1].Value = sys_id;
                parameters[2].Value = sys_value;
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    // The update runs first. If it changes one or more rows, the insert is
                    // skipped.
                    strSql.Append("update sys_system set sys_value=@sys_value where softid=@softid and sys_id=@sysid");
                    flag = db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
                    // Zero affected rows means no row exists for this softid and sys_id. For
                    // example, softid 1 with a new sys_id "x" updates nothing and falls through to
                    // the insert.
                    if (!flag)
                    {
                        strSql = new StringBuilder();
                        // The insert sets only softid, sys_id and sys_value, so other columns take
                        // whatever defaults the table defines.
                        strSql.Append("insert into sys_system(softid,sys_id,sys_value)values(@softid,@sysid,@sys_value)");
                        flag = db.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The method then returns false, or true if the
                // update had already succeeded before a later failure.
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }


        /// <summary>
        /// 查询机构系统参数值
        /// </summary>
        public string GetBranchValue(string softid, string branch_no,string systemid)
        {
            try
            {
                // This is the branch-level counterpart of GetValue. It needs softid, branch and
                // sys_id, and limit 1 keeps the result to one value.
                string sql = "select sys_value from sys_system_branch where softid=@softid and branch_no=@branch_no and sys_id=@sysid limit 1";
                object obj = this.Query<string>(sql, new { softid, branch_no, sysid = systemid }, DbOperate.Dapper);
                return Utils.ToStringEx(obj, false);
            }
            catch (Exception ex)
            {
                // Unlike GetValue, failures are logged and an empty string is returned. A caller
                // therefore cannot tell a missing row from a query error.
                Log.WriteLog(typeof(DalSystem), ex);
                return string.Empty;
            }
        }

        public List<Sys_systemParam> GetSystemBranch(string strWhere = "")
        {
            List<Sys_systemParam> dList = new List<Sys_systemParam>();
            try
            {
                // Only four columns are read, so the returned objects fill softid, branch_no,
                // sys_id and sys_value and leave everything else at defaults.
                string strSql = "select softid,branch_no,sys_id,sys_value from sys_system_branch where 1=1";
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // As in GetSystem, strWhere is raw SQL text wrapped in parentheses after the
                    // constant condition.
                    strSql = strSql + " and (" + strWhere + ")";
                }
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    DataTable dt = db.ExecuteDataTable(strSql);
                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dList.Add(new Sys_systemParam
                            {
                                softid = dr["softid"].ToIntEx(),
                                branch_no = dr["branch_no"].ToStringEx(),
                                sys_id = dr["sys_id"].ToStringEx(),
                                sys_value = dr["sys_value"].ToStringEx()
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dList;
        }



        public string GetCustomBranchValue(string softid, string branch_no, string systemid)
        {
            string str = string.Empty;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    // A row with branch_no '*' matches every branch. When both a branch-specific
                    // row and a '*' row exist, the query has no ORDER BY, so which value comes
                    // back is not determined by the SQL.
                    string strSql = "select sys_value from zdy_system_branch where softid=@softid and (branch_no=@branch_no or branch_no='*') and sys_id=@sysid";
                    SQLiteParameter[] parameters ={
                    new SQLiteParameter("@softid", DbType.Int32),
                    new SQLiteParameter("@branch_no", DbType.String),
                    new SQLiteParameter("@sysid", DbType.String)};
                    // The softid string is bound to an Int32-typed parameter, so callers pass it
                    // in numeric form.
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = systemid;
                    object obj = db.GetSingle(strSql, parameters);
                    // UtilityHandler.TryStr turns the GetSingle result into a string. On any
                    // exception the method returns the initial empty string after logging.
                    str = UtilityHandler.TryStr(obj);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSystem), ex);
            }
            return str;
        }

        public bool Exists(int softid, string sys_id)
        {
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select count(1) from sys_system ");
                // softid is formatted straight into the SQL. Because it is an int, only its digits
                // and an optional minus sign can enter the statement, while sys_id is bound as a
                // parameter.
                strSql.Append(string.Format(" where softid={0} ", softid.ToString()));
                strSql.Append(" and sys_id=@sys_id ");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@sys_id", DbType.String)};
                // A null sys_id is sent as an empty string, so Exists(softid, null) counts rows
                // whose sys_id is empty.
                parameters[0].Value = sys_id ?? string.Empty;
                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    object obj = db.GetSingle(strSql.ToString(), parameters);
                    // count(1) returns a single number. Any value above zero, including
                    // duplicates, reports the key as present.
                    flag = obj.ToIntEx() > 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        #region 代理商

        /// <summary>
        /// 修改或新增代理商信息
        /// </summary>
        public bool InsertOrUpdateAgent(int softid, string agent_id, string agent_name, string mobile)
        {
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // All three existence checks run before any write, each on its own helper. An
                // exception in Exists is caught by the outer handler, and the method returns false
                // without writing anything.
                bool isIDExit = Exists(softid, "agent_id");
                bool isNameExit = Exists(softid, "agent_name");
                bool isMobileExit = Exists(softid, "agent_mobile");

                using (DbHelperSQLite db = new DbHelperSQLite())
                {
                    try
                    {
                        // Each agent field gets its own try block, so a failure writing one field
                        // is logged and the remaining fields are still attempted.
                        if (isIDExit)
                        {
                            strSql = new StringBuilder();
                            strSql.Append(" update sys_system set sys_value=@sys_value ");
                            strSql.Append(string.Format(" where softid={0} ", softid.ToString()));
                            strSql.Append(" and sys_id='agent_id' ");
                        }
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into sys_system(softid,sys_id,sys_name,sys_value)");
                            strSql.Append("values");
                            // A new row gets a fixed Chinese display name in sys_name alongside
                            // the value. Only the value itself is parameterized, while softid is
                            // an int formatted into the text.
                            strSql.Append(string.Format("({0},'agent_id','代理商ID',@sys_value)", softid));
                        }
                        flag = db.ExecuteNonQuery(strSql.ToString(), new SQLiteParameter("@sys_value", agent_id ?? string.Empty)) > 0;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    try
                    {
                        if (isNameExit)
                        {
                            strSql = new StringBuilder();
                            strSql.Append(" update sys_system set sys_value=@sys_value ");
                            strSql.Append(string.Format(" where softid={0} ", softid.ToString()));
                            strSql.Append(" and sys_id='agent_name' ");
                        }
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into sys_system(softid,sys_id,sys_name,sys_value)");
                            strSql.Append("values");
                            strSql.Append(string.Format("({0},'agent_name','代理商名称',@sys_value)", softid));
                        }
                        // Combining with the previous flag means the result is true only if every
                        // write so far affected a row. If an earlier write threw, flag is already
                        // false and stays false.
                        flag = db.ExecuteNonQuery(strSql.ToString(), new SQLiteParameter("@sys_value", agent_name ?? string.Empty)) > 0 && flag;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    try
                    {
                        if (isMobileExit)
                        {
                            strSql = new StringBuilder();
                            strSql.Append(" update sys_system set sys_value=@sys_value ");
                            strSql.Append(string.Format(" where softid={0} ", softid.ToString()));
                            strSql.Append(" and sys_id='agent_mobile' ");
                        }
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into sys_system(softid,sys_id,sys_name,sys_value)");
                            strSql.Append("values");
                            strSql.Append(string.Format("({0},'agent_mobile','代理商电话',@sys_value)", softid));
                        }
                        // After this third write, the returned flag is true only when the id, name
                        // and mobile rows were each updated or inserted.
                        flag = db.ExecuteNonQuery(strSql.ToString(), new SQLiteParameter("@sys_value", mobile ?? string.Empty)) > 0 && flag;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }

        #endregion


        /// <summary>
        /// 清除系统数据
        /// </summary>
        public bool ClearDB(int softid, string clearDate="")
        {
            bool flag = false;
            bool cleared = false;
            using (MILELOR.DBUtility.DbHelperSQLite db = new MILELOR.DBUtility.DbHelperSQLite())
            {
                // The statements run in list order inside one transaction. Several deletes keep
                // specific rows by key, such as brand '0000', class '00', supplier '0000',
                // operator '1001' and role 1, so those entries survive a clear.
                List<string> strSql = new List<string>();
                strSql.Add("delete from bi_branch where softid=" + softid.ToString());
                strSql.Add("delete from bi_brand where softid=" + softid.ToString() + " and  brand_no not in('0000')");
                strSql.Add("delete from bi_cls where softid=" + softid.ToString() + " and  cls_no  not in('00')");
                strSql.Add("delete from bi_distprc where softid=" + softid.ToString());
                strSql.Add("delete from bi_item where softid=" + softid.ToString());
                strSql.Add("delete from bi_payinfo where softid=" + softid.ToString());
                strSql.Add("delete from bi_pic where softid=" + softid.ToString());
                strSql.Add("delete from bi_stockminmax where softid=" + softid.ToString());
                strSql.Add("delete from bi_sup where softid=" + softid.ToString() + " and sup_no not in('0000')");
                strSql.Add("delete from pos_salespec_branch where softid=" + softid.ToString());
                strSql.Add("delete from pos_salespec_detail where softid=" + softid.ToString());
                strSql.Add("delete from pos_salespec_master where softid=" + softid.ToString());
                strSql.Add("delete from pos_vipspec_master where softid=" + softid.ToString());
                strSql.Add("delete from pos_vipspec_detail where softid=" + softid.ToString());
                strSql.Add("delete from sys_jh where softid=" + softid.ToString());
                strSql.Add("delete from sys_oper where softid=" + softid.ToString()+ "  and oper_id !='1001'");
                strSql.Add("delete from sys_role where softid=" + softid.ToString() +" and role_id !=1");
                strSql.Add("delete from sys_rolegrant where softid=" + softid.ToString() );
                strSql.Add("delete from vip_info where softid=" + softid.ToString());
                strSql.Add("delete from vip_typeinfo where softid=" + softid.ToString()+" and viptype_no not in('000','wx0')");
                strSql.Add("delete from cm_trans where softid=" + softid.ToString());
                // cm_trans rows for this softid are deleted, while rows with softid 0 or -1 are
                // kept and only have down_flag set to -1.
                strSql.Add("update cm_trans set down_flag=-1 where softid=0 or softid=-1");
                strSql.Add("delete from pos_specresult where softid=" + softid.ToString());
                strSql.Add("delete from bi_branch_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_brand_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_cls_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_distprc_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_item_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_payinfo_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_pic_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_sup_bak where softid=" + softid.ToString());
                strSql.Add("delete from sys_oper_bak where softid=" + softid.ToString());
                strSql.Add("delete from sys_role_bak where softid=" + softid.ToString());
                // The three agent rows written by InsertOrUpdateAgent are excluded, so agent
                // details survive a data clear.
                strSql.Add("delete from sys_system where softid=" + softid.ToString()+" and sys_id not in('agent_id','agent_name','agent_mobile')");
                strSql.Add("delete from sys_jh where softid=" + softid.ToString() );
                #region 颜色码管理
                strSql.Add("delete from bi_cm where softid="+softid.ToString()+" and cm_id not in('0')");
                strSql.Add("delete from bi_cm_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_color where softid=" + softid.ToString()+"  and color_id not in('0')");
                strSql.Add("delete from bi_color_bak where softid=" + softid.ToString());
                strSql.Add("delete from bi_itemcolorcm where softid=" + softid.ToString());
                strSql.Add("delete from bi_itemcolorcm_bak where softid=" + softid.ToString());
                #endregion

                #region 销售参数
                strSql.Add("delete from pos_speclevel where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_bak where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_branch where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_branch_bak where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_iteminfo where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_iteminfo_bak where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_qty where softid=" + softid.ToString());
                strSql.Add("delete from pos_speclevel_qty_bak where softid=" + softid.ToString());
                #endregion
                #region 套装管理
                strSql.Add("delete from spec_packmaster where softid=" + softid.ToString());
                strSql.Add("delete from spec_packmaster_bak where softid=" + softid.ToString());
                #endregion
                // nz_sour_bar is cleared only when the global trade setting is Pharmacy; other
                // trades leave that table untouched.
                if (SysPara.Trade == PosTrade.Pharmacy)
                {
                    strSql.Add("delete from nz_sour_bar where softid=" + softid.ToString());
                }
                // On failure the catch either loops back to rerun the whole batch from
                // BeginTransaction or leaves the loop. With a fresh instance (TryDownNUm 0),
                // failures at counts 0, 1 and 2 retry, and the failure at count 3 stops, giving at
                // most four attempts.
                while(true)//为了循环
                {
                    try
                    {
                        db.BeginTransaction();
                        foreach (string temp in strSql)
                        {
                            // Each statement goes through ExecuteSqlTran, so all of them run
                            // between the BeginTransaction and CommitTransaction calls on the same
                            // helper.
                            db.ExecuteSqlTran(temp);
                        }
                        db.CommitTransaction();
                        db.CloseConnection();
                        Log.WriteDebug(typeof(DalSystem), "清除softid为：" + softid.ToString() + "下载数据库");
                        // cleared is set only after the commit succeeds. It is the sole source of
                        // the method's return value.
                        cleared = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                        // TryDownNUm is an instance field that is incremented but not reset in
                        // this class. Later ClearDB calls on the same object therefore get fewer
                        // retries or none.
                        if (TryDownNUm++ < 3)
                            continue;
                        break;
                    }
                }
            }

            // Only whether clearDate is blank matters; its text is not used. ClearDBUp runs even
            // when the delete batch above did not commit.
            if (!string.IsNullOrWhiteSpace(clearDate))
            {
                ClearDBUp(softid);
            }
            // This is true only when the delete batch committed. A failed ClearDBUp still shows up
            // only in the log.
            flag = cleared;
            return flag;
        }

        public void ClearDBUp(int softid)
        {
            try
            {
                using (MILELOR.DBUtility.DbHelperSQLite db = new MILELOR.DBUtility.DbHelperSQLite(MILELOR.DBUtility.DbOperate.EntityFramework))
                {
                    //获取所有表清除数据
                    StringBuilder cmdText;
                    string tblname = string.Empty;
                    // The table list comes from sqlite_master of the database selected by
                    // DbOperate.EntityFramework, so every user table found there is a candidate
                    // for clearing.
                    DataTable dtTable = db.ExecuteDataTable("select tbl_name from sqlite_master where type='table'");
                    // If no tables are found, nothing runs and no transaction is started.
                    if (dtTable != null && dtTable.Rows != null && dtTable.Rows.Count > 0)
                    {
                        db.BeginTransaction();
                        for (int i = 0; i < dtTable.Rows.Count; i++)
                        {
                            tblname = dtTable.Rows[i]["tbl_name"].ToStringEx();
                            // up_sheet_no, up_log and sqlite_sequence are skipped entirely, and
                            // pos_t_sheetno is excluded by the next check, so these four keep all
                            // their rows.
                            if (tblname == "up_sheet_no" || tblname == "up_log" || tblname == "sqlite_sequence")
                                continue;
                            if (!string.IsNullOrEmpty(tblname) && tblname != "pos_t_sheetno")
                            {
                                if (tblname == "sys_system")
                                {
                                    cmdText = new StringBuilder();
                                    // In sys_system, the row with sys_id '1007' is kept for this
                                    // softid, and every other row for the softid is deleted.
                                    cmdText.AppendFormat("delete from {0} where softid={1} and sys_id<>'1007'", tblname, softid);
                                    Log.WriteDebug(typeof(DalSystem), cmdText?.ToString());
                                    db.ExecuteSqlTran(cmdText?.ToString());
                                }
                                else
                                {
                                    cmdText = new StringBuilder();
                                    // The table name comes from the catalog and is formatted in
                                    // directly. Every cleared table must therefore have a softid
                                    // column, or the statement throws and the whole pass goes to
                                    // the catch.
                                    cmdText.AppendFormat("delete from {0} where softid={1}", tblname, softid);
                                    Log.WriteDebug(typeof(DalSystem), cmdText?.ToString());
                                    db.ExecuteSqlTran(cmdText?.ToString());
                                }
                            }
                        }
                        db.CommitTransaction();
                        db.CloseConnection();
                        Log.WriteDebug(typeof(DalSystem), "清除softid为：" + softid.ToString() + "上传数据库");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // A failed pass calls this method again from the top, including a new table
                // listing and transaction. Counts 0, 1 and 2 retry and count 3 stops, so a fresh
                // instance gets at most four attempts, and the shared counter also limits later
                // calls.
                if (TryUpNum++ < 3)
                    ClearDBUp(softid);
            }
        }

        /// <summary>
        /// Retry counters for ClearDBUp and ClearDB. They live on the instance, so separate ClearDB
        /// calls on the same DalSystem draw on the same retry budget.
        /// </summary>
        int TryUpNum = 0;
        int TryDownNUm = 0;

        /// <summary>
        /// 重置下载日期
        /// </summary>
        public bool ResetDBVer()
        {
            bool flag = false;
            try
            {
                using (MILELOR.DBUtility.DbHelperSQLite db=new MILELOR.DBUtility.DbHelperSQLite())
                {
                    db.OpenConnection();
                   // The first block writes the fixed value '20000101.01' into the sys_param row
                   // with sys_id '1015' and softid '0' of the default database.
                   flag = db.ExecuteNonQuery("update sys_param set sys_value='20000101.01' where sys_id='1015' and softid='0'")>0;
                }
                using (MILELOR.DBUtility.DbHelperSQLite db = new MILELOR.DBUtility.DbHelperSQLite(MILELOR.DBUtility.DbOperate.EntityFramework))
                {
                    db.OpenConnection();
                   // The same update is repeated on the DbOperate.EntityFramework database. The
                   // returned flag comes from this second update only, because it overwrites the
                   // first result.
                   flag = db.ExecuteNonQuery("update sys_param set sys_value='20000101.01' where sys_id='1015' and softid='0'")>0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }

        /// <summary>
        /// 重置上传日期
        /// </summary>
        public bool ResetUpDBVer()
        {
            bool flag = false;
            try
            {
                using (MILELOR.DBUtility.DbHelperSQLite db = new MILELOR.DBUtility.DbHelperSQLite(MILELOR.DBUtility.DbOperate.EntityFramework))
                {
                    db.OpenConnection();
                    // Only the DbOperate.EntityFramework database is updated here, with the same
                    // statement as the second block of ResetDBVer. Errors are logged and false is
                    // returned.
                    flag = db.ExecuteNonQuery("update sys_param set sys_value='20000101.01' where sys_id='1015' and softid='0'") > 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }
        #endregion
    }
}
