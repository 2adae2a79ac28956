/*
 * Builds a stored-procedure command for pr_itemnothing from store, branch, item and quantity and
 * returns it without running it, so the caller decides when and in which batch it executes.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class SellClearManager : ISellClearManager
    {
        /// <summary>
        /// 存储过程PR_itemnothing
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branch_jg">机构码</param>
        /// <param name="item_id">菜品id</param>
        /// <param name="sub_qty">数量</param>
        /// <returns>CommandInfo</returns>
        public CommandInfo ItemNothing(int softid, string branch_jg, int? item_id, decimal sub_qty)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@item_id", SqlDbType.Int),
                    new SqlParameter("@sub_qty", SqlDbType.Decimal)
                                    };
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            // A null item_id is sent as DBNull.Value so the procedure gets a database NULL.
            parameters[2].Value = item_id.HasValue ? (object)item_id.Value : DBNull.Value;
            parameters[3].Value = sub_qty;

            // CommandType.StoredProcedure makes the text a procedure name rather than a SQL
            // statement.
            return new CommandInfo("pr_itemnothing", parameters, CommandType.StoredProcedure);
        }
    }
}
