/*
 * Answers mobile queries for payment sheets and for cash income, expense and bank-transfer sheets,
 * each as a master list plus a detail lookup by sheet number. Each method first rejects a null
 * param or a softid other than -7. It then builds SQL, adding filters from the request as quoted
 * literals passed through EscapeSql, logs that SQL and runs it with DbHelperSQL.QueryTable.
 * Finally it serializes the typed rows into oResult. An empty result still sets bResult true, with
 * sErrCode holding the NullResult code that is also stored in the shared errorEr field.
 */
namespace MILELOR.Mobile.BLL.ZY
{
	public class BizCaiWu : ICaiWu
	{
		/// <summary>
		/// Instance state shared by all four methods; the shown code only sets it to NullResult
		/// when a query returns no rows and never clears it, so it reflects the last empty result
		/// rather than the current call.
		/// </summary>
		private MILELOR.Mobile.Model.ErrorCode errorEr;
		/// <summary>
		/// Doubles each single quote so the value stays one string literal inside the '...' quotes
		/// the callers wrap it in, e.g. O'Neil becomes O''Neil; null comes back as null, which
		/// AppendFormat then writes as an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		public override MILELOR.Mobile.Model.Result SelectFKMaster(MILELOR.Mobile.Model.PosOrderParam param)
		{
			MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
			System.Data.DataTable dt = new System.Data.DataTable();
			result.bResult = false;
			// Only a request with softid exactly -7 gets past this point; anything else returns
			// bResult false with an error message about the enterprise ID, and the same check
			// opens every query method here.
			if (param == null || param.softid != -7)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			string errmsg = string.Empty;
			System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
			sbSQL.Append(" SELECT a.sheet_no,a.supcust_no,dbo.fn_get_spec_branch(a.sheet_no) as branch_str,a.supcust_flag, ");
			sbSQL.Append(" a.total_amount,a.free_money,a.coin_no,a.coin_rate,a.pay_way,a.approve_flag,a.oper_id,a.oper_date,a.deal_man,  ");
			sbSQL.Append(" a.approve_man,a.approve_date,a.other1,a.branch_no,a.voucher_no,a.create_branch,b.sup_name,a.visa_id,");
			// Counts cw_t_settle_trans_bank rows whose voucher_no is this sheet, so 0 means none
			// and any positive number means at least one such row exists.
			sbSQL.Append(" (select ISNULL(COUNT(1),0)  from cw_t_settle_trans_bank where voucher_no = a.sheet_no) as tobank_flag,");
			sbSQL.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ");
			sbSQL.Append(" from rp_t_recpay_neet_master a,view_sup_info b ");
			// Only supplier-side rows (flag 'S') with a matching view_sup_info entry are returned,
			// because this is an inner join; the fixed WHERE also lets every optional filter begin
			// with " and ".
			sbSQL.Append(" WHERE  a.supcust_flag = 'S' and a.supcust_no = b.supcust_no ");
			if (!string.IsNullOrWhiteSpace(param.approve_flag))
			{
				// The value "-1" acts as a switch: it selects every sheet whose approve_flag is
				// set and not '0', and because a null flag is treated as '0' those rows are
				// excluded too.
				if (param.approve_flag == "-1")
				{
					sbSQL.AppendFormat(" and isnull(a.approve_flag,'0') <> '0' ");
				}
				else
				{
					// Any other value goes to LIKE, so it matches exactly unless the caller
					// includes wildcards such as %.
					sbSQL.AppendFormat(" and isnull(a.approve_flag,'0') like '{0}' ", EscapeSql(param.approve_flag));
				}
			}
			if (!string.IsNullOrWhiteSpace(param.branchNo))
			{
				// Keeps a payment sheet if any of its detail rows points, through voucher_no, to a
				// sheet listed in view_sheet_branch for the requested branch or for the '*' entry.
				sbSQL.AppendFormat(" and exists(select 1 from view_sheet_branch t,rp_t_recpay_neet_detail e  ", new object[0]);
				sbSQL.AppendFormat("  where t.sheet_no = e.voucher_no AND e.sheet_no =a.sheet_no and (t.branch_no ='{0}' or t.branch_no = '*' ) )", EscapeSql(param.branchNo));
			}
			if (!string.IsNullOrWhiteSpace(param.sup_no))
			{
				sbSQL.AppendFormat(" and a.supcust_no='{0}'", EscapeSql(param.sup_no));
			}
			if (!string.IsNullOrWhiteSpace(param.sheetNo))
			{
				sbSQL.AppendFormat(" and  a.sheet_no='{0}'", EscapeSql(param.sheetNo));
			}
			if (!string.IsNullOrWhiteSpace(param.oper_id))
			{
				sbSQL.AppendFormat(" and a.oper_id='{0}'", EscapeSql(param.oper_id));
			}
			// Both date bounds are inclusive and passed as literals; unlike the other filters, an
			// all-whitespace value is still appended here.
			if (!string.IsNullOrEmpty(param.beginDate))
			{
				sbSQL.AppendFormat(" and a.oper_date >= '{0}'", EscapeSql(param.beginDate));
			}
			if (!string.IsNullOrEmpty(param.endDate))
			{
				sbSQL.AppendFormat(" and a.oper_date <= '{0}'", EscapeSql(param.endDate));
			}
			MILELOR.Utility.Log.WriteDebug(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), " 付款单查询主单 参数sql： " + sbSQL.ToString());
			dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sbSQL.ToString());
			// No rows is not treated as a failure: bResult still ends true, and the caller tells
			// the two cases apart by sErrCode.
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				System.Collections.Generic.List<MILELOR.Mobile.Model.rp_t_recpay_neet_masterResult> list = MILELOR.Utility.JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.rp_t_recpay_neet_masterResult>(dt);
				result.oResult = MILELOR.Utility.JsonHelp.ToString(list);
			}
			else
			{
				this.errorEr = MILELOR.Mobile.Model.ErrorCode.NullResult;
				result.sErrCode = ((int)this.errorEr).ToString();
			}
			result.bResult = true;
			return result;
		}
		public override MILELOR.Mobile.Model.Result SelectFKDetail(MILELOR.Mobile.Model.PosOrderParam param)
		{
			MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
			System.Data.DataTable dt = new System.Data.DataTable();
			result.bResult = false;
			if (param == null || param.softid != -7)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			string errmsg = string.Empty;
			System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
			sbSQL.Append(" select a.flow_no,a.sheet_no,a.voucher_no,a.sheet_amount,a.paid_amount,a.paid_free,a.pay_amount,a.pay_free, ");
			sbSQL.Append(" a.memo,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.pay_date,a.coin_no,a.coin_rate,b.coin_rate as master_coin_rate, ");
			sbSQL.Append(" isnull(c.paid_amount,0) as ypay_amt,isnull(c.paid_free,0) as ypay_free,'1' as choose_flag,a.branch_jg, ");
			// this_pay is what remains to pay on the line after what the branch record has already
			// paid; for example pay_amount 100 and pay_free 5 with a recorded paid_amount 60 and
			// paid_free 0 gives 45, and with no record row the full 105 remains.
			sbSQL.Append(" dbo.fn_get_spec_branch(a.voucher_no) as branch_str,((a.pay_amount+ a.pay_free)-(isnull(c.paid_amount,0)+isnull(c.paid_free,0))) as this_pay ");
			sbSQL.Append(" FROM rp_t_recpay_neet_detail a    ");
			// Left join keyed on the line's branch_jg and voucher_no, so a line with no branch
			// payment record is still returned, with its paid values turned into 0 by the isnull
			// calls above.
			sbSQL.Append(" left join rp_t_recpay_record_branch_detail c on a.branch_jg = c.branch_no and a.voucher_no = c.sheet_no  ");
			sbSQL.Append(" , rp_t_recpay_neet_master b  ");
			// sheetNo is appended here without a null or blank check.
			sbSQL.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
			// The join to the master limits details to supplier-side sheets, so a sheet whose
			// master is not flagged 'S' returns no rows.
			sbSQL.Append("  and a.sheet_no = b.sheet_no and b.supcust_flag = 'S'");
			MILELOR.Utility.Log.WriteDebug(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), "付款单查询明细 参数sql： " + sbSQL.ToString());
			dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sbSQL.ToString());
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				System.Collections.Generic.List<MILELOR.Mobile.Model.rp_t_recpay_neet_detailResult> list = MILELOR.Utility.JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.rp_t_recpay_neet_detailResult>(dt);
				result.oResult = MILELOR.Utility.JsonHelp.ToString(list);
			}
			else
			{
				this.errorEr = MILELOR.Mobile.Model.ErrorCode.NullResult;
				result.sErrCode = ((int)this.errorEr).ToString();
			}
			result.bResult = true;
			return result;
		}
		public override MILELOR.Mobile.Model.Result SelectCashMaster(MILELOR.Mobile.Model.PosOrderParam param)
		{
			MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
			System.Data.DataTable dt = new System.Data.DataTable();
			result.bResult = false;
			if (param == null || param.softid != -7)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			string errmsg = string.Empty;
			System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
			sbSQL.Append(" SELECT a.sheet_no,a.branch_no,a.voucher_no,a.visa_id,a.visa_in,a.pay_way,a.coin_no,a.coin_rate,a.deal_man,a.oper_id,a.oper_date,");
			sbSQL.Append("a.bill_total,a.bill_flag,a.approve_flag,a.approve_man,a.approve_date,a.other1,a.other2,a.other3,a.num1,a.num2, a.num3,a.cm_flag, ");
			sbSQL.Append("dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status , ");
			// Marks the sheet '已打印' (printed) when its highest prn_times in sys_t_sheet_change is
			// above 0, read with nolock; otherwise the column holds an empty string.
			sbSQL.Append("case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag , ");
			// For flag 'T' the stored supcust_no itself is shown as the name; otherwise the joined
			// name is shown, which is null when the left join finds no match on flag and trimmed
			// number.
			sbSQL.Append("a.supcust_flag,case when a.supcust_flag = 'T' Then a.supcust_no else b.sup_name end as sup_name ");
			sbSQL.Append(" from bank_t_cash_master a left join bi_t_supcust_info b on a.supcust_flag = b.supcust_flag and a.supcust_no =LTrim(RTrim(b.supcust_no)) ");
			// 1 = 1 lets each optional filter below begin with " and ", whichever filters are
			// present.
			sbSQL.Append(" WHERE  1 = 1 ");
			if (!string.IsNullOrWhiteSpace(param.supcust_flag))
			{
				sbSQL.AppendFormat("  and  a.supcust_flag = '{0}'   ", EscapeSql(param.supcust_flag));
			}
			if (!string.IsNullOrWhiteSpace(param.approve_flag))
			{
				if (param.approve_flag == "-1")
				{
					sbSQL.AppendFormat(" and (isnull(a.approve_flag,'0') <> '0' ) ", new object[0]);
				}
				else
				{
					sbSQL.AppendFormat(" and (isnull(a.approve_flag,'0') like '{0}') ", EscapeSql(param.approve_flag));
				}
			}
			if (!string.IsNullOrWhiteSpace(param.oper_id))
			{
				sbSQL.AppendFormat(" and a.oper_id='{0}'", EscapeSql(param.oper_id));
			}
			if (!string.IsNullOrWhiteSpace(param.bill_flag))
			{
				sbSQL.AppendFormat("  AND ( a.bill_flag = '{0}' ) ", EscapeSql(param.bill_flag));
			}
			if (!string.IsNullOrWhiteSpace(param.visa_in))
			{
				sbSQL.AppendFormat("  AND ( a.visa_in = '{0}' ) ", EscapeSql(param.visa_in));
			}
			if (!string.IsNullOrWhiteSpace(param.visa_id))
			{
				sbSQL.AppendFormat("  AND ( a.visa_id = '{0}' ) ", EscapeSql(param.visa_id));
			}
			if (!string.IsNullOrWhiteSpace(param.branchNo))
			{
				// Only the first two characters of the sheet's branch_no are compared, so branchNo
				// "01" matches branch "0102", a longer branchNo never matches, and rows whose
				// branch prefix is '*' match any request.
				sbSQL.AppendFormat(" And ( left(a.branch_no,2) in ('{0}','*')) ", EscapeSql(param.branchNo));
			}
			if (!string.IsNullOrWhiteSpace(param.sheetNo))
			{
				// Unlike the payment query, this is a substring match, so "12" finds every sheet
				// number containing 12.
				sbSQL.AppendFormat(" and  a.sheet_no like '%{0}%'", EscapeSql(param.sheetNo));
			}
			if (!string.IsNullOrEmpty(param.beginDate))
			{
				sbSQL.AppendFormat(" and a.oper_date >= '{0}'", EscapeSql(param.beginDate));
			}
			if (!string.IsNullOrEmpty(param.endDate))
			{
				sbSQL.AppendFormat(" and a.oper_date <= '{0}'", EscapeSql(param.endDate));
			}
			// Results are sorted by sheet number only in this query; the payment master query sets
			// no order.
			sbSQL.Append(" ORDER BY A.SHEET_NO ");
			MILELOR.Utility.Log.WriteDebug(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), " 现金收入、支出、银行转帐查询主表 参数sql： " + sbSQL.ToString());
			// A failed query is logged with its SQL and the exception and returns bResult false
			// with a generic message, instead of propagating as it does in the other three
			// methods.
			try
			{
				dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sbSQL.ToString());
			}
			catch (System.Exception ex)
			{
				MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), "现金收入、支出、银行转帐查询主表错误：" + sbSQL.ToString());
				MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), ex);
				result.errMsg = "现金收入、支出、银行转帐查询主表错误";
				return result;
			}
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				System.Collections.Generic.List<MILELOR.Mobile.Model.bank_t_cash_master> list = MILELOR.Utility.JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.bank_t_cash_master>(dt);
				result.oResult = MILELOR.Utility.JsonHelp.ToString(list);
			}
			else
			{
				this.errorEr = MILELOR.Mobile.Model.ErrorCode.NullResult;
				result.sErrCode = ((int)this.errorEr).ToString();
			}
			result.bResult = true;
			return result;
		}
		public override MILELOR.Mobile.Model.Result SelectCashDetail(MILELOR.Mobile.Model.PosOrderParam param)
		{
			MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
			System.Data.DataTable dt = new System.Data.DataTable();
			result.bResult = false;
			if (param == null || param.softid != -7)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			string errmsg = string.Empty;
			System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
			sbSQL.Append("select sheet_no,type_no,bill_cash,memo,flow_id,other1  ");
			sbSQL.Append(" FROM bank_t_cash_detail  ");
			// Detail lines come back in flow_id order; sheetNo is used without a null or blank
			// check.
			sbSQL.AppendFormat(" WHERE  sheet_no='{0}'  ORDER BY flow_id ASC  ", EscapeSql(param.sheetNo));
			MILELOR.Utility.Log.WriteDebug(typeof(MILELOR.Mobile.BLL.ZY.BizCaiWu), "现金收入、支出、银行转帐查询明细 参数sql： " + sbSQL.ToString());
			dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sbSQL.ToString());
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				System.Collections.Generic.List<MILELOR.Mobile.Model.bank_t_cash_detail> list = MILELOR.Utility.JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.bank_t_cash_detail>(dt);
				result.oResult = MILELOR.Utility.JsonHelp.ToString(list);
			}
			else
			{
				this.errorEr = MILELOR.Mobile.Model.ErrorCode.NullResult;
				result.sErrCode = ((int)this.errorEr).ToString();
			}
			result.bResult = true;
			return result;
		}
	}
}
