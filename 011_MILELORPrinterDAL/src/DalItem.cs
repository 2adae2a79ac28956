/*
 * Reads the cls_no column of the bi_item row matched on both softid and item_id from the SQLite
 * database selected by DbOperate.SqlLite, and returns it as a string.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Utility;

namespace MILELOR.Printer.DAL
{
    public class DalItem
    {
        public string GetItemClsNo(int softId, int itemId)
        {
            string clsNo = string.Empty;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.SqlLite))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  cls_no from bi_item where softid=@softid and item_id=@item_id");
                // Both keys are bound as 32-bit integer parameters instead of being written into
                // the SQL text.
                SQLiteParameter[] parameters = { 
                        new SQLiteParameter("@softid", DbType.Int32,4),
                          new SQLiteParameter("@item_id", DbType.Int32,4)};
                parameters[0].Value = softId;
                parameters[1].Value = itemId;

                // GetSingle yields one scalar value, which ToStringEx turns into the returned
                // string.
                clsNo = UtilityHandler.ToStringEx(db.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
            }
            return clsNo;
        }
    }
}
