/*
 * Looks up a discount code against the promotion barcode tables for a branch and today's date, and
 * inserts batches of discount barcodes. GetZKMInfo returns a zkmModel built from the first
 * matching row, or null when the code is blank or nothing matches. insertzkm writes a whole list
 * inside one transaction.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Utility;
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.DAL
{
    public class Dalzkm
    {
        public zkmModel GetZKMInfo(int softid, string branchNO, string zkm)
        {
            zkmModel zkmInfo = null;
            StringBuilder sql = new StringBuilder();
            SQLiteParameter[] cmdParms = null;
            try
            {
                // A code that converts to an empty string returns null at once without touching
                // the database.
                if (zkm.ToStringEx(true) == "")
                {
                    return zkmInfo;
                }
                // The barcode table b drives the query. A promotion row a must match it on all
                // five keys, have display_flag '1' and a period covering today, and b's use_flag
                // must be '0'.
                sql.Append(" select a.sheet_no,a.sheet_sort,a.prc_zk,a.prc_zkrate ,a.is_auto,a.is_upzk,a.zkm_no,b.zk_barcode,a.item_id,a.clsbrand_no ");
                sql.Append(" from  pos_specresult_zkm_barcode b ");
                sql.Append(" LEFT OUTER JOIN pos_specresult_zkm a ");
                sql.Append(" on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort and a.zkm_no=b.zkm_no and a.branch_no=b.branch_no ");
                sql.Append(" and a.display_flag='1' and b.use_flag='0' ");
                sql.Append(" and a.start_date<=@start_date ");
                sql.Append(" and a.end_date>=@end_date ");
                // Because the WHERE clause tests a.softid, barcode rows with no matching promotion
                // leave a's columns NULL and are dropped. Only fully matched pairs come back.
                sql.Append(" where a.softid=@softid and b.zk_barcode=@zk_barcode ");
                // A barcode stored with branch '*' matches any branch passed in.
                sql.Append(" and (b.branch_no='*' or b.branch_no=@branch_no ) ");
                cmdParms = new SQLiteParameter[]{
                            new SQLiteParameter("@softid",DbType.Int32),
                            new SQLiteParameter("@branch_no",DbType.String),
                            new SQLiteParameter("@start_date", DbType.String),
                            new SQLiteParameter("@end_date", DbType.String),
                            new SQLiteParameter("@zk_barcode", DbType.String)
                };
                cmdParms[0].Value = softid;
                cmdParms[1].Value = branchNO;
                // The start and end bounds share today's date at midnight, so the promotion period
                // must contain that instant.
                cmdParms[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                cmdParms[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                cmdParms[4].Value = zkm;
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    var ds = db.ExecuteDataTable(sql.ToString(), cmdParms);
                    if (ds?.Rows?.Count > 0)
                    {
                        // With several matches only the first row is used, and without an ORDER BY
                        // which row comes first is up to SQLite.
                        zkmInfo = new zkmModel();
                        zkmInfo.sheet_no = ds.Rows[0]["sheet_no"].ToStringEx();
                        zkmInfo.sheet_sort = ds.Rows[0]["sheet_sort"].ToIntEx();
                        zkmInfo.prc_zk = ds.Rows[0]["prc_zk"].ToStringEx();
                        zkmInfo.prc_zkrate = ds.Rows[0]["prc_zkrate"].ToDecimal();
                        zkmInfo.is_auto = ds.Rows[0]["is_auto"].ToStringEx();
                        zkmInfo.is_upzk = ds.Rows[0]["is_upzk"].ToStringEx();
                        zkmInfo.zkm_no = ds.Rows[0]["zkm_no"].ToStringEx();
                        zkmInfo.zk_barcode = ds.Rows[0]["zk_barcode"].ToStringEx();
                        zkmInfo.item_id = ds.Rows[0]["item_id"].ToIntEx();
                        zkmInfo.clsbrand_no = ds.Rows[0]["clsbrand_no"].ToStringEx();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not handled here; they reach the caller.
                throw ex;
            }
            return zkmInfo;
        }
        public bool insertzkm(List<pos_zkbarcode> param)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] cmdParms = null;
            try
            {
                strSql.Append("insert into pos_zkbarcode");
                strSql.Append("(softid,sheet_no,sheet_sort,zk_barcode");             
                strSql.Append(")values(@softid,@sheet_no,@sheet_sort,@zk_barcode)");
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Edit))
                {
                    // All inserts share one transaction: either every item is written and
                    // committed, or the first failure rolls back the whole batch and the exception
                    // is rethrown. An empty list commits nothing and returns true.
                    db.BeginTransaction();
                    try
                    {
                        foreach (var item in param)
                        {
                            // Parameters are rebuilt for each item, with sizes 28 and 30 for sheet
                            // and barcode, then bound to the same insert text.
                            cmdParms = new SQLiteParameter[] {
                                new SQLiteParameter("@softid",DbType.Int32),
                                new SQLiteParameter("@sheet_no",DbType.String,28),
                                new SQLiteParameter("@sheet_sort",DbType.Int32),
                                new SQLiteParameter("@zk_barcode",DbType.String,30),
                            };
                            cmdParms[0].Value = item.softid;
                            cmdParms[1].Value = item.sheet_no;
                            cmdParms[2].Value = item.sheet_sort;
                            cmdParms[3].Value = item.zk_barcode;
                            db.ExecuteNonQuery(strSql.ToString(), cmdParms);
                        }
                        db.CommitTransaction();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        db.RollbackTransaction();
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
