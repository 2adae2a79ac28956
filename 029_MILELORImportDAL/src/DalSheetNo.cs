/*
 * Reads and writes flow_id values in pos_t_sheetno, where a row is identified by softid,
 * branch_no, jh_no and oper_date. GetFlowId returns the stored flow_id for a key. Add stores one
 * by first trying Update and inserting only when no row changed, which makes Add an
 * insert-or-update. All three methods open their DbHelperSQLite with DbOperate.Insert and dispose
 * it before returning.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.DBUtility;

namespace MILELOR.Import.DAL
{
    public class DalSheetNo
    {
        /// <summary>
        /// Returns the raw scalar from GetSingle without converting it, so the caller must cast or
        /// convert it. The four values must match a stored row on every key column.
        /// </summary>
        public object GetFlowId(int? softid, string branch_no, string jh_no, string oper_date)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Insert))
            {
                strSql.Append("select flow_id from pos_t_sheetno ");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                SQLiteParameter[] parameters ={					
					             new SQLiteParameter("@softid", DbType.Int32),
					             new SQLiteParameter("@branch_no",DbType.String,15),
					             new SQLiteParameter("@jh_no",DbType.String,4),					
                                 new SQLiteParameter("@oper_date",DbType.String,10)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = oper_date;
                return dbhelper.GetSingle(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            // Update returns true when at least one row matched the key; the existing row is then
            // overwritten and no insert runs. The update and the insert use separate helpers and
            // do not share a transaction.
            if (Update(model)) return true;
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Insert))
            {
                strSql.Append("insert into pos_t_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,flow_id,memo)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@flow_id,@memo)");
                SQLiteParameter[] parameters ={
					            new SQLiteParameter("@softid", DbType.Int32),
					            new SQLiteParameter("@branch_no", DbType.String,15),
					            new SQLiteParameter("@jh_no",DbType.String,4),
					            new SQLiteParameter("@oper_date",DbType.String,10),
					            new SQLiteParameter("@flow_id",DbType.Int32,4),
					            new SQLiteParameter("@memo",DbType.String,100)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_no;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = model.oper_date;
                parameters[4].Value = model.flow_id;
                parameters[5].Value = model.memo;

                // Reports success when the insert affected at least one row.
                return dbhelper.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_t_sheetno model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Insert))
            {
                strSql.Append("update pos_t_sheetno set ");
                strSql.Append("flow_id=@flow_id,");
                strSql.Append("memo=@memo");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                SQLiteParameter[] parameters ={
					            new SQLiteParameter("@softid", DbType.Int32,6),
					            new SQLiteParameter("@flow_id", DbType.Int32,4),
					            new SQLiteParameter("@memo", DbType.String,100),
                                new SQLiteParameter("@branch_no",DbType.String,15),
					            new SQLiteParameter("@jh_no",DbType.String,4),
					            new SQLiteParameter("@oper_date",DbType.String,10)};
                // Parameters bind by name, so their array order (softid, flow_id, memo, then the
                // rest of the key) does not have to follow the order of the placeholders in the
                // SQL text.
                parameters[0].Value = model.softid;
                parameters[1].Value = model.flow_id;
                parameters[2].Value = model.memo;
                parameters[3].Value = model.branch_no;
                parameters[4].Value = model.jh_no;
                parameters[5].Value = model.oper_date;
                // Returns false when no row has this key, which is the signal Add uses to fall
                // back to an insert. Only flow_id and memo change; the key columns stay as they
                // are.
                return dbhelper.ExecuteNonQuery(strSql.ToString(), parameters) > 0;
            }
        }
    }
}
