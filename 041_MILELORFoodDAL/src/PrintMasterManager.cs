/*
 * Builds, without running it, the SQL that sets print_flag on pos_printmaster rows for a softid
 * and sheet_no. It returns the SQL text and its parameters as a CommandInfo for the caller to
 * execute.
 */
using System;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using System.Text;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 数据操作帮助内
    /// </summary>
    public class PrintMasterManager : IPrintMasterManager
    {
        #region pos_printmaster 表操作

 

        public MILELOR.DBUtility.CommandInfo Update(pos_printmasterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@print_id", MySqlDbType.VarChar,30)};
             parameters[0].Value = model.softid;
             parameters[1].Value = model.print_flag;
             parameters[2].Value = model.sheet_no;
              parameters[3].Value = model.print_id;
            strSql.Append("update pos_printmaster set ");
            strSql.Append("print_flag=@print_flag");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            // When print_id is blank, every print record of the sheet is updated; sheet_no "A1"
            // then changes all of its rows. The @print_id parameter stays in the array either way.
            if (!String.IsNullOrWhiteSpace(model.print_id))
            {
                strSql.Append(" and print_id=@print_id");
            }
            return new MILELOR.DBUtility.CommandInfo(parameters, MILELOR.Utility.Utils.ToStringEx(strSql));
        }

        #endregion
    }
}
