/*
 * Receives uploads from a front-end client and writes them to SQL Server. A sale becomes detail,
 * payment, return-link, third-party-payment and member rows. The other uploads are shift records
 * and stock-count rows, and there are helpers for audit logging, count-sheet approval and
 * sheet-number checks. Each upload method checks its input record by record and queues
 * parameterised CommandInfo entries in a list, then hands the list to one DbHelperSQL transaction
 * call so the rows are written together. Duplicate sheet numbers are found before writing and
 * reported through the shared errorEr field. TextParameter, ValueParameter and SheetNoParameters
 * build the SqlParameter objects that several methods share.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Linq;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 前台对接
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Holds the ErrorCode most recently chosen by a method. It is set just before its integer
        /// value is copied into a result's sErrCode or a repeatSheetNo entry, so its value only
        /// matters within that step.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 审核单据明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult CheckAllOrder(string sheetNo, string operId, string typeName)
        {
            // Writes one row to sys_t_operator_log recording that sheetNo was approved by operId
            // under module typeName; the sheet itself is not changed here. boolReturn starts false
            // and becomes true once the transaction call returns without throwing.
            SaveReturnResult retVal = new SaveReturnResult();
            retVal.boolReturn = false;

            // Any failure while building or running the insert is caught below, so the caller gets
            // a SaveReturnResult with errmessage set rather than an exception.
            try
            {
                //添加操作日志
                List<CommandInfo> cmdDealySqlList = new List<CommandInfo>();
                string operHostName = string.Empty;

                //操作机器
                try
                {
                    // The name of the machine running this code goes into computer_name. A lookup
                    // failure is logged and leaves an empty string, so the audit row is still
                    // written.
                    operHostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    operHostName = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }

                var cmdStr = new StringBuilder();
                cmdStr.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,module_name) ");
                cmdStr.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@module_name) ");
                // The declared sizes bound each value: for variable-length types SqlClient sends
                // at most Size characters. An operator id longer than 4, a host name longer than
                // 20, or a memo or module name longer than 60 is cut to that length.
                var parameters =
                new[]{
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                    new SqlParameter("@description",SqlDbType.Text), 
                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                    new SqlParameter("@module_name",SqlDbType.VarChar,60)
                };
                parameters[0].Value = operId;
                parameters[1].Value = operHostName;
                // The description embeds the sheet number; for example, sheetNo S001 gives
                // 审核单据[S001]成功！.
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                parameters[4].Value = typeName;

                cmdDealySqlList.Add(new CommandInfo(cmdStr.ToString(), parameters));

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);

                // The returned count is converted but not tested, so boolReturn depends only on
                // whether an exception was thrown.
                int irows = DbHelperSQL.ExecuteSqlTranByUp(cmdDealySqlList).ToIntEx();

                retVal.boolReturn = true;
            }
            catch (Exception ex)
            {
                retVal.boolReturn = false;
                retVal.errmessage = ex.Message;

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核添加日志异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }
            return retVal;
        }

        /// <summary>
        /// 销售数据上传
        /// </summary>
        /// <param name="models"></param>
        public override Result SaleAdd(List<saleUpdata> models)
        {
            // Uploads a batch of sales. For each sale it checks the sheet number, then queues
            // inserts into pos_t_saleflow and pos_t_payflow, plus optional return links,
            // third-party payments and member procedures. Every queued command for the accepted
            // sales runs in one ExecuteSqlTran call after the loop. A duplicate sale is skipped
            // and listed, while an unknown item or a missing member number returns at once before
            // anything is written.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            string sheetStr = string.Empty;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            // ssno, vno and sellway receive the member sheet number, card number and sell way of a
            // sale whose is_vip is 1. A later member sale overwrites them, so the balance query
            // after the transaction sees only the last one.
            string ssno = string.Empty;
            string vno = string.Empty;
            string sellway = string.Empty;
            // Gets one entry per duplicate sale. At the end the list is serialised into result.key
            // so the client can tell which sheet numbers were not written and why.
            List<repeatSheetNo> repeatSheetNo = new List<repeatSheetNo>();
            repeatSheetNo rep = null;

            // Every sale appends its commands to the shared sqlList, so the inserts from all
            // accepted sales commit or fail together.
            foreach (var item in models)
            {
                sheetStr = item.master.sheet_no;
                // The duplicate check uses only the first detail line: its absolute quantity, its
                // absolute amount and its operation time formatted to the second. An empty time is
                // passed when that time is null. A sale with an empty detail list makes detail[0]
                // throw, and this method does not catch it.
                int chkcount = new BizAndroidShouYing().ChkSheetNo(sheetStr, Math.Abs(item.detail[0].sub_qty.ToDecimalEx()), Math.Abs(item.detail[0].real_amt.ToDecimalEx()),
                    item.detail[0].oper_date.HasValue ? Convert.ToDateTime(item.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (chkcount > 0)
                {
                    rep = new repeatSheetNo();
                    //单据已存在，不能重复上传 
                    if (chkcount == 1)
                    {
                        errorEr = ErrorCode.AddSaleChkRepeat;
                        rep.err_code = ((int)errorEr).ToStringEx();
                        rep.sheet_no = sheetStr;
                        repeatSheetNo.Add(rep);
                        // errMsg and sErrCode keep only the most recent duplicate's outcome.
                        // bResult can still become true later if other sales in the batch are
                        // written.
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetStr);
                        // continue skips every insert for this sale while the remaining sales are
                        // still processed.
                        continue;
                    }
                    else
                    {
                        errorEr = ErrorCode.AddSaleChkRepeatOper;
                        rep.err_code = ((int)errorEr).ToStringEx();
                        rep.sheet_no = sheetStr;
                        repeatSheetNo.Add(rep);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetStr);
                        continue;
                    }
                }
                foreach (var it in item.detail)
                {
                    //查询商品资料（若根据货号查询会有问题）
                    var item_in = new BizGoods().GetInfo(it.item_id);
                    if (item_in == null || item_in.item_subno == null)
                    {
                        result.errMsg = "销售流水明细单号[" + it.sheet_no + "] 与其关联的商品ID:" + it.item_id + " 不存在!";
                        return result;
                    }
                    // A new builder is used for each line because each CommandInfo keeps its own
                    // SQL text. approve_flag '0' and max_change, sale_notax and cost_notax 0 are
                    // fixed in the statement.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                    strSql.Append("sale_qnty,sale_money,cost_price,batch_no,");
                    strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                    strSql.Append("other1,item_subno,special_type,jh,");
                    strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno");
                    strSql.Append(" ,oper_date ,birth_date ,valid_date");
                    strSql.Append(" )");
                    strSql.Append("values (");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,");
                    strSql.Append("@sale_qnty,@sale_money,@cost_price,@batch_no,");
                    strSql.Append("@sell_way,@oper_id,@sale_man,@counter_no,'0',");
                    strSql.Append("@other1,@item_subno,@special_type,@jh,");
                    strSql.Append("@work_group,0,@vip_no,0,0,@deal_no,@old_flowno ");
                    strSql.Append(",@oper_date ,@birth_date ,@valid_date ");
                    strSql.Append("  )");
                    // Quantity, amount and cost are written as absolute values, so a line with
                    // sub_qty -2 and real_amt -10 is saved as 2 and 10. Blank line branch or
                    // member numbers fall back to the master's, and a blank work_group becomes A.
                    // Null dates are sent as an empty string rather than DBNull.
                    SqlParameter[] flowParameters = {
                        ValueParameter("@flow_id", it.sheet_sort),
                        TextParameter("@flow_no", item.master.sheet_no),
                        TextParameter("@branch_no", string.IsNullOrWhiteSpace(it.branch_no) ? item.master.branch_no : it.branch_no),
                        TextParameter("@item_no", item_in.item_no),
                        ValueParameter("@source_price", it.org_prc),
                        ValueParameter("@sale_price", it.real_prc),
                        ValueParameter("@sale_qnty", Math.Abs(it.sub_qty.ToDecimalEx())),
                        ValueParameter("@sale_money", Math.Abs(it.real_amt.ToDecimalEx())),
                        ValueParameter("@cost_price", Math.Abs(it.cost_prc.ToDecimalEx())),
                        TextParameter("@batch_no", it.batch_no),
                        TextParameter("@sell_way", it.sell_way),
                        TextParameter("@oper_id", item.master.oper_id),
                        TextParameter("@sale_man", it.sale_man),
                        TextParameter("@counter_no", it.counter_code),
                        TextParameter("@other1", it.sale_memo),
                        TextParameter("@item_subno", item_in.item_subno),
                        TextParameter("@special_type", it.spec_type),
                        TextParameter("@jh", item.master.jh_no),
                        TextParameter("@work_group", string.IsNullOrWhiteSpace(item.master.work_group) ? "A" : item.master.work_group),
                        TextParameter("@vip_no", string.IsNullOrWhiteSpace(it.vip_no) ? item.master.vip_no : it.vip_no),
                        TextParameter("@deal_no", item.master.deal_no),
                        TextParameter("@old_flowno", item.master.org_sheet),
                        TextParameter("@oper_date", item.master.oper_date.HasValue ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                        TextParameter("@birth_date", it.birth_date.HasValue ? Convert.ToDateTime(it.birth_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                        TextParameter("@valid_date", it.valid_date.HasValue ? Convert.ToDateTime(it.valid_date).ToString("yyyy-MM-dd HH:mm:ss") : "")
                    };

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "销售流水明细 =" + strSql.ToStringEx());
                    // The command is only queued here; nothing reaches the database until the
                    // batch transaction runs.
                    sqlList.Add(new CommandInfo(strSql.ToString(), flowParameters));
                }
                foreach (var pay in item.pay)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_payflow(");
                    strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                    strSql.Append("pay_way,sell_way,");
                    strSql.Append("card_no,vip_no,");
                    strSql.Append("coin_no,coin_rate,");
                    strSql.Append("pay_amount,");
                    strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                    strSql.Append("old_amount,deal_no,old_flowno,visa_no)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@sale_amount,@branch_no,");
                    strSql.Append("@pay_way,");
                    strSql.Append("@sell_way,");
                    strSql.Append("@card_no,@vip_no,");
                    strSql.Append("@coin_no,@coin_rate,");
                    strSql.Append("@pay_amount,");
                    strSql.Append("@oper_date,@oper_id,");
                    strSql.Append("@memo,'',@jh,'0',@work_group,0,");
                    strSql.Append("@old_amount,@deal_no,@old_flowno,'')");
                    // pay_type 01 gives sell_way A and 02 gives B; any other value, including
                    // null, gives D. For pay_type 01 pay_amount is the master's real_amt, while
                    // old_amount always keeps the payment's own amount. A blank currency becomes
                    // RMB, and a null rate becomes 1, which is sent as text.
                    SqlParameter[] payParameters = {
                        ValueParameter("@flow_id", pay.sheet_sort),
                        TextParameter("@flow_no", item.master.sheet_no),
                        ValueParameter("@sale_amount", item.master.real_amt),
                        TextParameter("@branch_no", item.master.branch_no),
                        TextParameter("@pay_way", GetPayWay(pay.pay_way)),
                        TextParameter("@sell_way", pay.pay_type == "01" ? "A" : pay.pay_type == "02" ? "B" : "D"),
                        TextParameter("@card_no", pay.card_no),
                        TextParameter("@vip_no", string.IsNullOrWhiteSpace(pay.vip_no) ? item.master.vip_no : pay.vip_no),
                        TextParameter("@coin_no", string.IsNullOrWhiteSpace(pay.coin_no) ? "RMB" : pay.coin_no),
                        TextParameter("@coin_rate", pay.coin_rate == null ? new decimal(1) : pay.coin_rate),
                        ValueParameter("@pay_amount", pay.pay_type == "01" ? item.master.real_amt : pay.pay_amt),
                        TextParameter("@oper_date", item.master.oper_date.HasValue ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                        TextParameter("@oper_id", item.master.oper_id),
                        TextParameter("@memo", pay.pay_memo),
                        TextParameter("@jh", item.master.jh_no),
                        TextParameter("@work_group", string.IsNullOrWhiteSpace(item.master.work_group) ? "A" : item.master.work_group),
                        ValueParameter("@old_amount", pay.pay_amt),
                        TextParameter("@deal_no", item.master.deal_no),
                        TextParameter("@old_flowno", item.master.org_sheet)
                    };

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "支付信息=" + strSql.ToStringEx());
                    sqlList.Add(new CommandInfo(strSql.ToString(), payParameters));
                }
                //写入按单退货、退货单对应关系
                if (item.retflow != null && item.retflow.Count > 0)
                {
                    foreach (var retflowinfo in item.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.Append("@flow_no,@oper_date,@oper_id,@ret_flowno)");
                        SqlParameter[] retParameters = {
                            TextParameter("@flow_no", retflowinfo.flow_no),
                            TextParameter("@oper_date", retflowinfo.oper_date.HasValue ? Convert.ToDateTime(retflowinfo.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                            TextParameter("@oper_id", retflowinfo.oper_id),
                            TextParameter("@ret_flowno", retflowinfo.ret_flowno)
                        };

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "按单退货、退货单对应关系表=" + strSql.ToStringEx());
                        sqlList.Add(new CommandInfo(strSql.ToStringEx(), retParameters));
                    }
                }
                //上传第三方支付数据
                if (item.bwpay != null && item.bwpay.Count > 0)
                {
                    //检查在销售模板表是否有[pos_t_bwpayflow]
                    bool chkTable = (DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects " +
                        " WHERE id = OBJECT_ID(N'[pos_t_bwpayflow]') AND type in (N'U')").ToIntEx() > 0);
                    //没有第三方支付数据模板
                    if (chkTable == false)
                    {
                        //使用医院自己设计的第三方支付数据表
                        foreach (var fpay in item.bwpay)
                        {
                            pos_t_bwpayflowParam pflow = fpay;
                            //写入第三方
                            string pay_way1 = "1";
                            //支付类型,支付从医院自己的支付方式转换为对应支付编码，eg:微信(*500),对应销售系统表pay_way=1
                            switch (pflow.pay_way)
                            {
                                case "WX":
                                    pay_way1 = "1";
                                    break;
                                case "UC":
                                    pay_way1 = "2";
                                    break;
                                case "UE":
                                    pay_way1 = "5";
                                    break;
                                case "UF":
                                    pay_way1 = "6";
                                    break;
                                default:
                                    pay_way1 = "1";
                                    break;
                            }
                            // Whitespace-only extra fields are reduced to an empty string before
                            // being written.
                            string p1 = string.IsNullOrWhiteSpace(pflow.other1) ? "" : pflow.other1;
                            string p2 = string.IsNullOrWhiteSpace(pflow.other2) ? "" : pflow.other2;
                            string p3 = string.IsNullOrWhiteSpace(pflow.other3) ? "" : pflow.other3;

                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_vpay_sheet(");
                            strSql.Append("flow_no,order_no,PlatOrderNo,other1,status_flag,pay_amt,pay_way,oper_date)");
                            strSql.Append("values(");
                            strSql.Append("@flow_no,@order_no,@PlatOrderNo,@other1,");
                            strSql.Append("@status_flag,@pay_amt,@pay_way,");
                            strSql.Append("@oper_date)");
                            // other1 is stored as PlatOrderNo, other2 as other1 and other3 as
                            // status_flag. The amount goes through ValueParameter, so a null
                            // amount becomes SQL NULL.
                            SqlParameter[] vpayParameters = {
                                TextParameter("@flow_no", pflow.flow_no),
                                TextParameter("@order_no", pflow.order_no),
                                TextParameter("@PlatOrderNo", p1),
                                TextParameter("@other1", p2),
                                TextParameter("@status_flag", p3),
                                ValueParameter("@pay_amt", pflow.pay_amount),
                                TextParameter("@pay_way", pay_way1),
                                TextParameter("@oper_date", pflow.oper_date.HasValue ? Convert.ToDateTime(pflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "")
                            };

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + strSql.ToStringEx());
                            sqlList.Add(new CommandInfo(strSql.ToStringEx(), vpayParameters));
                        }
                    }
                    else//使用模板第三方支付数据表
                    {
                        // When the table exists, the fields are written as received, with pay_way
                        // untranslated and other1 to other5 in their matching columns.
                        foreach (var fpay in item.bwpay)
                        {
                            pos_t_bwpayflowParam pflow = fpay;
                            string p1 = string.IsNullOrWhiteSpace(pflow.other1) ? "" : pflow.other1;
                            string p2 = string.IsNullOrWhiteSpace(pflow.other2) ? "" : pflow.other2;
                            string p3 = string.IsNullOrWhiteSpace(pflow.other3) ? "" : pflow.other3;
                            string p4 = string.IsNullOrWhiteSpace(pflow.other4) ? "" : pflow.other4;
                            string p5 = string.IsNullOrWhiteSpace(pflow.other5) ? "" : pflow.other5;

                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_bwpayflow(");
                            strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strSql.Append("values(");
                            strSql.Append("@flow_no,@order_no,@sell_way,@pay_type,");
                            strSql.Append("@pay_way,@pay_amount,");
                            strSql.Append("@other1,@other2,@other3,@other4,@other5,");
                            strSql.Append("@oper_type,@jh,@oper_id,@branch_jg,");
                            strSql.Append("@oper_date,@pay_from)");
                            SqlParameter[] bwParameters = {
                                TextParameter("@flow_no", pflow.flow_no),
                                TextParameter("@order_no", pflow.order_no),
                                ValueParameter("@sell_way", pflow.sell_way),
                                TextParameter("@pay_type", pflow.pay_type),
                                TextParameter("@pay_way", pflow.pay_way),
                                ValueParameter("@pay_amount", pflow.pay_amount),
                                TextParameter("@other1", p1),
                                TextParameter("@other2", p2),
                                TextParameter("@other3", p3),
                                TextParameter("@other4", p4),
                                TextParameter("@other5", p5),
                                TextParameter("@oper_type", pflow.oper_type),
                                TextParameter("@jh", pflow.jh),
                                TextParameter("@oper_id", pflow.oper_id),
                                TextParameter("@branch_jg", pflow.branch_jg),
                                TextParameter("@oper_date", pflow.oper_date.HasValue ? Convert.ToDateTime(pflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                                TextParameter("@pay_from", pflow.pay_from)
                            };

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + strSql.ToStringEx());
                            sqlList.Add(new CommandInfo(strSql.ToStringEx(), bwParameters));
                        }
                    }
                }
                //会员增加积分,会员支付
                if (item.is_vip == "1")
                {
                    // A member sale needs vipSale with a non-blank vip_no. Otherwise the whole
                    // call returns failure before any queued command runs.
                    if (item.vipSale == null || string.IsNullOrWhiteSpace(item.vipSale.vip_no))
                    {
                        result.errMsg = "会员为空或不合法，请上传会员号!";
                        return result;
                    }
                    ssno = item.vipSale.sheet_no;
                    vno = item.vipSale.vip_no;
                    sellway = item.vipSale.sell_way;

                    strSql = new StringBuilder();
                    // The points procedure is queued for every member sale. The payment procedures
                    // below are added only when is_nopay is not 1 and is_vippay is 1.
                    strSql.Append("exec pr_pos_vip_integral @sheet_no,@vip_no,@sell_way");
                    SqlParameter[] integralParameters = {
                        TextParameter("@sheet_no", item.vipSale.sheet_no),
                        TextParameter("@vip_no", item.vipSale.vip_no),
                        TextParameter("@sell_way", item.vipSale.sell_way)
                    };
                    sqlList.Add(new CommandInfo(strSql.ToString(), integralParameters));

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传积分=" + strSql.ToString());

                    if (item.is_nopay != "1")
                    {
                        if (item.is_vippay == "1")
                        {
                            // sell_way B runs pr_vippos_RetSheet, which receives sheet_amt in two
                            // positions and a literal 0. Any other sell_way runs
                            // pr_vippos_SaleSpare with the sale date. Both memos are prefixed with
                            // 移动端付款；.
                            if (item.vipSale.sell_way == "B")
                            {
                                strSql = new StringBuilder();
                                strSql.Append("exec pr_vippos_RetSheet @branch_no,@user,@sheet_no,");
                                strSql.Append("@vip_no,@sheet_amt,@sheet_amt,0,@memo");
                                SqlParameter[] retSheetParameters = {
                                    TextParameter("@branch_no", item.vipSale.branch_no),
                                    TextParameter("@user", item.vipSale.user),
                                    TextParameter("@sheet_no", item.vipSale.sheet_no),
                                    TextParameter("@vip_no", item.vipSale.vip_no),
                                    ValueParameter("@sheet_amt", item.vipSale.sheet_amt),
                                    TextParameter("@memo", "移动端付款；" + item.vipSale.memo)
                                };
                                sqlList.Add(new CommandInfo(strSql.ToString(), retSheetParameters));
                            }
                            else
                            {
                                strSql = new StringBuilder();
                                strSql.Append("exec pr_vippos_SaleSpare @branch_no,@user,@sheet_no,");
                                strSql.Append("@vip_no,@sheet_amt,@memo,@sale_date");
                                SqlParameter[] saleSpareParameters = {
                                    TextParameter("@branch_no", item.vipSale.branch_no),
                                    TextParameter("@user", item.vipSale.user),
                                    TextParameter("@sheet_no", item.vipSale.sheet_no),
                                    TextParameter("@vip_no", item.vipSale.vip_no),
                                    ValueParameter("@sheet_amt", item.vipSale.sheet_amt),
                                    TextParameter("@memo", "移动端付款；" + item.vipSale.memo),
                                    TextParameter("@sale_date", item.vipSale.sale_date)
                                };
                                sqlList.Add(new CommandInfo(strSql.ToString(), saleSpareParameters));
                            }
                            // Logs the procedure text that was built last in this branch.
                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传金额=" + strSql.ToString());
                        }
                    }
                }
            }
            // sqlList is empty when every sale was skipped as a duplicate or the batch was empty.
            // In that case nothing runs and bResult stays false with the last message set.
            if (sqlList.Count > 0)
            {
                string error = string.Empty;
                int retn;
                try
                {
                    // One transaction covers every queued command. An exception is caught so the
                    // method can still return a Result.
                    retn = DbHelperSQL.ExecuteSqlTran(sqlList);
                }
                catch (Exception ex)
                {
                    retn = 0;
                    error = ex.Message;
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                // After an exception, retn is 0 and error holds the message. The caller then gets
                // the generic 失败! text, while the exception details go only to the log.
                if (retn <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        result.errMsg = "失败!";
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + JsonHelp.ToString<Result>(result));
                        return result;
                    }
                }
                //会员积分 金额
                strSql = new StringBuilder();
                // Reads the member balance change for the last member sale: oper_type IB when its
                // sell_way was B, otherwise IA. With no member sale in the batch, vno and ssno are
                // empty strings.
                if (sellway == "B")
                {
                    strSql.Append(" select oper_money from pos_t_vip_flow where card_id = " +
                        " @card_id and sheet_no = " +
                        " @sheet_no and oper_type = 'IB'");
                }
                else
                {
                    strSql.Append(" select oper_money from pos_t_vip_flow where card_id = " +
                        " @card_id and sheet_no = " +
                        " @sheet_no and oper_type = 'IA'");
                }
                SqlParameter[] vipFlowParameters = {
                    TextParameter("@card_id", vno),
                    TextParameter("@sheet_no", ssno)
                };
                // The value from the single-row query, converted with ToDecimalEx, is returned to
                // the client in oResult.
                decimal amtChge = DbHelperSQL.GetSingle(strSql.ToString(), vipFlowParameters).ToDecimalEx();
                result.oResult = amtChge;

                result.bResult = true;
                result.errMsg = "成功";

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + JsonHelp.ToString<Result>(result));
            }
            // The duplicate list is attached even when other sales were written, so bResult true
            // with a non-empty key means the batch was only partly stored.
            if (repeatSheetNo != null && repeatSheetNo.Count > 0)
                result.key = JsonHelp.ToString<List<repeatSheetNo>>(repeatSheetNo);
            return result;
        }

        /// <summary>
        /// 交班信息添加
        /// </summary>
        /// <param name="models"></param>
        public override Result DealAdd(dealUpdata models)
        {
            // Records shift handovers in three stages. First each deal is inserted into
            // pos_t_deal_now with approve_flag 0 in one transaction. Then pr_pos_deal runs for the
            // deals. Finally approve_flag is set to 1 for all of them in a second transaction.
            // Each stage runs only when the previous one succeeded, and a failure in the first or
            // second stage returns DealNowAddError or DealAddError.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdDealySqlList = new List<CommandInfo>();
            string deal_no = string.Empty;
            string branch_no = string.Empty;
            int dealCnt = 0;
            // After this loop, branch_no and deal_no hold the last deal's values. The single-deal
            // branch below uses them.
            foreach (var item in models.deals)
            {
                var deal_item = item;
                branch_no = deal_item.branch_no;
                deal_no = deal_item.deal_no;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no)");
                strSql.Append("values(");
                // work_group A, coin_rate 1, approve_flag 0 and currency RMB are fixed. The shift
                // amount work_amt is stored as coin_amt.
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB')");
                // The sizes bound the values: a deal number of up to 20 characters, a branch of 6,
                // a terminal of 2 and an operator of 4.
                parameters =
                        new[]{
                             new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                             new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                             new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                             new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                             new SqlParameter("@start_date",SqlDbType.DateTime),
                             new SqlParameter("@end_date",SqlDbType.DateTime),
                             new SqlParameter("@pay_amt",SqlDbType.Decimal,14)
                        };
                parameters[0].Value = deal_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = deal_item.jh_no;
                parameters[3].Value = deal_item.oper_id;
                parameters[4].Value = deal_item.start_date;
                parameters[5].Value = deal_item.end_date;
                parameters[6].Value = deal_item.work_amt;

                cmdDealySqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                dealCnt++;
            }
            // All inserts commit or fail together. A positive row count is required before any
            // procedure runs.
            int irows = DbHelperSQL.ExecuteSqlTran(cmdDealySqlList);//数据库操作，并获得影响行数
            if (irows > 0)
            {
                bool runproc = false;
                // With more than one deal, the procedure runs once per deal. With exactly one, it
                // runs with the values kept from the insert loop, which belong to that same deal.
                if (dealCnt > 1)
                {
                    runproc = true;
                    foreach (var item2 in models.deals)
                    {
                        var deal_item = item2;

                        parameters =
                                    new[]{
                             new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                             new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };
                        parameters[0].Value = deal_item.deal_no;
                        parameters[1].Value = deal_item.branch_no;
                        // RunProc is evaluated before &&, so every deal's procedure is still
                        // called after an earlier one fails. runproc stays true only if all calls
                        // return true.
                        runproc = DbHelperSQL.RunProc("pr_pos_deal", parameters) && runproc;
                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + deal_item.deal_no + "','" + deal_item.branch_no + "' ");
                    }
                }
                else
                {
                    parameters =
                                    new[]{
                             new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                             new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };
                    parameters[0].Value = deal_no;
                    parameters[1].Value = branch_no;
                    runproc = DbHelperSQL.RunProc("pr_pos_deal", parameters);
                }
                // The approve_flag updates run only when every procedure call succeeded. Otherwise
                // the inserted rows keep approve_flag 0 and DealAddError is returned.
                if (runproc)
                {
                    List<CommandInfo> strSqlList = new List<CommandInfo>();
                    foreach (var item in models.deals)
                    {
                        var deal_item = item;

                        strSql = new StringBuilder();
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no=@deal_no and branch_no=@branch_no ");
                        SqlParameter[] approveParameters = {
                            TextParameter("@deal_no", deal_item.deal_no),
                            TextParameter("@branch_no", deal_item.branch_no)
                        };
                        strSqlList.Add(new CommandInfo(strSql.ToString(), approveParameters));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + strSql.ToString() + " deal_no:" + deal_item.deal_no + " branch_no:" + deal_item.branch_no);
                    }
                    if (strSqlList.Count > 0)
                    {
                        string error = string.Empty;
                        try
                        {
                            // An exception here sets irows to 0, and its message is appended to
                            // errMsg after 失败:.
                            irows = DbHelperSQL.ExecuteSqlTran(strSqlList);//数据库操作，并获得影响行数
                        }
                        catch (Exception ex)
                        {
                            irows = 0;
                            error = ex.Message;
                            Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                        }
                        if (irows > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + error;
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
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.DealAddError;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                }
            }
            else
            {
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.DealNowAddError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// AndPos支付转换支付方式
        /// payway：
        /// 支付方式(100=现金,200=刷卡,300=储值卡,400=大额支付,600=电子券,500=微信支付)
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public string GetPayWay(string pay_way)
        {
            // Maps the client's numeric payment code to the code written to pos_t_payflow.pay_way.
            // For example, 100 gives A and 503 gives UE. 300 and 600 both give C. An unlisted code
            // such as 700 is returned unchanged, and so is null.
            string ss = string.Empty;
            switch (pay_way)
            {
                case "100"://现金
                    ss = "A";
                    break;
                case "200"://刷卡
                    ss = "D";
                    break;
                case "300"://储值卡
                    ss = "C";
                    break;
                case "400"://大额支付
                    ss = "UC";
                    break;
                case "500"://微信支付
                    ss = "WX";
                    break;
                case "600"://电子券
                    ss = "C";
                    break;
                case "501"://支付宝
                    ss = "UB";
                    break;
                case "503"://易校园
                    ss = "UE";
                    break;

                default:
                    ss = pay_way;//属于自定义不参与系统运作的方式
                    break;
            }
            return ss;
        }

        #region 盘点异动接口20161024
        /// <summary>
        /// 盘点单录入
        /// </summary>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Queues one pda_t_upload_info row per count-sheet detail line and writes them all
            // with one ExecuteSqlTranByUp call. The first invalid master or unknown item returns
            // failure before anything is written. Each row gets a fresh newid() guid and Sys_ver
            // sy, and the master's pay_date is stored as birth_date.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdDealySqlList = new List<CommandInfo>();
            foreach (var item in models)
            {
                // A master is accepted only when it is present and its softid equals -32. A null
                // master fails here instead of throwing below.
                if (item.master == null || item.master.softid != -32)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                foreach (var it in item.detail)
                {
                    //查询货号
                    var item_in = new BizGoods().GetInfo(it.item_id);
                    if (item_in == null || item_in.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + it.item_id + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    // 前台盘点明细插入PDA接收表，后台过账时自动生成账面数量，盘点单据
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_qty],[oper_date],birth_date,[item_batch])");
                    strSql.Append("values(");
                    strSql.Append("newid(),'sy',@item_id,@enter_batch,@item_qty,@oper_date,@birth_date,@item_batch)");
                    parameters = new[] { 
                    new SqlParameter("@item_id",SqlDbType.VarChar,30), 
                    new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                    new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@birth_date", SqlDbType.DateTime),
                    new SqlParameter("@item_batch",SqlDbType.VarChar,50)};
                    // The item_no column receives the goods record's item_subno, not the client's
                    // item id.
                    parameters[0].Value = item_in.item_subno;
                    parameters[1].Value = item.master.enter_batch;
                    parameters[2].Value = it.real_qty;
                    parameters[3].Value = item.master.oper_date;
                    parameters[4].Value = item.master.pay_date;
                    parameters[5].Value = it.item_batch;
                    cmdDealySqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            // An empty model list, or masters without detail lines, leaves the command list empty.
            // That is reported as success without touching the database.
            if (!(cmdDealySqlList == null || cmdDealySqlList.Count <= 0))
            {
                // Any positive converted count counts as success. Zero or less gives 上传失败！ with
                // bResult false.
                int irows = DbHelperSQL.ExecuteSqlTranByUp(cmdDealySqlList).ToIntEx();//数据库操作，并获得影响行数
                if (irows > 0)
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

        #endregion
        #region 新的盘点异动接口
        public override Result NewPdAdd(List<pdUpdata> models)
        {
            // Works like PdAdd, but the sheet number itself is stored as the row guid instead of
            // newid(). A sheet number already present in pda_t_upload_info is refused before
            // anything is queued.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdDealySqlList = new List<CommandInfo>();

            foreach (var item in models)
            {
                if (item.master == null || item.master.softid != -32)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheetNo = item.master.sheet_no;
                // 判断是否单号重复操作时间一致时提示重复上传，不一致则提示需要修改单号
                if (DbHelperSQL.GetSingle("select count(1) from pda_t_upload_info where guid=@sheet_no", SheetNoParameters(sheetNo)).ToIntEx() > 0)
                {
                    SqlParameter[] chkParameters = {
                        new SqlParameter("@sheet_no", SqlDbType.VarChar),
                        new SqlParameter("@oper_date", SqlDbType.DateTime)
                    };
                    chkParameters[0].Value = sheetNo ?? "";
                    // A null oper_date is sent as DBNull. Under SQL's default NULL comparison, =
                    // never matches NULL, so such a duplicate is reported as needing a new number.
                    chkParameters[1].Value = (object)item.master.oper_date ?? DBNull.Value;
                    int retF = DbHelperSQL.GetSingle("select count(1) from pda_t_upload_info where guid=@sheet_no and oper_date=@oper_date", chkParameters).ToIntEx();
                    if (retF > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.AddSaleChkRepeatOper;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetNo);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.AddSaleChkRepeat;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetNo);
                        return result;
                    }
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                foreach (var it in item.detail)
                {
                    //查询货号
                    var item_in = new BizGoods().GetInfo(it.item_id);
                    if (item_in == null || item_in.item_subno == null)
                    {
                        result.errMsg = "前台盘点批次[" + item.master.enter_batch + "] 与其关联的商品ID:[" + it.item_id + "]名称[" + it.item_name + "] 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    // 前台盘点明细插入PDA接收表
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],birth_date)");
                    strSql.Append(" values (");
                    strSql.Append("@guid,'sy',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date,@birth_date)");

                    // guid is typed UniqueIdentifier, so the sheet number string is converted to a
                    // GUID when the batch runs. A sheet number not in GUID form cannot be written.
                    parameters = new[] { 
                    new SqlParameter("@guid",SqlDbType.UniqueIdentifier), 
                    new SqlParameter("@item_id",SqlDbType.VarChar,30),
                    new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                    new SqlParameter("@item_batch",SqlDbType.VarChar,50),
                    new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@birth_date", SqlDbType.DateTime)
                    };
                    // Every detail row of one sheet shares the same guid, which is what the
                    // duplicate check above counts.
                    parameters[0].Value = sheetNo;
                    parameters[1].Value = item_in.item_subno;
                    parameters[2].Value = item.master.enter_batch;
                    parameters[3].Value = it.item_batch;
                    parameters[4].Value = it.real_qty;
                    parameters[5].Value = item.master.oper_date;
                    parameters[6].Value = item.master.pay_date;

                    cmdDealySqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }

            }


            if (!(cmdDealySqlList == null || cmdDealySqlList.Count <= 0))
            {
                int irows = DbHelperSQL.ExecuteSqlTranByUp(cmdDealySqlList).ToIntEx();//数据库操作，并获得影响行数
                if (irows > 0)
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
        #endregion

        /// <summary>
        /// 单号查询参数
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private static SqlParameter[] SheetNoParameters(string sheetNo)
        {
            // Builds a new array on every call because a SqlParameter can belong to only one
            // command's parameter collection. ApprovePD relies on this when it queues two
            // commands, each with its own copy. A null sheet number becomes an empty string.
            SqlParameter[] parameters = {
                    new SqlParameter("@sheet_no", SqlDbType.VarChar)
            };
            parameters[0].Value = sheetNo ?? "";
            return parameters;
        }

        /// <summary>
        /// 文本参数（空值按空字符串处理）
        /// </summary>
        private static SqlParameter TextParameter(string name, object value)
        {
            // Convert.ToString turns null into an empty string, so the value is never DBNull. The
            // type is inferred from the string, so a number such as a rate of 1 is sent as the
            // text 1, and dates must already be formatted.
            return new SqlParameter(name, Convert.ToString(value));
        }

        /// <summary>
        /// 数值参数（空值按DBNull处理）
        /// </summary>
        private static SqlParameter ValueParameter(string name, object value)
        {
            // Null becomes DBNull.Value so the column receives NULL. The SqlDbType is inferred
            // from the runtime value; for example, a decimal amount gives Decimal.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// 处理盘点单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a sheet in ic_t_inout_store_master after three checks: the sheet exists, is
            // not yet approved, and has at least one detail line with positive in_qty. Each failed
            // check returns with message2 set and boolReturn false. The repricing, total and
            // approval updates then run in one transaction.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.message = "单据审核失败！";
            result.errmessage = "";

            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                //检查单据是否存在
                if (!(DbHelperSQL.GetSingle("select count(1) from ic_t_inout_store_master where sheet_no=@sheet_no", SheetNoParameters(sheetNo)).ToIntEx() > 0))
                {
                    result.message2 = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // Counts only unapproved rows, so 0 here means the sheet was already approved.
                int chkcnt = DbHelperSQL.GetSingle("select count(1) from ic_t_inout_store_master where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'", SheetNoParameters(sheetNo)).ToIntEx();
                if (!(chkcnt > 0))
                {
                    result.message2 = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                //检查单据明细是否存在
                if (!(DbHelperSQL.GetSingle("select count(1) from ic_t_inout_store_detail where sheet_no=@sheet_no And IsNull(in_qty,0) > 0 ", SheetNoParameters(sheetNo)).ToIntEx() > 0))
                {
                    result.message2 = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                //更改明细金额 
                StringBuilder chgdetailSql = new StringBuilder();
                // A line is repriced only when its stored amount differs from valid_price × in_qty
                // by more than 0.05. With price 2.50 and quantity 3 the product is 7.50, so a
                // stored 7.53 is kept and 7.60 becomes 7.50.
                chgdetailSql.Append("update b SET b.sub_amount=b.valid_price *b.in_qty " +
                    "FROM ic_t_inout_store_master a,ic_t_inout_store_detail b " +
                    "WHERE a.sheet_no =b.sheet_no " +
                    "and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 " +
                    "AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no ");

                string strDetailAmount = chgdetailSql.ToString();
                //（修改主表总金额 BUG 8090）
                StringBuilder strSqlUA = new StringBuilder();
                // inout_amount and total_amount are both set to the sum of the detail sub_amount
                // values. This runs after the repricing, so the totals include the corrected
                // lines.
                strSqlUA.Append("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM "
                         + "ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),"
                         + "a.total_amount =(SELECT sum(b.sub_amount) FROM "
                         + "ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM "
                         + "ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no ");
                string strMasterAmount = strSqlUA.ToString();

                // The IsNull(approve_flag,'') != '1' guard repeats the earlier check inside the
                // transaction. A sheet approved by another call after the check is therefore not
                // stamped again. cm_branch receives branchNo, with null becoming an empty string.
                string strSql = "update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch=@branch_no where sheet_no= @sheet_no and IsNull(approve_flag,'') != '1'";
                SqlParameter[] approveParameters = {
                    new SqlParameter("@branch_no", SqlDbType.VarChar),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar)
                };
                approveParameters[0].Value = branchNo ?? "";
                approveParameters[1].Value = sheetNo ?? "";

                // The order is required: line amounts, then master totals from them, then the
                // approval flag. Each command gets its own SheetNoParameters array.
                List<CommandInfo> strSqlList = new List<CommandInfo>();
                strSqlList.Add(new CommandInfo(strDetailAmount, SheetNoParameters(sheetNo)));
                strSqlList.Add(new CommandInfo(strMasterAmount, SheetNoParameters(sheetNo)));
                strSqlList.Add(new CommandInfo(strSql, approveParameters));

                // Success needs a positive total from ExecuteSqlTran. An exception is caught
                // below, logged, and returned in errmessage with boolReturn false.
                bool success = DbHelperSQL.ExecuteSqlTran(strSqlList) > 0 ? true : false; //执行更新审核单据状态
                if (success)
                {
                    result.boolReturn = true;
                    result.message = "审核成功!";
                }
                else
                {
                    result.message = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 添加前 检验掌中宝库中是否存在
        /// </summary>
        /// <param name="sheetno"></param>
        /// <param name="oper_date">上传数据中的操作时间</param>
        /// <returns>
        /// 0 不存在
        /// 1 单号重复，需要修改单号
        /// 2 操作日期相同，表示重复上传
        /// </returns>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Returns 0 when tableName has no row with this sheet number. It returns 2 when such a
            // row also matches oper_date to the second, and 1 when the number exists but no row
            // matches the time. trans_no is not read.
            int isExistence = 0;
            if (DbHelperSQL.GetSingle("select count(1) from " + tableName + " where sheet_no=@sheet_no", SheetNoParameters(sheetno)).ToIntEx() > 0)
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@sheet_no", SqlDbType.VarChar),
                    new SqlParameter("@oper_date", SqlDbType.VarChar)
                };
                parameters[0].Value = sheetno ?? "";
                parameters[1].Value = oper_date ?? "";
                StringBuilder strSql = new StringBuilder();
                // SQL Server first filters rows whose oper_date equals the uploaded value, and the
                // loop then compares the matches again as text formatted to the second.
                strSql.AppendFormat(" select oper_date from {0} where sheet_no=@sheet_no and  oper_date=@oper_date ", tableName);
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string strV = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        strV = dr["oper_date"].ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), strV + " ; " + oper_date);

                        //过滤到秒级（数据库格式yyyy-M-d HH:mm:ss:000  客户端给的参数为yyyy-MM-dd HH:mm:ss 需要过滤掉.0000000 则可以正常比较）
                        strV = DateTime.Parse(strV).ToString("yyyy-MM-dd HH:mm:ss");
                        // An empty or unparsable oper_date makes DateTime.Parse throw. This method
                        // does not catch it, so the caller receives the exception.
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), strV + " ; " + oper_date);
                        if (oper_date == strV)
                        {
                            return 2;
                        }
                    }
                }
                // Reached when the number exists but no row matched the time. For example, a
                // stored 10:00:05 against an uploaded 10:00:06 gives 1.
                isExistence = 1;
            }
            else
            {
                isExistence = 0;
            }
            return isExistence;
        }

        /// <summary>
        /// 上传前 检验是否重复
        /// </summary>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Converts ChkSheetNo's code into a Result. Code 1 gives sErrCode 7004 with the
            // change-number message, code 2 gives 7003 with the repeated-upload message, and 0
            // gives bResult true with no message.
            Result ret = new Result();
            int flag = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (flag > 0)
            {
                if (flag == 1)
                {
                    ret.bResult = false;
                    ret.errMsg = "单据重复,需要修改单号";
                    ret.sErrCode = 7004.ToStringEx();
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                    return ret;
                }
                else
                {
                    ret.bResult = false;
                    ret.errMsg = "单据重复，请勿重复上传";
                    ret.sErrCode = 7003.ToStringEx();
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                    return ret;
                }
            }
            else
            {
                ret.bResult = true;
                return ret;
            }
        }
    }
}
