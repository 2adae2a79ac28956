/*
 * Stores, lists, counts and deletes rows of the pos_fetch table, each row carrying a sheet number,
 * an operator and three text fields for master, detail and item data. Every method opens its own
 * helper for one statement and logs failures rather than throwing them. On failure the add and
 * delete calls answer false, the list answers null and the count answers -1. A row saved by
 * AddFetchSheet is found by QueryListFetch through softid with optional sheet and operator
 * filters, and removed by DelPosFetch through softid and sheet_no.
 */
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL.FetchSheet
{
    public class DalFetch
    {

        /// <summary>
        /// 新增取单数据
        /// </summary>
        /// <param name="model"></param>
        public bool AddFetchSheet(pos_fetch model)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" insert into pos_fetch( ");
                strSql.Append(" softid, sheet_no, old_sheet_no, oper_id,oper_date, master_txt, detail_txt, item_txt)");
                strSql.Append(" values (");
                strSql.Append("@softid, @sheet_no, @old_sheet_no,@oper_id, @oper_date, @master_txt, @detail_txt, @item_txt)");
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32,4),
                        new SQLiteParameter("@sheet_no",DbType.String,32),
                        new SQLiteParameter("@old_sheet_no",DbType.String,32),
                        new SQLiteParameter("@oper_id", DbType.String, 10),
                        new SQLiteParameter("@oper_date", DbType.DateTime),
                        new SQLiteParameter("@master_txt", DbType.String),
                        new SQLiteParameter("@detail_txt", DbType.String),
                        new SQLiteParameter("@item_txt", DbType.String),
                 };
                cmdParms[0].Value = model.softid;
                cmdParms[1].Value = model.sheet_no;
                cmdParms[2].Value = model.old_sheet_no;
                cmdParms[3].Value = model.oper_id;
                // oper_date always comes from the local clock at insert time, formatted with
                // milliseconds, not from the model.
                cmdParms[4].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                cmdParms[5].Value = model.master_txt;
                cmdParms[6].Value = model.detail_txt;
                cmdParms[7].Value = model.item_txt;
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    // True only when the insert affected a row; any exception is logged and false
                    // is returned.
                    return db.ExecuteNonQuery(strSql.ToString(), cmdParms) > 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalLog), ex);
                return false;
            }

        }
        /// <summary>
        /// 查询取单列表
        /// </summary>
        public List<pos_fetch> QueryListFetch(pos_fetch model)
        {
            List<pos_fetch> ls = null;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select * from  pos_fetch where softid = @softid ");
                // A blank or whitespace-only sheet_no or oper_id adds no filter, so a model with
                // only softid lists every row of that organisation.
                if (!string.IsNullOrWhiteSpace(model.sheet_no)) strSql.Append(" and sheet_no = @sheet_no ");
                if (!string.IsNullOrWhiteSpace(model.oper_id)) strSql.Append(" and oper_id = @oper_id ");
                // The same three parameters are passed whether or not their filters were appended.
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32,4),
                        new SQLiteParameter("@sheet_no",DbType.String),
                        new SQLiteParameter("@oper_id", DbType.String, 10),
                 };
                cmdParms[0].Value = model.softid;
                cmdParms[1].Value = model.sheet_no;
                cmdParms[2].Value = model.oper_id;
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    // The helper maps the rows to pos_fetch. On any exception ls is still null, so
                    // callers receive a null list rather than an empty one.
                    ls = db.ExecuteReaderList<pos_fetch>(System.Data.CommandType.Text, strSql.ToString(), cmdParms).ToList();
                }
                return ls;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalLog), ex);
                return ls;
            }

        }
        /// <summary>
        /// 获取取单数量 (根据 机构、操作员获取)
        /// </summary>
        public int GetFetChCount(int softid, string oper_id)
        {
            // -1 stays as the result when the query throws, which keeps a failure apart from a
            // genuine count of 0.
            int result = -1;
            try
            {
                //组合条件
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    db.OpenConnection();
                    strSql.Append("select count(1) from pos_fetch");
                    strSql.Append(" where softid=@softid ");
                    // Without an operator, the count covers all rows of the organisation.
                    if (!string.IsNullOrWhiteSpace(oper_id)) strSql.Append(" and oper_id = @oper_id ");
                    SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                         new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",    DbType.String, 10)
                    };
                    cmdParms[0].Value = softid;
                    cmdParms[1].Value = oper_id;
                    result = UtilityHandler.TryInt(db.GetSingle(strSql.ToString(), cmdParms));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex.Message);
            }
            return result;
        }
        public bool DelPosFetch(pos_fetch model)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Deletes by organisation and sheet number. It returns true when at least one row
                // was removed, and false when none matched or the delete failed.
                strSql.Append(" delete from pos_fetch where softid = @softid  and sheet_no = @sheet_no ");
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32,32),
                        new SQLiteParameter("@sheet_no", DbType.String, 32),
                 };
                cmdParms[0].Value = model.softid;
                cmdParms[1].Value = model.sheet_no;
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    return db.ExecuteNonQuery(strSql.ToString(), cmdParms) > 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalLog), ex);
                return false;
            }

        }
    }
}
