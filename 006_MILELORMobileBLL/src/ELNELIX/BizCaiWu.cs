/*
 * Answers four read-only finance queries for a mobile service: supplier payment sheets and cash
 * income, expense and bank transfer sheets, each as a master list and as detail lines. Each method
 * follows the same path. It rejects the request unless the parameter object is present with softid
 * equal to -5, then builds a SQL Server statement from optional filters, with values quoted
 * through SqlSafe. It logs the text, runs it via DbHelperSQL.QueryTable, and serializes the rows
 * into the Result as a JSON string. The master queries yield sheet numbers that the caller then
 * passes to the matching detail query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Web;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Implements the abstract ICaiWu contract; the methods keep no state between calls apart from
    /// the errorEr field.
    /// </summary>
    public class BizCaiWu : MILELOR.Mobile.BLL.ICaiWu
    {
        /// <summary>
        /// Written just before it is converted into sErrCode on an empty result; it is shared
        /// across calls on the same instance, so it only reflects the most recent empty query.
        /// </summary>
        MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so a value stays inside the quoted SQL literal it is
        /// formatted into, e.g. O'Neil becomes O''Neil; null passes through and String.Format
        /// renders it as nothing. It leaves the LIKE wildcards % and _ untouched.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 付款单查询主表
        /// </summary>
        public override MILELOR.Mobile.Model.Result SelectFKMaster(PosOrderParam param)
        {
            // bResult starts false so the early validation return reports failure; it is set true
            // only after the query completes.
            MILELOR.Mobile.Model.Result res = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            res.bResult = false;

            // Only softid -5 passes; anything else, or a null param, returns with errMsg set and
            // no query run.
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.sheet_no,a.supcust_no,a.supcust_flag,a.total_amount,a.free_money,a.coin_no,a.coin_rate, ");
            strSql.Append(" a.pay_way,a.approve_flag,a.oper_id,a.oper_date,a.deal_man,a.approve_man,a.approve_date,  ");
            strSql.Append(" a.other1,a.branch_no,a.voucher_no,a.create_branch,b.sup_name, ");
            // COUNT never yields null, so tobank_flag is 0 when no bank settlement row references
            // this sheet, and otherwise the number of such rows.
            strSql.Append(" (select ISNULL(COUNT(1),0)  from cw_t_settle_trans_bank where voucher_no = a.sheet_no) as tobank_flag,");
            strSql.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ");
            // The comma join with view_sup_info is an inner join, so a payment sheet whose
            // supplier is absent from the view is not listed; supcust_flag 'S' limits rows to
            // supplier sheets.
            strSql.Append(" from rp_t_recpay_neet_master a,view_sup_info b ");
            strSql.Append(" WHERE  a.supcust_flag = 'S' and a.supcust_no = b.supcust_no ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // "-1" selects any sheet whose approve flag is something other than '0', with a
                // null flag counted as '0'. Any other value is used as a LIKE pattern, so '1'
                // matches exactly '1' while a caller-supplied % or _ acts as a wildcard.
                if (param.approve_flag == "-1")
                {
                    strSql.AppendFormat(" and isnull(a.approve_flag,'0') <> '0' ");
                }
                else
                {
                    strSql.AppendFormat(" and isnull(a.approve_flag,'0') like '{0}' ", SqlSafe(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A sheet matches the branch when at least one of its detail lines points to a
                // voucher whose branch in view_sheet_branch equals branchNo or is '*'.
                strSql.AppendFormat(" and exists(select 1 from view_sheet_branch t,rp_t_recpay_neet_detail e  ");
                strSql.AppendFormat("  where t.sheet_no = e.voucher_no AND e.sheet_no =a.sheet_no and (t.branch_no ='{0}' or t.branch_no = '*' ) )", SqlSafe(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and a.supcust_no='{0}'", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and  a.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }

            // Dates are sent as strings inside quotes and converted by the database; both bounds
            // are inclusive.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.oper_date >= '{0}'", SqlSafe(param.beginDate));
            }
            if (!string.IsNullOrEmpty(param.endDate))
            {
                strSql.AppendFormat(" and a.oper_date <= '{0}'", SqlSafe(param.endDate));
            }

            // The logged SQL contains the filter values as embedded.
            Log.WriteDebug(typeof(BizCaiWu), " 付款单查询主单 参数sql： " + strSql.ToString());

            // A database exception here is not caught and propagates out of this method.
            dt = DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<rp_t_recpay_neet_masterResult> ms = JsonHelp.DataTableChangeList<rp_t_recpay_neet_masterResult>(dt);
                res.oResult = JsonHelp.ToString(ms);

            }
            else
            {
                errorEr = ErrorCode.DataisNull;
                res.sErrCode = ((int)errorEr).ToString();
            }

            // Reached for both found and empty results, so callers must check sErrCode or oResult,
            // not bResult, to tell them apart.
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// 付款单查询明细
        /// </summary>
        public override MILELOR.Mobile.Model.Result SelectFKDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            MILELOR.Mobile.Model.Result res = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            res.bResult = false;

            // Same softid gate as SelectFKMaster.
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.flow_no,a.sheet_no,a.voucher_no,a.sheet_amount,a.paid_amount,a.paid_free,a.pay_amount,a.pay_free, ");
            strSql.Append(" a.memo,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.pay_date,a.coin_no,a.coin_rate,b.coin_rate as master_coin_rate, ");
            // choose_flag is '1' on every row; ypay_amt and ypay_free fall back to 0 when the
            // record row holds nulls.
            strSql.Append(" isnull(c.ypay_amt,0) as ypay_amt,isnull(c.ypay_free,0) as ypay_free,'1' as choose_flag, ");
            // this_pay is the amount still to settle on the line: (pay_amount + pay_free) minus
            // (ypay_amt + ypay_free). For example, 100 + 5 against 60 + 0 already recorded gives
            // 45.
            strSql.Append(" dbo.fn_get_spec_branch(a.voucher_no) as branch_str,((a.pay_amount+ a.pay_free)-(isnull(c.ypay_amt,0)+isnull(c.ypay_free,0))) as this_pay ");
            strSql.Append(" FROM rp_t_recpay_neet_detail a    ");
            // All three tables are inner-joined, so a detail line appears only if its master is a
            // supplier sheet ('S') and rp_t_recpay_record_info has a row whose sheet_no equals the
            // line's voucher_no.
            strSql.Append(", rp_t_recpay_neet_master b ,rp_t_recpay_record_info c ");
            // sheetNo is not checked for blank and is the only filter, so the caller must pass a
            // sheet number taken from the master query.
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            strSql.Append("  and a.sheet_no = b.sheet_no  and a.voucher_no = c.sheet_no and b.supcust_flag = 'S' ");
            Log.WriteDebug(typeof(BizCaiWu), "付款单查询明细 参数sql： " + strSql.ToString());

            dt = DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<rp_t_recpay_neet_detailResult> ms = JsonHelp.DataTableChangeList<rp_t_recpay_neet_detailResult>(dt);
                res.oResult = JsonHelp.ToString(ms);

            }
            else
            {
                errorEr = ErrorCode.DataisNull;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.bResult = true;
            return res;
        }



        /// <summary>
        /// 现金收入、支出、银行转帐查询主表
        /// </summary>
        public override MILELOR.Mobile.Model.Result SelectCashMaster(MILELOR.Mobile.Model.PosOrderParam param)
        {
            MILELOR.Mobile.Model.Result res = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            res.bResult = false;

            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.sheet_no,a.branch_no,a.voucher_no,a.visa_id,a.visa_in,a.pay_way,a.coin_no,a.coin_rate,a.deal_man,a.oper_id,a.oper_date,");
            strSql.Append("a.bill_total,a.bill_flag,a.approve_flag,a.approve_man,a.approve_date,a.other1,a.other2,a.other3,a.num1,a.num2, a.num3,a.cm_flag, ");
            strSql.Append("dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status , ");
            // print_flag reads '已打印' when any change-log row for the sheet has a print count above
            // zero. The nolock hint reads without waiting on locks and may see uncommitted data.
            strSql.Append("case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag , ");
            // For supcust_flag 'T' the raw supcust_no is returned. Otherwise the name from the
            // left join is returned, which is null when no bi_t_supcust_info row matches both flag
            // and number.
            strSql.Append("a.supcust_flag,case when a.supcust_flag = 'T' Then a.supcust_no else b.sup_name end as supcust_no ");
            strSql.Append(" from bank_t_cash_master a left join bi_t_supcust_info b on a.supcust_flag = b.supcust_flag and a.supcust_no = b.supcust_no ");
            // 1 = 1 lets every optional filter below begin with AND whether or not earlier filters
            // were added.
            strSql.Append(" WHERE  1 = 1 ");

            if (!string.IsNullOrWhiteSpace(param.supcust_flag))
            {
                strSql.AppendFormat("  and  a.supcust_flag = '{0}'   ", SqlSafe(param.supcust_flag));
            }

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // Same approve_flag rule as in SelectFKMaster: "-1" means any non-'0' flag, and
                // other values are LIKE patterns.
                if (param.approve_flag == "-1")
                {
                    strSql.AppendFormat(" and (isnull(a.approve_flag,'0') <> '0' ) ");
                }
                else
                {
                    strSql.AppendFormat(" and (isnull(a.approve_flag,'0') like '{0}') ", SqlSafe(param.approve_flag));
                }
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.bill_flag))
            {
                strSql.AppendFormat("  AND ( a.bill_flag = '{0}' ) ", SqlSafe(param.bill_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.visa_in))
            {
                strSql.AppendFormat("  AND ( a.visa_in = '{0}' ) ", SqlSafe(param.visa_in));
            }
            if (!string.IsNullOrWhiteSpace(param.visa_id))
            {
                strSql.AppendFormat("  AND ( a.visa_id = '{0}' ) ", SqlSafe(param.visa_id));
            }


            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Only the first two characters of the stored branch are compared, so branch_no
                // '0101' matches a branchNo of '01'; rows whose branch is '*' match any branch
                // filter.
                strSql.AppendFormat(" And ( left(a.branch_no,2) in ('{0}','*')) ", SqlSafe(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Unlike the payment query, sheetNo is a substring match here, so '001' finds
                // every sheet number containing it.
                strSql.AppendFormat(" and  a.sheet_no like '%{0}%'", SqlSafe(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.oper_date >= '{0}'", SqlSafe(param.beginDate));
            }
            if (!string.IsNullOrEmpty(param.endDate))
            {
                strSql.AppendFormat(" and a.oper_date <= '{0}'", SqlSafe(param.endDate));
            }
            strSql.Append(" ORDER BY A.SHEET_NO ");

            Log.WriteDebug(typeof(BizCaiWu), " 现金收入、支出、银行转帐查询主表 参数sql： " + strSql.ToString());
            // Of the four queries, only this one catches query errors: it logs the SQL and the
            // exception and returns bResult false with the message in errMsg.
            try
            {

                dt = DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCaiWu), "现金收入、支出、银行转帐查询主表错误：" + strSql.ToString());
                Log.WriteLog(typeof(BizCaiWu), err);
                res.errMsg = "现金收入、支出、银行转帐查询主表错误：" + err.Message;
                return res;
            }
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<bank_t_cash_master> ms = JsonHelp.DataTableChangeList<bank_t_cash_master>(dt);
                res.oResult = JsonHelp.ToString(ms);

            }
            else
            {
                errorEr = ErrorCode.DataisNull;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.bResult = true;
            return res;
        }
        /// <summary>
        /// 现金收入、支出、银行转帐查询明细
        /// </summary>
        public override MILELOR.Mobile.Model.Result SelectCashDetail(MILELOR.Mobile.Model.PosOrderParam param)
        {
            MILELOR.Mobile.Model.Result res = new MILELOR.Mobile.Model.Result();
            DataTable dt = new DataTable();
            res.bResult = false;

            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sheet_no,type_no,bill_cash,memo,flow_id,other1  ");
            strSql.Append(" FROM bank_t_cash_detail  ");

            // Lines come back in flow_id order; as in SelectFKDetail, sheetNo is the only filter
            // and is not checked for blank.
            strSql.AppendFormat(" WHERE  sheet_no='{0}'  ORDER BY flow_id ASC  ", SqlSafe(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiWu), "现金收入、支出、银行转帐查询明细 参数sql： " + strSql.ToString());

            dt = DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<bank_t_cash_detail> ms = JsonHelp.DataTableChangeList<bank_t_cash_detail>(dt);
                res.oResult = JsonHelp.ToString(ms);

            }
            else
            {
                errorEr = ErrorCode.DataisNull;
                res.sErrCode = ((int)errorEr).ToString();
            }

            // As with the other queries, success is reported even when no detail lines exist.
            res.bResult = true;
            return res;
        }

    }
}
