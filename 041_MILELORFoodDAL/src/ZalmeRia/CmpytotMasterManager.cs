/*
 * Builds the SQL for the repayment sheets held in rp_cmpyacc_tot_master and runs the two read
 * queries against it. Add, ApproveMaster and SetApproveDate return parameterized CommandInfo
 * objects that the caller executes, which lets it batch them. Delete and Update return raw SQL
 * text instead. Get and NotApprove query the database at once through a DbHelper created for the
 * given softid. Every statement is scoped by softid, and each string value placed directly into
 * SQL text passes through EscapeSql.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 接口层 
    /// </summary>
    public class CmpytotMasterManager : CmpytotMasterCommon, ICmpytotMasterManager, IDisposable
    {
        #region 新增、审核、删除还款单

        /// <summary>
        /// 新增
        /// </summary>
        public CommandInfo Add(rp_cmpyacc_tot_master condition)
        {

            // The statement is only built here; approve_flag is inserted exactly as the model
            // supplies it, so a new sheet's approval state comes from the caller.
            string SqlStr = @"INSERT INTO rp_cmpyacc_tot_master (
                                        softid, cmpy_no, sheet_no, branch_no, sheet_amt, pay_type, pay_amt, begin_date,
                                        end_date, oper_id, deal_man, oper_date, approve_date, pay_date, approve_flag, m_memo)
                                VALUES (@softid,@cmpy_no,@sheet_no,@branch_no,@sheet_amt,@pay_type,@pay_amt,@begin_date,
                                        @end_date,@oper_id,@deal_man,@oper_date,@approve_date,@pay_date,@approve_flag,@m_memo)";


            // The array order differs from the column order in the INSERT. SqlClient binds
            // text-command parameters by name, so the SQL is unaffected, but the indexed
            // assignments below follow this array: index 8 is @cmpy_no, not @sheet_no.
            SqlParameter[] parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@deal_man", SqlDbType.VarChar,4),
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
                    new SqlParameter("@pay_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
                    new SqlParameter("@m_memo", SqlDbType.VarChar,200),

                    new SqlParameter("@cmpy_no", SqlDbType.VarChar,6),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@sheet_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@pay_type", SqlDbType.VarChar,10),
                    new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@begin_date", SqlDbType.DateTime),
                    new SqlParameter("@end_date", SqlDbType.DateTime)
                    };

            // Each index mirrors the declaration order above, so adding or moving a parameter
            // means renumbering every assignment after it.
            parameters[0].Value = condition.softid;
            parameters[1].Value = condition.oper_id;
            parameters[2].Value = condition.deal_man;
            parameters[3].Value = condition.oper_date;
            parameters[4].Value = condition.approve_date;
            parameters[5].Value = condition.pay_date;
            parameters[6].Value = condition.approve_flag;
            parameters[7].Value = condition.m_memo;
            parameters[8].Value = condition.cmpy_no;
            parameters[9].Value = condition.sheet_no;
            parameters[10].Value = condition.branch_no;
            parameters[11].Value = condition.sheet_amt;
            parameters[12].Value = condition.pay_type;
            parameters[13].Value = condition.pay_amt;
            parameters[14].Value = condition.begin_date;
            parameters[15].Value = condition.end_date;                 

            return new CommandInfo(SqlStr, parameters);
        }

        /// <summary>
        ///  审核
        /// </summary>
        public CommandInfo ApproveMaster(int softid, string sheet_no)
        {
            StringBuilder sbSearch = new StringBuilder();
            // The builder holds only the stored procedure name; softid and sheet_no reach it as
            // procedure arguments because cmdType is set to StoredProcedure on return.
            sbSearch.Append("pr_sheet_gz");

            SqlParameter[] parameters = new[]{
                    new SqlParameter("@softid",   SqlDbType.Int,4),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};

            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;            
            return new CommandInfo(sbSearch.ToStringEx(), parameters) { cmdType = CommandType.StoredProcedure };
        }

        /// <summary>
        /// 删除
        /// </summary>
        public string Delete(int softid, string sheet_no)
        {
            // The approve_flag condition keeps approved sheets from being deleted. A row whose
            // approve_flag is NULL also fails "!='1'" under SQL comparison rules, so it stays as
            // well. softid is an int and is formatted directly; only sheet_no is quoted.
            return string.Format(@"delete from rp_cmpyacc_tot_master where softid={0} and sheet_no='{1}' and approve_flag!='1' ", softid, EscapeSql(sheet_no));
        }

        #endregion 

        #region 获取信息

        /// <summary>
        /// 获取信息
        /// </summary>
        public List<rp_cmpyacc_tot_master> Get(BookkeepingParam condition)
        {
            // The comma joins act as inner joins, so a sheet whose branch, company or operator row
            // is missing for the same softid is not returned.
            string SqlStr = @"SELECT a.*,b.branch_name,c.cmpy_name,d.oper_name from rp_cmpyacc_tot_master a,bi_branch b,bi_cmpy_master c,sys_oper d
                                        where a.softid=b.softid and a.branch_no=b.branch_no AND
                                        a.softid=c.softid and a.cmpy_no=c.cmpy_no
                                        and a.softid=d.softid and a.oper_id=d.oper_id ";
            StringBuilder sbSearch = new StringBuilder();
            sbSearch.AppendFormat(" and a.softid={0}", condition.softid);

            // When a sheet number is given, only softid and sheet_no filter the rows; the company,
            // approval and date filters are skipped entirely.
            if (!string.IsNullOrEmpty(condition.sheet_no))
            {
                sbSearch.AppendFormat(" and a.sheet_no = '{0}'", EscapeSql(condition.sheet_no));                
            }
            else
            {
                if (!string.IsNullOrEmpty(condition.cmpy_no))
                {
                    // The whole value is escaped and quoted as one literal, so IN matches a single
                    // company code; "01','02" becomes '01'',''02' and is not split into two codes.
                    sbSearch.AppendFormat(" and a.cmpy_no in('{0}')", EscapeSql(condition.cmpy_no));
                }

                if (!string.IsNullOrEmpty(condition.ApproveType))
                {
                    // A NULL flag is read as '0', so asking for ApproveType '0' also returns
                    // sheets that were never flagged.
                    sbSearch.AppendFormat(" and ISNULL(a.approve_flag,'0') = '{0}'", EscapeSql(condition.ApproveType));
                }

                // Both bounds filter on approve_date, not on the sheet's begin or end date. The
                // upper bound is the start of the day after the end date with a strict "<", so the
                // whole end day is included. A sheet with a NULL approve_date never
                // matches, so unapproved sheets only show up when sheet_no is given.
                sbSearch.AppendFormat(" and a.approve_date >= '{0}' and a.approve_date < '{1}'", condition.begin_date.ToString("yyyy-MM-dd 00:00:00"), condition.end_date.Date.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            }           

            // sheet_no is text, so this is string order: "S9" comes before "S10" when sorting
            // descending.
            string strSort = " order by a.sheet_no Desc ";

            SqlStr = SqlStr + sbSearch.ToStringEx() + strSort;
            // The query runs immediately, on the connection DbHelper chooses for this softid.
            var query = new DbHelper(condition.softid).QueryTable(SqlStr);

            if (query != null && query.Rows != null && query.Rows.Count > 0)
            {
                return ToModel(query);
            }

            // Returns null, not an empty list, when no row matches, so callers must check for null
            // before iterating.
            return null;                        
        }

        /// <summary>
        /// 判断是否存在其他的未审核的还款单
        /// </summary>
        public void  NotApprove(rp_cmpyacc_tot_master condition)
        {
            // The count excludes the sheet being saved, so editing a sheet that is itself
            // unapproved does not block on itself. A NULL flag is mapped to '0' with ISNULL, so
            // rows with a NULL flag are counted as unapproved, matching the handling in Get.
            int retCount = new DbHelper(condition.softid).GetCount(condition.softid, "rp_cmpyacc_tot_master", "ISNULL(approve_flag,'0')<>'1' and sheet_no<>'" + EscapeSql(condition.sheet_no) + "' and cmpy_no='" + EscapeSql(condition.cmpy_no) + "'");

            // Any other unapproved sheet for the same company blocks the save with a plain
            // Exception whose message is meant for display; on success nothing is returned.
            if (retCount > 0)
            {
                throw new Exception("当前存在未审核的还款单！");
            }
        }

        #endregion

        /// <summary>
        ///审核后刷新审核完成时间
        /// </summary>
        public CommandInfo SetApproveDate(int softid, string sheet_no)
        {
            StringBuilder sbSearch = new StringBuilder();
            sbSearch.Append("update rp_cmpyacc_tot_master set  ");
            // getdate() stamps the database server's clock, not the client's. Get filters date
            // ranges on approve_date, so a sheet shows up in those ranges from the day this runs.
            sbSearch.Append(" approve_date=getdate()  ");
            sbSearch.Append(" where softid =@softid and  sheet_no =@sheet_no    ");

            SqlParameter[] parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};

            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;

            return new CommandInfo(sbSearch.ToStringEx(), parameters);
        }

        /// <summary>
        /// Returns the full UPDATE as text. Every column except approve_flag is overwritten from
        /// the model, so the flag keeps its stored value. approve_date is reset to the server time
        /// on every update, whether or not the sheet is approved.
        /// </summary>
        public string Update(rp_cmpyacc_tot_master condition)
        {                       
            StringBuilder sbUpdate = new StringBuilder();
            sbUpdate.Append("UPDATE rp_cmpyacc_tot_master set ");
            sbUpdate.AppendFormat("softid={0},", condition.softid.GetSQLValue());
            sbUpdate.AppendFormat("sheet_no={0},", condition.sheet_no.GetSQLValue());
            sbUpdate.AppendFormat("cmpy_no={0},", condition.cmpy_no.GetSQLValue());
            sbUpdate.AppendFormat("sheet_amt={0},", condition.sheet_amt.GetSQLValue());
            sbUpdate.AppendFormat("pay_type={0},", condition.pay_type.GetSQLValue());
            sbUpdate.AppendFormat("pay_amt={0},", condition.pay_amt.GetSQLValue());
            sbUpdate.AppendFormat("begin_date={0},", condition.begin_date.GetSQLValue());
            sbUpdate.AppendFormat("end_date={0},", condition.end_date.GetSQLValue());
            sbUpdate.AppendFormat("oper_id={0},", condition.oper_id.GetSQLValue());
            sbUpdate.AppendFormat("deal_man={0},", condition.deal_man.GetSQLValue());
            sbUpdate.AppendFormat("oper_date={0},", condition.oper_date.GetSQLValue());
            sbUpdate.AppendFormat("approve_date={0},", "getdate()");
            sbUpdate.AppendFormat("pay_date={0},", condition.pay_date.GetSQLValue());            
            // The last assignment has no trailing comma because the WHERE clause follows directly.
            sbUpdate.AppendFormat("m_memo={0}", condition.m_memo.GetSQLValue());
            sbUpdate.AppendFormat(" WHERE softid={0} and sheet_no = '{1}'", condition.softid, EscapeSql(condition.sheet_no));
            return sbUpdate.ToStringEx();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps a value inside its SQL string literal, so O'Neil becomes
            // O''Neil. A null becomes the empty string, so a null sheet_no filters for sheet_no =
            // ''.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
