/*
 * Answers mobile finance queries by building SQL Server text from the request, running it through
 * DbHelperSQL and returning the rows as JSON inside a Result. Each public method runs the same
 * sequence: reject the request unless softid is exactly -4, append a fixed SELECT plus one filter
 * per non-blank parameter (each value passed through SqlText), log the SQL, query, then map the
 * DataTable to a model list and serialize it. An empty table still counts as success, but sErrCode
 * carries the CodeIsNull number and oResult stays unset. Master queries return sheet headers;
 * detail queries take one sheetNo and return that sheet's lines.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Overrides the ICaiWu query members for supplier payment sheets and cash income, expense and
    /// bank transfer sheets; keeps no state besides errorEr.
    /// </summary>
    public class BizCaiWu : ICaiWu
    {
        /// <summary>
        /// Written by a method just before its numeric value is copied into sErrCode, so it holds
        /// the code of the most recent empty result on this instance.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value stays inside its quoted SQL literal, e.g.
            // O'Neil becomes O''Neil, which SQL Server reads back as O'Neil; null passes through
            // as null, which AppendFormat renders as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 付款单查询

        /// <summary>
        /// 付款单查询主单
        /// </summary>
        /// <returns></returns>
        public override Result SelectFKMaster(PosOrderParam param)
        {
            // bResult starts false so every early return reports failure; it becomes true only
            // after a query has run.
            var result = new Result();
            var dt = new DataTable();
            result.bResult = false;

            // Only softid -4 is accepted; any other value, or a null param, returns at once with
            // errMsg set and no query run.
            if (param == null|| param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            var strSql = string.Empty;
            var strSqlB = new StringBuilder();

            // Only supplier sheets (supcust_flag 'S') that have a matching view_sup_info row are
            // returned. tobank_flag is the number of bank settlement rows whose voucher_no equals
            // this sheet, 0 when there are none.
            strSqlB.Append(" SELECT a.sheet_no,a.supcust_no,dbo.fn_get_spec_branch(a.sheet_no) as branch_str,a.supcust_flag,a.total_amount, ");
            strSqlB.Append(" a.free_money,a.coin_no,a.coin_rate,a.pay_way,a.approve_flag,a.oper_id,a.oper_date,a.deal_man,  ");
            strSqlB.Append(" a.approve_man,a.approve_date,a.other1,a.branch_no,a.voucher_no,a.create_branch,b.sup_name,a.visa_id,");
            strSqlB.Append(" (select ISNULL(COUNT(1),0)  from cw_t_settle_trans_bank where voucher_no = a.sheet_no) as tobank_flag,");
            strSqlB.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ");
            strSqlB.Append(" from rp_t_recpay_neet_master a,view_sup_info b ");
            strSqlB.Append(" WHERE  a.supcust_flag = 'S' and a.supcust_no = b.supcust_no ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // "-1" selects every sheet whose flag is not '0', a null flag counting as '0'; any
                // other value is a LIKE pattern, so "1" keeps flag '1' and a "%" sent by the
                // client still acts as a wildcard because only quotes are escaped.
                if (param.approve_flag == "-1")
                {
                    strSqlB.AppendFormat(" and isnull(a.approve_flag,'0') <> '0' ");
                }
                else
                {
                    strSqlB.AppendFormat(" and isnull(a.approve_flag,'0') like '{0}' ", SqlText(param.approve_flag));
                }
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // A payment sheet matches a branch when any voucher on its detail lines is listed
                // in view_sheet_branch for that branch or for '*'.
                strSqlB.AppendFormat(" and exists(select 1 from view_sheet_branch t,rp_t_recpay_neet_detail e  ");
                strSqlB.AppendFormat("  where t.sheet_no = e.voucher_no AND e.sheet_no =a.sheet_no and (t.branch_no ='{0}' or t.branch_no = '*' ) )", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSqlB.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSqlB.AppendFormat(" and a.supcust_no='{0}'", SqlText(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSqlB.AppendFormat(" and  a.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            // Both date bounds are inclusive and compared in whatever format the client sends;
            // each one is optional.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSqlB.AppendFormat(" and a.oper_date >= '{0}'", SqlText(param.beginDate));
            }
            if (!string.IsNullOrEmpty(param.endDate))
            {
                strSqlB.AppendFormat(" and a.oper_date <= '{0}'", SqlText(param.endDate));
            }

            Log.WriteDebug(typeof(BizCaiWu), " 付款单查询主单 参数sql： " + strSqlB.ToString());


            // The first attempt selects a.visa_id; if it throws, the catch logs the error and
            // rebuilds the same query without that column.
            try
            {
                dt = DbHelperSQL.QueryTable(strSqlB.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiWu), "专卖财务有的版本没有visa_id：" + strSqlB.ToString());
                Log.WriteLog(typeof(BizCaiWu), ex);

                // Must repeat every filter of the first query, so a change to one copy needs the
                // same change to the other. This second attempt is not guarded, so its exception
                // reaches the caller.
                strSqlB = new StringBuilder();
                strSqlB.Append(" SELECT a.sheet_no,a.supcust_no,dbo.fn_get_spec_branch(a.sheet_no) as branch_str,a.supcust_flag,a.total_amount, ");
                strSqlB.Append(" a.free_money,a.coin_no,a.coin_rate,a.pay_way,a.approve_flag,a.oper_id,a.oper_date,a.deal_man,  ");
                strSqlB.Append(" a.approve_man,a.approve_date,a.other1,a.branch_no,a.voucher_no,a.create_branch,b.sup_name,");
                strSqlB.Append(" (select ISNULL(COUNT(1),0)  from cw_t_settle_trans_bank where voucher_no = a.sheet_no) as tobank_flag,");
                strSqlB.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ");
                strSqlB.Append(" from rp_t_recpay_neet_master a,view_sup_info b ");
                strSqlB.Append(" WHERE  a.supcust_flag = 'S' and a.supcust_no = b.supcust_no ");

                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    if (param.approve_flag == "-1")
                    {
                        strSqlB.AppendFormat(" and isnull(a.approve_flag,'0') <> '0' ");
                    }
                    else
                    {
                        strSqlB.AppendFormat(" and isnull(a.approve_flag,'0') like '{0}' ", SqlText(param.approve_flag));
                    }
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    strSqlB.AppendFormat(" and exists(select 1 from view_sheet_branch t,rp_t_recpay_neet_detail e  ");
                    strSqlB.AppendFormat("  where t.sheet_no = e.voucher_no AND e.sheet_no =a.sheet_no and (t.branch_no ='{0}' or t.branch_no = '*' ) )", SqlText(param.branchNo));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSqlB.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    strSqlB.AppendFormat(" and a.supcust_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSqlB.AppendFormat(" and  a.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSqlB.AppendFormat(" and a.oper_date >= '{0}'", SqlText(param.beginDate));
                }
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSqlB.AppendFormat(" and a.oper_date <= '{0}'", SqlText(param.endDate));
                }

                Log.WriteDebug(typeof(BizCaiWu), " 付款单查询主单 参数sql： " + strSqlB.ToString());

                dt = DbHelperSQL.QueryTable(strSqlB.ToString());
            }


            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by column name onto rp_t_recpay_neet_masterResult before being
                // serialized into oResult.
                var query = JsonHelp.DataTableChangeList<rp_t_recpay_neet_masterResult>(dt);

                result.oResult = JsonHelp.ToString(query);
            }
            else
            {
                errorEr = ErrorCode.CodeIsNull;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 付款单查询明细
        /// </summary>
        /// <returns></returns>
        public override Result SelectFKDetail(PosOrderParam param)
        {
            var result = new Result();
            var dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            var strSql = string.Empty;
            var strSqlB = new StringBuilder();

            // this_pay is the sheet's total to pay minus what was already paid, with missing paid
            // amounts read as 0: pay_amount 100, pay_free 5, ypay_amt 60, ypay_free null gives 105
            // - 60 = 45. choose_flag is always '1'.
            strSqlB.Append(" select a.flow_no,a.sheet_no,a.voucher_no,a.sheet_amount,a.paid_amount,a.paid_free,a.pay_amount,a.pay_free, ");
            strSqlB.Append(" a.memo,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.pay_date,a.coin_no,a.coin_rate,b.coin_rate as master_coin_rate, ");
            strSqlB.Append(" isnull(c.ypay_amt,0) as ypay_amt,isnull(c.ypay_free,0) as ypay_free,'1' as choose_flag,a.branch_jg, ");
            strSqlB.Append(" dbo.fn_get_spec_branch(a.voucher_no) as branch_str,((a.pay_amount+ a.pay_free)-(isnull(c.ypay_amt,0)+isnull(c.ypay_free,0))) as this_pay  ");
            strSqlB.Append(" FROM rp_t_recpay_neet_detail a    ");

            // Comma joins act as inner joins, so a detail line appears only when its master is a
            // supplier sheet and its voucher has a row in rp_t_recpay_record_info.
            strSqlB.Append(", rp_t_recpay_neet_master b ,rp_t_recpay_record_info c ");
            // sheetNo is not checked first; a null value formats as an empty literal and the query
            // returns no rows.
            strSqlB.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            strSqlB.Append("  and a.sheet_no = b.sheet_no  and a.voucher_no = c.sheet_no and b.supcust_flag = 'S' ");

            Log.WriteDebug(typeof(BizCaiWu), "付款单查询明细 参数sql： " + strSqlB.ToString());


            // Unlike the master query there is no try here, so a database error propagates to the
            // caller.
            dt = DbHelperSQL.QueryTable(strSqlB.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var query = JsonHelp.DataTableChangeList<rp_t_recpay_neet_detailResult>(dt);

                result.oResult = JsonHelp.ToString(query);
            }
            else
            {
                errorEr = ErrorCode.CodeIsNull;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        #endregion


        #region 现金收入、支出、银行转帐单查询
        /// <summary>
        /// 现金收入、支出、银行转帐单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCashMaster(PosOrderParam param)
        {
            var result = new Result();
            var dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            var strSql = string.Empty;
            var strSqlB = new StringBuilder();

            strSqlB.Append(" SELECT a.sheet_no,a.branch_no,a.voucher_no,a.visa_id,a.visa_in,a.pay_way,a.coin_no,a.coin_rate,a.deal_man,a.oper_id,a.oper_date,");
            strSqlB.Append("a.bill_total,a.bill_flag,a.approve_flag,a.approve_man,a.approve_date,a.other1,a.other2,a.other3,a.num1,a.num2, a.num3,a.cm_flag, ");
            strSqlB.Append("dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status , ");

            // print_flag reads 已打印 when any change record for the sheet has a print count above 0
            // and is empty otherwise; the nolock hint reads the table without waiting on locks.
            strSqlB.Append("case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag , ");

            // For supcust_flag 'T' the raw supcust_no is shown as the name; otherwise the joined
            // supplier name is used, and the left join keeps sheets with no match, giving a null
            // sup_name.
            strSqlB.Append("a.supcust_flag,case when a.supcust_flag = 'T' Then a.supcust_no else b.sup_name end as sup_name ");
            strSqlB.Append(" from bank_t_cash_master a left join bi_t_supcust_info b on a.supcust_flag = b.supcust_flag and a.supcust_no = b.supcust_no ");


            // 1 = 1 lets every optional filter below start with "and".
            strSqlB.Append(" WHERE  1 = 1 ");
            if (!string.IsNullOrWhiteSpace(param.supcust_flag))
            {
                strSqlB.AppendFormat("  and  a.supcust_flag = '{0}'   ", SqlText(param.supcust_flag));
            }

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                if (param.approve_flag == "-1")
                {
                    strSqlB.AppendFormat(" and (isnull(a.approve_flag,'0') <> '0' ) ");
                }
                else
                {
                    strSqlB.AppendFormat(" and (isnull(a.approve_flag,'0') like '{0}') ", SqlText(param.approve_flag));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSqlB.AppendFormat(" and a.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.bill_flag))
            {
                strSqlB.AppendFormat("  AND ( a.bill_flag = '{0}' ) ", SqlText(param.bill_flag));
            }

            if (!string.IsNullOrWhiteSpace(param.visa_in))
            {
                strSqlB.AppendFormat("  AND ( a.visa_in = '{0}' ) ", SqlText(param.visa_in));
            }

            if (!string.IsNullOrWhiteSpace(param.visa_id))
            {
                strSqlB.AppendFormat("  AND ( a.visa_id = '{0}' ) ", SqlText(param.visa_id));
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Compares only the first two characters of the sheet's branch_no: branch_no
                // '0102' matches branchNo '01', and a sheet stored with '*' matches any branchNo.
                strSqlB.AppendFormat(" And ( left(a.branch_no,2) in ('{0}','*')) ", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Unlike the payment query, sheetNo here is a substring match, so "12" finds every
                // sheet number containing 12.
                strSqlB.AppendFormat(" and  a.sheet_no like '%{0}%'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSqlB.AppendFormat(" and a.oper_date >= '{0}'", SqlText(param.beginDate));
            }
            if (!string.IsNullOrEmpty(param.endDate))
            {
                strSqlB.AppendFormat(" and a.oper_date <= '{0}'", SqlText(param.endDate));
            }
            strSqlB.Append(" ORDER BY A.SHEET_NO ");
            Log.WriteDebug(typeof(BizCaiWu), " 现金收入、支出、银行转帐查询主表 参数sql： " + strSqlB.ToString());

            // A failing query returns with bResult still false and the database message in errMsg,
            // rather than throwing.
            try
            {
                dt = DbHelperSQL.QueryTable(strSqlB.ToString());
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizCaiWu), "现金收入、支出、银行转帐查询主表错误：" + strSqlB.ToString());
                Log.WriteLog(typeof(BizCaiWu), err);
                result.errMsg = "现金收入、支出、银行转帐查询主表错误：" + err.Message;
                return result;
            }


            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var query = JsonHelp.DataTableChangeList<bank_t_cash_master>(dt);

                result.oResult = JsonHelp.ToString(query);
            }
            else
            {
                errorEr = ErrorCode.CodeIsNull;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 现金收入、支出、银行转帐查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCashDetail(PosOrderParam param)
        {
            var result = new Result();
            var dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            var strSql = string.Empty;
            var strSqlB = new StringBuilder();
            // Lines come back in flow_id order so the client sees them in entry order; an unknown
            // sheetNo yields the CodeIsNull result.
            strSqlB.Append("select sheet_no,type_no,bill_cash,memo,flow_id,other1  ");
            strSqlB.Append(" FROM bank_t_cash_detail  ");
            strSqlB.AppendFormat(" WHERE  sheet_no='{0}'  ORDER BY flow_id ASC  ", SqlText(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiWu), "现金收入、支出、银行转帐查询明细 参数sql： " + strSqlB.ToString());

            dt = DbHelperSQL.QueryTable(strSqlB.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var query = JsonHelp.DataTableChangeList<bank_t_cash_detail>(dt);

                result.oResult = JsonHelp.ToString(query);
            }
            else
            {
                errorEr = ErrorCode.CodeIsNull;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

        #endregion
    }
}
