/*
 * Builds a stored-value card statement for one member. It checks softid, defaults the date range
 * to today, and resolves the entered number to a card_id through pos_t_vip_info. Next it runs
 * pr_vip_create_flow to fill pos_t_vip_flow_tmp for that card and range, then joins that table
 * with view_vip_info under card, optional sheet and branch filters, returning the rows as a JSON
 * list of VipStoredResult. The temp table is read only after the procedure has run. Every user
 * value placed in SQL text passes through SqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.ServiceProcess;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;


namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 自营：软件会员储值卡
    /// </summary>
    public class BizHuiYuanReport : IHuiYuanReport
    {
        /// <summary>
        /// 会员储值卡报表
        /// </summary> 
        /// <param name="param"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result SelVipStoredReport(VipStoredParam param)
        {
            Result ret = new Result();
            ret.bResult = false;
            // A null param or any softid other than -7 is rejected before any query.
            if (param == null || param.softid != -7)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Missing dates default to the whole current day, ending at 23:59:59.900.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            StringBuilder SbsqlText = new StringBuilder();
            var branch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            SbsqlText = new StringBuilder();
            SbsqlText.Append(" SELECT card_id,card_type,vip_name,vip_sex,vip_add,vip_tel,vip_mobile,vip_sfz FROM pos_t_vip_info ");
            // One input is tried as card number, inner card number, mobile or phone. If several
            // members match, the first returned row supplies card_id.
            SbsqlText.AppendFormat(" WHERE ( (card_id = '{0}' or card_inid = '{0}')) or ( vip_mobile = '{0}') or ( vip_tel = '{0}')  ", SqlText(param.vip_no));
            DataTable cardTable = DbHelperSQL.QueryTable(SbsqlText.ToString());
            if (cardTable == null || cardTable.Rows == null || cardTable.Rows.Count <= 0)
            {
                ret.errMsg = "输入的卡号不存在";
                ret.bResult = false;
                return ret;
            }

            string cardId = UtilityHandler.ToStringEx(cardTable.Rows[0]["card_id"]);
            SbsqlText = new StringBuilder();
            // The fourth argument is the fixed value 'money'. The call runs through ExecuteSqlTran
            // as a one-statement transaction.
            SbsqlText.AppendFormat("pr_vip_create_flow '{0}','{1}','{2}','{3}'"
                                        , SqlText(cardId), SqlText(param.beginDate), SqlText(param.endDate), "money");

            Log.WriteDebug(typeof(BizAndroidCuXiao), "会员储值卡报表：" + UtilityHandler.ToStringEx(SbsqlText));

            StringBuilder SbsqlText1 = new StringBuilder();
            List<string> sqlList = new List<string>();
            sqlList.Add("exec " + SbsqlText.ToString());
            DbHelperSQL.ExecuteSqlTran(sqlList);



            SbsqlText = new StringBuilder();

            SbsqlText.Append(" select a.flow_no, a.branch_no, a.flow_id, a.oper_id, a.oper_date, a.card_id, a.oper_type, a.old_money, ");
            // Types 'g' and 'f' flip the sign, so an oper_money of 50 with type 'g' is reported as
            // -50.
            SbsqlText.Append(" case when a.oper_type in('g','f') then - a.oper_money else a.oper_money end as oper_money, ");
            SbsqlText.Append(" a.new_money, a.money_type, a.oper_show, a.other1, a.sheet_no as sheet, a.pay_way, a.card_type, ");
            SbsqlText.Append(" a.sale_man, b.vip_name, b.vip_sex, b.vip_add, b.vip_zip, b.vip_tel, b.vip_email, b.vip_tax, ");
            SbsqlText.Append(" b.vip_cons_amount, b.card_status,  b.vip_start_date, b.vip_end_date,  ");
            SbsqlText.Append(" b.vip_integral, b.integral_inout, b.inout_date, b.card_inid, b.parent_id, b.is_saving, b.birthday,  ");
            SbsqlText.Append(" b.least_cash, b.spare_cash, b.pay_num, b.is_integral, b.vip_pass, b.make_man, b.cm_branch,  ");
            SbsqlText.Append(" b.vip_save, b.vip_sfz, b.make_date, b.delay_num, b.valid_control, b.discount_cash, b.publish_branch,  ");
            SbsqlText.Append(" b.down_flag, b.baby1_birthday, b.baby2_birthday, b.vip_mobile, b.vip_adviser, a.give_amt, a.flow_from ");
            SbsqlText.Append(" from pos_t_vip_flow_tmp a,  view_vip_info b  ");

            StringBuilder Sbwhere = new StringBuilder();
            Sbwhere.Append(" where a.card_id = b.card_id  ");
            Sbwhere.AppendFormat(" And ( a.card_id = '{0}')   ", SqlText(cardId));
            if (!string.IsNullOrWhiteSpace(param.sheet_no))
                Sbwhere.AppendFormat(" And ( a.sheet_no = '{0}')   ", SqlText(param.sheet_no));
            // A null or empty branch_no yields like '%', which matches every branch. Rows with
            // branch '*' or no branch are also allowed.
            Sbwhere.AppendFormat(" And ( a.branch_no in (select branch_no from bi_t_branch_info where branch_no like '{0}%') or a.branch_no='*'  or isnull(a.branch_no,'') = '' )  ", SqlText(param.branch_no));

            SbsqlText.Append(UtilityHandler.ToStringEx(Sbwhere));

            MILELOR.Utility.Log.WriteDebug(typeof(BizHuiYuanReport), "会员储值卡报表：" + MILELOR.Utility.UtilityHandler.ToStringEx(SbsqlText));

            DataTable inof = DbHelperSQL.QueryTable(SbsqlText.ToString());
            // No flow rows gives success with oResult and errMsg left unset.
            if (inof == null || inof.Rows == null || inof.Rows.Count <= 0)
            {
                ret.bResult = true;
                return ret;
            }


            List<VipStoredResult> models = MILELOR.Utility.JsonHelp.DataTableChangeList<VipStoredResult>(inof);
            ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<VipStoredResult>>(models);
            ret.errMsg = "成功";

            ret.bResult = true;
            return ret;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value stays null, which AppendFormat writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
