/*
 * Manages member-card records in SQL Server tables such as pos_t_vip_info and pos_t_vip_flow:
 * issuing a card, editing it, adding stored value, charging a sale, checking a password, and
 * searching or paging through cards. Each implemented override first rejects a request whose
 * softid is not -31, then either sends statements to DbHelperSQL or calls a stored procedure. Add
 * queues the card insert and its flow rows into one list and runs them together, so they succeed
 * or fail as a batch. All lookup paths feed their rows through GetVipList, which works out
 * validity, branch-specific saving and points rights (via CheckVipInfoForBranch) and owed amount
 * for each card. Outcomes are reported through Result objects: bResult, errMsg, sometimes
 * sErrCode, and oResult, which holds either a card number or a JSON list. Other overrides throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 会员信息BLL
    /// </summary>


    public class BizHuiYuan : IVipInfo
    {
        #region 会员入库
        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="vipInfo">会员对象</param>
        /// <returns>新会员卡号</returns>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            // Add checks the softid, picks a card number (it generates one when none is given,
            // otherwise it checks the given one is free), checks that phone and ID numbers are
            // unique among active cards, and checks the saving floor. It then queues the card
            // insert and two or three flow rows and runs them through ExecuteSqlTranByUp. On
            // success the new card number goes back in oResult.
            Result r = new Result();
            r.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // Any softid other than -31 stops the request here and returns the no-company error
            // code, before any database work happens.
            if (vipInfo.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                r.sErrCode = ((int)ErrorCode.tip_erorr_nocompanyid).ToStringEx();
                return r;
            }
            // cardId stays empty when the caller supplied card_id. In that case it is only filled
            // in after the uniqueness checks below.
            string cardId = string.Empty;
            if (string.IsNullOrWhiteSpace(vipInfo.card_id))
            {

                StringBuilder strSqlcardId = new StringBuilder();
                // Only 10-character card numbers are considered. For digit strings of equal
                // length, the text maximum is the same as the numeric maximum, so this returns the
                // highest 10-digit card.
                strSqlcardId.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=10");

                string strResult = DbHelperSQL.GetSingle(strSqlcardId.ToString()).ToStringEx();
                if (string.IsNullOrWhiteSpace(strResult))
                {
                    // An empty result means no 10-digit card exists yet. The seed of ten zeros
                    // makes the first generated number "0000000001".
                    strResult = "0000000000";
                }
                // The maximum is parsed, incremented and turned back into text, which drops the
                // leading zeros. For example, "0000000123" becomes 124, giving "124".
                string strNewCardId = (strResult.ToInt64Ex() + 1).ToStringEx();
                Log.WriteDebug(this.GetType(), "获取会员卡号2：" + strResult + "," + strNewCardId);

                // The new number can only be longer than the old text when the 10-digit range is
                // used up. For example, "9999999999" + 1 = "10000000000" has 11 characters, so the
                // search moves to 11-character cards and does the same thing there.
                if (strNewCardId.Length > strResult.Length)
                {
                    strSqlcardId = new StringBuilder();
                    strSqlcardId.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=11");
                    strResult = DbHelperSQL.GetSingle(strSqlcardId.ToString()).ToStringEx();
                    if (string.IsNullOrWhiteSpace(strResult))
                    {
                        strResult = "00000000000";
                    }
                    strNewCardId = (strResult.ToInt64Ex() + 1).ToStringEx();
                    Log.WriteDebug(this.GetType(), "获取会员卡号2：" + strResult + "," + strNewCardId);
                }

                // The leading zeros are put back by replacing the right-hand digits of the old
                // maximum with the new number. For example, "0000000123" with "124" keeps
                // "0000000" and gives "0000000124". The result keeps the old length.
                cardId = strResult.Remove(strResult.Length - strNewCardId.Length, strNewCardId.Length) + strNewCardId;
                Log.WriteDebug(this.GetType(), "获取会员卡号3：" + cardId);
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                // A supplied card number is rejected only if an active card (card_status '0')
                // already uses it. Cards in any other status do not block it.
                strSql.Append(" card_id =@value  and card_status = '0' ");

                if (GetVipCount(strSql.ToStringEx(), vipInfo.card_id) > 0)
                {
                    r.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return r;
                }
            }
            {
                StringBuilder strSql;

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    strSql = new StringBuilder();
                    // The mobile number is tested against both the tel and mobile columns of
                    // active cards. A number already stored as someone's landline therefore also
                    // counts as taken.
                    strSql.Append(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ");
                    if (GetVipCount(strSql.ToStringEx(), vipInfo.vip_mobile) > 0)
                    {
                        // The message names the holding card by passing the same condition and
                        // value to GetVipCardId.
                        r.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(strSql.ToStringEx(), vipInfo.vip_mobile) + "]中";
                        return r;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    strSql = new StringBuilder();
                    // The landline is checked only against vip_tel, unlike the mobile check above,
                    // which looks at both columns.
                    strSql.Append(" vip_tel =@value  and vip_tel is not null and card_status = '0' ");
                    if (GetVipCount(strSql.ToStringEx(), vipInfo.vip_tel) > 0)
                    {
                        r.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(strSql.ToStringEx(), vipInfo.vip_tel) + "]中";
                        return r;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    strSql = new StringBuilder();
                    // ID numbers must also be unique among active cards. Blank values skip all
                    // three of these checks.
                    strSql.Append("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ");
                    if (GetVipCount(strSql.ToStringEx(), vipInfo.vip_sfz) > 0)
                    {
                        r.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId(strSql.ToStringEx(), vipInfo.vip_sfz) + "]中";
                        return r;
                    }
                }

                if (vipInfo.is_saving == "1")
                {
                    // For a stored-value card, an opening balance below the floor amount is
                    // refused. The test only fires when both amounts are present. For example,
                    // init_spare_cash 50 with least_cash 100 is rejected, while a missing
                    // least_cash lets the request through.
                    if (vipInfo.init_spare_cash < vipInfo.least_cash && vipInfo.init_spare_cash.HasValue && vipInfo.least_cash.HasValue)
                    {
                        r.errMsg = "保底金额不能大于余额!";
                        return r;
                    }
                }

                // When the caller supplied the card number, cardId is still empty at this point,
                // so it takes the supplied value. The insert and flow rows below all use cardId.
                if (string.IsNullOrWhiteSpace(cardId))
                    cardId = vipInfo.card_id;
            }

           
            #region 会员信息

            // The card row is written with several fixed values: zero points, parent_id '0',
            // active status '0', income_level '0' and viparea_no '0'. oper_date comes from the
            // database clock, not from the request.
            StringBuilder strSql1 = new StringBuilder();

            strSql1.Append("insert into pos_t_vip_info(");
            strSql1.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
            strSql1.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
            strSql1.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id)");
            strSql1.Append(" values (");
            strSql1.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
            strSql1.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
            strSql1.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id)");
            // The position of each parameter in this array must match the index used in the
            // assignments below. Inserting or removing an entry shifts every later index.
            SqlParameter[] parameters1 = {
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
					new SqlParameter("@publish_branch",SqlDbType.VarChar,6),
					new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					new SqlParameter("@vip_pass", SqlDbType.VarChar,10),
					new SqlParameter("@is_integral", SqlDbType.VarChar,1),
					new SqlParameter("@card_inid",SqlDbType.VarChar,30),
					new SqlParameter("@is_saving",SqlDbType.VarChar,1),
					new SqlParameter("@region_no",SqlDbType.VarChar,4),
					new SqlParameter("@other1",SqlDbType.VarChar,250),
					new SqlParameter("@valid_control",SqlDbType.VarChar,1),
					new SqlParameter("@vip_start_date",SqlDbType.DateTime),
					new SqlParameter("@vip_end_date",SqlDbType.DateTime),
					new SqlParameter("@cm_branch",SqlDbType.VarChar,6),
					new SqlParameter("@vip_save",SqlDbType.VarChar,1),
					new SqlParameter("@can_nopay",SqlDbType.VarChar,1),
					new SqlParameter("@maxowe_amt",SqlDbType.Decimal,9),
					new SqlParameter("@vip_adviser",SqlDbType.VarChar,4),
					new SqlParameter("@card_id",SqlDbType.VarChar,20)
					};
            // Each optional date is read with Convert.ToDateTime and turned into "yyyy-MM-dd"
            // text, which removes any time-of-day part. A blank string becomes null, and text that
            // cannot be parsed throws FormatException.
            string birthday;
            if (string.IsNullOrWhiteSpace(vipInfo.birthday))
            {
                birthday = null;
            }
            else
            {
                DateTime date = Convert.ToDateTime(vipInfo.birthday);
                birthday = date.ToString("yyyy-MM-dd");
            }
            string birthday2;
            if (string.IsNullOrWhiteSpace(vipInfo.birthday2))
            {
                birthday2 = null;
            }
            else
            {
                DateTime date = Convert.ToDateTime(vipInfo.birthday2);
                birthday2 = date.ToString("yyyy-MM-dd");
            }
            string vip_start_date;
            if (string.IsNullOrWhiteSpace(vipInfo.vip_start_date))
            {
                vip_start_date = null;
            }
            else
            {
                DateTime date = Convert.ToDateTime(vipInfo.vip_start_date);
                vip_start_date = date.ToString("yyyy-MM-dd");
            }

            string vip_end_date;
            if (string.IsNullOrWhiteSpace(vipInfo.vip_end_date))
            {
                vip_end_date = null;
            }
            else
            {
                DateTime date = Convert.ToDateTime(vipInfo.vip_end_date);
                vip_end_date = date.ToString("yyyy-MM-dd");
            }
            Log.WriteDebug(this.GetType(), "获取会员oper_id：" + vipInfo.oper_id);
            // These indexes follow the order of parameters1 exactly. Index 26 carries cardId, the
            // generated or supplied number, rather than vipInfo.card_id.
            parameters1[0].Value = vipInfo.card_type;
            parameters1[1].Value = vipInfo.vip_mobile;
            parameters1[2].Value = vipInfo.vip_name;
            parameters1[3].Value = vipInfo.vip_sex;
            parameters1[4].Value = vipInfo.vip_sfz;
            parameters1[5].Value = vipInfo.vip_add;
            parameters1[6].Value = vipInfo.vip_zip;
            parameters1[7].Value = vipInfo.vip_email;
            parameters1[8].Value = birthday;
            parameters1[9].Value = birthday2;
            parameters1[10].Value = vipInfo.publish_branch;
            parameters1[11].Value = vipInfo.oper_id;
            parameters1[12].Value = vipInfo.vip_pass;
            parameters1[13].Value = vipInfo.is_integral;
            parameters1[14].Value = vipInfo.card_inid;
            parameters1[15].Value = vipInfo.is_saving;
            parameters1[16].Value = vipInfo.region_no;
            parameters1[17].Value = vipInfo.other1;
            parameters1[18].Value = vipInfo.valid_control;
            parameters1[19].Value = vip_start_date;
            parameters1[20].Value = vip_end_date;
            parameters1[21].Value = vipInfo.cm_branch;
            parameters1[22].Value = vipInfo.vip_save;
            parameters1[23].Value = vipInfo.can_nopay;
            parameters1[24].Value = vipInfo.maxowe_amt;
            parameters1[25].Value = vipInfo.vip_adviser;
            parameters1[26].Value = cardId;
           
            // Nothing runs yet. The statement is only queued so that it runs in the same batch as
            // the flow rows.
            sqllist.Add(new CommandInfo(strSql1.ToString(), parameters1));
            #endregion

            #region 会员卡操作流水
            // The first flow row records the card's creation: flow_id 1, oper_type "A" and all
            // money columns at zero. Unlike the card row, it takes oper_date and update_time from
            // the request.
            strSql1 = new StringBuilder();
            strSql1.Append("insert into pos_t_vip_flow(");
            strSql1.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,cm_branch,card_type )");
            strSql1.Append(" values (");
            strSql1.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@cm_branch,@card_type )");
            SqlParameter[] parameters2 = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id",SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show",SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2)

					};
            parameters2[0].Value = vipInfo.cm_branch;
            parameters2[1].Value = 1;
            parameters2[2].Value = vipInfo.oper_id;
            parameters2[3].Value = vipInfo.oper_date;
            parameters2[4].Value = cardId;
            parameters2[5].Value = "A";
            parameters2[6].Value = 0;
            parameters2[7].Value = 0;
            parameters2[8].Value = 0;
            parameters2[9].Value = "新增会员";
            parameters2[10].Value = "新增会员";
            parameters2[11].Value = vipInfo.update_time;
            parameters2[12].Value = vipInfo.cm_branch;
            parameters2[13].Value = vipInfo.card_type;

            sqllist.Add(new CommandInfo(strSql1.ToString(), parameters2));

            // A null or zero opening balance takes the else branch, which writes one zero "B" row.
            // Any other amount writes a zero "B" row and then a "P" row that carries the money.
            if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
            {
                #region 会员卡操作流水
                strSql1 = new StringBuilder();
                strSql1.Append("insert into pos_t_vip_flow(");
                strSql1.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql1.Append(" values (");
                strSql1.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
                SqlParameter[] parameters21 = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id",SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show",SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2)
					};
                // Flow row 2 (type "B") records the opening-amount event with all money columns at
                // zero. The actual amount goes on row 3.
                parameters21[0].Value = vipInfo.cm_branch;
                parameters21[1].Value = 2;
                parameters21[2].Value = vipInfo.oper_id;
                parameters21[3].Value = vipInfo.oper_date;
                parameters21[4].Value = cardId;
                parameters21[5].Value = "B";
                parameters21[6].Value = 0;
                parameters21[7].Value = 0;
                parameters21[8].Value = 0;
                parameters21[9].Value = "初始额";
                parameters21[10].Value = "金卡发行:初始储值金额";
                parameters21[11].Value = vipInfo.update_time;
                parameters21[12].Value = vipInfo.sale_man;
                parameters21[13].Value = vipInfo.card_type;
                parameters21[14].Value = 0;
                parameters21[15].Value = vipInfo.other1;
                parameters21[16].Value = vipInfo.pay_way;

                sqllist.Add(new CommandInfo(strSql1.ToString(), parameters21));

                #region 会员卡操作流水
                strSql1 = new StringBuilder();
                strSql1.Append("insert into pos_t_vip_flow(");
                strSql1.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql1.Append(" values (");
                strSql1.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
                SqlParameter[] parameters31 = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id",SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show",SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2)
					};
                // Flow row 3 (type "P") books the opening top-up, starting from zero. For example,
                // init_spare_cash 200 gives old_money 0, oper_money 200 and new_money 200, and the
                // text "金卡发行:初始储值金额200".
                parameters31[0].Value = vipInfo.cm_branch;
                parameters31[1].Value = 3;
                parameters31[2].Value = vipInfo.oper_id;
                parameters31[3].Value = vipInfo.oper_date;
                parameters31[4].Value = cardId;
                parameters31[5].Value = "P";
                parameters31[6].Value = 0;
                parameters31[7].Value = vipInfo.init_spare_cash;
                parameters31[8].Value = vipInfo.init_spare_cash;
                parameters31[9].Value = "前台充值";
                parameters31[10].Value = "金卡发行:初始储值金额" + vipInfo.init_spare_cash;
                parameters31[11].Value = vipInfo.update_time;
                parameters31[12].Value = vipInfo.sale_man;
                parameters31[13].Value = vipInfo.card_type;
                parameters31[14].Value = 0;
                parameters31[15].Value = vipInfo.other1;
                parameters31[16].Value = vipInfo.pay_way;
                sqllist.Add(new CommandInfo(strSql1.ToString(), parameters31));
                #endregion
                #endregion
            }
            else
            {
                #region 会员卡操作流水
                strSql1 = new StringBuilder();
                strSql1.Append("insert into pos_t_vip_flow(");
                // This zero-balance variant leaves pay_way out of both the column list and the
                // parameters. It still uses flow_id 2 and type "B".
                strSql1.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
                strSql1.Append(" values (");
                strSql1.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");
                SqlParameter[] parameters41 = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@card_id",SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@old_money", SqlDbType.Decimal,9),
					new SqlParameter("@oper_money", SqlDbType.Decimal,9),
					new SqlParameter("@new_money", SqlDbType.Decimal,9),
					new SqlParameter("@money_type", SqlDbType.VarChar,30),
					new SqlParameter("@oper_show",SqlDbType.VarChar,60),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60)




					};
                parameters41[0].Value = vipInfo.cm_branch;
                parameters41[1].Value = 2;
                parameters41[2].Value = vipInfo.oper_id;
                parameters41[3].Value = vipInfo.oper_date;
                parameters41[4].Value = cardId;
                parameters41[5].Value = "B";
                parameters41[6].Value = 0;
                parameters41[7].Value = 0;
                parameters41[8].Value = 0;
                parameters41[9].Value = "初始额0.00";
                parameters41[10].Value = "金卡发行:初始储值金额0.00";
                parameters41[11].Value = vipInfo.update_time;
                parameters41[12].Value = vipInfo.sale_man;
                parameters41[13].Value = vipInfo.card_type;
                parameters41[14].Value = 0;
                parameters41[15].Value = vipInfo.other1;
                sqllist.Add(new CommandInfo(strSql1.ToString(), parameters41));
                #endregion
            }

            #endregion

            string error = string.Empty;
            // All queued statements, two or three flow rows plus the card row, are passed together
            // to ExecuteSqlTranByUp. Any result above zero counts as success and returns the card
            // number.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                r.oResult = cardId;
                r.bResult = true;
                r.errMsg = "成功";

                
            }
            else
            {
                r.bResult = false;
                r.errMsg = error;
            }
            return r;
        }
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="vipInfo">会员对象</param>
        /// <returns></returns>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            // Update overwrites one card row, chosen by card_id, with the caller's values for
            // every listed column and reports the outcome as an error-code number.
            Result r = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            r.bResult = false;
            r.errMsg = "失败";
            // The softid rule here is the same as in Add: anything other than -31 is refused with
            // the no-company code.
            if (vipInfo.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                r.sErrCode = ((int)ErrorCode.tip_erorr_nocompanyid).ToStringEx();
                return r;
            }
            string birthday;
            // Only null counts as missing here. Any other value, even an empty one, goes to
            // Convert.ToDateTime and is reduced to "yyyy-MM-dd".
            if (vipInfo.birthday == null)
            {
                birthday = null;
            }
            else
            {
                birthday = Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
            }
            string birthday2;
            if (vipInfo.birthday2 == null)
            {
                birthday2 = null;
            }
            else
            {
                birthday2 = Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
            }
            string vip_start_date;
            if (vipInfo.vip_start_date == null)
            {
                vip_start_date = null;
            }
            else
            {
                vip_start_date = Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
            }
            string vip_end_date;
            if (vipInfo.vip_end_date == null)
            {
                vip_end_date = null;
            }
            else
            {
                vip_end_date = Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
            }
           
            // Every listed column is set from the request, including card_status, oper_date and
            // vip_pass. A field the caller leaves empty overwrites the stored value with that
            // empty value. The where clause matches card_id in any status.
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
            strSql.Append(" where card_id=@card_id ");
            // The order of this array must match the assignments below. Index 35 is card_id, which
            // is used only in the where clause.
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
					new SqlParameter("@card_id",SqlDbType.VarChar,20)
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
            parameters[13].Value = vip_start_date;
            parameters[14].Value = vip_end_date;
            parameters[15].Value = vipInfo.vip_mobile;
            parameters[16].Value = vipInfo.is_saving;
            parameters[17].Value = birthday;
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
            parameters[31].Value = birthday2;
            parameters[32].Value = vipInfo.vip_duty;
            parameters[33].Value = vipInfo.vip_star;
            parameters[34].Value = vipInfo.viparea_no;
            parameters[35].Value = vipInfo.card_id;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            // One update statement is run in a transaction list. A result above zero is treated as
            // success.
            int Result = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (Result > 0)
            {
                r.bResult = true;
                // On success, errMsg and sErrCode both carry the numeric success code as text, not
                // a readable message.
                r.errMsg = ((int)ErrorCode.tip_card_modify_success).ToStringEx();
                r.sErrCode = ((int)ErrorCode.tip_card_modify_success).ToStringEx();
            }
            else
            {
                r.bResult = false;
                r.errMsg = "失败";
                r.sErrCode = ((int)ErrorCode.tip_card_modify_error).ToStringEx();
            }
            return r;
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            // Viprecharge checks that the card is active, is a stored-value card and has not
            // expired, and guards negative top-ups against the balance and floor. It then hands
            // the movement to the stored procedure pr_vippos_FullAmt_saleman.
            Result r = new Result();
            r.bResult = false;
            r.errMsg = "充值失败";

            if (param.softid != -31 || param.softid == null)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // The card must exist in active status '0'. Otherwise no top-up is attempted.
            if (GetVipCount("card_id = @value and card_status = '0' ", param.vip_no) <= 0)
            {
                r.errMsg = "要提交充值的会员记录不存在！";
                return r;
            }
            // This second count checks only is_saving. Together with the check above, it ensures
            // the card is active and accepts stored value.
            if (GetVipCount("card_id = @value and is_saving='1' ", param.vip_no) <= 0)
            {
                r.errMsg = "【"+param.vip_no+"】不是储值卡号!";
                return r;
            }
            decimal? spare_cash = 0;//余额
            decimal? least_cash = 0;//保底金额
            // GetVipInfo also fills is_valid and the owed amount. If it returns null, the method
            // exits with the default "充值失败" message.
            pos_t_vip_info vipinfo = GetVipInfo(param.branch_no, param.vip_no);
            if (vipinfo != null)
            {
                spare_cash = vipinfo.spare_cash;
                least_cash = vipinfo.least_cash;
            }
            else
            {
                return r;
            }
            // Expiry is enforced only for cards with valid_control "1". is_valid is computed in
            // GetVipList from the start and end dates.
            if (vipinfo.valid_control == "1")
            {
                if (!vipinfo.is_valid)
                {
                    r.errMsg = "卡号【"+param.vip_no+"】已过期，请延长时间再进行充值!";
                    return r;
                }
            }

            // Only negative amounts are checked. The balance after the change must be at least
            // zero and at least least_cash. For example, a spare_cash of 100, least_cash of 30 and
            // add_cash of -80 leaves 20, which is rejected. Positive top-ups skip both tests.
            if (param.add_cash < 0 && param.add_cash != null)
            {
                if (param.add_cash + spare_cash < 0 && (param.add_cash + spare_cash) != null)
                {
                    r.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return r;
                }
                if (param.add_cash + spare_cash < least_cash && (param.add_cash + spare_cash) != null && least_cash != null)
                {
                    r.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【"+ least_cash +"】！";
                    return r;
                }
                
            }
            // The amount, memo and operator go to the stored procedure as parameters. The balance
            // is updated inside the procedure, not here.
            SqlParameter[] parameters = {
                                   new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                   new SqlParameter("@sUser",SqlDbType.VarChar,20),
                                   new SqlParameter("@vipNo",SqlDbType.VarChar,50),
                                   new SqlParameter("@fullAmt",SqlDbType.Decimal,14), 
                                   new SqlParameter("@sMemo",SqlDbType.VarChar,60), 
                                   new SqlParameter("@saledate",SqlDbType.DateTime), 
                               };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.oper_id;
            parameters[2].Value = param.vip_no;
            parameters[3].Value = param.add_cash;
            parameters[4].Value = param.add_memo;
            // The sale date is the server's current local time, formatted as text to the
            // millisecond.
            parameters[5].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string error = string.Empty;

            // Any error text from the procedure comes back through the ref argument. An empty
            // error string is what marks success below.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", parameters, "table1", ref error);
            string out_no = string.Empty;
            if (string.IsNullOrWhiteSpace(error))
            {

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {

                    DataTable dt = ds.Tables[0];
                    // The first cell of the first result table is returned in oResult as the
                    // procedure's output number. If no table comes back, oResult is an empty
                    // string.
                    out_no = dt.Rows[0][0].ToStringEx();
                }
                r.oResult = out_no;
                r.bResult = true;
                r.errMsg = "充值完成";
               
            }
            else
            {
                r.bResult = false;
                r.errMsg = error;
            }
            return r;
        }

        /// <summary>
        /// 按条件统计会员记录数
        /// </summary>
        /// <param name="strWhere">条件，取值参数为@value</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        private int GetVipCount(string strWhere, string value)
        {
            // strWhere is pasted directly into the statement, and only @value is bound. Callers
            // pass fixed condition text that uses @value. A null value is bound as an empty
            // string.
            SqlParameter[] parameters = {
                                   new SqlParameter("@value",SqlDbType.VarChar,100)
                               };
            parameters[0].Value = value ?? string.Empty;
            return DbHelperSQL.GetSingle("select count(1) from pos_t_vip_info where " + strWhere, parameters).ToIntEx();
        }
        #endregion

        #region 会员查询
        /// <summary>
        /// 获取会员卡内容
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="vipNo">卡号</param>
        /// <returns></returns>
        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {

            // GetVipInfo loads at most one active card, joined to its card type for discount and
            // sale_way. The row goes through GetVipList, so validity, branch rights and owed
            // amount are also filled in.
            string sqlRest = string.Empty;
            DataTable dt = null;
            pos_t_vip_info vInfo = null;
            try
            {
                // A blank card number returns null without querying.
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;
                sqlRest = "select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id=@card_id  and a.card_status='0'  ";
                SqlParameter[] parameters = {
                                   new SqlParameter("@card_id",SqlDbType.VarChar,100)
                               };
                parameters[0].Value = vipNo;
                dt = DbHelperSQL.QueryTable(sqlRest, parameters);

                if (dt == null)
                    return vInfo;
                // GetVipList is called with its default query_owed_amt of "1", so this single
                // lookup also runs the owed-amount procedure.
                List<pos_t_vip_info> lst = GetVipList(branchNo, dt);
                if (lst != null && lst.Count > 0)
                {
                    vInfo = lst[0];
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a null result, so callers cannot tell a
                // failure apart from a card that does not exist.
                vInfo = null;
                Log.WriteLog(this.GetType(), ex);
            }
            return vInfo;
        }
        #endregion


        /// <summary>
        /// 消费扣款
        /// </summary>
        /// <param name="param">会员消费单</param>
        /// <returns></returns>
        public override Result VipSaleSheet(VipSaleParam param,string key)
        {
            // VipSaleSheet charges a sale against a card's stored value by running
            // pr_vippos_SaleSpare through ExecuteSqlTranUnCommit and turns the outcome into a
            // success or failure message.
            Result r = new Result();

            r.bResult = false;
            r.errMsg = "失败";
            // The softid rule is the same as in the other entry points.
            if (param.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            List<string> sql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // The procedure call is built as literal text. Each value is wrapped in single quotes
            // after SqlText doubles any quotes inside it. The memo always gets the "移动端付款；"
            // prefix.
            strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(param.branch_no), SqlText(param.user), SqlText(param.sheet_no));
            strSql.AppendFormat("'{0}','{1}','{2}','{3}'", SqlText(param.vip_no), SqlText(param.sheet_amt), SqlText("移动端付款；" + param.memo), SqlText(param.sale_date));
            sql.Add(strSql.ToStringEx());

            if (sql.Count > 0)
            {
                string strResult = string.Empty;
                // A result above zero marks success. Otherwise a non-empty strResult is returned
                // as the error message, and an empty one falls through to the generic "消费失败！！".
                int rt = DbHelperSQL.ExecuteSqlTranUnCommit(sql, ref strResult);

                if (rt > 0)
                {
                    r.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(strResult))
                    {
                        r.errMsg = strResult;
                        return r;
                    }
                }
            }

            if (!r.bResult)
            {
                r.errMsg = "消费失败！！";
            }
            else
            {
                r.errMsg = "消费成功！";
            }

            return r;
        }

        /// <summary>
        /// 转为可放入SQL单引号中的文本
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null into an empty string, and each single quote is doubled.
            // For example, O'Neil becomes O''Neil, which stays one literal inside the quotes built
            // above.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 小程序服务
    
        /// <summary>
        /// 密码验证 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {
            // SelectVipPwd finds the card by number and compares the given password with the
            // stored one.
            Result r = new Result();
            r.bResult = false;

            if (param.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            StringBuilder sb = new StringBuilder();

            // The lookup is by card_id alone, with no status filter, so a card in any status can
            // pass.
            sb.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");

            SqlParameter[] parameters = {
                                   new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                  
                               };
            parameters[0].Value = param.vip_no;
            DataTable dt = DbHelperSQL.QueryTable(sb.ToStringEx(), parameters);

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                DataRow row = dt.Rows[0];
                pos_t_vip_info model = new pos_t_vip_info();
                model.card_id = row["card_id"].ToStringEx();
                model.vip_pass = row["vip_pass"].ToStringEx();

                string pwd = model.vip_pass;

                Log.WriteDebug(this.GetType(), "密码验证: " + model.card_id);

                // A blank stored password lets any input through. Otherwise the comparison is an
                // exact, case-sensitive string match. For example, stored "1234" with input "1234
                // " fails.
                if (!string.IsNullOrWhiteSpace(pwd) && !pwd.Equals(param.vip_pwd))
                {
                    r.bResult = false;
                    r.errMsg = "密码错误！";
                    return r;
                }
                r.bResult = true;
                r.errMsg = "验证通过";
            }
            else
            {
                r.errMsg = "该会员不存在!";
                return r;
            }
            return r;
        }
        #endregion

        #region 会员列表
        /// <summary>
        /// 查询会员信息（最多20条）
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectVipInfo(SechParam param, string key)
        {
            // SelectVipInfo returns up to 20 active cards matching one of several search modes,
            // picked by querType, as a JSON list that includes owed amounts.
            Result r = new Result();
            r.bResult = false;

            if (param.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            // This column list is shared by every search mode. softid is a constant -31 in each
            // row, and region_name comes from the left-joined region table.
            string columns = "-31 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]"
                + " ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no"
                + " ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ";
            // A null querValue becomes empty text for the LIKE patterns. An empty prefix pattern
            // "%" then matches every non-null value.
            string querValue = param.querValue ?? string.Empty;

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters;
            // The "name" mode matches names that start with the search value.
            if (param.querType == "name")
            {
                strSql.Append(" SELECT top 20 " + columns);
                strSql.Append(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like @vip_name ");
                parameters = new SqlParameter[] {
                                   new SqlParameter("@vip_name",SqlDbType.VarChar,100)
                               };
                parameters[0].Value = querValue + "%";
            }
            else if (param.querType == "vip_no")
            {
                // The "vip_no" mode needs an exact match on card number, inner card number, mobile
                // or landline. The 20-row limit is applied to the outer query.
                strSql.Append("SELECT  top 20  aa.* from (");
                strSql.Append(" SELECT " + columns);
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                parameters = new SqlParameter[] {
                                   new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                               };
                parameters[0].Value = param.querValue;
            }
            else if (param.querType == "vipin_id")
            {
                // The "vipin_id" mode needs an exact match on card_inid only.
                strSql.Append(" SELECT top 20 " + columns);
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                parameters = new SqlParameter[] {
                                   new SqlParameter("@vipin_id",SqlDbType.VarChar,30)
                               };
                parameters[0].Value = param.querValue;
            }
            else if (param.querType == "vip")
            {
                // The "vip" mode uses prefix matches on the number and phone columns, plus a match
                // anywhere inside the name.
                strSql.Append(" SELECT top 20 " + columns);
                strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                strSql.Append("  and (card_id like @prefix or [card_inid] like @prefix or vip_tel like @prefix or vip_mobile like @prefix or  vip_name like @contains) ");
                parameters = new SqlParameter[] {
                                   new SqlParameter("@prefix",SqlDbType.VarChar,100),
                                   new SqlParameter("@contains",SqlDbType.VarChar,100)
                               };
                parameters[0].Value = querValue + "%";
                parameters[1].Value = "%" + querValue + "%";
            }
            else
            {
                // Any other querType uses the prefix matches on number and phone columns without
                // the name match.
                strSql.Append(" SELECT top 20 " + columns);
                strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                strSql.Append("  and (card_id like @prefix or [card_inid] like @prefix or vip_tel like @prefix or vip_mobile like @prefix) ");
                parameters = new SqlParameter[] {
                                   new SqlParameter("@prefix",SqlDbType.VarChar,100)
                               };
                parameters[0].Value = querValue + "%";
            }
            Log.WriteDebug(this.GetType(), "会员:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            // Owed amounts are always computed here, because "1" is passed. branchNo controls
            // whether branch rights override is_saving and is_integral.
            r.oResult = JsonHelp.ToString<List<pos_t_vip_info>>(GetVipList(param.branchNo, dt, "1"));
            r.bResult = true;
            return r;
        }

        /// <summary>
        /// 会员表转为会员列表，并计算有效期、门店储值积分权限、欠款
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="dt">会员表</param>
        /// <param name="query_owed_amt">是否查询欠款，1查询</param>
        /// <returns></returns>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            // GetVipList maps table rows to pos_t_vip_info objects, then fills in is_valid,
            // branch-specific saving and points flags, and optionally the owed amount for each
            // card.
            List<pos_t_vip_info> lst = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);
            // canSpare and canIntegral are declared once and reused for every card. They are
            // copied onto a card only when CheckVipInfoForBranch returns true for that card.
            string canSpare = string.Empty;
            string canIntegral = string.Empty;
            if (lst != null && lst.Count > 0)
            {
                foreach (pos_t_vip_info info in lst)
                {
                    if (info.valid_control == "1")
                    {
                        // With valid_control "1", a card is valid only strictly between its start
                        // and end dates. For example, an end date equal to the current moment
                        // already counts as invalid. Cards without date control are always valid.
                        info.is_valid = info.vip_start_date < DateTime.Now && DateTime.Now < info.vip_end_date;
                    }
                    else
                    {
                        info.is_valid = true;
                    }

                    // Branch rights are checked only when a branch is given and the card has an
                    // area other than blank or "0". For other cards, the stored is_saving and
                    // is_integral stay as they are.
                    if (!string.IsNullOrWhiteSpace(branchNo) && !string.IsNullOrWhiteSpace(info.viparea_no) && info.viparea_no != "0")
                    {
                        if (CheckVipInfoForBranch(info.card_id, branchNo, info.viparea_no, info.publish_branch, ref canSpare, ref canIntegral))
                        {
                            info.is_integral = canIntegral;
                            info.is_saving = canSpare;
                        }
                    }

                    // With "1", the owed amount is fetched by calling pr_vippos_NoPayAmt once per
                    // card. A page of 20 cards therefore runs 20 extra procedure calls.
                    if (query_owed_amt == "1")
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("exec pr_vippos_NoPayAmt @card_id ");
                        SqlParameter[] parameters = {
                                   new SqlParameter("@card_id",SqlDbType.VarChar,100)
                               };
                        parameters[0].Value = info.card_id ?? string.Empty;
                        Log.WriteDebug(this.GetType(), "会员欠款:" + strSql.ToString() + info.card_id);
                        info.owed_amt = DbHelperSQL.GetSingle(strSql.ToStringEx(), parameters).ToDecimalEx();
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// 检查会员在门店的可用权限
        /// </summary>
        /// <param name="vipNo">卡号</param>
        /// <param name="branchNo">门店</param>
        /// <param name="vipareaNo">会员区域</param>
        /// <param name="pubBranch">发卡门店</param>
        /// <param name="canSpare">可否储值</param>
        /// <param name="canIntegral">可否积分</param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {
            // CheckVipInfoForBranch reads the area's Branch_No rule and decides whether branchNo
            // may use the card, filling canSpare and canIntegral from the area or its per-branch
            // settings. It returns false for an unknown area or rule.
            bool bResult = false;
            string areaBranch = string.Empty;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strSql.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] parameters = {
                                   new SqlParameter("@viparea_no",SqlDbType.VarChar,4)
                               };
                parameters[0].Value = vipareaNo;
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
                // The area's own flags are copied first. In the "0" rule, they may be replaced by
                // the per-branch settings below.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    areaBranch = row["Branch_No"].ToStringEx();
                    canSpare = row["Can_Saving"].ToStringEx();
                    canIntegral = row["Can_integral"].ToStringEx();
                }

                // If no area row was found, areaBranch stays empty, no case matches and the result
                // is false.
                switch (areaBranch)
                {
                    // "*" opens the card to every branch, using the area-level flags.
                    case "*":
                        bResult = true;
                        break;
                    // "0" needs a row for this area and this branch in pos_t_viparea_set. Without
                    // one the result is false. If there are several rows, the last one read
                    // supplies the flags.
                    case "0":
                        strSql = new StringBuilder();
                        strSql.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strSql.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        parameters = new SqlParameter[] {
                                   new SqlParameter("@viparea_no",SqlDbType.VarChar,4),
                                   new SqlParameter("@branch_jg",SqlDbType.VarChar,4)
                               };
                        parameters[0].Value = vipareaNo;
                        parameters[1].Value = branchNo;
                        dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                canSpare = row["Can_Saving"].ToStringEx();
                                canIntegral = row["Can_integral"].ToStringEx();
                            }
                            bResult = true;
                        }
                        break;
                    // "1" limits the card to the branch that issued it.
                    case "1":
                        if (pubBranch == branchNo)
                            bResult = true;
                        break;
                    // "2" allows branch "00" directly, and otherwise allows any branch marked
                    // is_jmd = '1' in bi_t_branch_info.
                    case "2":
                        if (branchNo == "00")
                        {
                            bResult = true;
                        }
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("select count(1) from bi_t_branch_info ");
                            strSql.Append(" where  branch_no=@branch_no and is_jmd='1'");
                            parameters = new SqlParameter[] {
                                   new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                               };
                            parameters[0].Value = branchNo;
                            if (DbHelperSQL.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0)
                                bResult = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and give false. By then the ref flags may already hold
                // values read from the area row.
                Log.WriteLog(this.GetType(), ex);
            }
            return bResult;
        }

        /// <summary>
        /// 分页查询会员列表（每页20条）
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectVipList(VipInfoListParam param)
        {
            // SelectVipList returns one page of 20 active cards from view_vip_info, optionally
            // filtered, as a JSON list that includes owed amounts.
            Result r = new Result();
            r.bResult = false;

            if (param.softid != -31)  ///软件商
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT   * from (");
            // Rows are numbered in card_id then vip_mobile order, so page boundaries stay stable
            // as long as the data does not change.
            strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
            // is_valid_type works out date validity in SQL, using the same strict start and end
            // test that GetVipList later applies to is_valid.
            strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
            strSql.Append(" -31 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],[vip_name] as vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
            strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
            strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
            strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0') ");

            // Both parameters are always bound, even when the chosen filter uses only @prefix or
            // no filter at all.
            SqlParameter[] parameters = {
                                   new SqlParameter("@prefix",SqlDbType.VarChar,100),
                                   new SqlParameter("@contains",SqlDbType.VarChar,100)
                               };
            string queryValue = string.Empty;
            string logTitle;
            // Only the first non-empty filter is used, in this order: name, card number, phone,
            // then the general where_param. With none set, every active card is paged.
            if (!string.IsNullOrEmpty(param.vip_name))
            {
                queryValue = param.vip_name;
                strSql.Append(" and vip_name like @prefix  ");
                logTitle = "会员name:";
            }
            else if (!string.IsNullOrEmpty(param.vip_no))
            {
                queryValue = param.vip_no;
                strSql.Append(" and ([card_id]  like @prefix  or [card_inid]  like @prefix or vip_mobile like @prefix  or  vip_tel like @prefix )  ");
                logTitle = "会员no:";
            }
            else if (!string.IsNullOrEmpty(param.tel))
            {
                queryValue = param.tel;
                strSql.Append("  and (  vip_tel like @prefix or vip_mobile like @prefix)  ");
                logTitle = "会员tel:";
            }
            else if (!string.IsNullOrEmpty(param.where_param))
            {
                queryValue = param.where_param;
                strSql.Append("  and (card_id like @prefix or [card_inid] like @prefix or vip_tel like @prefix or vip_mobile like @prefix or  vip_name like @contains)  ");
                logTitle = "会员w:";
            }
            else
            {
                logTitle = "会员1:";
            }
            // @prefix matches values that start with the search text, and @contains matches it
            // anywhere. With no filter, the empty value gives "%".
            parameters[0].Value = queryValue + "%";
            parameters[1].Value = "%" + queryValue + "%";
            // Page numbers are formatted into the text as integers. pageIndex 1 covers rows 1–20
            // and pageIndex 3 covers rows 41–60. A pageIndex of 0 gives rows -19 to 0, which is an
            // empty page.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(this.GetType(), logTitle + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            // param.branch_no decides whether branch rights replace each card's saving and points
            // flags. Owed amounts are always fetched.
            List<pos_t_vip_info> lst = GetVipList(param.branch_no, dt, "1");
            r.oResult = JsonHelp.ToString<List<pos_t_vip_info>>(lst);
            r.bResult = true;
            return r;
        }
        #endregion

        #region 此版本不支持的接口
        /// <summary>
        /// This override and every other one in this region throw NotImplementedException as soon
        /// as they are called.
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

        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion

        #region 配置
        /// <summary>
        /// Both configuration queries also throw NotImplementedException when called.
        /// </summary>
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result ExactQueryVipInfo(SechParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        #endregion
    }
}
