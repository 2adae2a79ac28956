/*
 * Reads and writes configuration values kept in three MySQL tables: company-wide rows in
 * sys_system keyed by softid and sys_id, per-branch overrides in sys_system_branch keyed also by
 * branch_no, and machine-local rows in sys_localsystem keyed by sys_id alone. Reads build
 * parameterized SQL and go through DBHelperMySQL query helpers. GetList merges all three tables
 * into one DataTable, which GetModels and the list form of GetModel turn into models. Each write
 * method first builds a list of CommandInfo objects and then hands the whole list to one
 * DBHelperMySQL call, reporting success when that call returns more than zero. A branchNo of "*"
 * marks a merged row that did not come from a branch override, and Update uses "*" to route an
 * item to sys_system.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Odbc;

namespace MILELOR.Food.DAL.System
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class DalSystem : SystemCommon, IDalSystem
    {

        /// <summary>
        /// Builds one result set with the columns sys_id, sys_name, sys_value, sys_default, is_disp
        /// and branchNo from three selects joined by UNION: the branch's own overrides, company
        /// rows from sys_system tagged '*', and sys_localsystem rows tagged '*'. Passing softid as
        /// null drops the softid filters, so rows of all softids qualify. Because UNION removes
        /// exact duplicate rows, a company row and a local row with identical columns appear only
        /// once.
        /// </summary>
        private DataTable GetList(int? softid, string branchNo)
        {
            try
            {
                #region sql
                StringBuilder sb = new StringBuilder();
                // Branch overrides carry empty strings for sys_name, sys_default and is_disp.
                // Callers reading those columns therefore get blanks for overridden ids, and only
                // sys_value and branchNo hold the branch's data.
                sb.Append(" select  sys_id,'' as sys_name,sys_value,'' as sys_default,'' as is_disp,branch_no as branchNo from sys_system_branch  where branch_no=@branch_no and (@softid is null or softid=@softid) ");
                sb.Append(" union  ");
                // Company rows with sys_id '1006' or '1007' are excluded outright. The softid=0
                // rows act as a shared set whose inclusion is narrowed further by the clause
                // appended next.
                sb.Append(" select  sys_id,sys_name,sys_value,sys_default,is_disp, '*' as branchNo from sys_system  where sys_id<>'1006' and sys_id<>'1007' and (@softid is null or softid=@softid or softid=0) ");
                // A company row with softid<>0 is included when it matches softid (or softid is null).
                // A softid=0 row is included only when no such softid<>0 row shares its id and this
                // branch has no override for that id.
                // The branch row then stands in for it.
                sb.Append("AND ( softid<>0 or (sys_id in(select sys_id from sys_system where sys_id not in( select sys_id from sys_system  where softid <>0 and (@softid is null or softid=@softid) UNION ALL "+
                              " select sys_id from sys_system_branch where branch_no=@branch_no and (@softid is null or softid=@softid) )) and softid=0 )) ");
               
                // sys_localsystem rows are added with no softid or branch filter, so the same
                // local values come back whatever arguments are passed.
                sb.Append(@"union 
                                    select sys_id, sys_name, sys_value, sys_default, is_disp, '*' as branchNo  from sys_localsystem ");
                #endregion
                // @softid appears several times in the SQL text but is bound once here, so every
                // occurrence reads the same value.
                MySqlParameter[] paras =
               {
                    new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                    new MySqlParameter("@softid",MySqlDbType.Int32)
                };
                paras[0].Value = branchNo;
                // A null softid is sent as DBNull so that each '@softid is null' test in the SQL
                // is true and the softid filters fall away. For example, softid null with branch
                // 'B01' returns B01's overrides for all softids, plus the company and local rows
                // that pass the other conditions.
                paras[1].Value = softid.HasValue ? (object)softid.Value : DBNull.Value;
                return DBHelperMySQL.QueryTable(sb.ToStringEx(), paras);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts the merged GetList table into sys_system_branchParam items through ToModel,
        /// which is inherited from SystemCommon.
        /// </summary>
        public List<sys_system_branchParam> GetModels(int? softid, string branchNo)
        {
            return ToModel(this.GetList(softid, branchNo));
        }

        /// <summary>
        /// Returns the same merged rows as GetModels, converted with JsonHelp.DataTableChangeList.
        /// A null or empty table gives a new empty list, so callers can iterate the result without
        /// a null check.
        /// </summary>
        public List<sys_systemParam> GetModel(int? softid, string branchNo)
        {
            DataTable dt = this.GetList(softid, branchNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                return JsonHelp.DataTableChangeList<sys_systemParam>(dt);
            }
            return new List<sys_systemParam>();
            
        }

        /// <summary>
        /// Looks up one effective value. The branch override and the company row are selected with
        /// UNION ALL, and the loop returns the first row whose value text is not empty. For
        /// example, a branch value of '' and a company value of '5' gives '5'; no rows, or only
        /// empty values, gives string.Empty. Unlike GetList, softid must match exactly here, so
        /// softid=0 company rows do not serve as a fallback for another softid.
        /// </summary>
        public object GetModel(int softid, string branchNo, string sysId)
        {
            #region sql
            StringBuilder sb = new StringBuilder();
            sb.Append("  select  sys_value  from sys_system_branch where softid=@softid and  branch_no=@branch_no and  sys_id=@sys_id");
            // UNION ALL keeps both rows even when the two values are equal, and the loop below
            // chooses between them by position.
            sb.Append(" union all ");
            sb.Append(" select  sys_value from sys_system where softid=@softid and  sys_id=@sys_id ");
            #endregion
            MySqlParameter[] paras =
               {
                   new MySqlParameter("@softid",MySqlDbType.Int32),
                    new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                    new MySqlParameter("@branch_no",MySqlDbType.VarChar,6)

               };
            paras[0].Value = softid;
            paras[1].Value = sysId;
            paras[2].Value = branchNo;
            DataTable dt = DBHelperMySQL.QueryTable(sb.ToStringEx(), paras);
            string ss = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Empty values are skipped, so a branch row holding an empty string does not hide
                // the company value.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[i][0].ToStringEx()))
                    {
                        ss = dt.Rows[i][0].ToStringEx();
                        return ss;
                    }
                }
            }

            return ss;
        }

        /// <summary>
        /// Writes edited values back in one batch. An item whose branch_no is '*' updates the
        /// sys_system row for its softid and sys_id; any other branch_no updates only that branch's
        /// sys_system_branch row. Both paths stamp last_date with the current time and last_change
        /// with 1. Only UPDATE statements are issued, so an item with no matching row changes
        /// nothing and no row is created for it.
        /// </summary>
        public bool Update(List<sys_system_branchParam> models)
        {                    
                MySqlParameter[] paras = null;
                StringBuilder sb = new StringBuilder();
                List<CommandInfo> cmdList = new List<CommandInfo>();
                foreach (sys_system_branchParam param in models)
                {
                    sb = new StringBuilder();

                    // '*' is the branchNo that GetList gives to rows that did not come from
                    // sys_system_branch.
                    if (param.branch_no == "*")
                    {
                        sb.Append("update sys_system set ");
                        sb.Append("sys_value=@sys_value,");
                        sb.Append("last_date=@last_date,");
                        sb.Append("last_change=@last_change");
                        sb.Append(" where softid=@softid and  sys_id=@sys_id ");
                        paras = new MySqlParameter[]
                        {
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,2000),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@softid",MySqlDbType.Int32,4)
                        };

                        paras[0].Value = param.sys_value;
                        paras[1].Value = DateTimeEx.GetNowLongDate;
                        paras[2].Value = "1";
                        paras[3].Value = param.sys_id;
                        paras[4].Value = param.softid;

                        cmdList.Add(new CommandInfo
                        {
                            CommandText = sb.ToString(),
                                MyParameters = paras
                        });
                    }
                    else
                    {
                        sb.Append("update sys_system_branch set ");
                        sb.Append("sys_value=@sys_value,");
                        sb.Append("last_date=@last_date,");
                        sb.Append("last_change=@last_change");
                        // The branch filter limits the change to this one branch; other branches'
                        // overrides and the company row stay as they were.
                        sb.Append(" where  softid=@softid and sys_id=@sys_id and branch_no=@branch_no ");
                        paras = new MySqlParameter[]
                        {
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,2000),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                        new MySqlParameter("@softid",MySqlDbType.Int32,4)
                        };

                        paras[0].Value = param.sys_value;
                        paras[1].Value = DateTimeEx.GetNowLongDate;
                        paras[2].Value = 1;
                        paras[3].Value = param.sys_id;
                        paras[4].Value = param.branch_no;
                        paras[5].Value = param.softid;

                        cmdList.Add(new CommandInfo
                        {
                            CommandText = sb.ToString(),
                                MyParameters = paras
                        });
                    }
            }
            
            // All queued statements go to ExecuteSqlTran in a single call. The method reports true
            // only when that call returns a value greater than zero.
            return DBHelperMySQL.ExecuteSqlTran(cmdList) > 0;
        }

        /// <summary>
        /// Sets down_flag to -1 on every cm_trans row of the given softid, sent as a one-command
        /// batch. It returns true when the batch call returns more than zero.
        /// </summary>
        public bool UpdateCmtrans(int softid)
        {
            MySqlParameter[] paras = null;
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
                
                sb.Append("update cm_trans set down_flag=-1 ");
                sb.Append(" where softid=@softid ");
                paras = new MySqlParameter[]
                {                        
                        new MySqlParameter("@softid",MySqlDbType.Int32,4)
                };
               
                paras[0].Value = softid;
               

                cmdList.Add(new CommandInfo
                {
                    CommandText = sb.ToString(),
                    MyParameters = paras
                });               

            return DBHelperMySQL.ExecuteSqlTran(cmdList) > 0;
        }

        /// <summary>
        /// Replaces a setting for one softid and sys_id with four commands in a fixed order. First
        /// it deletes the branch overrides of that id, then inserts one override for
        /// param.branchNo, then deletes the company row, then inserts a fresh company row. Each
        /// delete comes before its insert, so the key ends with the new rows rather than new rows
        /// added beside older ones. Afterwards no other branch has an override for the id, so the
        /// single-value GetModel falls back to the company value for those branches.
        /// </summary>
        public bool Add(sys_systemParam param)
        {
            bool result;
            string strWhere = string.Empty;
            MySqlParameter[] paras = null;
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // The filter has no branch_no, so overrides of this id are removed in every branch,
            // not only in param.branchNo.
            sb.Append("delete  from  sys_system_branch where softid=@softid and sys_id=@sys_id");

            paras = new MySqlParameter[]
                {
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };

            paras[0].Value = param.softid;
            paras[1].Value = param.sys_id;
            cmdList.Add(new CommandInfo
            {
                CommandText = sb.ToString(),
                MyParameters = paras
            });

            sb = new StringBuilder();
            sb.Append("insert into sys_system_branch(");
            // The branch row is written for param.branchNo and holds the same sys_value as the
            // company row inserted below.
            sb.Append("softid,branch_no,sys_id,sys_value,last_date,last_change)");
            sb.Append(" values (");
            sb.Append("@softid,@branch_no,@sys_id,@sys_value,@last_date,@last_change)");

            paras = new MySqlParameter[]
                {
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,1000),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };

            paras[0].Value = param.softid;
            paras[1].Value = param.branchNo;
            paras[2].Value = param.sys_id;
            paras[3].Value = param.sys_value;
            paras[4].Value = DateTimeEx.GetNowLongDate;
            paras[5].Value = 1;
            cmdList.Add(new CommandInfo
            {
                CommandText = sb.ToString(),
                MyParameters = paras
            });

            sb = new StringBuilder();
            // Deleting and reinserting, instead of updating, creates the company row when none
            // existed. All of its columns, including sys_name, sys_default and is_disp, are then
            // taken from param.
            sb.Append("delete  from  sys_system where softid=@softid and sys_id=@sys_id");

            paras = new MySqlParameter[]
                {
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };
            paras[0].Value = param.softid;
            paras[1].Value = param.sys_id;
            cmdList.Add(new CommandInfo
            {
                CommandText = sb.ToString(),
                MyParameters = paras
            });

            sb = new StringBuilder();
            sb.Append("insert into sys_system(");
            sb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
            sb.Append(" values (");
            sb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");

            paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
                        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
                        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };
            paras[0].Value = param.softid;
            paras[1].Value = param.sys_id;
            paras[2].Value = param.sys_name;
            paras[3].Value = param.sys_value;
            paras[4].Value = param.sys_default;
            paras[5].Value = param.is_disp;
            paras[6].Value = DateTimeEx.GetNowLongDate;
            paras[7].Value = 1;
            cmdList.Add(new CommandInfo
            {
                CommandText = sb.ToString(),
                MyParameters = paras
            });
            // The four commands are submitted together in the order they were added, and the
            // result is true when the batch call returns more than zero.
            if (DBHelperMySQL.ExecuteSqlTran(cmdList) > 0)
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
        /// Upserts only the company row in sys_system. A GetSingle select on softid and sys_id
        /// decides between insert and update, and the one resulting command is then sent as a
        /// batch. Branch overrides are left untouched, so a branch with its own value keeps it. The
        /// existence check runs before the batch and separately from it, so the choice reflects the
        /// table at the moment of the select.
        /// </summary>
        public bool AddJh(sys_systemParam param)
        {
            bool result;
            string strWhere = string.Empty;
            MySqlParameter[] paras = null;
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();

            sb.Append("select  sys_id from  sys_system where softid=@softid and sys_id=@sys_id");
            paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };
            paras[0].Value = param.softid;
            paras[1].Value = param.sys_id;
            var dr = DBHelperMySQL.GetSingle(sb.ToStringEx(), paras);
            // A blank select result means no row matched, which leads to the insert; any non-blank
            // result leads to the update.
            if (string.IsNullOrWhiteSpace(dr.ToStringEx()))
            {
                sb = new StringBuilder();
                sb.Append("insert into sys_system(");
                sb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
                sb.Append(" values (");
                sb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");

                paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
                        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
                        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };
                paras[0].Value = param.softid;
                paras[1].Value = param.sys_id;
                paras[2].Value = param.sys_name;
                paras[3].Value = param.sys_value;
                paras[4].Value = param.sys_default;
                paras[5].Value = param.is_disp;
                paras[6].Value = DateTimeEx.GetNowLongDate;
                paras[7].Value = 1;
                cmdList.Add(new CommandInfo
                {
                    CommandText = sb.ToString(),
                    MyParameters = paras
                });
            }
            else {
                sb = new StringBuilder();
                sb.Append("update sys_system set");
                sb.Append(" sys_name=@sys_name,sys_value=@sys_value,sys_default=@sys_default,is_disp=@is_disp,last_date=@last_date,last_change=@last_change");
                // The update rewrites name, value, default and display flag together, so any field
                // left empty in param overwrites the stored one.
                sb.Append(" where softid=@softid and sys_id=@sys_id");

                paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
                        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
                        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };
                paras[0].Value = param.softid;
                paras[1].Value = param.sys_id;
                paras[2].Value = param.sys_name;
                paras[3].Value = param.sys_value;
                paras[4].Value = param.sys_default;
                paras[5].Value = param.is_disp;
                paras[6].Value = DateTimeEx.GetNowLongDate;
                paras[7].Value = 1;
                cmdList.Add(new CommandInfo
                {
                    CommandText = sb.ToString(),
                    MyParameters = paras
                });
            }
            if (DBHelperMySQL.ExecuteSqlTran(cmdList) > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        #region 本地机器参数表
        /// <summary>
        /// Reads a single sys_value from sys_localsystem by sys_id alone; softid and branch_no play
        /// no part in the query. The scalar from GetSingle is returned as an object, not converted
        /// to a string.
        /// </summary>
        public object LocalGetModel(int? softid, string branch_no, string sysId)
        {
            #region sql
            StringBuilder sb = new StringBuilder();
            sb.Append("  select  sys_value  from sys_localsystem where sys_id=@sys_id");
            #endregion
            MySqlParameter[] paras =
               {
                    new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                    
               };
            paras[0].Value = sysId;
            return DBHelperMySQL.GetSingle(sb.ToStringEx(), paras);
        }

        /// <summary>
        /// Saves machine-local values. For each model, a GetSingle check on sys_id runs at once and
        /// queues an insert for a new id or an update for an existing one. All queued commands are
        /// sent in one batch at the end, and only sys_id and sys_value are written. Each check
        /// reads the table before the batch runs, so two models with the same new sys_id both queue
        /// an insert.
        /// </summary>
        public bool LocalUpdate(List<sys_localsystemParam> models)
        {
            MySqlParameter[] paras = null;
            StringBuilder sb = new StringBuilder();

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (sys_localsystemParam param in models)
            {
                MySqlParameter[] checkParas =
                {
                    new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };
                checkParas[0].Value = param.sys_id;
                // An empty result from the check means the sys_id is absent, so an insert is
                // queued; otherwise an update is queued.
                if (string.IsNullOrEmpty(DBHelperMySQL.GetSingle("select  sys_id from  sys_localsystem where sys_id=@sys_id", checkParas).ToStringEx()))
                {
                    sb = new StringBuilder();
                    sb.Append("insert into sys_localsystem (sys_id,sys_value) values(@sys_id,@sys_value) ");
                    paras = new MySqlParameter[]
                    {
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,2000),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                        
                    };

                    paras[0].Value = param.sys_value;
                    paras[1].Value = param.sys_id;


                    cmdList.Add(new CommandInfo
                    {
                        CommandText = sb.ToString(),
                        MyParameters = paras
                    });
                }
                else
                {
                    sb = new StringBuilder();
                    sb.Append("update sys_localsystem set ");
                    sb.Append("sys_value=@sys_value");
                    sb.Append(" where sys_id=@sys_id ");
                    paras = new MySqlParameter[]
                    {
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,2000),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                        
                    };

                    paras[0].Value = param.sys_value;
                    paras[1].Value = param.sys_id;

                    cmdList.Add(new CommandInfo
                    {
                        CommandText = sb.ToString(),
                        MyParameters = paras
                    });
                }
            }
            return DBHelperMySQL.ExecuteSqlTran(cmdList) > 0;
        }

        /// <summary>
        /// Returns every column of every sys_localsystem row as a raw DataTable. softid and
        /// branch_no play no part in the query.
        /// </summary>
        public DataTable LocalGetModels(int? softid, string branch_no)
        {
            #region sql
            StringBuilder sb = new StringBuilder();
            sb.Append("  select  * from sys_localsystem");
            #endregion
            return DBHelperMySQL.QueryTable(sb.ToStringEx());
        }
        #endregion
        /// <summary>
        /// システム設定値を取得
        /// </summary>
        /// <param name="systemid"></param>
        /// <returns></returns>
        public string GetValue(int softid, string systemid)
        {
            // Reads only the company row in sys_system for this exact softid and sys_id. Branch
            // overrides and sys_localsystem are not consulted, so a branch-specific value is not
            // reflected here. TryStr turns the scalar into the returned string.
            string ret = string.Empty;
            try
            {
                string sql = @"select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                MySqlParameter[] param = new MySqlParameter[] 
                                        {
                                            new MySqlParameter("@softid",MySqlDbType.Int32),
                                            new MySqlParameter("@sysid",MySqlDbType.VarChar,20)
                                        };
                param[0].Value = softid;
                param[1].Value = systemid;

                ret = DBHelperMySQL.GetSingle(sql, param).TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// 获取要升级内容
        /// </summary>
        /// <param name="sys_id"></param>
        /// <param name="upgrades"></param>
        /// <returns></returns>
        public bool GetUpgrade(int softid, string sys_id, out List<UpgradeParam> upgrades)
        {
            bool result = false;            
            upgrades = null;
            return result;
        }

        /// <summary>
        /// 保存版本信息
        /// </summary>
        public bool Update(int softid,string sys_id, string item_ver)
        {
            try
            {
                // Sets item_ver on the sys_system row matching softid and sys_id, and touches no
                // other column. This single update is still sent through the batch helper, and
                // true means that call returned more than zero.
                MySqlParameter[] paras = new MySqlParameter[]
                {
                    new MySqlParameter("@item_ver",MySqlDbType.VarChar),
                    new MySqlParameter("@softid",MySqlDbType.Int32,4),
                    new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };
                paras[0].Value = item_ver;
                paras[1].Value = softid;
                paras[2].Value = sys_id;
                List<CommandInfo> cmdList = new List<CommandInfo>();
                cmdList.Add(new CommandInfo
                {
                    CommandText = "update sys_system set item_ver=@item_ver where softid=@softid and sys_id=@sys_id ",
                    MyParameters = paras
                });
                int result= DBHelperMySQL.ExecuteSqlTran(cmdList);
                return result>0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        /// <summary>
        /// Upserts the company row the same way as AddJh, except that sys_default and is_disp are
        /// written as '0' on both the insert and the update path instead of being taken from param.
        /// </summary>
        public bool AddOrUpdate(sys_systemParam param)
        {           
            string strWhere = string.Empty;
            MySqlParameter[] paras = null;
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();

            sb.Append("select  sys_id from  sys_system where softid=@softid and sys_id=@sys_id");
            paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)
                };
            paras[0].Value = param.softid;
            paras[1].Value = param.sys_id;
            var dr = DBHelperMySQL.GetSingle(sb.ToStringEx(), paras);
            if (string.IsNullOrWhiteSpace(dr.ToStringEx()))
            {
                sb = new StringBuilder();
                sb.Append("insert into sys_system(");
                sb.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
                sb.Append(" values (");
                sb.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");

                paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
                        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
                        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };
                paras[0].Value = param.softid;
                paras[1].Value = param.sys_id;
                paras[2].Value = param.sys_name;
                paras[3].Value = param.sys_value;
                paras[4].Value = "0";
                paras[5].Value = "0";
                paras[6].Value = DateTimeEx.GetNowLongDate;
                paras[7].Value = 1;
                cmdList.Add(new CommandInfo
                {
                    CommandText = sb.ToString(),
                    MyParameters = paras
                });
            }
            else
            {
                sb = new StringBuilder();
                sb.Append("update sys_system set");
                sb.Append(" sys_name=@sys_name,sys_value=@sys_value,sys_default=@sys_default,is_disp=@is_disp,last_date=@last_date,last_change=@last_change");
                sb.Append(" where softid=@softid and sys_id=@sys_id");

                paras = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32,4),
                        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
                        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
                        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
                        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
                        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
                        new MySqlParameter("@last_date",MySqlDbType.DateTime),
                        new MySqlParameter("@last_change",MySqlDbType.Int32,4)
                };
                paras[0].Value = param.softid;
                paras[1].Value = param.sys_id;
                paras[2].Value = param.sys_name;
                paras[3].Value = param.sys_value;
                paras[4].Value = "0";
                paras[5].Value = "0";
                paras[6].Value = DateTimeEx.GetNowLongDate;
                paras[7].Value = 1;
                cmdList.Add(new CommandInfo
                {
                    CommandText = sb.ToString(),
                    MyParameters = paras
                });
            }            
            // This method submits its batch through ExeSqlTran, not ExecuteSqlTran, and reports
            // success when that call returns more than zero.
            return DBHelperMySQL.ExeSqlTran(cmdList) > 0;
        }
    }
}
