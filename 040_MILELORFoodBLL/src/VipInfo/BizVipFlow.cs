/*
 * Records changes to a member's stored value and points, and notifies the member by SMS and
 * WeChat. Insert stores one prepared flow record through the DAL and then sends notices according
 * to oper_type. Comand routes three other operations by bizType to private handlers that do the
 * bookkeeping themselves. Those handlers follow one path: load the member through
 * BizVipInfo.GetVipInfo using the first four characters of branch_no, check the card, compute the
 * new balance from spare_amt plus totalgive_amt, queue a vip_flow insert and a vip_info update as
 * CommandInfo objects, and run them in one DbHelper.ExecuteSqlTran call. Apart from VipPayAmt,
 * each path sends messages after its write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.BLL.QianTai;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Static;
using MILELOR.Food.BLL.Command;

namespace MILELOR.Food.BLL.VipInfo
{
    /// <summary>
    /// Implements the IBase pattern with vip_flowParam as input: Insert handles plain flow records
    /// and Comand handles the other operations by bizType. Each method creates its own helpers and
    /// result object, so an instance holds no state between calls.
    /// </summary>
    public class BizVipFlow : IBase<vip_flowParam, BizResult>
    {
        /// <summary>
        /// Builds a fresh DalVipFlow on every read while StaticModel.ISaliSrv is true, and returns
        /// null otherwise. Callers use it without a null check, so with the flag off their DAL
        /// calls throw and end up in their catch blocks.
        /// </summary>
        protected IDalVipFlow VipFlow
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new DAL.VipInfo.DalVipFlow();
                }
                return null;
            }
        }

        /// <summary>
        /// Writes one flow record through the DAL, then tries to notify the member. The result
        /// reflects only the write: once Add succeeds, bResult is true, and any error while loading
        /// the member or sending messages is only logged.
        /// </summary>
        public override BizResult Insert(vip_flowParam condition)
        {
            QianTai.SmsBLL objSmsBLL = new QianTai.SmsBLL();
            BizVipInfo objVipBLL = new BizVipInfo();
            BizResult result = new BizResult();

            List<SendMsg> lstMsg = new List<SendMsg>();
            List<SendWXMsg> lstWXMsg = new List<SendWXMsg>();

            #region 操作会员充值
            // A failed write returns at once with the exception message, so no notice is sent for
            // a record that was not stored.
            try
            {
                VipFlow.Add(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
                return result;
            }



            // Everything in this block is best effort. A branch_no shorter than four characters
            // (Substring throws), a null spare_cash, give_cash or vip_integral (.Value throws), or
            // a send failure is caught below without changing result.
            try
            {
                //发送通知短信
                vip_infoParam payVipInfo = objVipBLL.GetVipInfo(Utils.ToIntEx(condition.softid), condition.branch_no.Substring(0, 4), condition.vip_no);

                // The member is looked up by softid, the first four characters of branch_no and
                // vip_no. A missing member silently skips all notices.
                if (payVipInfo != null)
                {
                    Log.WriteDebug("oper_type:" + condition.oper_type);
                    // oper_type "0" or "1" produces an SMS and, when the member has a WeChat
                    // openid, a wxCZRZ WeChat message. "10" or "20" produces only a wxJFRZ WeChat
                    // message. Any other value sends nothing.
                    if (condition.oper_type == "0" || condition.oper_type == "1")
                    {
                        #region

                        // The list was created empty at the top of the method, so this check
                        // always passes and exactly one SMS record is built here.
                        if (lstMsg != null && !lstMsg.Exists((p) => { return p.vip_no == payVipInfo.vip_no; }))
                        {
                            // The balance shown is spare_amt plus totalgive_amt, for example 80
                            // and 20 give 100. The spare_cash field carries the member's current
                            // points, as the existing comments note, not cash.
                            lstMsg.Add(new SendMsg()
                            {
                                vip_no = payVipInfo.vip_no,
                                vip_name = payVipInfo.vip_name,
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                add_cash = condition.spare_cash.Value,
                                give_amt = Convert.ToDecimal(condition.give_cash.Value),
                                vip_integral = Decimal.Zero,//变化积分
                                spare_cash = Utils.ToDecimal(payVipInfo.vip_integral),//变化后积分
                                spare_amt = Convert.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt),//变化后金额
                                vip_mobile = payVipInfo.vip_mobile,
                                vip_tel = payVipInfo.vip_tel
                            });
                        }
                        Log.WriteDebug(typeof(BizVipFlow), " 会员储值加减发送短信:" + JsonHelp.ToString<List<SendMsg>>(lstMsg));
                        // Only the first four characters of branch_no are passed on, the same
                        // prefix used for the member lookup.
                        objSmsBLL.SendSmsCZ(condition.softid, lstMsg, condition.branch_no.Substring(0, 4), condition.oper_id);

                        // The openid must be non-empty after trimming, so a value made only of
                        // spaces skips the WeChat message.
                        if (!string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                        {
                            lstWXMsg.Add(new SendWXMsg()
                            {
                                msg_type = WXMsgType.wxCZRZ,
                                wx_openid = payVipInfo.wx_openid,
                                oper_money = condition.spare_cash.Value.ToString("0.00"),
                                vip_tel = payVipInfo.vip_tel,
                                vip_integral = Decimal.Zero,//变化积分
                                spare_cash = Utils.ToDecimal(payVipInfo.vip_integral),//变化后积分
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                vip_name = payVipInfo.vip_name,
                                vip_no = payVipInfo.vip_no,
                                vip_mobile = payVipInfo.vip_mobile,
                                remark = payVipInfo.vip_memo,
                                spare_amt = Convert.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt)
                            });
                            Log.WriteDebug(typeof(QianTaiXiaoShouBLL), "微信发送会员储值加减:" + JsonHelp.ToString<List<SendWXMsg>>(lstWXMsg));
                            objSmsBLL.SendWXSms(condition.softid, lstWXMsg, condition.branch_no.Substring(0, 4),
                                condition.oper_id);
                        }
                        #endregion
                    }
                    else if (condition.oper_type == "10" || condition.oper_type == "20")
                    {
                        if (!string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                        {
                            // Here oper_money and vip_integral both come from
                            // condition.vip_integral, so the message reports the points change.
                            // For example, 12 becomes "12.00" for oper_money and 12 for
                            // vip_integral.
                            lstWXMsg.Add(new SendWXMsg()
                            {
                                msg_type = WXMsgType.wxJFRZ,
                                wx_openid = payVipInfo.wx_openid,
                                oper_money = Utils.ToDecimal(condition.vip_integral.Value).ToString("0.00"),
                                vip_tel = payVipInfo.vip_tel,
                                vip_integral = Utils.ToDecimal(condition.vip_integral.Value),//变化积分
                                spare_cash = Utils.ToDecimal(payVipInfo.vip_integral),//变化后积分
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                vip_name = payVipInfo.vip_name,
                                vip_no = payVipInfo.vip_no,
                                vip_mobile = payVipInfo.vip_mobile,
                                remark = payVipInfo.vip_memo,
                                spare_amt = Convert.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt)
                            });
                            Log.WriteDebug(typeof(QianTaiXiaoShouBLL), "微信发送会员储值加减:" + JsonHelp.ToString<List<SendWXMsg>>(lstWXMsg));
                            objSmsBLL.SendWXSms(condition.softid, lstWXMsg, condition.branch_no.Substring(0, 4),
                                condition.oper_id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Notice errors are only logged, so result keeps the true value set after the
                // write.
                Log.WriteLog(typeof(BizBranch), ex);
            }

            #endregion

            // Reached after a successful write whether or not any notice went out.
            return result;
        }

     
        /// <summary>
        /// Deducts stored value (sheet_type "11") or adds it back, with no password check and no
        /// duplicate-payment check. The new balance is written to spare_amt and totalgive_amt is
        /// cleared, so the gift amount is folded into spare_amt.
        /// </summary>
        private BizResult VipPayAmt(vip_flowParam vipFlow)
        {
            BizVipInfo objVipBLL = new BizVipInfo();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            BizResult result = new BizResult();

            List<CommandInfo> lstCmdInfo = new List<CommandInfo>();
            try
            {
                // The lookup runs before the card checks. An unknown member returns an error
                // result, and a card whose is_spare is not "1" is refused.
                vip_infoParam payVipInfo = objVipBLL.GetVipInfo(Utils.ToIntEx(vipFlow.softid), vipFlow.branch_no.Substring(0, 4), vipFlow.vip_no);

                decimal pay_amt = default(Decimal);
                decimal yun_amt = default(Decimal);

                // The amount is taken as an absolute value, so a vip_amt of -30 or 30 both give a
                // pay_amt of 30. The direction comes only from sheet_type.
                pay_amt = Math.Abs(Utils.ToDecimal(vipFlow.vip_amt));

                if (payVipInfo == null)
                {
                    return new BizResult() { bResult = false, errMsg = "会员号码错误，无法获取会员信息！" };
                }
                string vip_no = payVipInfo.vip_no;
                if (payVipInfo.is_spare != "1")
                {
                    return new BizResult() { bResult = false, errMsg = string.Format("非储值卡，不允许使用付款！") };
                }
                //储值付款
                if (pay_amt > Decimal.Zero)
                {
                    // For sheet_type "11" the balance must stay at or above least_amt. With
                    // spare_amt 100, totalgive_amt 20 and least_amt 10, a payment of 105 gives
                    // 100+20-105-10 = 5 and passes, while 115 gives -5 and is refused.
                    if (vipFlow.sheet_type == "11")
                    {
                        //消费情况
                        if (Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) - pay_amt - Utils.ToDecimal(payVipInfo.least_amt) < 0)
                        {
                            return new BizResult() { bResult = false, errMsg = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} ,保底金额为{2}付款金额为{3}", payVipInfo.vip_no, payVipInfo.spare_amt + Utils.ToDecimal(payVipInfo.totalgive_amt), payVipInfo.least_amt, pay_amt) };

                        }
                        // The new balance after a sale, for example 100+20-105 = 15. This second
                        // test matters only when least_amt is negative: with least_amt -10, a
                        // payment of 125 passes the first test (120-125+10 = 5) but gives -5 here
                        // and is refused.
                        yun_amt = Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) - pay_amt;
                        if (yun_amt < 0)
                        {
                            return new BizResult() { bResult = false, errMsg = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} 付款金额为{2}", payVipInfo.vip_no, payVipInfo.spare_amt + Utils.ToDecimal(payVipInfo.totalgive_amt), pay_amt) };
                        }
                    }
                    else
                    {
                        // For any sheet_type other than "11", the amount is added back with no
                        // balance check, for example 100+20+30 = 150.
                        yun_amt = Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) + pay_amt;//退货情况
                    }

                    //消费（退货）增加储值表
                    strSql = new StringBuilder();
                    // The flow record keeps the signed vip_amt as passed in and stores the
                    // absolute pay_amt in spare_cash. oper_date comes from the request, not the
                    // clock.
                    strSql.Append("insert into vip_flow(");
                    strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@softid", SqlDbType.Int),
					    new SqlParameter("@flow_id", SqlDbType.Int),
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					    new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
					    new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
					    new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                    parameters[0].Value = vipFlow.softid;
                    // The flow_id is taken from SrvCommand.GetAutoKey before the transaction runs.
                    parameters[1].Value = SrvCommand.GetAutoKey(vipFlow.softid, "vip_flow");
                    parameters[2].Value = vip_no;
                    parameters[3].Value = vipFlow.branch_no.Substring(0, 4);
                    parameters[4].Value = vipFlow.jh_no;
                    parameters[5].Value = vipFlow.oper_date;
                    parameters[6].Value = vipFlow.oper_id;
                    // sheet_type "11" is stored as oper_type "40" and every other sheet type as
                    // "50". BackVipPayAmt later searches for "40" records by sheet number.
                    parameters[7].Value = vipFlow.sheet_type == "11" ? "40" : "50";
                    parameters[8].Value = 0;
                    parameters[9].Value = vipFlow.vip_amt.Value;
                    parameters[10].Value = pay_amt;
                    parameters[11].Value = vipFlow.sheet_no;
                    parameters[12].Value = vipFlow.sheet_type == "11" ? "购买商品减少储值" : "退货商品增加储值,销售单号为:" + vipFlow.sheet_no;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));


                    //更改积分客户表
                    strSql = new StringBuilder();
                    // The update overwrites spare_amt with the value computed from the earlier
                    // read and sets totalgive_amt to 0. In the example above, the row ends at 15
                    // and 0.
                    strSql.Append("update vip_info set  spare_amt=@spare_amt,totalgive_amt = 0  where vip_no=@vip_no and softid=@softid");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@spare_amt", SqlDbType.Decimal,24), 
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),                     
                        new SqlParameter("@softid", SqlDbType.Int,4)};
                    parameters[0].Value = yun_amt;
                    parameters[1].Value = vip_no;
                    parameters[2].Value = vipFlow.softid;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                }
                // Both commands run in one ExecuteSqlTran call, so the flow record and the balance
                // update are applied together, and success means the call returned a positive
                // count. When pay_amt is zero nothing is queued, and the result is whatever that
                // call returns for an empty list.
                result.bResult = new DbHelper(vipFlow.softid).ExecuteSqlTran(lstCmdInfo) > 0;

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipFlow), ex);
            }
            return result;
        }



        /// <summary>
        /// 储值付款
        /// </summary>
        private PageQueryResult<vip_infoParam> VipPay(vip_flowParam vipFlow)
        {
            // Pays with stored value after checking the card password, and returns the member
            // record in result.Result. Unlike VipPayAmt, it checks isPay so the same sheet is not
            // charged twice, stamps the flow with the current time, queues
            // SrvCommand.UpdateFlowId, and sends a WeChat notice.
            BizVipInfo objVipBLL = new BizVipInfo();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            PageQueryResult<vip_infoParam> result = new PageQueryResult<vip_infoParam>();

            List<CommandInfo> lstCmdInfo = new List<CommandInfo>();
            try
            {
                vip_infoParam payVipInfo = objVipBLL.GetVipInfo(Utils.ToIntEx(vipFlow.softid), vipFlow.branch_no.Substring(0, 4), vipFlow.vip_no);

                if (payVipInfo == null)
                {
                    return new PageQueryResult<vip_infoParam>() { bResult = false, errMsg = "会员号码错误，无法获取会员信息！" };
                }

                string vip_no = payVipInfo.vip_no;
                decimal pay_amt = default(Decimal);
                decimal yun_amt = default(Decimal);

                pay_amt = Math.Abs(Utils.ToDecimal(vipFlow.vip_amt));
                // vip_pass is compared with HashEncode.DePwd applied to the supplied password. Any
                // mismatch returns an error before the card type or balance is examined.
                if (payVipInfo.vip_pass != HashEncode.DePwd(vipFlow.password))
                {
                    return new PageQueryResult<vip_infoParam>() { bResult = false, errMsg = string.Format("会员卡密码错误，请重新输入密码！") };
                }
                if (payVipInfo.is_spare != "1")
                {
                    return new PageQueryResult<vip_infoParam>() { bResult = false, errMsg = string.Format("非储值卡，不允许使用付款！") };
                }
                //储值付款
                if (pay_amt > Decimal.Zero)
                {
                    //如果没有付款再付款计算付款
                    if (!VipFlow.isPay(vipFlow.softid, vip_no, vipFlow.sheet_no, vipFlow.sheet_type == "11" ? "40" : "50", vipFlow.jh_no, pay_amt))
                    {
                        // Reached only when isPay finds no matching flow for this member, sheet,
                        // oper_type ("40" for sheet_type "11", else "50"), jh_no and amount. A
                        // repeated request queues no commands but still returns the member record
                        // and may send the WeChat notice.
                        if (vipFlow.sheet_type == "11")
                        {
                            //消费情况
                            if (Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) - pay_amt - Utils.ToDecimal(payVipInfo.least_amt) < 0)
                            {
                                return new PageQueryResult<vip_infoParam>() { bResult = false, errMsg = string.Format("【{0}】会员卡余额不足本次付款，余额为{1} \r\n保底金额为{2},付款金额为{3}", payVipInfo.vip_no, (Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt)).ToString("0.00"), (Utils.ToDecimal(payVipInfo.least_amt)).ToString("0.00"), (Utils.ToDecimal(pay_amt)).ToString("0.00")) };
                            }
                            // The same rule as in VipPayAmt, for example 100+20-105 = 15. This
                            // negative test only refuses cases that a negative least_amt let
                            // through the first test.
                            yun_amt = Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) - pay_amt;
                            if (yun_amt < 0)
                            {
                                return new PageQueryResult<vip_infoParam>() { bResult = false, errMsg = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} 付款金额为{2}", payVipInfo.vip_no, payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt), pay_amt) };
                            }
                        }
                        else
                        {
                            // The return path reads spare_amt.Value, which throws
                            // InvalidOperationException when spare_amt is null. The catch turns
                            // that into a failed result.
                            yun_amt = payVipInfo.spare_amt.Value + Convert.ToDecimal(payVipInfo.totalgive_amt) + pay_amt;//退货情况
                        }


                        //消费(退货）增加储值表
                        strSql = new StringBuilder();
                        strSql.Append("insert into vip_flow(");
                        strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@softid", SqlDbType.Int),
					    new SqlParameter("@flow_id", SqlDbType.Int),
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					    new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
					    new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
					    new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                        parameters[0].Value = vipFlow.softid;
                        // The flow_id comes from GetAutoKey before the transaction. The
                        // UpdateFlowId command queued after this insert runs inside the same
                        // transaction.
                        parameters[1].Value = SrvCommand.GetAutoKey(vipFlow.softid, "vip_flow");
                        parameters[2].Value = vip_no;
                        parameters[3].Value = vipFlow.branch_no.Substring(0, 4);
                        parameters[4].Value = vipFlow.jh_no;
                        // The flow is stamped with DateTime.Now, and the request's oper_date is
                        // not used here.
                        parameters[5].Value = DateTime.Now;
                        parameters[6].Value = vipFlow.oper_id;
                        parameters[7].Value = vipFlow.sheet_type == "11" ? "40" : "50";
                        parameters[8].Value = 0;
                        parameters[9].Value = vipFlow.vip_amt.Value;
                        parameters[10].Value = pay_amt;
                        parameters[11].Value = vipFlow.sheet_no;
                        parameters[12].Value = vipFlow.sheet_type == "11" ? "购买商品减少储值" : "退货商品增加储值,销售单号为:" + vipFlow.sheet_no;
                        lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                        //获取最大记录数修改
                        lstCmdInfo.Add(SrvCommand.UpdateFlowId(vipFlow.softid, "vip_flow"));

                        //更改积分客户表
                        strSql = new StringBuilder();
                        // The same overwrite as in VipPayAmt: spare_amt gets yun_amt and
                        // totalgive_amt is cleared.
                        strSql.Append("update vip_info set  spare_amt=@spare_amt,totalgive_amt = 0  where vip_no=@vip_no and softid=@softid");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@spare_amt", SqlDbType.Decimal,24), 
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),                     
                        new SqlParameter("@softid", SqlDbType.Int,4)};
                        parameters[0].Value = yun_amt;
                        parameters[1].Value = vip_no;
                        parameters[2].Value = vipFlow.softid;
                        lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));


                    }
                }
                // The transaction outcome sets bResult, but result.Result holds the record loaded
                // before the update, so its balances are the values before this payment.
                result.bResult = new DbHelper(vipFlow.softid).ExecuteSqlTran(lstCmdInfo) > 0;
                //消费取明细信息
                result.Result = payVipInfo;

                //微信端消费发送
                if (pay_amt > Decimal.Zero && !string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                {
                    // The notice is sent when pay_amt is positive and an openid exists, whatever
                    // the transaction outcome or the isPay answer. oper_money is the raw vip_amt.
                    // Any exception while building or sending is swallowed by the empty catch, so
                    // it never changes result.
                    List<SendWXMsg> lstWXMsg = new List<SendWXMsg>();
                    try
                    {
                        lstWXMsg.Add(new SendWXMsg()
                        {
                            msg_type = WXMsgType.wxCZRZ,
                            wx_openid = payVipInfo.wx_openid,
                            oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            vip_name = payVipInfo.vip_name,
                            vip_no = payVipInfo.vip_no,
                            vip_mobile = payVipInfo.vip_mobile,
                            vip_tel = payVipInfo.vip_tel,
                            oper_money = Utils.ToStringEx(vipFlow.vip_amt.Value)
                        });
                        Log.WriteDebug(typeof(BizVipFlow), "微信发送充值通知:" + JsonHelp.ToString<List<SendWXMsg>>(lstWXMsg));
                        SmsBLL objSmsBLL = new SmsBLL();
                        objSmsBLL.SendWXSms(vipFlow.softid, lstWXMsg, vipFlow.branch_no.Substring(0, 4),
                            vipFlow.oper_id);
                    }
                    catch
                    { }

                }

            }
            catch (Exception ex)
            {
                // Errors from the lookup, the DAL calls or the transaction end here, with bResult
                // false and the exception message.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipFlow), ex);
            }
            return result;
        }        

        /// <summary>
        /// 退货取会员付款退款
        /// </summary>
        private BizResult BackVipPayAmt(vip_flowParam vipFlow)
        {
            // Handles points and stored-value refunds for a sheet. It finds the gift amount
            // recorded earlier against the sheet and changes points by the amount GetVipIntegral
            // reports. When pay_way is "103" it also writes a stored-value flow and the new
            // balance. All commands run in one transaction, and SMS and WeChat messages are sent
            // only after it succeeds.
            BizVipInfo objVipBLL = new BizVipInfo();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            BizResult result = new BizResult();
            //发送消息
            SmsBLL objSmsBLL = new SmsBLL();
            // Messages are collected while commands are queued and sent only after the
            // transaction, so a refused or failed transaction sends nothing.
            List<SendMsg> lstMsg = new List<SendMsg>();
            List<SendWXMsg> lstWXMsg = new List<SendWXMsg>();
            List<CommandInfo> lstCmdInfo = new List<CommandInfo>();
            try
            {
                vip_infoParam payVipInfo = objVipBLL.GetVipInfo(Utils.ToIntEx(vipFlow.softid), vipFlow.branch_no.Substring(0, 4), vipFlow.vip_no);

                if (payVipInfo == null)
                {
                    return new BizResult() { bResult = false, errMsg = "会员号码错误，无法获取会员信息！" };
                }
                //检测时候付过款
                PageQueryResult<vip_flowParam> resBack = VipFlow.GetVipFlowInfo(vipFlow.softid, vipFlow.sheet_no, "40");
                // Only flows with oper_type "40" for this sheet_no are searched, and the member's
                // own record is picked by softid and vip_no.
                if (resBack.bResult && resBack.LstResult != null && resBack.LstResult.Count > 0)
                {
                    //按会员号码取值退款
                    var obj = resBack.LstResult.Find((x) =>
                        { return x.softid == Utils.ToIntEx(vipFlow.softid) && x.vip_no == vipFlow.vip_no; });
                    if (obj != null)
                    {
                        // Overwrites give_cash on the caller's vipFlow object, so the caller sees
                        // the value from the earlier flow, or zero when none matches.
                        vipFlow.give_cash = obj.give_cash;
                    }
                    else
                    {
                        vipFlow.give_cash = default(Decimal);
                    }
                }
                else
                {
                    vipFlow.give_cash = default(Decimal);
                }

                string vip_no = payVipInfo.vip_no;
                decimal pay_amt = default(Decimal);
                decimal yun_amt = default(Decimal);

                // This is an absolute amount, as in the other methods. These balance checks run
                // before the pay_way test below, so a shortfall on sheet_type "11" refuses the
                // call even when no stored-value change would be queued.
                pay_amt = Math.Abs(Utils.ToDecimal(vipFlow.vip_amt));

                if (vipFlow.sheet_type == "11")
                {
                    //消费情况
                    if (Utils.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt) - pay_amt - Utils.ToDecimal(payVipInfo.least_amt) < 0)
                    {
                        return new BizResult() { bResult = false, errMsg = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} ,保底金额为{2}付款金额为{3}", payVipInfo.vip_no, payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt), payVipInfo.least_amt, pay_amt) };
                    }
                    yun_amt = Utils.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt) - pay_amt;
                    if (yun_amt < 0)
                    {
                        return new BizResult() { bResult = false, errMsg = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} 付款金额为{2}", payVipInfo.vip_no, payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt), pay_amt) };
                    }
                }
                else
                {
                    // Return path, for example spare_amt 100, totalgive_amt 0 and a payment of 30
                    // give 130. Both .Value reads throw on null and end in the catch.
                    yun_amt = payVipInfo.spare_amt.Value + Convert.ToDecimal(payVipInfo.totalgive_amt.Value) + pay_amt;//退货情况
                }
                //取积分
                decimal vip_integral = VipFlow.GetVipIntegral(vipFlow.softid, vip_no, vipFlow.sheet_no, vipFlow.jh_no);
                // spare_cash holds the member's new points total, not cash. It is the current
                // points plus the sheet's points for "11", and the current points minus them
                // otherwise.
                decimal spare_cash = default(Decimal);
                if (vipFlow.sheet_type == "11")//如果是消费
                {
                    spare_cash = payVipInfo.vip_integral.Value + vip_integral;
                }
                else//如果是退货
                {
                    spare_cash = payVipInfo.vip_integral.Value - vip_integral;
                    // Points never go below zero: 50 current points with 80 to remove gives -30,
                    // which is stored as 0.
                    spare_cash = spare_cash < 0 ? 0 : spare_cash;
                }

                //添加退
                if (vip_integral > Decimal.Zero)
                {

                    //消费(退货）增加储值表
                    strSql = new StringBuilder();
                    // Nothing about points is written or queued as a message when GetVipIntegral
                    // returns zero or less. The row stores oper_type "10" for "11" and "20"
                    // otherwise, the signed points change, spare_cash 0 and give_cash 0.
                    strSql.Append("insert into vip_flow(");
                    strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,give_cash)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@give_cash)");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@softid", SqlDbType.Int),
					    new SqlParameter("@flow_id", SqlDbType.Int),
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					    new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
					    new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
					    new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
                        new SqlParameter("@give_cash",SqlDbType.Decimal,8)};
                    parameters[0].Value = vipFlow.softid;
                    // flow_id comes from DBCommonBLL.GetFreeNOFromTable and is read before the
                    // transaction runs.
                    parameters[1].Value = MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(vipFlow.softid, "vip_flow", "flow_id"); ;
                    parameters[2].Value = vip_no;
                    parameters[3].Value = vipFlow.branch_no.Substring(0, 4);
                    parameters[4].Value = vipFlow.jh_no;
                    parameters[5].Value = DateTime.Now;
                    parameters[6].Value = vipFlow.oper_id;
                    parameters[7].Value = vipFlow.sheet_type == "11" ? "10" : "20";
                    parameters[8].Value = vipFlow.sheet_type == "11" ? vip_integral : -vip_integral;
                    parameters[9].Value = vipFlow.vip_amt.Value;
                    parameters[10].Value = 0;
                    parameters[11].Value = vipFlow.sheet_no;
                    parameters[12].Value = vipFlow.sheet_type == "11" ? "购买商品增加积分" : "退货商品减少积分,销售单号为:" + vipFlow.sheet_no;
                    parameters[13].Value = 0;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                    //更改积分客户表
                    strSql = new StringBuilder();
                    // vip_integral on the member row is set to the clamped total computed above,
                    // not incremented in SQL.
                    strSql.Append("update vip_info set  vip_integral=@vip_integral where vip_no=@vip_no and softid=@softid");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@vip_integral", SqlDbType.Decimal,24), 
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@softid", SqlDbType.Int,4)};
                    parameters[0].Value = spare_cash;
                    parameters[1].Value = vip_no;
                    parameters[2].Value = vipFlow.softid;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                    // An SMS is queued for every stored-value card (is_spare "1"). For other cards
                    // it is queued only when the system value IsVipInteSendSms for this softid and
                    // branch prefix is "1".
                    if ((payVipInfo.is_spare != "1" && SmsBLL.GetSysValueBySysID(Utils.ToIntEx(vipFlow.softid), vipFlow.branch_no.Substring(0, 4), "IsVipInteSendSms") == "1") || payVipInfo.is_spare == "1")
                    {
                        lstMsg.Add(new SendMsg()
                        {
                            vip_no = payVipInfo.vip_no,
                            vip_name = payVipInfo.vip_name,
                            oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            vip_integral = vipFlow.sheet_type == "11" ? vip_integral : -vip_integral,
                            spare_cash = spare_cash,
                            spare_amt = Convert.ToDecimal(payVipInfo.totalgive_amt) + Convert.ToDecimal(payVipInfo.spare_amt),
                            vip_mobile = payVipInfo.vip_mobile,
                            vip_tel = payVipInfo.vip_tel,
                            vip_amt = Decimal.Zero,
                            pay_amt = pay_amt
                        });
                    }
                    //微信发送积分
                    if (!string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                    {
                        // The WeChat points message is queued whenever a non-blank openid is
                        // present, and it is sent later only if the transaction succeeds.
                        lstWXMsg.Add(new SendWXMsg()
                        {
                            msg_type = WXMsgType.wxJFRZ,
                            vip_no = payVipInfo.vip_no,
                            vip_name = payVipInfo.vip_name,
                            oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            vip_integral = vipFlow.sheet_type == "11" ? vip_integral : -vip_integral,
                            spare_cash = spare_cash,//变化后积分
                            spare_amt = Convert.ToDecimal(payVipInfo.totalgive_amt) + Convert.ToDecimal(payVipInfo.spare_amt),//变化后金额
                            vip_mobile = payVipInfo.vip_mobile,
                            vip_tel = payVipInfo.vip_tel,
                            vip_amt = Decimal.Zero,
                            pay_amt = pay_amt
                        });
                    }
                }



                // The stored-value refund part runs only for pay_way "103". Other pay ways change
                // points only.
                if (vipFlow.pay_way == "103")
                {
                    //消费(退货）添加储值退款记录

                    strSql = new StringBuilder();
                    strSql.Append("insert into vip_flow(");
                    strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,give_cash)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@give_cash)");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@softid", SqlDbType.Int),
					    new SqlParameter("@flow_id", SqlDbType.Int),
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					    new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
					    new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
					    new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
                        new SqlParameter("@give_cash",SqlDbType.Decimal,8)};
                    parameters[0].Value = vipFlow.softid;
                    parameters[1].Value = MILELOR.Food.BLL.Command.DBCommonBLL.GetFreeNOFromTable(vipFlow.softid, "vip_flow", "flow_id");
                    parameters[2].Value = vip_no;
                    parameters[3].Value = vipFlow.branch_no.Substring(0, 4);
                    parameters[4].Value = vipFlow.jh_no;
                    // Falls back to the current time when the request carries no oper_date.
                    parameters[5].Value = vipFlow.oper_date == null ? global::System.DateTime.Now : vipFlow.oper_date;
                    parameters[6].Value = vipFlow.oper_id;
                    parameters[7].Value = vipFlow.sheet_type == "11" ? "40" : "50";
                    parameters[8].Value = 0;
                    // The gift amount found earlier is taken out of the cash amount and recorded
                    // in give_cash. For a return with vip_amt 30 and give_cash 5, vip_amt is
                    // stored as -(30-5) = -25 and give_cash as 5.
                    parameters[9].Value = -(vipFlow.vip_amt.Value - (vipFlow.give_cash == null ? 0 : vipFlow.give_cash));//如果有赠送储值增加金额，直接充值储值
                    parameters[10].Value = pay_amt;
                    parameters[11].Value = vipFlow.sheet_no;
                    parameters[12].Value = vipFlow.sheet_type == "11" ? "购买商品减少储值" : "退货商品增加储值,销售单号为:" + vipFlow.sheet_no;
                    parameters[13].Value = vipFlow.give_cash == null ? 0 : vipFlow.give_cash;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                    //更改积分客户表
                    strSql = new StringBuilder();
                    strSql.Append("update vip_info set spare_amt=@spare_amt,totalgive_amt = @totalgive_amt  where vip_no=@vip_no and softid=@softid");
                    parameters = new SqlParameter[]{
					    new SqlParameter("@spare_amt", SqlDbType.Decimal,24), 
					    new SqlParameter("@totalgive_amt", SqlDbType.Decimal,24),                     
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@softid", SqlDbType.Int,4)};
                    // The balance becomes yun_amt minus the gift, and totalgive_amt is set to 0.
                    // With spare_amt 100, totalgive_amt 0, a payment of 30 and a gift of 5 on a
                    // return, the result is 130-5 = 125.
                    parameters[0].Value = yun_amt - (vipFlow.give_cash == null ? 0 : vipFlow.give_cash);
                    parameters[1].Value = 0;
                    parameters[2].Value = vip_no;
                    parameters[3].Value = vipFlow.softid;
                    lstCmdInfo.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                    //退款发送短信
                    if (payVipInfo != null)
                    {
                        // If the points block already queued an SMS for this member, the refund
                        // amounts are merged into that message. The loop changes only index 0 and
                        // then breaks, and since the list holds at most one message here, that
                        // entry is the member's.
                        if (!lstMsg.Exists((p) => { return p.vip_no == payVipInfo.vip_no; }))
                        {
                            // Amounts are positive for sheet_type "11" and negative otherwise.
                            // spare_amt here is yun_amt, the balance before the gift is
                            // subtracted.
                            lstMsg.Add(new SendMsg() { vip_no = payVipInfo.vip_no, vip_name = payVipInfo.vip_name, oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), vip_integral = Decimal.Zero, spare_cash = Utils.ToDecimal(payVipInfo.vip_integral), vip_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt, spare_amt = yun_amt, vip_mobile = payVipInfo.vip_mobile, vip_tel = payVipInfo.vip_tel, pay_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt });
                        }
                        else
                        {
                            for (int i = 0; i < lstMsg.Count; i++)
                            {
                                lstMsg[i].vip_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt;
                                lstMsg[i].spare_amt = yun_amt;//充值金额
                                lstMsg[i].pay_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt;
                                break;
                            }
                        }
                    }

                    //微信退款发送消息
                    if (payVipInfo != null)
                    {
                        if (!string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                        {
                            // The same merge for WeChat: a points message already queued for the
                            // member gets the refund amounts, otherwise a new wxCZXF message is
                            // added.
                            if (!lstWXMsg.Exists((p) => { return p.vip_no == payVipInfo.vip_no; }))
                            {
                                lstWXMsg.Add(new SendWXMsg() { msg_type = WXMsgType.wxCZXF, vip_no = payVipInfo.vip_no, vip_name = payVipInfo.vip_name, oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), vip_integral = Decimal.Zero, spare_cash = Utils.ToDecimal(payVipInfo.vip_integral), vip_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt, spare_amt = yun_amt, vip_mobile = payVipInfo.vip_mobile, vip_tel = payVipInfo.vip_tel, pay_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt });
                            }
                            else
                            {
                                for (int i = 0; i < lstMsg.Count; i++)
                                {
                                    lstWXMsg[i].vip_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt;
                                    lstWXMsg[i].spare_amt = yun_amt;//充值金额
                                    lstWXMsg[i].pay_amt = vipFlow.sheet_type == "11" ? pay_amt : -pay_amt;
                                    break;
                                }
                            }
                        }
                    }
                }
                // A transaction that returns zero or less stops here, so nothing is sent.
                result.bResult = new DbHelper(vipFlow.softid).ExecuteSqlTran(lstCmdInfo) > 0;
                if (!result.bResult)
                {
                    return result;
                }
                Log.WriteDebug(typeof(BizVipFlow), " 会员发送短信");
                // SendSms also receives yun_amt. Sending happens inside the outer try, so an
                // exception from either send sets bResult false and errMsg even though the
                // transaction has already run.
                objSmsBLL.SendSms(vipFlow.softid, lstMsg, vipFlow.branch_no.Substring(0, 4),
                    vipFlow.oper_id, yun_amt);
                Log.WriteDebug(typeof(BizVipFlow), "微信发送消费通知:" + JsonHelp.ToString<List<SendWXMsg>>(lstWXMsg));
                if (payVipInfo != null && !string.IsNullOrEmpty(payVipInfo.wx_openid) &&
                        payVipInfo.wx_openid.Trim() != "")
                {
                    // The list is sent only when the member has a non-blank openid, the same
                    // condition used when queuing the WeChat messages.
                    objSmsBLL.SendWXSms(vipFlow.softid, lstWXMsg, vipFlow.branch_no.Substring(0, 4),
                        vipFlow.oper_id);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipFlow), ex);
            }
            return result;
        }

        /// <summary>
        /// Routes the three custom bizType values to their private handlers and passes any other
        /// value to base.Comand. The 付款验证 case returns a PageQueryResult carrying the member
        /// record, while the other two return BizResult, so callers must cast the returned object
        /// according to the case.
        /// </summary>
        public override object Comand(vip_flowParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.VipPayAmt:
                    return VipPayAmt(condition);
                case BizType.付款验证:
                    return VipPay(condition);
                case BizType.BackVipPayAmt:
                    return BackVipPayAmt(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
