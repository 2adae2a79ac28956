/*
 * Takes uploads from front-end devices (sales sheets, shift handovers and stocktake sheets) and
 * turns them into SQL commands run through DbHelperSQL transactions; it also writes an operator
 * log row for an approval, approves a stocktake sheet and checks whether a sheet number was
 * already uploaded. SaleAdd checks each sheet for duplicates, then builds insert statements with
 * EscapeSql and GetPayWay and runs everything in one transaction before reading back a member
 * amount. DealAdd inserts the shift rows, runs pr_pos_deal, and then flags the rows as approved.
 * PdAdd and NewPdAdd look up each item through BizGoods before queuing parameterised inserts. The
 * only instance state is errorEr, which several methods overwrite.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using System.Net;
using System.ServiceModel;
using System.Timers;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Each public method builds a fresh Result or SaveReturnResult, so a call's outcome is carried
    /// by its return value, not by the instance.
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Holds the error code chosen most recently by SaleAdd, DealAdd or NewPdAdd; it is read
        /// right after being set and converted to its integer text. Because it is an instance
        /// field, calls on a shared instance overwrite each other's value.
        /// </summary>
        private Model.ErrorCode errorEr;

        #region 审核全部单据
        /// <summary>
        /// 审核全部单据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public Model.SaveReturnResult CheckAllOrder(string sheetNo, string operId, string typeName)
        {
            // Starts as a failure, so any exception thrown before the end of the try block returns
            // false along with the exception message.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            List<MILELOR.DBUtility.CommandInfo> lstSql = null;
            try
            {
                lstSql = new List<CommandInfo>();

                string strComputerName = string.Empty;
                // A failed host-name lookup is logged and swallowed, and the log row is then
                // written with an empty computer name.
                try { strComputerName = System.Net.Dns.GetHostName(); }
                catch (System.Exception ex) { strComputerName = ""; Log.WriteLog(typeof(BizQianTaiShangChuan), ex); }
                SqlParameter[] parameters = null;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,module_name) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@module_name) ");

                // Sizes match the target columns; for example, oper_id is declared VarChar(4).
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
                    new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
                    new SqlParameter("@module_name", SqlDbType.VarChar, 60)};
                parameters[0].Value = operId;
                parameters[1].Value = strComputerName;
                // Only the log row is written here; the sheet itself is not approved in this
                // method, and the description records it as a success.
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                parameters[4].Value = typeName;
                lstSql.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), ("[sys_t_operator_log表]新增 参数 " + typeName));

                // boolReturn depends only on whether ExecuteSqlTranByUp throws; the converted
                // count is not compared to anything.
                int iResult = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstSql));
                saveResult.boolReturn = true;
            }
            catch (Exception ex)
            {
                saveResult.boolReturn = false;
                saveResult.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), ("审核添加日志异常 sheetNo：" + sheetNo));
                Log.WriteLog(typeof(BizQianTaiShangChuan),ex); 
            }
            return saveResult;
        }
        #endregion

        #region 销售单上传
        /// <summary>
        /// 销售单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SaleAdd(List<Model.saleUpdata> models)
        {
            // Stays false with the message "失败" unless at least one sheet's statements run, or an
            // early return replaces the message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheet_no = string.Empty;
            // Statements for every accepted sheet collect here so that all of them run in the
            // single transaction at the end; an early return discards the whole batch, including
            // sheets already processed.
            List<string> strLstSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // These three hold the member values of the last sheet with is_vip == "1"; with
            // several member sheets, only the last one is read back after the transaction.
            string vip_no = string.Empty;
            string vip_sheet_no = string.Empty;
            string sell_way = string.Empty;
            // Collects every sheet rejected as a duplicate; it is serialised into result.key at
            // the end, even when the call otherwise succeeds.
            List<repeatSheetNo> repeatSheetNos = new List<repeatSheetNo>(); 
            repeatSheetNo repeatSheetNo = null;
            #region 循环所有单据
            foreach (Model.saleUpdata model1 in models)
            {
                sheet_no = model1.master.sheet_no;
                // The duplicate check uses only the first detail line: its absolute quantity and
                // amount, and its oper_date as "yyyy-MM-dd HH:mm:ss", or an empty string when it
                // is null. A sheet with no detail lines throws here. A positive result rejects the
                // sheet; zero or a negative result lets it through.
                int iChk = new BizAndroidShouYing().ChkSheetNo(sheet_no, Math.Abs(UtilityHandler.ToDecimalEx(model1.detail[0].sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(model1.detail[0].real_amt)), (model1.detail[0].oper_date.HasValue ? Convert.ToDateTime(model1.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (iChk > 0)
                {
                    repeatSheetNo = new repeatSheetNo();
                    // A result of exactly 1 asks the device to change the sheet number; every
                    // other positive value is treated as a repeat upload.
                    if (iChk == 1)
                    {
                        errorEr = ErrorCode.设备单号已被使用;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheet_no;

                        repeatSheetNos.Add(repeatSheetNo);

                        // A rejected sheet adds no SQL, and the loop moves on to the next sheet.
                        // If another sheet is accepted, bResult and errMsg are overwritten with
                        // success at the end, and only result.key still names the rejected sheets.
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheet_no);
                    }
                    else
                    {
                        errorEr = ErrorCode.服务器存在单据条数不一致的情况;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheet_no;

                        repeatSheetNos.Add(repeatSheetNo);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheet_no);
                    }
                }
                else
                {
                    #region 销售流水
                    // One pos_t_saleflow row is written per detail line, keyed by the master sheet
                    // number and the line's sheet_sort.
                    foreach (Model.pos_detail model in model1.detail)
                    {
                        // An unknown item ends the whole call before anything runs, so earlier
                        // valid sheets in the same upload are not saved either.
                        Model.bi_t_item_infoResult info = new BizGoods().GetInfo(model.item_id);
                        if (info == null || info.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + model.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                            return result;
                        }

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date)");
                        strSql.Append("values (");
                        // Numeric values are placed unquoted; the line's branch falls back to the
                        // master branch when blank.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", model.sheet_sort, EscapeSql(sheet_no), EscapeSql(string.IsNullOrWhiteSpace(model.branch_no) ? model1.master.branch_no : model.branch_no), EscapeSql(info.item_no), model.org_prc, model.real_prc);
                        // Quantity, amount and cost lose their sign; for example, sub_qty -2 and
                        // real_amt -15.5 are stored as 2 and 15.5.
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(model.sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(model.real_amt)), Math.Abs(UtilityHandler.ToDecimalEx(model.cost_prc)));
                        // approve_flag is always inserted as '0'.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", EscapeSql(model.sell_way), EscapeSql(model1.master.oper_id), EscapeSql(model.sale_man), EscapeSql(model.counter_code), "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", EscapeSql(model.sale_memo), EscapeSql(info.item_subno), EscapeSql(model.spec_type), EscapeSql(model1.master.jh_no));
                        // A blank work_group becomes "A"; max_change, sale_notax and cost_notax
                        // are fixed at 0. vip_no falls back to the master's value, and a null
                        // master oper_date is written as an empty string.
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}')", EscapeSql(string.IsNullOrWhiteSpace(model1.master.work_group) ? "A" : model1.master.work_group), 0, EscapeSql(string.IsNullOrWhiteSpace(model.vip_no) ? model1.master.vip_no : model.vip_no), 0, 0, EscapeSql(model1.master.deal_no), EscapeSql(model1.master.org_sheet), model1.master.oper_date != null ? Convert.ToDateTime(model1.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        strLstSql.Add(strSql.ToString());
                    }
                    #endregion

                    #region 支付信息
                    // One pos_t_payflow row is written per payment line, and every row carries the
                    // same master real_amt as sale_amount.
                    foreach (Model.pos_pay model in model1.pay)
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
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", model.sheet_sort, EscapeSql(sheet_no), model1.master.real_amt, EscapeSql(model1.master.branch_no));
                        // GetPayWay turns the device's numeric pay code into the stored letter
                        // code; unknown codes are stored as sent.
                        strSql.AppendFormat("'{0}',", EscapeSql(GetPayWay(model.pay_way)));
                        // pay_type "01" becomes "A", "02" becomes "B", and any other value, null
                        // included, becomes "D".
                        strSql.AppendFormat("'{0}',", (model.pay_type == "01" ? "A" : (model.pay_type == "02" ? "B" : "D")));
                        strSql.AppendFormat("'{0}','{1}',", EscapeSql(model.card_no), EscapeSql(string.IsNullOrWhiteSpace(model.vip_no) ? model1.master.vip_no : model.vip_no));
                        // A blank currency becomes "RMB" and a null rate becomes 1.
                        strSql.AppendFormat("'{0}','{1}',", EscapeSql(string.IsNullOrWhiteSpace(model.coin_no) ? "RMB" : model.coin_no), (model.coin_rate == null ? 1 : model.coin_rate));
                        // For pay_type "01", pay_amount is the whole sheet's real_amt rather than
                        // the line's pay_amt; old_amount, filled at the end of the row, always
                        // keeps the line's pay_amt. For example, with real_amt 100 and pay_amt
                        // 120, pay_amount is 100 and old_amount is 120.
                        strSql.AppendFormat("{0},", (model.pay_type == "01" ? model1.master.real_amt : model.pay_amt));
                        strSql.AppendFormat("'{0}','{1}',", (model1.master.oper_date != null ? Convert.ToDateTime(model1.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""), EscapeSql(model1.master.oper_id));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", EscapeSql(model.pay_memo), "", EscapeSql(model1.master.jh_no), "0", EscapeSql(string.IsNullOrWhiteSpace(model1.master.work_group) ? "A" : model1.master.work_group), "0");
                        strSql.AppendFormat("{0},'{1}','{2}','{3}')", model.pay_amt, EscapeSql(model1.master.deal_no), EscapeSql(model1.master.org_sheet), "");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                        strLstSql.Add(strSql.ToString());
                    }
                    #endregion

                    #region 开团 营业员
                    // The group, guide, sale-master and related rows are written only when company
                    // is exactly this literal; for any other value they are ignored.
                    if (model1.company == "cdlvcs")
                    {
                        // The sale-master row is skipped when flow_no is blank, even if
                        // sale_master is present.
                        if (model1.sale_master != null && !string.IsNullOrWhiteSpace(model1.sale_master.flow_no))
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_salemaster(");
                            strSql.Append("flow_no,tour_sheet,max_change,update_time)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}','{1}',{2},", EscapeSql(model1.sale_master.flow_no), EscapeSql(model1.sale_master.tour_sheet), "0");
                            strSql.AppendFormat("'{0}')", (model1.sale_master.update_time != null ? Convert.ToDateTime(model1.sale_master.update_time).ToString("yyyy-MM-dd HH:mm:ss") : ""));

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "开团 营业员 =" + UtilityHandler.ToStringEx(strSql));
                            strLstSql.Add(strSql.ToString());
                        }
                        if (model1.gt_flow != null && model1.gt_flow.Count > 0)
                        {
                            foreach (Model.pos_t_gtflowParam pos_t_gtflow in model1.gt_flow)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_gtflow(");
                                strSql.Append("flow_no,oper_date,oper_id,remark,item_no)");
                                strSql.Append("values(");
                                strSql.AppendFormat("'{0}',", EscapeSql(pos_t_gtflow.flow_no));
                                strSql.AppendFormat("'{0}',", (pos_t_gtflow.oper_date != null ? Convert.ToDateTime(pos_t_gtflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                                strSql.AppendFormat("'{0}','{1}','{2}')", EscapeSql(pos_t_gtflow.oper_id), EscapeSql(pos_t_gtflow.remark), EscapeSql(pos_t_gtflow.item_no));
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "柜员号 z7旅游=" + UtilityHandler.ToStringEx(strSql));
                                strLstSql.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                        if (model1.dg_flow != null && model1.dg_flow.Count > 0)
                        {
                            foreach (Model.pos_t_dgflowParam pos_t_dgflow in model1.dg_flow)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_dgflow(");
                                strSql.Append("flow_no,oper_date,oper_id,remark)");
                                strSql.Append(" values (");
                                strSql.AppendFormat("'{0}',", EscapeSql(pos_t_dgflow.flow_no));
                                strSql.AppendFormat("'{0}',", (pos_t_dgflow.oper_date != null ? Convert.ToDateTime(pos_t_dgflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                                strSql.AppendFormat("'{0}','{1}')", EscapeSql(pos_t_dgflow.oper_id), EscapeSql(pos_t_dgflow.remark));
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "导购员 z7旅游=" + UtilityHandler.ToStringEx(strSql));
                                strLstSql.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                    }
                    #endregion

                    #region 按单退货、退货单对应关系表
                    // Return links are written for any company whenever the list is non-empty.
                    if (model1.retflow != null && model1.retflow.Count > 0)
                    {
                        foreach (Model.pos_t_retflowParam pos_t_retflow in model1.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", EscapeSql(pos_t_retflow.flow_no));
                            strSql.AppendFormat("'{0}',", (pos_t_retflow.oper_date != null ? Convert.ToDateTime(pos_t_retflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                            strSql.AppendFormat("'{0}','{1}')", EscapeSql(pos_t_retflow.oper_id), EscapeSql(pos_t_retflow.ret_flowno));
                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                            strLstSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    #endregion

                    #region 跳支付
                    // This block runs only when third-party payment rows were sent.
                    if (model1.bwpay != null && model1.bwpay.Count > 0)
                    {
                        // The target table is chosen per sheet by checking sysobjects for a user
                        // table named pos_t_bwpayflow. This lookup runs outside the upload
                        // transaction. When the table is absent, the rows go to pos_t_vpay_sheet;
                        // otherwise they go to pos_t_bwpayflow.
                        if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_bwpayflow]') AND type in (N'U')")) <= 0)
                        {
                            foreach (Model.pos_t_bwpayflowParam pos_t_bwpayflow in model1.bwpay)
                            {
                                Model.pos_t_bwpayflowParam model = pos_t_bwpayflow;
                                string _pay_way = "1";
                                // Maps the pay_way code to the numeric code used by
                                // pos_t_vpay_sheet; any code not listed, null included, falls back
                                // to "1".
                                switch (model.pay_way)
                                {
                                    case "WX": _pay_way = "1"; break;
                                    case "UC": _pay_way = "2"; break;
                                    case "UE": _pay_way = "5"; break;
                                    case "UF": _pay_way = "6"; break;
                                    default:
                                        _pay_way = "1";
                                        break;
                                }

                                string other1 = string.IsNullOrWhiteSpace(model.other1) ? "" : model.other1;
                                string other2 = string.IsNullOrWhiteSpace(model.other2) ? "" : model.other2;
                                string other3 = string.IsNullOrWhiteSpace(model.other3) ? "" : model.other3;

                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_vpay_sheet(");
                                strSql.Append("flow_no,order_no,PlatOrderNo,other1,status_flag,pay_amt,pay_way,oper_date)");
                                strSql.Append("values(");
                                // The columns shift here: model.other1 fills PlatOrderNo,
                                // model.other2 fills other1, and model.other3, on the next line,
                                // fills status_flag.
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", EscapeSql(model.flow_no), EscapeSql(model.order_no), EscapeSql(other1), EscapeSql(other2));
                                strSql.AppendFormat("'{0}',{1},'{2}',", EscapeSql(other3), model.pay_amount, _pay_way);
                                strSql.AppendFormat("'{0}')", model.oper_date != null ? Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                                strLstSql.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                        else
                        {
                            foreach (Model.pos_t_bwpayflowParam pos_t_bwpayflow in model1.bwpay)
                            {
                                Model.pos_t_bwpayflowParam model = pos_t_bwpayflow;
                                string other1 = string.IsNullOrWhiteSpace(model.other1) ? "" : model.other1;
                                string other2 = string.IsNullOrWhiteSpace(model.other2) ? "" : model.other2;
                                string other3 = string.IsNullOrWhiteSpace(model.other3) ? "" : model.other3;
                                string other4 = string.IsNullOrWhiteSpace(model.other4) ? "" : model.other4;
                                string other5 = string.IsNullOrWhiteSpace(model.other5) ? "" : model.other5;
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_bwpayflow(");
                                strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                                strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                                strSql.Append("values(");
                                // sell_way and pay_amount are placed unquoted, so they must
                                // already be numeric text.
                                strSql.AppendFormat("'{0}','{1}',{2},'{3}',", EscapeSql(model.flow_no), EscapeSql(model.order_no), model.sell_way, EscapeSql(model.pay_type));
                                strSql.AppendFormat("'{0}',{1},", EscapeSql(model.pay_way), model.pay_amount);
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", EscapeSql(other1), EscapeSql(other2), EscapeSql(other3), EscapeSql(other4), EscapeSql(other5));
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", EscapeSql(model.oper_type), EscapeSql(model.jh), EscapeSql(model.oper_id), EscapeSql(model.branch_jg));
                                strSql.AppendFormat("'{0}','{1}')", model.oper_date != null ? Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", EscapeSql(model.pay_from));
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                                strLstSql.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                    }
                    #endregion

                    #region 会员消费  会员增加积分
                    // Member handling runs only when is_vip is exactly "1".
                    if (model1.is_vip == "1")  //有会员消费
                    {
                        // A missing member number ends the call and discards every statement
                        // already queued for this and earlier sheets.
                        if (model1.vipSale == null || string.IsNullOrWhiteSpace(model1.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        else
                        {
                            // Remembered for the oper_money read-back after the transaction.
                            vip_sheet_no = model1.vipSale.sheet_no;
                            vip_no = model1.vipSale.vip_no;
                            sell_way = model1.vipSale.sell_way;
                        }

                        strSql = new StringBuilder();
                        // The points procedure is queued inside the same transaction as the flow
                        // rows, so it runs after this sheet's inserts.
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", EscapeSql(model1.vipSale.sheet_no), EscapeSql(model1.vipSale.vip_no), EscapeSql(model1.vipSale.sell_way));
                        strLstSql.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传积分=" + strSql.ToString());

                        //是否 付款 调用 会员扣款
                        if (model1.is_nopay != "1")
                        {
                            if (model1.is_vippay == "1")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", EscapeSql(model1.vipSale.branch_no), EscapeSql(model1.vipSale.user), EscapeSql(model1.vipSale.sheet_no));
                                // sheet_amt is placed unquoted, and the memo is prefixed with a
                                // fixed marker before escaping.
                                strSql.AppendFormat("'{0}',{1},'{2}','{3}'", EscapeSql(model1.vipSale.vip_no), model1.vipSale.sheet_amt, EscapeSql("移动端付款；" + model1.vipSale.memo), EscapeSql(model1.vipSale.sale_date));
                                strLstSql.Add(strSql.ToString());
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传金额=" + strSql.ToString());
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region 执行 更新数据
            // When every sheet was rejected as a duplicate, nothing runs; the result stays false
            // with the last duplicate's message, code and key.
            if (strLstSql.Count > 0)
            {
                string sOutMsg = string.Empty;
                // All queued statements for all sheets run in one transaction; sOutMsg receives
                // any error text.
                int i = DbHelperSQL.ExecuteSqlTran(strLstSql, ref sOutMsg);
                // Failure is reported only when the count is not positive and sOutMsg carries
                // text; otherwise the code goes on to the success path.
                if (i <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(sOutMsg))
                    {
                        result.errMsg = "失败!";
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + JsonHelp.ToString<Model.Result>(result));
                        return result;
                    }
                }

                StringBuilder sb = new StringBuilder();
                // Reads the member flow amount for the remembered card and sheet, using oper_type
                // 'IB' when the last member sheet's sell_way was "B" and 'IA' otherwise. With no
                // member sheet, both filters are empty strings.
                if (sell_way == "B")
                {
                    sb.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IB'", EscapeSql(vip_no), EscapeSql(vip_sheet_no));
                }
                else
                {
                    sb.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", EscapeSql(vip_no), EscapeSql(vip_sheet_no));
                }
                decimal surplusJifen = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sb.ToString()));

                // oResult carries that member amount back to the device.
                result.oResult = surplusJifen;
                result.bResult = true;
                result.errMsg = "成功";
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + JsonHelp.ToString<Model.Result>(result));
            }
            #endregion
            // Duplicate sheet numbers and their codes are returned as JSON in key, whatever the
            // overall outcome.
            if (repeatSheetNos != null && repeatSheetNos.Count > 0)
                result.key = JsonHelp.ToString(repeatSheetNos);
            return result;
        }
        #endregion 销售单上传

        #region 检查单号是否已被使用
        /// <summary>
        /// Returns -1 when no pos_t_saleflow row has flow_no or old_flowno equal to the number, 1
        /// when rows exist but none has the same oper_date to the second, and 2 when one does.
        /// </summary>
        private int ChkSheetNo(string sheetno,string oper_date)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from (");
            builder.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no "); 
            builder.Append(" UNION ALL");
            // IsNULL turns a null old_flowno into an empty string, so rows without an old number
            // still compare cleanly.
            builder.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            builder.Append(")aa");
            SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@sheet_no",SqlDbType.VarChar,20)};
            parameters[0].Value = sheetno;
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(builder),parameters)) > 0)
            {
                //先判断单号是否有记录，如果没有记录，则直接返回值
                //如果有记录：
                //如果单号和时间不匹配，则抛出错误编号，提示请更新单号
                //如果单号和时间匹配，则提示此单据已上传，请勿重复操作
                builder = new StringBuilder();
                builder.Append("select * from(");
                // The second query filters on the exact oper_date text; the loop below then
                // normalises both sides before comparing.
                builder.AppendFormat(" select oper_date from pos_t_saleflow where flow_no='{0}' and  oper_date='{1}' ", EscapeSql(sheetno), EscapeSql(oper_date));
                builder.Append(" UNION ALL");
                builder.AppendFormat(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')='{0}' and  oper_date='{1}' ", EscapeSql(sheetno), EscapeSql(oper_date));
                builder.Append(" )aa");
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(builder), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string oper_date_num;
                    foreach(DataRow dr in dt.Rows)
                    {
                        oper_date_num = UtilityHandler.ToStringEx(dr["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), oper_date_num + " ; " + oper_date);

                        // DateTime.Parse uses the current culture; a value it cannot parse throws
                        // out of this method.
                        oper_date_num = DateTime.Parse(oper_date_num).ToString("yyyy-MM-dd HH:mm:ss");
                        // Re-normalising the argument on each pass gives the same text every time,
                        // so the comparison stays stable across rows.
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), oper_date_num + " ; " + oper_date);
                        if ((oper_date) == (oper_date_num))
                        {
                            return 2;
                        }
                    }
                }
                // Rows matched the number, but none matched the time, so the number is taken to be
                // in use by a different sheet.
                return 1;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region 交班上传
        /// <summary>
        /// 交班上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DealAdd(Model.dealUpdata models)
        {
            // bResult starts false and is set true only after both the inserts and the approval
            // update succeed.
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters2 = null;
            List<MILELOR.DBUtility.CommandInfo> lstSql = new List<CommandInfo>();
            string deal_no = string.Empty;
            string branch_no = string.Empty;
            #region
            int dealCount = 0;
            // One pos_t_deal_now row is queued per shift. work_group 'A', coin_rate 1,
            // approve_flag '0' and coin 'RMB' are fixed values, and work_amt is stored as
            // coin_amt.
            foreach (Model.pos_deal deal in models.deals)
            {
                Model.pos_deal model = deal;

                // Every pass overwrites these two values, so after the loop they hold the last
                // shift's values, which the single-shift branch below uses.
                branch_no = model.branch_no;
                deal_no = model.deal_no;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no)");
                strSql.Append("values(");
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB')");
                parameters2 = new SqlParameter[]{
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
				    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@start_date", SqlDbType.DateTime),
					new SqlParameter("@end_date", SqlDbType.DateTime),
                    new SqlParameter("@pay_amt",SqlDbType.Decimal,14)
                };
                parameters2[0].Value = deal_no;
                parameters2[1].Value = branch_no;
                parameters2[2].Value = model.jh_no;
                parameters2[3].Value = model.oper_id;
                parameters2[4].Value = model.start_date;
                parameters2[5].Value = model.end_date;
                parameters2[6].Value = model.work_amt;
                lstSql.Add(new CommandInfo(strSql.ToString(), parameters2)); 
                dealCount++;
            }
            // All shift inserts run in one transaction; only a positive count goes on to the
            // settlement step.
            int iResult = DbHelperSQL.ExecuteSqlTran(lstSql);
            if (iResult > 0)
            {
                bool iResult2 = false;
                // With two or more shifts, pr_pos_deal runs once per shift; with one, it runs once
                // with the values kept from the loop.
                if (dealCount > 1)
                {
                    //如果有2个当班数据，就结算，否则不需要结算。
                    iResult2 = true;
                    foreach (Model.pos_deal deal in models.deals)
                    {
                        Model.pos_deal model = deal;
                        parameters2 = new SqlParameter[]{
                            new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };
                        parameters2[0].Value = model.deal_no;
                        parameters2[1].Value = model.branch_no;
                        // RunProc is evaluated before the && operator, so every shift's procedure
                        // still runs after an earlier one fails; the combined flag is true only if
                        // all of them succeed.
                        iResult2 = DbHelperSQL.RunProc("pr_pos_deal", parameters2) && iResult2;
                        // The log entry is filed under BizAndroidShouYing, not under this class.
                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + model.deal_no + "','" + model.branch_no + "' ");
                    }
                }
                else
                {
                    parameters2 = new SqlParameter[]{
                            new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };
                    parameters2[0].Value = deal_no;
                    parameters2[1].Value = branch_no;
                    iResult2 = DbHelperSQL.RunProc("pr_pos_deal", parameters2);
                }
                // The shifts are flagged approved only after settlement reports success for all of
                // them.
                if (iResult2)
                {
                    List<string> strLstSql = new List<string>();
                    foreach (Model.pos_deal deal in models.deals)
                    {
                        Model.pos_deal model = deal;

                        StringBuilder strSql = new StringBuilder();
                        // deal_no and branch_no identify each row, matching the keys of the
                        // earlier inserts.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + EscapeSql(model.deal_no) + "' and branch_no='" + EscapeSql(model.branch_no) + "' ");
                        strLstSql.Add(strSql.ToString());
                    }

                    if (strLstSql.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(strLstSql));
                        string error = string.Empty;
                        // The outcome here decides the final result; error carries the text shown
                        // after "失败:".
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(strLstSql, ref error) > 0)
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
                    // Settlement failed: the shift rows stay inserted with approve_flag '0'.
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.交班信息添加错误;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                // The inserts failed, so neither settlement nor the approval update runs.
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.当班信息添加错误;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            } 
            #endregion
            return result;
        }
        #endregion 交班上传

        #region 支付方式转换
        /// <summary>
        /// Converts the device's numeric pay codes into stored codes; for example, "100" gives "A"
        /// and "500" gives "WX". Codes "300" and "600" both give "C". Any unlisted code, null
        /// included, is returned unchanged.
        /// </summary>
        public string GetPayWay(string pay_way)
        {
            string newpayway = string.Empty;
            switch (pay_way)
            { 
                case "100"://现金
                    newpayway = "A"; 
                    break;
                case "200"://信用卡
                    newpayway = "D"; 
                    break;
                case "300"://礼券
                    newpayway = "C";
                    break;
                case "400"://支付宝
                    newpayway = "UC"; 
                    break;
                case "500"://微信
                    newpayway = "WX"; 
                    break;
                case "600"://积分
                    newpayway = "C"; 
                    break;
                case "501"://快银支付
                    newpayway = "UB";
                    break;
                case "503"://益联支付
                    newpayway = "UE";
                    break;
                default:
                    newpayway = pay_way;
                    break;
            }
            return newpayway;
        }
        #endregion

        #region 盘点单录入
        /// <summary>
        /// 盘点单录入
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<Model.pdUpdata> models)
        {
            // Each detail line of each stocktake sheet becomes one pda_t_upload_info row, and all
            // rows run in one transaction.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<MILELOR.DBUtility.CommandInfo> lstSql = new List<CommandInfo>();
            string enter_batch = string.Empty;
            // The batch key is taken once, so every row from this call shares the same
            // seconds-resolution enter_batch, for example "yyyyMMddHHmmss" from the current clock.
            DateTime oper_date = System.DateTime.Now;//获取当前日期。避免out/enter里面时间不一致。
            enter_batch = oper_date.ToString("yyyyMMddHHmmss");
            foreach (Model.pdUpdata pdModel in models)
            {
                // Every sheet must carry softid -3. Because this is checked per sheet, an invalid
                // later sheet discards the rows queued for earlier ones.
                if (pdModel.master == null || pdModel.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                else
                {
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + pdModel.master.softid + "," + "单号：" + pdModel.master.sheet_no);
                }
                foreach (Model.pd_detail detail in pdModel.detail)
                {
                    // An unknown item ends the call before anything is written.
                    Model.bi_t_item_infoResult info = new BizGoods().GetInfo(detail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + pdModel.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                   
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append("values(");
                    // The guid comes from the server's newid(), and item_batch is left null.
                    strSql.Append("newid(),'sy',@item_id,@enter_batch,null,@item_qty,@oper_date)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@item_id", SqlDbType.VarChar,30),
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
                    new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@oper_date",SqlDbType.DateTime)};
                    // The stored item_no is the item's item_subno looked up through BizGoods, not
                    // the item_id the device sent.
                    parameters[0].Value = info.item_subno;
                    parameters[1].Value = enter_batch;
                    parameters[2].Value = detail.real_qty;
                    // The row time is the sheet's own oper_date; the local clock value above is
                    // used only for the batch key.
                    parameters[3].Value = pdModel.master.oper_date;
                    lstSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // An upload with no detail lines is reported as a success without touching the
            // database.
            if (lstSql != null && lstSql.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstSql)) > 0)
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

        #region 新盘点单录入
        /// <summary>
        /// Works like PdAdd, but with a per-sheet duplicate check, a client-side GUID, and the
        /// sheet number stored as item_batch.
        /// </summary>
        public override Result NewPdAdd(List<pdUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<MILELOR.DBUtility.CommandInfo> lstSql = new List<CommandInfo>();
            string enter_batch = string.Empty;
            DateTime oper_date = System.DateTime.Now;//获取当前日期。避免out/enter里面时间不一致。
            enter_batch = oper_date.ToString("yyyyMMddHHmmss");
            foreach (Model.pdUpdata pdModel in models)
            {
                if (pdModel.master == null || pdModel.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheet_no = pdModel.master.sheet_no;
                // The duplicate check looks for earlier rows whose item_batch equals this sheet
                // number, which is the value this method writes as item_batch.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + EscapeSql(sheet_no) + "' ")) > 0)
                {
                    // Existing rows with the same oper_date mean the same sheet was sent again;
                    // rows with a different time mean the number was used by another sheet.
                    int datecount = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + EscapeSql(sheet_no) + "' and oper_date='" + pdModel.master.oper_date + "'"));
                    if (datecount > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.服务器存在单据条数不一致的情况;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheet_no);
                        // Unlike SaleAdd, a duplicate ends the whole call instead of skipping only
                        // this sheet, so no other sheet in the upload is saved.
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.设备单号已被使用;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheet_no);
                        return result;
                    }
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + pdModel.master.softid + "," + "单号：" + pdModel.master.sheet_no);
                foreach (Model.pd_detail detail in pdModel.detail)
                {
                    Model.bi_t_item_infoResult info = new BizGoods().GetInfo(detail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + pdModel.master.sheet_no + "] 与其关联的商品ID:[" + detail.item_id + "]名称[" + detail.item_name + "] 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append(" values (");
                    strSql.Append("@guid,'sy',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@guid", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@item_id", SqlDbType.VarChar,30),
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					new SqlParameter("@item_batch", SqlDbType.VarChar,50),
                    new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@oper_date",SqlDbType.DateTime)};
                    // The GUID is generated here rather than by the server.
                    parameters[0].Value = Guid.NewGuid();
                    parameters[1].Value = info.item_subno;
                    // enter_batch comes from the sheet's own master, so the clock-based batch key
                    // above is not written by this method.
                    parameters[2].Value = pdModel.master.enter_batch;
                    // The sheet number stored as item_batch is what later duplicate checks on this
                    // table look up.
                    parameters[3].Value = sheet_no;
                    parameters[4].Value = detail.real_qty;
                    parameters[5].Value = pdModel.master.oper_date;
                    lstSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // As in PdAdd, an upload with no lines counts as a success.
            if (lstSql != null && lstSql.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstSql)) > 0)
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

        
        #region 盘点审核
        /// <summary>
        /// 更新单据APP上传数据
        /// 修改单据数据信息（修改单据明细表和单据主表的数据）
        /// </summary>        
        /// <param name="branchNo">商店代码</param>
        /// <param name="sheetNo">单据号</param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // message keeps the generic failure text unless the approval succeeds; the reason a
            // guard check failed goes to message2, and exception text goes to errmessage.
            MILELOR.Mobile.Model.SaveReturnResult saveReturn = new MILELOR.Mobile.Model.SaveReturnResult();
            saveReturn.boolReturn = false;
            saveReturn.message = "单据审核失败！";
            saveReturn.errmessage = "";
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The three guards require, in order: the master exists, it is not yet approved,
                // and it has at least one detail line with in_qty above 0.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    saveReturn.message2 = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveReturn;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    saveReturn.message2 = "单据[" + sheetNo + "]已审核过!";
                    return saveReturn;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    saveReturn.message2 = "单据[" + sheetNo + "]明细不存在!";
                    return saveReturn;
                }

                StringBuilder sb1 = new StringBuilder();
				// Recomputes each detail's sub_amount as valid_price * in_qty when it is off by
				// more than 0.05. For example, price 2.5 and qty 4 with a stored 9.9 differ by
				// 0.1, so it becomes 10; a stored 9.97 differs by only 0.03 and is left alone.
				sb1.AppendFormat("update b SET b.sub_amount=b.valid_price *b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", EscapeSql(sheetNo));
				string strsql_d = sb1.ToString();
				
				StringBuilder sb2 = new StringBuilder();
				// Sets both master totals to the sum of the detail sub_amount values; it must run
				// after the detail correction so that the sums include the corrected amounts.
				sb2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", EscapeSql(sheetNo));
				string strsql_m = sb2.ToString();
								
                // Approval runs last because the two updates before it only touch sheets whose
                // approve_flag is not yet '1'.
                string strsql = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no= '{1}' and IsNull(approve_flag,'') != '1'", EscapeSql(branchNo), EscapeSql(sheetNo));

                List<string> list = new List<string>() { strsql_d, strsql_m, strsql };
                // The three statements run in one transaction in list order; only a positive count
                // marks success.
                bool bl = DbHelperSQL.ExecuteSqlTran(list) > 0 ;
                if (bl)
                {
                    saveReturn.boolReturn = true;
                    saveReturn.message = "审核成功!";
                }
                else
                {
                    saveReturn.message = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves boolReturn false and puts its message in errmessage.
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex); 
                saveReturn.errmessage = ex.Message;
            }
            return saveReturn;
        }
        #endregion 盘点审核

        #region 流程用
        /// <summary>
        /// Checks a generic table with a sheet_no column: returns 0 when the number is absent, 1
        /// when it exists but no row has the same oper_date to the second, and 2 when one does.
        /// </summary>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            int iReturn = 0;
            if (DbHelperSQL.GetCount(tableName, "  sheet_no='" + EscapeSql(sheetno) + "'") > 0)
            {
                StringBuilder builder = new StringBuilder();
                //先判断单号是否有记录，如果没有记录，则直接返回值
                //如果有记录：
                //如果单号和时间不匹配，则抛出错误编号，提示请更新单号
                //如果单号和时间匹配，则提示此单据已上传，请勿重复操作

                builder.AppendFormat(" select oper_date from {0} where sheet_no='{1}' and  oper_date='{2}' ", tableName, EscapeSql(sheetno), EscapeSql(oper_date));
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(builder));
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string oper_date_num;
                    foreach (DataRow dr in dt.Rows)
                    {
                        oper_date_num = UtilityHandler.ToStringEx(dr["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), oper_date_num + " ; " + oper_date);

                        // Both sides are normalised to "yyyy-MM-dd HH:mm:ss" with DateTime.Parse
                        // before comparing; text it cannot parse throws.
                        oper_date_num = DateTime.Parse(oper_date_num).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), oper_date_num + " ; " + oper_date);
                        if ((oper_date) == (oper_date_num))
                        {
                            return 2;
                        }
                    }
                }
                iReturn = 1;
            }
            else
            {
                iReturn = 0;
            }
            return iReturn;
        }

        /// <summary>
        /// Turns the ChkSheetNo result into a Result for callers of the flow API: bResult is true
        /// only when the number is unused.
        /// </summary>
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Result result = new Result();

            int iChk = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (iChk > 0)
            {
                if (iChk == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    // Result 1 gives code 7004 with the message asking for a new sheet number.
                    result.sErrCode = UtilityHandler.ToStringEx(7004);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    // Result 2 gives code 7003 with the message asking not to upload again.
                    result.sErrCode = UtilityHandler.ToStringEx(7003);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                }
                return result;
            }
            else
            {
                result.bResult = true;
                return result;
            }
        }
        #endregion

        #region SQL字符串转义
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that a value can sit inside a quoted SQL literal; for
            // example, a'b becomes a''b. A null stays null, which AppendFormat writes as an empty
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string EscapeSql(object value)
        {
            // Convert.ToString turns a null object into an empty string and other values into
            // their default text before the quotes are doubled.
            return EscapeSql(Convert.ToString(value));
        }
        #endregion
    }
}
