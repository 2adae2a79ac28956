/*
 * Manages stock-count sheets kept in pr_master and pr_detail, with pr_master_bak and pr_detail_bak
 * holding sheets moved out of the live tables. CreatePrSheet issues the next sheet number by
 * scanning both master tables. Add writes a master row and its numbered detail lines under that
 * number in one transaction. GetSheet and GetData read from the live tables, the backups or both.
 * CheckSheet renames sheets from old to new numbers, and CTB then moves sheets into the backups by
 * their new numbers, so the renaming must come first. Each method opens its own DbHelperSQLite on
 * DbOperate.DM, and errors are rethrown to callers, with CheckSheet and CTB logging them first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Text;

using MILELOR.Tools.Model;
using MILELOR.Utility;
using System.Linq;
using MILELOR.DBUtility;

namespace MILELOR.Tools.DAL
{
   public class DalPr
    {
       /// <summary>
       /// 取单号
       /// </summary>
       /// <param name="param"></param>
       /// <returns></returns>
       public List<string> GetSheet(pr_param param)
        {
            // Returns an empty list, never null, when nothing matches.
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            // sb1 collects filters that both halves of the union share. Each filter is added only
            // when set, so a softid of 0 or less, or a blank text field, leaves that column
            // unfiltered.
            if (param.softid > 0)
            {
                sb1.Append(string.Format(" and softid={0} ", param.softid));
            }
            if (!string.IsNullOrEmpty(param.branch_no) && param.branch_no.Trim() != "")
            {
                sb1.Append(" and branch_no='" + SqlStr(param.branch_no) + "' ");
            }
            if (!string.IsNullOrEmpty(param.sheet_no) && param.sheet_no.Trim() != "")
            {
                sb1.Append(" and sheet_no='" + SqlStr(param.sheet_no) + "' ");
            }
            if (!string.IsNullOrEmpty(param.oper_id) && param.oper_id.Trim() != "")
            {
                sb1.Append(" and oper_id='" + SqlStr(param.oper_id) + "' ");
            }
            // The bounds are inclusive, and the date text goes into the SQL as given, without
            // being parsed.
            if (!string.IsNullOrEmpty(param.startDate) && param.startDate.Trim() != "")
            {
                sb1.Append(" and oper_date>='" + SqlStr(param.startDate) + "' ");
            }
            if (!string.IsNullOrEmpty(param.endDate) && param.endDate.Trim() != "")
            {
                sb1.Append(" and oper_date<='" + SqlStr(param.endDate) + "' ");
            }
            try
            {
                // UNION already drops duplicates, so a number present in both the live and the
                // backup table appears once.
                sb.Append(" select DISTINCT sheet_no from ( ");
                sb.Append(" select sheet_no from pr_master where 1=1 " + sb1.ToStringEx()+" ");
                sb.Append(" union ");
                sb.Append(" select sheet_no from pr_master_bak where 1=1 " + sb1.ToStringEx() + " ");
                sb.Append(" )a ");
                using (DbHelperSQLite helper=new DbHelperSQLite(DbOperate.DM))
                {
                    DataTable dt = helper.ExecuteDataTable(sb.ToStringEx());
                    if (dt?.Rows.Count>0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string sheet = dr["sheet_no"].ToStringEx();
                            list.Add(sheet);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions pass to the caller without being logged here.
                throw ex;
            }
            return list;
        }
        /// <summary>
        /// 创建盘点单号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <returns></returns>
        public string CreatePrSheet(int softid,string branchNo,string jh)
        {
            string sheet_no = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                // The lookup covers the live and backup tables for this softid and branch but
                // ignores the date, so the five-digit counter keeps rising across days instead of
                // restarting.
                sb.Append(string.Format(" select sheet_no from pr_master where softid={0} and branch_no='{1}' ", softid, SqlStr(branchNo)));
                sb.Append(" union ");
                sb.Append(string.Format(" select sheet_no from pr_master_bak where softid={0} and branch_no='{1}' ", softid, SqlStr(branchNo)));
                using(DbHelperSQLite helper=new DbHelperSQLite(DbOperate.DM))
                {
                    // GetShortDate supplies the date part that sits between the prefix and the
                    // counter.
                    string date = DateTimeEx.GetShortDate;
                    DataTable dt = helper.ExecuteDataTable(sb.ToStringEx());
                    if (dt?.Rows.Count>0)
                    {
                        List<int> codes = new List<int>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            string sheet = dr["sheet_no"].ToStringEx();
                            // The counter is the last five characters of each number. Every stored
                            // sheet_no needs at least five characters, or Substring throws.
                            int code = (sheet.Substring(sheet.Length - 5, 5)).ToIntEx();
                            codes.Add(code);
                        }
                        // Stored numbers ending 00007 and 00012 give 12 + 1 = 13, padded to 00013.
                        // Past 99999, PadLeft adds nothing and the counter grows to six digits.
                        int maxSheet = codes.Max() + 1;
                        // The new number is PR followed by branchNo, jh, the date and the counter,
                        // with no separators between the parts.
                        sheet_no = "PR" + branchNo + jh + date + maxSheet.ToString().PadLeft(5, '0');
                    }
                    else
                    {
                        // With no earlier sheet for this branch, the counter starts at 00001.
                        sheet_no= "PR" + branchNo + jh + date + "00001";
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return sheet_no;
        }
        /// <summary>
        /// 取盘点数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public pr_result GetData(pr_param param, bool isAll = false)
        {
            // Masters and Details start as empty lists, so callers get empty lists rather than
            // null when nothing matches.
            pr_result result = new pr_result();
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            result.Masters = new List<pr_master>();
            result.Details = new List<pr_detail>();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.DM))
                {
                    // softid and branch_no are always filtered, even when branch_no is blank. A
                    // null branch_no formats as '' and matches only empty branch numbers.
                    sb1.AppendFormat(" where softid={0} and branch_no='{1}' ",param.softid,SqlStr(param.branch_no));
                    if (!string.IsNullOrEmpty(param.sheet_no) && param.sheet_no.Trim() != "")
                    {
                        sb1.AppendFormat(" and sheet_no='{0}' ", SqlStr(param.sheet_no));
                    }
                    if (!string.IsNullOrEmpty(param.oper_id) && param.oper_id.Trim() != "")
                    {
                        sb1.AppendFormat(" and oper_id='{0}' ", SqlStr(param.oper_id));
                    }
                    if (!string.IsNullOrEmpty(param.startDate) && param.startDate.Trim() != "")
                    {
                        sb1.AppendFormat(" and oper_date>='{0}' ", SqlStr(param.startDate));
                    }
                    if (!string.IsNullOrEmpty(param.endDate) && param.endDate.Trim() != "")
                    {
                        sb1.AppendFormat(" and oper_date<='{0}' ", SqlStr(param.endDate));
                    }
                    #region 取盘点主表
                    sb = new StringBuilder();
                    // isAll adds the backup table with UNION ALL, so a sheet number present in
                    // both tables yields two master rows.
                    if (isAll)
                    {
                        sb.Append(" select * from ( ");
                        sb.Append(" select * from pr_master " + sb1.ToStringEx());
                        sb.Append(" union all ");
                        // This ORDER BY ends the compound select, so SQLite sorts the combined
                        // rows with the newest oper_date first.
                        sb.Append(" select * from pr_master_bak " + sb1.ToStringEx() + " order by oper_date desc ");
                        sb.Append(" )a ");
                    }
                    else
                    {
                        sb.Append(" select * from pr_master " + sb1.ToStringEx() + " order by oper_date desc ");   
                    }
                    DataTable dtMaster = helper.ExecuteDataTable(sb.ToStringEx());
                    if(dtMaster?.Rows?.Count>0)
                    {
                        foreach(DataRow dr in dtMaster.Rows)
                        {
                            result.Masters.Add(new pr_master
                            {
                                softid = dr["softid"].ToIntEx(),
                                sheet_no=dr["sheet_no"].ToStringEx(),
                                branch_no=dr["branch_no"].ToStringEx(),
                                oper_id=dr["oper_id"].ToStringEx(),
                                oper_date=dr["oper_date"].ToDateTimeEx(),
                                approve_date=dr["approve_date"].ToDateTimeEx(),
                                approve_flag=dr["approve_flag"].ToStringEx(),
                                m_memo=dr["m_memo"].ToStringEx(),
                                use_sheet=dr["use_sheet"].ToStringEx(),
                                use_status=dr["use_status"].ToStringEx()
                            });
                        }
                    }
                    #endregion
                    #region 取盘点详单
                    // Details are read only when at least one master matched, since with no
                    // masters the IN list would be empty.
                    if (result.Masters?.Count>0)
                    {
                        // Each number has its quotes doubled before the join. With the outer
                        // quotes added below, sheets A and B give in('A','B').
                        string s_sheetNos = string.Join("','", result.Masters.Select(p => SqlStr(p.sheet_no)));
                        sb = new StringBuilder();
                        // With isAll, details come from both detail tables, which mirrors the
                        // master query.
                        if (isAll)
                        {
                            sb.Append(" select * from ( ");
                            sb.Append(" select * from pr_detail ");
                            // Detail rows are matched by softid and sheet number only, and the
                            // branch is not checked again here.
                            sb.AppendFormat(" where softid={0} ",param.softid);
                            sb.AppendFormat(" and sheet_no in('{0}')", s_sheetNos);
                            sb.Append(" union all ");
                            sb.Append(" select * from pr_detail_bak ");
                            sb.AppendFormat(" where softid={0} ",param.softid);
                            sb.AppendFormat(" and sheet_no in('{0}')", s_sheetNos);
                            sb.Append(" )a ");
                        }
                        else
                        {
                            sb.Append(" select * from pr_detail ");
                            sb.AppendFormat(" where softid={0} ", param.softid);
                            sb.AppendFormat(" and sheet_no in('{0}')", s_sheetNos);
                        }
                        
                        DataTable dtDetail = helper.ExecuteDataTable(sb.ToStringEx());
                        if (dtDetail?.Rows?.Count>0)
                        {
                            foreach(DataRow dr in dtDetail.Rows)
                            {
                                result.Details.Add(new pr_detail
                                {
                                    softid = dr["softid"].ToIntEx(),
                                    input_bar=dr["input_bar"].ToStringEx(),
                                    in_qty=dr["in_qty"].ToIntEx(),
                                    item_id=dr["item_id"].ToIntEx(),
                                    sheet_no=dr["sheet_no"].ToStringEx(),
                                     sheet_sort=dr["sheet_sort"].ToIntEx()
                                });
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 新增盘点单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public bool Add(int softid,string branchNo,string jh, pr_master master,List<pr_detail> details)
        {
            bool result = false;
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            List<CommandInfo> list = new List<CommandInfo>();
            SQLiteParameter[] p1 = null;
            #region sql 整理
            sb.Append(" insert into pr_master( ");
            sb.Append(" softid,sheet_no,branch_no,oper_id,oper_date ");
            sb.Append(" ,approve_date,approve_flag,m_memo,use_sheet,use_status ");
            sb.Append(" )values( ");
            sb.Append(" @softid,@sheet_no,@branch_no,@oper_id,@oper_date ");
            // approve_flag is always written as the literal '1' and is not passed as a parameter.
            sb.Append(" ,@approve_date,'1',@m_memo,@use_sheet,@use_status ");
            sb.Append(" ) ");

            sb1.Append(" insert into pr_detail( ");
            sb1.Append(" softid,sheet_no,sheet_sort,item_id,input_bar,in_qty ");
            sb1.Append(" )values( ");
            sb1.Append(" @softid,@sheet_no,@sheet_sort,@item_id,@input_bar,@in_qty ");
            sb1.Append(" ) ");
            #endregion
            try
            {
                // The sheet number is fetched on its own connection before the transaction starts.
                string sheet_no = CreatePrSheet(softid, branchNo, jh);
                #region
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.DM))
                {
                    try
                    {
                        // The master row and the detail lines commit together or not at all.
                        helper.BeginTransaction();
                        #region 主表
                        p1 = new SQLiteParameter[]{
                                new SQLiteParameter("@softid",DbType.Int32),
                                new SQLiteParameter("sheet_no",DbType.String,20),
                                new SQLiteParameter("@branch_no",DbType.String,6),
                                new SQLiteParameter("@oper_id",DbType.String,4),
                                new SQLiteParameter("@oper_date",DbType.DateTime),
                                new SQLiteParameter("@approve_date",DbType.DateTime),
                                new SQLiteParameter("@m_memo",DbType.String,200),
                                new SQLiteParameter("@use_sheet",DbType.String,200),
                                new SQLiteParameter("@use_status",DbType.String,2)};
                        p1[0].Value = softid;
                        p1[1].Value = sheet_no;
                        p1[2].Value = branchNo;
                        // oper_date and approve_date both get the current time and m_memo is
                        // always PC. Only oper_id, use_sheet and use_status come from master.
                        p1[3].Value = master.oper_id;
                        p1[4].Value = DateTime.Now;
                        p1[5].Value = DateTime.Now;
                        p1[6].Value = "PC";
                        p1[7].Value = master.use_sheet;
                        p1[8].Value = master.use_status;
                        helper.ExecuteNonQuery(sb.ToStringEx(), p1);
                        #endregion
                        #region 详单
                        var i = 1;
                        // A null or empty details list still commits the master row on its own.
                        if (details?.Count>0)
                        {
                            foreach(pr_detail dt in details)
                            {
                                p1 = new SQLiteParameter[]{
                                new SQLiteParameter("@softid",DbType.Int32),
                                new SQLiteParameter("sheet_no",DbType.String,20),
                                new SQLiteParameter("@sheet_sort",DbType.Int32),
                                new SQLiteParameter("@item_id",DbType.Int32),
                                new SQLiteParameter("@input_bar",DbType.String,200),
                                new SQLiteParameter("@in_qty",DbType.Int32)};
                                p1[0].Value = softid;
                                p1[1].Value = sheet_no;
                                p1[2].Value = i;
                                p1[3].Value = dt.item_id;
                                p1[4].Value = dt.input_bar;
                                p1[5].Value = dt.in_qty;
                                helper.ExecuteNonQuery(sb1.ToStringEx(), p1);
                                ++i;
                            }
                        }
                        #endregion
                        helper.CommitTransaction();
                    }
                    catch(Exception ex)
                    {
                        // Rolls back the master row and any lines already written, then rethrows
                        // so the outer catch passes the exception on.
                        helper.RollbackTransaction();
                        throw ex;
                    }
                }
                #endregion
            }
            catch(Exception ex)
            {
                throw ex;
            }
            // result is set once the insert has committed. Failures surface as exceptions instead.
            result = true;
            return result;
        }
        /// <summary>
        /// 盘点单审核
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="checks"></param>
        public void CheckSheet(int softid, string branchNo,List<sheetCheck> checks)
        {
            string strSql = string.Empty;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.DM))
                {
                    try
                    {
                        helper.BeginTransaction();
                        // The pairs run in list order inside one transaction. If one pair's
                        // newsheet equals a later pair's oldsheet, the later update also renames
                        // the rows the earlier one moved.
                        foreach(var item in checks)
                        {
                            // The master update is limited to branchNo, while the detail update
                            // below matches only softid and the sheet number.
                            strSql = string.Format("update pr_master set sheet_no='{0}' where softid={1} and branch_no='{2}' and sheet_no='{3}' "
                                , SqlStr(item.newsheet), softid, SqlStr(branchNo), SqlStr(item.oldsheet));
                            helper.ExecuteNonQuery(strSql);
                            strSql = string.Format("update pr_detail set sheet_no='{0}' where softid={1} and sheet_no='{2}' "
                                , SqlStr(item.newsheet), softid, SqlStr(item.oldsheet));
                            helper.ExecuteNonQuery(strSql);
                        }
                        helper.CommitTransaction();
                    }
                    catch(Exception ex)
                    {
                        // A failed update undoes every rename in the batch.
                        helper.RollbackTransaction();
                        throw ex;
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and rethrown, so callers see a failure from CheckSheet.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }
        /// <summary>
        /// 盘点单移到备份表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="checks"></param>
        public void CTB(int softid,string branchNo, List<sheetCheck> checks)
        {
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.DM))
                {
                    // The transaction starts before the inner try, so a failure in
                    // BeginTransaction skips the rollback but still reaches the outer log.
                    helper.BeginTransaction();
                    try
                    {
                        // Sheets are found by newsheet, so CheckSheet must already have renamed
                        // them. oldsheet is not used here.
                        foreach(var item in checks)
                        {
                            // Each sheet is copied first and deleted second, so rows leave the
                            // live table only after their copy is written. select * needs the
                            // backup table to have the same columns in the same order.
                            string sql = string.Format(" insert into pr_master_bak select * from pr_master where softid={0} and branch_no='{1}' and sheet_no='{2}'",
                                softid,SqlStr(branchNo), SqlStr(item.newsheet));
                            helper.ExecuteNonQuery(sql);
                            sql = string.Format("delete from pr_master where softid={0} and branch_no='{1}' and sheet_no='{2}'",
                                softid,SqlStr(branchNo), SqlStr(item.newsheet));
                            helper.ExecuteNonQuery(sql);
                            // Detail rows are moved by softid and sheet number, without the branch
                            // filter used for the master.
                            sql = string.Format(" insert into pr_detail_bak select * from pr_detail where softid={0} and sheet_no='{1}'",
                                softid, SqlStr(item.newsheet));
                            helper.ExecuteNonQuery(sql);
                            sql = string.Format("delete from pr_detail where softid={0} and sheet_no='{1}'",
                                softid, SqlStr(item.newsheet));
                            helper.ExecuteNonQuery(sql);
                        }
                        helper.CommitTransaction();
                    }
                    catch(Exception ex)
                    {
                        // The rollback keeps each copy paired with its delete, so no sheet ends up
                        // in both tables or in neither.
                        helper.RollbackTransaction();
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in CheckSheet, a failed move is rolled back, logged and rethrown.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }

        /// <summary>
        /// Does the same quote doubling as in DalNZSour, and a null value formats as an empty
        /// literal.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
