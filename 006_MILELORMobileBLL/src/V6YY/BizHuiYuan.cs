/*
 * Implements member-card operations against SQL Server tables through DbHelperSQL: issuing a card,
 * updating a member, recharging, posting a credit sale, checking a password, and looking members
 * up one at a time, by search or by page. Every public entry point first rejects any request whose
 * softid is not -32, before it touches the database. Add checks the request for duplicates, picks
 * or generates a card number, queues an insert into pos_t_vip_info plus opening rows for
 * pos_t_vip_flow, and hands the whole list to DbHelperSQL in one call. Each read path builds a
 * SELECT and passes the rows to GetVipList. GetVipList computes validity, applies per-branch
 * saving and integral flags through CheckVipInfoForBranch, and asks a stored procedure for each
 * member's owed amount. Outcomes come back in Result through bResult, errMsg and sometimes
 * sErrCode, and member lists are serialized to JSON with vip_pass cleared first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 会员接口，基础版
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {
        /// <summary>
        /// 转义拼接到SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlQuote(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example, O'Neil becomes O''Neil. A null value returns null, and String.Format and
            // AppendFormat render a null as empty text, so a null filter becomes an empty literal.
            // The callers below rely on this helper for every value they format straight into SQL
            // text.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region 会员发卡

        /// <summary>
        /// <p>新增会员</p>
        /// </summary>
        /// <param name="vipInfo">会员</param>
        /// <returns>结果集</returns>
        public override MILELOR.Mobile.Model.Result Add(MILELOR.Mobile.Model.NewVipInfoParam vipInfo)
        {
            // The result starts as a failure, so every early return below reports bResult false
            // with only errMsg set.
            var result = new Result { bResult = false };

            // The insert and flow commands are collected here and run in a single DbHelperSQL call
            // at the end, so nothing is written while the checks are still running.
            var listCommandInfos = new List<CommandInfo>();


            //校验参数
            if (vipInfo.softid != -32)
            {
                // A softid mismatch sets the message and ErrorCode.ID_ERROR, then skips the else
                // block and falls through to the final return without any database access.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode var = ErrorCode.ID_ERROR;
                // The enum is cast to int and turned into a string, so sErrCode holds the numeric
                // code, not the enum name.
                result.sErrCode = ((int)var).ToStringEx();
            }
            else
            {
                var card_id = string.Empty;
                var strdata = new StringBuilder();
                //当前卡号为空，自动生成会员卡号
                var selectParam = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
                {
                    // Only active records (card_status '0') count as duplicates, so a requested
                    // card number that belongs to a record in any other status does not block
                    // issuing.
                    selectParam.AppendFormat(" card_id ='{0}'  and card_status = '0' ", SqlQuote(vipInfo.card_id));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", selectParam.ToStringEx()).ToIntEx() > 0)
                    {
                        result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    selectParam = new StringBuilder();
                    // The mobile number is matched against both vip_tel and vip_mobile, so a new
                    // mobile that equals an existing member's telephone is also rejected.
                    selectParam.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", SqlQuote(vipInfo.vip_mobile));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", selectParam.ToStringEx()).ToIntEx() > 0)
                    {
                        // The same condition is passed again in @value form together with the raw
                        // value, and the card number it returns is used only to name the
                        // conflicting card in the message.
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    selectParam = new StringBuilder();
                    // Unlike the mobile check, the telephone is compared only with vip_tel among
                    // active records.
                    selectParam.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", SqlQuote(vipInfo.vip_tel));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", selectParam.ToStringEx()).ToIntEx() > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    selectParam = new StringBuilder();
                    // The ID-number check is the last uniqueness test; each test returns at the
                    // first conflict, so only one message is ever reported.
                    selectParam.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", SqlQuote(vipInfo.vip_sfz));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", selectParam.ToStringEx()).ToIntEx() > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }
                }

                // The floor check runs only for saving cards. For example, an initial balance of
                // 50 with a floor of 100 is rejected, while 100 with a floor of 50 passes; if
                // either amount is null the comparison is false and the request passes.
                if (vipInfo.is_saving == "1")
                {
                    var spare_cash = vipInfo.init_spare_cash;
                    var least_cash = vipInfo.least_cash;
                    if (spare_cash < least_cash && spare_cash != null && least_cash != null)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }
                }
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
                {
                    // A caller-supplied card number is used exactly as given, with no length or
                    // format change.
                    card_id = vipInfo.card_id;
                }
                else
                {
                    //根据现有最大卡号生成10位（不足时11位）卡号

                    strdata.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=10");

                    // Only 10-character card numbers are considered. Among equal-length digit
                    // strings the text maximum is also the numeric maximum, so MAX on the string
                    // column finds the highest number.
                    var cnvipid = DbHelperSQL.GetSingle(strdata.ToString()).ToStringEx();
                    if (string.IsNullOrWhiteSpace(cnvipid))
                    {
                        // With no 10-character card yet, the series starts from all zeros, so the
                        // first generated number is 0000000001.
                        cnvipid = "0000000000";
                    }
                    // Adding one drops the leading zeros, so "0000000041" becomes "42"; the
                    // padding is restored when card_id is built below.
                    var newcnvipid = (cnvipid.ToInt64Ex() + 1).ToStringEx();
                    Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号1：" + cnvipid + "," + newcnvipid);
                    // The new number is longer than the old one only when the 10-digit series is
                    // full: "9999999999" plus one gives "10000000000" (11 characters). The search
                    // then moves to the 11-digit series, which starts from eleven zeros if it is
                    // empty.
                    if (newcnvipid.Length > cnvipid.Length)
                    {
                        strdata = new StringBuilder();
                        strdata.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=11");
                        cnvipid = DbHelperSQL.GetSingle(strdata.ToString()).ToStringEx();
                        if (string.IsNullOrWhiteSpace(cnvipid))
                        {
                            cnvipid = "00000000000";
                        }
                        newcnvipid = (cnvipid.ToInt64Ex() + 1).ToStringEx();
                        Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号2：" + cnvipid + "," + newcnvipid);
                    }
                    // Left-pads the incremented number by replacing the tail of the old maximum:
                    // "0000000041" loses its last two characters to become "00000000", and "42" is
                    // appended to give "0000000042". In the 11-digit fallback with no existing
                    // card, this yields "00000000001".
                    card_id = cnvipid.Remove(cnvipid.Length - newcnvipid.Length, newcnvipid.Length) + newcnvipid;
                    Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号3：" + card_id);
                }


                //会员信息
                strdata = new StringBuilder();
                // Besides the request fields, the insert fixes several columns: oper_date is the
                // server's getdate(), vip_integral is 0, and parent_id, card_status, income_level
                // and viparea_no are all '0'. The new card is therefore active immediately, with
                // no integral.
                strdata.Append("insert into pos_t_vip_info(");
                strdata.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strdata.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
                strdata.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id)");
                strdata.Append(" values (");
                strdata.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                strdata.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
                strdata.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id)");
                // The positions in this array must match the index assignments below (0 is
                // card_type, 26 is card_id); adding or removing a parameter shifts every later
                // index.
                SqlParameter[] parameters ={
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),
					new SqlParameter("@vip_name", SqlDbType.VarChar,30),
					new SqlParameter("@vip_sex", SqlDbType.VarChar,2),
					new SqlParameter("@vip_sfz", SqlDbType.VarChar,24),
					new SqlParameter("@vip_add", SqlDbType.VarChar,60),
					new SqlParameter("@vip_zip", SqlDbType.VarChar,10),
					new SqlParameter("@vip_email", SqlDbType.VarChar,30),
					new SqlParameter("@birthday", SqlDbType.DateTime),
					new SqlParameter("@birthday2", SqlDbType.DateTime),
					new SqlParameter("@publish_branch", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@vip_pass", SqlDbType.VarChar,10),
					new SqlParameter("@is_integral", SqlDbType.VarChar,1),
					new SqlParameter("@card_inid", SqlDbType.VarChar,30),
					new SqlParameter("@is_saving", SqlDbType.VarChar,1),
					new SqlParameter("@region_no", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,250),
					new SqlParameter("@valid_control", SqlDbType.VarChar,1),
					new SqlParameter("@vip_start_date", SqlDbType.DateTime),
					new SqlParameter("@vip_end_date", SqlDbType.DateTime),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,6),
					new SqlParameter("@vip_save",SqlDbType.VarChar,1),
					new SqlParameter("@can_nopay", SqlDbType.VarChar,1),
					new SqlParameter("@maxowe_amt", SqlDbType.Decimal,9),

					new SqlParameter("@vip_adviser", SqlDbType.VarChar,4),
					new SqlParameter("@card_id",SqlDbType.VarChar,20)
                    };
                string str1, str2, str3, str4;
                DateTime mytime;
                // Each date field is reduced to a yyyy-MM-dd string, so any time of day is
                // dropped. A blank or whitespace value becomes null, and any text
                // Convert.ToDateTime cannot parse throws a FormatException that this method does
                // not catch.
                if (string.IsNullOrWhiteSpace(vipInfo.birthday))
                {
                    str1 = null;
                }
                else
                {
                    mytime = Convert.ToDateTime(vipInfo.birthday);
                    str1 = mytime.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(vipInfo.birthday2))
                {
                    str2 = null;
                }
                else
                {
                    mytime = Convert.ToDateTime(vipInfo.birthday2);
                    str2 = mytime.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(vipInfo.vip_start_date))
                {
                    str3 = null;
                }
                else
                {
                    mytime = Convert.ToDateTime(vipInfo.vip_start_date);
                    str3 = mytime.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(vipInfo.vip_end_date))
                {
                    str4 = null;
                }
                else
                {
                    mytime = Convert.ToDateTime(vipInfo.vip_end_date);
                    str4 = mytime.ToString("yyyy-MM-dd");
                }

                // The operator id is logged before the parameters are filled, so the debug log
                // shows which operator issued the card even if the batch later fails.
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员oper_id：" + vipInfo.oper_id);
                parameters[0].Value = vipInfo.card_type;
                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                // The date strings are bound to parameters declared as SqlDbType.DateTime;
                // birthday gets str1 and birthday2 gets str2.
                parameters[8].Value = str1;
                parameters[9].Value = str2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = str3;
                parameters[20].Value = str4;
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                // The chosen or generated card number goes into the last parameter, and the same
                // value keys every flow row queued below.
                parameters[26].Value = card_id;

                // The member insert is queued first, ahead of the flow rows that refer to the same
                // card_id.
                listCommandInfos.Add(new CommandInfo(strdata.ToStringEx(), parameters));

                //流水信息
                strdata = new StringBuilder();
                // The first flow row records the issue itself: oper_type "A", all three money
                // columns 0, and money_type and oper_show both set to the issue text.
                strdata.Append("insert into pos_t_vip_flow(");
                strdata.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,cm_branch,card_type )");
                strdata.Append(" values (");
                strdata.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@cm_branch,@card_type )");

                parameters = new SqlParameter[]{
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show", SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2)};

                parameters[0].Value = vipInfo.cm_branch;
                // flow_id is a fixed literal for each row in this batch: 1 here, 2 for the
                // initial-amount row and 3 for the top-up row.
                parameters[1].Value = 1;
                parameters[2].Value = vipInfo.oper_id;
                // oper_date and update_time come from the request, unlike the member row, whose
                // oper_date is set by the server.
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = card_id;
                parameters[5].Value = "A";
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = 0;
                parameters[9].Value = "新增会员";
                parameters[10].Value = "新增会员";
                parameters[11].Value = vipInfo.update_time;
                parameters[12].Value = vipInfo.cm_branch;
                parameters[13].Value = vipInfo.card_type;
                listCommandInfos.Add(new CommandInfo(strdata.ToStringEx(), parameters));


                // A non-null, non-zero initial amount, negative included, produces two more flow
                // rows: a "B" row with zero amounts and a "P" top-up row. Any other case produces
                // a single zero "B" row.
                if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
                {
                    //储值金额初始额
                    strdata = new StringBuilder();
                    strdata.Append("insert into pos_t_vip_flow(");
                    strdata.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                    strdata.Append(" values (");
                    strdata.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");


                    parameters = new SqlParameter[]{
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show", SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt",SqlDbType.Decimal,14),
					new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2)
                    };

                    parameters[0].Value = vipInfo.cm_branch;
                    parameters[1].Value = 2;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = card_id;
                    // The "B" row in this branch carries zero amounts, and its text does not
                    // include the amount; the amount is recorded only in the "P" row that follows.
                    parameters[5].Value = "B";
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = 0;
                    parameters[9].Value = "初始额";
                    parameters[10].Value = "金卡发行:初始储值金额";
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;
                    parameters[15].Value = vipInfo.other1;
                    // pay_way is written only in this branch; the zero-amount branch below leaves
                    // that column out of its insert.
                    parameters[16].Value = vipInfo.pay_way;
                    listCommandInfos.Add(new CommandInfo(strdata.ToStringEx(), parameters));

                    strdata = new StringBuilder();
                    strdata.Append("insert into pos_t_vip_flow(");
                    strdata.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                    strdata.Append(" values (");
                    strdata.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show", SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt",SqlDbType.Decimal,14),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@pay_way",SqlDbType.VarChar,2)
                    };
                    parameters[0].Value = vipInfo.cm_branch;
                    parameters[1].Value = 3;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = card_id;
                    // The "P" row moves the balance from 0 to the initial amount. For 200,
                    // old_money is 0, oper_money is 200 and new_money is 200, and oper_show ends
                    // with the amount's default text, 200 here.
                    parameters[5].Value = "P";
                    parameters[6].Value = 0;
                    parameters[7].Value = vipInfo.init_spare_cash;
                    parameters[8].Value = vipInfo.init_spare_cash;
                    parameters[9].Value = "前台充值";
                    parameters[10].Value = "金卡发行:初始储值金额" + vipInfo.init_spare_cash;
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;
                    parameters[15].Value = vipInfo.other1;
                    parameters[16].Value = vipInfo.pay_way;
                    listCommandInfos.Add(new CommandInfo(strdata.ToStringEx(), parameters));
                }
                else
                {
                    //储值金额初始额
                    strdata = new StringBuilder();
                    strdata.Append("insert into pos_t_vip_flow(");
                    // This insert lists no pay_way column, so the value the request sends for
                    // pay_way is not stored for cards issued without an initial amount.
                    strdata.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
                    strdata.Append(" values (");
                    strdata.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");


                    parameters = new SqlParameter[]{
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show", SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt",SqlDbType.Decimal,14),
					new SqlParameter("@other1",SqlDbType.VarChar,60)};

                    parameters[0].Value = vipInfo.cm_branch;
                    parameters[1].Value = 2;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = card_id;
                    parameters[5].Value = "B";
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = 0;
                    // The amount "0.00" is written into the text columns themselves, because this
                    // branch runs only when there is no initial amount.
                    parameters[9].Value = "初始额0.00";
                    parameters[10].Value = "金卡发行:初始储值金额0.00";
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;
                    parameters[15].Value = vipInfo.other1;
                    listCommandInfos.Add(new CommandInfo(strdata.ToStringEx(), parameters));
                }

                string err = "新增会员失败";

                // The entire command list is handed to ExecuteSqlTranByUp in one call. A return
                // converted to an int above zero counts as success, and only then is the new card
                // number returned in oResult.
                if (DbHelperSQL.ExecuteSqlTranByUp(listCommandInfos).ToIntEx() > 0)
                {
                    result.oResult = card_id;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    // A zero or negative return reports the fixed message "新增会员失败" with no error
                    // code, so the caller cannot tell which of the queued commands failed.
                    result.errMsg = err;
                }
            }
            return result;
        }

        #endregion

        #region 会员修改会员
        /// <summary>
        /// 修改会员
        /// 修改会员参数实体
        /// </summary>
        /// <param name="vipInfo">修改会员的参数</param>
        /// <returns></returns>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            // The result defaults to a failure carrying the text "失败"; it is replaced only by the
            // outcome of the update.
            Result result = new Result();
            var cmdlist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "失败";

            //校验参数
            if (vipInfo.softid != -32)
            {
                // On a softid mismatch this method returns at once with ErrorCode.ID_ERROR, unlike
                // Add, which falls through to its final return.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode var = ErrorCode.ID_ERROR;
                result.sErrCode = ((int)var).ToStringEx();
                return result;
            }
            // Unlike Add, which treats blank strings as absent, only null is skipped here, and any
            // other value goes through Convert.ToDateTime with the time part dropped.
            // vip_start_date and vip_end_date go to str3 and str4, and birthday2 to str2.
            string str1 = vipInfo.birthday != null ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
            string str2 = vipInfo.birthday2 != null ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
            string str3 = vipInfo.vip_start_date != null ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
            string str4 = vipInfo.vip_end_date != null ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;
            StringBuilder strSql = new StringBuilder();
            // Every listed column is assigned from the request, with no check for which fields
            // changed. card_status, vip_pass and is_saving can all be changed through this
            // statement.
            strSql.Append("update pos_t_vip_info set ");
            strSql.Append("vip_name=@vip_name,");
            strSql.Append("vip_sex=@vip_sex,");
            strSql.Append("vip_add=@vip_add,");
            strSql.Append("vip_zip=@vip_zip,");
            strSql.Append("vip_email=@vip_email,");
            strSql.Append("vip_tax=@vip_tax,");
            strSql.Append("card_type=@card_type,");
            strSql.Append("oper_id=@oper_id,");
            strSql.Append("other1=@other1,");
            strSql.Append("valid_control=@valid_control,oper_date=@oper_date,");
            strSql.Append("vip_tel=@vip_tel,");
            strSql.Append("card_status=@card_status,");
            strSql.Append("vip_start_date=@vip_start_date,");
            strSql.Append("vip_end_date=@vip_end_date,");
            strSql.Append("vip_mobile=@vip_mobile,");
            strSql.Append("is_saving=@is_saving,");
            strSql.Append("birthday=@birthday,");
            strSql.Append("is_integral=@is_integral,");
            strSql.Append("vip_pass=@vip_pass,");
            strSql.Append("vip_sfz=@vip_sfz,");
            strSql.Append("region_no=@region_no,");
            strSql.Append("income_level=@income_level,");
            strSql.Append("is_marriage=@is_marriage,");
            strSql.Append("baby1_card=@baby1_card,");
            strSql.Append("baby1_sex=@baby1_sex,");
            strSql.Append("baby1_birthday=@baby1_birthday,");
            strSql.Append("baby2_card=@baby2_card,");
            strSql.Append("baby2_sex=@baby2_sex,");
            strSql.Append("baby2_birthday=@baby2_birthday,");
            strSql.Append("vip_active=@vip_active,");
            strSql.Append("birthday2=@birthday2,");
            strSql.Append("vip_duty=@vip_duty,");
            strSql.Append("vip_star=@vip_star,");
            strSql.Append("viparea_no=@viparea_no   ");
            // The row is matched by card_id alone, with no card_status filter, so records in any
            // status can be updated.
            strSql.Append(" where card_id=@card_id ");
            // The positions in this array must line up with the assignments below; for example,
            // index 17 (birthday) takes str1 and index 31 (birthday2) takes str2.
            SqlParameter[] parameters = {
					new SqlParameter("@vip_name", SqlDbType.VarChar,60),
					new SqlParameter("@vip_sex", SqlDbType.VarChar,2),
					new SqlParameter("@vip_add", SqlDbType.VarChar,60),
					new SqlParameter("@vip_zip", SqlDbType.VarChar,10),
					new SqlParameter("@vip_email", SqlDbType.VarChar,60),
					new SqlParameter("@vip_tax", SqlDbType.Decimal,9),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,250),
					new SqlParameter("@valid_control", SqlDbType.VarChar,1),					
					new SqlParameter("@oper_date",SqlDbType.DateTime),
					new SqlParameter("@vip_tel", SqlDbType.VarChar,30),
					new SqlParameter("@card_status", SqlDbType.VarChar,1),
					new SqlParameter("@vip_start_date", SqlDbType.DateTime),
					new SqlParameter("@vip_end_date", SqlDbType.DateTime),
					new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),
					new SqlParameter("@is_saving", SqlDbType.VarChar,1),
					new SqlParameter("@birthday", SqlDbType.DateTime),
					new SqlParameter("@is_integral", SqlDbType.VarChar,1),
					new SqlParameter("@vip_pass", SqlDbType.VarChar,40),
					new SqlParameter("@vip_sfz", SqlDbType.VarChar,24),
					new SqlParameter("@region_no", SqlDbType.VarChar,4),
					new SqlParameter("@income_level", SqlDbType.VarChar,4),
					new SqlParameter("@is_marriage", SqlDbType.VarChar,1),
					new SqlParameter("@baby1_card", SqlDbType.VarChar,20),
					new SqlParameter("@baby1_sex", SqlDbType.VarChar,2),
					new SqlParameter("@baby1_birthday", SqlDbType.DateTime),
					new SqlParameter("@baby2_card", SqlDbType.VarChar,20),
					new SqlParameter("@baby2_sex", SqlDbType.VarChar,2),
					new SqlParameter("@baby2_birthday", SqlDbType.DateTime),
					new SqlParameter("@vip_active", SqlDbType.VarChar,1),
					new SqlParameter("@birthday2", SqlDbType.DateTime),
					new SqlParameter("@vip_duty", SqlDbType.VarChar, 10),
					new SqlParameter("@vip_star", SqlDbType.VarChar, 10),
					new SqlParameter("@viparea_no", SqlDbType.VarChar, 4),

					new SqlParameter("@card_id", SqlDbType.VarChar,20)			
		};

            parameters[0].Value = vipInfo.vip_name;
            parameters[1].Value = vipInfo.vip_sex;
            parameters[2].Value = vipInfo.vip_add;
            parameters[3].Value = vipInfo.vip_zip;
            parameters[4].Value = vipInfo.vip_email;
            parameters[5].Value = vipInfo.vip_tax;
            parameters[6].Value = vipInfo.card_type;
            parameters[7].Value = vipInfo.oper_id;
            parameters[8].Value = vipInfo.other1;
            parameters[9].Value = vipInfo.valid_control;
            parameters[10].Value = vipInfo.oper_date;
            parameters[11].Value = vipInfo.vip_tel;
            parameters[12].Value = vipInfo.card_status;
            parameters[13].Value = str3;
            parameters[14].Value = str4;
            parameters[15].Value = vipInfo.vip_mobile;
            parameters[16].Value = vipInfo.is_saving;
            parameters[17].Value = str1;
            parameters[18].Value = vipInfo.is_integral;
            parameters[19].Value = vipInfo.vip_pass;
            parameters[20].Value = vipInfo.vip_sfz;
            parameters[21].Value = vipInfo.region_no;
            parameters[22].Value = vipInfo.income_level;
            parameters[23].Value = vipInfo.is_marriage;
            parameters[24].Value = vipInfo.baby1_card;
            parameters[25].Value = vipInfo.baby1_sex;
            // The two baby birthdays are passed as received, without the yyyy-MM-dd step applied
            // to the other dates.
            parameters[26].Value = vipInfo.baby1_birthday;
            parameters[27].Value = vipInfo.baby2_card;
            parameters[28].Value = vipInfo.baby2_sex;
            parameters[29].Value = vipInfo.baby2_birthday;
            parameters[30].Value = vipInfo.vip_active;
            parameters[31].Value = str2;
            parameters[32].Value = vipInfo.vip_duty;
            parameters[33].Value = vipInfo.vip_star;
            parameters[34].Value = vipInfo.viparea_no;
            parameters[35].Value = vipInfo.card_id;

            cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));

            // The single update runs through ExecuteSqlTran. A return above zero is treated as
            // success; zero or less is reported as UPDATE_INTERFACE_ERROR.
            int res = DbHelperSQL.ExecuteSqlTran(cmdlist);
            if (res > 0)
            {
                result.bResult = true;
                ErrorCode var = ErrorCode.SUCCESS;
                result.sErrCode = ((int)var).ToStringEx();
                // On success errMsg holds the numeric SUCCESS code as text, the same value as
                // sErrCode, not a readable message.
                result.errMsg = ((int)var).ToStringEx();
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";
                ErrorCode var = ErrorCode.UPDATE_INTERFACE_ERROR;
                result.sErrCode = ((int)var).ToStringEx();
            }

            return result;

        }
        #endregion

        #region 获取单个会员信息
        /// <summary>
        /// 检查会员
        /// </summary>
        /// <param name="vipNo">会员卡号</param>
        /// <param name="branchNo">门店代码</param>
        /// <param name="vipareaNo">会员类型</param>
        /// <param name="pubBranch">发卡机构</param>
        /// <param name="canSpare">储值标志</param>
        /// <param name="canIntegral">积分标志</param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {
            // The method returns false unless one of the switch cases below accepts the card; any
            // exception is logged and also ends in false.
            bool ret = false;
            string canSpareJMD = "";
            try
            {
                //会员所属机构
                StringBuilder strdata = new StringBuilder();
                // The area record's Branch_No value selects the rule in the switch below: "*",
                // "0", "1" or "2". An area missing from the table, or any other value, leaves the
                // result false.
                strdata.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strdata.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] param ={
                                          new SqlParameter("@viparea_no", SqlDbType.VarChar,4)
                                      };
                param[0].Value = vipareaNo;

                DataTable dtTemp = DbHelperSQL.QueryTable(strdata.ToStringEx(), param);
                // Rows.Count >= 0 holds for any non-null table, so this test only guards against
                // null. The loop reads just the first row and then breaks.
                if (dtTemp != null && dtTemp.Rows.Count >= 0)
                {
                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        canSpareJMD = dr["Branch_No"].ToStringEx();
                        // The ref outputs are overwritten with the area's defaults before any rule
                        // is applied, so the caller's variables change even when the final result
                        // is false.
                        canSpare = dr["Can_Saving"].ToStringEx();
                        canIntegral = dr["Can_integral"].ToStringEx();
                        break;
                    }
                }
                switch (canSpareJMD)
                {
                    // "*" accepts the card at every branch, keeping the area's saving and integral
                    // flags.
                    case "*": ret = true; break;
                    // "0" needs a row in pos_t_viparea_set for this area and branch; that row's
                    // flags replace the area defaults, and the last row wins if several match.
                    // With no row the card is refused.
                    case "0":
                        strdata = new StringBuilder();
                        strdata.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strdata.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        param = new SqlParameter[]{
                                          new SqlParameter("@viparea_no", SqlDbType.VarChar,4), 
                                          new SqlParameter("@branch_jg", SqlDbType.VarChar,4) 
                        };
                        param[0].Value = vipareaNo;
                        param[1].Value = branchNo;
                        dtTemp = DbHelperSQL.QueryTable(strdata.ToStringEx(), param);
                        if (dtTemp != null && dtTemp.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtTemp.Rows)
                            {
                                canSpare = dr["Can_Saving"].ToStringEx();
                                canIntegral = dr["Can_integral"].ToStringEx();
                            }
                            ret = true;
                        }
                        break;
                    case "1":
                        // "1" accepts the card only at the branch that issued it, comparing
                        // pubBranch with branchNo by exact string equality.
                        if (pubBranch == branchNo) //发卡门店与开卡门店一致
                            ret = true;

                        break;
                    case "2":
                        // "2" always accepts branch "00". Any other branch must have a
                        // bi_t_branch_info row with jmd_dist '1'; for example, a branch whose
                        // jmd_dist is '0' gets a count of 0 and the card is refused.
                        if (branchNo != "00" )
                        {//通过机构
                            strdata = new StringBuilder();
                            strdata.Append("select count(1) from bi_t_branch_info ");
                            strdata.Append(" where  branch_no=@branch_no and jmd_dist='1'");

                            param = new SqlParameter[]{
                                               
                                               new SqlParameter("@branch_no", SqlDbType.VarChar,6) };
                            param[0].Value = branchNo;
                            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(strdata.ToStringEx(), param)) > 0)
                                ret = true;
                        }
                        else
                            ret = true;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged; ret keeps its current value, which is false unless a
                // case had already set it.
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }

            return ret;

        }

        #endregion

        #region 会员充值
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // The default message "充值失败" is what the caller sees when GetVipInfo returns null
            // below.
            result.errMsg = "充值失败";

            decimal? spare_cash = 0;
            decimal? least_cash = 0;

            //vip结构
            pos_t_vip_info vipInfo;

            //校验参数
            if (param.softid != -32)
            {
                // A softid mismatch returns at once with a message and no error code.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The card must exist among active records (card_status '0').
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlQuote(param.vip_no) + "' and card_status = '0' ") <= 0)
            {
                result.errMsg = "要提交充值的会员记录不存在！";
                return result;
            }

            // This second count checks only is_saving '1', without the status filter, because the
            // active check has already passed above.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlQuote(param.vip_no) + "' and is_saving='1' ") <= 0)
            {
                result.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return result;
            }

            //获取会员信息
            vipInfo = GetVipInfo(param.branch_no, param.vip_no);
            // A null from GetVipInfo, whether from no row or from a caught exception, ends the
            // recharge with the default failure message.
            if (vipInfo != null)
            {
                // The balance and floor are taken from the member record that GetVipInfo returned.
                spare_cash = vipInfo.spare_cash;
                least_cash = vipInfo.least_cash;
            }
            else
            {
                return result;
            }

            // is_valid was set by GetVipList from the start and end dates, so only cards under
            // date control (valid_control "1") can fail here.
            if (vipInfo.valid_control == "1" && !vipInfo.is_valid)
            {
                result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                return result;
            }

            //充值出现负数的情况
            if (param.add_cash < 0)
            {
                // Only negative amounts are checked, first against zero and then against the
                // floor. With a balance of 100 and a floor of 30, -120 fails the zero check and
                // -80 (leaving 20) fails the floor check. A null balance makes both comparisons
                // false, so neither check rejects.
                if (param.add_cash + spare_cash < 0)
                {//充值后余额不能为负数
                    result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return result;
                }
                // The floor check comes second, so a withdrawal that would leave a negative
                // balance always reports the negative-balance message, never the floor message.
                if (param.add_cash + spare_cash < least_cash)
                {//充值后余额不能小于保底金额
                    result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                    return result;
                }
            }

            //充值存储过程参数
            SqlParameter[] sqlParameters = new SqlParameter[]{
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@userId",SqlDbType.VarChar,20),
                    new SqlParameter("@vipNo",SqlDbType.VarChar,50),
                    new SqlParameter("@fullAmt",SqlDbType.Decimal, 14),
                    new SqlParameter("@giveAmt",SqlDbType.Decimal,14)
            };
            // The values are bound by position to the five procedure parameters; add_cash and
            // give_amt are passed unchanged, with no rounding.
            sqlParameters[0].Value = param.branch_no; //门店号
            sqlParameters[1].Value = param.oper_id; //操作员
            sqlParameters[2].Value = param.vip_no; //会员卡号
            sqlParameters[3].Value = param.add_cash; //充值金额
            sqlParameters[4].Value = param.give_amt; //赠送金额

            #region -充值

            var message = string.Empty;
            // The recharge itself is done by the pr_vippos_FullAmt stored procedure. Any text in
            // the out message is treated as a failure and returned as errMsg.
            var ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt", sqlParameters, "table1", out message);


            var flow_id = string.Empty;
            if (string.IsNullOrWhiteSpace(message))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    var dt = ds.Tables[0];
                    // The first cell of the first returned table is taken as the flow id and
                    // returned in oResult. If no table comes back, success is still reported with
                    // an empty flow id.
                    flow_id = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }
                result.oResult = flow_id;
                result.bResult = true;
                result.errMsg = "充值完成";
            }
            else
            {
                result.bResult = false;
                // On failure the procedure's own message is passed straight through to errMsg,
                // replacing the default failure text.
                result.errMsg = message;
            }

            #endregion

            return result;
        }
        #endregion
        #region 获取会员信息
        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="vipNo">会员卡号</param>
        /// <returns></returns>
        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {
            var sql = string.Empty;
            DataTable dt = null;
            pos_t_vip_info vip_info = null;
            try
            {

                //查询会员表中的信息
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;
                // top 1 limits the result to one active card. The left join on pos_t_vip_type adds
                // discount and sale_way, which stay null when the card type has no row.
                sql = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SqlQuote(vipNo));
                dt = DbHelperSQL.QueryTable(sql);


                // A null table returns the still-null vip_info, and a table with no rows leaves
                // vipList empty, so both cases give null.
                if (dt == null)
                    return vip_info;
                // GetVipList is called with its default query_owed_amt, so this single lookup also
                // runs the owed-amount procedure and, when branchNo is given, the branch checks.
                var vipList = GetVipList(branchNo, dt);
                if (vipList != null && vipList.Count > 0)
                {
                    vip_info = vipList[0];
                }


            }
            catch (Exception ex)
            {
                // Any exception during the query or the mapping is logged and turns into a null
                // result.
                vip_info = null;
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return vip_info;
        }
        #endregion
        #region 会员销售赊欠
        /// <summary>
        /// 会员销售赊欠
        /// </summary>
        /// <returns></returns>
        public override Result VipSaleSheet(VipSaleParam param, string key)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            // The list is created twice, here and again below, and ends up holding exactly one
            // statement.
            List<string> sqls = new List<string>();
            StringBuilder strSql;

            //校验参数
            if (param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            sqls = new List<string>();

            strSql = new StringBuilder();
            // Builds a positional call to pr_vippos_SaleSpare: branch, user, sheet number, card
            // number, amount, memo and sale date. Every text argument is quoted through SqlQuote.
            strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlQuote(param.branch_no), SqlQuote(param.user), SqlQuote(param.sheet_no));
            // sheet_amt is written unquoted, as a number; the memo always starts with "移动端付款；"
            // before the caller's text.
            strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlQuote(param.vip_no), param.sheet_amt, SqlQuote("移动端付款；" + param.memo), SqlQuote(param.sale_date));
            sqls.Add(strSql.ToString());


            // sqls always holds one entry at this point, so this block always runs.
            if (sqls.Count > 0)
            {
                string msg = string.Empty;
                // A returned row count of zero or less is a failure. If msg has text it is
                // returned as it is; otherwise the method falls through to the generic "消费失败！！"
                // message.
                int row = DbHelperSQL.ExecuteSqlTranUnCommit(sqls, out msg);
                if (row <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        result.errMsg = msg;
                        return result;
                    }
                }
                else
                {
                    result.bResult = true;
                }
            }
            // The messages are set here from bResult alone, so a failure that had no msg text is
            // reported only as "消费失败！！".
            if (!result.bResult)
            {
                result.errMsg = "消费失败！！";
            }
            else
            {
                result.errMsg = "消费成功！";
            }

            return result;
        }
        #endregion
        #region 根据会员卡校验密码
        /// <summary>
        /// 校验会员的密码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {
            //返回值
            Result retResult = new Result();
            retResult.bResult = false;

            DataTable dt;
            StringBuilder sb = new StringBuilder();
            string vip_pwd = string.Empty;
            SqlParameter[] sqlParam;

            if (param.softid != -32)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }
            // The card is looked up by card_id alone, in any status, so inactive cards can still
            // pass the password check.
            sb.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");
            sqlParam = new SqlParameter[]{
                    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
            };
            sqlParam[0].Value = param.vip_no;

            dt = DbHelperSQL.QueryTable(sb.ToString(), sqlParam);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow temp = dt.Rows[0];
                pos_t_vip_info discCardInfo = new pos_t_vip_info();
                discCardInfo.card_id = temp["card_id"].ToStringEx();
                discCardInfo.vip_pass = temp["vip_pass"].ToStringEx();

                vip_pwd = discCardInfo.vip_pass;
                // Only the card number is logged; neither the stored password nor the one supplied
                // goes into the log.
                Log.WriteDebug(typeof(BizHuiYuan), "校验会员密码: " + discCardInfo.card_id);
                // An empty or whitespace stored password accepts any input. Otherwise
                // String.Equals compares ordinally, so the check is case-sensitive and an extra
                // space fails it.
                if (!string.IsNullOrWhiteSpace(vip_pwd))
                    if (!vip_pwd.Equals(param.vip_pwd))
                    {
                        retResult.bResult = false;
                        retResult.errMsg = "密码错误！";
                        return retResult;
                    }
                retResult.bResult = true;
                retResult.errMsg = "验证通过";
            }
            else
            {
                // A card number with no row gets this message, which is different from the
                // wrong-password message above.
                retResult.errMsg = "该会员不存在!";
                return retResult;
            }

            return retResult;
        }
        #endregion

        #region 会员查询
        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipInfo(SechParam param, string key)
        {
            //参数
            var results = new List<pos_t_vip_info>();
            Result retResult = new Result();
            // The result stays false only on the softid check; every search path below ends in
            // bResult true, even when it finds no members.
            retResult.bResult = false;
            //数据表
            DataTable dt;
            StringBuilder sb = new StringBuilder();

            if (param.softid != -32)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }

            sb = new StringBuilder();

            string error_code = string.Empty;
            #region 门店会员
            // querType selects the search. "name" matches a name prefix, "vip_no" matches card_id,
            // card_inid, mobile or tel exactly, and "vipin_id" matches card_inid exactly. "vip"
            // matches prefixes on the four numbers plus a name substring, and anything else
            // matches prefixes on the four numbers only. Every path returns at most 20 active
            // members.
            if (param.querType == "name")
            {
                //按照姓名进行会员查询
                sb.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                // A null querValue becomes "", so the filter reads like '%' and returns up to 20
                // active members of any name.
                sb.AppendFormat(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", SqlQuote(param.querValue ?? ""));
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else if (param.querType == "vip_no")//根据会员No查询
            {

                sb = new StringBuilder();
                sb.Append("SELECT  top 20  aa.* from (");
                sb.Append(" SELECT -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                sb.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // The same @vip_no value is compared with four columns, so a string that is a card
                // number for one member and a mobile number for another returns both rows.
                sb.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sb.ToString());
                var sqlParam = new[]{
                        new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                    };
                sqlParam[0].Value = param.querValue;


                dt = DbHelperSQL.QueryTable(sb.ToString(), sqlParam);
            }
            else if (param.querType == "vipin_id")//外部ID查询
            {
                sb = new StringBuilder();
                sb.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                // This path matches card_inid exactly and no other column, so a card number or
                // phone number given here finds nothing.
                sb.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sb.ToString());
                var sqlParam = new[]{
                        new SqlParameter("@vipin_id",SqlDbType.VarChar,30)
                    };
                sqlParam[0].Value = param.querValue;

                dt = DbHelperSQL.QueryTable(sb.ToString(), sqlParam);
            }
            else if (param.querType == "vip")//综合查询
            {

                sb.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                sb.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // SqlQuote(null) returns null, which AppendFormat renders as empty text, so a null
                // querValue turns every pattern into '%' and matches up to 20 active members.
                sb.AppendFormat(" and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or vip_name like '%{0}%') ", SqlQuote(param.querValue));
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else
            {//按卡号、外部ID、电话模糊查询，最多20条
                sb = new StringBuilder();
                sb.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                sb.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // This default path is the "vip" search without the name condition, so a name
                // typed here matches only if it also prefixes one of the four numbers.
                sb.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SqlQuote(param.querValue));
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());

            }

            #endregion

            // The rows from whichever path ran are passed to GetVipList with param.branchNo, which
            // also runs the owed-amount procedure once for each row returned.
            var vipList = GetVipList(param.branchNo, dt);
            if (vipList != null)
                vipList.ForEach(v => v.vip_pass = null);
            retResult.oResult = JsonHelp.ToString(vipList);
            retResult.bResult = true;
            return retResult;

        }

        /// <summary>
        /// Maps the rows to pos_t_vip_info objects and fills in the derived fields on each one:
        /// is_valid, the branch-specific is_saving and is_integral, and owed_amt. Every call in
        /// this file uses the default query_owed_amt, so each row triggers one stored-procedure
        /// call, plus up to two more queries through CheckVipInfoForBranch.
        /// </summary>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            var vipList = new List<pos_t_vip_info>();
            vipList = dt.DataTableChangeList<pos_t_vip_info>();
            DateTime? vip_end_date = null;
            var is_saving = string.Empty;
            var is_integral = string.Empty;
            DateTime? vip_start_date = null;
            if (vipList != null && vipList.Count > 0)
            {

                foreach (var v in vipList)
                {
                    // Under date control a card is valid only strictly between start and end,
                    // compared with DateTime.Now on this server. A null start or end makes a
                    // comparison false, so the card is marked invalid.
                    if (v.valid_control == "1")
                    {//有效期控制
                        vip_end_date = v.vip_end_date;
                        vip_start_date = v.vip_start_date;
                        if (vip_start_date < DateTime.Now && DateTime.Now < vip_end_date)
                        {
                            v.is_valid = true;
                        }
                        else
                        {
                            v.is_valid = false;
                        }
                    }
                    else
                    {
                        vip_end_date = null;
                        vip_start_date = null;
                        // Cards without date control are always valid, whatever their dates.
                        v.is_valid = true;
                    }
                    // The branch rules apply only when a branch is given and the card has an area
                    // other than "0" or blank; cards issued by Add get viparea_no '0', so they
                    // keep their stored flags.
                    if (!string.IsNullOrWhiteSpace(branchNo) && !string.IsNullOrWhiteSpace(v.viparea_no) && v.viparea_no != "0")
                    {
                        //判断该会员卡在门店是否可消费
                        if (CheckVipInfoForBranch(v.card_id, branchNo, v.viparea_no, v.publish_branch, ref is_saving, ref is_integral))
                        {
                            v.is_integral = is_integral;
                            v.is_saving = is_saving;
                        }
                    }

                    if (query_owed_amt == "1")
                    {
                        var owedsql = new StringBuilder();
                        owedsql.AppendFormat("exec pr_vippos_NoPayAmt '{0}' ", SqlQuote(v.card_id));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + owedsql.ToString());
                        // The procedure's single value, converted with ToDecimalEx, becomes
                        // owed_amt for this card.
                        v.owed_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(owedsql.ToStringEx()));
                    }
                }
            }
            // If the mapping yields nothing, the list comes back as DataTableChangeList returned
            // it, and no per-row queries are run.
            return vipList;
        }

        #endregion

        #region 根据条件分页获取会员信息
        /// <summary>
        /// 根据分页和条件获取会员信息
        /// </summary>
        /// <param name="param">参数结构</param>
        /// <returns></returns>
        public override Result SelectVipList(VipInfoListParam param)
        {
            //返回值
            var ret = new Result();
            // As in SelectVipInfo, only the softid check leaves bResult false; an empty page still
            // comes back as success.
            ret.bResult = false;
            //参数
            var results = new List<pos_t_vip_info>();
            //数据表
            DataTable dt;
            var sb = new StringBuilder();

            if (param.softid != -32)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            sb = new StringBuilder();

            // Only the first non-empty filter is used, in this order: vip_name, vip_no, tel,
            // where_param, then no filter. A request with both vip_name and tel searches by name
            // alone.
            if (!string.IsNullOrEmpty(param.vip_name))//根据会员姓名查询
            {
                sb.Append("SELECT   * from (");
                // Rows are numbered by card_id and then vip_mobile, and the page size is fixed at
                // 20. Page 1 covers rows 1–20 and page 3 covers rows 41–60; page 0 asks for rows
                // -19 to 0 and returns nothing.
                sb.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                // is_valid_type computes validity in SQL with the server's getdate(); GetVipList
                // later sets is_valid separately from DateTime.Now on the application side.
                sb.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sb.Append("  -32 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                // These queries read view_vip_info, not pos_t_vip_info, which is where the extra
                // give_amt column comes from.
                sb.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like '{0}%'  ", SqlQuote(param.vip_name));
                sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员name:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else if (!string.IsNullOrEmpty(param.vip_no))//根据会员no查询
            {
                sb.Append("SELECT   * from (");
                sb.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sb.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sb.Append(" -32 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sb.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // Unlike the exact "vip_no" search in SelectVipInfo, this path matches prefixes on
                // all four numbers and returns the results a page at a time.
                sb.AppendFormat(" ([card_id]  like ('{0}%')  or [card_inid]  like ('{0}%') or vip_mobile like ('{0}%')  or  vip_tel like ('{0}%') )  ", SqlQuote(param.vip_no));
                sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员no:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else if (!string.IsNullOrEmpty(param.tel))//根据会员手机查询
            {
                sb.Append("SELECT   * from (");
                sb.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sb.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sb.Append("  -32 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sb.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // The tel filter is a prefix match on both vip_tel and vip_mobile.
                sb.AppendFormat("  and (  vip_tel like ('{0}%') or vip_mobile like ('{0}%'))  ", SqlQuote(param.tel));
                sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员tel:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else if (!string.IsNullOrEmpty(param.where_param))//根据综合查询
            {
                sb.Append("SELECT   * from (");
                sb.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sb.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sb.Append("  -32 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sb.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // The combined search adds a name substring match, so short values can match many
                // members; results still come back a page at a time.
                sb.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%')  ", SqlQuote(param.where_param));


                sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员w:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }
            else
            {

                sb.Append("SELECT   * from (");
                sb.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sb.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sb.Append(" -32 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sb.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                sb.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,vip_pass,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sb.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // With no filter the query pages through every active member in card_id order.
                sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员1:" + sb.ToString());
                dt = DbHelperSQL.QueryTable(sb.ToString());
            }



            // This method passes param.branch_no, where SelectVipInfo passes param.branchNo, and
            // GetVipList then runs its per-row queries for the up to 20 rows on the page.
            var vipList = GetVipList(param.branch_no, dt);
            if (vipList != null)
                vipList.ForEach(v => v.vip_pass = null);

            ret.oResult = JsonHelp.ToString(vipList);
            ret.bResult = true;
            return ret;
        }
        #endregion


        #region 会员查询编号
        /// <summary>
        /// <p>会员查询编号查询</p>
        /// </summary>
        /// <param name="param">openID参数结构</param>
        /// <returns>结果集</returns>
        public override Result SelectOpenId(VipopenIDParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion

        #region 积分提现查询

        /// <summary>
        /// <p>积分提取查询</p>
        /// </summary>
        /// <param name="param">条码参数结构</param>
        /// <returns>结果集</returns>
        public override Result SelectZCAmt(posVipZCParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion

        #region 积分提现
        /// <summary>
        /// <p>积分提取()</p>
        /// </summary>
        /// <param name="param">条码参数结构</param>
        /// <returns>结果集</returns>
        public override Result VipChangeAmt(posVipZCParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion

        #region 会员零售未收款领取
        /// <summary>
        /// <p>会员零售未收款领取</p>
        /// </summary>
        /// <param name="param">会员参数结构</param>
        /// <returns>结果集</returns>
        public override Result VipNoPaySale(VipSaleParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion

        #region 会员生日标识获取

        /// <summary>
        /// <p>会员生日标识获取</p>
        /// </summary>
        /// <param name="param">会员参数结构</param>
        /// <returns>结果集</returns>
        public override Result VipBirthFlag(VipSaleParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion

        #region 会员领取满赠券
        /// <summary>
        /// <p>查询会员可使用的满减券</p>
        /// </summary>
        /// <param name="param">会员的满减券</param>
        /// <returns>结果集</returns>
        public override Result VipFullCouponList(VipFullCouponListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// <p>会员选择满赠券</p>
        /// </summary>
        /// <param name="param">客户端传过来到满赠参数</param>
        /// <returns>返回结果</returns>
        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion

        #region 会员领取礼品
        /// <summary>
        /// <p>会员领取礼品</p>
        /// </summary>
        /// <param name="param">会员参数结构</param>
        /// <returns>结果集</returns>
        public override Result VipBenefits(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion

        #region 会员消费是否满赠
        /// <summary>
        /// <p>会员消费是否满赠</p>
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion 会员消费是否满赠

        #region 根据会员类型
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion

        #region 根据会员精准査询查询
        public override Result ExactQueryVipInfo(SechParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion
    }
}
