/*
 * Writes and reads the pos_log operation log for one softid. Insert builds a single INSERT ...
 * SELECT whose flow_id comes from a subquery, fills in defaults for the model's fields, and runs
 * that one command through ExecuteSqlTran. GetAllLog reads both pos_log and pos_log_bak and
 * returns them as one table.
 */
namespace MILELOR.Food.DAL.System
{
    using MILELOR.DBUtility;
    using MILELOR.Food.DAL.Interface;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using MySql.Data.MySqlClient;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Text;

    public class DalOperateLog : OperateLogCommon, IOperateLog
    {
        /// <summary>
        /// 获取最大流水号
        /// </summary>
        public int GetMaxFlow(int softid)
        {
            // The next flow number for the tenant is the current max plus one, or 1 when no rows
            // exist; for example, a max of 41 gives 42.
            string strSql = "select ifnull(max(flow_id),0)+1 from pos_log where softid=" + softid;
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql));
        }
        /// <summary>
        /// 插入操作日志
        /// </summary>
        /// <param name="model"></param>
        public void Insert(pos_log model)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> list = new List<CommandInfo>();
            // The next flow_id is computed inside the INSERT itself, as a subquery over pos_log
            // for the same softid, and is not taken from a bound parameter.
            string getDupNoSql = "(select ifnull(max(flow_id),0)+1 from pos_log where softid=" + model.softid + ")";
            strSql = new StringBuilder();
            strSql.Append("insert into pos_log(");
            strSql.Append("softid,up_id,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
            strSql.Append(" select ");
            strSql.Append("@softid,@up_id," + getDupNoSql + ",@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt");

            parameters = new MySqlParameter[]
							{
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@up_id",MySqlDbType.Int32,4),
					new MySqlParameter("@flow_id",MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date",MySqlDbType.DateTime),
					new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
					new MySqlParameter("@other_flag",MySqlDbType.VarChar,1),
					new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
					new MySqlParameter("@power_id",MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_type",MySqlDbType.VarChar,2),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4),
					new MySqlParameter("@oper_txt",MySqlDbType.VarChar,80)};

            parameters[0].Value = model.softid;
            // up_id is written as 1 for every log row, whatever the model holds.
            parameters[1].Value = 1;
            parameters[2].Value = GetMaxFlow(Utils.ToIntEx(model.softid));
            // oper_date is sent as text with millisecond precision, so the model's value must be
            // one Convert.ToDateTime can convert.
            parameters[3].Value = Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss.fff");
            // jh_no falls back to "99" when it is null, empty or whitespace. other_flag falls back
            // to "0" only when it is exactly empty, so a null other_flag is passed through.
            parameters[4].Value = string.IsNullOrWhiteSpace(model.jh_no) ? "99" : model.jh_no;
            parameters[5].Value = model.other_flag == string.Empty ? "0" : model.other_flag;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.power_id;
            parameters[8].Value = model.oper_type;
            parameters[9].Value = model.sheet_no;
            parameters[10].Value = model.item_id;
            if (string.IsNullOrWhiteSpace(model.oper_txt))
            {
                parameters[11].Value = "";
            }
            else
            {
                // For example, a 150-character text keeps its first 140 characters. The model
                // itself is changed, so the caller sees the shortened text. Single quotes are then
                // stripped from it.
                if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                {//如果字符长度大于或等于140case就截取相应长度的字符
                    model.oper_txt = model.oper_txt.Substring(0, 140);
                }
                parameters[11].Value = model.oper_txt.Replace("'", "");
            }
            cmdInfo = new CommandInfo(parameters, Utils.ToStringEx(strSql));
            list.Add(cmdInfo);
            DBHelperMySQL.ExecuteSqlTran(list);
        }
        /// <summary>
        /// 获取所有log
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public DataTable GetAllLog(int softid)
        {
            DataTable dtLog = DBHelperMySQL.QueryTable("select * from pos_log where softid=" + softid);
            DataTable dtLogBak = DBHelperMySQL.QueryTable("select * from pos_log_bak where softid=" + softid);
            // When the backup table has rows, the current rows are merged into it and the combined
            // table is returned; AddWithKey adds any columns missing from its schema. Otherwise
            // only pos_log's rows come back.
            if (dtLogBak != null && dtLogBak.Rows.Count > 0)
            {
                dtLogBak.Merge(dtLog, false, MissingSchemaAction.AddWithKey);
                return dtLogBak;
            }
            else
            {
                return dtLog;
            }
        }
    }
}
