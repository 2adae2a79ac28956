/*
 * Manages member cards stored in pos_t_vip_info through the DbHelperSQL helper: it registers a
 * card together with its opening flow rows, updates a card, tops up a stored-value balance,
 * charges a sale to a card, checks a card password, and searches or pages through member lists.
 * Each override that touches the database first rejects the request unless its softid equals -3.
 * GetVipInfo and both search methods pass their rows through GetVipList. GetVipList sets is_valid
 * from the card's date window, may replace is_saving and is_integral with the rules of the card's
 * viparea through CheckVipInfoForBranch, and calls pr_vippos_NoPayAmt to get each card's owed
 * amount. Balance changes go to the stored procedures pr_vippos_FullAmt and pr_vippos_SaleSpare,
 * and the message each procedure returns decides success. The remaining overrides throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// The class declares no fields, so each call builds its own SQL text and parameter arrays and
    /// keeps no state between calls.
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted T-SQL literal:
            // O'Neil becomes O''Neil. A null value stays null, and AppendFormat then writes it as
            // an empty string, which gives an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            // Checks run in a fixed order: softid, card number, mobile, landline, ID number, then
            // opening balance. The method returns at the first failure with bResult false. Only
            // after all checks pass does it choose the card number and queue three or four insert
            // commands in sqllist. Nothing runs until the whole list is executed at the end, so a
            // rejected request writes no rows.
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            //新增会员，如果没有企业号 不可增加
            if (vipInfo.softid != -3)
            {
                // Only a softid of exactly -3 is accepted. Any other value returns here without a
                // database call, and sErrCode holds the integer value of ErrorCode._4005 written
                // as a string.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode err = ErrorCode._4005;
                result.sErrCode = UtilityHandler.ToStringEx((int)err);
                return result;
            }
            // Holds the card number that is inserted, written into every flow row and returned in
            // oResult. It is the caller's card_id when one is given, otherwise a generated number.
            string brand_no = string.Empty;

            // This builder must still be empty when the generation branch appends its max(card_id)
            // query to it; the checks below use strSqlw so that strSql stays untouched until then.
            StringBuilder strSql = new StringBuilder();
            {
                StringBuilder strSqlw = new StringBuilder();
                ///检查卡号
                strSqlw = new StringBuilder();
                // The clause is built even for a blank card_id, which yields card_id ='' here. The
                // condition below short-circuits before that clause is used.
                strSqlw.AppendFormat(" card_id ='{0}'  and card_status = '0' ", SqlText(vipInfo.card_id));
                // Only rows with card_status '0' count as duplicates, so a card number held by a
                // row in any other status does not block reuse. A blank card_id skips this query
                // and falls through to generation.
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id) && UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSqlw))) > 0)
                {
                    // Validation failures from here on set only errMsg and leave sErrCode unset,
                    // unlike the softid failure above.
                    result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return result;
                }
                ///检查手机号
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    strSqlw = new StringBuilder();
                    // The mobile number is compared with both vip_tel and vip_mobile, so a number
                    // already stored as another active card's landline also blocks the new card.
                    strSqlw.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", SqlText(vipInfo.vip_mobile));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSqlw))) > 0)
                    {
                        // The message names the card that already holds the number. GetVipCardId
                        // receives the same condition rewritten with an @value placeholder,
                        // together with the raw number.
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }

                ///检查固定电话
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    strSqlw = new StringBuilder();
                    // The landline is compared with vip_tel only, not with vip_mobile. This is
                    // narrower than the mobile check above.
                    strSqlw.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", SqlText(vipInfo.vip_tel));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSqlw))) > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }
                ///检查身份证号
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    strSqlw = new StringBuilder();
                    // The ID number counts as a duplicate only against rows with card_status '0'
                    // whose vip_sfz is not null.
                    strSqlw.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", SqlText(vipInfo.vip_sfz));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSqlw))) > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }
                }
                ///检查储值
                if (vipInfo.is_saving == "1")
                {
                    // This check applies only when is_saving is "1": the opening balance must be
                    // at least least_cash. For example, init_spare_cash 50 with least_cash 100 is
                    // rejected, and two equal values pass.
                    if (vipInfo.init_spare_cash < vipInfo.least_cash)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }
                }
            }
            // A supplied card_id is used as given; apart from the duplicate check above, nothing
            // checks its length or format.
            if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
            {
                brand_no = vipInfo.card_id;
            }
            else
            {
                // Only 10-character ids are considered. Among strings of the same length made of
                // digits, the SQL max matches the numeric max; across mixed lengths, a string max
                // would rank "9" above "10000000000".
                strSql.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=10");
                string card_id = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
                if (string.IsNullOrWhiteSpace(card_id))
                {
                    // When no 10-character id exists, numbering starts from ten zeros, so the
                    // first generated card is 0000000001.
                    card_id = "0000000000";
                }
                
                // Converting to a number drops the leading zeros: "0000000123" becomes 123, plus
                // one gives "124". The padding is put back when brand_no is built below.
                string new_card_id = UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(card_id) + 1);
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号1："+card_id+","+new_card_id);
                // The increment has gained a digit. For example, "9999999999" gives "10000000000",
                // which means the 10-character range is used up, so generation moves on to the
                // highest 11-character id.
                if (new_card_id.Length > card_id.Length)///判断新会员卡号长度是否大于原来的，为是获取11位的卡号字段处理。
                {
                    strSql = new StringBuilder();
                    strSql.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=11");
                    // This repeats the same lookup for 11-character ids and starts from eleven
                    // zeros when there is none. The result replaces both card_id and new_card_id,
                    // so the padding step below uses the 11-character width.
                    card_id = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
                    if (string.IsNullOrWhiteSpace(card_id))
                    {
                        card_id = "00000000000";
                    }
                    new_card_id = UtilityHandler.ToStringEx(UtilityHandler.ToInt64Ex(card_id) + 1);
                    Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号2：" + card_id + "," + new_card_id);
                }
                // This keeps the width of the source id by replacing its last new_card_id.Length
                // characters with the new number. For "0000000123" and "124", Remove(7, 3) leaves
                // "0000000", giving "0000000124". In the 11-character case with no existing id,
                // "00000000000" and "1" give "00000000001".
                brand_no = card_id.Remove(card_id.Length - new_card_id.Length, new_card_id.Length) + new_card_id;
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号3：" + brand_no);
            }      
                // The member row fixes several columns rather than taking them from the request:
                // oper_date is getdate(), vip_integral is 0, and parent_id, card_status,
                // income_level and viparea_no are all '0'. Because viparea_no is '0', GetVipList
                // applies no area rules to a new card until it is updated.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
                strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id)");
                // The array position of each parameter must match the index used in the
                // assignments below. Inserting a parameter in the middle shifts every later index,
                // and all of those assignments would then need renumbering.
                SqlParameter[] parameters = {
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
                    new SqlParameter("@vip_start_date",SqlDbType.DateTime),
                    new SqlParameter("@vip_end_date",SqlDbType.DateTime),
                     new SqlParameter("@cm_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@vip_save",SqlDbType.VarChar,1),
                    new SqlParameter("@can_nopay",SqlDbType.VarChar,1),
                      new SqlParameter("@maxowe_amt",SqlDbType.Decimal,9),
                    new SqlParameter("@vip_adviser",SqlDbType.VarChar,4),
                    new SqlParameter("@card_id",SqlDbType.VarChar,20)};

                // A blank date becomes null. Any other date string is parsed by Convert.ToDateTime
                // under the current culture and rewritten as yyyy-MM-dd, which drops the time of
                // day before the value reaches the DateTime parameter.
                string strBirthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string strBirthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
                string strvip_start_date = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
                string strvip_end_date = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
               
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员oper_id：" + vipInfo.oper_id);
                parameters[0].Value = vipInfo.card_type;
                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = strBirthday;
                parameters[9].Value = strBirthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = strvip_start_date;
                parameters[20].Value = strvip_end_date; 
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                // The generated or supplied number is written as card_id, so the stored card
                // matches the value returned in oResult.
                parameters[26].Value = brand_no;

                // The command is only queued here; it runs later with the flow inserts, and it
                // comes first in the list so the member row precedes its flow rows.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                ///插入流水
                strSql = new StringBuilder();
                // Every new card gets this flow row: flow_id 1, oper_type "A", and zero old,
                // operation and new money. cm_branch fills both branch_no and cm_branch.
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,cm_branch,card_type )");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@cm_branch,@card_type )");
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
                    new SqlParameter("@card_type", SqlDbType.VarChar,2)  };
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = 1;
                parameters[2].Value = vipInfo.oper_id;
                // oper_date and update_time in the flow rows come from the request, while the
                // member row uses the server's getdate(), so the two can differ.
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = brand_no;
                parameters[5].Value = "A";
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = 0;
                parameters[9].Value = "新增会员";
                parameters[10].Value = "新增会员";
                parameters[11].Value = vipInfo.update_time;
                parameters[12].Value = vipInfo.cm_branch;
                parameters[13].Value = vipInfo.card_type;

                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));


                // A nonzero opening amount adds two rows, flow_id 2 with oper_type "B" and zero
                // amounts and flow_id 3 with oper_type "P" carrying the amount. Otherwise a single
                // zero "B" row is added, so a card always ends up with flow ids 1 and 2, and also
                // 3 when money was loaded.
                if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_vip_flow(");
                    strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                    strSql.Append(" values (");
                    // visa_amt is fixed at 0 in the SQL text, and give_amt is set to 0 through its
                    // parameter.
                    strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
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
                    new SqlParameter("@sale_man",SqlDbType.VarChar,6),
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),
                    new SqlParameter("@give_amt",SqlDbType.Decimal,14),
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,2)      
                     };
                   
                    parameters[0].Value = vipInfo.cm_branch;
                    // The "B" row has the same fixed values in both branches, apart from
                    // money_type, oper_show and pay_way.
                    parameters[1].Value = 2;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = brand_no;
                    parameters[5].Value = "B";
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = 0;
                    parameters[9].Value = "初始额";
                    parameters[10].Value = "金卡发行:初始储值金额";
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;//礼品卷金额
                    parameters[15].Value = vipInfo.other1;
                    parameters[16].Value = vipInfo.pay_way;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_vip_flow(");
                    strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                    strSql.Append(" values (");
                    strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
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
                    new SqlParameter("@sale_man",SqlDbType.VarChar,6),
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),
                    new SqlParameter("@give_amt",SqlDbType.Decimal,14),
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,2)      
                     };
                   
                    parameters[0].Value = vipInfo.cm_branch;
                    // The "P" row records the load as old 0, operation amount X and new X. For
                    // example, 200 gives 0, 200, 200, and oper_show ends with the amount. The
                    // member insert names no spare_cash column, so within this method the opening
                    // amount appears only in this flow row.
                    parameters[1].Value = 3;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = brand_no;
                    parameters[5].Value = "P";
                    parameters[6].Value = 0;
                     parameters[7].Value = vipInfo.init_spare_cash;
                    parameters[8].Value = vipInfo.init_spare_cash;
                    parameters[9].Value = "前台充值";
                    parameters[10].Value = "金卡发行:初始储值金额" + vipInfo.init_spare_cash;
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;//礼品卷金额
                    parameters[15].Value = vipInfo.other1;
                    parameters[16].Value = vipInfo.pay_way;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                  
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_vip_flow(");
                    // This branch's insert has no pay_way column or parameter, unlike the two
                    // inserts in the branch above.
                    strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
                    strSql.Append(" values (");
                    strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");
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
                    new SqlParameter("@sale_man",SqlDbType.VarChar,6),
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),
                    new SqlParameter("@give_amt",SqlDbType.Decimal,14),
                    new SqlParameter("@other1", SqlDbType.VarChar,60),                    
                     };
                   
                    parameters[0].Value = vipInfo.cm_branch;
                    // The amounts are zero, and the text in money_type and oper_show states a zero
                    // opening amount as a fixed string.
                    parameters[1].Value = 2;
                    parameters[2].Value = vipInfo.oper_id;
                    parameters[3].Value = vipInfo.oper_date;
                    parameters[4].Value = brand_no;
                    parameters[5].Value = "B";
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = 0;
                    parameters[9].Value = "初始额0.00";
                    parameters[10].Value = "金卡发行:初始储值金额0.00";
                    parameters[11].Value = vipInfo.update_time;
                    parameters[12].Value = vipInfo.sale_man;
                    parameters[13].Value = vipInfo.card_type;
                    parameters[14].Value = 0;//礼品卷金额
                    parameters[15].Value = vipInfo.other1;                  
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }



                // Holds the message used when the batch does not report success.
                string log = "新增会员失败";
                // The queued commands run in queue order through ExecuteSqlTranByUp, and any
                // positive result converted to int counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    // The card number goes back to the caller, so a client that left card_id blank
                    // learns the generated one here.
                    result.oResult = brand_no;
                    result.bResult = true;
                    result.errMsg = "成功";
                   
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = log;
                }
                return result;
            
        }


        /// <summary>
        /// 更新会员
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            // Update does not repeat Add's duplicate checks on mobile, landline or ID number, and
            // it lets the request set card_status directly. After the softid check it runs a
            // single UPDATE keyed by card_id.
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "失败";
            //更新会员，如果没有企业号 不可更新
            if (vipInfo.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode err = ErrorCode._4005;
                result.sErrCode = UtilityHandler.ToStringEx((int)err);
                return result;
            }

            // Unlike Add, only null is tested here, not blank. Non-null dates are parsed and
            // rewritten as yyyy-MM-dd. The baby birthday fields are passed through unchanged
            // rather than rewritten.
            string strBirthday = vipInfo.birthday == null ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
            string strBirthday2 = vipInfo.birthday2 == null ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
            string strvip_start_date = vipInfo.vip_start_date == null ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
            string strvip_end_date = vipInfo.vip_end_date == null ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");


        
            // There is no partial update: the statement always assigns all 35 listed columns from
            // the request.
            StringBuilder strSql = new StringBuilder();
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
            // oper_date comes from the request rather than from getdate() as in Add.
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
            // Matches on card_id alone, regardless of card_status.
            strSql.Append(" where card_id=@card_id ");
            // Indices 0 to 34 follow the SET order above and index 35 is card_id. The assignments
            // below depend on this order.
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
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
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
					new SqlParameter("@vip_duty", SqlDbType.VarChar,10),
					new SqlParameter("@vip_star", SqlDbType.VarChar,10),
					new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
					new SqlParameter("@card_id", SqlDbType.VarChar,20)};
         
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
            parameters[13].Value = strvip_start_date;
            parameters[14].Value = strvip_end_date;
            parameters[15].Value = vipInfo.vip_mobile;
            parameters[16].Value = vipInfo.is_saving;
            parameters[17].Value = strBirthday;
            parameters[18].Value = vipInfo.is_integral;
            parameters[19].Value = vipInfo.vip_pass;
            parameters[20].Value = vipInfo.vip_sfz;
            parameters[21].Value = vipInfo.region_no;
            parameters[22].Value = vipInfo.income_level;
            parameters[23].Value = vipInfo.is_marriage;
            parameters[24].Value = vipInfo.baby1_card;
            parameters[25].Value = vipInfo.baby1_sex;
            parameters[26].Value = vipInfo.baby1_birthday;
            parameters[27].Value = vipInfo.baby2_card;
            parameters[28].Value = vipInfo.baby2_sex;
            parameters[29].Value = vipInfo.baby2_birthday;
            parameters[30].Value = vipInfo.vip_active;
            parameters[31].Value = strBirthday2;
            parameters[32].Value = vipInfo.vip_duty;
            parameters[33].Value = vipInfo.vip_star;
            parameters[34].Value = vipInfo.viparea_no;
            parameters[35].Value = vipInfo.card_id;

            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            // A positive result from ExecuteSqlTran counts as success.
            int influceCount = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (influceCount > 0)
            {
                result.bResult = true;
                ErrorCode err = ErrorCode._1000;
                // On success, errMsg and sErrCode both hold the integer value of ErrorCode._1000
                // as text rather than a readable message.
                result.errMsg = UtilityHandler.ToStringEx((int)err);
                result.sErrCode = UtilityHandler.ToStringEx((int)err);
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";
                // Any non-positive result reports "失败" with the integer value of ErrorCode._1009.
                ErrorCode err = ErrorCode._1009;
                result.sErrCode = UtilityHandler.ToStringEx((int)err);
            }
            return result;
        }

        /// <summary>
        /// 检查会员信息是否允许在当前门店使用
        /// </summary>
        /// <param name="vipNo">会员号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="pubBranch">发卡门店</param>
        /// <param name="canSpare">是否允许储值</param>
        /// <param name="canIntegral">是否允许积分</param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {
            // Decides whether a card's viparea lets it be used at branchNo, and reports through
            // canSpare and canIntegral whether saving and points are allowed. The Branch_No value
            // of the area row chooses the rule; an unknown value, a missing area row or an
            // exception all give false.
            bool bFlag = false;
            // Stays empty when no area row is found, so the switch matches no case and the method
            // returns false.
            string allow_jg = string.Empty;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strSql.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] parameters = new SqlParameter[]
                {                   
                   new SqlParameter("@viparea_no",SqlDbType.VarChar,4)     
                };               
                parameters[0].Value = vipareaNo;

                // Only the first row is read. canSpare and canIntegral are overwritten with the
                // area defaults before the switch runs, so the caller's ref variables change even
                // when the method then returns false.
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows.Count >= 0)
                {
                    foreach (DataRow drw in dt.Rows)
                    {
                        allow_jg = UtilityHandler.ToStringEx(drw["Branch_No"]);
                        canSpare = UtilityHandler.ToStringEx(drw["Can_Saving"]);
                        canIntegral = UtilityHandler.ToStringEx(drw["Can_integral"]);
                        break;
                    }
                }
                switch (allow_jg)
                {
                    // "*" allows every branch and keeps the area defaults.
                    case "*":
                        bFlag = true;
                        break;
                    // "0" looks up branch-specific settings for this area and branch. If several
                    // rows come back, the loop leaves the last row's values. The card is allowed
                    // only when at least one row exists; otherwise the area defaults remain and
                    // the result is false.
                    case "0":
                        StringBuilder strSql2 = new StringBuilder();
                        strSql2.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strSql2.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        SqlParameter[] parameters2 = new SqlParameter[]
                        {                   
                        new SqlParameter("@viparea_no",SqlDbType.VarChar,4),
                        new SqlParameter("@branch_jg",SqlDbType.VarChar,4)
                        };
                        parameters2[0].Value = vipareaNo;
                        parameters2[1].Value = branchNo;

                        DataTable dt2 = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql2), parameters2);
                        if (dt2 != null )
                        {
                            if (dt2.Rows.Count > 0)
                            {
                                foreach (DataRow drw in dt2.Rows)
                                {

                                    canSpare = UtilityHandler.ToStringEx(drw["Can_Saving"]);
                                    canIntegral = UtilityHandler.ToStringEx(drw["Can_integral"]);
                                }
                                bFlag = true;
                            }
                           
                        }

                        break;
                    // "1" allows the card only at the branch that issued it, by an exact string
                    // comparison of pubBranch and branchNo.
                    case "1":///发卡门店
                        if (pubBranch == branchNo)
                            bFlag = true;
                        break;
                    // "2" always allows branch "00". Any other branch must have a bi_t_branch_info
                    // row with jmd_dist = '1'.
                    case "2":
                        if (branchNo == "00")
                        {
                            bFlag = true;
                            
                        }
                        else
                        {
                            StringBuilder strSql3 = new StringBuilder();
                            strSql3.Append("select count(1) from bi_t_branch_info ");
                            strSql3.Append(" where  branch_no=@branch_no and jmd_dist='1'");
                            // This reuses the outer parameters variable; the area query that used
                            // it has already run.
                            parameters = new SqlParameter[]
                            {                   
                                new SqlParameter("@branch_no",SqlDbType.VarChar,6)     
                            };
                            parameters[0].Value = branchNo;
                            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql3), parameters)) > 0)
                                bFlag = true;
                            
                        }
                        break;
                }

            }
            catch (Exception e)
            {

                // The exception is logged and swallowed. In every case, bFlag is set to true only
                // as the last step, so an exception leaves it false.
                Log.WriteLog(typeof(BizHuiYuan), e);
            }

            return bFlag;
        }



        public override Result Viprecharge(posVipInfoParam param)
        {
            // Order of steps: softid, card exists with card_status '0', card is a saving card,
            // card read through GetVipInfo, validity window, limits on a negative amount. Only
            // then is the top-up handed to pr_vippos_FullAmt, and the message that procedure
            // returns decides the result.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "充值失败";

            decimal? spare_cash = new decimal?(0);
            decimal? least_cash = new decimal?(0);

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dt = null;
            // The card number is escaped with SqlText and embedded as a literal in the where
            // clause that GetCount receives.
            string vipWhereStr = "card_id = '" + SqlText(param.vip_no) + "' and card_status = '0' ";
            if (DbHelperSQL.GetCount("pos_t_vip_info", vipWhereStr) <= 0)
            {
                result.errMsg = "要提交充值的会员记录不存在！";
                return result;
            }

            // This second check requires is_saving = '1' on the row itself and does not test
            // card_status.
            string str_where = "card_id = '" + SqlText(param.vip_no) + "' and is_saving='1' ";
            if (DbHelperSQL.GetCount("pos_t_vip_info", str_where) <= 0)
            {
                result.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return result;
            }

            //获取储值金额
            if (result != null)
            {
                // Reads the card through GetVipList's path, so is_valid is already set. If no card
                // comes back, the method returns with the default "充值失败" message.
                var viptype = GetVipInfo(param.branch_no, param.vip_no);
                if (viptype == null)
                {
                    return result;
                }
                spare_cash = viptype.spare_cash;
                least_cash = viptype.least_cash;

                //获取有效期是否判断,0不用判断，1需要判断
                if (viptype.valid_control == "1")
                {
                    if (!viptype.is_valid)
                    {
                        result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                        return result;
                    }
                }
                //充值金额小于0时判断储值金额
                if (param.add_cash < 0 && param.add_cash != null)
                {
                    //充值金额小于0时判断余额

                    if (param.add_cash + spare_cash < 0 && param.add_cash != null)
                    {
                        result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                        return result;
                    }

                    if (param.add_cash + spare_cash < least_cash && param.add_cash != null && spare_cash != null && least_cash != null)
                    {
                        result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                        return result;
                    }
                }
            }
            // add_cash goes to the procedure as @fullAmt and give_amt as @giveAmt. The balance
            // itself is changed inside pr_vippos_FullAmt, not in this code.
            SqlParameter[] sqlParm = new SqlParameter[5];
            sqlParm[0] = new SqlParameter("@branchNo", SqlDbType.VarChar, 10);
            sqlParm[1] = new SqlParameter("@userId", SqlDbType.VarChar, 20);
            sqlParm[2] = new SqlParameter("@vipNo", SqlDbType.VarChar, 50);
            sqlParm[3] = new SqlParameter("@fullAmt", SqlDbType.Decimal, 14);
            sqlParm[4] = new SqlParameter("@giveAmt", SqlDbType.Decimal, 14);
            sqlParm[0].Value = param.branch_no;
            sqlParm[1].Value = param.oper_id;
            sqlParm[2].Value = param.vip_no;
            sqlParm[3].Value = param.add_cash;
            sqlParm[4].Value = param.give_amt;

            string message = string.Empty;
            // The procedure's result sets are read under the table name "table1", and any error
            // text comes back through message.
            DataSet dsResult = DbHelperSQL.RunProcedure("pr_vippos_FullAmt", sqlParm, "table1", ref message);

            string strWhere = string.Empty;
            // An empty message counts as success even when no table comes back; oResult is then an
            // empty string, otherwise the first cell of the first table.
            if (string.IsNullOrWhiteSpace(message))
            {
                if (dsResult != null && dsResult.Tables != null && dsResult.Tables.Count>0)
                {
                    dt = dsResult.Tables[0];
                    strWhere = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }
                result.oResult = strWhere;
                result.bResult = true;
                result.errMsg = "充值完成";
               
            }
            else
            {
                result.bResult = false;
                // The procedure's own message is passed to the caller as errMsg.
                result.errMsg = message;
            }


            return result;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vipNo">会员号</param>
        /// <returns></returns>
        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {
            // Returns the first card with this number and card_status '0', with validity, area
            // rules and owed amount filled in by GetVipList. It returns null for a blank number, a
            // missing card, a null table or any exception.
            string str_sql = string.Empty;
            DataTable dt = null;
            pos_t_vip_info vph = null;
            try
            {
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;
                ///联合查询会员及类型是否属性
                str_sql = "select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way" +
                          "  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]" +
                          " where a.card_id=@card_id  and a.card_status='0'  ";
                // The left join keeps cards whose card_type has no row in pos_t_vip_type; such
                // cards come back with null discount and sale_way.
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@card_id", SqlDbType.VarChar, 50);
                parameters[0].Value = vipNo;
                dt = DbHelperSQL.QueryTable(str_sql, parameters);
                if (dt == null)
                    return vph;
                // GetVipList uses its default query_owed_amt of "1", so this single lookup also
                // runs the owed-amount procedure, and the area check when branchNo and viparea_no
                // allow it.
                List<pos_t_vip_info> vphList = GetVipList(branchNo, dt);

                if (vphList != null && vphList.Count > 0)
                {
                    vph = vphList[0];
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and turned into null, so callers cannot tell a lookup
                // error from a missing card.
                vph = null;
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return vph;

        }

        public override Result VipSaleSheet(VipSaleParam param, string key)
        {
            // Charges a sale to the card by running pr_vippos_SaleSpare as a single command built
            // as text. A positive count from ExecuteSqlTranUnCommit means success; otherwise the
            // helper's message, if any, is returned.
            var result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            ///验证企业id是否有效

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<String> listsql = new List<string>();
            StringBuilder mysql = new StringBuilder();
            // Text arguments are escaped with SqlText and wrapped in quotes. sheet_amt is written
            // unquoted, as a numeric argument.
            mysql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(param.branch_no), SqlText(param.user), SqlText(param.sheet_no));
            // The memo gets a fixed prefix before escaping. sale_date is turned into text with
            // Convert.ToString, so its format follows the current culture.
            mysql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(param.vip_no), param.sheet_amt, SqlText("移动端付款；" + param.memo), SqlText(Convert.ToString(param.sale_date)));
            listsql.Add(mysql.ToString());
            if (listsql.Count > 0)
            {
                string message = string.Empty;

                // message is filled by the helper; when the count is not positive, a non-blank
                // message becomes errMsg.
                int effNum = DbHelperSQL.ExecuteSqlTranUnCommit(listsql, ref message);

                if (effNum > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        result.errMsg = message;
                        return result;
                    }
                }

            }
            // The only failure path that reaches here is a non-positive count with a blank
            // message, and it ends with the generic "消费失败！！" message.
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
        /// <summary>
        /// 会员验证
        /// </summary>
        /// <param name="param">会员密码</param>
        /// <param name="key">卡号|次数|随机数</param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {

            // Looks up the card by card_id alone, with any card_status, and compares passwords in
            // memory.
            Result result = new Result();
            result.bResult = false;

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]");
            strSql.Append(" where [card_id]=@vip_no");


            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@vip_no", SqlDbType.VarChar, 30);
            parameters[0].Value = param.vip_no;

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                var info = new pos_t_vip_info();
                info.card_id = UtilityHandler.ToStringEx(dr["card_id"]);
                info.vip_pass = UtilityHandler.ToStringEx(dr["vip_pass"]);
                var pwd = info.vip_pass;
                // Only the card number is logged, never the password.
                Log.WriteDebug(typeof(BizHuiYuan), "验证会员密码: " + info.card_id);
                // A card with a blank stored password accepts any input. Otherwise the comparison
                // is exact and case-sensitive, and a null vip_pwd fails against a stored password.
                if (!string.IsNullOrWhiteSpace(pwd))
                    if (!pwd.Equals(param.vip_pwd))
                    {
                        result.bResult = false;
                        result.errMsg = "密码错误！";
                        return result;
                    }
                result.bResult = true;
                result.errMsg = "验证通过";
            }
            else
            {
                // The message for a missing card differs from the one for a wrong password.
                result.errMsg = "该会员不存在!";
                return result;
            }
            return result;
        }
        



        /// <summary>
        /// 根据会员卡号或者姓名或进销货单号查询会员信息
        /// </summary>
        /// <param name="param">会员查询条件对象</param>
        /// /// <param name="key">卡号|次数|随机数</param>
        /// <returns></returns>
        public override Result SelectVipInfo(SechParam param, string key)
        {

            // querType chooses the match rule: "name" is a prefix on vip_name; "vip_no" is an
            // exact match on card_id, card_inid, vip_mobile or vip_tel; "vipin_id" is an exact
            // match on card_inid; "vip" is a prefix on the ids and phones plus a substring of the
            // name; anything else is the prefix search without the name. Each query returns at
            // most 20 rows with card_status '0'.
            Result result = new Result();
            result.bResult = false;

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            DataTable dt;
            strSql = new StringBuilder();
            if (param.querType == "name")
            {
                strSql.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like @querValue + '%' ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql);
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@querValue", SqlDbType.VarChar, 100);
                // A null querValue becomes "", so the pattern reduces to '%' and the query returns
                // up to 20 cards in no set order.
                parameters[0].Value = param.querValue == null ? "" : param.querValue;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            }
            else
            {
                if (param.querType == "vip_no")
                {
                    // Because four columns are matched, one value can return different cards, for
                    // example one whose card_id and another whose vip_mobile equal it.
                    strSql.Append("SELECT  top 20  aa.* from (");
                    strSql.Append(" SELECT -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql);
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = new SqlParameter("@vip_no", SqlDbType.VarChar, 30);
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                    
                }
                else if (param.querType == "vipin_id")
                {
                    strSql.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql);
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = new SqlParameter("@vipin_id", SqlDbType.VarChar, 30);
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                   
                }
                else if (param.querType == "vip")
                {
                    // Ids and phones must start with the value, while the name may contain it
                    // anywhere.
                    strSql.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    strSql.Append(" and (card_id like (@querValue + '%') or [card_inid] like (@querValue + '%') or vip_tel like (@querValue + '%') or vip_mobile like (@querValue + '%') or vip_name like '%' + @querValue + '%') ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql);
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = new SqlParameter("@querValue", SqlDbType.VarChar, 100);
                    parameters[0].Value = param.querValue == null ? "" : param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
                else
                {
                    strSql.Append(" SELECT top 20 -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    // Same as the "vip" branch but without the name match.
                    strSql.Append("  and (card_id like (@querValue + '%') or [card_inid] like (@querValue + '%') or vip_tel like (@querValue + '%') or vip_mobile like (@querValue + '%')) ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql);
                    SqlParameter[] parameters = new SqlParameter[1];
                    parameters[0] = new SqlParameter("@querValue", SqlDbType.VarChar, 100);
                    parameters[0].Value = param.querValue == null ? "" : param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
            }
            // The mapped list is serialized to JSON with JsonHelp.ToString. bResult is true even
            // when no row matched.
            result.oResult = JsonHelp.ToString(GetVipList(param.branchNo, dt));
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="dt">会员信息表</param>
        /// <param name="query_owed_amt">查询欠款金额</param>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            // The empty list is replaced at once by the mapped rows. The loop below changes each
            // mapped card in place: validity, area flags and owed amount.
            List<pos_t_vip_info> listVip = new List<pos_t_vip_info>();

            listVip = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);
            DateTime? d;
            d = null;
            // These two values are declared outside the loop and passed by ref, so they carry over
            // from card to card. A card only copies them when CheckVipInfoForBranch returns true,
            // and in every true case that call has just set them.
            string is_saving = string.Empty;
            string is_integral = string.Empty;
            DateTime? vip_start_date2 = null;
            if (listVip != null && listVip.Count > 0)
            {
                foreach (pos_t_vip_info vip in listVip)
                {
                    // With valid_control "1", a card is valid only inside the open window start <
                    // now < end. A start of yesterday with an end of tomorrow is valid. A null
                    // start date, or a null end date (the lifted comparison gives false), makes
                    // the card invalid.
                    if (vip.valid_control == "1")
                    {
                        d = vip.vip_end_date;
                        vip_start_date2 = vip.vip_start_date;
                        if ((vip_start_date2 != null && vip_start_date2 < DateTime.Now) && (DateTime.Now < d))
                        {
                            vip.is_valid = true;
                        }
                        else
                        {
                            vip.is_valid = false;
                        }
                    }
                    else
                    {
                        d = null;
                        vip_start_date2 = null;
                        // Any other valid_control value makes the card always valid.
                        vip.is_valid = true;
                    }

                    //按会员控制（是否可储值、积分）
                    if (string.IsNullOrWhiteSpace(branchNo) || string.IsNullOrWhiteSpace(vip.viparea_no) || vip.viparea_no == "0")
                    {
                    }
                    else
                    {
                        // A false result does not hide the card or mark it unusable; it only means
                        // the card keeps its own flags.
                        if (CheckVipInfoForBranch(vip.card_id, branchNo, vip.viparea_no, vip.publish_branch, ref is_saving, ref is_integral))///会员查询参数传值处理赋值
                        {
                            vip.is_integral = is_integral;
                            vip.is_saving = is_saving;
                        }
                    }

                    // Every caller here relies on the default "1", so each card in the list costs
                    // one procedure call, and a full 20-row page makes 20 calls.
                    if (query_owed_amt == "1")//查询欠款
                    {
                        StringBuilder strTotalSql = new StringBuilder();
                        strTotalSql.Append("exec pr_vippos_NoPayAmt @card_id ");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strTotalSql);
                        SqlParameter[] parameters = new SqlParameter[1];
                        parameters[0] = new SqlParameter("@card_id", SqlDbType.VarChar, 20);
                        // A null card_id is sent as "".
                        parameters[0].Value = vip.card_id == null ? "" : vip.card_id;
                        // The procedure's single value is converted with ToDecimalEx and wrapped
                        // as the card's owed_amt.
                        vip.owed_amt = new decimal?(UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strTotalSql), parameters)));
                    }
                }
            }

            return listVip;
        }
      

        public override Result SelectVipList(VipInfoListParam param)
        {
            // The first non-empty filter wins: vip_name, then vip_no, then tel, then where_param;
            // with none of them set, all cards with card_status '0' are paged. Every branch reads
            // view_vip_info rather than the base table, which also supplies give_amt.
            Result result = new Result();
            result.bResult = false;
            List<pos_t_vip_info> listVip = new List<pos_t_vip_info>();

            if (param.softid != -3 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            DataTable dt;
            strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(param.vip_name))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                // is_valid_type is computed in SQL with the same open window GetVipList uses for
                // is_valid, so both values are returned and agree for the same moment.
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -3 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like @vip_name + '%'  ");
                // Pages hold 20 rows ordered by card_id and then vip_mobile. pageIndex 3 gives
                // rows 41 to 60. pageIndex 0 gives -19 to 0, which matches nothing because
                // ROW_NUMBER starts at 1.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员name:" + strSql);
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@vip_name", SqlDbType.VarChar, 100);
                parameters[0].Value = param.vip_name;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            }
            else if (!string.IsNullOrEmpty(param.vip_no))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -3 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // Here the value is a prefix on all four columns, whereas SelectVipInfo's "vip_no"
                // mode requires an exact match.
                strSql.Append(" ([card_id]  like (@vip_no + '%')  or [card_inid]  like (@vip_no + '%') or vip_mobile like (@vip_no + '%')  or  vip_tel like (@vip_no + '%') )  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员no:" + strSql);
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@vip_no", SqlDbType.VarChar, 100);
                parameters[0].Value = param.vip_no;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            }
            else if (!string.IsNullOrEmpty(param.tel))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -3 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // Only the two phone columns are searched, both by prefix.
                strSql.Append("  and (  vip_tel like (@tel + '%') or vip_mobile like (@tel + '%'))  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员tel:" + strSql);
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@tel", SqlDbType.VarChar, 100);
                parameters[0].Value = param.tel;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            }
            else if (!string.IsNullOrEmpty(param.where_param))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -3 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // Prefix on ids and phones, substring on the name, as in SelectVipInfo's "vip"
                // mode.
                strSql.Append("  and (card_id like (@where_param + '%') or [card_inid] like (@where_param + '%') or vip_tel like (@where_param + '%') or vip_mobile like (@where_param + '%') or  vip_name like '%' + @where_param + '%')  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员w:" + strSql);
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@where_param", SqlDbType.VarChar, 100);
                parameters[0].Value = param.where_param;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            }
            else
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -3 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员1:" + strSql);
                // The query has no filter value, so it runs without parameters.
                dt = DbHelperSQL.QueryTable(strSql.ToString());
            }

            // This page's cards go through the same validity, area and owed-amount steps as the
            // other searches, using the request's branch_no.
            listVip = GetVipList(param.branch_no, dt);

            result.oResult = JsonHelp.ToString(listVip);
            result.bResult = true;
            return result;
        }
        #region 方法不
        /// <summary>
        /// These overrides exist only to satisfy the base type. Each one throws the same
        /// NotImplementedException message and does no database work, so callers get an exception
        /// instead of a Result.
        /// </summary>
        public override Result SelectOpenId(VipopenIDParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        public override Result SelectZCAmt(posVipZCParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipChangeAmt(posVipZCParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipNoPaySale(VipSaleParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipBirthFlag(VipSaleParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipFullCouponList(VipFullCouponListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result VipBenefits(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// This sale variant is also unsupported; VipSaleSheet is the sale path this class
        /// provides.
        /// </summary>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        #endregion
        #region 方法不明

        /// <summary>
        /// Unsupported, like the group above; SelectVipInfo's exact "vip_no" and "vipin_id" modes
        /// are the exact lookups this class offers.
        /// </summary>
        public override Result ExactQueryVipInfo(SechParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
#endregion
    }
}
