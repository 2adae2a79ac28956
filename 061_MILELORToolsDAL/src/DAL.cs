/*
 * Data-access classes that run SQL against two local SQLite databases chosen by DbOperate: Down
 * for downloaded master data and Up for uploaded sales data. Every method opens its own
 * DbHelperSQLite. Queries return DataTables, single strings or a small result object; some methods
 * rethrow errors, while others log them and return an empty or null result. DalUpgrade reads a
 * schema version stored in sys_param under softid 0 and sys_id 1015, runs every listed statement
 * with a newer version, then writes the newest version back through DalSysParam.SaveValue.
 * DalSystem.ClearDB removes one softid's rows from both databases inside transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SQLite;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 库存表业务逻辑类
    /// </summary>
    public class DalStock
    {
        /// <summary>
        /// Lists the colour/size combinations of one item that have display_flag 1. Left joins keep
        /// a combination even when its colour or size row is missing; the colour then falls back to
        /// color_no '0' and color_name '不定', and the size to cm_no '0' and cm_name '无'. cm_sort has
        /// no fallback and comes back null in that case. Every join also matches on softid, so rows
        /// of other softids never mix in.
        /// </summary>
        public DataTable SelectColorCm(int softid, int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
            {
                strSql.Append(@"select a.softid,a.item_id,a.color_id ,a.cm_id,a.colorcm_bar,ifnull(b.color_no,'0') as color_no,ifnull(b.color_name,'不定') as color_name,ifnull(c.cm_no,'0') as cm_no,ifnull(c.cm_name,'无') as cm_name ,c.cm_sort");
                strSql.Append(@"  from bi_itemcolorcm a left join  bi_color b on a.softid=b.softid and a.color_id=b.color_id ");
                strSql.Append(@"  left join  bi_cm c  on a.softid=c.softid and a.cm_id=c.cm_id ");
                strSql.Append(@"  where a.softid=@softid and a.item_id=@item_id  and a.display_flag=1 ");

                SQLiteParameter[] paramters = {
				    new SQLiteParameter("@softid",DbType.Int32),
                    new SQLiteParameter("@item_id",DbType.Int32)
                };
                paramters[0].Value = softid;
                paramters[1].Value = itemId;
                return dbHelperSQLite.ExecuteDataTable(strSql.ToStringEx(), paramters);
            }

        }

    }

    /// <summary>
    /// Reads operator accounts from the Down database's sys_oper and sys_role tables, for login and
    /// for name lookups.
    /// </summary>
    public class DalSysOper
    {


        /// <summary>
        /// 根据（用户名、密码、ID）获取用户信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public DataTable UserLogin(UserInfo userInfo)
        {
            // Both login modes return the same columns: softid, branch_no, oper_id and the role's
            // pos_grant as menu_grant. When no active operator matches, the caller gets an empty
            // table, not an exception, so it must check the row count.
            StringBuilder strSql = new StringBuilder();
            DataTable data = new DataTable();
            SQLiteParameter[] paramters = null;
            try
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
                {
                    // With sIsfast "0" the operator is matched on softid, oper_id and password,
                    // and softid must agree on both the operator row and the role row. Only
                    // oper_status '01' counts as active. Any other sIsfast value takes the second
                    // branch.
                    if (userInfo.sIsfast == "0")
                    {
                        strSql.Append(@"select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from sys_oper a ,sys_role b ");
                        strSql.Append(@" where a.role_id=b.role_id");
                        strSql.Append(@" AND a.softid=@softid");
                        strSql.Append(@" AND b.softid=@softid");
                        strSql.Append(@" AND a.oper_id=@oper_id");
                        strSql.Append(@" AND a.oper_pw=@oper_pw");
                        strSql.Append(@" And oper_status='01'");

                        paramters = new SQLiteParameter[] {
                            new SQLiteParameter("@softid",DbType.Int32),
                            new SQLiteParameter("@oper_id",DbType.String,4),
                            new SQLiteParameter("@oper_pw",DbType.String,100)};
                        paramters[0].Value = userInfo.iSoftid;
                        paramters[1].Value = userInfo.sUserId;
                        paramters[2].Value = userInfo.sUserPwd;
                    }
                    else
                    {
                        // This branch does not filter by softid. The user identifier is compared
                        // with the QQ, email and mobile columns, so one identifier can match
                        // operators in several softids and return several rows. The parameter is
                        // named @softid but carries sUserId.
                        strSql.Append(@"  select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from (");
                        strSql.Append(@"  select * from sys_oper where (oper_qq=@softid or oper_email=@softid or oper_mobil=@softid )");
                        strSql.Append(@"  and oper_status='01' and oper_pw=@oper_pw");
                        strSql.Append(@"  )a ,sys_role b ");
                        strSql.Append(@"  where a.role_id=b.role_id and a.softid=b.softid");
                        paramters = new SQLiteParameter[] {
                            new SQLiteParameter("@softid",DbType.String,60),
                            new SQLiteParameter("@oper_pw",DbType.String,100)};
                        paramters[0].Value = userInfo.sUserId;
                        paramters[1].Value = userInfo.sUserPwd;
                    }
                    // Each of the two branches assigns paramters before this call.
                    data = dbHelperSQLite.ExecuteDataTable(strSql.ToStringEx(), paramters);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Returns the operator's name or an empty string. A database error is logged and also
        /// yields an empty string, so callers cannot tell a failure from an unknown operator.
        /// </summary>
        public static string GetOperName(int? softid, string oper_no)
        {
            string ret = string.Empty;
            try
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
                {
                    StringBuilder strSql = new StringBuilder();

                    strSql.Append("select oper_name from sys_oper where softid=@softid and oper_id=@oper_id");
                    SQLiteParameter[] paramters = {
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",DbType.String)};
                    // A null softid is bound as DBNull; since softid=NULL is never true in SQL,
                    // that lookup finds no row. A null oper_no is bound as an empty string
                    // instead.
                    paramters[0].Value = softid.HasValue ? (object)softid.Value : DBNull.Value;
                    paramters[1].Value = oper_no ?? string.Empty;
                    var obj = dbHelperSQLite.GetSingle(strSql.ToStringEx(), paramters);
                    ret = obj.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return ret;
        }






        /// <summary>
        /// Returns the first matching operator's id, name and notrptsup flag; the loop returns on
        /// its first row, so any further rows are ignored. Null comes back when no row matches or
        /// when an error was logged.
        /// </summary>
        public static sys_operResult GetOperInfo(int? softid, string oper_no)
        {
            sys_operResult ret = null;
            try
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
                {
                    StringBuilder strSql = new StringBuilder();

                    strSql.Append("select oper_id,oper_name,notrptsup from sys_oper where softid=@softid and oper_id=@oper_id");
                    SQLiteParameter[] paramters = {
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",DbType.String)};
                    paramters[0].Value = softid.HasValue ? (object)softid.Value : DBNull.Value;
                    paramters[1].Value = oper_no ?? string.Empty;
                    DataTable dt = dbHelperSQLite.ExecuteDataTable(strSql.ToStringEx(), paramters);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            return new sys_operResult { oper_id = dataRow["oper_id"].ToStringEx(), oper_name = dataRow["oper_name"].ToStringEx(), notrptsup = dataRow["notrptsup"].ToStringEx() };
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return ret;
        }

    }
    /// <summary>
    /// Reads and writes sys_param values keyed by softid and sys_id, and also reads values from
    /// sys_system.
    /// </summary>
    public class DalSysParam
    {


        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="systemid">1007-1010</param>
        /// <returns></returns>
        public string GetValue(string softid, string systemid)
        {
            // Reads one sys_value from sys_param in the Down database and converts it with TryStr;
            // errors are rethrown to the caller.
            string result = string.Empty;
            try
            {
                DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down);
                string sql = "select sys_value from sys_param where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] paramters = {
				    new SQLiteParameter("@softid",DbType.Int32),
				    new SQLiteParameter("@sysid",DbType.String),
			    };
                paramters[0].Value = softid;
                paramters[1].Value = systemid;

                var obj = dbHelperSQLite.GetSingle(sql, paramters);
                result = obj.TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Upserts one sys_param row in two steps: a select decides between insert and update, then
        /// one statement runs. True means that statement changed at least one row. Only the exact
        /// string "Up" targets the Up database; anything else, including the default "down",
        /// targets Down.
        /// </summary>
        public bool SaveValue(Sys_systemParam param, string dbType = "down")
        {
            bool result = false;
            string val = string.Empty;
            SQLiteParameter[] paramters = null;

            DbOperate dbOperate = DbOperate.Down;
            switch (dbType)
            {
                case "Up":
                    dbOperate = DbOperate.Up;
                    break;
                default:
                    dbOperate = DbOperate.Down;
                    break;
            };
            using(DbHelperSQLite dbHelperSQLite=new DbHelperSQLite(dbOperate))
            {
                StringBuilder strSql = new StringBuilder();

                // 先查询是否已经插入过记录
                strSql.Append("select  sys_id from  sys_param where softid=@softid and sys_id=@sys_id");
                SQLiteParameter[] selectParamters = {
                    new SQLiteParameter("@softid",DbType.Int32,4),
                    new SQLiteParameter("@sys_id",DbType.String,20)};
                selectParamters[0].Value = param.softid;
                selectParamters[1].Value = param.sys_id;
                // An existing row is recognised by its returned sys_id. Any result that ToStringEx
                // turns into a null, empty or whitespace string leads to the insert branch.
                val = dbHelperSQLite.GetSingle(strSql.ToStringEx(), selectParamters).ToStringEx();

                if (string.IsNullOrWhiteSpace(val)) // 没有记录则插入
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_param(");
                    strSql.Append("softid,sys_id,sys_value,is_disp)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sys_id,@sys_value,@is_disp)");
                    paramters = new SQLiteParameter[]{
					    new SQLiteParameter("@softid",DbType.Int32,4),
					    new SQLiteParameter("@sys_id",DbType.String,20),
					    new SQLiteParameter("@sys_value",DbType.String,254),
					    new SQLiteParameter("@is_disp",DbType.String,1)};
                    paramters[0].Value = param.softid;
                    paramters[1].Value = param.sys_id;
                    paramters[2].Value = param.sys_value;
                    paramters[3].Value = param.is_disp;
                }
                else // 反之则跟新
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_param ");
                    strSql.Append(" set sys_value=@sys_value,is_disp=@is_disp ");
                    strSql.Append(" where softid=@softid and sys_id=@sys_id");
                    paramters = new SQLiteParameter[]{
					    new SQLiteParameter("@sys_value",DbType.String,254),
					    new SQLiteParameter("@is_disp",DbType.String,1),
					    new SQLiteParameter("@softid",DbType.Int32,4),
					    new SQLiteParameter("@sys_id",DbType.String,20)};
                    paramters[0].Value = param.sys_value;
                    paramters[1].Value = param.is_disp;
                    paramters[2].Value = param.softid;
                    paramters[3].Value = param.sys_id;
                }
                var affectedRowCount = dbHelperSQLite.ExecuteNonQuery(strSql.ToString(), paramters);

                // A zero count gives false, for instance an update whose where clause matched
                // nothing.
                if (affectedRowCount > 0) //执行insert、update
                {
                    result = true;
                }
                else result = false;
            }
            
            return result;
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="systemid">小于1007的项</param>
        /// <returns></returns>
        public string GetSystemValue(string softid, string systemid)
        {
            // Does the same lookup as GetValue but against the sys_system table; errors are
            // rethrown.
            string result = string.Empty;
            try
            {
                DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down);
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] paramters = {
				    new SQLiteParameter("@softid",DbType.Int32),
				    new SQLiteParameter("@sysid",DbType.String),
			    };
                paramters[0].Value = softid;
                paramters[1].Value = systemid;

                var obj = dbHelperSQLite.GetSingle(sql, paramters);
                result = obj.TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

    }


    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly. It reads sys_system
    /// and sys_system_branch values and clears the local databases.
    /// </summary>
    class DalSystem
    {



        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="systemid">1007-1010</param>
        /// <returns></returns>
        public string GetValue(string softid, string systemid)
        {
            // Reads sys_value from sys_system, the same table that GetSystemValue in DalSysParam
            // reads; errors are rethrown.
            string result = string.Empty;
            try
            {
                DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down);
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] paramters = {
				    new SQLiteParameter("@softid",DbType.Int32),
				    new SQLiteParameter("@sysid",DbType.String),
			    };
                paramters[0].Value = softid;
                paramters[1].Value = systemid;

                var obj = dbHelperSQLite.GetSingle(sql, paramters);
                result = obj.TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }




        /// <summary>
        /// Reads a per-branch setting from sys_system_branch. Unlike GetValue, it logs errors and
        /// returns an empty string.
        /// </summary>
        public string GetBranchValue(string softid, string branch_no, string systemid)
        {
            string result = string.Empty;
            try
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
                {
                    string sql = "select sys_value from sys_system_branch where softid=@softid and branch_no=@branch_no and sys_id=@sysid";
                    SQLiteParameter[] paramters = {
					    new SQLiteParameter("@softid",DbType.Int32),
					    new SQLiteParameter("@branch_no",DbType.String),
					    new SQLiteParameter("@sysid",DbType.String),
				    };
                    paramters[0].Value = softid;
                    paramters[1].Value = branch_no;
                    paramters[2].Value = systemid;

                    var obj = dbHelperSQLite.GetSingle(sql, paramters);
                    result = obj.TryStr();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSystem), ex);
            }

            return result;
        }



        /// <summary>
        /// 清空下载数据库数据
        /// </summary>
        /// <param name="clearDate">yyyy-MM-dd</param>
        public bool ClearDB(int softid, string clearDate = "")
        {
            // Clears one softid's data. The Down database is always cleared; the Up sales tables
            // are cleared only when clearDate is non-empty. The method returns true whenever it
            // finishes; any exception propagates rather than producing false.
            bool result = false;
            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
            {
                // Each statement embeds softid as an integer literal, so the list needs no
                // parameters. The _bak tables are cleared along with their main tables.
                List<string> sqls = new List<string>();
                sqls.Add("delete from bi_branch where softid=" + softid.ToString());
                sqls.Add("delete from bi_brand where softid=" + softid.ToString());
                sqls.Add("delete from bi_cls where softid=" + softid.ToString());
                sqls.Add("delete from bi_distprc where softid=" + softid.ToString());
                sqls.Add("delete from bi_item where softid=" + softid.ToString());
                sqls.Add("delete from bi_payinfo where softid=" + softid.ToString());
                sqls.Add("delete from bi_pic where softid=" + softid.ToString());
                sqls.Add("delete from bi_stockminmax where softid=" + softid.ToString());
                sqls.Add("delete from bi_sup where softid=" + softid.ToString());
                sqls.Add("delete from pos_salespec_branch where softid=" + softid.ToString());
                sqls.Add("delete from pos_salespec_detail where softid=" + softid.ToString());
                sqls.Add("delete from pos_salespec_master where softid=" + softid.ToString());
                sqls.Add("delete from pos_vipspec_master where softid=" + softid.ToString());
                sqls.Add("delete from pos_vipspec_detail where softid=" + softid.ToString());
                sqls.Add("delete from sys_jh where softid=" + softid.ToString());
                sqls.Add("delete from sys_oper where softid=" + softid.ToString());
                sqls.Add("delete from sys_role where softid=" + softid.ToString());
                sqls.Add("delete from sys_rolegrant where softid=" + softid.ToString());
                sqls.Add("delete from vip_info where softid=" + softid.ToString());
                sqls.Add("delete from vip_typeinfo where softid=" + softid.ToString());
                sqls.Add("delete from cm_trans where softid=" + softid.ToString());
                // cm_trans rows with softid 0 are not deleted here but marked with down_flag -1.
                // This runs after the softid's own cm_trans rows are removed, so when softid is 0
                // the delete above has already removed those rows and the update changes nothing.
                sqls.Add("update cm_trans set down_flag=-1 where softid=0");
                sqls.Add("delete from sys_code where softid=" + softid.ToString());
                sqls.Add("delete from sys_system where softid=" + softid.ToString());
                sqls.Add("delete from sys_param where softid=" + softid.ToString());
                sqls.Add("delete from pos_specresult where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_branch_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_brand_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_cls_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_distprc_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_item_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_payinfo_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_pic_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from bi_sup_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from sys_oper_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from sys_role_bak where softid=" + softid.ToString());
                sqls.Add(@"delete from vip_typeinfo_bak where softid=" + softid.ToString());
                // All statements run inside one transaction, which is committed only after the
                // whole list has executed.
                dbHelperSQLite.BeginTransaction();
                foreach (var sql in sqls)
                {
                    dbHelperSQLite.ExecuteSqlTran(sql);
                }
                dbHelperSQLite.CommitTransaction();
                dbHelperSQLite.CloseConnection();
                Log.WriteLog(typeof(DalSystem), "清除softid为：" + softid.ToString() + "下载数据库");
            }
            if (!string.IsNullOrEmpty(clearDate))
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Up))
                {
                    List<string> sqls = new List<string>();

                    // oper_date is compared with the clearDate text, so only rows sorting strictly
                    // before it are removed. Lexical order of yyyy-MM-dd text matches calendar
                    // order, which is why that format is expected.
                    sqls.Add("delete from pos_master where softid=" + softid.ToString() + " and oper_date<@clearDate");
                    sqls.Add("delete from pos_master_bak where softid=" + softid.ToString() + " and oper_date<@clearDate");
                    sqls.Add("delete from pos_detail where softid=" + softid.ToString() + " and oper_date<@clearDate");
                    sqls.Add("delete from pos_detail_bak where softid=" + softid.ToString() + " and oper_date<@clearDate");
                    sqls.Add("delete from pos_pay where softid=" + softid.ToString() + " and oper_date<@clearDate");
                    sqls.Add("delete from pos_pay_bak where softid=" + softid.ToString() + " and oper_date<@clearDate");

                    // pos_deal is cleared for the whole softid, with no date limit.
                    sqls.Add("delete from pos_deal where softid=" + softid.ToString());



                    dbHelperSQLite.BeginTransaction();
                    foreach (var sql in sqls)
                    {
                        // Only statements that mention @clearDate get the parameter; the pos_deal
                        // delete gets an empty array.
                        SQLiteParameter[] paramters = sql.Contains("@clearDate")
                            ? new SQLiteParameter[] { new SQLiteParameter("@clearDate", clearDate) }
                            : new SQLiteParameter[0];
                        dbHelperSQLite.ExecuteSqlTran(sql, paramters);
                    }
                    dbHelperSQLite.CommitTransaction();
                    dbHelperSQLite.CloseConnection();
                    Log.WriteLog(typeof(DalSystem), "清除softid为：" + softid.ToString() + "上载数据库");
                }
            }
            result = true;
            return result;
        }
    }


    /// <summary>
    /// Brings both local databases' schemas up to the newest version listed in code, recording
    /// progress in the sys_param row with softid 0 and sys_id 1015.
    /// </summary>
    public class DalUpgrade
    {
        /// <summary>
        /// The Up list holds a single VACUUM at the lowest version. It runs whenever the Up
        /// database's stored version differs from that version and is numerically older.
        /// </summary>
        private List<bi_upsql> GetUpLst()
        {

            string ver = "20100101.01";
            List<bi_upsql> upSqls = new List<bi_upsql>();
            string upSql = string.Empty;
            upSql = @"   vacuum";
            upSqls.Add(new bi_upsql { ver = ver, sql = upSql });
            return upSqls;
        }
        /// <summary>
        /// Each entry pairs one statement with a version, and several entries may share a version,
        /// as the two bi_item columns do. New changes go at the end with a version higher than
        /// every earlier one, because only the maximum is stored as the database version. Versions
        /// must keep the same fixed width, since Max compares them as strings.
        /// </summary>
        private List<bi_upsql> GetDownLst()
        {
            string ver = "20100101.01";
            List<bi_upsql> upSqls = new List<bi_upsql>();
            string upSql = string.Empty;

            ver = "20231127.01";
            upSql = " alter table bi_item add column valid_flag varchar(1) DEFAULT '0'; ";
            upSqls.Add(new bi_upsql { sql = upSql, ver = ver });
            upSql = " alter table bi_item add column valid_days int(11) DEFAULT 0; ";
            upSqls.Add(new bi_upsql { sql = upSql, ver = ver });



            ver = "20240307.01";
            upSql = " alter table pos_specresult add column month_str varchar(31) DEFAULT null; ";
            // The two-argument constructor takes the statement first and the version second, the
            // same order DoUpdata uses.
            upSqls.Add(new bi_upsql(upSql, ver));

            ver = "20240511.01";
            upSql = @"ALTER table sys_oper add column notrptsup char(1) DEFAULT '0';";
            upSqls.Add(new bi_upsql(upSql, ver));
            return upSqls;
        }
        /// <summary>
        /// 更新本地数据库结构
        /// </summary>
        public void UpdataLocalDb()
        {
            try
            {
                string localDownVer = string.Empty;
                localDownVer = GetDbVer(DbOperate.Down);
                // String equality decides whether to upgrade. For example, a stored "20240307.01"
                // differs from the maximum "20240511.01", so DoUpdata runs for Down. An empty
                // stored version, which GetDbVer returns on error or when no row exists, also
                // differs.
                var maxDownVer = GetDownLst().Max(p => p.ver);
                if (localDownVer != maxDownVer) DoUpdata(DbOperate.Down, localDownVer);

                localDownVer = string.Empty;
                localDownVer = GetDbVer(DbOperate.Up);
                var maxUpVer = GetUpLst().Max(p => p.ver);
                // The Up database is checked second against its own stored version, reusing
                // localDownVer. An exception in the Down step is logged and skips this step.
                if (localDownVer != maxUpVer) DoUpdata(DbOperate.Up, localDownVer);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalUpgrade), ex);
            }
        }



        /// <summary>
        /// 设置下载数据库版本
        /// </summary>
        /// <returns></returns>
        private void DoUpdata(DbOperate dbOperate, string localver)
        {
            // Collects the statements whose version is numerically greater than localver and runs
            // each one. It then records the list's maximum version, even if some statements
            // failed. Continuing the earlier example, only the notrptsup column on sys_oper has a
            // version above 20240307.01, so it alone runs and 20240511.01 is stored.
            DalSysParam dalSysParam = new DalSysParam();
            string ver = string.Empty;
            List<bi_upsql> upSqls = new List<bi_upsql>();
            switch (dbOperate)
            {
                case DbOperate.Down:
                    var downlst = GetDownLst();
                    ver = downlst.Max(p => p.ver);

                    // ToDecimal turns both version texts into numbers, so this filter uses numeric
                    // order while the maximum above uses string order. With fixed-width versions
                    // the two orders agree.
                    var updownlst = downlst.Where(p => p.ver.ToDecimal() - localver.ToDecimal() > 0);

                    foreach (var item in updownlst)
                    {
                        upSqls.Add(new bi_upsql(item.sql, item.ver));
                    }
                    break;
                case DbOperate.Up:
                    ver = GetUpLst().Max(p => p.ver);

                    var upuplst = GetUpLst().Where(p => p.ver.ToDecimal() - localver.ToDecimal() > 0);

                    foreach (var item in upuplst)
                    {
                        upSqls.Add(new bi_upsql(item.sql, item.ver));
                    }
                    break;
            }

            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(dbOperate))
            {
                dbHelperSQLite.OpenConnection();
                foreach (var item in upSqls)
                {
                    try
                    {
                        // Each statement runs on its own. A failure, such as adding a column that
                        // already exists, is only written to the debug log, and the loop goes on.
                        dbHelperSQLite.ExecuteNonQuery(item.sql);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug(@"升级数据库报错：" + ex.Message + "，sql：" + item.sql + ",ver:" + item.ver);
                    }
                }
            }

            // The version is saved through SaveValue with the enum converted by ToStringEx. It
            // lands in the Up database only if that text is exactly "Up". softid 0 and sys_id 1015
            // are the same keys GetDbVer reads back; is_disp is left unset.
            dalSysParam.SaveValue(new Sys_systemParam { softid = 0, sys_id = "1015", sys_value = ver }, dbOperate.ToStringEx());
        }

        /// <summary>
        /// Returns the chosen database's stored schema version. Every exception is swallowed, so a
        /// missing row or any error gives an empty string.
        /// </summary>
        private string GetDbVer(DbOperate dbOper)
        {
            string result = string.Empty;
            try
            {
                using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(dbOper))
                {
                    dbHelperSQLite.OpenConnection();
                    result = dbHelperSQLite.GetSingle(@"select sys_value from sys_param where sys_id='1015' and softid='0'").ToStringEx();
                }
            }
            catch { }
            return result;
        }
    }
}


namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// Lists member-type numbers and names for one softid from vip_typeinfo in the Down database.
    /// softid is an int and is concatenated into the SQL text rather than bound as a parameter.
    /// </summary>
    public class DalVipType
    {
        public DataTable GetVipType(int softid)
        {
            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down))
            {
                var sql = "select viptype_no,viptype_name from vip_typeinfo where softid=" + softid.ToString();
                var ret = dbHelperSQLite.ExecuteDataTable(sql);
                return ret;
            }
        }
    }
}



namespace MILELOR.Tools.DAL
{
    public class ItemInfo
    {
    




    }
}
