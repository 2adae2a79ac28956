/*
 * Writes one cash register operation record into oper_log from a model. It fills in defaults for
 * the terminal number and the flag and trims the text before the insert. The single insert is
 * queued as a CommandInfo and run through ExecuteSqlTran on the connection picked by the model's
 * softid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 数据访问类:收银流水表
	/// </summary>
    public class OperDetailLog : Interface.IOperDetailLog
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(MILELOR.Food.Model.pos_log model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmd = null;//收银流水表
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql = new StringBuilder();
            strSql.Append("insert into oper_log(");
            strSql.Append("softid,branchno,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
            strSql.Append(" select ");
            // The values are given as INSERT ... SELECT of parameters with no FROM, which inserts
            // exactly one row.
            strSql.Append("@softid,@branchno,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt");
            parameters = new SqlParameter[]{
            new SqlParameter("@softid", SqlDbType.Int),
			new SqlParameter("@branchno", SqlDbType.VarChar,6),
            new SqlParameter("@jh_no", SqlDbType.VarChar,2),
            new SqlParameter("@other_flag", SqlDbType.VarChar,1),
            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
            new SqlParameter("@power_id", SqlDbType.VarChar,4),
            new SqlParameter("@oper_type", SqlDbType.VarChar,2),
            new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
            new SqlParameter("@item_id", SqlDbType.Int),
            new SqlParameter("@oper_txt", SqlDbType.VarChar,140)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.branchno;
            // jh_no falls back to '99' for null or whitespace. other_flag is replaced by '0' only
            // when it is exactly empty, so a null or whitespace other_flag is passed through
            // unchanged.
            parameters[2].Value = string.IsNullOrWhiteSpace(model.jh_no) ? "99" : model.jh_no ;
            parameters[3].Value = model.other_flag == string.Empty ? "0" : model.other_flag;
            parameters[4].Value = model.oper_id;
            parameters[5].Value = model.power_id;
            parameters[6].Value = model.oper_type;
            parameters[7].Value = model.sheet_no;
            parameters[8].Value = model.item_id;
            //流水文本
            if (string.IsNullOrWhiteSpace(model.oper_txt))
            {
                parameters[9].Value = "";
            }

            else
            {
                // Text is cut to 140 characters, the size of @oper_txt.
                if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                {
                    // The cut also changes model.oper_txt on the caller's object.
                    model.oper_txt = model.oper_txt.Substring(0, 140); ;
                }
                // Single quotes are removed after the cut, so the stored text can be shorter than
                // 140: 150 characters with two quotes in the first 140 end up as 138.
                parameters[9].Value = model.oper_txt.Replace("'", "");
            }


            cmd = new CommandInfo(strSql.ToStringEx(), parameters);
            sqllist.Add(cmd);
            // model.softid is nullable and must have a value here, or .Value throws
            // InvalidOperationException.
            var db = new DbHelper(model.softid.Value);
            db.ExecuteSqlTran(sqllist);
        }
    }
}
