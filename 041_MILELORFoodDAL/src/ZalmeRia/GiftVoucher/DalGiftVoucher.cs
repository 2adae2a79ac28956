/*
 * Queries and changes gift vouchers in vip_trading_stamp. Issuing moves vouchers from status '0'
 * to '4'. Paying moves '4', '5' or '6' to '1' and records a sheet number. Reversing moves '1' back
 * to '4', but only for the same sheet number. The three updates take a comma-separated card_id
 * string, which BuildCardIdParams turns into one SQL parameter per id for the IN list. Their
 * errors are caught, logged and returned in BizResult.errMsg instead of being thrown.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.GiftVoucher
{
    public class DalGiftVoucher : GiftVoucherCommon, IDalGiftVoucher
    {
        public List<MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam> GetGiftVoucherAll(int softid, string branch_jg,
            string card_status, string Vip_no, string card_id)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select a.*,b.cp_name from vip_trading_stamp a,vip_cptype b, vip_cpat_b c ");
            sbSql.Append(" where a.softid=b.softid and a.cp_type=b.cp_type and a.softid=c.softid ");
            sbSql.Append(" and a.cp_type=c.cp_type and a.softid=@softid  ");
            // Status '0' matches vouchers whose type has a vip_cpat_b row for this branch or for
            // '*', with no date test. Status '4' widens the match to '4', '5' and '6' and also
            // requires the current time to fall between start_date and end_date. Any other status
            // must match exactly, have been issued by this branch and be within its dates.
            if (card_status == "0")
            {
                sbSql.Append(" and a.card_status=@card_status  ");
                sbSql.Append(" and (c.branch_jg=@branch_jg or c.branch_jg='*') ");
            }
            else if (card_status== "4")
            {
                sbSql.Append(" and a.card_status in ('4','5','6')  and  (c.branch_jg=@branch_jg or c.branch_jg='*')  and start_date<=GETDATE() AND end_date >= GETDATE()");
            }
            else
            {
                sbSql.Append(" and a.card_status=@card_status ");
                sbSql.Append(" and a.publish_branch=@branch_jg  and start_date<=GETDATE() AND end_date >= GETDATE()");
            }
            // card_id takes precedence. With a card_id, the voucher must also be unassigned
            // (vip_no null or ''), belong to Vip_no, or have a vip_no starting with "wx". Vip_no
            // alone is used only when card_id is empty.
            if (!string.IsNullOrEmpty(card_id))
            {
                sbSql.Append(" and a.card_id=@card_id and ( isnull(vip_no,'')='' or vip_no=@vip_no  or a.vip_no like 'wx%' ) ");
            }
            else if (!string.IsNullOrEmpty(Vip_no)) {
                sbSql.Append(" and a.vip_no=@vip_no ");
            }

            // Every parameter is added even when the chosen SQL does not reference it.
            SqlParameter[] Parameters ={
               new SqlParameter("@softid",SqlDbType.Int,11),
                new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                         new SqlParameter("@card_status",SqlDbType.Char,1),
                      new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                       new SqlParameter("@card_id",SqlDbType.VarChar,50)

            };

            Parameters[0].Value = softid;
            Parameters[1].Value = branch_jg;
            Parameters[2].Value = card_status;
            Parameters[3].Value = Vip_no;
            Parameters[4].Value = card_id;
            DataTable dt = new DbHelper(softid).QueryTable(sbSql.ToStringEx(), Parameters);

            return ToModel(dt);
        }

        public BizResult UpdateIssueVip_no(MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                List<SqlParameter> cardParams = new List<SqlParameter>();
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" update vip_trading_stamp set  ");
                sbSql.Append(" vip_no=@vip_no,pub_man=@pub_man,pub_time=GETDATE(),publish_branch=@publish_branch ,card_status='4',start_date=@start_date,end_date=@end_date");
                // Only vouchers still in status '0' are changed. Issuing the same ids twice
                // therefore updates nothing the second time and returns the "unissued" message.
                sbSql.Append(" where softid=@softid and card_id in (" + BuildCardIdParams(condition.card_id, cardParams) + ")  and card_status='0' ");

                SqlParameter[] Parameters = {
               new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                new SqlParameter("@pub_man",SqlDbType.VarChar,4),

                      new SqlParameter("@publish_branch",SqlDbType.VarChar,4),
               new SqlParameter("@softid",SqlDbType.Int),
                          new SqlParameter("@start_date",SqlDbType.VarChar,30),
                           new SqlParameter("@end_date",SqlDbType.VarChar,30)
            };

                Parameters[0].Value = condition.vip_no;
                Parameters[1].Value = condition.pub_man;
                Parameters[2].Value = condition.publish_branch;
                Parameters[3].Value = condition.softid;
                // The dates are sent as text widened to whole days: the start at 00:00:00 and the
                // end at 23:59:59. Equal start and end dates therefore cover that entire day.
                Parameters[4].Value = condition.start_date.ToString("yyyy-MM-dd 00:00:00");
                Parameters[5].Value = condition.end_date.ToString("yyyy-MM-dd 23:59:59");
                List<SqlParameter> allParams = new List<SqlParameter>(Parameters);
                allParams.AddRange(cardParams);
                // Success means at least one row changed. With several card ids, some vouchers can
                // stay untouched while bResult is still true.
                result.bResult = new DbHelper(condition.softid).ExecuteSqlCount(sbSql.ToStringEx(), allParams.ToArray()) > 0;
                if (!result.bResult) {
                    result.errMsg = "请检查礼券是否为未发行状态！";
                }

            }
            catch(Exception ex) {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalGiftVoucher), ex);
            }
            return result;
        }

        public BizResult TradingPay(MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                List<SqlParameter> cardParams = new List<SqlParameter>();
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" update vip_trading_stamp set  ");
                sbSql.Append(" sheet_no=@sheet_no,sale_date=GETDATE() ,card_status='1'");
                // Status becomes '1' and sale_date is set to the database's current time. Vouchers
                // not in status '4', '5' or '6' are left alone.
                sbSql.Append(" where softid=@softid and card_id in (" + BuildCardIdParams(condition.card_id, cardParams) + ")  and card_status in ('4','5','6') ");

                SqlParameter[] Parameters = {
               new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
               new SqlParameter("@softid",SqlDbType.Int)
            };

                Parameters[0].Value = condition.sheet_no;
                Parameters[1].Value = condition.softid;
                List<SqlParameter> allParams = new List<SqlParameter>(Parameters);
                allParams.AddRange(cardParams);
                result.bResult = new DbHelper(condition.softid).ExecuteSqlCount(sbSql.ToStringEx(), allParams.ToArray()) > 0;
                if (!result.bResult)
                {
                    result.errMsg = "请检查礼券是否为已发行状态！";
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalGiftVoucher), ex);
            }
            return result;
        }

        public BizResult ReverTradingPay(MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                List<SqlParameter> cardParams = new List<SqlParameter>();
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" update vip_trading_stamp set  ");
                sbSql.Append(" sheet_no='',sale_date=null ,card_status='4'");
                // The sheet_no condition keeps a reversal from touching vouchers paid on a
                // different sheet. A matching voucher returns to '4' with sheet_no set to '' and
                // sale_date set to null.
                sbSql.Append(" where softid=@softid and card_id in (" + BuildCardIdParams(condition.card_id, cardParams) + ")  and card_status='1'  and sheet_no=@sheet_no ");

                SqlParameter[] Parameters = {
                     new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
              new SqlParameter("@softid",SqlDbType.Int)
            };

                Parameters[0].Value = condition.sheet_no;
                Parameters[1].Value = condition.softid;
                List<SqlParameter> allParams = new List<SqlParameter>(Parameters);
                allParams.AddRange(cardParams);
                result.bResult = new DbHelper(condition.softid).ExecuteSqlCount(sbSql.ToStringEx(),allParams.ToArray())>0;
                if (!result.bResult) {
                    result.errMsg = "请检查礼券是否为已使用状态！";
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalGiftVoucher), ex);
            }
            return result;
        }

        public List<MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam> GetGiftNoVoucherList(MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam condition)
        {
            DataTable dt = new DataTable();
            StringBuilder sbSql = new StringBuilder();
            try
            {
                // Lists voucher types with cpno_flag 0 that are linked to this branch or to '*' in
                // vip_cpat_b, and a null low_amt comes back as 0. A type linked by both a '*' row
                // and a branch row appears once per link.
                sbSql.Append("select  b.softid,b.cp_type,b.cp_name,b.cp_value,isnull(b.low_amt,0) low_amt from vip_cpat_b a,vip_cptype b  ");
                sbSql.Append(" where a.softid=b.softid and a.cp_type=b.cp_type and b.softid=@softid and cpno_flag=0");
                sbSql.Append("  and (a.branch_jg='*' or a.branch_jg=@branch_jg) ");


                SqlParameter[] Parameters = {
                    new SqlParameter("@softid",SqlDbType.Int),
                     new SqlParameter("@branch_jg",SqlDbType.VarChar,30),

               };
                Parameters[0].Value = condition.softid;
                Parameters[1].Value = condition.branch_jg;

                dt = new DbHelper(condition.softid).QueryTable(sbSql.ToStringEx(), Parameters);

                return ToModel(dt);
            }
            catch (Exception ex) {
                // On error the exception is logged and null is returned. An empty query instead
                // returns whatever ToModel gives for an empty table.
                Log.WriteLog(typeof(DalGiftVoucher), ex);
            }
            return null;
        }

        private static string BuildCardIdParams(string cardIds, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(cardIds))
            {
                foreach (string item in cardIds.Split(','))
                {
                    string name = "@card_id" + names.Count;
                    names.Add(name);
                    SqlParameter parameter = new SqlParameter(name, SqlDbType.VarChar, 50);
                    parameter.Value = item.Trim().Trim('\'');
                    parameters.Add(parameter);
                }
            }
            return string.Join(",", names.ToArray());
        }
    }
}
