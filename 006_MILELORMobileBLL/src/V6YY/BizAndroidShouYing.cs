/*
 * Uploads point-of-sale data from handheld clients into SQL Server and answers a few lookups. Most
 * upload methods follow the same pattern: check each incoming record, build one SQL statement per
 * row to write, and run the whole batch in a single `DbHelperSQL` transaction only after every
 * record has passed its checks. If any record fails validation, the method returns before anything
 * is executed. The sale uploads use quoted literal SQL passed through `SqlText`, while the shift,
 * order, stock-count and log uploads use parameterized `CommandInfo` commands. `ChkSheetNo` and
 * `ChkDealNo` sort uploads into new, re-numbered and exact re-sends, and the instance field
 * `errorEr` carries the chosen `ErrorCode` into the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.V6YY
{
    // 非加油站
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// Holds the last `ErrorCode` chosen by any method on this instance. It is always assigned
        /// immediately before being cast to int and copied into `sErrCode`, so its value between
        /// calls carries no meaning.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 前台销售上传
        /// </summary>
        /// <param name="models">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> models, string key)
        {
            // The result starts as a failure and is switched to success only after the batch has
            // executed. Any early return therefore reports failure with whatever `errMsg` was set
            // last.
            Result resultResult = new Result();
            resultResult.bResult = false;
            resultResult.errMsg = "失败";
            // These three values are overwritten by each VIP model in the loop. After the loop
            // they hold the last VIP model's values, and only those are used in the points lookup
            // that follows the transaction. With no VIP model, `vipno` and `sell_way` stay empty,
            // so that lookup uses an empty card id and the `IA` branch.
            string sheetno = string.Empty; string vipno = string.Empty; string sell_way = string.Empty; 
            //前台销售信息
            List<string> sqllist = new List<string>(); //Sql语句集合
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();

            // Collects one entry per rejected duplicate sheet. It is serialized into
            // `resultResult.key` at the end, so the caller can see which sheet numbers were
            // refused even when other models in the same call were saved.
            List<repeatSheetNo> resultpost = new List<repeatSheetNo>();
            repeatSheetNo model = null;
            foreach (QianTaiSaleParam up in models)
            {
                // Any null model or a `softid` other than -32 aborts the whole call. Statements
                // already built for earlier models are discarded because the transaction below has
                // not run yet.
                if (up == null || up.softid != -32)
                {
                    resultResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultResult;
                }
                // The sheet number is taken from the first detail line, so every model needs at
                // least one detail line. That value is also written as `flow_no` on every sale and
                // payment row built for this model.
                sheetno = up.detail[0].flow_no;
                // Money and quantity are passed as absolute values and the date is normalized to
                // `yyyy-MM-dd HH:mm:ss` before the duplicate check. `ChkSheetNo` returns 1, 2 or
                // -1, and only a positive value counts as a duplicate.
                int reVal = ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                // A duplicate records an error on the result but does not return. The loop moves
                // on to the next model and nothing is queued for this one. If later models queue
                // statements and the transaction succeeds, `bResult` and `errMsg` are overwritten
                // with success, while `key` still lists the refused sheets.
                if (reVal > 0)
                {                   
                    model = new repeatSheetNo();
                    // 1 means the number exists but with a different operation time, so the client
                    // must re-number the sheet. 2, handled in the else branch, means the same
                    // number and time already exist, so the upload is an exact re-send.
                    if (reVal == 1)
                    {
                        errorEr = ErrorCode.sheetNo_repeat;
                        model.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        model.sheet_no = sheetno;
                        resultpost.Add(model);

                        resultResult.bResult = false;
                        resultResult.errMsg = "单据重复,需要修改单号";
                        resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.sheetNo_Repeat;
                        model.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        model.sheet_no = sheetno;
                        resultpost.Add(model);

                        resultResult.bResult = false;
                        resultResult.errMsg = "单据重复，请勿重复上传";
                        resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                }
                else                    
                {
                    // Holds the payment card number after it has been cut to 30 characters. It is
                    // declared outside the payment loop but reassigned on every pass.
                    string snum = string.Empty;
                    // One `pos_t_saleflow` insert is queued per detail line. If any line's goods
                    // are unknown, the method returns at once and none of this call's statements
                    // execute.
                    foreach (pos_t_saleflowParam item in up.detail)
                    {
                        // The goods lookup supplies the stored `item_no` and `item_subno` written
                        // to the row. Those values replace the client-sent ones.
                        bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(item.item_no);
                        if (goodsInfo == null || goodsInfo.item_subno == null)
                        {
                            resultResult.errMsg = "销售流水明细单号[" + item.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                            return resultResult;
                        }
                
                        Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + item.branch_no);
                        //销售流水
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,batch_no,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,vip_no,sale_notax,cost_notax,deal_no,old_flowno, ");
                        strSql.Append(" oper_date,birth_date ,valid_date");
                        strSql.Append(" )");
                        strSql.Append("values (");
                        // `flow_id`, `source_price` and `sale_price` are formatted bare, without
                        // quotes. Their text must therefore be valid SQL numeric literals, whereas
                        // string fields go through `SqlText` and are wrapped in quotes.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", item.flow_id, SqlText(sheetno), SqlText(item.branch_no), SqlText(goodsInfo.item_no), item.source_price, item.sale_price);
                        // Quantity and money are stored as absolute values, so a line sent as -2 /
                        // -15.00 is written as 2 / 15.00.
                        strSql.AppendFormat("{0},{1},{2},'{3}',", Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)), item.cost_price, SqlText(item.batch_no));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(item.sell_way), SqlText(item.oper_id), SqlText(item.sale_man), SqlText(item.counter_no), "0");
                        // A blank `special_type` is stored as `00`. `approve_flag`, two lines
                        // above, is always written as `0`, and `sale_notax` and `cost_notax` below
                        // are always 0.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(item.other1), SqlText(goodsInfo.item_subno), string.IsNullOrWhiteSpace(item.special_type) ? "00" : SqlText(item.special_type), SqlText(item.jh));
                        strSql.AppendFormat("'{0}','{1}',{2},{3},'{4}','{5}',", SqlText(item.work_group), SqlText(item.vip_no), 0, 0, SqlText(item.deal_no), SqlText(item.old_flowno));
                        strSql.AppendFormat("'{0}',", Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        // A missing birth or valid date is written as the empty literal `''`
                        // rather than NULL. What SQL Server stores for that depends on the column
                        // type.
                        strSql.AppendFormat("'{0}',", (item.birth_date.HasValue) ? Convert.ToDateTime(item.birth_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        strSql.AppendFormat("'{0}')", (item.valid_date.HasValue) ? Convert.ToDateTime(item.valid_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(strSql.ToString());
                    }
                    //支付信息
                    foreach (var item in up.pay)
                    {
                        snum = UtilityHandler.ToStringEx(item.card_no);
                        // The card number is cut to its first 30 characters. For example, a
                        // 35-character number keeps characters 1 to 30, and anything of 30
                        // characters or fewer is kept whole.
                        snum = snum.Length <= 30 ? snum : snum.Substring(0, 30);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + item.branch_no);
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no)");
                        strSql.Append("values(");
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", item.flow_id, SqlText(sheetno), item.sale_amount, SqlText(item.branch_no));
                        strSql.AppendFormat("'{0}','{1}',", SqlText(item.pay_way), SqlText(item.sell_way));
                        // `coin_rate` is always written as 1. In the next statements, `voucher_no`
                        // is always written as an empty string, `approve_flag` as `0` and
                        // `max_change` as 0.
                        strSql.AppendFormat("'{0}','{1}','{2}',{3},", SqlText(snum), SqlText(item.vip_no), SqlText(item.coin_no), 1);
                        strSql.AppendFormat("{0},", item.pay_amount);
                        strSql.AppendFormat("'{0}','{1}',", Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlText(item.oper_id));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(item.memo), "", SqlText(item.jh), "0", SqlText(item.work_group), 0);
                        strSql.AppendFormat("{0},'{1}','{2}','{3}')", item.old_amount,SqlText(item.deal_no), SqlText(item.old_flowno), SqlText(item.visa_no));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));

                        // Points-for-cash applies only to VIP sales, and only to payment rows
                        // whose `pay_way` is `m` or `M`, because the comparison lowercases the
                        // value first. `pay_way` must not be null here, or `ToLower` throws.
                        if (up.is_vip == "1")
                        {
                            // 积分抵现
                            if (item.pay_way.ToLower() == "m")
                            {
                                strSql = new StringBuilder();
                                // `give_pay` is negated before it is passed, so paying with 50
                                // points' worth queues a change of -50. The same negated number is
                                // embedded in the memo text. The literal `0` goes in as the sixth
                                // argument.
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlText(item.branch_no), SqlText(item.oper_id), SqlText(sheetno), SqlText(item.vip_no), -item.give_pay, "0", "积分抵现增减积分：" + -item.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                sqllist.Add(strSql.ToString());
                            }
                        }
                    }
                    //按单退库表
                    if (up.retflow != null && up.retflow.Count > 0)
                    {
                        // One `pos_t_retflow` row is queued per return link sent by the client.
                        // Whether this list is empty also decides later whether `pr_update_sale`
                        // is queued.
                        foreach (var item in up.retflow)
                        {
                            //按单退库表
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", SqlText(item.flow_no));
                            strSql.AppendFormat("'{0}',", item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                            strSql.AppendFormat("'{0}','{1}')", SqlText(item.oper_id), SqlText(item.ret_flowno));
                            Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                            sqllist.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }

                    //第三方支付
                    if (up.bwpay != null && up.bwpay.Count > 0)
                    {
                        // Asks `sysobjects` whether a user table named `pos_t_bwpayflow` exists in
                        // the connected database. A count of 0 selects the `pos_t_vpay_sheet`
                        // layout below, and any positive count selects the `pos_t_bwpayflow`
                        // layout.
                        int errSplit = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_bwpayflow]') AND type in (N'U')"));
                        string other1 = string.Empty; string other2 = string.Empty; string other3 = string.Empty; string other4 = string.Empty; string other5 = string.Empty;
                        // The per-database schema choice is made once per model, before any
                        // third-party payment row is built.
                        if (errSplit <= 0)
                        {
                            //这是由于v6.yy、v6.yw、v6.pb版本的单据表结构与zg版本的单据结构有所差异而采取的做法
                            string pay_way = "1";
                            foreach (var item in up.bwpay)
                            {
                                // Payment codes are matched in upper or lower case only: `WX`→1,
                                // `UC`→2, `UE`→5, `UF`→6. Any other code, including mixed case
                                // such as `Wx`, falls to the default of 1.
                                switch (item.pay_way)
                                {
                                    case "WX":
                                    case "wx":
                                        pay_way = "1";
                                        break;
                                    case "UC":
                                    case "uc":
                                        pay_way = "2";
                                        break;
                                    case "UE":
                                    case "ue":
                                        pay_way = "5";
                                        break;
                                    case "UF":
                                    case "uf":
                                        pay_way = "6";
                                        break;
                                    default:
                                        pay_way = "1";
                                        break;
                                }
                                // Blank `other` fields become empty strings. They are then stored
                                // shifted by one column: `other1` goes into `PlatOrderNo`,
                                // `other2` into `other1` and `other3` into `status_flag`.
                                other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                                other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                                other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;

                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_vpay_sheet(");
                                strSql.Append("flow_no,order_no,PlatOrderNo,other1,status_flag,pay_amt,pay_way,oper_date)");
                                strSql.Append("values(");
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(item.flow_no), SqlText(item.order_no), SqlText(other1), SqlText(other2));
                                strSql.AppendFormat("'{0}',{1},'{2}',", SqlText(other3), item.pay_amount, pay_way);
                                strSql.AppendFormat("'{0}')", (item.oper_date.HasValue) ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                                Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                        else
                        {
                            // In this layout the five `other` fields go into columns with the same
                            // names, together with payment type, source and operator fields.
                            foreach (var item in up.bwpay)
                            {
                                other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                                other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                                other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;
                                other4 = string.IsNullOrWhiteSpace(item.other4) ? "" : item.other4;
                                other5 = string.IsNullOrWhiteSpace(item.other5) ? "" : item.other5;

                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_bwpayflow(");
                                strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                                strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                                strSql.Append("values(");
                                // Unlike the neighbouring fields, `sell_way` is formatted without
                                // quotes or `SqlText`, so its text is placed into the statement as
                                // a bare value.
                                strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlText(item.flow_no), SqlText(item.order_no), item.sell_way, SqlText(item.pay_type));
                                strSql.AppendFormat("'{0}',{1},", SqlText(item.pay_way), item.pay_amount);
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(item.oper_type), SqlText(item.jh), SqlText(item.oper_id), SqlText(item.branch_jg));
                                strSql.AppendFormat("'{0}','{1}')", (item.oper_date.HasValue) ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", SqlText(item.pay_from));
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                            }
                        }
                    }
                    // For VIP sales the points procedure is queued after all sale and payment
                    // rows. Since the transaction runs the list in order, the procedure sees those
                    // rows inside the same transaction.
                    if (up.is_vip == "1")
                    {
                        // 会员信息
                        if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                        {
                            resultResult.errMsg = "会员为空或不合法，请上传会员号!";
                            return resultResult;
                        }
                        // These assignments replace the sheet number taken from the detail line
                        // and feed the points lookup after the loop.
                        sheetno = up.vipSale.sheet_no;
                        vipno = up.vipSale.vip_no;
                        sell_way = up.vipSale.sell_way;
                        strSql = new StringBuilder();
                        // `pr_pos_vip_integral` receives the VIP sheet number, card and sale
                        // direction.
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                        sqllist.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                        //整单退货赠送金额
                        if (up.is_nopay != "1")
                        {
                            // Stored-value handling runs only when `is_nopay` is not `1` and
                            // `is_vippay` is `1`. In that case at least one `vipSaleList` entry is
                            // required, or the whole call is rejected.
                            if (up.is_vippay == "1")
                            {
                                if (up.vipSaleList == null || up.vipSaleList.Count <= 0)
                                {
                                    resultResult.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return resultResult;
                                }
                                foreach (var item in up.vipSaleList)
                                {
                                    // Sale direction `B` books the amount back through
                                    // `pr_vippos_RetSheet`, with `sheet_amt` passed twice and then
                                    // 0. Any other direction charges it through
                                    // `pr_vippos_SaleSpare` together with the sale date. Both
                                    // memos are prefixed with the same fixed text.
                                    if (up.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(item.vip_no), item.sheet_amt, item.sheet_amt, 0, SqlText("移动端付款；" + item.memo));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(item.vip_no), item.sheet_amt, SqlText("移动端付款；" + item.memo), SqlText(item.sale_date));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }

                    //更新POS销售通知表,如果是退货则不更改
                    if (up.retflow == null || up.retflow.Count <= 0)
                    {
                        strSql = new StringBuilder();
                        // `pr_update_sale` is queued only when no return links were sent. It is
                        // called with the first detail line's branch and sheet number.
                        strSql.AppendFormat("exec pr_update_sale '{0}','{1}'",SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                        sqllist.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                    }
                }
            }
            
            //整体
            if ( sqllist.Count > 0)
            {
                string errmsg = string.Empty;
                // All statements from every accepted model run in one call. The points lookup
                // below runs only when that call returns a positive value, and otherwise the
                // helper's error text is appended to the message.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref errmsg) > 0)
                {
                    strSql = new StringBuilder();
                    // Direction `B` reads the `IB` row of `pos_t_vip_flow`, and any other
                    // direction reads the `IA` row. In both cases the row is found by the last VIP
                    // card and sheet number captured in the loop.
                    if (sell_way == "B")
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'", SqlText(vipno), SqlText(sheetno));
                    }
                    else
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlText(vipno), SqlText(sheetno));
                    }
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                    // The looked-up `oper_money` is returned as a decimal in `oResult` on success.
                    decimal totalamt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                    resultResult.oResult = totalamt;
                    resultResult.bResult = true;
                    resultResult.errMsg = "成功";
                }
                else
                {
                    resultResult.bResult = false;
                    resultResult.errMsg = "失败:" + errmsg;
                }
            }
            // The JSON list of refused sheets is attached whether or not anything else was saved.
            if(resultpost != null && resultpost.Count > 0)
            resultResult.key = JsonHelp.ToString(resultpost);
            return resultResult;
        }

        /// <summary>
        /// Converts any value to a string with `ToStringEx` and doubles each single quote so it can
        /// sit inside a `'...'` literal. For example, `O'Neil` becomes `O''Neil`.
        /// </summary>
        private static string SqlText(object value)
        {
            return UtilityHandler.ToStringEx(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns -1 when the sheet number appears in neither `flow_no` nor `old_flowno` of
        /// `pos_t_saleflow`. If it does appear, it returns 2 when a row with that number also has
        /// the given operation time, and 1 otherwise.
        /// </summary>
        public int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date)
        {
            //Simpos系统中的单号格式为：P2014030712451155
            StringBuilder strSql = new StringBuilder();
            // `UNION ALL` keeps both halves, so a row matching on both `flow_no` and `old_flowno`
            // counts twice. That does no harm because only a count above 0 is tested.
            strSql.Append("select count(*) from (");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            // `ISNULL(old_flowno,'')` turns NULL into an empty string so that NULL rows simply
            // fail to match.
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(")aa");
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@sheet_no", SqlDbType.VarChar, 20)
            };
            parameters[0].Value = sheetno;
            // The number is bound as a `VarChar(20)` parameter, so sheet numbers longer than 20
            // characters are compared only by their first 20.
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                // The time is bound as a 20-character varchar in `yyyy-MM-dd HH:mm:ss` form, and
                // SQL Server compares it with the stored `oper_date`. Times that differ only below
                // whole seconds can therefore still compare unequal.
                strSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no  and  oper_date=@oper_date ");
                strSql.Append(" UNION ALL");
                strSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no  and  oper_date=@oper_date ");
                strSql.Append(" )aa");
                SqlParameter[] dateParameters = new SqlParameter[] {
                    new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@oper_date", SqlDbType.VarChar, 20)
                };
                dateParameters[0].Value = sheetno;
                dateParameters[1].Value = oper_date;
                Log.WriteDebug(GetType(), "检查是否有单据:" + UtilityHandler.ToStringEx(strSql));
                int has = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), dateParameters));
                if (has > 0)
                {
                    return 2;
                }
                // The number exists but not at this time, so the caller treats the upload as a
                // clash that needs a new sheet number.
                return 1;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// 前台销售会承上传
        /// </summary>
        /// <param name="models">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {

            // Follows the same defaults as the sale upload: failure until the transaction and the
            // points lookup succeed.
            Result resultResult = new Result();
            resultResult.bResult = false;
            resultResult.errMsg = "失败";
            string sheetno = string.Empty; string vipno = string.Empty; string sell_way = string.Empty;
            //前台销售信息
            List<string> sqllist = new List<string>(); //Sql语句集合
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // `isNewVip` stays empty unless the first model carries the specific company value
            // checked below. An empty value passes every `isNewVip != "1"` test, so VIP statements
            // are queued normally.
            string isNewVip = string.Empty;
            // Only the first model decides `isNewVip`, and that decision applies to every model in
            // the call. The list must therefore hold at least one model.
            if (models[0].company == "jrf")
            {
                // `0` is set when no VIP data was sent or the card already exists in
                // `pos_t_vip_info`. `1` is set when the card is not found, and in that case no
                // points or stored-value statements are queued for any model.
                if (null == models[0].vipSale || DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlText(models[0].vipSale.vip_no) + "'") > 0)
                {
                    isNewVip = "0";
                }
                else
                {
                    isNewVip = "1";
                }
            }
                
            foreach (QianTaiSaleParam up in models)
            {
                // This method accepts only `softid` -7, unlike the other upload methods in this
                // class, which accept -32.
                if (up == null || up.softid != -7)
                {
                    resultResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultResult;
                }
                // A missing `vipSale` leaves the sheet number empty for the points-for-cash call
                // queued in the payment loop.
                sheetno = null == up.vipSale ? string.Empty : up.vipSale.sheet_no;
                foreach (var item in up.pay)
                {
                    string snum = UtilityHandler.ToStringEx(item.card_no);
                    snum = snum.Length <= 30 ? snum : snum.Substring(0, 30);
                    if (up.is_vip == "1")
                    {
                        // 积分抵现
                        
                        if (item.pay_way.ToLower() == "m")
                        {
                            // Points-for-cash is queued only when the card is not new and the
                            // payment way is `m` or `M`. The amount is negated in the same way as
                            // in `QianTaiSaleAdd`.
                            if (isNewVip != "1")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlText(item.branch_no), SqlText(item.oper_id), SqlText(sheetno), SqlText(item.vip_no), -item.give_pay, "0", "积分抵现增减积分：" + -item.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                sqllist.Add(strSql.ToString());
                            }
                        }
                    }
                }

                // This mirrors the VIP section of `QianTaiSaleAdd` but runs only for existing or
                // unchecked cards. No sale, payment or return rows are written by this method.
                if (isNewVip != "1")
                {
                    if (up.is_vip == "1")
                    {
                        // 会员信息
                        if (up.vipSale == null || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                        {
                            resultResult.errMsg = "会员为空或不合法，请上传会员号!";
                            return resultResult;
                        }
                        sheetno = up.vipSale.sheet_no;
                        vipno = up.vipSale.vip_no;
                        sell_way = up.vipSale.sell_way;
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                        sqllist.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                        //整单退货赠送金额
                        if (up.is_nopay != "1")
                        {
                            if (up.is_vippay == "1")
                            {
                                if (up.vipSaleList == null || up.vipSaleList.Count <= 0)
                                {
                                    resultResult.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return resultResult;
                                }
                                foreach (var item in up.vipSaleList)
                                {
                                    if (up.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(item.vip_no), item.sheet_amt, item.sheet_amt, 0, SqlText("移动端付款；" + item.memo));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(item.vip_no), item.sheet_amt, SqlText("移动端付款；" + item.memo), SqlText(item.sale_date));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                }
            }

            //整体
            if (sqllist.Count > 0)
            {
                string errmsg = string.Empty;
                // When every model is skipped (for example, all new VIPs), nothing is queued. The
                // method then returns the initial failure result without touching the database.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref errmsg) > 0)
                {
                    // Success additionally requires the helper to leave `errmsg` empty. A positive
                    // return with error text is reported as a failure.
                    if (string.IsNullOrWhiteSpace(errmsg))
                    {
                        strSql = new StringBuilder();
                        if (sell_way == "B")
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'", SqlText(vipno), SqlText(sheetno));
                        }
                        else
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlText(vipno), SqlText(sheetno));
                        }
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                        decimal totalamt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                        resultResult.oResult = totalamt;
                        resultResult.bResult = true;
                        resultResult.errMsg = "成功";
                    }
                    else
                    {
                        resultResult.bResult = false;
                        resultResult.errMsg = "失败:" + errmsg;
                    }
                }
                else
                {
                    resultResult.bResult = false;
                    resultResult.errMsg = "失败:" + errmsg;
                }
            }
            return resultResult;
        }

        /// <summary>
        /// 查询调价信息
        /// </summary>
        /// <param name="model">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result SelectSale(biUpdata model)
        {
            //获取参数信息
            Result result = new Result();
            // Looks up the price that `pr_getspec_new` yields for one item, branch and optional
            // VIP, and returns the caller's model with `sale_prc` and `spec_type` filled in.
            SqlParameter[] parameters = null;
            if (model.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            pos_t_vip_info vipinfo = null;
            // The VIP record is fetched only when a VIP number is given. A number that is not
            // found leaves `vipinfo` null, and it is then priced the same way as no VIP.
            if (!string.IsNullOrWhiteSpace(model.vipno))
            {
                vipinfo = new BizHuiYuan().GetVipInfo(model.branchNo, model.vipno);
            }
          
            string Branchno = model.branchNo;

            // The goods lookup only confirms that the item exists. The procedure below receives
            // the client's `item_id`, not the looked-up item number.
            bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(model.item_id);
            if (goodsInfo == null || goodsInfo.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }

            parameters = new SqlParameter[] {
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                        new SqlParameter("@vip_no", SqlDbType.VarChar, 30),
                        new SqlParameter("@card_type", SqlDbType.VarChar, 2),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,14),
                        new SqlParameter("@vip_way", SqlDbType.VarChar, 2),
                        new SqlParameter("@vip_discount", SqlDbType.Decimal,14),
                        new SqlParameter("@sale_qty", SqlDbType.Decimal,24),
                        new SqlParameter("@old_qty", SqlDbType.Decimal,24),
                        new SqlParameter("@pk_prc", SqlDbType.Decimal,24),
                        new SqlParameter("@nospec", SqlDbType.VarChar, 10),
                        new SqlParameter("@is_birthday", SqlDbType.Int)

             };
            parameters[0].Value = Branchno;
            parameters[1].Value = model.item_id;
            parameters[2].Value = model.vipno;
            // Without a VIP, card type and sale way are empty and the discount is 1, meaning no
            // discount.
            parameters[3].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipinfo != null) ? vipinfo.card_type : "";
            parameters[4].Value = 0;
            parameters[5].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipinfo != null) ? vipinfo.sale_way : "";
            parameters[6].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipinfo != null) ? vipinfo.discount : 1;
            // Fixed pricing inputs: quantity 1, old quantity 0, pack price 0, the string
            // `0000000000` for `@nospec` and 1 for `@is_birthday`. `@vip_integral` two lines above
            // is always 0.
            parameters[7].Value = 1;
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = "0000000000";
            parameters[11].Value = 1;

            // `pr_getspec_new` is run as a stored procedure, and its result set is read as
            // `table1`.
            DataSet ds1 = DbHelperSQL.RunProcedure("pr_getspec_new", parameters, "table1");
            if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0)
            {
                DataTable dt1 = ds1.Tables[0];
                // Column 0 of the first row is taken as the sale price and column 3 as the
                // special-price type. If the table comes back with no rows, indexing `Rows[0]`
                // throws.
                model.sale_prc = UtilityHandler.ToDecimalEx(dt1.Rows[0][0]);
                model.spec_type = UtilityHandler.ToStringEx(dt1.Rows[0][3]);
            }
            else
            {
                result.errMsg = "查询失败！";
                return result;
            }
            Log.WriteDebug(typeof(BizAndroidShouYing), "5 参数 item_id " + model.item_id);

            // The updated request model is serialized back as the JSON result.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 上传当班信息
        /// </summary>
        /// <param name="param">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            StringBuilder strSql = null;
            Result resultResult = new Result();
            resultResult.bResult = false;
            SqlParameter[] parameters = null;
            // Collects one parameterized insert per shift, to run together in a single
            // transaction.
            List<CommandInfo> lsOtr = new List<CommandInfo>();
            foreach (pos_t_deal_nowParam model in param)
            {
                if (model == null || model.softid != -32)
                {
                    resultResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultResult;
                }
                string start_time = model.start_time.HasValue ? Convert.ToDateTime(model.start_time).ToString("yyyy-MM-dd HH:mm:ss") : "";

                // A missing start time is passed as an empty string. `ChkDealNo` then treats it as
                // not equal to any stored non-empty time.
                int reVal = ChkDealNo(model.deal_no, model.branch_no, model.coin_no,model.oper_id,start_time);
                // Unlike the sale upload, any repeated shift rejects the whole batch at once, and
                // nothing is inserted.
                if (reVal > 0)
                {
                    if (reVal == 1)
                    {
                        resultResult.bResult = false;
                        resultResult.errMsg = "当班号重复,需要修改当班号";
                        errorEr = ErrorCode.dealNo_repeat;
                        resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复,需要修改当班号：" + model.deal_no);
                    }
                    else
                    {
                        resultResult.bResult = false;
                        resultResult.errMsg = "当班号重复，请勿重复上传";
                        errorEr = ErrorCode.dealNo_Repeat;
                        resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复，请勿重复当班号：" + model.deal_no);
                    }   
                    return resultResult;
                }

                // Shift rows are inserted with the client's `approve_flag`. After the procedure
                // below succeeds, a later update sets that flag to `1`.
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
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1)
                    };
                parameters[0].Value = model.deal_no;
                parameters[1].Value = model.branch_no;
                parameters[2].Value = model.coin_no;
                parameters[3].Value = model.jh;
                parameters[4].Value = model.work_group;
                parameters[5].Value = model.oper_id;
                parameters[6].Value = model.start_time;
                parameters[7].Value = model.end_time;
                parameters[8].Value = model.coin_amt;
                parameters[9].Value = model.coin_rate;
                parameters[10].Value = model.approve_flag;
                lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // An empty input list is reported with `ErrorCode.dealtime_un` rather than as success.
            if (!(lsOtr.Count > 0))
            {
                resultResult.errMsg = "当班信息未上传，请上传当班信息";
                errorEr = ErrorCode.dealtime_un;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return resultResult;
            }
            // All inserts run in one transaction. `pr_pos_deal` runs only when this call returns a
            // positive value.
            var rs=DbHelperSQL.ExecuteSqlTran(lsOtr);
            if (rs>0)
            {
                bool boolresult=true;
                // Runs `pr_pos_deal` once for each uploaded shift, outside the insert transaction.
                // The inserted rows are already saved when the procedure runs.
                foreach (pos_t_deal_nowParam model in param)
                {
                    try
                    {
                        parameters = new SqlParameter[]{
                            new SqlParameter("@deal_no",SqlDbType.VarChar,20), 
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                    };
                        parameters[0].Value = model.deal_no;
                        parameters[1].Value = model.branch_no;
                        // The procedure call comes before `&& boolresult`, so it still runs for
                        // every remaining shift after one fails. A single false result keeps
                        // `boolresult` false for the rest of the loop.
                        boolresult = DbHelperSQL.RunProc("pr_pos_deal", parameters) && boolresult;
                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + model.deal_no + "','" + model.branch_no + "' ");

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizAndroidShouYing), ex);                        
                        // An exception from the procedure is logged and rethrown. The shift rows
                        // inserted above stay in the database.
                        throw;
                    }
                }

                // Only when every procedure run succeeded are all uploaded shifts marked approved.
                // Otherwise the result carries `ErrorCode.dealTime`.
                if (boolresult)
                {
                    List<string> sqllist = new List<string>();
                    foreach (pos_t_deal_nowParam model in param)
                    {                       
                        strSql = new StringBuilder();
                        // Each uploaded shift is marked approved by its shift number and branch.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlText(model.deal_no) + "' and branch_no='" + SqlText(model.branch_no) + "' ");
                        sqllist.Add(strSql.ToString());
                    }

                    if (sqllist.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(sqllist));
                        string errmsg = string.Empty;
                        // The approval updates run as their own batch, and their failure text is
                        // returned with the message prefix.
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref errmsg) > 0)
                        {
                            resultResult.bResult = true;
                            resultResult.errMsg = "成功";
                        }
                        else
                        {
                            resultResult.bResult = false;
                            resultResult.errMsg = "失败:" + errmsg;
                        }
                    }
                    else 
                    {
                        resultResult.bResult = true;
                        resultResult.errMsg = "成功";
                    }
                }
                else
                {
                    resultResult.errMsg = "当班信息添加错误";
                    errorEr = ErrorCode.dealTime;
                    resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                // This branch covers the insert transaction itself failing, which is reported with
                // `ErrorCode.dealTime_save`.
                resultResult.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.dealTime_save;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return resultResult;
        }

        /// <summary>
        /// Returns -1 when no row in `pos_t_deal_now` has this shift, branch and currency code. It
        /// returns 2 when one of the matching rows also has the same operator and start time, and 1
        /// otherwise.
        /// </summary>
        private int ChkDealNo(string deal_no, string branch_no, string coin_no,string oper_id,string start_time)
        {
            StringBuilder strSql = new StringBuilder();

            // Existence is keyed on the shift, branch and currency code only. The operator and
            // start time decide only between 1 and 2.
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
              
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@deal_no",SqlDbType.VarChar,16),   
                new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@coin_no",SqlDbType.VarChar,3)
            };
            parameters[0].Value = deal_no;
            parameters[1].Value = branch_no;
            parameters[2].Value = coin_no;
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
            {
                strSql = new StringBuilder();
                // The second query repeats the same key with quoted literals in order to read each
                // matching row's operator and start time.
                strSql.AppendFormat(" select oper_id,start_time from pos_t_deal_now where deal_no='{0}'  ", SqlText(deal_no));
                strSql.AppendFormat(" and branch_no='{0}' and coin_no='{1}'  ", SqlText(branch_no), SqlText(coin_no));
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (dt != null && dt.Rows!=null && dt.Rows.Count > 0)
                {
                    string oldstart_time = string.Empty;
                    string oldoper_id = string.Empty;
                    foreach (DataRow item in dt.Rows)
                    {
                        oldstart_time = UtilityHandler.ToStringEx(item["start_time"]);
                        oldoper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                        Log.WriteDebug(typeof(BizAndroidShouYing), oldstart_time + " * " + start_time + " ; " + oldoper_id + " * " + oper_id);
                        // Both times are re-parsed and formatted to `yyyy-MM-dd HH:mm:ss`, so
                        // different text forms of the same time compare equal. Empty strings are
                        // left as they are.
                        oldstart_time = string.IsNullOrWhiteSpace(oldstart_time) ? oldstart_time : DateTime.Parse(oldstart_time).ToString("yyyy-MM-dd HH:mm:ss");
                        start_time = string.IsNullOrWhiteSpace(start_time) ? start_time : DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizAndroidShouYing), oldstart_time + " ; " + start_time);
                        // An exact match on the normalized start time and the operator marks the
                        // upload as a re-send. One matching row is enough.
                        if (start_time == oldstart_time && oldoper_id == oper_id)
                        {
                            return 2;
                        }
                    }
                }
                // The key exists but no row matched the operator and time, so the client must use
                // a new shift number.
                return 1;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// 上传小票信息
        /// </summary>
        /// <param name="models">小票信息</param>
        /// <returns>返回json格式字符串</returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // Uploads order tickets as a master row plus detail rows. It rejects the whole call if
            // any goods are unknown or any master total does not match its lines.
            SaveReturnResult result = new SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;
            SqlParameter[] parameters = null;

            List<CommandInfo> lsOtr = new List<CommandInfo>();
            foreach (posUpdata p in models)
            {
                // A null master or a `softid` other than -32 aborts the call before anything
                // executes.
                if (p.master == null || p.master.softid != -32)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // A master `flow_no` already present in `pos_t_saleorder_master` is skipped
                // without an error. The rest of the batch is still processed.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlText(p.master.flow_no) + "'") > 0)
                {
                    //检查单号是否重复
                    continue;
                }
                // Sum of the detail lines' `sale_money` for this ticket, checked against
                // `order_total` below.
                decimal total_amt = 0;//按订货明细计算的销售金额

                //单号没有被处理过的话 执行以下操作
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,sale_man)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate(),@sale_man)");
                parameters = new SqlParameter[]{
                    new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@jh",SqlDbType.VarChar,2),
                    new SqlParameter("@work_group",SqlDbType.VarChar,1), 
                    new SqlParameter("@cust_name",SqlDbType.VarChar,60),
                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                    new SqlParameter("@coin_rate",SqlDbType.Decimal,9),
                    new SqlParameter("@order_amount",SqlDbType.Decimal,9),
                    new SqlParameter("@cust_addr",SqlDbType.VarChar,100),
                    new SqlParameter("@cust_tel",SqlDbType.VarChar,30),
                    new SqlParameter("@order_total",SqlDbType.Decimal,9),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@ydsh_date",SqlDbType.DateTime),
                    new SqlParameter("@ydsh_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@out_date",SqlDbType.DateTime),
                    new SqlParameter("@out_man",SqlDbType.VarChar,10),
                    new SqlParameter("@other1",SqlDbType.VarChar,250),
                    new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2),
                    new SqlParameter("@card_no",SqlDbType.VarChar,30),                    
                    new SqlParameter("@sale_man",SqlDbType.VarChar,4)                    
                    };
                parameters[0].Value = p.master.flow_no;
                parameters[1].Value = p.master.branch_no;
                parameters[2].Value = p.master.jh;
                parameters[3].Value = p.master.work_group;
                parameters[4].Value = p.master.cust_name;
                parameters[5].Value = p.master.coin_no;
                parameters[6].Value = p.master.coin_rate;
                parameters[7].Value = p.master.order_amount;
                parameters[8].Value = p.master.cust_addr;
                parameters[9].Value = p.master.cust_tel;
                parameters[10].Value = p.master.order_total;
                parameters[11].Value = p.master.oper_id;
                parameters[12].Value = p.master.oper_date;
                parameters[13].Value = p.master.ydsh_date;
                parameters[14].Value = p.master.ydsh_branch;
                parameters[15].Value = p.master.out_date;
                parameters[16].Value = p.master.out_man;
                parameters[17].Value = p.master.other1;
                parameters[18].Value = p.master.cm_branch;
                // The client's payment way is passed through `GetPayWay` on `BizQianTaiShangChuan`
                // before it is stored. `update_time` in the statement above is always the server's
                // `getdate()`.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(p.master.pay_way);
                parameters[20].Value = p.master.card_no;
                parameters[21].Value = p.master.sale_man;
                
                // The master insert is queued ahead of its detail inserts, so the transaction
                // writes the master first.
                lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                //小票
                bi_t_item_infoResult goodsInfo=null;
                // Each detail line needs a known item. The line's own `item_no` and `item_subno`
                // are stored, and the lookup is used only for existence and cost.
                foreach (pos_t_sale_dj item in p.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(item.item_no);
                    if (goodsInfo == null || goodsInfo.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + p.master.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return result;
                    }
                    // A missing or non-positive cost price is replaced by the goods record's
                    // `price` before it is written.
                    if (item.cost_price == null || item.cost_price <= 0)
                        item.cost_price = goodsInfo.price;
                    // For example, lines of 10.00 and 5.50 sum to 15.50, which equals an
                    // `order_total` of 15.5 because decimal equality ignores trailing zeros.
                    total_amt += UtilityHandler.ToDecimalEx(item.sale_money);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[]{
                    new SqlParameter("@flow_id",SqlDbType.Decimal,5),
                    new SqlParameter("@flow_no",SqlDbType.VarChar,16),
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
                    parameters[0].Value = item.flow_id;
                    parameters[1].Value = item.flow_no;
                    parameters[2].Value = item.branch_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = item.source_price;
                    parameters[5].Value = item.sale_price;
                    parameters[6].Value = item.sale_qnty;
                    parameters[7].Value = item.sale_money;
                    parameters[8].Value = item.sell_way;
                    parameters[9].Value = item.oper_id;
                    parameters[10].Value = item.sale_man;
                    parameters[11].Value = item.counter_no;
                    parameters[12].Value = item.oper_date;
                    parameters[13].Value = item.other1;
                    parameters[14].Value = item.item_subno;
                    parameters[15].Value = item.special_type;
                    parameters[16].Value = item.jh;
                    parameters[17].Value = item.work_group;
                    parameters[18].Value = item.cost_price;

                    lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                }

                // The comparison is exact. A mismatch of even 0.01 returns an error, and none of
                // the statements queued so far, including those for earlier tickets, are executed.
                if (total_amt != p.master.order_total)
                {
                    result.errmessage = "上传单号[" + p.master.flow_no + "] 金额不相等 " + total_amt + "," + p.master.order_total;
                    result.boolReturn = false;
                    return result;
                }
            }

            // The queued statements run through `ExecuteSqlTranByUp`, and any positive count is
            // treated as success.
            int resultConut = DbHelperSQL.ExecuteSqlTranByUp(lsOtr);
            if (UtilityHandler.ToIntEx(resultConut) > 0)
            {
                result.errmessage = "上传成功！";
                result.boolReturn = true;
            }
            else
            {
                result.errmessage = "上传失败！"; ;
            }
            return result;
        }
        /// <summary>
        /// 上传盘点信息
        /// </summary>
        /// <param name="models">盘点信息</param>
        /// <returns>返回json格式字符串</returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lsOtr = new List<CommandInfo>();

            //盘点单号
            string pdSheetNumPre = DateTime.Now.ToString("yyyyMMddHHmmss");

            // Every line uploaded in one call shares `pdSheetNumPre`, the server's current time to
            // the second, as its `enter_batch`. Two calls within the same second therefore get the
            // same batch value.
            foreach (pdUpdata p in models)
            {
                if (p.master == null || p.master.softid != -32)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #region 盘点数据
                bi_t_item_infoResult goodsInfo=null;
                foreach (pd_detail item in p.detail)
                {
                    // Items are looked up by `item_id`, and the item is rejected when no goods
                    // record exists or its `item_subno` is null.
                    goodsInfo = new BizGoods().GetInfo(item.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + p.master.sheet_no + "] 与其关联的商品ID:" + item.item_id + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date])");
                    strSql.Append(" values (");
                    // Each row gets a new GUID from `newid()`, the fixed system version `zy` and a
                    // NULL `item_batch`.
                    strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date)");
                    
                    parameters = new SqlParameter[]{
                        new SqlParameter("@item_id",SqlDbType.VarChar,30),
                        new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                        new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_date",SqlDbType.DateTime)          
                    };
                    // The stored item number is the looked-up `item_subno`, not the client's
                    // `item_id`.
                    parameters[0].Value = goodsInfo.item_subno;
                    // The counted quantity comes from `real_qty`, and the time comes from the
                    // master's `oper_date`.
                    parameters[1].Value = pdSheetNumPre;
                    parameters[2].Value = item.real_qty;
                    parameters[3].Value = p.master.oper_date;
                    lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }

            // With no lines at all, the method reports success without touching the database.
            if (lsOtr != null && lsOtr.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lsOtr)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！"; ;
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
        /// 单据审核
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <returns>返回json格式字符串</returns>
        public SaveReturnResult ApprovePD(string branchNo,string sheetNo)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Three checks run in order before approval: the sheet exists, it is not yet
                // approved, and it has at least one detail row with `in_qty` above 0.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // `IsNull(approve_flag,'') != '1'` counts a NULL flag as unapproved.
                int ret = DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo)));
                if (ret <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder strSql = new StringBuilder();
                // Rewrites a detail line's `sub_amount` only when it is more than 0.05 away from
                // `valid_price * in_qty`. With price 2.50 and quantity 4, a stored 9.90 (off by
                // 0.10) becomes 10.00, while 9.97 (off by 0.03) is kept.
                strSql.AppendFormat("update b SET b.sub_amount=b.valid_price *b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string countStr1 = strSql.ToString();

                StringBuilder strSql234 = new StringBuilder();
                // Sets both `inout_amount` and `total_amount` on the master to the sum of the
                // detail `sub_amount` values, which at this point have already been corrected by
                // the first statement.
                strSql234.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string countStr2 = strSql234.ToString();

                // Marks the sheet approved, stamps the server time and records the approving
                // branch.
                string countStr3 = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no= '{1}' and IsNull(approve_flag,'') != '1'", SqlText(branchNo), SqlText(sheetNo));

                // The order matters: the first two statements only touch sheets whose flag is not
                // yet `1`, so approving first would make them do nothing.
                List<string> sqlList = new List<string>()
                {
                    countStr1,
                    countStr2,
                    countStr3
                };
                // The three statements run in one transaction, and any positive result is treated
                // as success.
                bool boolResult = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;
                if (boolResult)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message is returned as the error text instead of
                // being rethrown.
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 查询前台销售最大单号
        /// </summary>
        /// <param name="param">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // A null parameter or a `softid` other than -32 returns a failure before any query.
            if (param == null || param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sheet_no = string.Empty;

            StringBuilder stb = new StringBuilder();
            // Returns the `flow_no` of the most recent sale by `oper_date` for the given till and
            // branch prefix, not the numerically largest flow number.
            stb.Append(" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
            // The branch is matched as a prefix, so branch `01` also matches `0101`. An empty
            // branch matches every branch.
            stb.Append(" WHERE  branch_no like @branch_no + '%'");
            stb.Append(" and jh=@jh");
            stb.Append(" order by oper_date desc");
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@branch_no", SqlDbType.VarChar),
                new SqlParameter("@jh", SqlDbType.VarChar)
            };
            // Null branch or till values are bound as empty strings rather than NULL.
            parameters[0].Value = (object)param.branch_no ?? string.Empty;
            parameters[1].Value = (object)param.jh ?? string.Empty;

            Log.WriteDebug(typeof(BizAndroidShouYing), "前台销售最大单号 参数sql： " + stb.ToString());

            // The raw scalar from the query is returned as `oResult`, and `bResult` is set to true
            // regardless of what the query found.
            result.oResult = DbHelperSQL.GetSingle(stb.ToString(), parameters);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 上传操作日志
        /// </summary>
        /// <param name="param">操作日志</param>
        /// <returns>返回json格式字符串</returns>
        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            StringBuilder strSql = null;
            Result resultResult = new Result();
            resultResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lsOtr = new List<CommandInfo>();
            // Each log entry becomes one parameterized insert into `pos_t_operator_log`, and any
            // invalid entry rejects the whole list.
            foreach (pos_t_operator_logParam model in param)
            {
                if (model == null || model.softid != -32)
                {
                    resultResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultResult;
                }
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
                        new SqlParameter("@other3",SqlDbType.VarChar,250)

                    };
                parameters[0].Value = model.casher_no;
                parameters[1].Value = model.oper_date;
                parameters[2].Value = model.power_man;
                parameters[3].Value = model.oper_type;
                parameters[4].Value = model.dj_no;
                parameters[5].Value = model.jh;
                parameters[6].Value = model.oper_text;
                parameters[7].Value = model.other1;
                parameters[8].Value = model.other2;
                parameters[9].Value = model.other3;
                lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // An empty list is reported as a missing upload with `ErrorCode.LogLost`.
            if (!(lsOtr.Count > 0))
            {
                resultResult.errMsg = "操作日志未上传";
                errorEr = ErrorCode.LogLost;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return resultResult;
            }
            // All log rows are written in one transaction. A non-positive result reports
            // `ErrorCode.LogUploadFail`.
            var rs = DbHelperSQL.ExecuteSqlTran(lsOtr);
            if (rs > 0)
            {
                resultResult.bResult = true;
                resultResult.errMsg = "成功";
            }
            else
            {
                resultResult.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.LogUploadFail;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return resultResult;
        }

        /// <summary>
        /// 上传操作日志
        /// </summary>
        /// <param name="param">操作日志</param>
        /// <returns>返回json格式字符串</returns>
        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            StringBuilder strSql = null;
            Result resultResult = new Result();
            resultResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lsOtr = new List<CommandInfo>();
            // Works like `AddOperatorLog`, but writes to `sys_t_operator_log` with its own
            // columns. `description` is bound as `Text`, so its length is not capped by the
            // parameter.
            foreach (sys_t_operator_logParam model in param)
            {
                if (model == null || model.softid != -32)
                {
                    resultResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return resultResult;
                }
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
                        new SqlParameter("@module_name",SqlDbType.VarChar,20)
                    };
                parameters[0].Value = model.oper_id;
                parameters[1].Value = model.computer_name;
                parameters[2].Value = model.description;
                parameters[3].Value = model.memo;
                parameters[4].Value = model.branch_no;
                parameters[5].Value = model.oper_date;
                parameters[6].Value = model.module_name;
                lsOtr.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // As in `AddOperatorLog`, an empty list returns `LogLost` and a failed transaction
            // returns `LogUploadFail`.
            if (!(lsOtr.Count > 0))
            {
                resultResult.errMsg = "操作日志未上传";
                errorEr = ErrorCode.LogLost;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return resultResult;
            }
            var rs = DbHelperSQL.ExecuteSqlTran(lsOtr);
            if (rs > 0)
            {
                resultResult.bResult = true;
                resultResult.errMsg = "成功";
            }
            else
            {
                resultResult.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.LogUploadFail;
                resultResult.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return resultResult;
        }
        /// <summary>
        /// 挂单提交订单
        /// </summary>
        /// <param name="models">订单信息</param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam models)
        {
            // Every call throws `NotImplementedException`, so callers that route held-order
            // submission here receive an exception instead of a `Result`.
            throw new NotImplementedException("此版本不支持该接口");
        }
        /// <summary>
        /// 挂单结算订单
        /// </summary>
        /// <param name="up">订单信息</param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Every call throws `NotImplementedException`, in the same way as held-order
            // submission.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 前台销售上传
        /// </summary>
        /// <param name="models">参数字符</param>
        /// <returns>返回json格式字符串</returns>
        public override Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key)
        {
            throw new NotImplementedException();
        }
    }
}
