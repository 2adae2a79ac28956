/*
 * Keeps a pos_print table of softid and sheet-number pairs in the default SQLite database. It
 * offers a lookup, an insert that does nothing when the pair is already there, a delete and a
 * fetch. Every method opens its own DbHelperSQLite for DbOperate.Default and disposes it on
 * return, so calls share no connection or transaction. Add calls Exists before inserting, so one
 * insert creates two separate helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Utility;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
namespace MILELOR.Cloud.POS.DAL
{
    public class DalPosPrint
    {
        /// <summary>
        /// Counts the rows that match both keys. count(1) yields one row, so the result is true
        /// exactly when that count is above zero; a null or empty table also gives false.
        /// </summary>
        public bool Exists(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Default))
            {
                strSql.Append("select count(1) from pos_print");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),new SQLiteParameter("@sheet_no", DbType.String,30)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                DataTable dt = dbHelper.ExecuteDataTable(strSql.ToString(), parameters);
                return dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
            }
        }
        public bool Add(int softid,string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns true without inserting when the pair is already recorded. Repeated calls for
            // the same receipt therefore leave one row and still report success.
            if (Exists(softid,sheetNo))
            {
                return true;
            }
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Default))
            {
                dbHelper.OpenConnection();
                strSql.Append("insert into pos_print(");
                strSql.Append("softid,sheet_no)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no)");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),new SQLiteParameter("@sheet_no", DbType.String,30)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                // True when the affected-row count from ExecuteNonQuery, converted with ToIntEx,
                // shows at least one inserted row.
                return dbHelper.ExecuteNonQuery(strSql.ToString(), parameters).ToIntEx() > 0 ? true : false;
            }
        }
        public bool Delete(int softid, string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Default))
            {
                strSql.Append("delete from pos_print ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),new SQLiteParameter("@sheet_no", DbType.String,30)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheet_no;

                // True only if at least one row was removed; deleting a pair that was never stored
                // returns false instead of throwing.
                return dbHelper.ExecuteNonQuery(strSql.ToString(), parameters).ToIntEx() > 0 ? true : false;
            }
        }
        public List<string> GetModel(int softid, string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> model=new List<string>();
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Default))
            {
                strSql.Append("select softid,sheet_no from pos_print ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),new SQLiteParameter("@sheet_no", DbType.String,30)			};
                parameters[0].Value = softid;
                parameters[1].Value = sheet_no;
                DataTable dt= dbHelper.ExecuteDataTable(strSql.ToString(), parameters);
                // With no match the empty list is returned, never null. Each matching row adds its
                // sheet_no text, so a caller can test Count to see whether the receipt is
                // recorded.
                if (dt != null&&dt.Rows.Count>0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        model.Add(item["sheet_no"].ToStringEx(false));
                    }
                }
                return model;
            }
        }
    }
}
