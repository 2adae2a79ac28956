/*
 * Packages a call to the stored procedure pr_itemnothing, without running it, from a company code,
 * branch, item and quantity, returned as a CommandInfo marked CommandType.StoredProcedure for the
 * caller to execute.
 */
using System;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.DBUtility;

using System.Data;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PosSale
{
    public class SellClearManager : ISellClearManager
    {
        /// <summary>
        /// 生成调用存储过程 pr_itemnothing 的命令
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="item_id"></param>
        /// <param name="sub_qty"></param>
        /// <returns></returns>
        public CommandInfo ItemNothing(int softid, string branch_jg, int? item_id, decimal sub_qty)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal)};

            parameters[0].Value = softid;
            // branch_jg is bound to the procedure parameter named @branch_no, declared as VarChar
            // with size 6.
            parameters[1].Value = branch_jg;
            parameters[2].Value = item_id;
            parameters[3].Value = sub_qty;

            return new CommandInfo(parameters, "pr_itemnothing", CommandType.StoredProcedure);
        }
    }
}
