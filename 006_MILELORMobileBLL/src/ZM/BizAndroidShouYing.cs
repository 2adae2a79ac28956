/*
 * Server-side handlers for uploads from an Android point-of-sale client. They cover sales with
 * their payments, member points, return links and third-party payment rows, as well as held sales,
 * shift records, wholesale orders, stocktake lines and approval, operator logs and a price lookup.
 * Most sale handlers work in three steps. First a duplicate check runs through ChkSheetNo or
 * ChkDealNo. Then each uploaded object becomes SQL text, with quoted values passed through
 * SqlText. Finally the collected statements go to DbHelperSQL in one call, after which the
 * member's credited points may be read back. Most entry points first reject input whose softid
 * differs from a fixed constant. The only state shared between methods is the errorEr field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Members marked override supply the behaviour of the IAndroidShouYing base type. ChkSheetNo,
    /// QianTaiSaleAdd_bak and ApprovePD are extra public members that sit beside them.
    /// </summary>
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// Holds the ErrorCode chosen in the branch being run. Every method assigns it right before
        /// casting it to int for sErrCode or for a repeatSheetNo entry, so no result depends on a
        /// value left behind by an earlier call.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Turns any value into text that can sit between single quotes in the hand-built SQL.
        /// Convert.ToString gives an empty string for null, and each apostrophe is doubled, so a'b
        /// becomes a''b. Numeric columns are written unquoted and are not passed through this
        /// helper.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Uploads a batch of sales with one shared statement list. Every accepted model adds its
        /// statements to sqlList, and nothing reaches the database until all models are built. A
        /// model whose sheet number is already on file is skipped and reported through r.key. A
        /// validation failure in any model returns before execution, so no model of the batch is
        /// written. After a successful run, the points credited to the last member sale are read
        /// into oResult.
        /// </summary>
        public override MILELOR.Mobile.Model.Result QianTaiSaleAdd(List<QianTaiSaleParam> models,string key)
        {
            // The result starts as failure and turns to success only after the batch runs. A batch
            // in which every model was a duplicate therefore returns bResult false, carrying the
            // message of the last duplicate.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            // These three values are copied from the last model with is_vip "1". They are used
            // only after execution, to find that sale's points row. When no model is a member sale
            // they stay empty strings.
            string vipSheetNo = string.Empty;
            string vip_no = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;
            // Collects the statements of all models in build order, and the database receives them
            // in that same order. Each model's master row therefore precedes its detail, payments,
            // member procedures and pr_update_sale.
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // Each skipped duplicate adds an entry here. The list is serialized into r.key on
            // return, whether or not the remaining models were written.
            List<repeatSheetNo> lrepeatSheetNo = new List<repeatSheetNo>();
            repeatSheetNo repeatSheetNo = null;
            int checkCount;
            foreach (QianTaiSaleParam up in models)
            {
                // softid must equal -4 for every model. A single null or mismatched model aborts
                // the whole call before any statement is executed, even when earlier models were
                // already built.
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // Detail, combined-detail and payment rows of this model all store this number
                // instead of their own flow_no. The master row is the only one that uses its own
                // value.
                sheetno = up.detail[0].flow_no;//带进来的判断是否有明细,没有明细进去会出现报"索引超出范围"的异常
                // Money and quantity are passed as absolute values and the date as yyyy-MM-dd
                // HH:mm:ss text. ChkSheetNo returns -1 when flow_no is not in pos_t_saleflow, 1
                // when it exists with a different oper_date, and 2 when flow_no and oper_date both
                // match.
                checkCount = ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow");
                if (checkCount > 0)
                {
                    repeatSheetNo = new repeatSheetNo();
                    // Result 1 selects sheet_no_repeat_1 and its renumbering message, and result 2
                    // selects sheet_no_repeat_2 for a repeated upload. Either way the model is
                    // skipped and the loop goes on with the next one.
                    if (checkCount == 1)
                    {
                        errorEr = ErrorCode.sheet_no_repeat_1;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);

                        // Each duplicate overwrites these fields. A later successful execution
                        // sets bResult and errMsg again, but sErrCode keeps the code of the last
                        // duplicate.
                        r.bResult = false;
                        r.errMsg = "单据重复,需要修改单号";
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.sheet_no_repeat_2;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);

                        r.bResult = false;
                        r.errMsg = "单据重复，请勿重复上传";
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                    continue;
                }

                #region 销售单头表
                // The master row is optional. It is written only when saleflowMaster is present
                // with a non-blank flow_no, and upload_date comes from the database clock through
                // getdate().
                if (up.saleflowMaster != null && !string.IsNullOrWhiteSpace(up.saleflowMaster.flow_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow_master(");
                    strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                    strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                    strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                    strSql.Append("free_amount,memo,voucher_no,upload_date)");
                    strSql.Append(" values (");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',",
                        SqlText(up.saleflowMaster.flow_no), up.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss")
                        , SqlText(up.saleflowMaster.branch_no), SqlText(up.saleflowMaster.oper_id), SqlText(up.saleflowMaster.order_from),
                        SqlText(up.saleflowMaster.deal_no));
                    // Text columns are wrapped in quotes after SqlText, while sale_amount is
                    // appended bare, as a number formatted by AppendFormat.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(up.saleflowMaster.approve_flag), SqlText(up.saleflowMaster.vip_no), SqlText(up.saleflowMaster.work_group),
                        SqlText(up.saleflowMaster.jh), SqlText(up.saleflowMaster.sell_way), up.saleflowMaster.sale_amount);
                    // pay_amount goes through SqlText and is quoted, unlike the four amounts
                    // before it, which are written as bare numbers.
                    strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                        up.saleflowMaster.old_sale_amount, up.saleflowMaster.sale_ft_lq, up.saleflowMaster.sale_ft_fl,
                        up.saleflowMaster.sale_ft_dx, SqlText(up.saleflowMaster.pay_amount));

                    strSql.AppendFormat("{0},'{1}','{2}',getdate())",
                        up.saleflowMaster.free_amount, SqlText(up.saleflowMaster.memo), SqlText(up.saleflowMaster.voucher_no));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(strSql));
                    sqlList.Add(strSql.ToString());
                }
                #endregion

                #region 销售流水明细
                string branchNo = string.Empty;
                // Each detail line must resolve through BizGoods.GetInfo to an item with a
                // non-null item_subno. The stored item_no and item_subno are taken from that
                // lookup, not from the uploaded line.
                foreach (pos_t_saleflowParam de in up.detail)
                {
                    //取条码明细
                    bi_t_item_infoResult resultItem = new BizGoods().GetInfo(de.item_no);
                    // A missing item ends the call with failure. Statements gathered for earlier
                    // models are dropped with it, because no statement has run yet.
                    if (resultItem == null || resultItem.item_subno == null)
                    {
                        r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return r;
                    }

                    Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + de.branch_no);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                    strSql.Append("sale_qnty,sale_money,cost_price,");
                    strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                    strSql.Append("other1,item_subno,special_type,jh,");
                    strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                    strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                    strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                    strSql.Append("values (");
                    // flow_id, source_price and sale_price are written unquoted. The row's flow_no
                    // is the sheet number of the first detail line, not de.flow_no.
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                        de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(resultItem.item_no), de.source_price, de.sale_price);
                    // Quantity and money lose their sign here, so a line uploaded with -2 and
                    // -19.8 is stored as 2 and 19.8. cost_price is written as given.
                    strSql.AppendFormat("{0},{1},{2},",
                        Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                    // approve_flag is always stored as "0" on new rows, whatever the client sends.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                        SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                    // A blank special_type is stored as "00", and item_subno comes from the item
                    // lookup.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                        SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                    // max_change is fixed at 1 and the two notax columns at 0, while old_flowno is
                    // left empty. A null oper_date becomes an empty quoted string.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                        SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), "", de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                    //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0", "0", SqlText(de.color_no), SqlText(de.cm_no), SqlText(string.IsNullOrWhiteSpace(de.cl_flag) ? "0" : de.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                    // cm_branch is branch_no without its last two characters, so "000101" becomes
                    // "0001". branch_no must therefore have at least two characters.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet), SqlText(de.pub_flag3));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    sqlList.Add(strSql.ToString());
                }
                #endregion

                #region 组合销售流水明细

                //组合销售单
                if (up.detail_org != null && up.detail_org.Count > 0)
                {
                    branchNo = string.Empty;
                    // Combined-sale lines use the same column layout in pos_t_saleflow_org. Unlike
                    // the main detail, they are not looked up through BizGoods and keep the
                    // uploaded item_no and item_subno.
                    foreach (pos_t_saleflow_orgParam de in up.detail_org)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "1 pos_t_saleflow_org.branch_no=" + de.branch_no);
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_org(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                        strSql.Append("values (");
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                            de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(de.item_no), de.source_price, de.sale_price);
                        strSql.AppendFormat("{0},{1},{2},",
                            Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(de.other1), SqlText(de.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                            SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), "", de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                        //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                            "0", "0", SqlText(de.color_no), SqlText(de.cm_no), SqlText(string.IsNullOrWhiteSpace(de.cl_flag) ? "0" : de.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        // The same cm_branch rule applies here: the last two characters of
                        // branch_no are dropped, so branch_no needs at least two characters.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                            SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet), SqlText(de.pub_flag3));

                        Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        sqlList.Add(strSql.ToString());

                    }
                }

                #endregion

                #region 支付信息
                // up.pay is iterated with no null check, so every model must carry a payment list,
                // even an empty one.
                foreach (pos_t_payflowParam pay in up.pay)
                {
                    string card_no = UtilityHandler.ToStringEx(pay.card_no);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + card_no);
                    //之前很长的超过了数据库长度就无法写入，先截取掉对超长部分的补充信息
                    string memo = UtilityHandler.ToStringEx(pay.memo);
                    // A card number longer than 30 characters keeps only its first 29, and the
                    // full number is moved to the front of memo. For example, a 35-character card
                    // gives card_no of 29 characters and a memo of the 35 characters, a space,
                    // then the original memo.
                    if (card_no.Length > 30)
                    {
                        memo = UtilityHandler.ToStringEx(pay.card_no) + " " + UtilityHandler.ToStringEx(pay.memo);
                        card_no = card_no.Remove(29, card_no.Length - 29);
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_payflow(");
                    strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                    strSql.Append("pay_way,sell_way,");
                    strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                    strSql.Append("pay_amount,");
                    strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                    strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                    strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                    strSql.Append("values(");
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',",
                        pay.flow_id, SqlText(sheetno), pay.sale_amount, SqlText(pay.branch_no));
                    strSql.AppendFormat("'{0}','{1}',",
                        SqlText(pay.pay_way), SqlText(pay.sell_way));
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(card_no), SqlText(pay.vip_no), SqlText(pay.coin_no), pay.coin_rate == null ? 1 : pay.coin_rate);
                    strSql.AppendFormat("{0},",
                        pay.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',",
                        Convert.ToDateTime(pay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlText(pay.oper_id));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(memo), "", SqlText(pay.jh), "0", SqlText(pay.work_group), 0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        pay.old_amount, SqlText(pay.deal_no), SqlText(pay.old_flowno), SqlText(pay.visa_no));
                    // cm_branch again drops the last two characters of the payment's branch_no.
                    // give_pay goes through ToDecimalEx before being written.
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0, "0", SqlText(pay.branch_no.Substring(0, pay.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(pay.give_pay));//积分抵现给一个初始值
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    // For member sales, a payment whose pay_way is m in either case also queues
                    // pr_vippos_IntegralAddDec with the negated give_pay. For example, give_pay 30
                    // is sent as -30, and the note text carries the same figure. pay_way must not
                    // be null on these models.
                    if (up.is_vip == "1")
                    {
                        if (pay.pay_way.ToLower() == "m") //积分抵现
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                        SqlText(pay.branch_no), SqlText(pay.oper_id), SqlText(sheetno), SqlText(pay.vip_no), -pay.give_pay, 0, "积分抵现增减积分：" + -pay.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            sqlList.Add(strSql.ToString());
                        }
                    }
                }
                #endregion

                #region 退货表

                //按退货单退货
                if (up.retflow != null && up.retflow.Count > 0)
                {
                    // Each return link row stores flow_no, the formatted oper_date (or an empty
                    // string when it is null), oper_id and ret_flowno.
                    foreach (pos_t_retflowParam ret in up.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',", SqlText(ret.flow_no));
                        strSql.AppendFormat("'{0}',", ret.oper_date == null ? "" : Convert.ToDateTime(ret.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), ret.oper_id);
                        strSql.AppendFormat("'{0}','{1}')", SqlText(ret.oper_id), SqlText(ret.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }

                #endregion

                #region 第三方支付信息
                if (up.bwpay != null && up.bwpay.Count > 0)
                {
                    foreach (pos_t_bwpayflowParam bwpay in up.bwpay)
                    {
                        // Blank or whitespace-only other1 to other5 are normalised to empty
                        // strings before quoting.
                        string other1 = string.IsNullOrWhiteSpace(bwpay.other1) ? "" : bwpay.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpay.other2) ? "" : bwpay.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpay.other3) ? "" : bwpay.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpay.other4) ? "" : bwpay.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpay.other5) ? "" : bwpay.other5;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        // sell_way and pay_amount are written unquoted, and pay_from is always
                        // '1'.
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',",
                            SqlText(bwpay.flow_no), SqlText(bwpay.order_no), bwpay.sell_way, SqlText(bwpay.pay_type));
                        strSql.AppendFormat("'{0}',{1},",
                            SqlText(bwpay.pay_way), bwpay.pay_amount);

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(bwpay.oper_type), SqlText(bwpay.jh), SqlText(bwpay.oper_id), SqlText(bwpay.branch_jg));
                        strSql.AppendFormat("'{0}','1')", bwpay.oper_date == null ? "" : Convert.ToDateTime(bwpay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                        sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }
                #endregion

                #region 会员积分上传
                if (up.is_vip == "1")
                {
                    // A member sale without vipSale or vip_no aborts the whole call before
                    // execution, and statements already built for other models are dropped.
                    if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                    {
                        r.errMsg = "会员为空或不合法，请上传会员号!";

                        return r;
                    }

                    MILELOR.Utility.Log.WriteDebug("上传积分：" + JsonHelp.ToString(up.vipSale));
                    // These overwrite the values kept from any earlier member model. Only the last
                    // member model's values reach the points query after execution.
                    vipSheetNo = up.vipSale.sheet_no;
                    vip_no = up.vipSale.vip_no;
                    sell_way = up.vipSale.sell_way;

                    strSql = new StringBuilder();
                    // pr_pos_vip_integral receives the sheet number, card and sell_way of vipSale.
                    // It is queued after all rows of this model, so it runs once they have been
                    // inserted.
                    strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'",
                        SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                    sqlList.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                    // Statements for member-account payment are added only when is_nopay is not
                    // "1" and is_vippay is "1". In that case vipSaleList must hold at least one
                    // entry.
                    if (up.is_nopay != "1")
                    {
                        if (up.is_vippay == "1")
                        {
                            if (up.vipSaleList == null || up.vipSaleList.Count <= 0)
                            {
                                r.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                return r;
                            }
                            foreach (VipSaleParam tem in up.vipSaleList)
                            {
                                // vipSale.sell_way, not the entry itself, selects the procedure.
                                // With "B", each entry goes to pr_vippos_retsheet with sheet_amt
                                // passed twice and a 0. Otherwise pr_vippos_SaleSpare receives
                                // sheet_amt and the entry's sale_date. Both memos get the same
                                // fixed prefix.
                                if (up.vipSale.sell_way == "B") //退货
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',",
                                        SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'",
                                        SqlText(tem.vip_no), tem.sheet_amt, tem.sheet_amt, 0,
                                        SqlText("移动端付款；" + tem.memo));
                                    sqlList.Add(strSql.ToString());
                                }
                                else
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',",
                                        SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'",
                                        SqlText(tem.vip_no), tem.sheet_amt,
                                        SqlText("移动端付款；" + tem.memo), SqlText(tem.sale_date));
                                    sqlList.Add(strSql.ToString());
                                }
                                Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                            }
                        }
                    }
                }

                #endregion
                #region 处理销售限量

                // pr_update_sale is queued only for models without return links. It takes the
                // branch and flow number of the first detail line, with a fixed third argument
                // '0'.
                if (up.retflow != null && up.retflow.Count > 0)
                {

                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'",
                        SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                    sqlList.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
                #endregion
            }

            // When every model was skipped as a duplicate, sqlList is empty and no statement is
            // sent.
            if (sqlList.Count > 0)
            {
                string message = string.Empty;
                // The whole list goes to ExecuteSqlTranUnCommit in one call, and a positive return
                // is treated as success. On failure, the message returned through the out
                // parameter is appended to the error text.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                {
                    //查询积分
                    strSql = new StringBuilder();
                    // Points are read for the last member sale only: oper_type IB when sell_way is
                    // B, otherwise IA. The lookup is keyed by card_id and sheet_no, and with no
                    // member sale in the batch both keys are empty strings.
                    if (sell_way == "B")
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'",
                        SqlText(vip_no), SqlText(vipSheetNo));
                    }
                    else
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IA'",
                        SqlText(vip_no), SqlText(vipSheetNo));
                    }
                    MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                    // The scalar from GetSingle is turned into a decimal by ToDecimalEx and
                    // returned as oResult.
                    decimal integral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                    r.oResult = integral;

                    r.bResult = true;
                    r.errMsg = "成功";
                }
                else
                {

                    r.bResult = false;
                    r.errMsg = "失败:" + message;

                }
            }

            // Duplicates are reported whether or not the remaining models were written, so a
            // caller can get success together with a non-empty key.
            if (lrepeatSheetNo != null && lrepeatSheetNo.Count > 0)
                r.key = JsonHelp.ToString(lrepeatSheetNo);
            return r;
        }

        /// <summary>
        /// Builds the same statements as QianTaiSaleAdd, but sends each model to the database
        /// before the next model is read. Models already sent stay written when a later one fails
        /// validation or execution. saleFailed keeps the overall result at failure once any model's
        /// execution has failed.
        /// </summary>
        public override MILELOR.Mobile.Model.Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key)
        {
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            string vipSheetNo = string.Empty;
            string vip_no = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            List<repeatSheetNo> lrepeatSheetNo = new List<repeatSheetNo>();
            repeatSheetNo repeatSheetNo = null;
            // tvip holds the statements of the current model only, and is recreated at the top of
            // each loop pass.
            List<string> tvip = null;
            // Once set, saleFailed stops later successful models from turning bResult back to
            // true. The error message of the failed model therefore stays in the result.
            bool saleFailed = false;
            int checkCount;
            foreach (QianTaiSaleParam up in models)
            {
                tvip = new List<string>();
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // As in QianTaiSaleAdd, detail, combined-detail and payment rows store this
                // first-line number. The detail list must not be empty.
                sheetno = up.detail[0].flow_no;//带进来的判断是否有明细,没有明细进去会出现报"索引超出范围"的异常
                checkCount = ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow");
                if (checkCount > 0)
                {
                    repeatSheetNo = new repeatSheetNo();
                    if (checkCount == 1)
                    {
                        errorEr = ErrorCode.sheet_no_repeat_1;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);

                        r.bResult = false;
                        r.errMsg = "单据重复,需要修改单号";
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.sheet_no_repeat_2;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);

                        r.bResult = false;
                        r.errMsg = "单据重复，请勿重复上传";
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                    continue;
                }

                #region 销售单头表
                if (up.saleflowMaster != null && !string.IsNullOrWhiteSpace(up.saleflowMaster.flow_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow_master(");
                    strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                    strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                    strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                    strSql.Append("free_amount,memo,voucher_no,upload_date)");
                    strSql.Append(" values (");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',",
                        SqlText(up.saleflowMaster.flow_no), up.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss")
                        , SqlText(up.saleflowMaster.branch_no), SqlText(up.saleflowMaster.oper_id), SqlText(up.saleflowMaster.order_from),
                        SqlText(up.saleflowMaster.deal_no));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(up.saleflowMaster.approve_flag), SqlText(up.saleflowMaster.vip_no), SqlText(up.saleflowMaster.work_group),
                        SqlText(up.saleflowMaster.jh), SqlText(up.saleflowMaster.sell_way), up.saleflowMaster.sale_amount);
                    strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                        up.saleflowMaster.old_sale_amount, up.saleflowMaster.sale_ft_lq, up.saleflowMaster.sale_ft_fl,
                        up.saleflowMaster.sale_ft_dx, SqlText(up.saleflowMaster.pay_amount));

                    strSql.AppendFormat("{0},'{1}','{2}',getdate())",
                        up.saleflowMaster.free_amount, SqlText(up.saleflowMaster.memo), SqlText(up.saleflowMaster.voucher_no));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(strSql));
                    // Statements go to tvip instead of sqlList, so they are joined and executed
                    // together at the end of this model.
                    tvip.Add(strSql.ToString());
                }
                #endregion

                #region 销售流水明细
                string branchNo = string.Empty;
                foreach (pos_t_saleflowParam de in up.detail)
                {
                    //取条码明细
                    bi_t_item_infoResult resultItem = new BizGoods().GetInfo(de.item_no);
                    if (resultItem == null || resultItem.item_subno == null)
                    {
                        r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return r;
                    }

                    Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + de.branch_no);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                    strSql.Append("sale_qnty,sale_money,cost_price,");
                    strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                    strSql.Append("other1,item_subno,special_type,jh,");
                    strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                    strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                    strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                    strSql.Append("values (");
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                        de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(resultItem.item_no), de.source_price, de.sale_price);
                    strSql.AppendFormat("{0},{1},{2},",
                        Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                        SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                        SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                        SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), "", de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                    //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0", "0", SqlText(de.color_no), SqlText(de.cm_no), SqlText(string.IsNullOrWhiteSpace(de.cl_flag) ? "0" : de.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet), SqlText(de.pub_flag3));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    tvip.Add(strSql.ToString());
                }
                #endregion

                #region 组合销售流水明细

                //组合销售单
                if (up.detail_org != null && up.detail_org.Count > 0)
                {
                    branchNo = string.Empty;
                    // Here combined-sale lines are also checked through BizGoods. A missing item
                    // returns failure, while models handled earlier in the batch stay written.
                    foreach (pos_t_saleflow_orgParam de in up.detail_org)
                    {
                        //取条码明细
                        bi_t_item_infoResult resultItem = new BizGoods().GetInfo(de.item_no);
                        if (resultItem == null || resultItem.item_subno == null)
                        {
                            r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                            return r;
                        }
                        Log.WriteDebug(typeof(BizAndroidShouYing), "2 pos_t_saleflow_org.branch_no=" + de.branch_no);
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_org(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                        strSql.Append("values (");
                        // Unlike the main detail, item_no still comes from the upload, while
                        // item_subno comes from the lookup.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                            de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(de.item_no), de.source_price, de.sale_price);
                        strSql.AppendFormat("{0},{1},{2},",
                            Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                            SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), "", de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                        //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                            "0", "0", SqlText(de.color_no), SqlText(de.cm_no), SqlText(string.IsNullOrWhiteSpace(de.cl_flag) ? "0" : de.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                            SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet), SqlText(de.pub_flag3));

                        Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        tvip.Add(strSql.ToString());

                    }
                }

                #endregion

                #region 支付信息
                foreach (pos_t_payflowParam pay in up.pay)
                {
                    string card_no = UtilityHandler.ToStringEx(pay.card_no);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + card_no);
                    //之前很长的超过了数据库长度就无法写入，先截取掉对超长部分的补充信息
                    string memo = UtilityHandler.ToStringEx(pay.memo);
                    if (card_no.Length > 30)
                    {
                        memo = UtilityHandler.ToStringEx(pay.card_no) + " " + UtilityHandler.ToStringEx(pay.memo);
                        card_no = card_no.Remove(29, card_no.Length - 29);
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_payflow(");
                    strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                    strSql.Append("pay_way,sell_way,");
                    strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                    strSql.Append("pay_amount,");
                    strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                    strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                    strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                    strSql.Append("values(");
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',",
                        pay.flow_id, SqlText(sheetno), pay.sale_amount, SqlText(pay.branch_no));
                    strSql.AppendFormat("'{0}','{1}',",
                        SqlText(pay.pay_way), SqlText(pay.sell_way));
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(card_no), SqlText(pay.vip_no), SqlText(pay.coin_no), pay.coin_rate == null ? 1 : pay.coin_rate);
                    strSql.AppendFormat("{0},",
                        pay.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',",
                        Convert.ToDateTime(pay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlText(pay.oper_id));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(memo), "", SqlText(pay.jh), "0", SqlText(pay.work_group), 0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        pay.old_amount, SqlText(pay.deal_no), SqlText(pay.old_flowno), SqlText(pay.visa_no));
                    // As in the other payment rows, cm_branch drops the last two characters of
                    // branch_no and give_pay is written through ToDecimalEx.
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0, "0", SqlText(pay.branch_no.Substring(0, pay.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(pay.give_pay));//积分抵现给一个初始值
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    tvip.Add(UtilityHandler.ToStringEx(strSql));

                    if (up.is_vip == "1")
                    {
                        if (pay.pay_way.ToLower() == "m") //积分抵现
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                        SqlText(pay.branch_no), SqlText(pay.oper_id), SqlText(sheetno), SqlText(pay.vip_no), -pay.give_pay, 0, "积分抵现增减积分：" + -pay.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            tvip.Add(strSql.ToString());
                        }
                    }
                }
                #endregion

                #region 退货表

                //按退货单退货
                if (up.retflow != null && up.retflow.Count > 0)
                {
                    foreach (pos_t_retflowParam ret in up.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',", SqlText(ret.flow_no));
                        strSql.AppendFormat("'{0}',", ret.oper_date == null ? "" : Convert.ToDateTime(ret.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), ret.oper_id);
                        strSql.AppendFormat("'{0}','{1}')", SqlText(ret.oper_id), SqlText(ret.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        tvip.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }

                #endregion

                #region 第三方支付信息
                if (up.bwpay != null && up.bwpay.Count > 0)
                {
                    foreach (pos_t_bwpayflowParam bwpay in up.bwpay)
                    {
                        string other1 = string.IsNullOrWhiteSpace(bwpay.other1) ? "" : bwpay.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpay.other2) ? "" : bwpay.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpay.other3) ? "" : bwpay.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpay.other4) ? "" : bwpay.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpay.other5) ? "" : bwpay.other5;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',",
                            SqlText(bwpay.flow_no), SqlText(bwpay.order_no), bwpay.sell_way, SqlText(bwpay.pay_type));
                        strSql.AppendFormat("'{0}',{1},",
                            SqlText(bwpay.pay_way), bwpay.pay_amount);

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(bwpay.oper_type), SqlText(bwpay.jh), SqlText(bwpay.oper_id), SqlText(bwpay.branch_jg));
                        strSql.AppendFormat("'{0}','1')", bwpay.oper_date == null ? "" : Convert.ToDateTime(bwpay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                        tvip.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }
                #endregion

                #region 会员积分上传
                if (up.is_vip == "1")
                {
                    if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                    {
                        r.errMsg = "会员为空或不合法，请上传会员号!";

                        return r;
                    }

                    MILELOR.Utility.Log.WriteDebug("上传积分：" + JsonHelp.ToString(up.vipSale));
                    vipSheetNo = up.vipSale.sheet_no;
                    vip_no = up.vipSale.vip_no;
                    sell_way = up.vipSale.sell_way;

                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'",
                        SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                    tvip.Add(strSql.ToString());

                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                    if (up.is_nopay != "1")
                    {
                        if (up.is_vippay == "1")
                        {
                            if (up.vipSaleList == null || up.vipSaleList.Count <= 0)
                            {
                                r.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                return r;
                            }
                            foreach (VipSaleParam tem in up.vipSaleList)
                            {
                                // The same rule as in QianTaiSaleAdd applies: vipSale.sell_way "B"
                                // chooses pr_vippos_retsheet for every entry, otherwise
                                // pr_vippos_SaleSpare.
                                if (up.vipSale.sell_way == "B") //退货
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',",
                                        SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'",
                                        SqlText(tem.vip_no), tem.sheet_amt, tem.sheet_amt, 0,
                                        SqlText("移动端付款；" + tem.memo));
                                    tvip.Add(strSql.ToString());
                                }
                                else
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',",
                                        SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'",
                                        SqlText(tem.vip_no), tem.sheet_amt,
                                        SqlText("移动端付款；" + tem.memo), SqlText(tem.sale_date));
                                    tvip.Add(strSql.ToString());
                                }
                                Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                            }
                        }
                    }
                }

                #endregion
                #region 处理销售限量

                if (up.retflow != null && up.retflow.Count > 0)
                {

                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'",
                        SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                    tvip.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
                #endregion

                #region 差异部分
                // The model's statements are joined into a single text, each followed by a
                // semicolon. For example, "insert a" and "exec b" become "insert a;exec b;".
                StringBuilder strSql1 = new StringBuilder();
                foreach (string str in tvip)
                {
                    strSql1.Append(str + ";");
                }
                // sqlList is emptied after each execution, so at this point it holds only the
                // current model's single batch string.
                sqlList.Add(UtilityHandler.ToStringEx(strSql1));
                if (sqlList.Count > 0)
                {
                    string message = string.Empty;
                    // The batch for this one model is executed now. Later models are not yet
                    // built, so they cannot affect this model's write.
                    if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                    {
                        // The list is cleared before the next model, so statements from this model
                        // are never sent twice.
                        sqlList = new List<string>();
                        //查询积分
                        strSql = new StringBuilder();
                        // vip_no and vipSheetNo keep the values of the most recent member model.
                        // That can be an earlier model when the current one is not a member sale.
                        if (sell_way == "B")
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'",
                            SqlText(vip_no), SqlText(vipSheetNo));
                        }
                        else
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IA'",
                            SqlText(vip_no), SqlText(vipSheetNo));
                        }
                        MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                        decimal integral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                        // oResult is overwritten by every successful model, so the returned value
                        // belongs to the last model that ran.
                        r.oResult = integral;

                        if (!saleFailed)
                        {
                            r.bResult = true;
                            r.errMsg = "成功";
                        }
                    }
                    else
                    {
                        // Only this branch sets saleFailed. Duplicates and validation returns do
                        // not set it.
                        saleFailed = true;
                        sqlList = new List<string>();
                        r.bResult = false;
                        r.errMsg = "失败:" + message;
                    }
                }
                #endregion
            }

            // Duplicates skipped in any model are reported together, as in QianTaiSaleAdd.
            if (lrepeatSheetNo != null && lrepeatSheetNo.Count > 0)
                r.key = JsonHelp.ToString(lrepeatSheetNo);
            return r;
        }

        //增加单据重复判断 2016-09-09
        public int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date, string table_name)
        {
            // Checks a sale sheet against table_name in two steps. Callers in this class pass
            // pos_t_saleflow or pos_t_saleflow_gj, and the name is placed into the SQL text
            // directly. The first query counts rows with the flow_no, and the second counts rows
            // with both flow_no and oper_date.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            strSql.AppendFormat(" select flow_id,flow_no,sale_money from {0} where flow_no=@flow_no ", table_name);
            strSql.Append(" )aa");
            SqlParameter[] parameters = {
                                          new SqlParameter("@flow_no", SqlDbType.VarChar)
                                      };
            // A null sheet number is sent as an empty string, so it is only matched by rows whose
            // flow_no is empty.
            parameters[0].Value = sheetno ?? string.Empty;
            Log.WriteDebug(typeof(BizAndroidShouYing), "检查是否有单据1:" + UtilityHandler.ToStringEx(strSql));
            // ToIntEx turns the scalar count into an int, and any positive count leads to the
            // second query.
            int count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
            if (count > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                strSql.AppendFormat(" select oper_date from {0} where flow_no=@flow_no  and  oper_date=@oper_date ", table_name);
                strSql.Append(" )aa");
                parameters = new SqlParameter[] {
                                          new SqlParameter("@flow_no", SqlDbType.VarChar),
                                          new SqlParameter("@oper_date", SqlDbType.VarChar)
                                      };
                parameters[0].Value = sheetno ?? string.Empty;
                // oper_date is bound as VarChar text in the yyyy-MM-dd HH:mm:ss form the callers
                // produce. A missing date is sent as an empty string.
                parameters[1].Value = oper_date ?? string.Empty;
                Log.WriteDebug(this.GetType(), "检查是否有单据:" + UtilityHandler.ToStringEx(strSql));
                int datecount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
                // For example, sheet S1 stored with one time and uploaded again with the same time
                // gives 2, while the same sheet with another time gives 1. A sheet not present at
                // all gives -1, which callers treat as new.
                if (datecount > 0)
                    return 2;
                else
                    return 1;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Batch sale upload without master or combined-detail rows. For one fixed company code, it
        /// also passes members that are not yet on file to a remote service. Local statements run
        /// in one call at the end, as in QianTaiSaleAdd. When any model queued a member for the
        /// remote service, the remote reply becomes the result.
        /// </summary>
        public Result QianTaiSaleAdd_bak(List<QianTaiSaleParam> models,string key)
        {
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            string vipSheetNo = string.Empty;
            string vip_no = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            List<repeatSheetNo> lrepeatSheetNo = new List<repeatSheetNo>();
            repeatSheetNo repeatSheetNo = null;
            // Becomes "1" when any model queued a new member and stays so for the rest of the
            // batch. This suppresses the local points lookup and triggers the remote upload.
            string isExistVip = string.Empty;
            // Copies of models whose member card is not yet in pos_t_vip_info; they are sent to
            // the remote service after the local statements run.
            List<QianTaiSaleParam> tup = new List<QianTaiSaleParam>();
            int checkCount;
            foreach (QianTaiSaleParam up in models)
            {
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                //临时安卓本上传会员数据 2021-10-29
                string errMsg = string.Empty;
                if (up.company == "jrf")
                {
                    // The check passes when vipSale is null, or when pos_t_vip_info already holds
                    // a row whose card_id equals the member's vip_no.
                    bool flag = null == up.vipSale || DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlText(up.vipSale.vip_no) + "'") > 0;
                    if (flag) //已有会员不重复上传
                    {
                        errMsg = "0";
                    }
                    else //未曾上传过的会员进行上传数据
                    {
                        QianTaiSaleParam upVip = new QianTaiSaleParam();
                        // The JSON round trip yields a separate copy, so clearing company, bwpay,
                        // detail and retflow leaves the model being saved locally untouched. The
                        // copy sent remotely keeps pay, vipSale and the other uploaded fields.
                        upVip = JsonHelp.ToObject<QianTaiSaleParam>(JsonHelp.ToString(up));
                        upVip.company = "";
                        upVip.bwpay = null;
                        upVip.detail = null;
                        upVip.retflow = null;
                        tup.Add(upVip);
                        isExistVip = "1";
                        errMsg = "1";
                    }
                }

               sheetno=up.detail[0].flow_no;//带进来的判断是否有明细,没有明细进去会出现报"索引超出范围"的异常
               // Unlike the other sale uploads, a null oper_date on the first line is passed as an
               // empty string instead of being converted.
               checkCount= ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)),Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)),up.detail[0].oper_date==null?"": Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"),"pos_t_saleflow");
                if (checkCount > 0)
                {
                    repeatSheetNo = new repeatSheetNo();
                    if (checkCount == 1)
                    {
                        errorEr = ErrorCode.sheet_no_repeat_1;
                        repeatSheetNo.err_code=UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no=sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);
                        
                        r.bResult = false;
                        r.errMsg = "单据重复,需要修改单号";
                        r.sErrCode=UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号："+sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.sheet_no_repeat_2;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetno;
                        lrepeatSheetNo.Add(repeatSheetNo);

                        r.bResult = false;
                        r.errMsg = "单据重复，请勿重复上传";
                        r.sErrCode=UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                    continue;
                }

                string branchNo = string.Empty;
                
                #region 销售流水明细
                foreach (pos_t_saleflowParam de in up.detail)
                {
                   //取条码明细
                    bi_t_item_infoResult resultItem = new BizGoods().GetInfo(de.item_no);
                    if (resultItem == null || resultItem.item_subno == null)
                    {
                        r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return r;
                    }                    
                    
                    Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + de.branch_no);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                    strSql.Append("sale_qnty,sale_money,cost_price,");
                    strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                    strSql.Append("other1,item_subno,special_type,jh,");
                    strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                    strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                    strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                    strSql.Append("values (");
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                        de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(resultItem.item_no), de.source_price, de.sale_price);
                    strSql.AppendFormat("{0},{1},{2},",
                        Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                        SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                        SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                    // Here old_flowno is taken from the detail line instead of being left empty.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                        SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), SqlText(de.old_flowno), de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                    //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0", "0", SqlText(de.color_no), SqlText(de.cm_no), SqlText(string.IsNullOrWhiteSpace(de.cl_flag) ? "0" : de.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet), SqlText(de.pub_flag3));
                    
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    sqlList.Add(strSql.ToString());

                   
                }
                #endregion

                #region 支付信息
                foreach (pos_t_payflowParam pay in up.pay)
                {
                    string card_no = UtilityHandler.ToStringEx(pay.card_no);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + card_no);
                    //之前很长的超过了数据库长度就无法写入，先截取掉对超长部分的补充信息
                    string memo = UtilityHandler.ToStringEx(pay.memo);
                    if (card_no.Length > 30)
                    {
                        memo = UtilityHandler.ToStringEx(pay.card_no) + " " + UtilityHandler.ToStringEx(pay.memo);
                        card_no = card_no.Remove(29, card_no.Length - 29);
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_payflow(");
                    strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                    strSql.Append("pay_way,sell_way,");
                    strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                    strSql.Append("pay_amount,");
                    strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                    strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                    strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                    strSql.Append("values(");
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',",
                        pay.flow_id, SqlText(sheetno), pay.sale_amount, SqlText(pay.branch_no));
                    strSql.AppendFormat("'{0}','{1}',",
                        SqlText(pay.pay_way), SqlText(pay.sell_way));
                    // coin_rate is always written as 1 in this variant, whatever the payment
                    // carries.
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(card_no), SqlText(pay.vip_no), SqlText(pay.coin_no), 1);
                    strSql.AppendFormat("{0},",
                        pay.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',",
                        Convert.ToDateTime(pay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlText(pay.oper_id));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(memo), "", SqlText(pay.jh), "0", SqlText(pay.work_group), 0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        pay.old_amount, SqlText(pay.deal_no), SqlText(pay.old_flowno), SqlText(pay.visa_no));
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0, "0", SqlText(pay.branch_no.Substring(0, pay.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(pay.give_pay));//积分抵现给一个初始值
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    if (up.is_vip == "1")
                    {
                        if (pay.pay_way.ToLower() == "m") //积分抵现
                        {
                            // For a member queued for the remote service, the local points
                            // deduction is left out.
                            if (errMsg != "1")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                            SqlText(pay.branch_no), SqlText(pay.oper_id), SqlText(sheetno), SqlText(pay.vip_no), -pay.give_pay, 0, "积分抵现增减积分：" + -pay.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                sqlList.Add(strSql.ToString());
                            }
                        }
                    }
                }
                #endregion

                #region 退货表

                //按退货单退货
                if (up.retflow != null && up.retflow.Count > 0)
                {
                    foreach (pos_t_retflowParam ret in up.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',", SqlText(ret.flow_no));
                        strSql.AppendFormat("'{0}',", ret.oper_date == null ? "" : Convert.ToDateTime(ret.oper_date).ToString("yyyy-MM-dd HH:mm:ss"),ret.oper_id);
                        strSql.AppendFormat("'{0}','{1}')",SqlText(ret.oper_id), SqlText(ret.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }

                #endregion

                #region 第三方支付信息
                if (up.bwpay != null && up.bwpay.Count>0)
                {
                    foreach (pos_t_bwpayflowParam bwpay in up.bwpay)
                    {
                        string other1 = string.IsNullOrWhiteSpace(bwpay.other1) ? "" : bwpay.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpay.other2) ? "" : bwpay.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpay.other3) ? "" : bwpay.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpay.other4) ? "" : bwpay.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpay.other5) ? "" : bwpay.other5;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',",
                            SqlText(bwpay.flow_no), SqlText(bwpay.order_no), bwpay.sell_way, SqlText(bwpay.pay_type));
                        strSql.AppendFormat("'{0}',{1},",
                            SqlText(bwpay.pay_way), bwpay.pay_amount);

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(other1), SqlText(other2), SqlText(other3),SqlText(other4),SqlText(other5));

                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(bwpay.oper_type), SqlText(bwpay.jh), SqlText(bwpay.oper_id), SqlText(bwpay.branch_jg));
                        strSql.AppendFormat("'{0}','1')", bwpay.oper_date == null ? "" : Convert.ToDateTime(bwpay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                        sqlList.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }
                #endregion

                #region 会员积分上传
                // The whole member section is skipped for a queued new member, so no local points,
                // member-payment procedures or vip values come from that model.
                if (errMsg != "1")
                {
                    if (up.is_vip == "1")
                    {
                        if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                        {
                            r.errMsg = "会员为空或不合法，请上传会员号!";

                            return r;
                        }

                        MILELOR.Utility.Log.WriteDebug("上传积分：" + JsonHelp.ToString(up.vipSale));
                        vipSheetNo = up.vipSale.sheet_no;
                        vip_no = up.vipSale.vip_no;
                        sell_way = up.vipSale.sell_way;

                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'",
                            SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                        sqlList.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                        if (up.is_nopay != "1")
                        {
                            if (up.is_vippay == "1")
                            {
                                if (up.vipSaleList == null || up.vipSaleList.Count <= 0)
                                {
                                    r.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return r;
                                }
                                foreach (VipSaleParam tem in up.vipSaleList)
                                {
                                    if (up.vipSale.sell_way == "B") //退货
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',",
                                            SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'",
                                            SqlText(tem.vip_no), tem.sheet_amt, tem.sheet_amt, 0,
                                            SqlText("移动端付款；" + tem.memo));
                                        sqlList.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',",
                                            SqlText(tem.branch_no), SqlText(tem.user), SqlText(tem.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'",
                                            SqlText(tem.vip_no), tem.sheet_amt,
                                            SqlText("移动端付款；" + tem.memo), SqlText(tem.sale_date));
                                        sqlList.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                }

                #endregion
                #region 处理销售限量

                if (up.retflow != null && up.retflow.Count > 0)
                {

                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'",
                        SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                    sqlList.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
                #endregion
            }

            if (sqlList.Count > 0)
            {
                string message = string.Empty;
                // Success needs both a positive return and an empty message. A positive return
                // with a message is still reported as failure.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList,out message) > 0)
                {
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        // With a queued member, r stays at its initial failure here until the
                        // remote call below replaces it.
                        if (isExistVip != "1")
                        {
                            strSql = new StringBuilder();
                            if (sell_way == "B")
                            {
                                strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'",
                                    SqlText(vip_no), SqlText(vipSheetNo));
                            }
                            else
                            {
                                strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IA'",
                                    SqlText(vip_no), SqlText(vipSheetNo));
                            }
                            MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                            r.oResult = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                            r.bResult = true;
                            r.errMsg = "成功";
                        }
                    }
                    else
                    {
                        r.bResult = false;
                        r.errMsg = "失败:"+message;
                    }
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = "失败:"+message;
                }
            }
            if (isExistVip == "1") //如果存在未上传的会员则调用ERP
            {
                #region 前台销售是否要上传会员
                string uri = string.Empty;
                // When Utils.isHT returns "1", the address comes from GetVipService with vip_no,
                // which is the last value set by a local member model and may be empty. Otherwise
                // the fixed key vip_srv3_addr is used.
                if (Utils.isHT() == "1")
                {
                    uri = new ZY.BizHuiYuan().GetVipService(vip_no);
                }
                else
                    uri = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                if (!string.IsNullOrWhiteSpace(uri))
                {
                    if (tup.Count > 0)
                    {
                        // The payload is the JSON of the queued copies, transformed by
                        // IOEDString.Request with the first eight characters of key, so key must
                        // be at least eight characters long. Its MD5 from HashEncode serves as the
                        // signature sent with it.
                        string strJson = IOEDString.Request(JsonHelp.ToString(tup), key.Substring(0, 8));
                        string strRetSign = HashEncode.GetMD5(strJson);
                        // The reply of UpDataYD replaces r completely, discarding the local
                        // outcome. r.key is set afterwards, so duplicates are still reported.
                        r = BLUitils.UpDataYD(uri + "/CashierService.ashx", strJson, strRetSign, key, "vipsale");
                        Log.WriteDebug(typeof(BizHuiYuan), "批量上传前台销售数据 addr:" + (uri) + ",sp:" + JsonHelp.ToString(tup) + " ,strRet:" + JsonHelp.ToString(r));
                    }
                }
                #endregion
            }
            if (lrepeatSheetNo != null && lrepeatSheetNo.Count > 0)
                r.key = JsonHelp.ToString(lrepeatSheetNo);
            return r;
        }

        /// <summary>
        /// Posts points only, with no sale rows written. softid must be -7. Points deductions from
        /// payments and the sale's points credit go to pr_vippos_IntegralAddDec in one call. The
        /// credited points are then read back.
        /// </summary>
        public override MILELOR.Mobile.Model.Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            string vipSheetNo = string.Empty;
            string vip_no = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            foreach (QianTaiSaleParam up in models)
            {
                if (up == null || up.softid != -7)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // The sheet number comes from vipSale, or is an empty string when vipSale is null.
                sheetno = null == up.vipSale ? string.Empty : up.vipSale.sheet_no;

                #region 支付信息
                // up.pay is iterated without a null check. Each member payment with pay_way m
                // queues a deduction of the negated give_pay.
                foreach (pos_t_payflowParam pay in up.pay)
                {
                    if (up.is_vip == "1")
                    {
                        if (pay.pay_way.ToLower() == "m") //积分抵现
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                        SqlText(pay.branch_no), SqlText(pay.oper_id), SqlText(sheetno), SqlText(pay.vip_no), -pay.give_pay, 0, "积分抵现增减积分：" + -pay.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            sqlList.Add(strSql.ToString());
                        }
                    }
                }
                #endregion

                #region 会员积分上传
                if (up.is_vip == "1")
                {
                    if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                    {
                        r.errMsg = "会员为空或不合法，请上传会员号!";

                        return r;
                    }
                    vipSheetNo = up.vipSale.sheet_no;
                    vip_no = up.vipSale.vip_no;
                    sell_way = up.vipSale.sell_way;

                    strSql = new StringBuilder();
                    // The credit uses the same procedure with a positive amount and the operator
                    // from vipSale.user. For example, a payment with give_pay 20 and vip_integral
                    // 5 queue -20 and then +5.
                    strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                  SqlText(up.vipSale.branch_no), SqlText(up.vipSale.user), SqlText(sheetno), SqlText(up.vipSale.vip_no), up.vipSale.vip_integral, 0, "前台销售积分增加：" + up.vipSale.vip_integral);
                    sqlList.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                }

                #endregion
            }
            if (sqlList.Count > 0)
            {
                string message = string.Empty;
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                {
                    // As in QianTaiSaleAdd_bak, a non-empty message turns a positive return into
                    // failure.
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        //查询积分
                        strSql = new StringBuilder();
                        if (sell_way == "B")
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'",
                                SqlText(vip_no), SqlText(vipSheetNo));
                        }
                        else
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'",
                                SqlText(vip_no), SqlText(vipSheetNo));
                        }
                        MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                        r.oResult = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                        r.bResult = true;
                        r.errMsg = "成功";
                    }
                    else
                    {
                        r.bResult = false;
                        r.errMsg = "失败:" +message;
                    }
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = "失败:" + message;
                }
            }
            return r;
        }

        /// <summary>
        /// 查询商品条码信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            // Fills sale_prc, spec_type and is_integral on the uploaded model from
            // pr_getspec_2018. It first tries a four-parameter call and falls back to a
            // three-parameter one. The model comes back as JSON in oResult.
            Result result = new Result();
            SqlParameter[] parameters = null;
            if (model.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //取会员价格，条码类型    2015-08-27 判断商品是否存在
            string branchJg = model.branchNo;
            // The lookup only confirms that the item exists. The procedure itself still receives
            // the uploaded item_id.
            bi_t_item_infoResult resultItem = new BizGoods().GetInfo(model.item_id);
            if (resultItem == null || resultItem.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            DataSet ds;
            DataTable dt;
            try
            {
                parameters = new SqlParameter[] {
                       new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                       new SqlParameter("@item_no", SqlDbType.VarChar,20),
                       new SqlParameter("@sale_qty", SqlDbType.Decimal,24),
                       new SqlParameter("@vip_no", SqlDbType.VarChar,20)
                                         };
                // The first attempt sends the branch, the item, a fixed quantity of 1 and the
                // member number.
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;
    
                string error = string.Empty;
                // This overload reports a procedure error through error instead of throwing. An
                // empty result together with an error message triggers the retry below.
                ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1", out error);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0) //兼容老企业的存储过程
                {
                    dt = ds.Tables[0];
                    // The first row of the first table gives the price in column 5, spec_type in
                    // column 3 and is_integral in column 6. A table with no rows throws here,
                    // which sends control into the catch block.
                    model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(error))//兼容传医养的新存储过程
                    {
                        // The retry drops @sale_qty. Its result uses different columns: the price
                        // is in column 8 and spec_type in column 2.
                        parameters = new SqlParameter[] {
                       new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                       new SqlParameter("@item_no", SqlDbType.VarChar,20),                     
                       new SqlParameter("@vip_no", SqlDbType.VarChar,20)
                                         };
                        parameters[0].Value = branchJg;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;

                        ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            // With several tables, each table whose first cell is not the fixed
                            // member-information label overwrites the three fields. The last such
                            // table therefore wins.
                            if (ds.Tables.Count > 1)
                            {
                                foreach (DataTable tem in ds.Tables)
                                {
                                    dt = tem;
                                    string tableType = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                                    if (tableType != "会员信息")
                                    {
                                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                dt = ds.Tables[0];
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        // Only an empty result with no reported error is treated as a failed
                        // query.
                        result.errMsg = "查询失败！";
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                // An exception in the try block leads to the same three-parameter retry. Any
                // exception thrown by this retry propagates to the caller.
                parameters = new SqlParameter[] {
                       new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                       new SqlParameter("@item_no", SqlDbType.VarChar,20),                     
                       new SqlParameter("@vip_no", SqlDbType.VarChar,20)
                                         };
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;

                ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataTable tem in ds.Tables)
                        {
                            dt = tem;
                            string tableType = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                            if (tableType != "会员信息")
                            {
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        dt = ds.Tables[0];
                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                    }
                }
            }

            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id);
            // Success is reported even when the retry returned no tables. In that case the three
            // fields keep the values the client sent.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Inserts shift records, then runs pr_pos_deal for each shift, then marks them approved.
        /// The inserts and the approval update each go to DbHelperSQL in their own call, with
        /// pr_pos_deal run separately per shift in between. A failure at a later stage leaves the
        /// earlier stages written.
        /// </summary>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            StringBuilder strSql = null;            
            Result r = new Result();
            r.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            pos_t_deal_nowParam up;
            foreach (pos_t_deal_nowParam b in param)
            {
                up = b;
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // start_time is normalised to yyyy-MM-dd HH:mm:ss text, or an empty string when
                // null, for the duplicate comparison only. The insert binds the original value.
                string start_time = up.start_time==null?"":Convert.ToDateTime(up.start_time).ToString("yyyy-MM-dd HH:mm:ss");
                // Any duplicate returns at once. Since insert commands run only after the loop, no
                // shift in the list is written.
                int checkCount = ChkDealNo(up.deal_no, up.branch_no, up.coin_no, up.oper_id, start_time);
                if (checkCount > 0)
                {
                    if (checkCount == 1)
                    {
                        r.bResult = false;
                        r.errMsg = "当班号重复,需要修改当班号";
                        errorEr = ErrorCode.sheet_no_repeat_1;
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复,需要修改当班号：" + up.deal_no);
                    }
                    else
                    {
                        r.bResult = false;
                        r.errMsg = "当班号重复，请勿重复上传";
                        errorEr = ErrorCode.sheet_no_repeat_2;
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复，请勿重复当班号：" + up.deal_no);
                    }
                    return r;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,coin_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,up_flag)");
                strSql.Append(" values (");
                strSql.Append("@deal_no,@branch_no,@coin_no,@jh,@work_group,@oper_id,@start_time,@end_time,@coin_amt,@coin_rate,@approve_flag,@up_flag)");
                // All values are bound as parameters. The declared sizes, such as 16 for deal_no
                // and 6 for branch_no, are those given to SqlParameter.
                parameters = new SqlParameter[]{
                new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                new SqlParameter("@coin_no", SqlDbType.VarChar,3),
                new SqlParameter("@jh", SqlDbType.VarChar,6),
                new SqlParameter("@work_group", SqlDbType.VarChar,1),
                new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                new SqlParameter("@start_time", SqlDbType.DateTime),
                new SqlParameter("@end_time", SqlDbType.DateTime),
                new SqlParameter("@coin_amt", SqlDbType.Decimal,9),
                new SqlParameter("@coin_rate", SqlDbType.Decimal,9),
                new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                new SqlParameter("@up_flag", SqlDbType.VarChar,1)
                                     };
                parameters[0].Value = up.deal_no;
                parameters[1].Value = up.branch_no;
                parameters[2].Value = up.coin_no;
                parameters[3].Value = up.jh;
                parameters[4].Value = up.work_group;
                parameters[5].Value = up.oper_id;
                parameters[6].Value = up.start_time;
                parameters[7].Value = up.end_time;
                parameters[8].Value =up.coin_amt;
                parameters[9].Value = up.coin_rate;
                parameters[10].Value = up.approve_flag;
                parameters[11].Value = up.up_flag;
                cmds.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // An empty list produces the no_dealed error without contacting the database.
            if (cmds.Count <= 0)
            {
                r.errMsg = "当班信息未上传，请上传当班信息";
                errorEr = ErrorCode.no_dealed;
                r.sErrCode=UtilityHandler.ToStringEx((int)errorEr);
                return r;
            }
            // Insert commands for all shifts are executed together, and a positive count continues
            // to pr_pos_deal.
            int rownum = DbHelperSQL.ExecuteSqlTran(cmds);
            if (rownum > 0)
            {
                bool djResult = true;
                foreach (pos_t_deal_nowParam p in param)
                {
                    up = p;
                    try
                    {
                        parameters = new SqlParameter[]{
           new SqlParameter("@deal_no", SqlDbType.VarChar,20),
           new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                         };
                        parameters[0].Value = up.deal_no;
                        parameters[1].Value = up.branch_no;
                        // RunProc is evaluated before the && so every shift's procedure runs even
                        // after one returns false. djResult ends true only if all of them
                        // succeeded.
                        djResult = DbHelperSQL.RunProc("pr_pos_deal", parameters) && djResult;
                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：" + "exec pr_pos_deal '" + up.deal_no + "','" + up.branch_no + "' ");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizAndroidShouYing), ex);
                        // The exception is logged and rethrown, while the inserted shift rows stay
                        // written.
                        throw;
                    }
                }
                if (djResult)
                {
                    List<string> sqlList = new List<string>();
                    foreach (pos_t_deal_nowParam p in param)
                    {
                        up = p;
                        //置交班数据
                        strSql = new StringBuilder();
                        // approve_flag '1' is set per deal_no and branch_no, and all updates go in
                        // one call.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlText(up.deal_no) + "' and branch_no='" + SqlText(up.branch_no) + "' ");
                        sqlList.Add(strSql.ToString());
                    }
                    if (sqlList.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(sqlList));

                        string message = string.Empty;
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                        {
                            r.bResult = true;
                            r.errMsg = "成功";
                        }
                        else
                        {
                            r.bResult = false;
                            r.errMsg = "失败:"+message;
                        }
                    }
                    else
                    {
                        r.bResult = true;
                        r.errMsg = "成功";
                    }
                }
                else
                {
                    // pr_pos_deal failed for at least one shift. The inserted rows remain with
                    // approve_flag unchanged.
                    r.errMsg = "当班信息添加错误";
                    errorEr = ErrorCode.no_dealed;
                    r.sErrCode=UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                // The insert call returned zero, so none of the later steps ran.
                r.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.insert_dealed_error;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return r;
        }

        /// <summary>
        /// Returns -1 when no shift with this deal_no, branch_no and coin_no exists. It returns 2
        /// when a stored row also has the same oper_id and start_time, and 1 when the key exists
        /// without such a match.
        /// </summary>
        private int ChkDealNo(string deal_no,string branch_no,string coin_no,string oper_id,string start_time)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
            SqlParameter[] parameters = {
                                          new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                                          new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                          new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                                      };
            parameters[0].Value = deal_no;
            parameters[1].Value = branch_no;
            parameters[2].Value = coin_no;
            int count=UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql),parameters));
            if (count > 0)
            {
                strSql = new StringBuilder();
                strSql.AppendFormat(" select oper_id,start_time from pos_t_deal_now where deal_no='{0}'  ", SqlText(deal_no));
                strSql.AppendFormat(" and branch_no='{0}' and coin_no='{1}'  ",SqlText(branch_no),SqlText(coin_no));
                // All rows with the same key are fetched so each can be compared against the
                // uploaded operator and start time.
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string s_time, s_operId;
                    foreach (DataRow dr in dt.Rows)
                    {
                        s_time = UtilityHandler.ToStringEx(dr["start_time"]);
                        s_operId = UtilityHandler.ToStringEx(dr["oper_id"]);
                        Log.WriteDebug(typeof(BizAndroidShouYing), s_time + " * " + start_time + " ; " + s_operId + " * " + oper_id);
                        // Both times are reformatted to yyyy-MM-dd HH:mm:ss through DateTime.Parse
                        // with the current culture, so different textual forms of the same moment
                        // compare equal. Empty values stay empty and match only each other.
                        s_time = string.IsNullOrWhiteSpace(s_time) ? s_time : DateTime.Parse(s_time).ToString("yyyy-MM-dd HH:mm:ss");
                        start_time = string.IsNullOrWhiteSpace(start_time) ? start_time : DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizAndroidShouYing), s_time + " ; " + start_time);
                        if (start_time == s_time && s_operId == oper_id)
                        {
                            return 2;
                        }
                    }
                }
                // The key is present but no row had the same operator and start time.
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Uploads wholesale orders as master plus detail rows, using parameterised commands
        /// executed in one call at the end. Orders already present are skipped silently. A missing
        /// item or a total mismatch aborts the whole batch before anything runs.
        /// </summary>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            SaveReturnResult r = new SaveReturnResult();
            StringBuilder strSql = null;                        
            r.boolReturn = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            decimal sum_amount;
            bi_t_item_infoResult resultItem;
            foreach (posUpdata model in models)
            {
                // The check uses master.softid, and a null master aborts the call.
                if (model.master == null || model.master.softid != -4)
                {
                    r.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                //已上传过的单据跳过

                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlText(model.master.flow_no) + "'") > 0)
                {
                    // A flow_no already in pos_t_saleorder_master skips the order without any
                    // message, and its details are not read.
                    continue;
                }

                // sum_amount is reset per order and compared with order_total after the details.
                sum_amount = 0;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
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
                new SqlParameter("@card_no", SqlDbType.VarChar,30)
                };
                parameters[0].Value = model.master.flow_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.jh;
                parameters[3].Value = model.master.work_group;
                parameters[4].Value = model.master.cust_name;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.coin_rate;
                parameters[7].Value = model.master.order_amount;  
                parameters[8].Value = model.master.cust_addr;
                parameters[9].Value = model.master.cust_tel;
                parameters[10].Value = model.master.order_total;
                parameters[11].Value = model.master.oper_id;
                parameters[12].Value = model.master.oper_date;
                parameters[13].Value = model.master.ydsh_date;
                parameters[14].Value = model.master.ydsh_branch;
                parameters[15].Value = model.master.out_date;
                parameters[16].Value = model.master.out_man;
                parameters[17].Value = model.master.other1;
                parameters[18].Value = model.master.cm_branch;
                // The uploaded pay_way is mapped through BizQianTaiShangChuan.GetPayWay before
                // binding.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(model.master.pay_way);
                parameters[20].Value = model.master.card_no;

                cmds.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表]新增 参数：sheet_no " +
                                                           parameters[0].Value +
                                                           ",branch_no " + parameters[1].Value + " ；SQL语句：" +
                                                           strSql.ToString());
                foreach (pos_t_sale_dj b in model.detail)
                {
                    resultItem = new BizGoods().GetInfo(b.item_no);
                    // Here the item must have a non-null item_no, unlike the sale uploads that
                    // require item_subno.
                    if (resultItem == null || resultItem.item_no == null)
                    {                        
                        r.errmessage = "批发订货单号[" + model.master.flow_no + "] 与其关联的商品ID:" + b.item_no + " 不存在!";
                        return r;
                    }

                    //明细价格
                    if (b.cost_price == null || b.cost_price <= 0) 
                    {
                        //未上送成本价时取商品资料中的价格
                        b.cost_price = resultItem.price;
                    }

                    // Each line's sale_money is added to the running total, and ToDecimalEx
                    // handles the conversion.
                    sum_amount += UtilityHandler.ToDecimalEx(b.sale_money);

                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[]{
                     new SqlParameter("@flow_id", SqlDbType.Decimal,5),
                     new SqlParameter("@flow_no", SqlDbType.VarChar,16),
                     new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                     new SqlParameter("@item_no",SqlDbType.VarChar,13),
                     new SqlParameter("@source_price",SqlDbType.Decimal,9),
                     new SqlParameter("@sale_price",SqlDbType.Decimal,9),
                     new SqlParameter("@sale_qnty", SqlDbType.Decimal,9),
                     new SqlParameter("@sale_money", SqlDbType.Decimal,9),
                     new SqlParameter("@sell_way", SqlDbType.VarChar,1),
                     new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                     new SqlParameter("@sale_man", SqlDbType.VarChar,4),
                     new SqlParameter("@counter_no", SqlDbType.VarChar,10),
                     new SqlParameter("@oper_date", SqlDbType.DateTime),
                     new SqlParameter("@other1", SqlDbType.VarChar,50), 
                     new SqlParameter("@item_subno", SqlDbType.VarChar,25), 
                     new SqlParameter("@special_type", SqlDbType.VarChar,1), 
                     new SqlParameter("@jh", SqlDbType.VarChar,2),
                     new SqlParameter("@work_group", SqlDbType.VarChar,1),
                     new SqlParameter("@cost_price", SqlDbType.Decimal,9)
                };

                    parameters[0].Value = b.flow_id;
                    parameters[1].Value = b.flow_no;
                    parameters[2].Value = b.branch_no;
                    parameters[3].Value = b.item_no;
                    parameters[4].Value = b.source_price;
                    parameters[5].Value = b.sale_price;
                    parameters[6].Value = b.sale_qnty;
                    parameters[7].Value = b.sale_money;
                    parameters[8].Value = b.sell_way;
                    parameters[9].Value = b.oper_id;
                    parameters[10].Value = b.sale_man;
                    parameters[11].Value = b.counter_no;
                    parameters[12].Value = b.oper_date;
                    parameters[13].Value = b.other1;
                    // item_subno is bound from the upload. The lookup result is used only for the
                    // existence check and the cost_price default.
                    parameters[14].Value = b.item_subno;
                    parameters[15].Value = b.special_type;
                    parameters[16].Value = b.jh;
                    parameters[17].Value = b.work_group;
                    parameters[18].Value = b.cost_price;

                    cmds.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_sale_dj表]新增 参数：sheet_no " +
                                                               parameters[1].Value +
                                                               ",item_id " + parameters[3].Value + " ；SQL语句：" +
                                                               strSql.ToString());
                }
                // The comparison is exact. For example, lines of 10.5 and 4.5 pass against an
                // order_total of 15, while 14.99 aborts the batch with both figures in the
                // message.
                if (sum_amount != model.master.order_total)
                {
                    r.errmessage = "上传单号[" + model.master.flow_no + "] 金额不相等 " + sum_amount + "," + model.master.order_total;
                    r.boolReturn = false;
                    return r;
                }
            }

            // When every order was skipped, cmds is empty, yet it is still passed to
            // ExecuteSqlTranByUp.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmds)) > 0)
            {
                r.errmessage = "上传成功！";
                r.boolReturn = true;
            }
            else
            {
                r.errmessage = "上传失败！";
            }
            return r;
        }

        /// <summary>
        /// 盘点单录入
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Queues stocktake lines into pda_t_upload_info under one batch stamp shared by the
            // whole call. Any invalid model or missing item aborts before execution.
            Result r = new Result();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            string guid;            
            // A fourteen-digit yyyyMMddHHmmss stamp from the local clock becomes enter_batch for
            // every row of this call. Two calls within the same second share the same value.
            guid = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata model in models)
            {
                // A null master or a softid other than -4 on any model aborts the whole call.
                if (model.master != null && model.master.softid == -4)
                {
                    foreach (pd_detail detail in model.detail)
                    {
                        bi_t_item_infoResult resultItem = new BizGoods().GetInfo(detail.item_id);
                        if (resultItem == null || resultItem.item_subno == null)
                        {
                            r.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                            return r;
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pda_t_upload_info(");
                        strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                        strSql.Append(" values (");
                        // Each row gets a fresh newid() guid, the literal Sys_ver 'zy' and a null
                        // item_batch.
                        strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                        parameters = new SqlParameter[]{
                            new SqlParameter("@item_id", SqlDbType.VarChar, 30),
                            new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                            new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };
                        // The item_no column receives the looked-up item_subno, not the uploaded
                        // item_id.
                        parameters[0].Value = resultItem.item_subno;
                        parameters[1].Value = guid;
                        // real_qty is the counted quantity, and oper_date and branch_no come from
                        // the master.
                        parameters[2].Value = detail.real_qty;
                        parameters[3].Value = model.master.oper_date;
                        parameters[4].Value = model.master.branch_no;
                        cmds.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "[pda_t_upload_info表]新增 参数：item_id " +
                            parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
            }

            if (cmds != null && cmds.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmds)) > 0)
                {
                    r.errMsg = "上传成功！";
                    r.bResult = true;
                }
                else
                {
                    r.errMsg = "上传失败！";
                }
            }
            else
            {
                // With no rows to write the call still reports success without touching the
                // database.
                r.errMsg = "上传成功！";
                r.bResult = true;
            }
            return r;
        }

        /// <summary>
        /// 盘点单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a stock sheet in ic_t_inout_store_master after three existence checks. It
            // then recomputes amounts and sets the approval flag through three statements passed
            // in one ExecuteSqlTran call.
            SaveReturnResult returnx = new SaveReturnResult();
            returnx.boolReturn = false;
            returnx.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                // The sheet must exist in the master table.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    returnx.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnx;
                }

                // The sheet must still be unapproved, where a null approve_flag counts as
                // unapproved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    returnx.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnx;
                }

                // At least one detail row must have in_qty above zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ",SqlText(sheetNo))) <= 0)
                {
                    returnx.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnx;
                }

                // Line amounts that differ from valid_price times in_qty by more than 0.05 are
                // rewritten. For example, valid_price 2.5 and in_qty 4 give 10, so a stored 9.9 is
                // corrected while 9.97 is kept.
                string sql1 = string.Format("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ",SqlText(sheetNo));
                // The master totals are then set to the sum of the corrected line amounts, so this
                // must run after the line update.
                string sql2 = string.Format("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo)); 
                // The approval flag is set last, because the first two statements only touch
                // sheets not yet approved. cm_branch records branchNo.
                string sql5 = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));
                List<string> cmdlist = new List<string>() { sql1, sql2, sql5 };

                bool result = (DbHelperSQL.ExecuteSqlTran(cmdlist) > 0 ? true : false);

                if (result)
                {
                    returnx.boolReturn = true;
                    returnx.errmessage = "审核成功!";
                }
                else
                {
                    returnx.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                returnx.errmessage = ex.Message;
            }

            return returnx;
        }

        public override Result SelectPosMaxFlow(jhParam param)
        {
            // Returns the flow_no of the most recent sale for a branch prefix and a value of jh.
            Result r = new Result();
            r.bResult = false;
            if (param == null || param.softid != -4)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            else
            {
                string result = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // The order is by oper_date, so the result is the latest sheet, not the largest
                // number.
                strSql.Append(@" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
                // branch_no is used as a prefix, so a null or empty value matches every branch.
                strSql.Append(" WHERE  branch_no like @branch_no + '%'");
                strSql.Append(" and jh=@jh");
                strSql.Append(" order by oper_date desc");
                SqlParameter[] parameters = {
                                          new SqlParameter("@branch_no", SqlDbType.VarChar),
                                          new SqlParameter("@jh", SqlDbType.VarChar)
                                      };
                parameters[0].Value = param.branch_no ?? string.Empty;
                parameters[1].Value = param.jh ?? string.Empty;
                Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售最大单号 参数sql： " + strSql.ToString());
                // The raw scalar is returned, which is null when no sale matches.
                r.oResult = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
                r.bResult = true;
                return r;
            }
        }

        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            // Uploads operator log rows in multi-row INSERT statements of up to 199 rows each.
            // Each chunk is sent in its own call, so a failing chunk returns with earlier chunks
            // already stored.
            StringBuilder strSql = null;
            Result r = new Result();
            r.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            // count starts at 1 and rises after each appended row, so it reaches 200 when 199 rows
            // are buffered.
            int count = 1;
            strSql = new StringBuilder();
            strSql.Append("insert into pos_t_operator_log(");
            strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)  values ");
            foreach (pos_t_operator_logParam up in param)
            {
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // The flush happens before the current row is appended. In a list of 250 rows, the
                // first 199 are sent together and the remaining 51 at the end. This keeps each
                // VALUES list below the 1000-row limit of SQL Server.
                if (count >= 200)
                {
                    string sql = UtilityHandler.ToStringEx(strSql);
                    // The trailing comma after the last buffered row is replaced by a semicolon.
                    sql = sql.Remove(sql.Length - 1, 1) + ";";
                    List<string> list = new List<string>();
                    list.Add(sql);
                    string message = string.Empty;
                    int x1 = DbHelperSQL.ExecuteSqlTranUnCommit(list, out message);
                    if (x1 > 0)
                    {
                        r.bResult = true;
                        r.errMsg = "成功";
                    }
                    else
                    {
                        r.errMsg = "操作日志上传失败";
                        errorEr = ErrorCode.operator_log_error;
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        // Chunks sent before this one are not undone.
                        return r;
                    }
                    count = 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_operator_log(");
                    strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)  values ");
                }
                // Each value is rendered as SQL literal text by UtilityHandler.GetSQLValue2, and
                // the row is closed with "),".
                strSql.AppendFormat("({0},{1},{2},{3},{4},{5},",
                    UtilityHandler.GetSQLValue2(up.casher_no, null, false), UtilityHandler.GetSQLValue2(up.oper_date, null, false)
                    , UtilityHandler.GetSQLValue2(up.power_man, null, false), UtilityHandler.GetSQLValue2(up.oper_type, null, false)
                    , UtilityHandler.GetSQLValue2(up.dj_no, null, false), UtilityHandler.GetSQLValue2(up.jh, null, false));
                strSql.AppendFormat("{0},{1},{2},{3},{4}),",
                    UtilityHandler.GetSQLValue2(up.oper_text, null, false), UtilityHandler.GetSQLValue2(up.other1, null, false)
                    , UtilityHandler.GetSQLValue2(up.other2, null, false), UtilityHandler.GetSQLValue2(up.other3, null, false)
                    , UtilityHandler.GetSQLValue2(up.branch_no, null, false));
                count++;
            }
            string sqlString = UtilityHandler.ToStringEx(strSql);
            // This removes the comma after the last row, which assumes the list held at least one
            // row.
            sqlString = sqlString.Remove(sqlString.Length - 1, 1) + ";";
            List<string> lsql = new List<string>();
            lsql.Add(sqlString);
            string rmessage = string.Empty;
            int result = DbHelperSQL.ExecuteSqlTranUnCommit(lsql, out rmessage);
            if (result > 0)
            {
                r.bResult = true;
                r.errMsg = "成功";
            }
            else
            {
                r.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.operator_log_error;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return r;
        }

        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            // Same chunked approach for system operator logs, with flushes at 499 rows, so a list
            // of 1200 rows goes out as 499, 499 and 202.
            StringBuilder strSql = null;
            Result r = new Result();
            r.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            int count = 1;
            strSql = new StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name)values ");
            foreach (sys_t_operator_logParam up in param)
            {
                if (up == null || up.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // The threshold of 500 follows the same before-append rule as AddOperatorLog and
                // stays under the 1000-row limit of SQL Server.
                if (count >= 500)
                {
                    string sql = UtilityHandler.ToStringEx(strSql);
                    sql = sql.Remove(sql.Length - 1, 1) + ";";
                    List<string> list = new List<string>();
                    list.Add(sql);
                    string message = string.Empty;
                    int x1 = DbHelperSQL.ExecuteSqlTranUnCommit(list, out message);
                    if (x1 > 0)
                    {
                        r.bResult = true;
                        r.errMsg = "成功";
                    }
                    else
                    {
                        r.errMsg = "操作日志上传失败";
                        errorEr = ErrorCode.operator_log_error;
                        r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return r;
                    }
                    count = 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name)values ");
                }
                // Each row is opened with its first three values, and the next call appends four
                // more and closes it with "),".
                strSql.AppendFormat("({0},{1},{2}, ", UtilityHandler.GetSQLValue2(up.oper_id, null, false),
                    UtilityHandler.GetSQLValue2(up.computer_name, null, false), UtilityHandler.GetSQLValue2(up.description, null, false));
                strSql.AppendFormat("{0},{1},{2},{3}),",
                    UtilityHandler.GetSQLValue2(up.memo, null, false), UtilityHandler.GetSQLValue2(up.branch_no, null, false),
                    UtilityHandler.GetSQLValue2(up.oper_date, null, false), UtilityHandler.GetSQLValue2(up.module_name, null, false));
                count++;
            }
            string sqlString = UtilityHandler.ToStringEx(strSql);
            sqlString = sqlString.Remove(sqlString.Length - 1, 1) + ";";
            List<string> lsql = new List<string>();
            lsql.Add(UtilityHandler.ToStringEx(sqlString));
            string rmessage = string.Empty;
            int result = DbHelperSQL.ExecuteSqlTranUnCommit(lsql, out rmessage);
            if (result > 0)
            {
                r.bResult = true;
                r.errMsg = "成功";
            }
            else
            {
                r.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.operator_log_error;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return r;
        }

        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam up)
        {
            // Saves the detail lines of one sheet into pos_t_saleflow_gj after a duplicate check
            // against that table. Lines are built as SQL text and sent in one call.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            string sheetno = string.Empty;
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            if (up == null || up.softid != -4)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            
            // The first detail line supplies the sheet number for every row, so the detail list
            // must not be empty.
            sheetno = up.detail[0].flow_no;
            // The duplicate check targets pos_t_saleflow_gj, and a null date is passed as an empty
            // string.
            int checkCount = ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), up.detail[0].oper_date==null?"": Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow_gj");
            if (checkCount > 0)
            {
                if (checkCount == 1)
                {
                    r.bResult = false;
                    r.errMsg = "单据重复,需要修改单号";

                    errorEr = ErrorCode.sheet_no_repeat_1;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = "单据重复，请勿重复上传";
                    errorEr = ErrorCode.sheet_no_repeat_2;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                }
                // Either duplicate code ends the call without writing.
                return r;
            }
            string branchNo = string.Empty;
            #region 销售流水明细
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj de in up.detail)
            {
                bi_t_item_infoResult resultItem = new BizGoods().GetInfo(de.item_no);
                // Each line must resolve to an item with a non-null item_subno, and a missing item
                // returns before anything is sent.
                if (resultItem == null || resultItem.item_subno == null)
                {
                    r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                    return r;
                }

                Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + de.branch_no);
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleflow_gj(");
                strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                strSql.Append("sale_qnty,sale_money,cost_price,");
                strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                strSql.Append("other1,item_subno,special_type,jh,");
                strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                strSql.Append("cm_branch,memo4,spec_sheet)");
                strSql.Append("values (");
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                    de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(de.item_no), de.source_price, de.sale_price);
                strSql.AppendFormat("{0},{1},{2},",
                    Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                    SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                    SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                    SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), SqlText(de.old_flowno),de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                    "0", "0", SqlText(de.color_no), SqlText(de.cm_no), "0", 0, 0, 0, 0, 0, 0, 0);
                // cm_branch drops the last two characters of branch_no, which must be at least two
                // characters long.
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)),SqlText(de.spec_sheet));

                Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                sqlList.Add(strSql.ToString());
            }
            #endregion
            if (sqlList.Count > 0)
            {
                string message = string.Empty;
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                {
                    r.bResult =true;
                    r.errMsg = "成功";
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = "失败:" + message;
                }
            }
            return r;
        }

        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Replaces the stored lines of a sheet in pos_t_saleflow_gj. Existing rows are deleted
            // and the uploaded lines inserted, all passed in one call.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "失败";
            string sheetno = string.Empty;
            List<string> sqlList = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            if (up == null || up.softid != -4)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }


            sheetno = up.detail[0].flow_no;
            // There is no duplicate check here. A positive count only decides whether the delete
            // is queued.
            int checkCount = DbHelperSQL.GetCount("pos_t_saleflow_gj", " flow_no='" + SqlText(sheetno) + "'");
            if (checkCount > 0)
            {
                strSql = new StringBuilder();
                // The delete is first in the list, so the new lines are inserted after the old
                // ones are gone.
                strSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlText(sheetno));
                sqlList.Add(strSql.ToString());
            }
            string branchNo = string.Empty;
            bi_t_item_infoResult resultItem;
            #region 销售流水明细
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj de in up.detail)
            {
                resultItem = new BizGoods().GetInfo(de.item_no);
                // A missing item returns before execution, and the old lines stay in place.
                if (resultItem == null || resultItem.item_subno == null)
                {
                    r.errMsg = "销售流水明细单号[" + de.flow_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                    return r;
                }

                Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + de.branch_no);
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleflow_gj(");
                strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                strSql.Append("sale_qnty,sale_money,cost_price,");
                strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                strSql.Append("other1,item_subno,special_type,jh,");
                strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                strSql.Append("cm_branch,memo4,spec_sheet)");
                strSql.Append("values (");
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                    de.flow_id, SqlText(sheetno), SqlText(de.branch_no), SqlText(de.item_no), de.source_price, de.sale_price);
                strSql.AppendFormat("{0},{1},{2},",
                    Math.Abs(UtilityHandler.ToDecimalEx(de.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(de.sale_money)), de.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                    SqlText(de.sell_way), SqlText(de.oper_id), SqlText(de.sale_man), SqlText(de.counter_no), "0");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                    SqlText(de.other1), SqlText(resultItem.item_subno), SqlText(string.IsNullOrWhiteSpace(de.special_type) ? "00" : de.special_type), SqlText(de.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                    SqlText(de.work_group), 1, SqlText(de.vip_no), 0, 0, SqlText(de.deal_no), SqlText(de.old_flowno), de.oper_date == null ? "" : Convert.ToDateTime(de.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                //新增字段local_change,old_change,cm_branch,memo4,spec_sheet
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                    "0", "0", SqlText(de.color_no), SqlText(de.cm_no), "0", 0, 0, 0, 0, 0, 0, 0);
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(de.branch_no.Substring(0, de.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(de.memo4)), SqlText(de.spec_sheet));

                Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                sqlList.Add(strSql.ToString());
            }
            #endregion
            if (sqlList.Count > 0)
            {
                string message = string.Empty;
                // Delete and inserts go in one call, and a positive return is treated as success.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList, out message) > 0)
                {
                    r.bResult = true;
                    r.errMsg = "成功";
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = "失败:" + message;
                }
            }
            return r;
        }
    }
}
