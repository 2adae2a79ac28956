/*
 * Receives point-of-sale uploads and turns them into SQL Server writes: sales with their payment,
 * return, third-party payment and member-point records, member-only point postings, shift records
 * with their closing procedure, order masters and lines, stocktake rows and their approval, and
 * operator logs, plus a price lookup and a last-flow-number lookup. Most upload methods check each
 * item's softid, build parameterized CommandInfo entries into one list and hand the whole list to
 * DbHelperSQL as a single transaction, so their validation returns happen before anything is
 * written. DbParam turns null values into empty strings, and ExecuteCommandTran turns a failed
 * transaction into a zero count plus a message. The errorEr field is instance state that several
 * methods overwrite only to fill Result.sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 手营客户端接口实现类-安卓POS机
    /// </summary>
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 会员销售上传的企业ID
        /// </summary>
        private const int VipSaleSoftId = -7;

        /// <summary>
        /// Builds a parameter whose value falls back to string.Empty when null, so optional fields
        /// reach the database as '' rather than NULL; a missing vip_no, for example, is written as
        /// an empty string. SqlParameter infers the SQL type from the value's runtime type, unlike
        /// the explicitly typed parameters built elsewhere in this class.
        /// </summary>
        private static SqlParameter DbParam(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Runs the command list through DbHelperSQL.ExecuteSqlTran and returns its count. On any
        /// exception it logs, copies the exception message into strMsg and returns 0, so callers
        /// test for a count above zero and show strMsg as the failure reason.
        /// </summary>
        private static int ExecuteCommandTran(List<CommandInfo> cmdList, ref string strMsg)
        {
            try
            {
                return DbHelperSQL.ExecuteSqlTran(cmdList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                strMsg = ex.Message;
                return 0;
            }
        }
        #region 会员销售
        /// <summary>
        /// 前台销售新增-会员销售
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> models, string key)
        {
            // The result starts as a failure with the generic message, so each validation exit
            // below returns bResult false without reaching the database.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetno = string.Empty;
            string s_vip_no = string.Empty;
            string s_payway = string.Empty;
            string sheetno_vip = string.Empty;
            // Collects commands from every receipt in the batch; nothing runs until the single
            // transaction after the loop, so a later validation failure also discards the commands
            // queued for earlier receipts.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            //保存回传重复单据
            List<repeatSheetNo> repeatlist = new List<repeatSheetNo>();
            repeatSheetNo rsnmodel = null;
            // Each model is one receipt. A null model, or one whose softid is not
            // SoftIDEnum.RaldaVio, stops the whole batch immediately.
            foreach (var qianTaiSaleParam in models)
            {
                // 企业ID不合法处理
                if (qianTaiSaleParam == null || qianTaiSaleParam.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The first detail line supplies the receipt number, so detail must hold at least
                // one line. That number, not each line's own flow_no, becomes flow_no on every
                // sale and payment row below.
                sheetno = qianTaiSaleParam.detail[0].flow_no;

                // The sign is dropped before the duplicate check, so a detail line of -12.50 is
                // passed as 12.50; the same Math.Abs is applied when the sale rows are written.
                decimal sale_money = Math.Abs(qianTaiSaleParam.detail[0].sale_money.ToDecimalEx());
                decimal sale_qnty = Math.Abs(qianTaiSaleParam.detail[0].sale_qnty.ToDecimalEx());
                DateTime oper_date = qianTaiSaleParam.detail[0].oper_date;
                // ChkSheetNo returns -1 when the number is unused, 1 when it exists with a
                // different oper_date, and 2 when a row with the same number and the same time to
                // the second exists.
                int ischecksheetno = ChkSheetNo(sheetno, sale_money, sale_qnty, Convert.ToDateTime(oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (ischecksheetno > 0)
                {
                    rsnmodel = new repeatSheetNo();

                    // Code 1 asks the client to renumber because another receipt already uses the
                    // number; code 2 marks an exact re-upload. In both cases the receipt is added
                    // to repeatlist and skipped, and the loop moves on to the next model instead
                    // of returning.
                    if (ischecksheetno == 1)
                    {
                        errorEr = ErrorCode.SyncData_CheckSaleSheet;
                        rsnmodel.err_code = ((int)errorEr).ToStringEx();
                        rsnmodel.sheet_no = sheetno;
                        repeatlist.Add(rsnmodel);

                        // These failure fields remain only when no other receipt is written; a
                        // successful transaction for the rest later sets bResult true and errMsg
                        // to success, while sErrCode keeps the duplicate code.
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.SyncData_CheckSaleSheet1;
                        rsnmodel.err_code = ((int)errorEr).ToStringEx();
                        rsnmodel.sheet_no = sheetno;
                        repeatlist.Add(rsnmodel);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                }
                else
                {
                    #region 销售流水
                    foreach (pos_t_saleflowParam pos_t_saleflowmodel in qianTaiSaleParam.detail)
                    {
                        // Looks up the uploaded item_no through BizGoods. A missing item, or one
                        // without item_subno, aborts the batch, and the row is written with the
                        // item_no and item_subno from that lookup rather than from the upload.
                        bi_t_item_infoResult goodsmodel = new BizGoods().GetInfo(pos_t_saleflowmodel.item_no); // 查询细码所对应的商品POS编码
                        if (goodsmodel == null || goodsmodel.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + pos_t_saleflowmodel.flow_no + "] 与其关联的商品ID:" + pos_t_saleflowmodel.item_no + " 不存在!";
                            return result;
                        }
                        Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + pos_t_saleflowmodel.branch_no);

                        // approve_flag is fixed at '0', max_change at 1, and sale_notax and
                        // cost_notax at 0 in the SQL text itself; every other column comes from a
                        // parameter.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date)");
                        strSql.Append("values (");
                        strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,");
                        strSql.Append("@sale_qnty,@sale_money,@cost_price,");
                        strSql.Append("@sell_way,@oper_id,@sale_man,@counter_no,'0',");
                        strSql.Append("@other1,@item_subno,@special_type,@jh,");
                        strSql.Append("@work_group,1,@vip_no,0,0,@deal_no,@old_flowno,@oper_date)");
                        // special_type defaults to "00" when blank, quantity and money are written
                        // as absolute values, and oper_date is sent as a yyyy-MM-dd HH:mm:ss
                        // string.
                        SqlParameter[] saleParameters = {
                            DbParam("@flow_id", pos_t_saleflowmodel.flow_id),
                            DbParam("@flow_no", sheetno),
                            DbParam("@branch_no", pos_t_saleflowmodel.branch_no),
                            DbParam("@item_no", goodsmodel.item_no),
                            DbParam("@source_price", pos_t_saleflowmodel.source_price),
                            DbParam("@sale_price", pos_t_saleflowmodel.sale_price),
                            DbParam("@sale_qnty", Math.Abs(pos_t_saleflowmodel.sale_qnty.ToDecimalEx())),
                            DbParam("@sale_money", Math.Abs(pos_t_saleflowmodel.sale_money.ToDecimalEx())),
                            DbParam("@cost_price", pos_t_saleflowmodel.cost_price),
                            DbParam("@sell_way", pos_t_saleflowmodel.sell_way),
                            DbParam("@oper_id", pos_t_saleflowmodel.oper_id),
                            DbParam("@sale_man", pos_t_saleflowmodel.sale_man),
                            DbParam("@counter_no", pos_t_saleflowmodel.counter_no),
                            DbParam("@other1", pos_t_saleflowmodel.other1),
                            DbParam("@item_subno", goodsmodel.item_subno),
                            DbParam("@special_type", String.IsNullOrWhiteSpace(pos_t_saleflowmodel.special_type) ? "00" : pos_t_saleflowmodel.special_type),
                            DbParam("@jh", pos_t_saleflowmodel.jh),
                            DbParam("@work_group", pos_t_saleflowmodel.work_group),
                            DbParam("@vip_no", pos_t_saleflowmodel.vip_no),
                            DbParam("@deal_no", pos_t_saleflowmodel.deal_no),
                            DbParam("@old_flowno", pos_t_saleflowmodel.old_flowno),
                            DbParam("@oper_date", Convert.ToDateTime(pos_t_saleflowmodel.oper_date).ToString("yyyy-MM-dd HH:mm:ss"))
                        };

                        Log.WriteDebug(typeof(BizAndroidShouYing), ("销售流水明细 =" + strSql.ToStringEx()));
                        // Each detail line adds its own insert; the order of sqllist is the order
                        // in which the statements run inside the transaction.
                        sqllist.Add(new CommandInfo(strSql.ToString(), saleParameters));
                    } // foreach (var pos_t_saleflowmodel in qianTaiSaleParam.detail)

                    #endregion

                    #region 支付信息

                    // pay is iterated without a null check, so each receipt must carry a pay list,
                    // even an empty one.
                    foreach (var pos_t_payflowParam in qianTaiSaleParam.pay)
                    {
                        string s_card_no = pos_t_payflowParam.card_no.ToStringEx(); //券号
                        Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + s_card_no);
                        string s_memo = pos_t_payflowParam.memo.ToStringEx(); //备注
                        // Card numbers longer than 30 characters are cut to their first 29, and
                        // the full number is kept in memo ahead of the original memo. For a
                        // 35-character number, Remove(29, 6) leaves 29 characters; a number of
                        // exactly 30 is written unchanged.
                        if (s_card_no.Length > 30)
                        {
                            s_memo = pos_t_payflowParam.card_no.ToStringEx() + " " + pos_t_payflowParam.memo.ToStringEx();
                            s_card_no = s_card_no.Remove(29, s_card_no.Length - 29);
                        }

                        #region (增)支付信息

                        // coin_rate is fixed at 1, voucher_no at '', approve_flag at '0' and
                        // max_change at 0; the remaining columns come from the payment entry, with
                        // flow_no taken from the receipt's first detail line.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no)");
                        strSql.Append("values(");
                        strSql.Append("@flow_id,@flow_no,@sale_amount,@branch_no,");
                        strSql.Append("@pay_way,@sell_way,");
                        strSql.Append("@card_no,@vip_no,@coin_no,1,");
                        strSql.Append("@pay_amount,");
                        strSql.Append("@oper_date,@oper_id,");
                        strSql.Append("@memo,'',@jh,'0',@work_group,0,");
                        strSql.Append("@old_amount,@deal_no,@old_flowno,@visa_no)");
                        SqlParameter[] payParameters = {
                            DbParam("@flow_id", pos_t_payflowParam.flow_id),
                            DbParam("@flow_no", sheetno),
                            DbParam("@sale_amount", pos_t_payflowParam.sale_amount),
                            DbParam("@branch_no", pos_t_payflowParam.branch_no),
                            DbParam("@pay_way", pos_t_payflowParam.pay_way),
                            DbParam("@sell_way", pos_t_payflowParam.sell_way),
                            DbParam("@card_no", s_card_no),
                            DbParam("@vip_no", pos_t_payflowParam.vip_no),
                            DbParam("@coin_no", pos_t_payflowParam.coin_no),
                            DbParam("@pay_amount", pos_t_payflowParam.pay_amount),
                            DbParam("@oper_date", Convert.ToDateTime(pos_t_payflowParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss")),
                            DbParam("@oper_id", pos_t_payflowParam.oper_id),
                            DbParam("@memo", s_memo),
                            DbParam("@jh", pos_t_payflowParam.jh),
                            DbParam("@work_group", pos_t_payflowParam.work_group),
                            DbParam("@old_amount", pos_t_payflowParam.old_amount),
                            DbParam("@deal_no", pos_t_payflowParam.deal_no),
                            DbParam("@old_flowno", pos_t_payflowParam.old_flowno),
                            DbParam("@visa_no", pos_t_payflowParam.visa_no)
                        };
                        Log.WriteDebug(typeof(BizAndroidShouYing), ("支付信息=" + strSql.ToStringEx()));
                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), payParameters));
                        #endregion

                        #region(增)积分抵扣 会员销售过程小票金额减积分
                        // 会员销售过程小票金额减积分
                        if (qianTaiSaleParam.is_vip == "1")
                        {
                            // A point deduction is queued alongside the payment row only on member
                            // receipts, and only for a payment whose pay_way is "m" in either
                            // case.
                            if (pos_t_payflowParam.pay_way.ToLower() == "m")
                            {
                                strSql = new StringBuilder();
                                strSql.Append("exec pr_vippos_IntegralAddDec @branch_no,@oper_id,@sheet_no,@vip_no,@integral,0,@memo");
                                // give_pay is negated before it reaches pr_vippos_IntegralAddDec,
                                // so a give_pay of 50 passes integral -50 and the memo ends in
                                // -50; the sixth procedure argument is the literal 0.
                                SqlParameter[] integralParameters = {
                                    DbParam("@branch_no", pos_t_payflowParam.branch_no),
                                    DbParam("@oper_id", pos_t_payflowParam.oper_id),
                                    DbParam("@sheet_no", sheetno),
                                    DbParam("@vip_no", pos_t_payflowParam.vip_no),
                                    DbParam("@integral", -pos_t_payflowParam.give_pay),
                                    DbParam("@memo", "积分抵现增减积分：" + -pos_t_payflowParam.give_pay)
                                };
                                Log.WriteDebug(this.GetType(), "积分抵扣:" + strSql.ToStringEx());
                                sqllist.Add(new CommandInfo(strSql.ToStringEx(), integralParameters));//正常处理
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region 退货流水
                    // Return links are optional; each entry pairs a return flow_no with the
                    // ret_flowno it refers to.
                    if (qianTaiSaleParam.retflow != null && qianTaiSaleParam.retflow.Count > 0)
                    {
                        foreach (var pos_t_retflowParam in qianTaiSaleParam.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.Append("@flow_no,@oper_date,@oper_id,@ret_flowno)");
                            // A missing oper_date is sent as an empty string rather than as a
                            // formatted time.
                            SqlParameter[] retParameters = {
                                DbParam("@flow_no", pos_t_retflowParam.flow_no),
                                DbParam("@oper_date", pos_t_retflowParam.oper_date.HasValue ? Convert.ToDateTime(pos_t_retflowParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                                DbParam("@oper_id", pos_t_retflowParam.oper_id),
                                DbParam("@ret_flowno", pos_t_retflowParam.ret_flowno)
                            };
                            Log.WriteDebug(typeof(BizAndroidShouYing), ("按单退货、退货单对应关系表=" + strSql.ToStringEx()));
                            sqllist.Add(new CommandInfo(strSql.ToStringEx(), retParameters));//正常处理
                        }
                    }
                    #endregion
                    #region 第三方支付流水
                    // Third-party payments are optional and go to one of two tables, depending on
                    // whether pos_t_bwpayflow exists in the database.
                    if (qianTaiSaleParam.bwpay != null && qianTaiSaleParam.bwpay.Count > 0)
                    {
                        // OBJECT_ID with type 'U' counts user tables named pos_t_bwpayflow. A
                        // count of zero selects the pos_t_vpay_sheet branch; otherwise the rows go
                        // to pos_t_bwpayflow.
                        if (DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_bwpayflow]') AND type in (N'U')").ToIntEx() <= 0)
                        {
                            foreach (var weixinPayParam in qianTaiSaleParam.bwpay)
                            {

                                pos_t_bwpayflowParam bwPayModel = weixinPayParam;
                                string pay_type = "1";
                                // Only in this branch is pay_way turned into a pay_type string:
                                // WX, UC, UE and UF map to 1, 2, 5 and 6, and any other value,
                                // including null, falls to the default of 1.
                                switch (bwPayModel.pay_way)
                                {
                                    case "WX":
                                        pay_type = "1";
                                        break;
                                    case "UC":
                                        pay_type = "2";
                                        break;
                                    case "UE":
                                        pay_type = "5";
                                        break;
                                    case "UF":
                                        pay_type = "6";
                                        break;
                                    default:
                                        pay_type = "1";
                                        break;
                                }
                                // Blank extra fields become empty strings before they are bound.
                                string other1 = String.IsNullOrWhiteSpace(bwPayModel.other1) ? "" : bwPayModel.other1;
                                string other2 = String.IsNullOrWhiteSpace(bwPayModel.other2) ? "" : bwPayModel.other2;
                                string other3 = String.IsNullOrWhiteSpace(bwPayModel.other3) ? "" : bwPayModel.other3;
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_vpay_sheet(");
                                strSql.Append("flow_no,order_no,PlatOrderNo,other1,status_flag,pay_amt,pay_way,oper_date)");
                                strSql.Append("values(");
                                strSql.Append("@flow_no,@order_no,@PlatOrderNo,@other1,@status_flag,@pay_amt,@pay_way,@oper_date)");
                                // The columns do not follow the field names: other1 fills
                                // PlatOrderNo, other2 fills other1, and other3 fills status_flag.
                                SqlParameter[] vpayParameters = {
                                    DbParam("@flow_no", bwPayModel.flow_no),
                                    DbParam("@order_no", bwPayModel.order_no),
                                    DbParam("@PlatOrderNo", other1),
                                    DbParam("@other1", other2),
                                    DbParam("@status_flag", other3),
                                    DbParam("@pay_amt", bwPayModel.pay_amount),
                                    DbParam("@pay_way", pay_type),
                                    DbParam("@oper_date", bwPayModel.oper_date.HasValue ? Convert.ToDateTime(bwPayModel.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "")
                                };
                                Log.WriteDebug(typeof(BizAndroidShouYing), ("第三方支付=" + strSql.ToStringEx()));
                                sqllist.Add(new CommandInfo(strSql.ToStringEx(), vpayParameters));//正常处理
                            }
                        }
                        else
                        {
                            // When pos_t_bwpayflow exists, each uploaded field is written to its
                            // same-named column, using the client's own pay_type and pay_way and
                            // keeping all five extra fields.
                            foreach (var weixinPayParam in qianTaiSaleParam.bwpay)
                            {
                                pos_t_bwpayflowParam bwPayModel = weixinPayParam;
                                string other1 = String.IsNullOrWhiteSpace(bwPayModel.other1) ? "" : bwPayModel.other1;
                                string other2 = String.IsNullOrWhiteSpace(bwPayModel.other2) ? "" : bwPayModel.other2;
                                string other3 = String.IsNullOrWhiteSpace(bwPayModel.other3) ? "" : bwPayModel.other3;
                                string other4 = String.IsNullOrWhiteSpace(bwPayModel.other4) ? "" : bwPayModel.other4;
                                string other5 = String.IsNullOrWhiteSpace(bwPayModel.other5) ? "" : bwPayModel.other5;
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_bwpayflow(");
                                strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                                strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                                strSql.Append("values(");
                                strSql.Append("@flow_no,@order_no,@sell_way,@pay_type,");
                                strSql.Append("@pay_way,@pay_amount,");
                                strSql.Append("@other1,@other2,@other3,@other4,@other5,");
                                strSql.Append("@oper_type,");
                                strSql.Append("@jh,");
                                strSql.Append("@oper_id,");
                                strSql.Append("@branch_jg,");
                                strSql.Append("@oper_date,@pay_from)");
                                SqlParameter[] bwpayParameters = {
                                    DbParam("@flow_no", bwPayModel.flow_no),
                                    DbParam("@order_no", bwPayModel.order_no),
                                    DbParam("@sell_way", bwPayModel.sell_way),
                                    DbParam("@pay_type", bwPayModel.pay_type),
                                    DbParam("@pay_way", bwPayModel.pay_way),
                                    DbParam("@pay_amount", bwPayModel.pay_amount),
                                    DbParam("@other1", other1),
                                    DbParam("@other2", other2),
                                    DbParam("@other3", other3),
                                    DbParam("@other4", other4),
                                    DbParam("@other5", other5),
                                    DbParam("@oper_type", bwPayModel.oper_type),
                                    DbParam("@jh", bwPayModel.jh),
                                    DbParam("@oper_id", bwPayModel.oper_id),
                                    DbParam("@branch_jg", bwPayModel.branch_jg),
                                    DbParam("@oper_date", bwPayModel.oper_date.HasValue ? Convert.ToDateTime(bwPayModel.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""),
                                    DbParam("@pay_from", bwPayModel.pay_from)
                                };
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), ("第三方支付=" + strSql.ToStringEx()));
                                sqllist.Add(new CommandInfo(strSql.ToStringEx(), bwpayParameters));//正常处理
                            }
                        }
                    }
                    #endregion
                    #region 会员积分
                    // Member processing requires vipSale with a non-blank vip_no; without it the
                    // whole batch is rejected, even if earlier receipts were valid.
                    if (qianTaiSaleParam.is_vip == "1")
                    {
                        #region 积分
                        // 会员号
                        if (qianTaiSaleParam.vipSale == null || String.IsNullOrWhiteSpace(qianTaiSaleParam.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        // These three variables are shared across the loop, so after several
                        // member receipts only the last one's sheet, card and sell_way are used
                        // for the point lookup after the transaction.
                        sheetno_vip = qianTaiSaleParam.vipSale.sheet_no;
                        s_vip_no = qianTaiSaleParam.vipSale.vip_no;
                        s_payway = qianTaiSaleParam.vipSale.sell_way;

                        strSql = new StringBuilder();
                        // pr_pos_vip_integral is queued after this receipt's sale and payment
                        // rows, so inside the transaction it runs once those rows have been
                        // inserted.
                        strSql.Append("exec pr_pos_vip_integral @sheet_no,@vip_no,@sell_way");
                        sqllist.Add(new CommandInfo(strSql.ToString(), new SqlParameter[] {
                            DbParam("@sheet_no", qianTaiSaleParam.vipSale.sheet_no),
                            DbParam("@vip_no", qianTaiSaleParam.vipSale.vip_no),
                            DbParam("@sell_way", qianTaiSaleParam.vipSale.sell_way)
                        }));//正常处理
                        Log.WriteDebug(typeof(BizAndroidShouYing), ("上传积分=" + strSql.ToStringEx()));
                        #region 上传消费金额
                        // Consumption amounts are posted only when is_nopay is not "1" and
                        // is_vippay is "1"; in that case vipSaleList must be non-empty, or the
                        // batch is rejected.
                        if (qianTaiSaleParam.is_nopay != "1")
                        {
                            if (qianTaiSaleParam.is_vippay == "1")
                            {
                                if (qianTaiSaleParam.vipSaleList == null || qianTaiSaleParam.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }

                                foreach (var vipSaleParam in qianTaiSaleParam.vipSaleList)
                                {
                                    // The procedure is chosen by the receipt-level
                                    // vipSale.sell_way, not by each list entry. "B" calls
                                    // pr_vippos_RetSheet with sheet_amt passed twice and a literal
                                    // 0; any other value calls pr_vippos_SaleSpare with sale_date.
                                    if (qianTaiSaleParam.vipSale.sell_way == "B")
                                    {

                                        strSql = new StringBuilder();
                                        strSql.Append("exec pr_vippos_RetSheet @branch_no,@user,@sheet_no,");
                                        strSql.Append("@vip_no,@sheet_amt,@sheet_amt,0,@memo");
                                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                                            DbParam("@branch_no", vipSaleParam.branch_no),
                                            DbParam("@user", vipSaleParam.user),
                                            DbParam("@sheet_no", vipSaleParam.sheet_no),
                                            DbParam("@vip_no", vipSaleParam.vip_no),
                                            DbParam("@sheet_amt", vipSaleParam.sheet_amt),
                                            DbParam("@memo", "移动端付款；" + vipSaleParam.memo)
                                        }));
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("exec pr_vippos_SaleSpare @branch_no,@user,@sheet_no,");
                                        strSql.Append("@vip_no,@sheet_amt,@memo,@sale_date");
                                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                                            DbParam("@branch_no", vipSaleParam.branch_no),
                                            DbParam("@user", vipSaleParam.user),
                                            DbParam("@sheet_no", vipSaleParam.sheet_no),
                                            DbParam("@vip_no", vipSaleParam.vip_no),
                                            DbParam("@sheet_amt", vipSaleParam.sheet_amt),
                                            DbParam("@memo", "移动端付款；" + vipSaleParam.memo),
                                            DbParam("@sale_date", vipSaleParam.sale_date)
                                        }));
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), ("上传会员消费金额=" + strSql.ToStringEx()));
                                }
                            }
                        }
                        #endregion
                        #endregion

                    }
                    #endregion
                    #region 处理限量信息,按单退货不处理
                    // Receipts that carry return links skip pr_update_sale. All other receipts
                    // call it with the branch and flow number of their first detail line.
                    if (qianTaiSaleParam.retflow != null && qianTaiSaleParam.retflow.Count > 0)
                    {

                    }
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.Append("exec pr_update_sale @branch_no,@flow_no");
                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                            DbParam("@branch_no", qianTaiSaleParam.detail[0].branch_no),
                            DbParam("@flow_no", qianTaiSaleParam.detail[0].flow_no)
                        }));
                        Log.WriteDebug(typeof(BizAndroidShouYing), ("处理限量=" + strSql.ToStringEx()));
                    }
                    #endregion
                }
            } //foreach (var qianTaiSaleParam in models)
            // When every receipt was a duplicate, sqllist stays empty, no transaction runs, and
            // the result keeps its failure state together with the repeat list.
            if (sqllist.Count > 0)
            {
                string strMsg = string.Empty;
                if (ExecuteCommandTran(sqllist, ref strMsg) > 0)
                {
                    strSql = new StringBuilder();
                    // After a successful write, the points of the last member receipt are read
                    // back: rows with oper_type 'IB' when its sell_way was "B", otherwise 'IA'.
                    if (s_payway == "B")
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IB'");
                    }
                    else
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                    }
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToStringEx());
                    // The oper_money for that card and sheet is converted with ToDecimalEx and
                    // returned through oResult.
                    Decimal sale_point = DbHelperSQL.GetSingle(strSql.ToStringEx(), new SqlParameter[] { DbParam("@card_id", s_vip_no), DbParam("@sheet_no", sheetno_vip) }).ToDecimalEx();
                    result.oResult = sale_point;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    // On this path strMsg holds the exception message captured by
                    // ExecuteCommandTran.
                    result.bResult = false;
                    result.errMsg = "失败:" + strMsg;
                }
            }

            // Duplicate receipts are returned to the client in result.key as a JSON list of
            // sheet_no and err_code, whether or not the other receipts were written.
            if (repeatlist != null && repeatlist.Count > 0)
            {
                result.key = JsonHelp.ToString<List<repeatSheetNo>>(repeatlist);
            }

            return result;
        }

        /// <summary>
        /// Classifies a receipt number against pos_t_saleflow. It returns -1 when no row uses the
        /// number as flow_no or old_flowno, 2 when such a row also has the given oper_date, and 1
        /// otherwise.
        /// </summary>
        public int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date)
        {

            #region 验证单据号是否存在
            //判断流水单是否已存在
            StringBuilder strSql = new StringBuilder();
            // UNION ALL counts rows matching either column, so a receipt with three detail lines
            // plus one later row whose old_flowno points to it gives 4; any count above zero means
            // the number is taken. IsNull makes rows with a NULL old_flowno compare as ''.
            strSql.Append("select count(*) from (");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(")aa");


            SqlParameter[] parameters = {
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20)			};
            parameters[0].Value = sheetno;
            if (DbHelperSQL.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                // The second query repeats the union but also requires oper_date to equal the
                // yyyy-MM-dd HH:mm:ss text from the caller, so re-sending the same receipt with
                // the same time yields 2.
                strSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no  and  oper_date=@oper_date ");
                strSql.Append(" UNION ALL");
                strSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no  and  oper_date=@oper_date ");
                strSql.Append(" )aa");
                SqlParameter[] dateParameters = {
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                            new SqlParameter("@oper_date", SqlDbType.VarChar,20)};
                dateParameters[0].Value = sheetno;
                dateParameters[1].Value = oper_date;
                Log.WriteDebug(this.GetType(), "检查是否有单据:" + strSql.ToStringEx());
                var chk = DbHelperSQL.GetSingle(strSql.ToStringEx(), dateParameters).ToIntEx();
                if (chk > 0)
                {
                    return 2;
                }
                else
                    return 1;
            }
            else
            {
                return -1;
            }
            #endregion

        }
        /// <summary>
        /// Posts only member points and member consumption, with no sale or payment rows. Each
        /// model's softid must equal VipSaleSoftId (-7) rather than SoftIDEnum.RaldaVio.
        /// </summary>
        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            string sheetno = string.Empty;
            string s_vip_no = string.Empty;
            string s_payway = string.Empty;
            string sheetno_vip = string.Empty;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();


            // upret stays empty for other companies; empty is not "1", so every member step runs
            // for them.
            string upret = String.Empty;
            // For company "jrf", the first model's card is looked up in pos_t_vip_info: an
            // existing card sets upret to "0" and an unknown card sets it to "1". A value of "1"
            // suppresses every point and consumption posting in the batch. This reads
            // models[0].vipSale, so the list must be non-empty and the first model must carry
            // vipSale.
            if (models[0].company == "jrf")
            {
                //是否新增会员
                if (DbHelperSQL.GetSingle("select count(*) from pos_t_vip_info where [card_id]=@card_id", new SqlParameter[] { DbParam("@card_id", models[0].vipSale.vip_no) }).ToIntEx() > 0)
                {
                    upret = "0";//修改
                }
                else
                {
                    upret = "1";//插入
                }
            }
            // A null model or a wrong softid returns at once; commands queued for earlier models
            // are discarded, because the transaction runs only after the loop.
            foreach (var qianTaiSaleParam in models)
            {
                // 企业ID不合法处理
                if (qianTaiSaleParam == null || qianTaiSaleParam.softid != VipSaleSoftId)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                #region 支付信息

                // pay must be non-null here as well. A deduction is queued only for "m" payments
                // on member receipts, and only when upret is not "1".
                foreach (var pos_t_payflowParam in qianTaiSaleParam.pay)
                {
                    #region(增)积分抵扣 会员销售过程小票金额减积分
                    // 会员销售过程小票金额减积分
                    if (qianTaiSaleParam.is_vip == "1")
                    {
                        if (pos_t_payflowParam.pay_way.ToLower() == "m")
                        {
                            if (upret != "1")
                            {
                                // The sheet number comes from vipSale when it is present,
                                // otherwise from sheetno; give_pay is negated as in
                                // QianTaiSaleAdd.
                                strSql = new StringBuilder();
                                strSql.Append("exec pr_vippos_IntegralAddDec @branch_no,@oper_id,@sheet_no,@vip_no,@integral,0,@memo");
                                SqlParameter[] integralParameters = {
                                    DbParam("@branch_no", pos_t_payflowParam.branch_no),
                                    DbParam("@oper_id", pos_t_payflowParam.oper_id),
                                    DbParam("@sheet_no", qianTaiSaleParam.vipSale != null ? qianTaiSaleParam.vipSale.sheet_no : sheetno),
                                    DbParam("@vip_no", pos_t_payflowParam.vip_no),
                                    DbParam("@integral", -pos_t_payflowParam.give_pay),
                                    DbParam("@memo", "积分抵现增减积分：" + -pos_t_payflowParam.give_pay)
                                };
                                Log.WriteDebug(this.GetType(), "积分抵扣:" + strSql.ToStringEx());
                                sqllist.Add(new CommandInfo(strSql.ToStringEx(), integralParameters));//正常处理
                            }
                        }
                    }
                    #endregion
                }
                #endregion


                // Point and consumption postings follow the same rules as in QianTaiSaleAdd, with
                // upret checked first.
                if (upret != "1")
                {
                    #region 会员积分 
                    if (qianTaiSaleParam.is_vip == "1")
                    {
                        #region 积分
                        // 会员号
                        if (qianTaiSaleParam.vipSale == null || String.IsNullOrWhiteSpace(qianTaiSaleParam.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        // As in QianTaiSaleAdd, the last member receipt supplies the card, sheet
                        // and sell_way for the read-back after the transaction.
                        sheetno_vip = qianTaiSaleParam.vipSale.sheet_no;
                        s_vip_no = qianTaiSaleParam.vipSale.vip_no;
                        s_payway = qianTaiSaleParam.vipSale.sell_way;

                        strSql = new StringBuilder();
                        strSql.Append("exec pr_pos_vip_integral @sheet_no,@vip_no,@sell_way");
                        sqllist.Add(new CommandInfo(strSql.ToString(), new SqlParameter[] {
                            DbParam("@sheet_no", qianTaiSaleParam.vipSale.sheet_no),
                            DbParam("@vip_no", qianTaiSaleParam.vipSale.vip_no),
                            DbParam("@sell_way", qianTaiSaleParam.vipSale.sell_way)
                        }));//正常处理
                        Log.WriteDebug(typeof(BizAndroidShouYing), ("上传积分=" + strSql.ToString()));
                        #region 上传消费金额
                        if (qianTaiSaleParam.is_nopay != "1")
                        {
                            if (qianTaiSaleParam.is_vippay == "1")
                            {
                                if (qianTaiSaleParam.vipSaleList == null || qianTaiSaleParam.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }

                                foreach (var vipSaleParam in qianTaiSaleParam.vipSaleList)
                                {
                                    // A sell_way of "B" posts through pr_vippos_retsheet with
                                    // sheet_amt passed twice; any other value posts through
                                    // pr_vippos_SaleSpare with sale_date.
                                    if (qianTaiSaleParam.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("exec pr_vippos_retsheet @branch_no,@user,@sheet_no,");
                                        strSql.Append("@vip_no,@sheet_amt,@sheet_amt,0,@memo");
                                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                                            DbParam("@branch_no", vipSaleParam.branch_no),
                                            DbParam("@user", vipSaleParam.user),
                                            DbParam("@sheet_no", vipSaleParam.sheet_no),
                                            DbParam("@vip_no", vipSaleParam.vip_no),
                                            DbParam("@sheet_amt", vipSaleParam.sheet_amt),
                                            DbParam("@memo", "移动端付款；" + vipSaleParam.memo)
                                        }));
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("exec pr_vippos_SaleSpare @branch_no,@user,@sheet_no,");
                                        strSql.Append("@vip_no,@sheet_amt,@memo,@sale_date");
                                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                                            DbParam("@branch_no", vipSaleParam.branch_no),
                                            DbParam("@user", vipSaleParam.user),
                                            DbParam("@sheet_no", vipSaleParam.sheet_no),
                                            DbParam("@vip_no", vipSaleParam.vip_no),
                                            DbParam("@sheet_amt", vipSaleParam.sheet_amt),
                                            DbParam("@memo", "移动端付款；" + vipSaleParam.memo),
                                            DbParam("@sale_date", vipSaleParam.sale_date)
                                        }));
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), ("上传会员消费金额=" + strSql.ToStringEx()));
                                }
                            }
                        }
                        #endregion
                        #endregion
                    }
                    #endregion
                }
            }
            // With upret "1" or no member receipts, sqllist stays empty, nothing runs, and the
            // initial failure result is returned.
            if (sqllist.Count > 0)
            {
                string strMsg = string.Empty;
                if (ExecuteCommandTran(sqllist, ref strMsg) > 0)
                {
                    if (string.IsNullOrWhiteSpace(strMsg))
                    {
                        strSql = new StringBuilder();
                        // Reads back the point amount as QianTaiSaleAdd does: 'IB' rows for
                        // sell_way "B" and 'IA' rows otherwise, for the last member receipt.
                        if (s_payway == "B")
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                        }
                        else
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                        }
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToStringEx());
                        Decimal sale_point = DbHelperSQL.GetSingle(strSql.ToStringEx(), new SqlParameter[] { DbParam("@card_id", s_vip_no), DbParam("@sheet_no", sheetno_vip) }).ToDecimalEx();
                        result.oResult = sale_point;
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + strMsg;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + strMsg;
                }
            }
            return result;
        }
        #endregion
        #region 查询销售
        /// <summary>
        /// 查询销售
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            // Resolves a price for one item without writing anything; the updated biUpdata is
            // returned as JSON in oResult.
            Result result = new Result();
            SqlParameter[] parameters = null;
            // 企业ID不合法处理
            if (model.softid != (int)SoftIDEnum.RaldaVio)
            {
                // The rejection returns before any lookup, so no price is calculated.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            #region 会员信息
            // 会员信息
            pos_t_vip_info vipmodel = null;
            // Member details are fetched only when vipno is non-blank. A blank vipno or an unknown
            // member leaves vipmodel null, and the price call then uses non-member defaults.
            if (!String.IsNullOrWhiteSpace(model.vipno))
            {
                vipmodel = new BizHuiYuan().GetVipInfo(model.branchNo, model.vipno);
            }
            #endregion

            string branch_no = model.branchNo;

            #region 商品信息
            // 商品细码商品POS编码
            bi_t_item_infoResult goodsmodel = new BizGoods().GetInfo(model.item_id);
            // An unknown item, or one without item_subno, ends the query with an error before the
            // price procedure runs.
            if (goodsmodel == null || goodsmodel.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            #endregion

            #region 查询实销价
            // The parameters are positional; the index assignments below must stay in step with
            // the order of this array.
            parameters = new SqlParameter[]{           
                                               new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                               new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                               new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                               new SqlParameter("@card_type",SqlDbType.VarChar,2),
                                               new SqlParameter("@vip_integral",SqlDbType.Decimal,14),
                                               new SqlParameter("@vip_way", SqlDbType.VarChar,2),
                                               new SqlParameter("@vip_discount",SqlDbType.Decimal,14),
                                               new SqlParameter("@sale_qty",SqlDbType.Decimal,24),
                                               new SqlParameter("@old_qty",SqlDbType.Decimal,24),    
                                               new SqlParameter("@pk_prc",SqlDbType.Decimal,24), 
                                               new SqlParameter("@nospec",SqlDbType.VarChar,10),
                                               new SqlParameter("@is_birthday",SqlDbType.Int)
                                               };
            parameters[0].Value = branch_no;
            parameters[1].Value = model.item_id;
            parameters[2].Value = model.vipno;
            // card_type, vip_way and vip_discount come from the member record when one was found;
            // otherwise they are "", "" and 1.
            parameters[3].Value = !String.IsNullOrWhiteSpace(model.vipno) && vipmodel != null ? vipmodel.card_type : "";
            parameters[4].Value = 0;
            parameters[5].Value = !String.IsNullOrWhiteSpace(model.vipno) && vipmodel != null ? vipmodel.sale_way : "";
            parameters[6].Value = !String.IsNullOrWhiteSpace(model.vipno) && vipmodel != null ? vipmodel.discount : 1;
            // The remaining inputs are fixed: vip_integral 0, sale_qty 1, old_qty 0, pk_prc 0,
            // nospec the literal string shown, and is_birthday 1.
            parameters[7].Value = 1;
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = "0000000000";
            parameters[11].Value = 1;
            // Only the first table of the returned DataSet is read; a null DataSet or one without
            // tables is reported as a failed query.
            DataSet ds = DbHelperSQL.RunProcedure("pr_getspec_new", parameters, "table1");
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Column 0 of the first row becomes sale_prc and column 3 becomes spec_type; the
                // model is updated in place and then serialized.
                model.sale_prc = dt.Rows[0][0].ToDecimalEx();
                model.spec_type = dt.Rows[0][3].ToStringEx(); //类型优先级
            }
            else
            {
                result.errMsg = "查询失败！";
                return result;
            }
            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id);
            result.oResult = JsonHelp.ToString<biUpdata>(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
            #endregion
        }
        #endregion

        #region 当班
        /// <summary>
        /// 当班新增
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            // Records shift data, runs the shift-closing procedure for each shift, then marks the
            // shifts approved. A duplicate shift stops the call before anything is written.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (pos_t_deal_nowParam pos_t_deal_nowmodel in param)
            {
                if (pos_t_deal_nowmodel == null || pos_t_deal_nowmodel.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // start_time is formatted as yyyy-MM-dd HH:mm:ss for the duplicate check; a null
                // start_time becomes "".
                string startTime = pos_t_deal_nowmodel.start_time.HasValue ? Convert.ToDateTime(pos_t_deal_nowmodel.start_time).ToString("yyyy-MM-dd HH:mm:ss") : "";

                // ChkDealNo returns 1 when deal_no, branch_no and coin_no exist with a different
                // operator or start time, and 2 when all five match. Either code returns at once,
                // unlike the sale upload, which skips duplicates and carries on.
                int ischecksheetno = ChkDealNo(pos_t_deal_nowmodel.deal_no, pos_t_deal_nowmodel.branch_no, pos_t_deal_nowmodel.coin_no, pos_t_deal_nowmodel.oper_id, startTime);
                if (ischecksheetno > 0)
                {
                    if (ischecksheetno == 1)
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复,需要修改当班号";
                        errorEr = ErrorCode.SyncData_CheckSaleSheet;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复,需要修改当班号：" + pos_t_deal_nowmodel.deal_no);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复，请勿重复上传";
                        errorEr = ErrorCode.SyncData_CheckSaleSheet1;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复，请勿重复当班号：" + pos_t_deal_nowmodel.deal_no);
                    }
                    return result;
                }

                #region (增)
                // approve_flag is inserted as sent by the client and is set to '1' later, only
                // after every pr_pos_deal call succeeds.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,coin_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag)");
                strSql.Append(" values (");
                strSql.Append("@deal_no,@branch_no,@coin_no,@jh,@work_group,@oper_id,@start_time,@end_time,@coin_amt,@coin_rate,@approve_flag)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@deal_no",SqlDbType.VarChar,16),
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@coin_no",SqlDbType.VarChar,3),
					        new SqlParameter("@jh",SqlDbType.VarChar,6),
					        new SqlParameter("@work_group",SqlDbType.VarChar,1),
					        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					        new SqlParameter("@start_time",SqlDbType.DateTime),
					        new SqlParameter("@end_time",SqlDbType.DateTime),					
					        new SqlParameter("@coin_amt",SqlDbType.Decimal,9),
					        new SqlParameter("@coin_rate",SqlDbType.Decimal,9),
					        new SqlParameter("@approve_flag",SqlDbType.VarChar,1)};
                // start_time and end_time are bound as DateTime values here, not as the formatted
                // string used for the duplicate check.
                parameters[0].Value = pos_t_deal_nowmodel.deal_no;
                parameters[1].Value = pos_t_deal_nowmodel.branch_no;
                parameters[2].Value = pos_t_deal_nowmodel.coin_no;
                parameters[3].Value = pos_t_deal_nowmodel.jh;
                parameters[4].Value = pos_t_deal_nowmodel.work_group;
                parameters[5].Value = pos_t_deal_nowmodel.oper_id;
                parameters[6].Value = pos_t_deal_nowmodel.start_time;
                parameters[7].Value = pos_t_deal_nowmodel.end_time;           
                parameters[8].Value = pos_t_deal_nowmodel.coin_amt;
                parameters[9].Value = pos_t_deal_nowmodel.coin_rate;
                parameters[10].Value = pos_t_deal_nowmodel.approve_flag;
                cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                #endregion
            }
            // 无交班信息上传提示
            if (cmdList.Count <= 0)
            {
                // An empty list is reported with ErrorCode.DeviceNoDeal and no database call.
                result.errMsg = "当班信息未上传，请上传当班信息";
                errorEr = ErrorCode.DeviceNoDeal;
                result.sErrCode = ((int)errorEr).ToStringEx();
                return result;
            }
            // The inserts run in one transaction without the ExecuteCommandTran wrapper, so an
            // exception from DbHelperSQL propagates to the caller.
            int rows = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (rows > 0)
            {
                // temp is ANDed with each pr_pos_deal result, so a single false makes the whole
                // call report an error.
                bool temp = true;
                //交班--------------------
                foreach (pos_t_deal_nowParam pos_t_deal_nowmodel in param)
                {
                    try
                    {
                        parameters = new SqlParameter[]{
                                               new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                                               new SqlParameter("@branch_no", SqlDbType.VarChar,6)};

                        parameters[0].Value = pos_t_deal_nowmodel.deal_no;
                        parameters[1].Value = pos_t_deal_nowmodel.branch_no;
                        // pr_pos_deal runs for each shift after the insert transaction has
                        // returned, each as a separate call rather than as part of the transaction
                        // list.
                        temp &= DbHelperSQL.RunProc("pr_pos_deal", parameters); //存储过程执行

                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + pos_t_deal_nowmodel.deal_no + "','" + pos_t_deal_nowmodel.branch_no + "' ");
                    }
                    catch (Exception e)
                    {                       
                        Log.WriteLog(typeof(BizAndroidShouYing), e);
                        // Exceptions are logged and rethrown, so the approve_flag update below is
                        // not reached.
                        throw;
                    }
                }

                // The shifts are marked approved only when every procedure call returned true.
                if (temp)
                {
                    //交班后更新审核标志
                    List<CommandInfo> sqllist = new List<CommandInfo>();
                    foreach (pos_t_deal_nowParam pos_t_deal_nowmodel in param)
                    {
                        strSql = new StringBuilder();
                        // The update matches on deal_no and branch_no only, so every shift row
                        // with that pair is marked, regardless of coin_no.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no=@deal_no and branch_no=@branch_no ");

                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + strSql.ToStringEx() + " deal_no=" + pos_t_deal_nowmodel.deal_no + ",branch_no=" + pos_t_deal_nowmodel.branch_no);
                        sqllist.Add(new CommandInfo(strSql.ToStringEx(), new SqlParameter[] {
                            DbParam("@deal_no", pos_t_deal_nowmodel.deal_no),
                            DbParam("@branch_no", pos_t_deal_nowmodel.branch_no)
                        }));
                    }

                    if (sqllist.Count > 0)
                    {
                        string strMsg = string.Empty;
                        if (ExecuteCommandTran(sqllist, ref strMsg) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + strMsg;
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
                    // A false result from pr_pos_deal is reported with DeviceNoDeal, while a
                    // failed insert transaction uses DeviceDealAddFail.
                    result.errMsg = "当班信息添加错误";
                    errorEr = ErrorCode.DeviceNoDeal;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                }
            }
            else
            {
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.DeviceDealAddFail;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// Returns -1 when no shift row has this deal_no, branch_no and coin_no. Otherwise it
        /// returns 2 if such a row also has the same oper_id and the same start time to the second,
        /// and 1 if not.
        /// </summary>
        private int ChkDealNo(string deal_no, string branch_no, string coin_no, string oper_id, string start_time)
        {

            #region 验证班次是否已交过班
            //判断当班记录是否已存在
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
            SqlParameter[] parameters = {
                                         new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                                         new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                         new SqlParameter("@coin_no",SqlDbType.VarChar,3)
					        };
            parameters[0].Value = deal_no;
            parameters[1].Value = branch_no;
            parameters[2].Value = coin_no;

            if (DbHelperSQL.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0)
            {
                // The incoming time is re-parsed and re-formatted to match CONVERT style 120 on
                // the column, which yields yyyy-mm-dd hh:mi:ss in 19 characters.
                if (!String.IsNullOrWhiteSpace(start_time))
                    start_time = DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                strSql = new StringBuilder();
                strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no  ");
                strSql.Append(" and branch_no=@branch_no and coin_no=@coin_no  ");
                strSql.Append(" and oper_id=@oper_id and CONVERT(varchar(19),start_time,120)=@start_time ");
                SqlParameter[] startParameters = {
                                         new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                                         new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                         new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                                         new SqlParameter("@oper_id",SqlDbType.VarChar),
                                         new SqlParameter("@start_time",SqlDbType.VarChar)
                                        };
                startParameters[0].Value = deal_no;
                startParameters[1].Value = branch_no;
                startParameters[2].Value = coin_no;
                // A null oper_id is sent as DBNull; under standard SQL NULL comparison it matches
                // no row, so such a shift is classified as 1.
                startParameters[3].Value = (object)oper_id ?? DBNull.Value;
                startParameters[4].Value = start_time;
                Log.WriteDebug(typeof(BizAndroidShouYing), start_time + " ; " + oper_id);
                if (DbHelperSQL.GetSingle(strSql.ToStringEx(), startParameters).ToIntEx() > 0)
                {
                    return 2;
                }
                return 1;
            }
            else
            {
                return -1;
            }

            #endregion
        }
        #endregion

        #region 订单
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // Uploads order masters with their lines. Orders whose flow_no already exists are
            // skipped, and each order's line total must equal its order_total.
            SaveReturnResult result = new SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (posUpdata updata in models)
            {
                #region 企业校验

                // A null master or a wrong softid rejects the whole batch.
                if (updata.master == null || updata.master.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion
                // 已存在的订单不再上传
                if (DbHelperSQL.GetSingle("select count(*) from pos_t_saleorder_master where flow_no=@flow_no", new SqlParameter[] { DbParam("@flow_no", updata.master.flow_no) }).ToIntEx() > 0)
                {
                    // Existing orders are skipped without a message, so re-sending a batch writes
                    // only the orders not yet stored.
                    continue;
                }
                // Running total of line sale_money for the current order, compared with
                // master.order_total after the lines have been processed.
                decimal masterOrderTotal = 0;

                #region 订单主表
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,sale_man)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                // update_time is set by the server with getdate().
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate(),@sale_man)");
                parameters = new SqlParameter[]{
                                                new SqlParameter("@flow_no", SqlDbType.VarChar,16),
                                                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                                new SqlParameter("@jh", SqlDbType.VarChar,2),
                                                new SqlParameter("@work_group", SqlDbType.VarChar,1),
                                                new SqlParameter("@cust_name", SqlDbType.VarChar,60),
                                                new SqlParameter("@coin_no", SqlDbType.VarChar,3),
                                                new SqlParameter("@coin_rate", SqlDbType.Decimal,9),
                                                new SqlParameter("@order_amount", SqlDbType.Decimal,9),
                                                new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
                                                new SqlParameter("@cust_tel", SqlDbType.VarChar,30),
                                                new SqlParameter("@order_total", SqlDbType.Decimal,9),
                                                new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                                new SqlParameter("@oper_date", SqlDbType.DateTime),
                                                new SqlParameter("@ydsh_date", SqlDbType.DateTime),
                                                new SqlParameter("@ydsh_branch", SqlDbType.VarChar,6),
                                                new SqlParameter("@out_date", SqlDbType.DateTime),
                                                new SqlParameter("@out_man", SqlDbType.VarChar,10),
                                                new SqlParameter("@other1", SqlDbType.VarChar,250),
                                                new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
                                                new SqlParameter("@pay_way", SqlDbType.VarChar,2),
                                                new SqlParameter("@card_no", SqlDbType.VarChar,30),
                                                new SqlParameter("@sale_man", SqlDbType.VarChar,4)
                                                };
                parameters[0].Value = updata.master.flow_no;
                parameters[1].Value = updata.master.branch_no;
                parameters[2].Value = updata.master.jh;
                parameters[3].Value = updata.master.work_group;
                parameters[4].Value = updata.master.cust_name;
                parameters[5].Value = updata.master.coin_no;
                parameters[6].Value = updata.master.coin_rate;
                parameters[7].Value = updata.master.order_amount;
                parameters[8].Value = updata.master.cust_addr;
                parameters[9].Value = updata.master.cust_tel;
                parameters[10].Value = updata.master.order_total;
                parameters[11].Value = updata.master.oper_id;
                parameters[12].Value = updata.master.oper_date;
                parameters[13].Value = updata.master.ydsh_date;
                parameters[14].Value = updata.master.ydsh_branch;
                parameters[15].Value = updata.master.out_date;
                parameters[16].Value = updata.master.out_man;
                parameters[17].Value = updata.master.other1;
                parameters[18].Value = updata.master.cm_branch;
                // pay_way is translated by BizQianTaiShangChuan.GetPayWay before it is stored.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(updata.master.pay_way);
                parameters[20].Value = updata.master.card_no;
                parameters[21].Value = updata.master.sale_man;
                cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToStringEx());
                #endregion

                #region 订单
                foreach (pos_t_sale_dj goodsmodel in updata.detail)
                {

                    // Each line is checked by item_no; a missing item rejects the whole batch.
                    var goodsinfo = new BizGoods().GetInfo(goodsmodel.item_no);
                    if (goodsinfo == null || goodsinfo.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + updata.master.flow_no + "] 与其关联的商品ID:" + goodsmodel.item_no + " 不存在!";
                        return result;
                    }
                    #region 无进价[为null或不大于0则从数据中查询后上传]
                    // A null or non-positive cost_price is replaced with goodsinfo.price, and the
                    // uploaded line object is changed in place.
                    if (goodsmodel.cost_price == null || goodsmodel.cost_price <= 0)
                    {
                        goodsmodel.cost_price = goodsinfo.price;
                    }
                    #endregion

                    #region 检查金额
                    // For example, lines of 10.00 and 5.50 sum to 15.50: an order_total of 15.50
                    // passes, while 15.49 rejects the batch.
                    masterOrderTotal += goodsmodel.sale_money.ToDecimalEx();
                    #endregion

                    #region 订单
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[]{
					        new SqlParameter("@flow_id",SqlDbType.Decimal,5),
					        new SqlParameter("@flow_no", SqlDbType.VarChar,16),
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@item_no",SqlDbType.VarChar,13),
					        new SqlParameter("@source_price",SqlDbType.Decimal,9),  
					        new SqlParameter("@sale_price",SqlDbType.Decimal,9),
					        new SqlParameter("@sale_qnty",SqlDbType.Decimal,9),
					        new SqlParameter("@sale_money",SqlDbType.Decimal,9),
					        new SqlParameter("@sell_way",SqlDbType.VarChar,1),
					        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@sale_man",SqlDbType.VarChar,4),
					        new SqlParameter("@counter_no",SqlDbType.VarChar,10),
					        new SqlParameter("@oper_date",SqlDbType.DateTime),
					        new SqlParameter("@other1",SqlDbType.VarChar,50),
                            new SqlParameter("@item_subno",SqlDbType.VarChar,25),
					        new SqlParameter("@special_type",SqlDbType.VarChar,1),
					        new SqlParameter("@jh",SqlDbType.VarChar,2),
					        new SqlParameter("@work_group",SqlDbType.VarChar,1),
                            new SqlParameter("@cost_price",SqlDbType.Decimal,9) 
                                     };
                    // Line values, including flow_no and item_no, are taken from the line itself,
                    // not from the master or the lookup.
                    parameters[0].Value = goodsmodel.flow_id;
                    parameters[1].Value = goodsmodel.flow_no;
                    parameters[2].Value = goodsmodel.branch_no;
                    parameters[3].Value = goodsmodel.item_no;
                    parameters[4].Value = goodsmodel.source_price;
                    parameters[5].Value = goodsmodel.sale_price;
                    parameters[6].Value = goodsmodel.sale_qnty;
                    parameters[7].Value = goodsmodel.sale_money;
                    parameters[8].Value = goodsmodel.sell_way;
                    parameters[9].Value = goodsmodel.oper_id;
                    parameters[10].Value = goodsmodel.sale_man;
                    parameters[11].Value = goodsmodel.counter_no;
                    parameters[12].Value = goodsmodel.oper_date;
                    parameters[13].Value = goodsmodel.other1;
                    parameters[14].Value = goodsmodel.item_subno;
                    parameters[15].Value = goodsmodel.special_type;
                    parameters[16].Value = goodsmodel.jh;
                    parameters[17].Value = goodsmodel.work_group;
                    parameters[18].Value = goodsmodel.cost_price;
                    cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToStringEx());
                    #endregion
                }

                // The comparison is exact decimal equality with no rounding tolerance; a mismatch
                // returns before any command runs.
                if (masterOrderTotal != updata.master.order_total)
                {
                    result.errmessage = "上传单号[" + updata.master.flow_no + "] 金额不相等 " + masterOrderTotal + "," + updata.master.order_total;
                    result.boolReturn = false;
                    return result;
                }
                #endregion
            }

            // If every order was already present, nothing is queued and the call reports success.
            if (cmdList.Count <= 0)
            {
                result.errmessage = "上传成功！";
                result.boolReturn = true;
                return result;
            }
            // The result of ExecuteSqlTranByUp is converted with ToIntEx, and any value above zero
            // counts as success.
            if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
            {
                result.errmessage = "上传成功！";
                result.boolReturn = true;
                return result;
            }
            else
            {
                result.errmessage = "上传失败！";
                return result;
            }
        }
        #endregion
        #region 盘点
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Stages stocktake counts into pda_t_upload_info; all rows written by one call share
            // an enter_batch stamp.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            // The stamp is taken once from the server clock, to the second, so all sheets in this
            // call share it, as would two calls made in the same second.
            String enter_batch = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata pdUpmodel in models)
            {
                #region 企业校验
                // A null master or a wrong softid rejects the whole batch before anything is
                // written.
                if (pdUpmodel.master == null || pdUpmodel.master.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion

                #region 盘点单
                foreach (pd_detail pdmodel in pdUpmodel.detail)
                {
                    // item_id is resolved through BizGoods, and the item_no column receives that
                    // item's item_subno.
                    var goodsmodel = new BizGoods().GetInfo(pdmodel.item_id);
                    if (goodsmodel == null || goodsmodel.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + pdUpmodel.master.sheet_no + "] 与其关联的商品ID:" + pdmodel.item_id + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append(" values (");
                    // guid comes from newid(), Sys_ver is the literal 'zy', and item_batch is
                    // NULL.
                    strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date)");
                    parameters = new SqlParameter[]{                        
					        new SqlParameter("@item_id",SqlDbType.VarChar,30),
					        new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
					        new SqlParameter("@item_qty",SqlDbType.Decimal,14),
					        new SqlParameter("@oper_date",SqlDbType.DateTime)
                                     };
                    parameters[0].Value = goodsmodel.item_subno;
                    parameters[1].Value = enter_batch;
                    // real_qty supplies the counted quantity, and oper_date is taken from the
                    // master, so every line of one sheet shares it.
                    parameters[2].Value = pdmodel.real_qty;
                    parameters[3].Value = pdUpmodel.master.oper_date;
                    cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToStringEx());
                }
                #endregion
            }

            #region 审核加载数据完毕
            // An upload with no lines is reported as success without touching the database.
            if (cmdList != null && cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                    return result;
                }
            }
            else
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                return result;
            }
            #endregion

            return result;
        }
        /// <summary>
        /// Approves a stock in/out sheet: three guard queries, then one transaction that corrects
        /// detail amounts, recomputes master totals and sets the approval flag.
        /// </summary>
        public SaveReturnResult ApprovePD(String branchNo, String sheetNo)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;

            result.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The sheet must exist in ic_t_inout_store_master.
                if (!(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_master where sheet_no=@sheet_no", new SqlParameter[] { DbParam("@sheet_no", sheetNo) }).ToIntEx() > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // It must not already carry approve_flag '1'; IsNull makes a NULL flag count as
                // unapproved.
                if (!(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_master where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'", new SqlParameter[] { DbParam("@sheet_no", sheetNo) }).ToIntEx() > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail line must have in_qty above zero.
                if (!(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_detail where sheet_no=@sheet_no And IsNull(in_qty,0)> 0 ", new SqlParameter[] { DbParam("@sheet_no", sheetNo) }).ToIntEx() > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }


                StringBuilder sqlStr = new StringBuilder();
                // sub_amount is recomputed only where it differs from valid_price*in_qty by more
                // than 0.05. With valid_price 2.00 and in_qty 3, a sub_amount of 5.90 becomes
                // 6.00, while 5.97 is kept.
                sqlStr.Append("update b SET b.sub_amount=b.valid_price *b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no ");
                String sqlUpdDetail = sqlStr.ToStringEx();

                sqlStr = new StringBuilder();
                // Both inout_amount and total_amount become the sum of the detail sub_amount
                // values, so this statement must run after the detail correction.
                sqlStr.Append("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no ");
                String sqlUpdMaster = sqlStr.ToStringEx();

                // Approval comes last because the two earlier updates touch only unapproved
                // sheets; cm_branch is set to branchNo.
                String sqlUp = "update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch=@branch_no where sheet_no= @sheet_no and IsNull(approve_flag,'') != '1'";

                List<CommandInfo> sqllist = new List<CommandInfo> {
                    new CommandInfo(sqlUpdDetail, new SqlParameter[] { DbParam("@sheet_no", sheetNo) }),
                    new CommandInfo(sqlUpdMaster, new SqlParameter[] { DbParam("@sheet_no", sheetNo) }),
                    new CommandInfo(sqlUp, new SqlParameter[] { DbParam("@branch_no", branchNo), DbParam("@sheet_no", sheetNo) })
                };

                // The three statements run in list order inside one transaction.
                if (DbHelperSQL.ExecuteSqlTran(sqllist) > 0)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                    return result;
                }
            }
            catch (Exception ex)
            {                
                // Any exception, whether from the guard queries or the transaction, is logged and
                // its full text returned in errmessage.
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                result.errmessage = ex.ToStringEx();
                return result;
            }
            return result;
        }
        #endregion

        #region 查询销售最大单号
        /// <summary>
        /// 查询销售最大单号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            // Returns the flow_no of the most recent sale row for a branch prefix and a jh value,
            // ordered by oper_date rather than by number.
            Result result = new Result();
            result.bResult = false;
            // 企业ID不合法处理
            if (param == null || param.softid != (int)SoftIDEnum.RaldaVio)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder geralStr = new StringBuilder();
            geralStr.Append(" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
            // LIKE with a trailing % matches any branch_no starting with the given value; a null
            // branch_no is sent as "" and so matches every non-null branch_no.
            geralStr.Append(" WHERE  branch_no like @branch_no + '%'");
            geralStr.Append(" and jh=@jh");
            geralStr.Append(" order by oper_date desc");
            SqlParameter[] parameters = {
                                         new SqlParameter("@branch_no", SqlDbType.VarChar),
                                         new SqlParameter("@jh", SqlDbType.VarChar)
                                        };
            parameters[0].Value = (object)param.branch_no ?? "";
            parameters[1].Value = (object)param.jh ?? "";
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售最大单号 参数sql： " + geralStr.ToStringEx());
            // The raw scalar from GetSingle is returned, and bResult is set true whether or not a
            // row matched.
            result.oResult = DbHelperSQL.GetSingle(geralStr.ToStringEx(), parameters);
            result.bResult = true;
            return result;
        }
        #endregion

        #region 操作日志
        /// <summary>
        /// 新增操作日志[pos_t_operator_log]
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            // Inserts POS operator log rows in one transaction; a single invalid entry rejects the
            // whole batch.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (pos_t_operator_logParam pos_t_operator_logmodel in param)
            {
                if (pos_t_operator_logmodel == null || pos_t_operator_logmodel.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #region (增)
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_operator_log(");
                strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3)");
                strSql.Append(" values (");
                strSql.Append("@casher_no,@oper_date,@power_man,@oper_type,@dj_no,@jh,@oper_text,@other1,@other2,@other3)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@casher_no",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date",SqlDbType.DateTime),
					        new SqlParameter("@power_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type",SqlDbType.VarChar,2),
					        new SqlParameter("@dj_no",SqlDbType.VarChar,16),
					        new SqlParameter("@jh",SqlDbType.VarChar,6),
					        new SqlParameter("@oper_text",SqlDbType.VarChar,250),
					        new SqlParameter("@other1",SqlDbType.VarChar,250),
					        new SqlParameter("@other2",SqlDbType.VarChar,250),
					        new SqlParameter("@other3",SqlDbType.VarChar,250)};
                parameters[0].Value = pos_t_operator_logmodel.casher_no;
                parameters[1].Value = pos_t_operator_logmodel.oper_date;
                parameters[2].Value = pos_t_operator_logmodel.power_man;
                parameters[3].Value = pos_t_operator_logmodel.oper_type;
                parameters[4].Value = pos_t_operator_logmodel.dj_no;
                parameters[5].Value = pos_t_operator_logmodel.jh;
                parameters[6].Value = pos_t_operator_logmodel.oper_text;
                parameters[7].Value = pos_t_operator_logmodel.other1;
                parameters[8].Value = pos_t_operator_logmodel.other2;
                parameters[9].Value = pos_t_operator_logmodel.other3;
                cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                #endregion
            }
            // An empty list returns SyncData_CheckOperateLog without a database call.
            if (cmdList.Count <= 0)
            {
                result.errMsg = "操作日志未上传";
                errorEr = ErrorCode.SyncData_CheckOperateLog;
                result.sErrCode = ((int)errorEr).ToStringEx();
                return result;
            }
            // ExecuteSqlTran is called directly, so exceptions propagate to the caller instead of
            // being turned into a message.
            int rows = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (rows > 0)
            {
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.SyncData_CheckOperateLog;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// 新增操作日志[sys_t_operator_log]
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            // Follows the same flow as AddOperatorLog but writes to sys_t_operator_log;
            // description is bound as SqlDbType.Text.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (sys_t_operator_logParam sys_t_operator_logmodel in param)
            {
                if (sys_t_operator_logmodel == null || sys_t_operator_logmodel.softid != (int)SoftIDEnum.RaldaVio)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #region (增)
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name) ");
                strSql.Append("values(@oper_id,@computer_name,@description,@memo,@branch_no,@oper_date,@module_name) ");
                parameters = new SqlParameter[]{
					        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					        new SqlParameter("@computer_name",SqlDbType.VarChar,20),
					        new SqlParameter("@description",SqlDbType.Text),
					        new SqlParameter("@memo",SqlDbType.VarChar,60),
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@oper_date",SqlDbType.DateTime),
					        new SqlParameter("@module_name",SqlDbType.VarChar,20)};
                parameters[0].Value = sys_t_operator_logmodel.oper_id;
                parameters[1].Value = sys_t_operator_logmodel.computer_name;
                parameters[2].Value = sys_t_operator_logmodel.description;
                parameters[3].Value = sys_t_operator_logmodel.memo;
                parameters[4].Value = sys_t_operator_logmodel.branch_no;
                parameters[5].Value = sys_t_operator_logmodel.oper_date;
                parameters[6].Value = sys_t_operator_logmodel.module_name;
                cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                #endregion
            }
            // An empty list returns SyncData_CheckOperateLog without a database call.
            if (cmdList.Count <= 0)
            {
                result.errMsg = "操作日志未上传";
                errorEr = ErrorCode.SyncData_CheckOperateLog;
                result.sErrCode = ((int)errorEr).ToStringEx();
                return result;
            }
            int rows = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (rows > 0)
            {
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.SyncData_CheckOperateLog;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        #endregion
        #region 挂单
        /// <summary>
        /// 前台挂单销售新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam models)
        {
            // Throws NotSupportedException whenever it is called; suspended-sale uploads are not
            // handled by this class.
            throw new NotSupportedException("此版本不支持该接口");
        }
        #endregion
        #region 挂单销售更新
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Throws NotSupportedException whenever it is called, so suspended-sale updates are
            // rejected.
            throw new NotSupportedException("此版本不支持该接口");
        }
        #endregion
        #region 前台销售

        public override Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key)
        {
            // Throws NotSupportedException without a message whenever it is called.
            throw new NotSupportedException();
        }
        #endregion
    }
}
