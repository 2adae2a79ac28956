/*
 * Builds, without running it, a parameterized update that sets print_flag on pos_printmaster rows
 * for one account set and sheet number, and returns it as a CommandInfo for the caller to run. The
 * class has no fields of its own. Dispose forces a garbage collection and waits for pending
 * finalizers.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class PrintMasterManager : IPrintMasterManager
    {


        #region IDispose
        /// <summary>
        /// 释放当前对象占用的所有资源
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion
        #region 基类接口
        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="model">基础数据对象</param>
        /// <returns>sql语句</returns>
        public CommandInfo Update(pos_printmasterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters ={					
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
									  new SqlParameter("@print_id", SqlDbType.VarChar,30)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.print_flag;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = model.print_id;

            strSql.Append("update pos_printmaster set ");
            strSql.Append("print_flag=@print_flag");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            // When print_id is blank, the update covers every row for the sheet in that account
            // set. @print_id is still included in the parameters.
            if (!String.IsNullOrWhiteSpace(model.print_id))
            {
                strSql.Append(" and print_id=@print_id");
            }
            return new CommandInfo(strSql.ToStringEx(), parameters);
        }
        #endregion
    }
}
