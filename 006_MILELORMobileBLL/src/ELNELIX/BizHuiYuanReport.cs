/*
 * Looks up a member card by number, inner number, mobile or phone, and rebuilds that card's
 * stored-value flow for a date range by running pr_vip_create_flow. It then reads the rebuilt rows
 * from pos_t_vip_flow_tmp joined with pos_t_vip_info and returns them as a JSON list. The
 * procedure must run before the select, because the select reads only what the procedure left in
 * the temp table. Missing dates default to the whole of the current day. Validation failures
 * return with bResult false; any run that reaches the query returns true, even with no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 会员储值卡业务
    /// </summary>
    public class BizHuiYuanReport : IHuiYuanReport
    {
        /// <summary>
        /// 查询会员储值卡流水记录接口
        /// </summary>
        public override Result SelVipStoredReport(VipStoredParam param)
        {
            Result result = new Result();
            // Starts as failure so every early return below reports false without setting it
            // again.
            result.bResult = false;

            // A null param is rejected, and so is any softid other than exactly -5.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 默认值
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {

                // Defaults to midnight at the start of today, written as "yyyy-MM-dd
                // 00:00:00.000".
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd")+" 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {

                // Defaults to the end of today; the time is 23:59:59.900 rather than .999.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            #endregion

            #region 检查会员卡是否存在
            StringBuilder sb1 = new StringBuilder();
            sb1 = new StringBuilder();
            sb1.Append(" SELECT card_id,card_type,vip_name,vip_sex,vip_add,vip_tel,vip_mobile,vip_sfz FROM pos_t_vip_info ");
            // The one escaped input is compared against four columns, so several members can
            // match; only the first row is used below.
            sb1.AppendFormat(" WHERE ( (card_id = '{0}' or card_inid = '{0}')) or ( vip_mobile = '{0}') or ( vip_tel = '{0}')  ", SqlEscape(param.vip_no));
            DataTable dtviptype = DbHelperSQL.QueryTable(sb1.ToString());
            if (dtviptype == null || dtviptype.Rows == null || dtviptype.Rows.Count <= 0)
            {
                result.errMsg = "输入的卡号不存在";
                result.bResult = false;
                return result;
            }
            #endregion

            #region 重新组装语句
            StringBuilder sbfzzmExec = new StringBuilder();
            // Takes card_id from the first matching row, whichever column matched.
            string cardId = Convert.ToString(dtviptype.Rows[0]["card_id"]);
            // The procedure is run with the card_id found above, so the flow rows are keyed by
            // the member's card number whatever the caller typed.
            sbfzzmExec.AppendFormat("pr_vip_create_flow '{0}','{1}','{2}','{3}'", SqlEscape(cardId), SqlEscape(param.beginDate), SqlEscape(param.endDate), "money"); 

            #endregion

            #region 取出数据
            MILELOR.Utility.Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "会员储值卡报表：" + UtilityHandler.ToStringEx(sbfzzmExec));

            StringBuilder strXml = new StringBuilder();
            strXml.Append("exec " + sbfzzmExec);
            List<string> batchArray = new List<string>();
            batchArray.Add(strXml.ToString());

            // The exec is sent as a one-statement batch through the transaction helper, and it
            // completes before the select below runs.
            DbHelperSQL.ExecuteSqlTran(batchArray);
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(@"select a.flow_no, a.branch_no, a.flow_id, a.oper_id, a.oper_date, a.card_id, a.oper_type, a.old_money,
                        case when a.oper_type in('g','f') then - a.oper_money else a.oper_money end as oper_money,
                        a.new_money, a.money_type, a.oper_show, a.other1, a.sheet_no as sheet, a.pay_way, a.card_type,
                        a.sale_man, b.vip_name, b.vip_sex, b.vip_add, b.vip_zip, b.vip_tel, b.vip_email, b.vip_tax, b.vip_cons_amount,
                        b.card_status, 
                        b.vip_start_date, b.vip_end_date, 
                        b.vip_integral, b.integral_inout, b.inout_date, b.card_inid, b.parent_id, b.is_saving, b.birthday, 
                        b.least_cash, b.spare_cash, b.pay_num, b.is_integral, b.vip_pass, b.make_man, b.cm_branch, 
                        b.vip_save, b.vip_sfz, b.make_date, b.delay_num, b.valid_control, b.discount_cash, b.publish_branch, 
                        b.down_flag, b.baby1_birthday, b.baby2_birthday, b.vip_mobile, b.vip_adviser, a.give_amt, a.flow_from
                        from pos_t_vip_flow_tmp a,  pos_t_vip_info b ", param.beginDate, param.endDate);

                        StringBuilder sb11 = new StringBuilder();
                        sb11.Append(" where a.card_id = b.card_id ");
                        sb11.AppendFormat(" And ( a.card_id = '{0}')  ", SqlEscape(cardId));
            if (!string.IsNullOrWhiteSpace(param.sheet_no))
                sb11.AppendFormat(" And ( a.sheet_no = '{0}')  ", SqlEscape(param.sheet_no));
            // Matches branches whose number starts with the given prefix. A null branch_no formats
            // as empty, which gives like '%' and matches every branch. Rows whose branch is '*',
            // null or empty always pass.
            sb11.AppendFormat(" And ( a.branch_no in (select branch_no from bi_t_branch_info where branch_no like '{0}%') or a.branch_no='*' " +
                              " or isnull(a.branch_no,'') = '' ) ", SqlEscape(param.branch_no)); 
            sb.Append(UtilityHandler.ToStringEx(sb11.ToString()));

                        #endregion
            MILELOR.Utility.Log.WriteDebug(typeof(BizHuiYuanReport), "会员储值卡报表：" + UtilityHandler.ToStringEx(sb));

            DataTable _datatable = DbHelperSQL.QueryTable(sb.ToString());

            // With no rows, oResult and errMsg are left unset, but bResult is still set to true
            // below.
            if (_datatable != null && _datatable.Rows != null && _datatable.Rows.Count > 0)
            {
                List<VipStoredResult> lstReportResult = JsonHelp.DataTableChangeList<VipStoredResult>(_datatable);
                result.oResult = JsonHelp.ToString(lstReportResult);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null is returned
        /// unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
