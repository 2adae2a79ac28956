/*
 * Reads and writes system settings in sys_system, the registration fields of a branch in
 * bi_branch, the receipt counter in pos_sheetno and terminal codes in sys_jh. Add(sys_systemParam)
 * first queries whether the setting exists and then queues either an INSERT or an UPDATE for
 * ExeSqlTran; the other writers run one ExecuteSql and return whether it reported a count above
 * zero. GetBranch and GetPosSortMax catch errors, while the remaining methods let database
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Data;

namespace MILELOR.Food.Transfer.DAL
{
    public class DalSystem
    {
        /// <summary>
        /// 系统配置修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool Add(sys_systemParam param)
        {
            // Performs an insert-or-update of one setting, keyed on softid and sys_id; the
            // existence check and the write are separate database calls.
            bool result;
            MySqlParameter[] parameters = null;
            string res = string.Empty;
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> comfs = new List<CommandInfo>();
            strSql.Append("select  sys_id from  sys_system where softid=@softid and sys_id=@sys_id");
            parameters = new MySqlParameter[]{
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@sys_id",MySqlDbType.VarChar)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sys_id;
            object obj = DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters);
            res = Utils.ToStringEx(obj);
            // The insert branch runs when the lookup gives nothing that ToStringEx turns into a
            // non-blank string. Otherwise the update rewrites every column except the two key
            // columns.
            if (string.IsNullOrWhiteSpace(res))
            {
                strSql = new StringBuilder();
                strSql.Append("insert into sys_system(");
                strSql.Append("softid,sys_id,sys_name,sys_value,sys_default,is_disp,last_date,last_change)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sys_id,@sys_name,@sys_value,@sys_default,@is_disp,@last_date,@last_change)");

                parameters = new MySqlParameter[]{
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
					        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
					        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
					        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
					        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
					        new MySqlParameter("@last_date",MySqlDbType.DateTime),
					        new MySqlParameter("@last_change",MySqlDbType.Int32,4)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = param.sys_default;
                parameters[5].Value = param.is_disp;
                // Both branches stamp last_date with DateTimeEx.GetNowLongDate and set last_change
                // to 1, whatever the caller's model holds.
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;

                // The single command is put into a list so that ExeSqlTran can run it inside a
                // transaction.
                comfs.Add(new CommandInfo() { CommandText = Utils.ToStringEx(strSql), MyParameters = parameters });

            }
            else
            {
                strSql = new StringBuilder();
                strSql.Append("update sys_system set");
                strSql.Append(" sys_name=@sys_name,sys_value=@sys_value,sys_default=@sys_default,is_disp=@is_disp,last_date=@last_date,last_change=@last_change");
                strSql.Append(" where softid=@softid and sys_id=@sys_id");
                parameters = new MySqlParameter[]{
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20),
					        new MySqlParameter("@sys_name",MySqlDbType.VarChar,100),
					        new MySqlParameter("@sys_value",MySqlDbType.VarChar,254),
					        new MySqlParameter("@sys_default",MySqlDbType.VarChar,254),
					        new MySqlParameter("@is_disp",MySqlDbType.VarChar,1),
					        new MySqlParameter("@last_date",MySqlDbType.DateTime),
					        new MySqlParameter("@last_change",MySqlDbType.Int32,4)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sys_id;
                parameters[2].Value = param.sys_name;
                parameters[3].Value = param.sys_value;
                parameters[4].Value = param.sys_default;
                parameters[5].Value = param.is_disp;
                parameters[6].Value = DateTimeEx.GetNowLongDate;
                parameters[7].Value = 1;
                comfs.Add(new CommandInfo() { CommandText = Utils.ToStringEx(strSql), MyParameters = parameters });

            }
            // The result is true only when ExeSqlTran returns a value above zero.
            int reflag = DBHelperMySQL.ExeSqlTran(comfs);
            if (reflag > 0)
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
        /// 获取配置
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public object GetModel(int softid, string branchNo, string sysId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select  sys_value from sys_system where softid=@softid and  sys_id=@sys_id  ");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32),
					        new MySqlParameter("@sys_id",MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sysId;
            // The scalar from GetSingle is returned unconverted, so the caller handles the case
            // where no setting row exists.
            return DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters);
        }
        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bi_branchParam GetBranch(int softid, string branch_no)
        {
            // sysModel stays null when the branch is not found, or when the query fails and the
            // error is logged.
            bi_branchParam sysModel = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select use_flag,use_guid  from bi_branch");
                strSql.Append(" where softid=@softid and branch_no=@branch_no");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    sysModel = new bi_branchParam();
                    // Only the first row is read, and only use_flag and use_guid are filled in.
                    sysModel.use_flag = Utils.ToStringEx(dt.Rows[0]["use_flag"]);
                    sysModel.use_guid = Utils.ToStringEx(dt.Rows[0]["use_guid"]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSystem), ex);
            }

            return sysModel;
        }
        /// <summary>
        /// 更新注册信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(sys_operParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_branch set ");
            strSql.Append("use_flag=@use_flag,");
            strSql.Append("use_guid=@use_guid");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
					        new MySqlParameter("@use_flag",MySqlDbType.VarChar,1),
					        new MySqlParameter("@use_guid",MySqlDbType.VarChar,50)};
            parameters[0].Value = model.softid;
            parameters[1].Value =model.branch_no;
            parameters[2].Value = model.use_flag;
            parameters[3].Value =model.use_guid;

            // The result is true only when ExecuteSql reports a count above zero; a softid and
            // branch_no that match no row give false.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the stored max_flow for one company, date, branch and terminal and converts it
        /// with Utils.TryInt. Any exception, including a failed connection, gives 0.
        /// </summary>
        public int GetPosSortMax(int softid,string operDate,string branchNo,string jh)
        {
            int max = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // oper_date is compared as text, so callers must pass it in the same text form
                // that pos_sheetno stores.
                strSql.Append("  select max_flow from pos_sheetno where softid=@softid and oper_date=@oper_date  ");
                strSql.Append("  and branch_no=@branch_no and jh_no=@jh_no ");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32),
					        new MySqlParameter("@oper_date",MySqlDbType.VarChar,20),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
					        new MySqlParameter("@jh_no",MySqlDbType.VarChar,4)};
                parameters[0].Value = softid;
                parameters[1].Value = operDate;
                parameters[2].Value = branchNo;
                parameters[3].Value = jh;
                object obj= DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql),parameters);
                max = Utils.TryInt(obj);
            }
            catch(Exception)
            {
                max = 0;
            }
            return max;
        }
        /// <summary>
        /// Inserts one counter row with the caller's max_flow. It does not look for an existing row
        /// with the same key, and database errors reach the caller.
        /// </summary>
        public  bool Add(pos_sheetnoParam model)
        {
           
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_sheetno(");
            strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
					        new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
					        new MySqlParameter("@oper_date",MySqlDbType.VarChar,10),
					        new MySqlParameter("@max_flow",MySqlDbType.Int32,4)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_no;
            parameters[3].Value = model.oper_date;
            parameters[4].Value = model.max_flow;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region 获取收银机编码
        /// <summary>
        /// 获取收银机编码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetJhNo(sys_jhParam model)
        {
            // Finds the terminal code registered for a company, branch and terminal identifier.
            // The scalar goes through Utils.ToStringEx, and errors are not caught.
            StringBuilder strSql = new StringBuilder();
            string result = string.Empty;
            strSql.Append("select jh_no");
            strSql.Append(" from sys_jh");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_terminal=@jh_terminal");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@softid",MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
					        new MySqlParameter("@jh_terminal",MySqlDbType.VarChar,60)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_terminal;
            result = Utils.ToStringEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
            return result;
        }
        #endregion
    }
}
