/*
 * Uploads point-of-sale records into SQL Server: sales with their payment lines, return links,
 * third-party payment rows and member point or balance procedures. It also handles shift
 * handovers, stocktake counts, approval of an inout store sheet and an audit-log row for an
 * approval. Each upload method first collects SQL text or parameterized CommandInfo items in a
 * list, then passes the list to a DbHelperSQL transaction call, so nothing is written until every
 * input item has been validated. Sale uploads and the standalone sheet check classify an existing
 * sheet number through a ChkSheetNo overload: 1 means the number is taken by different content and
 * a new number is needed, 2 means the same upload was already stored. NewPdAdd makes the same
 * split inline. Values concatenated into SQL text go through SqlStr for quoted text and SqlNum for
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Keeps no data between calls except errorEr, so every public method builds its own statement
    /// lists and result objects from scratch.
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Holds the error code chosen most recently by SaleAdd, DealAdd or NewPdAdd. It is an
        /// instance field, so it keeps its value from one call to the next; each method reads it
        /// only right after setting it, to fill sErrCode.
        /// </summary>
        private Model.ErrorCode errorEr;

        /// <summary>
        /// Writes one audit row into sys_t_operator_log stating that sheetNo was approved by operId
        /// under module typeName; it performs no approval itself. boolReturn becomes true once the
        /// insert call returns without an exception, because the converted count from
        /// ExecuteSqlTranByUp is not compared with anything.
        /// </summary>
        public MILELOR.Mobile.Model.SaveReturnResult CheckAllOrder(string sheetNo, string operId, string typeName)
        {
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            result.boolReturn = false;
            try
            {
                List<CommandInfo> cmdList = new List<CommandInfo>();
                string strPcName = string.Empty;
                try
                {
                    // Host-name lookup has its own try block so that a lookup failure is only
                    // logged and the audit row is still written, with an empty computer name.
                    strPcName = Dns.GetHostName(); //本机名   
                }
                catch (Exception e)
                {
                    strPcName = "";
                    Log.WriteLog(this.GetType(), e);
                }
                #region 添加审核操作日志

                SqlParameter[] parameters = null;
                StringBuilder strSql_cle1 = new StringBuilder();
                strSql_cle1.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,module_name) ");
                strSql_cle1.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@module_name) ");
                // SqlClient cuts input values to the declared size, so an operId longer than 4
                // characters or a host name longer than 20 is stored truncated rather than
                // rejected.
                parameters = new SqlParameter[]
						{
							new SqlParameter("@oper_id",SqlDbType.VarChar,4),
							new SqlParameter("@computer_name",SqlDbType.VarChar,20),
							new SqlParameter("@description",SqlDbType.Text),
							new SqlParameter("@memo",SqlDbType.VarChar,60),
							new SqlParameter("@module_name",SqlDbType.VarChar,60)
				};
                parameters[0].Value = operId;
                parameters[1].Value = strPcName;
                // The description embeds the sheet number in the approval text; the memo is the
                // fixed approval word and the module name is the caller's typeName.
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                parameters[4].Value = typeName;

                cmdList.Add(new CommandInfo(strSql_cle1.ToString(), parameters));
                Log.WriteDebug(this.GetType(), "[sys_t_operator_log表]新增 参数 " + typeName);
                // A single-command list is still sent through the transactional helper, which
                // keeps this insert on the same execution path as the other uploads.
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList));
                #endregion
                result.boolReturn = true;
            }
            catch (Exception ex)
            {
                // Everything after the host-name lookup ends up here on failure, so errmessage
                // carries the exception text and boolReturn stays false.
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(this.GetType(), "审核添加日志异常 sheetNo：" + sheetNo);
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }






        /// <summary>
        /// 销售
        /// </summary>
        /// <returns></returns>
        public override Model.Result SaleAdd(List<MILELOR.Mobile.Model.saleUpdata> models)
        {
            // For each uploaded sale, either records it as a duplicate or appends insert and
            // procedure statements to sqlList. After the loop, all collected statements from all
            // non-duplicate sales run in one ExecuteSqlTran call. Duplicates do not stop the other
            // sales: they are gathered in repeatSheetNos and returned as JSON in result.key. A
            // missing item or an invalid member aborts the whole call before anything is executed.
            var result = new Model.Result();
            result.bResult = false;
            result.errMsg = "失败";
            // Holds the current sale's number; after the loop it still holds the last sale's
            // number, which the member-flow lookup at the end uses.
            String sheet_no = string.Empty;
            List<string> sqlList = new List<string>();
            System.Text.StringBuilder sbSql = new StringBuilder();

            // strvip and strpaytype are set only by member sales. When several member sales are
            // uploaded together, the last one wins for the final point lookup.
            String strvip = string.Empty;//vipno
            String strbranch = string.Empty;
            string strpaytype = string.Empty;

            // Collects one entry per duplicate sale with its sheet number and error code, so the
            // caller learns which numbers were skipped even when other sales succeed.
            List<repeatSheetNo> repeatSheetNos = new List<repeatSheetNo>();
            repeatSheetNo repar = null;
            // Read once per call and used as the jhgh value for items whose item_demo1 is blank.
            string sale_userid = ConfigHelper.GetConfigString("SOLNERIACustom");
            foreach (MILELOR.Mobile.Model.saleUpdata data in models)
            {
                sheet_no = data.master.sheet_no;
                // Only the first detail line's amount and quantity take part in the duplicate
                // test, so data.detail must contain at least one line or the indexing throws. Both
                // values are made positive first: a first line with real_amt -120.50 and sub_qty
                // -2 is compared as 120.50 and 2.
                int i = ChkSheetNo(sheet_no, Math.Abs(data.detail[0].real_amt.ToDecimalEx()),
                                   Math.Abs(data.detail[0].sub_qty.ToDecimalEx()),
                                   (data.detail[0].oper_date == null
                                     ? ""
                                        : Convert.ToDateTime(data.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                // ChkSheetNo returns -1 for an unused number, 1 when the number exists with
                // different quantity or money, and 2 when a stored line matches both, so any
                // positive value means this sale's statements are skipped.
                if (i > 0)
                {
                    repar = new MILELOR.Mobile.Model.repeatSheetNo();
                    // Code 1 asks the sender to renumber the sale; the else branch handles code 2,
                    // a repeated upload of the same sale.
                    if (i == 1)
                    {
                        errorEr = ErrorCode.单据重复需要修改单号;

                        repar.err_code = ((int)errorEr).ToStringEx();
                        repar.sheet_no = sheet_no;
                        repeatSheetNos.Add(repar);
                        // These result fields are overwritten by each later duplicate. If the
                        // transaction at the end runs, bResult and errMsg are replaced by the
                        // success values, while result.key still lists the duplicates.
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + sheet_no);
                    }
                    else
                    {
                        errorEr = ErrorCode.单据重复;
                        repar.err_code = ((int)errorEr).ToStringEx();
                        repar.sheet_no = sheet_no;
                        repeatSheetNos.Add(repar);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + sheet_no);
                    }
                }
                else
                {

                    MILELOR.Mobile.Model.bi_t_item_infoResult goods = null;
                    string oldflowno = string.Empty;
                    foreach (MILELOR.Mobile.Model.pos_detail item_detail in data.detail)
                    {
                        // Every detail line's item is resolved through BizGoods; the stored
                        // item_no and item_subno come from that lookup, not from the upload.
                        goods = new BizGoods().GetInfo(item_detail.item_id);

                        // Returning here discards sqlList, including statements already built for
                        // earlier sales in the same call, because nothing has been executed yet.
                        if (goods == null || goods.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + item_detail.sheet_no + "] 与其关联的商品ID:" + item_detail.item_id + " 不存在!";
                            return result;
                        }
                        sbSql = new System.Text.StringBuilder();
                        sbSql.Append("insert into pos_t_saleflow(");
                        sbSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        sbSql.Append("sale_qnty,sale_money,cost_price,");
                        sbSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        sbSql.Append("other1,item_subno,special_type,jh,");
                        sbSql.Append("color_no,cm_no ,");
                        sbSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,jhgh)");
                        sbSql.Append("values (");
                        // flow_id is the line's sheet_sort. The branch comes from the detail line
                        // and falls back to the master's branch when the line leaves it blank.
                        sbSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},"
                            , SqlNum(item_detail.sheet_sort), SqlStr(sheet_no),
                            SqlStr(string.IsNullOrWhiteSpace(item_detail.branch_no) ? data.master.branch_no : item_detail.branch_no)
                             , SqlStr(goods.item_no),
                            SqlNum(item_detail.org_prc), SqlNum(item_detail.real_prc));
                        // Quantity, money and cost are stored as absolute values, so a line sent
                        // with sub_qty "-3" is written as 3.
                        sbSql.AppendFormat("{0},{1},{2},",
                            Math.Abs(item_detail.sub_qty.ToDecimalEx()),
                            Math.Abs(item_detail.real_amt.ToDecimalEx()), Math.Abs(item_detail.cost_prc.ToDecimalEx()));
                        // approve_flag is always inserted as 0 for uploaded sale lines.
                        sbSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(item_detail.sell_way), SqlStr(data.master.oper_id), SqlStr(item_detail.sale_man), SqlStr(item_detail.counter_code), 0);
                        sbSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(item_detail.sale_memo), SqlStr(goods.item_subno), SqlStr(item_detail.spec_type), SqlStr(data.master.jh_no));
                        sbSql.AppendFormat("'{0}','{1}',", SqlStr(item_detail.color_no), SqlStr(item_detail.cm_no));
                        // work_group defaults to "A". The vip number falls back to the master's.
                        // jhgh falls back to the SOLNERIACustom setting when the item has no
                        // item_demo1.
                        sbSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',{8})",
                            SqlStr(string.IsNullOrWhiteSpace(data.master.work_group) ? "A" : data.master.work_group), "0",
                            SqlStr(string.IsNullOrWhiteSpace(item_detail.vip_no) ? data.master.vip_no : item_detail.vip_no), 0, 0,
                            SqlStr(data.master.deal_no), SqlStr(data.master.org_sheet), data.master.oper_date == null
                            ? ""
                            : Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(string.IsNullOrWhiteSpace(goods.item_demo1) ? sale_userid : goods.item_demo1));
                        Log.WriteDebug(this.GetType(), "销售流水明细 =" + sbSql.ToStringEx());

                        sqlList.Add(sbSql.ToString());
                        oldflowno = item_detail.sheet_no;
                    }
                    // Writes one pos_t_payflow row per payment entry; these rows share the sale's
                    // flow_no with the detail rows.
                    foreach (MILELOR.Mobile.Model.pos_pay item_pay in data.pay)
                    {
                        sbSql = new System.Text.StringBuilder();

                        sbSql.Append("insert into pos_t_payflow(");
                        sbSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        sbSql.Append("pay_way,sell_way,");
                        sbSql.Append("card_no,vip_no,");
                        sbSql.Append("coin_no,coin_rate,");
                        sbSql.Append("pay_amount,");
                        sbSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        sbSql.Append("old_amount,deal_no,old_flowno,visa_no,coin_money,pay_remnant,credit,change_coin_no,change_coin_rate,change_coin_amount,provide_vouchType)");
                        sbSql.Append("values(");
                        // sale_amount is the master's total on every payment row, not the
                        // payment's own amount.
                        sbSql.AppendFormat("{0},'{1}',{2},'{3}',", SqlNum(item_pay.sheet_sort), SqlStr(sheet_no), SqlNum(data.master.real_amt), SqlStr(data.master.branch_no));
                        // Payment codes sent by the device are converted by GetPayWay before
                        // storage; unknown codes are stored as sent.
                        sbSql.AppendFormat("'{0}',", SqlStr(GetPayWay(item_pay.pay_way)));
                        // pay_type "01" becomes sell_way A, "02" becomes B, and any other value,
                        // including null, becomes D.
                        sbSql.AppendFormat("'{0}',", item_pay.pay_type == "01" ? "A" : (item_pay.pay_type == "02" ? "B" : "D"));
                        sbSql.AppendFormat("'{0}','{1}',", SqlStr(item_pay.card_no), SqlStr(string.IsNullOrWhiteSpace(item_pay.vip_no) ? data.master.vip_no : item_pay.vip_no));
                        // A blank currency code defaults to RMB and a null rate to 1.
                        sbSql.AppendFormat("'{0}','{1}',", SqlStr(string.IsNullOrWhiteSpace(item_pay.coin_no) ? "RMB" : item_pay.coin_no), SqlStr(item_pay.coin_rate == null ? 1 : item_pay.coin_rate));
                        // For pay_type "01" the stored pay_amount is the master total; old_amount
                        // below keeps the entered amount. A payment of 120 on a sale totalling 100
                        // is therefore stored with pay_amount 100 and old_amount 120.
                        sbSql.AppendFormat("{0},", SqlNum(item_pay.pay_type == "01" ? data.master.real_amt : item_pay.pay_amt));
                        sbSql.AppendFormat("'{0}','{1}',", data.master.oper_date == null ? "" : Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(data.master.oper_id));
                        sbSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlStr(item_pay.pay_memo), SqlStr(item_pay.trans_flow_no), SqlStr(data.master.jh_no), "0", SqlStr(string.IsNullOrWhiteSpace(data.master.work_group) ? "A" : data.master.work_group), "0");
                        sbSql.AppendFormat("{0},'{1}','{2}','{3}',", SqlNum(item_pay.pay_amt), SqlStr(data.master.deal_no), SqlStr(data.master.org_sheet), SqlStr(item_pay.visa_no));
                        // The trailing columns take the change-currency code, rate and amount from
                        // the payment's _b fields.
                        sbSql.AppendFormat("{0},{1},'{2}',{3},{4},{5})", SqlNum(item_pay.coin_money), SqlNum(item_pay.pay_remnant), SqlStr(item_pay.credit), SqlNum(item_pay.coin_no_b), SqlNum(item_pay.coin_rate_b), SqlNum(item_pay.coin_money_b));
                        Log.WriteDebug(this.GetType(), "支付信息=" + sbSql.ToStringEx());

                        sqlList.Add(sbSql.ToString());
                      

                    }

                    // Return-link rows are written only when the sale carries a non-empty retflow
                    // list; each row pairs flow_no with ret_flowno.
                    if (data.retflow != null && data.retflow.Count > 0)
                    {
                        foreach (MILELOR.Mobile.Model.pos_t_retflowParam retflowParam in data.retflow)
                        {
                            sbSql = new System.Text.StringBuilder();
                            sbSql.Append("insert into pos_t_retflow(");
                            sbSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            sbSql.Append("values(");
                            sbSql.AppendFormat("'{0}',", SqlStr(retflowParam.flow_no));
                            sbSql.AppendFormat("'{0}',", retflowParam.oper_date == null ? "" : Convert.ToDateTime(retflowParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), retflowParam.oper_id);
                            sbSql.AppendFormat("'{0}','{1}')", SqlStr(retflowParam.oper_id), SqlStr(retflowParam.ret_flowno));
                            Log.WriteDebug(this.GetType(), "按单退货、退货单对应关系表=" + sbSql.ToStringEx());
                            sqlList.Add(sbSql.ToStringEx());
                        }
                    }
                    //bo.上传B判断这个是三方支付方式
                    if (data.bwpay != null && data.bwpay.Count > 0)
                    {
                        //是否存在pos_t_bwpayflow表
                        bool isOld = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_bwpayflow]') AND type in (N'U')")) > 0 ? false : true;
                        // isOld is true when no user table named pos_t_bwpayflow exists (the count
                        // is 0). Third-party payments then go into pos_t_vpay_sheet with numeric
                        // pay-way codes; otherwise they go into pos_t_bwpayflow with the codes as
                        // sent.
                        if (isOld)
                        {
                            foreach (MILELOR.Mobile.Model.pos_t_bwpayflowParam param in data.bwpay)
                            {
                                var proParam = param;
                                string PayWay = "1";
                                // Maps WX to 1, UC to 2, UE to 5 and UF to 6; any other code,
                                // including null, is stored as 1.
                                switch (proParam.pay_way)
                                {
                                    case "WX":
                                        PayWay = "1";
                                        break;
                                    case "UC":
                                        PayWay = "2";
                                        break;
                                    case "UE":
                                        PayWay = "5";
                                        break;
                                    case "UF":
                                        PayWay = "6";
                                        break;
                                    default:
                                        PayWay = "1";
                                        break;
                                }
                                // Blank or whitespace-only extra fields are stored as empty
                                // strings.
                                string other1 = string.IsNullOrWhiteSpace(proParam.other1) ? "" : proParam.other1;
                                string other2 = string.IsNullOrWhiteSpace(proParam.other2) ? "" : proParam.other2;
                                string other3 = string.IsNullOrWhiteSpace(proParam.other3) ? "" : proParam.other3;


                                sbSql = new System.Text.StringBuilder();
                                sbSql.Append("insert into pos_t_vpay_sheet(");
                                sbSql.Append("flow_no,order_no,PlatOrderNo,other1,status_flag,pay_amt,pay_way,oper_date)");
                                sbSql.Append("values(");
                                // Fields shift by one column here: other1 fills PlatOrderNo,
                                // other2 fills the other1 column, and other3 fills status_flag two
                                // lines below.
                                sbSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(proParam.flow_no), SqlStr(proParam.order_no), SqlStr(other1), SqlStr(other2));
                                sbSql.AppendFormat("'{0}',{1},'{2}',", SqlStr(other3), SqlNum(proParam.pay_amount),PayWay);
                                sbSql.AppendFormat("'{0}')", proParam.oper_date == null ? "" : Convert.ToDateTime(proParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                                Log.WriteDebug(this.GetType(), "第三方支付=" + sbSql.ToStringEx());

                                sqlList.Add(sbSql.ToStringEx());
                            }
                        }
                        else
                        {
                            // Stores all five extra fields under their own names, plus operator,
                            // terminal and branch data, so this table keeps more of the upload
                            // than pos_t_vpay_sheet does.
                            foreach (MILELOR.Mobile.Model.pos_t_bwpayflowParam param in data.bwpay)
                            {
                                var proParam = param;
                                string other1 = string.IsNullOrWhiteSpace(proParam.other1) ? "" : proParam.other1;
                                string other2 = string.IsNullOrWhiteSpace(proParam.other2) ? "" : proParam.other2;
                                string other3 = string.IsNullOrWhiteSpace(proParam.other3) ? "" : proParam.other3;
                                string other4 = string.IsNullOrWhiteSpace(proParam.other4) ? "" : proParam.other4;
                                string other5 = string.IsNullOrWhiteSpace(proParam.other5) ? "" : proParam.other5;
                                sbSql = new System.Text.StringBuilder();
                                sbSql.Append("insert into pos_t_bwpayflow(");
                                sbSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                                sbSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from,AccountType)");
                                sbSql.Append("values(");
                                sbSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlStr(proParam.flow_no), SqlStr(proParam.order_no), SqlNum(proParam.sell_way), SqlStr(proParam.pay_type));
                                sbSql.AppendFormat("'{0}',{1},", SqlStr(proParam.pay_way), SqlNum(proParam.pay_amount));
                                sbSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(other1), SqlStr(other2), SqlStr(other3), SqlStr(other4), SqlStr(other5));
                                sbSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(proParam.oper_type), SqlStr(proParam.jh), SqlStr(proParam.oper_id), SqlStr(proParam.branch_jg));
                                // The upload's mode value is written to the AccountType column.
                                sbSql.AppendFormat("'{0}','{1}','{2}')", proParam.oper_date == null ? "" : Convert.ToDateTime(proParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(proParam.pay_from), SqlStr(proParam.mode));
                                Log.WriteDebug(this.GetType(), "第三方支付=" + sbSql.ToStringEx());

                                sqlList.Add(sbSql.ToStringEx());
                            }
                        }
                    }
                    // Member sales must carry vipSale with a non-blank vip_no. Otherwise the whole
                    // call returns failure before any statement runs, including those of earlier
                    // sales.
                    if (data.is_vip == "1")
                    {
                        if (data.vipSale == null || string.IsNullOrWhiteSpace(data.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }

                        sbSql = new System.Text.StringBuilder();
                        // Remembered for the point lookup after the transaction; sell_way B
                        // selects a different flow type there.
                        strvip = data.vipSale.vip_no;
                        strpaytype = data.vipSale.sell_way;
                        // The point procedure is queued in the same transaction as the sale rows,
                        // so it runs only if all earlier statements in the list succeed.
                        sbSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlStr(data.vipSale.sheet_no), SqlStr(data.vipSale.vip_no), SqlStr(data.vipSale.sell_way));
                        sqlList.Add(sbSql.ToStringEx());
                        Log.WriteDebug(this.GetType(), "上传积分=" + sbSql.ToStringEx());

                        #region 抵扣充值金额
                        // A stored-value deduction is queued only when is_nopay is not "1" and
                        // is_vippay is "1"; the memo is prefixed with a fixed mobile-payment note.
                        if (data.is_nopay != "1")
                        {
                            if (data.is_vippay == "1")
                            {
                                sbSql = new System.Text.StringBuilder();
                                sbSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlStr(data.vipSale.branch_no), SqlStr(data.vipSale.user), SqlStr(data.vipSale.sheet_no));
                                sbSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlStr(data.vipSale.vip_no), SqlNum(data.vipSale.sheet_amt), SqlStr("移动端付款；" + data.vipSale.memo), SqlStr(data.vipSale.sale_date));


                                sqlList.Add(sbSql.ToStringEx());
                                Log.WriteDebug(this.GetType(), "上传金额=" + sbSql.ToStringEx());
                            }
                        }
                        #endregion
                    }
                }
            }


            // When every sale was a duplicate, sqlList is empty and nothing runs. The result then
            // keeps bResult false and the last duplicate's message and code.
            if (sqlList.Count > 0)
            {
                string strError = string.Empty;
                // One transaction covers the statements of every accepted sale in the call, so a
                // failing statement in any sale affects all of them together.
                int tran = DbHelperSQL.ExecuteSqlTran(sqlList, ref strError);
                // A non-positive count together with an error text ends the call with failure,
                // before the point lookup.
                if (tran <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(strError))
                    {
                        result.errMsg = "失败!";
                        Log.WriteDebug(this.GetType(), "上传返回=" + JsonHelp.ToString(result));
                        return result;
                    }
                }

                sbSql = new System.Text.StringBuilder();
                // Reads the member flow amount of the last sale: oper_type IB when the last member
                // sale's sell_way was B, IA otherwise. The value is returned in oResult.
                if (strpaytype == "B")
                {
                    sbSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IB'", SqlStr(strvip), SqlStr(sheet_no));
                }
                else
                {
                    sbSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlStr(strvip), SqlStr(sheet_no));
                }
                decimal ret = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sbSql.ToStringEx()));

                result.oResult = ret;
                result.bResult = true;
                result.errMsg = "成功";
                Log.WriteDebug(this.GetType(), "上传返回=" + JsonHelp.ToString(result));
            }
            // The duplicate list is attached whether or not the transaction ran.
            if (repeatSheetNos != null && repeatSheetNos.Count > 0)
                result.key = JsonHelp.ToString(repeatSheetNos);

            return result;
        }


        /// <summary>
        /// 检测单号是否存在
        /// </summary>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        private int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date)
        {
            // Counts rows whose flow_no or old_flowno equals the number. UNION ALL may count a row
            // twice, which does not matter because only a count above zero is tested. A second
            // query then counts rows that also match quantity and money. Example: a stored line
            // with sale_qnty 2 and sale_money 120.50, and an upload with the same number, quantity
            // 2 and amount 120.50, gives 2; amount 99 gives 1; an unknown number gives -1.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select count(*) from (");
            sbSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            sbSql.Append(" UNION ALL");
            // IsNULL makes a null old_flowno compare as an empty string, so rows without an old
            // number never match a real sheet number.
            sbSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            sbSql.Append(")aa");
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20)			};
            parameters[0].Value = sheetno;

            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sbSql.ToStringEx(), parameters)) > 0)
            {
                sbSql = new System.Text.StringBuilder();
                sbSql.Append("select count(*) from(");
                sbSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no  and  sale_qnty=@sale_qty  and sale_money=@sale_money ");
                sbSql.Append(" UNION ALL");
                sbSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no  and  sale_qnty=@sale_qty  and sale_money=@sale_money ");
                sbSql.Append(" )aa");
                // The quantity and money parameters take their SQL type from the decimal values,
                // so the comparison is exact: 120.5 and 120.50 match, 120.49 does not.
                SqlParameter[] chkParameters = {
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					new SqlParameter("@sale_qty",sale_qty),
					new SqlParameter("@sale_money",sale_money)};
                chkParameters[0].Value = sheetno;
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sbSql.ToStringEx(), chkParameters)) > 0)
                {
                    return 2;
                }
                else
                    return 1;
            }

            return -1;
        }







        /// <summary>
        /// 交班
        /// </summary>
        /// <returns></returns>
        public override Model.Result DealAdd(MILELOR.Mobile.Model.dealUpdata models)
        {
            // Handles shift handovers in three steps: insert every deal into pos_t_deal_now in one
            // transaction, run pr_pos_deal for the deals, then set approve_flag to 1 on them. Each
            // step runs only when the previous one succeeded, so a procedure failure leaves the
            // inserted rows with approve_flag 0.
            StringBuilder strSql = null;
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            string str_deal_no = string.Empty;
            string str_branch_no = string.Empty;
            int deal_i = 0;
            foreach (MILELOR.Mobile.Model.pos_deal data in models.deals)
            {
                var deal = data;
                // str_branch_no and str_deal_no end up holding the last deal's values; the
                // single-deal branch below uses them.
                str_branch_no = deal.branch_no;
                str_deal_no = deal.deal_no;
                strSql = new System.Text.StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no)");
                strSql.Append("values(");
                // work_group A, coin_rate 1, approve_flag 0 and RMB are fixed. The shift amount
                // comes from work_amt.
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB')");
                parameters = new SqlParameter[]
						{
							new SqlParameter("@deal_no",SqlDbType.VarChar,20),
							new SqlParameter("@branch_no",SqlDbType.VarChar,6),
							new SqlParameter("@jh_no",SqlDbType.VarChar,2),
							new SqlParameter("@oper_id",SqlDbType.VarChar,4),
							new SqlParameter("@start_date",SqlDbType.DateTime),
							new SqlParameter("@end_date",SqlDbType.DateTime),
							new SqlParameter("@pay_amt",SqlDbType.Decimal,14)};
                parameters[0].Value = str_deal_no;
                parameters[1].Value = str_branch_no;
                parameters[2].Value = deal.jh_no;
                parameters[3].Value = deal.oper_id;
                parameters[4].Value = deal.start_date;
                parameters[5].Value = deal.end_date;
                parameters[6].Value = deal.work_amt;

                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                // deal_i decides whether the procedure runs once with the saved values or once per
                // deal.
                deal_i++;
            }

            int flag = DbHelperSQL.ExecuteSqlTran(sqlList);

            if (flag > 0)
            {
                bool procshouyin = false;
                // procshouyin starts true and is combined with each result. Because RunProc is on
                // the left of &&, it still runs for every deal after an earlier false. Results
                // true, false, true give false.
                if (deal_i > 1)
                {
                    procshouyin = true;
                    foreach (MILELOR.Mobile.Model.pos_deal data in models.deals)
                    {
                        var deal = data;
                        parameters = new SqlParameter[]
						{
							new SqlParameter("@deal_no",SqlDbType.VarChar,20),
							new SqlParameter("@branch_no",SqlDbType.VarChar,6)
						};
                        parameters[0].Value = deal.deal_no;
                        parameters[1].Value = deal.branch_no;

                        procshouyin = DbHelperSQL.RunProc("pr_pos_deal", parameters) && procshouyin;

                    }
                }
                else
                {
                    parameters = new SqlParameter[]
						{
							new SqlParameter("@deal_no",SqlDbType.VarChar,20),
							new SqlParameter("@branch_no",SqlDbType.VarChar,6)
						};
                    parameters[0].Value = str_deal_no;
                    parameters[1].Value = str_branch_no;

                    // With one deal, the procedure uses the number and branch saved from the
                    // insert loop.
                    procshouyin = DbHelperSQL.RunProc("pr_pos_deal", parameters);
                }

                if (procshouyin)
                {
                    List<string> strListSql = new List<string>();
                    foreach (MILELOR.Mobile.Model.pos_deal data in models.deals)
                    {
                        var deal = data;
                        strSql = new System.Text.StringBuilder();
                        // The approval updates identify each deal by number and branch, so deals
                        // sharing a number in different branches are flagged separately.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlStr(deal.deal_no) + "' and branch_no='" + SqlStr(deal.branch_no) + "' ");
                        strListSql.Add(strSql.ToString());
                    }
                    if (strListSql.Count > 0)
                    {
                        Log.WriteDebug(this.GetType(), "处理交班=" + JsonHelp.ToString(strListSql));
                        string strError = string.Empty;
                        // All approval updates go through one ExecuteSqlTranUnCommit call; a
                        // positive count gives success and anything else returns the helper's
                        // error text.
                        int tran = DbHelperSQL.ExecuteSqlTranUnCommit(strListSql, ref strError);

                        if (tran > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + strError;
                        }
                    }
                    else
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    // Reached when the procedure step reports failure after the inserts have been
                    // committed.
                    result.errMsg = "交班信息添加错误";
                    errorEr = Model.ErrorCode.交班信息添加错误;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                }



            }
            else
            {
                // Reached when the insert transaction returns a count of zero or less; nothing
                // after it runs.
                result.errMsg = "当班信息添加错误";
                errorEr = Model.ErrorCode.当班信息添加错误;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }


        /// <summary>
        /// Converts device payment codes to stored codes: 100 to A, 200 to D, 300 and 600 to C, 400
        /// to UC, 500 to WX, 501 to UB. Any other value is returned unchanged, so codes already in
        /// stored form pass through, and null returns null, which SqlStr then writes as an empty
        /// string.
        /// </summary>
        public string GetPayWay(string pay_way)
        {
            string resultPayway = string.Empty;
            switch (pay_way)
            {
                case "100":
                    resultPayway = "A";
                    break;
                case "200":
                    resultPayway = "D";
                    break;
                case "300":
                    resultPayway = "C";
                    break;
                case "400":
                    resultPayway = "UC";
                    break;
                case "500":
                    resultPayway = "WX";
                    break;
                case "600":
                    resultPayway = "C";
                    break;
                case "501":
                    resultPayway = "UB";
                    break;
                default:
                    resultPayway = pay_way;
                    break;
            }
            return resultPayway;
        }

        /// <summary>
        /// 盘点前台盘点无变化的时候也要回传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result PdAdd(List<MILELOR.Mobile.Model.pdUpdata> models)
        {
            // Stores each counted stocktake line as a pda_t_upload_info row. There is no duplicate
            // check; all lines of one call share one enter_batch value, with item_batch left null
            // and Sys_ver set to fz. Per its summary, a call whose sheets contain no lines still
            // reports success.
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            // The batch key is the local time at the start of the call as a 14-digit
            // yyyyMMddHHmmss string, so two calls within the same second share a batch.
            string sheetNoPre = DateTime.Now.ToString("yyyyMMddHHmmss");

            foreach (MILELOR.Mobile.Model.pdUpdata data in models)
            {
                // softid must equal -31 on every sheet. The first sheet that fails aborts the call
                // before any insert, even for sheets checked earlier.
                if (data.master == null || data.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(this.GetType(), "[pd_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                foreach (MILELOR.Mobile.Model.pd_detail pddata in data.detail)
                {

                    // An unknown item aborts the whole call, so a single bad line prevents all
                    // lines of all sheets from being stored.
                    MILELOR.Mobile.Model.bi_t_item_infoResult goods = new BizGoods().GetInfo(pddata.item_id);
                    if (goods == null || goods.item_no == null)
                    {
                        result.errMsg = "前台盘点单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + pddata.item_id + " 不存在!";
                        return result;
                    }

                    // The value written to item_no is the code that GetSMInfo returns for the
                    // item, color and cm_no combination, or the item's barcode when that lookup is
                    // blank.
                    string IMEI = new BizGoods().GetSMInfo(goods.item_no, pddata.color_no, pddata.cm_no);
                    if (string.IsNullOrWhiteSpace(IMEI))
                    {
                        IMEI = goods.barcode;
                    }
                    strSql = new System.Text.StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append("values(");
                    strSql.Append("newid(),'fz',@item_id,@enter_batch,null,@item_qty,@oper_date)");
                    parameters = new SqlParameter[]
						{
							new SqlParameter("@item_id",SqlDbType.VarChar,30),
							new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
							new SqlParameter("@item_qty",SqlDbType.Decimal,14),
							new SqlParameter("@oper_date",SqlDbType.DateTime)};
                    parameters[0].Value = IMEI;
                    parameters[1].Value = sheetNoPre;
                    parameters[2].Value = pddata.real_qty;
                    // Every line takes its oper_date from its sheet's master, not from the line
                    // itself.
                    parameters[3].Value = data.master.oper_date;

                    sqlList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());

                }
            }
            // An empty list is treated as success, so an upload whose sheets have no detail lines
            // returns bResult true without touching the database.
            if (sqlList != null && sqlList.Count > 0)
            {
                // Success requires the helper's result to convert to a positive count; otherwise
                // the result keeps bResult false with the failure message.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }

            return result;
        }



        /// <summary>
        /// 盘点前台盘点无变化的时候也要回传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result NewPdAdd(List<MILELOR.Mobile.Model.pdUpdata> models)
        {
            // Like PdAdd, but each sheet's own number goes into item_batch and its enter_batch
            // comes from the master. A sheet number already present stops the call with a
            // duplicate code, and each row gets a client-side Guid with Sys_ver sy.
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            foreach (MILELOR.Mobile.Model.pdUpdata data in models)
            {
                // The same softid rule as PdAdd applies: any sheet without a master, or with
                // another softid, aborts the whole call.
                if (data.master == null || data.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string sheetNoPre = data.master.sheet_no;
                // When rows with this item_batch exist and one also has the same oper_date, the
                // sheet counts as a repeat upload; otherwise the number is taken by other data.
                // Both cases return at once, discarding statements built for earlier sheets in the
                // call.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlStr(sheetNoPre) + "' ")) > 0)
                {
                    int count_check = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlStr(sheetNoPre) + "' and oper_date='" + SqlStr(data.master.oper_date) + "'"));
                    if (count_check > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = Model.ErrorCode.单据重复;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + sheetNoPre);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = Model.ErrorCode.单据重复需要修改单号;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + sheetNoPre);
                        return result;
                    }

                }
                Log.WriteDebug(this.GetType(), "[pd_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                foreach (MILELOR.Mobile.Model.pd_detail pddata in data.detail)
                {

                    MILELOR.Mobile.Model.bi_t_item_infoResult goods = new BizGoods().GetInfo(pddata.item_id);
                    if (goods == null || goods.item_no == null)
                    {
                        result.errMsg = "前台盘点单号[" + data.master.sheet_no + "] 与其关联的商品ID:[" + pddata.item_id + "]名称[" + pddata.item_name + "] 不存在!";
                        return result;
                    }

                    string IMEI = new BizGoods().GetSMInfo(goods.item_no, pddata.color_no, pddata.cm_no);
                    if (string.IsNullOrWhiteSpace(IMEI))
                    {
                        IMEI = goods.barcode;
                    }
                    strSql = new System.Text.StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append(" values (");
                    strSql.Append("@guid,'sy',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date)");
                    parameters = new SqlParameter[]
						{
							new SqlParameter("@guid",SqlDbType.UniqueIdentifier),
							new SqlParameter("@item_id",SqlDbType.VarChar,30),
							new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
							new SqlParameter("@item_batch",SqlDbType.VarChar,50),
							new SqlParameter("@item_qty",SqlDbType.Decimal,14),
							new SqlParameter("@oper_date",SqlDbType.DateTime)};

                    // A new Guid per line keeps guid values distinct, even for lines of the same
                    // sheet and item.
                    parameters[0].Value = Guid.NewGuid();
                    parameters[1].Value = IMEI;
                    parameters[2].Value = data.master.enter_batch;
                    parameters[3].Value = sheetNoPre;
                    parameters[4].Value = pddata.real_qty;
                    // As in PdAdd, the line's date is the master's oper_date, so all lines of a
                    // sheet share one timestamp.
                    parameters[5].Value = data.master.oper_date;

                    sqlList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());

                }
            }
            // An empty list, which happens when every sheet has no lines, is reported as success.
            if (sqlList != null && sqlList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }

            return result;
        }




        /// <summary>
        /// 前台审核盘点单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves an inout store sheet after three checks: the sheet exists, it is not yet
            // approved, and it has at least one detail line with in_qty above 0. A failed check
            // sets message2 and returns with boolReturn false. Three updates then run in one
            // transaction, and their order matters because the master totals read the corrected
            // detail amounts.
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            result.boolReturn = false;
            result.message = "单据审核失败！";
            result.errmessage = "";
            MILELOR.Utility.Log.WriteDebug(string.Format("ApprovePi branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlStr(sheetNo))) <= 0)
                {
                    result.message2 = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // IsNull makes a null approve_flag count as not approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlStr(sheetNo))) <= 0)
                {
                    result.message2 = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Lines with in_qty of 0 or null do not satisfy this check, although later updates
                // still process them.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", SqlStr(sheetNo))) <= 0)
                {
                    result.message2 = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder strSql = new StringBuilder();
                // Recomputes a line's amount only when it differs from price times quantity by
                // more than 0.05. With valid_price 12.5 and in_qty 4, a stored 49.9 becomes 50,
                // while 49.97 is kept.
                strSql.AppendFormat("update b SET b.sub_amount=b.valid_price *b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));
                string strAppDetail = strSql.ToString();

                StringBuilder strSql2 = new StringBuilder();
                // Both inout_amount and total_amount become the sum of all detail amounts of the
                // sheet, read after the detail update above.
                strSql2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));
                string strAppMaster = strSql2.ToString();
                // Sets the flag, the approval time and cm_branch. The same not-approved guard in
                // every statement leaves an already approved sheet untouched.
                string strSqlApprove = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no= '{1}' and IsNull(approve_flag,'') != '1'", SqlStr(branchNo), SqlStr(sheetNo));

                List<string> listSql = new List<string>
                {
                    strAppDetail,
                    strAppMaster,
                    strSqlApprove
                };
                // Success depends only on the transaction count being positive; message then
                // switches to the approved text.
                bool isApprove = DbHelperSQL.ExecuteSqlTran(listSql) > 0;
                if (isApprove)
                {
                    result.boolReturn = true;
                    result.message = "审核成功!";
                }
                else
                {
                    result.message = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Exceptions, including those from the pre-checks, leave boolReturn false and put
                // the exception text in errmessage.
                Log.WriteLog(this.GetType(), e);
                result.errmessage = e.Message;
            }
            return result;
        }





        /// <summary>
        /// Returns 0 when tableName has no row with this sheet_no, 2 when a row also has the same
        /// oper_date, and 1 otherwise. An unknown table name throws ArgumentException before any
        /// count query. The table name is placed into the SQL text as given, so it must be an exact
        /// object name.
        /// </summary>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            int result = 0;
            if (!TableExists(tableName))
            {
                throw new ArgumentException("表[" + tableName + "]不存在", "tableName");
            }
            if (DbHelperSQL.GetCount(tableName, "  sheet_no='" + SqlStr(sheetno) + "'") > 0)
            {
                StringBuilder strSql = new StringBuilder();
                // The query already filters on oper_date. The loop below parses both values and
                // compares them at second precision before deciding on 2.
                strSql.AppendFormat(" select oper_date from {0} where sheet_no='{1}' and  oper_date='{2}' ", tableName, SqlStr(sheetno), SqlStr(oper_date));
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string tempdate;
                    foreach (DataRow dr in dt.Rows)
                    {
                        tempdate = dr["oper_date"].ToStringEx();
                        Log.WriteDebug(this.GetType(), tempdate + " ; " + oper_date);
                        // DateTime.Parse throws when either value is not a readable date. Two
                        // spellings of the same moment normalize to identical text, so they
                        // compare equal.
                        tempdate = DateTime.Parse(tempdate).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(this.GetType(), tempdate + " ; " + oper_date);
                        if (oper_date == tempdate)
                        {
                            return 2;
                        }
                    }
                }
                // Reached when the number exists but no row's date matched, meaning the sheet
                // number is reused by different data.
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Turns ChkSheetNo's codes into a Result: 1 gives the renumber code, 2 gives the
        /// repeat-upload code, and 0 gives bResult true with no message. ArgumentException from
        /// ChkSheetNo for an unknown table is not caught here.
        /// </summary>
        public Model.Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Model.Result result = new Model.Result();
            int res = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (res > 0)
            {
                if (res == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    result.sErrCode = ((int)Model.ErrorCode.单据重复需要修改单号).ToStringEx();
                    Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    result.sErrCode = ((int)Model.ErrorCode.单据重复).ToStringEx();
                    Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + sheetno);
                }
                return result;
            }
            else
            {
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example it's becomes it''s. Null becomes an empty string, and non-strings are
            // converted with ToString first.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 数值转为SQL数字文本
        /// </summary>
        private static string SqlNum(object value)
        {
            // Null or blank input gives an empty string. Otherwise the value is converted to
            // decimal and printed with the invariant culture, so the decimal separator is always a
            // period; 12.50m gives "12.50".
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                return "";
            return UtilityHandler.ToDecimalEx(value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 检测数据库中是否存在该表
        /// </summary>
        private static bool TableExists(string tableName)
        {
            // A blank name returns false without a query. OBJECT_ID is called without a type
            // argument, so any object with that name, such as a view, also counts as existing.
            if (string.IsNullOrWhiteSpace(tableName))
                return false;
            SqlParameter[] parameters = {
                    new SqlParameter("@table_name", SqlDbType.NVarChar, 776) };
            parameters[0].Value = tableName;
            return UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select case when OBJECT_ID(@table_name) is null then 0 else 1 end", parameters)) > 0;
        }
    }
}
