/*
 * Writes one operator action record into the oper_log table of a MySQL database. Insert normalizes
 * the model's values into typed parameters and builds an INSERT ... SELECT statement. It sends
 * that statement as a one-command transaction through the static DBHelperMySQL.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.System
{
    public class OperDetailLog : IOperDetailLog
    {
        public void Insert(MILELOR.Food.Model.pos_log model)
        {
            StringBuilder sb = new StringBuilder();
            MySql.Data.MySqlClient.MySqlParameter[] prams = null;
            DBUtility.CommandInfo cmd = null;
            List<DBUtility.CommandInfo> cmds = new List<DBUtility.CommandInfo>();

            sb = new StringBuilder();
            sb.Append("insert into oper_log(");
            sb.Append("softid,branchno,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
            // INSERT ... SELECT with only parameter values and no FROM inserts exactly one row.
            sb.Append(" select ");
            sb.Append("@softid,@branchno,@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt");
            prams = new MySql.Data.MySqlClient.MySqlParameter[]{
                    new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySql.Data.MySqlClient.MySqlParameter("@branchno", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                     new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
                    new MySql.Data.MySqlClient.MySqlParameter("@other_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
                    new MySql.Data.MySqlClient.MySqlParameter("@power_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
                    new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                    new MySql.Data.MySqlClient.MySqlParameter("@item_id", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,140)
                    };
            prams[0].Value = model.softid;
            prams[1].Value = model.branchno;
            // The date is parsed with Convert.ToDateTime and sent as text with milliseconds, such
            // as 14:05:09.123.
            prams[2].Value = Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss.fff");
            // A null, empty or blank terminal number is stored as "99".
            prams[3].Value = (string.IsNullOrWhiteSpace(model.jh_no) ? "99" : model.jh_no);
            // Only an other_flag that is exactly empty becomes "0"; null or blank text is passed
            // as it is.
            prams[4].Value = (model.other_flag == string.Empty ? "0" : model.other_flag);
            prams[5].Value = model.oper_id;
            prams[6].Value = model.power_id;
            prams[7].Value = model.oper_type;
            prams[8].Value = model.sheet_no;
            prams[9].Value = model.item_id;
            // Blank text is stored as an empty string rather than null.
            if (string.IsNullOrWhiteSpace(model.oper_txt))
            {
                prams[10].Value = "";
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                {
                    // The cut writes back into the caller's model, so model.oper_txt is changed
                    // after the call.
                    model.oper_txt = model.oper_txt.Substring(0, 140);//限制长度，140
                }
                // Quotes are stripped after the cut, so the stored text can be shorter than 140: a
                // 150-character note with two quotes becomes 140 and then 138 characters.
                prams[10].Value = model.oper_txt.Replace("'", "");
            }

            cmd = new DBUtility.CommandInfo(prams, Utils.ToStringEx(sb));

            cmds.Add(cmd);

            // The list holds only this command, so the transaction wraps just this insert.
            DBUtility.DBHelperMySQL.ExecuteSqlTran(cmds);
        }
    }
}
