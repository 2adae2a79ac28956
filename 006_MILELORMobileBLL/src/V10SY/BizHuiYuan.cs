/*
 * Handles member cards on SQL Server tables: opening a card, updating it, searching and paging
 * active cards, deciding what a card may do at a given branch, recharging, paying by scan, and
 * checking the card password. Add checks the request for duplicates and may generate a card
 * number. It then queues the pos_t_vip_info insert and two or three pos_t_vip_flow rows, runs them
 * together, and only then calls the publish procedure. Every query result passes through
 * GetVipList, which works out validity, per-branch saving and integral flags (through
 * CheckVipInfoForBranch) and the amount owed for each card. Viprecharge reuses GetVipInfo and so
 * gets the same enrichment. Each working interface method first rejects any softid other than -2,
 * and several interface methods only throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 会员
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {
        /// <summary>
        /// 办理会员卡:校验或自动生成会员卡号，然后使用会员卡号新增到表pos_t_vip_info。
        /// </summary>
        /// <param name="vipInfo">会员信息参数</param>
        /// <returns></returns>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            ///声明返回对象
            Result result = new Result();
            // The result starts as a failure. Every early return below leaves bResult false, so
            // the caller learns which check failed only from errMsg, and sometimes from sErrCode.
            result.bResult = false;

            ///1.数据验证（1、软件ID信息验证 2、重复会员卡号验证 3、重复手机号验证 4、重复电话验证 5、重复身份证号验证）
            //①企业ID为空
            if (vipInfo.softid != -2)
            {
                // This is reached for any softid other than -2. sErrCode carries the DataEmpty
                // enum value as integer text, and it is the only check in Add that sets a code.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode sErr = ErrorCode.DataEmpty;
                result.sErrCode = UtilityHandler.ToStringEx((int)sErr);
                return result;
            }
            ///返回会员卡号
            string card_id = string.Empty;
            ///实例化SQL语句
            StringBuilder strSql = new StringBuilder();

            #region 判断存不存在该会员卡号，若不存在则自动生成（且处理字段是否紧凑的问题）
            ///判断存不存在该会员卡号，若不存在则自动生成（且处理字段是否紧凑的问题）
            {
                //验证会员卡是否重复
                StringBuilder wheresql = new StringBuilder();
                // The filter is built before the code knows whether card_id is blank. EscapeSql
                // doubles single quotes, so A'B becomes A''B and stays inside the literal. Only
                // cards with card_status '0' count as taken.
                wheresql.AppendFormat(" card_id ='{0}'  and card_status = '0' ", EscapeSql(vipInfo.card_id));
                // The blank test runs first, so GetCount queries the table only when the caller
                // supplied a number. A blank card_id skips the duplicate test and falls through to
                // number generation further down.
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id) && UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", wheresql.ToString())) > 0)
                {
                    // Duplicate failures set no sErrCode; only the message names the conflicting
                    // value.
                    result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return result;
                }

                #region //验证手机号重复
                // A blank mobile skips this check. A non-blank one is matched against both vip_tel
                // and vip_mobile of active cards, so a number already stored as another member's
                // landline also blocks the new card.
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    wheresql = new StringBuilder();
                    wheresql.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", EscapeSql(vipInfo.vip_mobile));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", wheresql.ToString())) > 0)
                    {
                        // For the message, GetVipCardId gets the same condition written with an
                        // @value placeholder plus the raw mobile. Whatever card number it returns
                        // is shown in the brackets.
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }
                #endregion
                #region //验证vip_tel
                // Unlike the mobile check, the landline is compared only with the vip_tel column
                // of active cards.
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    wheresql = new StringBuilder();
                    wheresql.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", EscapeSql(vipInfo.vip_tel));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", wheresql.ToString())) > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }
                #endregion
                #region //身份证号重复验证
                // The ID-card number must not match vip_sfz on any active card. A blank value
                // skips the check.
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    wheresql = new StringBuilder();
                    wheresql.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", EscapeSql(vipInfo.vip_sfz));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", wheresql.ToString())) > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }

                }
                #endregion
                // Only stored-value cards ("1") are checked. A nullable comparison is false when
                // either side is null, so a missing amount passes. With an opening balance of 50
                // and least_cash 100 the card is rejected. With both at 100 it passes, because the
                // test is strictly less-than.
                if (vipInfo.is_saving == "1")
                {
                    if (vipInfo.init_spare_cash < vipInfo.least_cash && vipInfo.init_spare_cash != null && vipInfo.least_cash != null)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }

                }
                // The caller's number, possibly blank, is taken as is. A blank value is replaced
                // by the generated number below; a non-blank one is used verbatim.
                card_id = vipInfo.card_id;
            }
            // Generation starts from the largest 8-character card_id. When every such id is all
            // digits, comparing them as strings gives the same order as comparing them as numbers.
            if (string.IsNullOrWhiteSpace(vipInfo.card_id))
            {
                //收银机获取会员卡号
                strSql.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=8");
                // If the table has no 8-character id, numbering starts from 00000000, so the first
                // generated card is 00000001.
                string serdata = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
                if (string.IsNullOrWhiteSpace(serdata))
                {
                    //如果会员表就没有卡记录就直接从第一条开始
                    serdata = "00000000";
                }

                // Example: the maximum "00001234" converts to 1234, plus one gives 1235, so
                // serdata2 is "1235". The leading zeros are lost here and put back at the splice
                // below.
                string serdata2 = UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(serdata) + 1);
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号1：" + serdata + "," + serdata2);
                // This only runs when the increment gains a digit. For example, "99999999" plus
                // one is "100000000", 9 characters, so the 8-digit range is used up. The search
                // repeats over 9-character ids, and with none present "000000000" yields
                // "000000001".
                if (serdata2.Length > serdata.Length)
                {
                    strSql = new StringBuilder();
                    strSql.Append("select max(card_id) from  pos_t_vip_info  where  len(card_id)=9");
                    serdata = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
                    if (string.IsNullOrWhiteSpace(serdata))
                    {
                        //如果会员表就没有卡记录就直接从第一条开始
                        serdata = "000000000";
                    }
                    serdata2 = UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(serdata) + 1);
                    Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号2：" + serdata + "," + serdata2);
                }

                // The tail of the old maximum is overwritten with the new digits so the width is
                // kept. "00001234" (8 characters) with serdata2 "1235" (4 characters) gives
                // Remove(4,4) = "0000", and the result is "00001235".
                card_id = serdata.Remove(serdata.Length - serdata2.Length, serdata2.Length) + serdata2;
                // The generated number is used without going through the duplicate check above.
                Log.WriteDebug(typeof(BizHuiYuan), "获取会员卡号3：" + card_id);
            }
            #endregion

            #region //insertVIP--pos_t_vip_info
            // Every insert is only collected in cmdList here. Nothing reaches the database until
            // ExecuteSqlTranByUp is called at the end, after all validation has passed.
            List<CommandInfo> cmdList = new List<CommandInfo>();

            ///组装sql语句
            strSql = new StringBuilder();
            // Several columns are literals rather than request values: oper_date is the server's
            // getdate(), vip_integral is 0, parent_id, card_status, income_level and viparea_no
            // are '0'. Status '0' is the active state that all lookups filter on. viparea_no '0'
            // makes GetVipList skip the branch check for new cards.
            strSql.Append("insert into pos_t_vip_info(");
            strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
            strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
            strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id)");
            strSql.Append(" values (");
            strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
            strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
            strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id)");

            // Values are assigned by array index further down. Adding or removing an entry here
            // shifts every later index, so both lists must change together.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类别
                new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),//电话|手机|sfz
                new SqlParameter("@vip_name", SqlDbType.VarChar,30),//姓名
                new SqlParameter("@vip_sex", SqlDbType.VarChar,2),//性别
                new SqlParameter("@vip_sfz", SqlDbType.VarChar,24),//身份证
                new SqlParameter("@vip_add", SqlDbType.VarChar,60),//地址
                new SqlParameter("@vip_zip", SqlDbType.VarChar,10),//邮政编码
                new SqlParameter("@vip_email", SqlDbType.VarChar,30),//电子邮件
                new SqlParameter("@birthday", SqlDbType.DateTime),//生日
                new SqlParameter("@birthday2",SqlDbType.DateTime),//阳历生日
                new SqlParameter("@publish_branch", SqlDbType.VarChar,6),//发卡柜组
                new SqlParameter("@oper_id", SqlDbType.VarChar,4),//发卡人
                new SqlParameter("@vip_pass", SqlDbType.VarChar,10),//密码
                new SqlParameter("@is_integral", SqlDbType.VarChar,1),//是否积分（Y,N）
                new SqlParameter("@card_inid", SqlDbType.VarChar,30),//卡内部编号
                new SqlParameter("@is_saving", SqlDbType.VarChar,1),//是否储值(0,1)
                new SqlParameter("@region_no", SqlDbType.VarChar,4),//行政区域
                new SqlParameter("@other1", SqlDbType.VarChar,250),//备注
                new SqlParameter("@valid_control", SqlDbType.VarChar,1),//有效期控制
                new SqlParameter("@vip_start_date", SqlDbType.DateTime),////会员生效时间，valid_control=1时有效
                new SqlParameter("@vip_end_date", SqlDbType.DateTime),////会员有效期，valid_control=1时有效
                new SqlParameter("@cm_branch", SqlDbType.VarChar,6),
                new SqlParameter("@vip_save", SqlDbType.VarChar,1),
                new SqlParameter("@can_nopay", SqlDbType.VarChar,1),
                new SqlParameter("@maxowe_amt",SqlDbType.Decimal,9),
                new SqlParameter("@vip_adviser", SqlDbType.VarChar,4),
                new SqlParameter("@card_id", SqlDbType.VarChar,20)//会员账号
                };

            string birthday;
            // A blank date string becomes null. Any other string is parsed by Convert.ToDateTime
            // using the current culture and cut to yyyy-MM-dd, which drops the time. Text that
            // cannot be parsed throws FormatException, and nothing in Add catches it.
            if (string.IsNullOrWhiteSpace(vipInfo.birthday))
            {
                birthday = null;
            }
            else
            {
                birthday = Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
            }

            string birthday2;
            // Same conversion as for birthday, applied to the second birthday field.
            if (string.IsNullOrWhiteSpace(vipInfo.birthday2))
            {
                birthday2 = null;
            }
            else
            {
                birthday2 = Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
            }


            string vip_start_date;
            // The validity start date goes through the same blank-to-null and date-only
            // conversion.
            if (string.IsNullOrWhiteSpace(vipInfo.vip_start_date))
            {
                vip_start_date = null;
            }
            else
            {
                vip_start_date = Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
            }
            string vip_end_date;
            // The validity end date is cut to midnight of its day, which the strict window test in
            // GetVipList compares against.
            if (string.IsNullOrWhiteSpace(vipInfo.vip_end_date))
            {
                vip_end_date = null;
            }
            else
            {
                vip_end_date = Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
            }

            // oper_id is written to the debug log before being bound to both the info insert and
            // the flow rows.
            Log.WriteDebug(typeof(BizHuiYuan), "获取会员oper_id：" + vipInfo.oper_id);

            //参数-赋值
            parameters[0].Value = vipInfo.card_type; //会员类别
            // The comment above this parameter lists telephone, mobile and ID card, but the code
            // binds only vip_mobile here.
            parameters[1].Value = vipInfo.vip_mobile;//手机
            parameters[2].Value = vipInfo.vip_name;//姓名
            parameters[3].Value = vipInfo.vip_sex;//性别
            parameters[4].Value = vipInfo.vip_sfz;//身份证
            parameters[5].Value = vipInfo.vip_add;//地址
            parameters[6].Value = vipInfo.vip_zip;//邮政编码
            parameters[7].Value = vipInfo.vip_email;//电子邮件
            parameters[8].Value = birthday;//生日
            parameters[9].Value = birthday2;
            parameters[10].Value = vipInfo.publish_branch;//发卡柜组
            parameters[11].Value = vipInfo.oper_id;//发卡人
            parameters[12].Value = vipInfo.vip_pass;//密码
            parameters[13].Value = vipInfo.is_integral;//是否积分
            parameters[14].Value = vipInfo.card_inid;//卡内部编号
            parameters[15].Value = vipInfo.is_saving;//是否储值
            parameters[16].Value = vipInfo.region_no;//行政区域
            parameters[17].Value = vipInfo.other1;//备注
            parameters[18].Value = vipInfo.valid_control;//有效期控制
            parameters[19].Value = vip_start_date;//会员生效时间
            parameters[20].Value = vip_end_date;//会员有效期
            parameters[21].Value = vipInfo.cm_branch;
            parameters[22].Value = vipInfo.vip_save;
            parameters[23].Value = vipInfo.can_nopay;
            parameters[24].Value = vipInfo.maxowe_amt;
            parameters[25].Value = vipInfo.vip_adviser;
            // card_id is the caller's number or the generated one from above. The same value is
            // bound in every flow row, which ties the rows to this card.
            parameters[26].Value = card_id;//会员账号
            // The first command in the list is the card record itself.
            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            strSql = new StringBuilder();
            // The second command is the opening flow row. It is written for every new card
            // whatever the opening balance.
            strSql.Append("insert into pos_t_vip_flow(");
            strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
            strSql.Append(" values (");
            strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");

            parameters = new SqlParameter[]{
                new SqlParameter("@branch_no", SqlDbType.VarChar,6),//流水表第一部分主键
                new SqlParameter("@flow_id", SqlDbType.Decimal,9),//流水表第二部分主键
                new SqlParameter("@oper_id", SqlDbType.VarChar,4),//发卡人
                new SqlParameter("@oper_date", SqlDbType.DateTime),//操作时间
                new SqlParameter("@card_id", SqlDbType.VarChar,20),//会员账号
                new SqlParameter("@oper_type", SqlDbType.VarChar,2),//操作类型
                new SqlParameter("@old_money", SqlDbType.Decimal,9),//操作之前的余额
                new SqlParameter("@oper_money", SqlDbType.Decimal,9),//操作金额
                new SqlParameter("@new_money", SqlDbType.Decimal,9),//操作之后的余额
                new SqlParameter("@money_type", SqlDbType.VarChar,30),//现金类型
                new SqlParameter("@oper_show", SqlDbType.VarChar,60),//操作备注
                new SqlParameter("@update_time", SqlDbType.DateTime),//流水时间
                new SqlParameter("@sale_man", SqlDbType.VarChar,6),//营业员
                new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类别
                new SqlParameter("@give_amt", SqlDbType.Decimal,14),//赠送的金额
                new SqlParameter("@other1", SqlDbType.VarChar,60)};//备注
            //参数-赋值
            parameters[0].Value = vipInfo.cm_branch;
            // flow_id is a fixed sequence within this card's opening: 1 for this row, 2 for the
            // row below, and 3 only when an opening balance exists.
            parameters[1].Value = 1;
            parameters[2].Value = vipInfo.oper_id;//收银员编码
            parameters[3].Value = vipInfo.oper_date;
            parameters[4].Value = card_id;
            // Opening row: oper_type "B" with old, operation and new amounts all zero. sale_man is
            // the literal "0" here, while the later rows take vipInfo.sale_man.
            parameters[5].Value = "B"; //  开卡
            parameters[6].Value = 0;
            parameters[7].Value = 0;
            parameters[8].Value = 0;
            parameters[9].Value = "初始额0.00";
            parameters[10].Value = "金卡发行:初始储值金额0.00";
            // update_time and oper_date come from the request rather than the server clock used
            // for oper_date in the info insert.
            parameters[11].Value = vipInfo.update_time;//流水时间
            parameters[12].Value = "0";
            parameters[13].Value = vipInfo.card_type;
            parameters[14].Value = 0;
            parameters[15].Value = vipInfo.other1;//开卡备注      

            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            // The branch depends on the opening balance. Null or 0 adds one more zero "B" row. Any
            // other amount adds a "B" row with pay_way plus a "P" row carrying the money, so each
            // new card gets two or three flow rows in total.
            if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
            {
                //操作方式：储值
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
                // Same column list as the opening row plus pay_way, so the payment method is
                // recorded only when money is involved.
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");

                parameters = new SqlParameter[]{
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),//流水表第一部分主键
                    new SqlParameter("@flow_id", SqlDbType.Decimal,9),//流水表第二部分主键
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),//发卡人
                    new SqlParameter("@oper_date", SqlDbType.DateTime),//操作时间
                    new SqlParameter("@card_id", SqlDbType.VarChar,20),//会员账号
                    new SqlParameter("@oper_type", SqlDbType.VarChar,2),//操作类型
                    new SqlParameter("@old_money", SqlDbType.Decimal,9),//操作之前的余额
                    new SqlParameter("@oper_money", SqlDbType.Decimal,9),//操作金额
                    new SqlParameter("@new_money", SqlDbType.Decimal,9),//操作之后的余额
                    new SqlParameter("@money_type", SqlDbType.VarChar,30),//现金类型
                    new SqlParameter("@oper_show", SqlDbType.VarChar,60),//操作备注
                    new SqlParameter("@update_time", SqlDbType.DateTime),//流水时间
                    new SqlParameter("@sale_man", SqlDbType.VarChar,6),//营业员
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类别
                    new SqlParameter("@give_amt", SqlDbType.Decimal,14),//赠送的金额
                    new SqlParameter("@other1", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@pay_way", SqlDbType.VarChar,2)//pay_way
                };
                //参数-赋值
                parameters[0].Value = vipInfo.cm_branch;
                // Second row of a funded card. It keeps zero amounts and text without figures; the
                // money itself travels in row 3.
                parameters[1].Value = 2;
                parameters[2].Value = vipInfo.oper_id;//收银员编码
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = card_id;
                parameters[5].Value = "B"; //  储值
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = 0;
                parameters[9].Value = "初始额";
                parameters[10].Value = "金卡发行:初始储值金额";
                parameters[11].Value = vipInfo.update_time;//流水时间
                parameters[12].Value = vipInfo.sale_man;
                parameters[13].Value = vipInfo.card_type;
                parameters[14].Value = 0;
                parameters[15].Value = vipInfo.other1;//开卡备注       
                // pay_way from the request is bound here and in row 3, and nowhere else in Add.
                parameters[16].Value = vipInfo.pay_way;//支付方式

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                //操作方式：充值申请
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");

                parameters = new SqlParameter[]{
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),//流水表第一部分主键
                    new SqlParameter("@flow_id", SqlDbType.Decimal,9),//流水表第二部分主键
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),//发卡人
                    new SqlParameter("@oper_date", SqlDbType.DateTime),//操作时间
                    new SqlParameter("@card_id", SqlDbType.VarChar,20),//会员账号
                    new SqlParameter("@oper_type", SqlDbType.VarChar,2),//操作类型
                    new SqlParameter("@old_money", SqlDbType.Decimal,9),//操作之前的余额
                    new SqlParameter("@oper_money", SqlDbType.Decimal,9),//操作金额
                    new SqlParameter("@new_money", SqlDbType.Decimal,9),//操作之后的余额
                    new SqlParameter("@money_type", SqlDbType.VarChar,30),//现金类型
                    new SqlParameter("@oper_show", SqlDbType.VarChar,60),//操作备注
                    new SqlParameter("@update_time", SqlDbType.DateTime),//流水时间
                    new SqlParameter("@sale_man", SqlDbType.VarChar,6),//营业员
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类别
                    new SqlParameter("@give_amt", SqlDbType.Decimal,14),//赠送的金额
                    new SqlParameter("@other1", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@pay_way", SqlDbType.VarChar,2)//pay_way  	
                };
                //参数-赋值
                parameters[0].Value = vipInfo.cm_branch;
                // Row 3 records the money. oper_type is "P", old_money is 0, and oper_money and
                // new_money both hold init_spare_cash. An opening balance of 200 gives 0, 200,
                // 200, and oper_show "金卡发行:初始储值金额200" plus the decimal's own formatting.
                parameters[1].Value = 3;
                parameters[2].Value = vipInfo.oper_id;//收银员编码
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = card_id;
                parameters[5].Value = "P"; //  储值
                parameters[6].Value = 0;
                // A negative opening balance is not rejected here. The only amount rule is the
                // least_cash comparison, for saving cards.
                parameters[7].Value = vipInfo.init_spare_cash;
                parameters[8].Value = vipInfo.init_spare_cash;
                parameters[9].Value = "前台充值";
                parameters[10].Value = "金卡发行:初始储值金额" + vipInfo.init_spare_cash;
                parameters[11].Value = vipInfo.update_time;//流水时间
                parameters[12].Value = vipInfo.sale_man;
                parameters[13].Value = vipInfo.card_type;
                parameters[14].Value = 0;
                parameters[15].Value = vipInfo.other1;//开卡备注        
                parameters[16].Value = vipInfo.pay_way;//支付方式


                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            }
            else
            {
                //操作方式：储值
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");

                parameters = new SqlParameter[]{
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),//流水表第一部分主键
                    new SqlParameter("@flow_id", SqlDbType.Decimal,9),//流水表第二部分主键
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),//发卡人
                    new SqlParameter("@oper_date", SqlDbType.DateTime),//操作时间
                    new SqlParameter("@card_id", SqlDbType.VarChar,20),//会员账号
                    new SqlParameter("@oper_type", SqlDbType.VarChar,2),//操作类型
                    new SqlParameter("@old_money", SqlDbType.Decimal,9),//操作之前的余额
                    new SqlParameter("@oper_money", SqlDbType.Decimal,9),//操作金额
                    new SqlParameter("@new_money", SqlDbType.Decimal,9),//操作之后的余额
                    new SqlParameter("@money_type", SqlDbType.VarChar,30),//现金类型
                    new SqlParameter("@oper_show", SqlDbType.VarChar,60),//操作备注
                    new SqlParameter("@update_time", SqlDbType.DateTime),//流水时间
                    new SqlParameter("@sale_man", SqlDbType.VarChar,6),//营业员
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类别
                    new SqlParameter("@give_amt", SqlDbType.Decimal,14),//赠送的金额
                    new SqlParameter("@other1", SqlDbType.VarChar,60)//备注
                };
                //参数-赋值
                parameters[0].Value = vipInfo.cm_branch;
                // For a zero or missing balance, row 2 repeats row 1's zero amounts. The
                // difference is that sale_man comes from the request, and there is no pay_way
                // column.
                parameters[1].Value = 2;
                parameters[2].Value = vipInfo.oper_id;//收银员编码
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = card_id;
                parameters[5].Value = "B"; //  储值
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = 0;
                parameters[9].Value = "初始额0.00";
                parameters[10].Value = "金卡发行:初始储值金额0.00";
                parameters[11].Value = vipInfo.update_time;//流水时间
                parameters[12].Value = vipInfo.sale_man;
                parameters[13].Value = vipInfo.card_type;
                parameters[14].Value = 0;
                parameters[15].Value = vipInfo.other1;//开卡备注      


                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            #endregion

            ///调用服务器端的会员发布存储过程
            string publishError = "办理会员卡失败";
            // All two to four collected commands are handed over in a single call. The returned
            // value is converted to an integer, and only a positive number counts as success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList));
            if (ret > 0)
            {
                // These parameters are rebuilt only after the inserts succeed, so the publish
                // procedure never runs for a card that was not written.
                parameters = new SqlParameter[]{
                    new SqlParameter("@publish_branch", SqlDbType.VarChar,4),//发卡人  
                    new SqlParameter("@publish_date", SqlDbType.DateTime)};
                parameters[0].Value = vipInfo.cm_branch;
                // The publish time is the web server's clock formatted as text, and the DateTime
                // parameter converts it.
                parameters[1].Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string out_msg = string.Empty;
                // The procedure's return value and out_msg are only logged. The card is reported
                // as opened whatever pr_app_vippublish returns.
                int ps_ret = DbHelperSQL.RunProcedure("pr_app_vippublish", parameters, ref out_msg);
                Log.WriteDebug("exec pr_app_vippublish '" + vipInfo.cm_branch + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " + ps_ret);
                // oResult carries the final card number, so a caller that sent a blank card_id
                // learns the generated one from here.
                result.oResult = card_id;
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                // Failure of the batch gives the generic "办理会员卡失败" with no sErrCode, and the
                // publish procedure is not called.
                result.bResult = false;
                result.errMsg = publishError;
            }
            return result;
        }

        /// <summary>
        /// 修改会员卡:修改会员卡信息
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            ///声明返回对象
            Result result = new Result();
            // Update runs a single statement, placed in a list because ExecuteSqlTran takes a
            // command list.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            result.bResult = false;
            // The default message "失败" stays in place for every failure path except the softid
            // check.
            result.errMsg = "失败";
            ///软件ID信息验证 
            if (vipInfo.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode sErr = ErrorCode.DataEmpty;
                // As in Add, a softid other than -2 returns the DataEmpty code as integer text.
                result.sErrCode = UtilityHandler.ToStringEx((int)sErr);
                return result;
            }
            // Each nullable date that has a value becomes a yyyy-MM-dd string, dropping the time
            // part, and the DateTime parameter converts it back. A date without a value stays
            // null.
            string birthday = vipInfo.birthday.HasValue ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
            string birthday2 = vipInfo.birthday2.HasValue ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
            string vip_start_date = vipInfo.vip_start_date.HasValue ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
            string vip_end_date = vipInfo.vip_end_date.HasValue ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;

            #region 组装sql语句
            //组装sql语句
            StringBuilder strSql = new StringBuilder();
            // The statement sets all 35 listed columns from the request at once, with no merge
            // against the stored row. A caller changing one field must send the others with their
            // current values. Unlike Add, it runs no duplicate checks on phone or ID-card numbers.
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
            // card_status can be changed here. Every search, recharge and duplicate check in this
            // class only sees status '0', so any other value hides the card from them.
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
            // The row is chosen only by card_id, whatever its status. When no row matches, the
            // success test below decides the outcome from ExecuteSqlTran's return value.
            strSql.Append(" where card_id=@card_id ");
            #endregion

            #region 组装参数
            //组装参数

            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@vip_name", SqlDbType.VarChar,60),//姓名
                new SqlParameter("@vip_sex", SqlDbType.VarChar,2),//性别
                 new SqlParameter("@vip_add", SqlDbType.VarChar,60),//地址
                new SqlParameter("@vip_zip", SqlDbType.VarChar,10),//邮政编码
                new SqlParameter("@vip_email", SqlDbType.VarChar,60),//电子邮箱
                new SqlParameter("@vip_tax", SqlDbType.Decimal,9),//最低消费
                new SqlParameter("@card_type", SqlDbType.VarChar,2),//会员类型
                new SqlParameter("@oper_id", SqlDbType.VarChar,4),//操作员
                new SqlParameter("@other1", SqlDbType.VarChar,250),//备注
                new SqlParameter("@valid_control", SqlDbType.VarChar,1),//有效期控制(0：不控制有效期，1为控制有效期)
                new SqlParameter("@oper_date", SqlDbType.DateTime),//新增时间
                new SqlParameter("@vip_tel", SqlDbType.VarChar,30),//固定电话
                new SqlParameter("@card_status", SqlDbType.VarChar,1),//会员卡状态(0正常，1挂失，2删除己发予注销)
                new SqlParameter("@vip_start_date", SqlDbType.DateTime),//
                new SqlParameter("@vip_end_date", SqlDbType.DateTime),
                new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),//移动电话
                new SqlParameter("@is_saving", SqlDbType.VarChar,1),//储值卡
                new SqlParameter("@birthday", SqlDbType.DateTime),//生日
                new SqlParameter("@is_integral", SqlDbType.VarChar,1),//积分卡
                new SqlParameter("@vip_pass", SqlDbType.VarChar,40),//密码
                new SqlParameter("@vip_sfz", SqlDbType.VarChar,24),//身份证
                new SqlParameter("@region_no", SqlDbType.VarChar,4),//区域编号
                new SqlParameter("@income_level", SqlDbType.VarChar,4),//收入程度
                new SqlParameter("@is_marriage", SqlDbType.VarChar,1),//婚姻状态
                new SqlParameter("@baby1_card", SqlDbType.VarChar,20),//小孩卡号
                new SqlParameter("@baby1_sex", SqlDbType.VarChar,2),//小孩性别
                new SqlParameter("@baby1_birthday", SqlDbType.DateTime),//小孩出生日期
                new SqlParameter("@baby2_card", SqlDbType.VarChar,20),//小孩卡号
                new SqlParameter("@baby2_sex", SqlDbType.VarChar,2),//小孩性别
                new SqlParameter("@baby2_birthday", SqlDbType.DateTime),//小孩出生日期
                new SqlParameter("@vip_active", SqlDbType.VarChar,1),//活跃值
                new SqlParameter("@birthday2", SqlDbType.DateTime),//农历生日
                new SqlParameter("@vip_duty", SqlDbType.VarChar,10),//职务
                new SqlParameter("@vip_star", SqlDbType.VarChar,10),//星座
                new SqlParameter("@viparea_no", SqlDbType.VarChar,4),//门店适用范围
                new SqlParameter("@card_id", SqlDbType.VarChar,20)//会员账号
                };
            //参数-赋值
            parameters[0].Value = vipInfo.vip_name;
            // Indices follow the order of the parameter array above, not the order of the SET
            // clause, so both must be kept in step.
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
            // The children's birthdays are passed as received, unlike the member's own dates,
            // which are cut to the day first.
            parameters[26].Value = vipInfo.baby1_birthday;
            parameters[27].Value = vipInfo.baby2_card;
            parameters[28].Value = vipInfo.baby2_sex;
            parameters[29].Value = vipInfo.baby2_birthday;
            parameters[30].Value = vipInfo.vip_active;
            parameters[31].Value = birthday2;
            parameters[32].Value = vipInfo.vip_duty;
            parameters[33].Value = vipInfo.vip_star;
            parameters[34].Value = vipInfo.viparea_no;
            // The final parameter is the key used by the WHERE clause.
            parameters[35].Value = vipInfo.card_id;
            #endregion

            // sReturn holds the same SQL text that is passed to the command below.
            string sReturn = strSql.ToString();

            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            // Only a positive return from ExecuteSqlTran counts as success.
            int ret = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (ret > 0)
            {
                result.bResult = true;
                ErrorCode sErr = ErrorCode.OK;
                // On success errMsg holds the numeric OK code, the same text as sErrCode, not a
                // readable message.
                result.errMsg = UtilityHandler.ToStringEx((int)sErr);
                result.sErrCode = UtilityHandler.ToStringEx((int)sErr);
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";
                // The failure code is SqlInsert even though the statement is an update.
                ErrorCode sErr = ErrorCode.SqlInsert;
                result.sErrCode = UtilityHandler.ToStringEx((int)sErr);
            }
            return result;
        }

        /// <summary>
        /// 根据会员卡号、会员姓名、会员手机号查询会员卡信息：（查询储值卡时，返回数据中除包含基本数据外，还需返回储值、积分等相关数据）
        /// </summary>
        /// <param name="param">会员卡信息接受对象</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectVipInfo(SechParam param, string key)
        {
            List<pos_t_vip_info> vipInfo = new List<pos_t_vip_info>();
            Result result = new Result();
            // Every branch below returns directly. bResult becomes true even when no card matches,
            // and the list is then empty.
            result.bResult = false;

            ///软件ID信息验证 
            if (param.softid == null || param.softid != -2)
            {
                // A null softid, or any value other than -2, stops the search before any query.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            //获取会员卡信息
            StringBuilder strSql = new StringBuilder();
            string strWhere = string.Empty;
            //按姓名查询

            #region
            if (param.querType == "name")
            {
                // Name search takes the first 20 active cards whose vip_name starts with the
                // value. The selected columns are the same in all five branches, and softid is
                // returned as the constant -2.
                strSql.Append(" SELECT top 20 -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                // The two status conditions together leave only status '0', since '0' is not among
                // the excluded values.
                strSql.Append(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like @querValue+'%' ");
                Log.WriteDebug(typeof(BizHuiYuan),"会员:"+ strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@querValue", SqlDbType.VarChar,100)
                };

                // A null query value becomes "". The pattern is then just '%', which matches every
                // non-null name, up to 20 rows.
                Parameters[0].Value = param.querValue!=null?param.querValue:"";
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                // GetVipList is called with "1", so each returned card also triggers the
                // owed-amount procedure. The list is serialized to a JSON string in oResult.
                result.oResult = JsonHelp.ToString< List<pos_t_vip_info>>(GetVipList(param.branchNo, dtvip, "1"));
                result.bResult = true;
                return result;
            }
            #endregion
            ///按会员卡查询
            else if (param.querType == "vip_no")
            {
                //按会员卡查询
                strSql.Append("SELECT  top 20  aa.* from (");
                // The inner query finds the cards and the outer SELECT applies the 20-row limit.
                strSql.Append(" SELECT -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // Exact match on any of four identifiers. One value can hit several cards, for
                // example a number that is one card's id and another member's mobile.
                strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@vip_no", SqlDbType.VarChar,30)
                };

                // Unlike the name and fuzzy branches, a null value is bound as it stands here.
                Parameters[0].Value = param.querValue;
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                result.oResult = JsonHelp.ToString< List<pos_t_vip_info>>(GetVipList(param.branchNo, dtvip, "1"));
                result.bResult = true;
                return result;
            }
            ///按会员卡内部编号查询
            else if (param.querType == "vipin_id")
            {
                strSql.Append(" SELECT top 20 -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                // Exact match on the internal card number alone.
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@vipin_id", SqlDbType.VarChar,30)
                };

                Parameters[0].Value = param.querValue;
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                result.oResult = JsonHelp.ToString< List<pos_t_vip_info>>(GetVipList(param.branchNo, dtvip, "1"));
                result.bResult = true;
                return result;

            }
            else if (param.querType == "vip")
            {
                strSql.Append(" SELECT top 20 -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no   where card_status  in ('0')");
                // The "vip" type combines the prefix tests on ids and phones with a substring test
                // on the name. A value of "13" finds ids and phones starting with 13 and names
                // containing 13 anywhere.
                strSql.Append("  and (card_id like (@querValue+'%') or [card_inid] like (@querValue+'%') or vip_tel like (@querValue+'%') or vip_mobile like (@querValue+'%') or vip_name like '%'+@querValue+'%') ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@querValue", SqlDbType.VarChar,100)
                };

                Parameters[0].Value = param.querValue != null ? param.querValue : "";
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                result.oResult = JsonHelp.ToString< List<pos_t_vip_info>>(GetVipList(param.branchNo, dtvip, "1"));
                result.bResult = true;
                return result;

            }
            ///按会员卡号、内部编号、电话模糊查询
            else
            {
                strSql.Append(" SELECT top 20 -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no   where card_status  in ('0')");
                // Any other querType, including null, uses the same prefix tests but never looks
                // at the name.
                strSql.Append("  and (card_id like (@querValue+'%') or [card_inid] like (@querValue+'%') or vip_tel like (@querValue+'%') or vip_mobile like (@querValue+'%')) ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@querValue", SqlDbType.VarChar,100)
                };

                Parameters[0].Value = param.querValue != null ? param.querValue : "";
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                result.oResult = JsonHelp.ToString< List<pos_t_vip_info>>(GetVipList(param.branchNo, dtvip, "1"));
                result.bResult = true;
                return result;
            }
        }
        /// <summary>
        /// 组装会员参数列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dt"></param>
        /// <param name="query_owed_amt"></param>
        /// <returns></returns>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            // JsonHelp turns the rows into pos_t_vip_info objects. The loop then fills the
            // computed fields is_valid and owed_amt, and may overwrite is_saving and is_integral.
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            list = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);

            DateTime? vip_end_date = null;
            // These two strings are declared once for the whole list and are passed by ref to
            // every branch check, so a row can see values left by the previous row's call.
            string is_saving = string.Empty;
            string is_integral = string.Empty;
            DateTime? vip_start_date = null;
            if (list != null && list.Count > 0)
            {
                foreach (pos_t_vip_info vip in list)
                {
                    // A card under validity control is valid only when now lies strictly between
                    // its start and end. If either date is null, the lifted comparison is false
                    // and the card is marked invalid. A card not under validity control is always
                    // valid.
                    if (vip.valid_control == "1") ///检查会员卡是否受有效期控制
                    {
                        vip_end_date = vip.vip_end_date;
                        vip_start_date = vip.vip_start_date;
                        DateTime now = System.DateTime.Now;
                        if (vip_start_date < now && now < vip_end_date)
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
                        vip_end_date = null;
                        vip_start_date = null;
                        vip.is_valid = true;
                    }
                    // The branch check is skipped when no branch was given, when the card has no
                    // area, or when its area is "0", which is the value Add writes for new cards.
                    if (!string.IsNullOrWhiteSpace(branchNo) && !string.IsNullOrWhiteSpace(vip.viparea_no) && vip.viparea_no != "0")
                    {
                        ///检查会员在当前柜组是否可以积分和储值
                        if (CheckVipInfoForBranch(vip.card_id, branchNo, vip.viparea_no, vip.publish_branch, ref is_saving, ref is_integral))
                        {
                            // The stored flags are replaced only when CheckVipInfoForBranch
                            // returns true. Otherwise the row keeps the is_saving and is_integral
                            // read from the database.
                            vip.is_integral = is_integral;
                            vip.is_saving = is_saving;
                        }
                    }
                    // Owed amounts cost one procedure call per row. A 20-row page therefore makes
                    // 20 extra round trips, plus those of the branch checks.
                    if (query_owed_amt == "1")
                    {
                        StringBuilder strsqleturn = new StringBuilder();
                        strsqleturn.Append("exec pr_vippos_NoPayAmt @card_id ");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strsqleturn.ToString() + vip.card_id);
                        SqlParameter[] parameters = new SqlParameter[]{
                            new SqlParameter("@card_id", SqlDbType.VarChar,20)};
                        // A null card id is sent as "" so the procedure still receives a value.
                        parameters[0].Value = vip.card_id != null ? vip.card_id : "";
                        // The single value returned by pr_vippos_NoPayAmt is converted to decimal
                        // by ToDecimalEx and stored as the card's owed amount.
                        vip.owed_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strsqleturn), parameters));
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 会员信息列表
        /// </summary>
        /// <returns></returns>
        public override Result SelectVipList(VipInfoListParam param)
        {
            ///声明返回对象
            Result result = new Result();
            // Paged listing. Only one filter applies, in this order of priority: vip_name, vip_no,
            // tel, where_param, otherwise all active cards.
            result.bResult = false;
            List<pos_t_vip_info> vipInfo = new List<pos_t_vip_info>();

            ///软件ID信息验证 
            if (param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            ///实例化SQL语句
            StringBuilder strSql = new StringBuilder();
            string strWhere = string.Empty;
            ///按姓名查找
            if (!string.IsNullOrEmpty(param.vip_name))
            {
                // Name listing reads from view_vip_info rather than the base table and adds
                // give_amt, which the queries in SelectVipInfo do not return.
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                // is_valid_type applies the same strict window as GetVipList's is_valid: 1 when
                // there is no validity control or the card is inside its window, else 0. Both
                // values reach the caller.
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -2 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like @vip_name+'%'  ");
                // The page bounds are computed in C# and written into the text: page 1 gives rows
                // 1 to 20, page 3 gives 41 to 60, and page 0 gives -19 to 0, which is empty.
                // Ordering by card_id then vip_mobile keeps page contents stable.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员name:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@vip_name", SqlDbType.VarChar,100)
                };
                Parameters[0].Value = param.vip_name;
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                // The default query_owed_amt of "1" applies, so every row on the page gets its
                // owed amount.
                List<pos_t_vip_info> list = GetVipList(param.branch_no, dtvip);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
                return result;
            }
            ///按会员编号查找
            else if (!string.IsNullOrEmpty(param.vip_no))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -2 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // Number listing matches prefixes of card id, internal number, mobile or landline,
                // unlike the exact match in SelectVipInfo.
                strSql.Append(" ([card_id]  like (@vip_no+'%')  or [card_inid]  like (@vip_no+'%') or vip_mobile like (@vip_no+'%')  or  vip_tel like (@vip_no+'%') )  ");
                 strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                 Log.WriteDebug(typeof(BizHuiYuan), "会员no:" + strSql.ToString());
                 SqlParameter[] Parameters = new SqlParameter[]{
                     new SqlParameter("@vip_no", SqlDbType.VarChar,100)
                 };
                 Parameters[0].Value = param.vip_no;
                 DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                 List<pos_t_vip_info> list = GetVipList(param.branch_no, dtvip);
                 result.oResult = JsonHelp.ToString(list);
                 result.bResult = true;
                 return result;
            }
            ///按电话查询
            else if (!string.IsNullOrEmpty(param.tel))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -2 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // Phone listing compares the prefix with either phone column only.
                strSql.Append("  and (  vip_tel like (@tel+'%') or vip_mobile like (@tel+'%'))  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员tel:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@tel", SqlDbType.VarChar,100)
                };
                Parameters[0].Value = param.tel;
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                List<pos_t_vip_info> list = GetVipList(param.branch_no, dtvip);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
                return result;
            }
            else if (!string.IsNullOrEmpty(param.where_param))
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -2 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // The free-text listing is the paged form of SelectVipInfo's "vip" search:
                // prefixes on ids and phones, and the value anywhere in the name.
                strSql.Append("  and (card_id like (@where_param+'%') or [card_inid] like (@where_param+'%') or vip_tel like (@where_param+'%') or vip_mobile like (@where_param+'%') or  vip_name like '%'+@where_param+'%')  ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员w:" + strSql.ToString());
                SqlParameter[] Parameters = new SqlParameter[]{
                    new SqlParameter("@where_param", SqlDbType.VarChar,100)
                };
                Parameters[0].Value = param.where_param;
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString(), Parameters);
                List<pos_t_vip_info> list = GetVipList(param.branch_no, dtvip);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
                return result;
            }
            else
            {
                strSql.Append("SELECT   * from (");
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -2 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // With no filter given, every active card is paged 20 at a time.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员1:" + strSql.ToString());
                // This query has no parameters, since nothing from the request reaches the SQL
                // except the page bounds.
                DataTable dtvip = DbHelperSQL.QueryTable(strSql.ToString());
                List<pos_t_vip_info> list = GetVipList(param.branch_no, dtvip);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// 检查会员在当前门店的状态
        /// </summary>
        /// <param name="vipNo">会员账号</param>
        /// <param name="branchNo">柜组账号</param>
        /// <param name="vipareaNo">会员适用门店</param>
        /// <param name="pubBranch">发卡柜组</param>
        /// <param name="canSpare">是否能储值</param>
        /// <param name="canIntegral">是否能积分</param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {
            // The answer is false unless one of the marker cases below grants access.
            bool isscess = false;
            string vipareaBran = string.Empty;

            try
            {

                ///根据会员适用门店号获取该门店对应的branch_no标记，判断是否对该柜组可充值可积分
                StringBuilder strSql = new StringBuilder();
                // First the card's area is looked up. Its Branch_No column is a marker, not a
                // branch number, and decides which rule applies.
                strSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strSql.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@viparea_no", SqlDbType.VarChar,4)};
                parameters[0].Value = vipareaNo;
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows.Count >= 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only the first area row is used. The area's saving and integral flags
                        // are copied into the ref arguments before any rule is applied, so they
                        // stay set even when the method returns false.
                        vipareaBran = UtilityHandler.ToStringEx(dr["Branch_No"]);
                        canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                        canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                        break;
                    }
                }

                // An unknown marker, or an empty string when no area row exists, matches no case
                // and leaves the result false.
                switch (vipareaBran)
                {
                    //*:全市场可用
                    case "*":
                        // Marker "*": every branch may use the card, with the area-level flags.
                        isscess = true;
                        break;
                    //0:私有柜组，读取当前柜组的储值、积分设置
                    case "0":
                        // Marker "0": the flags come from pos_t_viparea_set for this area and
                        // branch. If several rows exist, the last one read wins. Access is granted
                        // only if at least one row exists; otherwise the area flags stay in the
                        // ref arguments and the result is false.
                        strSql = new StringBuilder();
                        strSql.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strSql.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        parameters = new SqlParameter[]{
                        new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
                        new SqlParameter("@branch_jg", SqlDbType.VarChar,4)};
                        parameters[0].Value = vipareaNo;
                        parameters[1].Value = branchNo;
                        dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameters);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                                canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                            }
                            isscess = true;
                        }
                        break;
                    //1:授权柜组，仅发卡柜组可用
                    case "1":
                        // Marker "1": only the branch that issued the card passes, using exact
                        // string equality.
                        if (pubBranch == branchNo)
                            isscess = true;
                        break;
                    //2:市场无权限，只能查看记录，不能操作
                    case "2":
                        // Marker "2": branch "00" passes directly. Any other branch passes only if
                        // bi_t_branch_info has it with jmd_dist '1'.
                        if (branchNo == "00")
                            isscess = true;
                        else
                        {
                            //直营店铺
                            strSql = new StringBuilder();
                            strSql.Append("select count(1) from bi_t_branch_info ");
                            strSql.Append(" where  branch_no=@branch_no and jmd_dist='1'");
                            parameters = new SqlParameter[]{
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                            parameters[0].Value = branchNo;
                            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
                                isscess = true;
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false. Ref values set before the
                // failure are kept.
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return isscess;

        }
        /// <summary>
        /// 会员充值:调用存储过程pr_vippos_FullAmt_saleman。
        /// </summary>
        /// <param name="param">会员充值</param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            Result resultreturn = new Result();
            // Default failure text "充值失败". It is returned as is when GetVipInfo yields nothing.
            resultreturn.bResult = false;
            resultreturn.errMsg = "充值失败";
            if (param.softid == null || param.softid != -2)
            {
                // A null or non -2 softid ends the recharge before any lookup.
                resultreturn.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultreturn;
            }
            //首先验证卡号是否存在
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + EscapeSql(param.vip_no) + "' and card_status = '0' ") <= 0)
            {
                // The card must exist with status '0'. The number is spliced into the filter text
                // after quote doubling.
                resultreturn.errMsg = "要提交充值的会员记录不存在！";
                return resultreturn;
            }
            else if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + EscapeSql(param.vip_no) + "' and is_saving='1' ") <= 0)
            {
                // The second count checks only the stored-value flag, since the status was already
                // confirmed by the first.
                resultreturn.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return resultreturn;
            }


            decimal? spare_cash = 0;
            decimal? least_cash = 0;

            // GetVipInfo queries the card again and runs it through GetVipList. That computes
            // is_valid, applies the branch flags for param.branch_no, and calls the owed-amount
            // procedure.
            pos_t_vip_info vip = GetVipInfo(param.branch_no, param.vip_no);
            if (vip != null)
            {
                spare_cash = vip.spare_cash;
                least_cash = vip.least_cash;
            }
            else
            {
                return resultreturn;
            }
            //检查会员是否过期
            if (vip.valid_control == "1")   ///检查会员卡是否受有效期控制
            {
                // Expiry is enforced only for cards under validity control. is_valid comes from
                // the strict window computed in GetVipList.
                if (vip.is_valid == false)
                {
                    resultreturn.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                    return resultreturn;
                }
            }

            //余额不能为负数判断
            if (param.add_cash < 0 && param.add_cash != null)
            {
                // Only negative adjustments are checked. With spare_cash 100, an add_cash of -120
                // gives -20 and is refused. A null spare_cash makes the sum null, every comparison
                // false, and the request passes.
                if ((param.add_cash + spare_cash) < 0 && (param.add_cash + spare_cash) != null)
                {
                    resultreturn.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return resultreturn;
                }

                // The reduced balance must also stay at or above least_cash. With spare_cash 100
                // and least_cash 20, -90 leaves 10 and is refused, while -70 leaves 30 and is
                // accepted.
                if ((param.add_cash + spare_cash) < least_cash && (param.add_cash + spare_cash) != null && least_cash != null)
                {
                    resultreturn.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                    return resultreturn;
                }

            }

            // These values go to pr_vippos_FullAmt_saleman. The balance change, gift amount and
            // flow record are all left to that procedure.
            SqlParameter[] Parameters = new SqlParameter[]{
            new SqlParameter("@branchNo", SqlDbType.VarChar,10),//柜组编号
            new SqlParameter("@userId", SqlDbType.VarChar,20),//操作员号
            new SqlParameter("@vipNo", SqlDbType.VarChar,50),//VIP卡号(内码)
            new SqlParameter("@fullAmt", SqlDbType.Decimal,14),//充值余额
            new SqlParameter("@giveAmt", SqlDbType.Decimal,14),//赠送金额
            new SqlParameter("@oper_show", SqlDbType.VarChar,60),//备注            
            new SqlParameter("@sale_man", SqlDbType.VarChar,20),//业务员编码
            new SqlParameter("@pay_way", SqlDbType.VarChar,2)};//支付方式

            Parameters[0].Value = param.branch_no;
            Parameters[1].Value = param.oper_id;
            Parameters[2].Value = param.vip_no;
            Parameters[3].Value = param.add_cash;
            Parameters[4].Value = param.give_amt;
            Parameters[5].Value = param.add_memo;
            Parameters[6].Value = param.sale_man;
            Parameters[7].Value = param.pay_way;
            string out_msg = string.Empty;
            // The procedure's first result set is requested under the name "table1". An empty
            // out_msg is the only success signal checked.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", Parameters, "table1", ref out_msg);
            string outno = string.Empty;
            if (string.IsNullOrWhiteSpace(out_msg))
            {

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // oResult becomes the first column of the first row of the first table the
                    // procedure returns. It stays "" when no table comes back.
                    outno = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }

                resultreturn.oResult = outno;
                resultreturn.bResult = true;
                resultreturn.errMsg = "充值完成";

            }
            else
            {
                resultreturn.bResult = false;
                // The procedure's own message is passed to the caller in place of the default
                // text.
                resultreturn.errMsg = out_msg;
            }

            return resultreturn;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {
            string sqlvip = string.Empty;
            DataTable dtvip = null;
            pos_t_vip_info vipInfo = null;
            try
            {
                // A blank card number returns null before any query, and Viprecharge turns that
                // into its default failure.
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;
                // Only the first active card with this exact id is read. It is joined to its type
                // for discount and sale_way and carries fewer columns than the search queries.
                sqlvip = "select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id=@card_id  and a.card_status='0'  ";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@card_id", SqlDbType.VarChar,50)};
                parameters[0].Value = vipNo;
                dtvip = DbHelperSQL.QueryTable(sqlvip, parameters);
                if (dtvip == null)
                    return vipInfo;
                // The single row goes through GetVipList with owed amounts, so callers get
                // is_valid and branch-adjusted flags as well.
                List<pos_t_vip_info> list = GetVipList(branchNo, dtvip);
                if (list != null && list.Count > 0)
                {
                    vipInfo = list[0];
                }

            }
            catch (Exception oEx)
            {
                // Any failure, including errors inside GetVipList, is logged and reported as null
                // rather than thrown.
                vipInfo = null;
                Log.WriteLog(typeof(BizHuiYuan), oEx);
            }
            return vipInfo;
        }
        /// <summary>
        /// 扫码消费提交 (把柜组当做pos机号来处理)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result VipSaleSheet(VipSaleParam param, string key)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            ///软件ID信息验证 
            if (param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The sale is sent as one text command in a list, the form ExecuteSqlTranUnCommit
            // takes.
            List<string> infos = new List<string>();
            StringBuilder sql = new StringBuilder();
            // Branch, user and sheet number are quoted literals with single quotes doubled by
            // EscapeSql. The branch stands in for the pos machine number.
            sql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
            // sheet_amt is written unquoted, as its C# text. The memo gets the prefix "移动端付款；",
            // and sale_date is passed as quoted text for the procedure to convert.
            sql.AppendFormat("'{0}',{1},'{2}','{3}'", EscapeSql(param.vip_no), param.sheet_amt, EscapeSql("移动端付款；" + param.memo), EscapeSql(param.sale_date));
            infos.Add(sql.ToString());

            //消费(会员)
            if (infos.Count > 0)
            {
                string out_err = string.Empty;
                // Success requires a positive return. out_err receives any database message from
                // the call.
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(infos, ref out_err);
                if (ret > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(out_err))
                    {
                        // A database message is returned directly as errMsg, with bResult still
                        // false.
                        result.errMsg = out_err;
                        return result;
                    }
                }
            }

            if (result.bResult == false)
            {
                // A non-positive result without a message ends here with the generic "消费失败！！".
                result.errMsg= "消费失败！！";
            }
            else
            {
                result.errMsg = "消费成功！";
            }
            return result;
        }



        /// <summary>
        /// 获取会员卡密码
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {
            Result result = new Result();
            result.bResult = false;

            ///软件ID信息验证 
            if (param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dt;
            StringBuilder sql = new StringBuilder();
            string sreturn = string.Empty;

            // The lookup is by card_id only, whatever the card's status, unlike the other queries
            // in this class.
            sql.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");
            SqlParameter[] Parameters = new SqlParameter[]{
            new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
            Parameters[0].Value = param.vip_no;
            dt = DbHelperSQL.QueryTable(sql.ToString(), Parameters);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                pos_t_vip_info info = new pos_t_vip_info();
                info.card_id = UtilityHandler.ToStringEx(dr["card_id"]);
                info.vip_pass = UtilityHandler.ToStringEx(dr["vip_pass"]);
                string pwd = info.vip_pass;
                // Only the card id is logged; the stored password never reaches the log.
                Log.WriteDebug(typeof(BizHuiYuan), "验证会员密码: " + info.card_id);
                // A blank stored password accepts any input. Otherwise string.Equals needs an
                // exact, case-sensitive match, and a null vip_pwd never matches.
                if (!string.IsNullOrWhiteSpace(pwd))
                    if (!pwd.Equals(param.vip_pwd))
                    {
                        result.bResult = false;
                        result.errMsg = "密码错误！";
                        return result;
                    }
                // Passing sets bResult and the message "验证通过". The password itself is not
                // returned.
                result.bResult = true;
                result.errMsg = "验证通过";
            }
            else
            {
                // A card number with no row gives "该会员不存在!".
                result.errMsg = "该会员不存在!";
                return result;
            }
            return result;
        }
        
        /// <summary>
        /// 根据其他系统的tokenID获取系统会员信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOpenId(VipopenIDParam param)
        {
            // Callers get a NotImplementedException rather than a failed Result, so they must
            // catch it.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 查询储值金额(现金支付、挂账支付)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectZCAmt(posVipZCParam param)
        {
            // Stored-value balance queries are not available through this class; the call throws.
            throw new NotImplementedException("此版本不支持该接口");
        }
        
        /// <summary>
        /// 扣除储值卡储值金额（scoreType=01,现金支付，相当于充值；scoreType=02，挂账支付，扣除）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipChangeAmt(posVipZCParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }


        /// <summary>
        /// mb挂账提交单据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipNoPaySale(VipSaleParam param)
        {
            // Pay-later sheets throw the same exception instead of returning a Result.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 会员生日查询-售价方案标识
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBirthFlag(VipSaleParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 会员优惠券查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipFullCouponList(VipFullCouponListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 会员优惠券领用提交
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 会员权益信息查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBenefits(VipFullCouponParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 扫码消费提交 (把柜组当做pos机号来处理)[增加详单]
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {
            // Scan-to-pay with detail lines throws. Only VipSaleSheet handles scan sales here.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 精准匹配会员信息:如匹配不上卡号、身份证或电话，则返回空
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExactQueryVipInfo(SechParam param)
        {
            // Exact matching throws; SelectVipInfo with querType "vip_no" is the exact lookup this
            // class does provide.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // Null comes back as null. AppendFormat writes a null argument as empty text, so the
            // filter then compares with ''.
            if (value == null)
                return null;
            // Doubling each quote turns O'Brien into O''Brien, so the text stays inside its
            // surrounding quotes. Non-string values are converted with ToString first.
            return value.ToString().Replace("'", "''");
        }
    }
}
