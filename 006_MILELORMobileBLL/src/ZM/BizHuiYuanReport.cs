/*
 * Looks up a member by card number, internal card id, mobile or phone, then runs
 * pr_vip_create_flow to fill pos_t_vip_flow_tmp for that card and date range. It then reads that
 * table joined with view_vip_info, filtered by card, optional sheet and branch prefix, and returns
 * the rows as JSON in Result.oResult. The procedure must run before the select, which reads the
 * rows it writes. Values are put into SQL text through SqlText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Utility;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 会员储值卡报表
    /// </summary>
    public class BizHuiYuanReport : IHuiYuanReport
    {
        /// <summary>
        /// Returns bResult false with errMsg on bad input or an unknown card. Otherwise it returns
        /// true, setting oResult only when flow rows exist, so an empty range still gives true with
        /// no oResult.
        /// </summary>
        public override Result SelVipStoredReport(VipStoredParam param)
        {
            Result result = new MILELOR.Mobile.Model.Result();
            result.bResult = false;

            // A null param, or any softid other than -4, is rejected.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A missing beginDate becomes the start of today, for example "2024-05-01
                // 00:00:00.000" on that day.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }


            StringBuilder stb = new StringBuilder();
            string branch_no = param.branch_no;

            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }


            stb = new StringBuilder();
            stb.Append(" SELECT card_id,card_type,vip_name,vip_sex,vip_add,vip_tel,vip_mobile,vip_sfz FROM pos_t_vip_info ");
            // One value is matched against card_id, card_inid, vip_mobile and vip_tel, so more
            // than one member can match.
            stb.AppendFormat(" WHERE ( (card_id = '{0}' or card_inid = '{0}')) or ( vip_mobile = '{0}') or ( vip_tel = '{0}')  ", SqlText(param.vip_no));
            DataTable dt = DbHelperSQL.QueryTable(stb.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                result.errMsg = "输入的卡号不存在";
                result.bResult = false;
                return result;
            }


            stb = new StringBuilder();
            // Only the first matching row's card_id is used for the flow and the report.
            string card_id = dt.Rows[0]["card_id"].ToStringEx();
            // The fourth argument to the procedure is always the literal "money".
            stb.AppendFormat("pr_vip_create_flow '{0}','{1}','{2}','{3}'", SqlText(card_id), SqlText(param.beginDate), SqlText(param.endDate), "money");
            Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "会员储值卡报表：" + stb.ToStringEx());


            //执行存储过程生成会员消费流水记录
            StringBuilder stb3 = new StringBuilder();
            List<string> stb3List = new List<string>();
            // The call is prefixed with exec and run as a one-statement transaction list.
            stb3List.Add("exec " + stb.ToString());
            DbHelperSQL.ExecuteSqlTran(stb3List);

            stb = new StringBuilder();
            stb.Append(" select a.flow_no, a.branch_no, a.flow_id, a.oper_id, a.oper_date, a.card_id, a.oper_type, a.old_money, ");
            // For oper_type g or f the amount's sign is flipped, so an oper_money of 50 is
            // reported as -50.
            stb.Append(" case when a.oper_type in('g','f') then - a.oper_money else a.oper_money end as oper_money, ");
            stb.Append(" a.new_money, a.money_type, a.oper_show, a.other1, a.sheet_no as sheet, a.pay_way, a.card_type, ");
            stb.Append(" a.sale_man, b.vip_name, b.vip_sex, b.vip_add, b.vip_zip, b.vip_tel, b.vip_email, b.vip_tax, ");
            stb.Append(" b.vip_cons_amount, b.card_status,  b.vip_start_date, b.vip_end_date,  ");
            stb.Append(" b.vip_integral, b.integral_inout, b.inout_date, b.card_inid, b.parent_id, b.is_saving, b.birthday,  ");
            stb.Append(" b.least_cash, b.spare_cash, b.pay_num, b.is_integral, b.vip_pass, b.make_man, b.cm_branch,  ");
            stb.Append(" b.vip_save, b.vip_sfz, b.make_date, b.delay_num, b.valid_control, b.discount_cash, b.publish_branch,  ");
            stb.Append(" b.down_flag, b.baby1_birthday, b.baby2_birthday, b.vip_mobile, b.vip_adviser, a.give_amt, a.flow_from ");
            stb.Append(" from pos_t_vip_flow_tmp a,  view_vip_info b  ");

            var tempBuilder = new StringBuilder();
            tempBuilder.Append(" where a.card_id = b.card_id  ");
            tempBuilder.AppendFormat(" And ( a.card_id = '{0}')   ", SqlText(card_id));
            if (!string.IsNullOrWhiteSpace(param.sheet_no))
                tempBuilder.AppendFormat(" And ( a.sheet_no = '{0}')   ", SqlText(param.sheet_no));
            // Uses param.branch_no as given. When it is null or empty, the pattern becomes '%' and
            // matches every branch. Rows whose branch is '*', null or empty are always kept.
            tempBuilder.AppendFormat(" And ( a.branch_no in (select branch_no from bi_t_branch_info where branch_no like '{0}%') or a.branch_no='*'  or isnull(a.branch_no,'') = '' )  ", SqlText(param.branch_no));
            stb.Append(tempBuilder.ToStringEx());
            Log.WriteDebug(typeof(BizHuiYuanReport), "会员储值卡报表：" + stb.ToStringEx());
            DataTable table1 = DbHelperSQL.QueryTable(stb.ToString());
            if (table1 != null && table1.Rows != null && table1.Rows.Count > 0)
            {
                // Each row is mapped to a VipStoredResult, and the list is serialized to a string.
                List<VipStoredResult> list = JsonHelp.DataTableChangeList<VipStoredResult>(table1);
                result.oResult = JsonHelp.ToString<List<VipStoredResult>>(list);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien. Null stays null, which AppendFormat writes as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
