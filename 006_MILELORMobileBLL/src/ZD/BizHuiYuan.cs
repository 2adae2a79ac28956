/*
 * Implements member-card operations on a SQL Server database through DbHelperSQL: opening and
 * editing cards, searching and paging members, recharging, stored-value sales and refunds, debt
 * entries, password and openid lookups, a change balance, birthday checks, coupon grants and
 * benefit lookups. Each override first rejects any softid other than -8 and reports through a
 * Result, with lists serialized to JSON. BizAndroidCashierLogin.ExistVer decides, in several
 * methods, between pos_t_vip_info and view_vip_info, or refuses the call. Rows read from either
 * source pass through GetVipList, which adds validity, branch rights and owed amounts. For one
 * company value, members not found locally are forwarded to a remote service.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Linq;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Overrides the members of IVipInfo and holds no fields, so no state carries over between
    /// calls. All shared state lives in the database rows the methods read and write, such as
    /// pos_t_vip_info, the flow tables and sys_t_system.
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {
        /// <summary>
        /// 开会员卡
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            // Opening a card runs in three stages: the softid and duplicate checks, creation by
            // one of two routes, then optional openid binding. bResult is set false first, so each
            // early return in the checks reports failure with only errMsg filled (plus sErrCode
            // for the softid case).
            Result result = new Result();
            result.bResult = false;

            // Any softid other than -8 ends the call here. The enum value is turned into its
            // integer text, so sErrCode carries a number rather than the enum name.
            if (vipInfo.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode iErr = ErrorCode.企业ID不合法;
                result.sErrCode = UtilityHandler.ToStringEx((int)iErr);

                return result;
            }

            {
                StringBuilder strSql = new StringBuilder();
                // The where text is built before the emptiness test, but the && short-circuits, so
                // a blank card_id never reaches GetCount. Only cards with card_status '0' count as
                // taken, so a number held by a card in another status can be given out again.
                strSql.AppendFormat(" card_id ='{0}'  and card_status = '0' ", SafeSql(vipInfo.card_id));
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id) && UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToString())) > 0)
                {
                    result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return result;
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    strSql = new StringBuilder();
                    // A mobile number is matched against both vip_tel and vip_mobile of active
                    // cards, so a number stored as another card's landline also blocks it. The
                    // message then calls GetVipCardId with the same condition, written with
                    // @value, to name the card that already holds the number.
                    strSql.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", SafeSql(vipInfo.vip_mobile));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToString())) > 0)
                    {
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    strSql = new StringBuilder();
                    // The landline is checked only against vip_tel, unlike the mobile check above.
                    // A landline equal to another card's vip_mobile therefore passes.
                    strSql.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", SafeSql(vipInfo.vip_tel));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToString())) > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    strSql = new StringBuilder();
                    // The ID-card number blocks a new card only when an active card already
                    // carries the same vip_sfz.
                    strSql.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", SafeSql(vipInfo.vip_sfz));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToString())) > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }
                }
                // For a stored-value card, the opening balance must be at least the floor amount.
                // init_spare_cash 50 with least_cash 100 is rejected, while 100 and 100 pass. If
                // init_spare_cash is null, the lifted comparison is false and the card passes. The
                // check runs before either creation route, so both routes depend on it.
                if (vipInfo.is_saving == "1")
                {
                    if (vipInfo.init_spare_cash < vipInfo.least_cash)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }
                }

            }
            // A caller-supplied card_id sends creation to AddVipInfo, which inserts the row
            // directly. Without one, pr_vippos_vipcreate_newcard creates the card and supplies its
            // id.
            if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
            {
                result = AddVipInfo(vipInfo);
            }
            else
            {
                // The 26 parameters are filled by index below, so this array and the assignments
                // parm[0] to parm[25] must keep the same order. Some names differ from the model
                // properties feeding them: @vip_addr takes vip_add, @init_integral takes
                // vip_integral, and @pay_memo takes other1.
                SqlParameter[] parm = new[]{
                    new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V1卡类别
					new SqlParameter("@vip_mobile",SqlDbType.VarChar,30),        //V2手机
					new SqlParameter("@vip_name",SqlDbType.VarChar,60),     	//V3姓名
					new SqlParameter("@vip_sex",SqlDbType.VarChar,2),         //V4性别
					new SqlParameter("@vip_sfz",SqlDbType.VarChar,24),         //V5身份证
					new SqlParameter("@vip_addr",SqlDbType.VarChar,60),         //V6地址
					new SqlParameter("@vip_zip",SqlDbType.VarChar,10),         //V7邮编
					new SqlParameter("@vip_email",SqlDbType.VarChar,60),         //V8E-mail
					new SqlParameter("@vip_birthday",SqlDbType.VarChar,10),         //V9公历生日  1953-02-04
					new SqlParameter("@vip_birthday2",SqlDbType.VarChar,10),        //V10阴历生日
					new SqlParameter("@publish_branch",SqlDbType.VarChar,6),        //V11发行企业
					new SqlParameter("@oper_id",SqlDbType.VarChar,10),        //V12操作员代码
					new SqlParameter("@vip_pass",SqlDbType.VarChar,40),         //V13密码
					new SqlParameter("@is_integral",SqlDbType.VarChar,1),         //V14是否积分
					new SqlParameter("@init_integral",SqlDbType.Decimal,10),         //V15初始积分余额
					new SqlParameter("@is_saving",SqlDbType.VarChar,1),         //V16可否储值
					new SqlParameter("@init_spare_cash",SqlDbType.Decimal,10),         //V17初始储值额
					new SqlParameter("@pay_memo",SqlDbType.VarChar,60),         //V18发卡说明
					new SqlParameter("@valid_control",SqlDbType.VarChar,1),         //V19有效期控制
					new SqlParameter("@start_date",SqlDbType.VarChar,10),        //V20起始使用日期
					new SqlParameter("@end_date",SqlDbType.VarChar,10),        //V21截止使用日期
					new SqlParameter("@face_id",SqlDbType.VarChar,50),             //V22面孔ID
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2),             //V23支付方式
                    new SqlParameter("@can_nopay",SqlDbType.VarChar,1),             //V24能否欠款
                    new SqlParameter("@maxowe_amt",SqlDbType.Decimal,18),             //V25欠款金额限额
					new SqlParameter("@vip_adviser",SqlDbType.Decimal,4)             //V26会员顾问
                                    };

                // Each date text is reparsed with Convert.ToDateTime and rewritten as yyyy-MM-dd,
                // and blank input becomes null. Text that Convert.ToDateTime cannot parse throws a
                // FormatException, which nothing in this method catches.
                string sBirthday = !string.IsNullOrWhiteSpace(vipInfo.birthday) ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
                string sBirthday2 = !string.IsNullOrWhiteSpace(vipInfo.birthday2) ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
                string sStartDate = !string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
                string sEndDate = !string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;

                Log.WriteDebug(typeof(BizHuiYuan), "birthday: " + sBirthday + ",birthday2: " + sBirthday2 + ",vip_start_date: " + sStartDate + ",vip_end_date: " + sEndDate);

                parm[0].Value = vipInfo.card_type;
                parm[1].Value = vipInfo.vip_mobile;
                parm[2].Value = vipInfo.vip_name;
                parm[3].Value = vipInfo.vip_sex;
                parm[4].Value = vipInfo.vip_sfz;
                parm[5].Value = vipInfo.vip_add;
                parm[6].Value = vipInfo.vip_zip;
                parm[7].Value = vipInfo.vip_email;
                parm[8].Value = sBirthday;
                parm[9].Value = sBirthday2;
                parm[10].Value = vipInfo.publish_branch;
                parm[11].Value = vipInfo.oper_id;
                parm[12].Value = vipInfo.vip_pass;
                parm[13].Value = vipInfo.is_integral;
                parm[14].Value = vipInfo.vip_integral;
                parm[15].Value = vipInfo.is_saving;
                parm[16].Value = vipInfo.init_spare_cash;
                parm[17].Value = vipInfo.other1;
                parm[18].Value = vipInfo.valid_control;
                parm[19].Value = sStartDate;
                parm[20].Value = sEndDate;
                parm[21].Value = vipInfo.face_id;
                parm[22].Value = vipInfo.pay_way;
                parm[23].Value = vipInfo.can_nopay;
                parm[24].Value = vipInfo.maxowe_amt;
                parm[25].Value = vipInfo.vip_adviser;
                string _strErr = string.Empty;

                // RunProcedure reports failure through the out string, so an empty _strErr is what
                // marks success. The DataSet is read under the table name table1.
                DataSet retDS = DbHelperSQL.RunProcedure("pr_vippos_vipcreate_newcard", parm, "table1", out _strErr);
                string et = string.Empty;
                if (string.IsNullOrWhiteSpace(_strErr))
                {
                    // The new card id is taken from the first cell of the first returned table. If
                    // no table comes back, et stays empty and the call still reports success, with
                    // an empty oResult.
                    if (retDS != null && retDS.Tables != null && retDS.Tables.Count > 0)
                    {
                        //查询id
                        DataTable dt = retDS.Tables[0];
                        et = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    }
                    Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成2:" + et);

                    // oResult carries the card id forward: the openid binding below uses it as
                    // card_id of the link row.
                    result.oResult = et;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = _strErr;
                }
            }


            // Binding happens only after successful creation, only when an openid was supplied,
            // and only when no row in pos_t_vip_openid has that openid yet, whichever card that
            // row belongs to. An openid already bound elsewhere is left alone, and the new card
            // gets no link.
            if (result.bResult)
            {
                if (!string.IsNullOrWhiteSpace(vipInfo.openid))
                {
                    int iopen = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_openid", " openid='" + SafeSql(vipInfo.openid) + "' "));

                    if (iopen <= 0)
                    {

                        StringBuilder strSQ1 = new StringBuilder();
                        strSQ1.Append("insert into pos_t_vip_openid(");
                        strSQ1.Append("card_id,openid,openid_type)");
                        strSQ1.Append(" values (");
                        strSQ1.Append("@card_id,@openid,@openid_type)");
                        SqlParameter[] parameters1 = new SqlParameter[]{
					    new SqlParameter("@card_id",SqlDbType.VarChar,20),
					    new SqlParameter("@openid",SqlDbType.VarChar,100),
					    new SqlParameter("@openid_type",SqlDbType.VarChar,10)};
                        Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成3:insert into pos_t_vip_openid（" + result.oResult + "," + vipInfo.openid + ")");
                        parameters1[0].Value = result.oResult;
                        parameters1[1].Value = vipInfo.openid;
                        parameters1[2].Value = "WX";
                        // The one-command list goes to ExecuteSqlTranByUp and its return value is
                        // not read, so a failed binding leaves the result reporting success. The
                        // link type is the literal WX.
                        DbHelperSQL.ExecuteSqlTranByUp(new List<CommandInfo>()
                    { 
                        new CommandInfo(strSQ1.ToString(), parameters1)
                    });

                    }
                }
            }
            return result;
        }

        public Result AddVipInfo(NewVipInfoParam vipInfo)
        {
            // Collects the member insert and its opening-balance flow rows in cmList and submits
            // them together in one ExecuteSqlTranByUp call. Only when that returns more than zero
            // does it run pr_app_vippublish and report success. It does no softid or duplicate
            // checks of its own; Add performs them before calling it.
            Result result = new Result();
            List<CommandInfo> cmList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            // A non-empty ExistVer result selects the first insert form, which writes spare_cash
            // and a zero vip_integral directly. An empty result selects the second form, which
            // leaves both columns out. Elsewhere in this class, a non-empty ExistVer leads to
            // reading pos_t_vip_info instead of view_vip_info, or to refusing the call.
            string otherVersion = new BizAndroidCashierLogin().ExistVer();//普通版本
            if (!string.IsNullOrWhiteSpace(otherVersion))
            {
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,spare_cash,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                // Fixed values: oper_date is the server's getdate(), and parent_id, income_level
                // and viparea_no are '0'. card_status '0' makes the card visible at once to every
                // lookup here, since they all filter on that status. viparea_no '0' also makes
                // GetVipList skip the branch-rights check for this card.
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
                strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id,@spare_cash,@least_cash)");
                // 29 parameters, filled by index from parameters[0] to parameters[28]. The V
                // numbers in the trailing comments skip some values and do not match the indexes.
                parameters = new[]{
					 new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V1卡类别  person
					 new SqlParameter("@vip_mobile",SqlDbType.VarChar,30),        //V2手机
					 new SqlParameter("@vip_name",SqlDbType.VarChar,30),     	//V3姓名
					 new SqlParameter("@vip_sex",SqlDbType.VarChar,2),         //V4性别
					 new SqlParameter("@vip_sfz",SqlDbType.VarChar,24),         //V5身份证
					 new SqlParameter("@vip_add",SqlDbType.VarChar,60),         //V6地址
					 new SqlParameter("@vip_zip",SqlDbType.VarChar,10),         //V7邮编
					 new SqlParameter("@vip_email",SqlDbType.VarChar,30),         //V8E-mail
					 new SqlParameter("@birthday",SqlDbType.DateTime),         //V9公历生日  1953-02-04 datetime
					 new SqlParameter("@birthday2",SqlDbType.DateTime),        //V10阴历生日 datetime
					 new SqlParameter("@publish_branch",SqlDbType.VarChar,6),        //V11发行企业
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),        //V12操作员代码
					 new SqlParameter("@vip_pass",SqlDbType.VarChar,10),         //V13密码
					 new SqlParameter("@is_integral",SqlDbType.VarChar,1),         //V14是否积分
					 new SqlParameter("@card_inid",SqlDbType.VarChar,30),         //V16实体卡号
					 new SqlParameter("@is_saving",SqlDbType.VarChar,1),         //V18可否储值
					 new SqlParameter("@region_no",SqlDbType.VarChar,4),         //V19地域编码
					 new SqlParameter("@other1",SqlDbType.VarChar,250),         //V20其它字段1
					 new SqlParameter("@valid_control",SqlDbType.VarChar,1),         //V21有效期控制
					 new SqlParameter("@vip_start_date",SqlDbType.DateTime),        //V22起始使用日期datetime
					 new SqlParameter("@vip_end_date",SqlDbType.DateTime),        //V23截止使用日期datetime
					 new SqlParameter("@cm_branch",SqlDbType.VarChar,6),         //V25会员发卡机构member
					 new SqlParameter("@vip_save",SqlDbType.VarChar,1),         //V26储值权限
					 new SqlParameter("@can_nopay",SqlDbType.VarChar,1),        //V27能否欠款
					 new SqlParameter("@maxowe_amt",SqlDbType.Decimal,9),         //V28欠款限额
					 new SqlParameter("@vip_adviser",SqlDbType.VarChar,4),             //V29会员顾问
					 new SqlParameter("@card_id",SqlDbType.VarChar,20),             //V30卡号
					 new SqlParameter("@spare_cash",SqlDbType.Decimal,10),             //V31储值额
                     new SqlParameter("@least_cash",SqlDbType.Decimal,10)             //V32保底额

                                    };
                // Dates become yyyy-MM-dd text or null and are handed to DateTime-typed
                // parameters. The other branch repeats the same conversion.
                string sBirthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string sBirthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
                string sStartDate = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
                string sEndDate = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
                parameters[0].Value = vipInfo.card_type;

                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = sBirthday;
                parameters[9].Value = sBirthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = sStartDate;
                parameters[20].Value = sEndDate;
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                parameters[26].Value = vipInfo.card_id;
                // In this form, the opening balance is written straight into spare_cash and is
                // also recorded in the flow rows added below.
                parameters[27].Value = vipInfo.init_spare_cash;
                parameters[28].Value = vipInfo.least_cash;
                cmList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            else
            {
                // Same insert without spare_cash and vip_integral, so the opening amount reaches
                // the database only through the flow rows.
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,'0','0',");
                strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id,@least_cash)");
                // 28 parameters, identical to the other form except that @spare_cash is absent,
                // which moves @least_cash to index 27.
                parameters = new[]{
					 new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V1卡类别  person
					 new SqlParameter("@vip_mobile",SqlDbType.VarChar,30),        //V2手机
					 new SqlParameter("@vip_name",SqlDbType.VarChar,30),     	//V3姓名
					 new SqlParameter("@vip_sex",SqlDbType.VarChar,2),         //V4性别
					 new SqlParameter("@vip_sfz",SqlDbType.VarChar,24),         //V5身份证
					 new SqlParameter("@vip_add",SqlDbType.VarChar,60),         //V6地址
					 new SqlParameter("@vip_zip",SqlDbType.VarChar,10),         //V7邮编
					 new SqlParameter("@vip_email",SqlDbType.VarChar,30),         //V8E-mail
					 new SqlParameter("@birthday",SqlDbType.DateTime),         //V9公历生日  1953-02-04 datetime
					 new SqlParameter("@birthday2",SqlDbType.DateTime),        //V10阴历生日 datetime
					 new SqlParameter("@publish_branch",SqlDbType.VarChar,6),        //V11发行企业
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),        //V12操作员代码
					 new SqlParameter("@vip_pass",SqlDbType.VarChar,10),         //V13密码
					 new SqlParameter("@is_integral",SqlDbType.VarChar,1),         //V14是否积分
					 new SqlParameter("@card_inid",SqlDbType.VarChar,30),         //V16实体卡号
					 new SqlParameter("@is_saving",SqlDbType.VarChar,1),         //V18可否储值
					 new SqlParameter("@region_no",SqlDbType.VarChar,4),         //V19地域编码
					 new SqlParameter("@other1",SqlDbType.VarChar,250),         //V20其它字段1
					 new SqlParameter("@valid_control",SqlDbType.VarChar,1),         //V21有效期控制
					 new SqlParameter("@vip_start_date",SqlDbType.DateTime),        //V22起始使用日期datetime
					 new SqlParameter("@vip_end_date",SqlDbType.DateTime),        //V23截止使用日期datetime
					 new SqlParameter("@cm_branch",SqlDbType.VarChar,6),         //V25会员发卡机构member
					 new SqlParameter("@vip_save",SqlDbType.VarChar,1),         //V26储值权限
					 new SqlParameter("@can_nopay",SqlDbType.VarChar,1),        //V27能否欠款
					 new SqlParameter("@maxowe_amt",SqlDbType.Decimal,9),         //V28欠款限额
					 new SqlParameter("@vip_adviser",SqlDbType.VarChar,4),             //V29会员顾问
					 new SqlParameter("@card_id",SqlDbType.VarChar,20),             //V30卡号
                     new SqlParameter("@least_cash",SqlDbType.Decimal,10)             //V31保底额

					 
                                    };

                string sBirthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string sBirthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
                string sStartDate = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
                string sEndDate = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
                parameters[0].Value = vipInfo.card_type;

                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = sBirthday;
                parameters[9].Value = sBirthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = sStartDate;
                parameters[20].Value = sEndDate;
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                parameters[26].Value = vipInfo.card_id;
                parameters[27].Value = vipInfo.least_cash;
                cmList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug("addVip:" + vipInfo.card_id);
            }
            // A non-zero opening balance produces two flow rows with oper_type B. Row flow_id 1 is
            // an all-zero row marking the starting amount, and row flow_id 2 records the deposit.
            // For an opening balance of 200, the second row has old_money 0, oper_money 200,
            // new_money 200, and an oper_show ending in 200. A null or zero balance takes the else
            // branch and writes one all-zero row with oper_type P.
            if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
            {
                //流水
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");


                parameters = new[]{  
					 new SqlParameter("@branch_no",SqlDbType.VarChar,6),        //V1
					 new SqlParameter("@flow_id",SqlDbType.Decimal,9),        //V2
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),       	//V3
					 new SqlParameter("@oper_date",SqlDbType.DateTime),         //V4
					 new SqlParameter("@card_id",SqlDbType.VarChar,20),         //V5
					 new SqlParameter("@oper_type",SqlDbType.VarChar,2),         //V6
					 new SqlParameter("@old_money",SqlDbType.Decimal,9),         //V7
					 new SqlParameter("@oper_money",SqlDbType.Decimal,9),         //V8
					 new SqlParameter("@new_money",SqlDbType.Decimal,9),         //V9
					 new SqlParameter("@money_type",SqlDbType.VarChar,30),        //V10
					 new SqlParameter("@oper_show",SqlDbType.VarChar,60),        //V11
					  	new SqlParameter("@update_time",SqlDbType.DateTime),        //V12
					  		new SqlParameter("@sale_man",SqlDbType.VarChar,6),        //V13
                    	new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V14
                    	new SqlParameter("@give_amt",SqlDbType.Decimal,14),        //V15
					 new SqlParameter("@other1",SqlDbType.VarChar,60),        //V16
                    	new SqlParameter("@pay_way",SqlDbType.VarChar,2)        //V17

					 

                                    }; 
                // branch_no comes from cm_branch. oper_date and update_time are taken from the
                // caller, not from the server clock.
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = 1;
                parameters[2].Value = vipInfo.oper_id;
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = vipInfo.card_id;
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
                parameters[16].Value = vipInfo.pay_way;
                cmList.Add(new CommandInfo(strSql.ToString(), parameters));
                //流水
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0,@pay_way)");
                parameters = new[]{ 
					 new SqlParameter("@branch_no",SqlDbType.VarChar,6),        //V1
					 new SqlParameter("@flow_id",SqlDbType.Decimal,9),        //V2
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),       	//V3
					 new SqlParameter("@oper_date",SqlDbType.DateTime),         //V4
					 new SqlParameter("@card_id",SqlDbType.VarChar,20),         //V5
					 new SqlParameter("@oper_type",SqlDbType.VarChar,2),         //V6
					 new SqlParameter("@old_money",SqlDbType.Decimal,9),         //V7
					 new SqlParameter("@oper_money",SqlDbType.Decimal,9),         //V8
					 new SqlParameter("@new_money",SqlDbType.Decimal,9),         //V9
					 new SqlParameter("@money_type",SqlDbType.VarChar,30),        //V10
					 new SqlParameter("@oper_show",SqlDbType.VarChar,60),        //V11
					  	new SqlParameter("@update_time",SqlDbType.DateTime),        //V12
					  		new SqlParameter("@sale_man",SqlDbType.VarChar,6),        //V13
                                new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V14
                                	new SqlParameter("@give_amt",SqlDbType.Decimal,14),        //V15
				    new SqlParameter("@other1",SqlDbType.VarChar,60),        //V16
                     new SqlParameter("@pay_way",SqlDbType.VarChar,2)        //V17

					 

                                    };
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = 2;
                parameters[2].Value = vipInfo.oper_id;
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = vipInfo.card_id;
                parameters[5].Value = "B";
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

                cmList.Add(new CommandInfo(strSql.ToString(), parameters));



            }
            else
            {

                //流水
                strSql = new StringBuilder();
                // This insert lists no pay_way column and binds 16 parameters, one fewer than the
                // deposit rows above.
                strSql.Append("insert into pos_t_vip_flow(");
                strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt)");
                strSql.Append(" values (");
                strSql.Append("@branch_no,@flow_id,@oper_id,@oper_date,@card_id,@oper_type,@old_money,@oper_money,@new_money,@money_type,@oper_show,@update_time,@sale_man,@card_type,@give_amt,@other1,0)");
                parameters = new[]{  
					 new SqlParameter("@branch_no",SqlDbType.VarChar,6),        //V1
					 new SqlParameter("@flow_id",SqlDbType.Decimal,9),        //V2
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),       	//V3
					 new SqlParameter("@oper_date",SqlDbType.DateTime),         //V4
					 new SqlParameter("@card_id",SqlDbType.VarChar,20),         //V5
					 new SqlParameter("@oper_type",SqlDbType.VarChar,2),         //V6
					 new SqlParameter("@old_money",SqlDbType.Decimal,9),         //V7
					 new SqlParameter("@oper_money",SqlDbType.Decimal,9),         //V8
					 new SqlParameter("@new_money",SqlDbType.Decimal,9),         //V9
					 new SqlParameter("@money_type",SqlDbType.VarChar,30),        //V10
					 new SqlParameter("@oper_show",SqlDbType.VarChar,60),        //V11
					  	new SqlParameter("@update_time",SqlDbType.DateTime),        //V12
					  		new SqlParameter("@sale_man",SqlDbType.VarChar,6),        //V13
                    	new SqlParameter("@card_type",SqlDbType.VarChar,2),        //V14
                    	new SqlParameter("@give_amt",SqlDbType.Decimal,14),        //V15
					 new SqlParameter("@other1",SqlDbType.VarChar,60)        //V16
					 

                                    };
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = 1;
                parameters[2].Value = vipInfo.oper_id;
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = vipInfo.card_id;
                parameters[5].Value = "P";
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = 0;
                parameters[9].Value = "初始额0.00";
                parameters[10].Value = "金卡发行:初始储值金额0.00";
                parameters[11].Value = vipInfo.update_time;
                parameters[12].Value = vipInfo.sale_man;
                parameters[13].Value = vipInfo.card_type;
                parameters[14].Value = 0;
                parameters[15].Value = vipInfo.other1;
                cmList.Add(new CommandInfo(strSql.ToString(), parameters));

            }
            // et is only the failure message. ExecuteSqlTranByUp's result is converted with
            // ToIntEx, and any value above zero counts as success for the whole list.
            string et = "新增会员失败";
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmList)) > 0)
            {

                // Once the rows are stored, pr_app_vippublish runs with cm_branch and the current
                // time as text. Its return value and error text are only logged, so a failure
                // there does not change the successful result.
                parameters = new[]{
					 new SqlParameter("@publish_branch",SqlDbType.VarChar,4),        //V11发行企业
					 new SqlParameter("@publish_date",SqlDbType.DateTime)        //V12发行日期
				};
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string _strErr = string.Empty;
                int ret = DbHelperSQL.RunProcedure("pr_app_vippublish", parameters, out _strErr);
                Log.WriteDebug("exec pr_app_vippublish '" + vipInfo.cm_branch + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " + ret);
                // oResult is the caller's card_id, matching the procedure route, where oResult is
                // the generated id.
                result.oResult = vipInfo.card_id;
                result.bResult = true;
                result.errMsg = "成功";

            }
            else
            {
                result.bResult = false;
                result.errMsg = et;
            }

            return result;
        }

        //密码验证
        public static string pub_f_str_xor(string as_source)
        {
            // Transforms at most as many characters of as_source as the fixed string a_source has.
            // Each output character's code is the key character's code at the same position minus
            // the input character's code, clamped at zero. A key code of 100 and an input code of
            // 49 give 51, while an input code of 120 gives 0. Longer input is cut to the key's
            // length, and empty input gives an empty string. Any exception, including a null
            // as_source, is logged and returns an empty string.
            try
            {
                int lennum, llp;
                int[] llarray_yc;
                string ls_find, str_yours, pwdNum;
                string a_source = "SECRET_KEY";
                lennum = a_source.Length;
                llarray_yc = new int[lennum];
                // The loop walks the key from its end, but each code lands at its own index, so
                // llarray_yc ends up holding the key's character codes in order.
                for (int ll = lennum; ll > 0; ll--)
                {
                    ls_find = Convert.ToChar(a_source.Substring(ll - 1, 1)).ToString();
                    llarray_yc[ll - 1] = Convert.ToInt32(Convert.ToChar(ls_find));
                }
                str_yours = "";
                llp = as_source.Length;
                if (llp > lennum)
                {
                    llp = lennum;
                }
                for (int ll = 0; ll < llp; ll++)
                {
                    pwdNum = Convert.ToChar(as_source.Substring(ll, 1)).ToString();
                    object o = Convert.ToChar(pwdNum);
                    // The index 1 + (ll - 1) % lennum equals ll at every position reached. At ll =
                    // 0, C# gives -1 % lennum = -1, so the index is 0. For 1 <= ll < lennum it is
                    // ll itself, because llp never exceeds lennum.
                    int temp = Convert.ToInt32(llarray_yc[1 + (ll - 1) % lennum]);
                    int temp2 = temp - Convert.ToInt32(o);
                    if (temp2 < 0)
                    {
                        temp2 = 0;
                    }
                    char ls_char_encrypt = Convert.ToChar(temp2);
                    str_yours = str_yours + ls_char_encrypt.ToString();
                }
                return str_yours;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHuiYuan), ex);
                return "";
            }
        }

        /// <summary>
        /// Overwrites one member row, found by card_id, with every column in the UPDATE, including
        /// card_status, vip_pass and the validity dates. Nothing is read back first, so omitted
        /// fields are not left as they were. Success means ExecuteSqlTran returned more than zero.
        /// </summary>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            Result result = new Result();
            List<CommandInfo> cmList = new List<CommandInfo>(); 
            result.bResult = false;
            result.errMsg = "失败";

            if (vipInfo.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode iErr = ErrorCode.企业ID不合法;
                result.sErrCode = UtilityHandler.ToStringEx((int)iErr);
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            // The nullable validity and birthday dates are cut to yyyy-MM-dd text, which drops any
            // time of day. The two baby birthdays are passed unchanged, time part included.
            string sBirthday = vipInfo.birthday.HasValue ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
            string sBirthday2 = vipInfo.birthday2.HasValue ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
            string sStartDate = vipInfo.vip_start_date.HasValue ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
            string sEndDate = vipInfo.vip_end_date.HasValue ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;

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
            // 36 parameters, bound by index 0 to 35. The trailing V numbers skip 18, so from
            // @birthday on, each label is two more than its index.
            SqlParameter[] parameters = new[]{
					 new SqlParameter("@vip_name",SqlDbType.VarChar,60),        //V1
					 new SqlParameter("@vip_sex",SqlDbType.VarChar,2),        //V2
					 new SqlParameter("@vip_add",SqlDbType.VarChar,60),     	//V3
					 new SqlParameter("@vip_zip",SqlDbType.VarChar,10),         //V4
					 new SqlParameter("@vip_email",SqlDbType.VarChar,60),         //V5
					 new SqlParameter("@vip_tax",SqlDbType.Decimal,9),         //V6
					 new SqlParameter("@card_type",SqlDbType.VarChar,2),         //V7
					 new SqlParameter("@oper_id",SqlDbType.VarChar,4),         //V8
					 new SqlParameter("@other1",SqlDbType.VarChar,250),         //V9
					  new SqlParameter("@valid_control",SqlDbType.VarChar,1),        //V10
					 new SqlParameter("@oper_date",SqlDbType.DateTime),        //V11
					  new SqlParameter("@vip_tel",SqlDbType.VarChar,30),        //V12
					   new SqlParameter("@card_status",SqlDbType.VarChar,1),        //V13
					  new SqlParameter("@vip_start_date",SqlDbType.DateTime),        //V14
					   new SqlParameter("@vip_end_date",SqlDbType.DateTime),        //V15
					    	new SqlParameter("@vip_mobile",SqlDbType.VarChar,30),        //V16
					  			new SqlParameter("@is_saving",SqlDbType.VarChar,1),        //V17
					  		new SqlParameter("@birthday",SqlDbType.DateTime),        //V19
					  		new SqlParameter("@is_integral",SqlDbType.VarChar,1),        //V20
					  		new SqlParameter("@vip_pass",SqlDbType.VarChar,40),        //V21
					  		new SqlParameter("@vip_sfz",SqlDbType.VarChar,24),        //V22
					  		new SqlParameter("@region_no",SqlDbType.VarChar,4),        //V23
					  		new SqlParameter("@income_level",SqlDbType.VarChar,4),        //V24
					  		new SqlParameter("@is_marriage",SqlDbType.VarChar,1),        //V25
                    	new SqlParameter("@baby1_card",SqlDbType.VarChar,20),        //26
                    	new SqlParameter("@baby1_sex",SqlDbType.VarChar,2),        //V27
			          	new SqlParameter("@baby1_birthday",SqlDbType.DateTime),        //V28
                    	new SqlParameter("@baby2_card",SqlDbType.VarChar,20),        //V29
                    	new SqlParameter("@baby2_sex",SqlDbType.VarChar,2),        //V30
					  	new SqlParameter("@baby2_birthday",SqlDbType.DateTime),        //V31
					  	new SqlParameter("@vip_active",SqlDbType.VarChar,1),        //V32
					  		new SqlParameter("@birthday2",SqlDbType.DateTime),        //V33
					 
					 new SqlParameter("@vip_duty",SqlDbType.VarChar,10),         //V34职业
					 new SqlParameter("@vip_star",SqlDbType.VarChar,10),         //V35星座
					 new SqlParameter("@viparea_no",SqlDbType.VarChar,4),         //V36
					  	new SqlParameter("@card_id",SqlDbType.VarChar,20)        //V37
					   	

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
            parameters[13].Value = sStartDate;
            parameters[14].Value = sEndDate;
            parameters[15].Value = vipInfo.vip_mobile;
            parameters[16].Value = vipInfo.is_saving;
            parameters[17].Value = sBirthday;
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
            parameters[31].Value = sBirthday2;
            parameters[32].Value = vipInfo.vip_duty;
            parameters[33].Value = vipInfo.vip_star;
            parameters[34].Value = vipInfo.viparea_no;
            parameters[35].Value = vipInfo.card_id;
            string strSQL = strSql.ToString();
            cmList.Add(new CommandInfo(strSql.ToString(), parameters));

            int iRet = DbHelperSQL.ExecuteSqlTran(cmList);

            // On success, errMsg holds the same numeric text as sErrCode (the success code)
            // instead of a message. On failure, errMsg is 失败 and sErrCode is the unknown-error
            // code.
            if (iRet > 0)
            {
                result.bResult = true;
                ErrorCode iErr = ErrorCode.成功;
                result.errMsg = UtilityHandler.ToStringEx((int)iErr);
                result.sErrCode = UtilityHandler.ToStringEx((int)iErr);
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";
                ErrorCode iErr = ErrorCode.未知错误;
                result.sErrCode = UtilityHandler.ToStringEx((int)iErr);
            }
            return result;
        }

        /// <summary>
        /// Finds up to 20 active members (card_status '0') using the search mode in querType. It
        /// reads pos_t_vip_info when ExistVer returns text and view_vip_info otherwise; the view
        /// selects also return give_amt. The rows go through GetVipList. If that yields nothing,
        /// and the company and a configured address allow it, the search is forwarded and the
        /// remote Result is returned unchanged. key is used only for forwarding and must then have
        /// at least eight characters, since key.Substring(0, 8) throws otherwise.
        /// </summary>
        public override Result SelectVipInfo(SechParam param, string key)
        {
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string otherVersion = string.Empty;
            otherVersion = new BizAndroidCashierLogin().ExistVer();//普通版本

            if (!string.IsNullOrWhiteSpace(otherVersion))
            {
                // Mode name does a prefix match on vip_name. A null querValue becomes empty text,
                // so the pattern is just % and the first 20 active members come back.
                if (param.querType == "name")
                {
                    //姓名查询
                    strSql.Append(" SELECT top 20 -8 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.AppendFormat(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", SafeSql(param.querValue != null ? param.querValue : ""));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                    dt = DbHelperSQL.QueryTable(strSql.ToString());

                }
                else if (param.querType == "vip_no")
                {
                    //会员查询
                    strSql.Append("SELECT  top 20  * from (");
                    strSql.Append(" SELECT -8 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                    SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                    };
                    parm[0].Value = param.querValue;

                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);
                }
                else if (param.querType == "vipin_id")
                {
                    //会员内码查询
                    strSql.Append(" SELECT top 20 -8 as softid,[card_id],[card_type],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                    SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vipin_id",SqlDbType.VarChar,30)
                                    };
                    parm[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);

                }
                else if (param.querType == "vip")
                {
                    //会员混合查询
                    strSql.Append(" SELECT top 20 -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", SafeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                    dt = DbHelperSQL.QueryTable(strSql.ToString());


                }
                else
                {

                    //会员混合查询
                    strSql.Append(" SELECT top 20 -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SafeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                    dt = DbHelperSQL.QueryTable(strSql.ToString());
                }

            }
            else
            {
                {
                    // The view branch repeats the five modes against view_vip_info, adding
                    // a.give_amt to each column list. A change to a mode has to be made in both
                    // branches.
                    if (param.querType == "name")
                    {
                        //姓名查询
                        strSql.Append(" SELECT top 20 -8 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                        strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                        strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                        strSql.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", SafeSql(param.querValue != null ? param.querValue : ""));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                        dt = DbHelperSQL.QueryTable(strSql.ToString());

                    }
                    else if (param.querType == "vip_no")
                    {
                        //会员查询
                        strSql.Append("SELECT  top 20  * from (");
                        strSql.Append(" SELECT -8 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                        strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                        strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                        strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                        strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                        SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                    };
                        parm[0].Value = param.querValue;
                        
                        dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);                        
                    }
                    else if (param.querType == "vipin_id")
                    {
                        //会员内码查询
                        strSql.Append(" SELECT top 20 -8 as softid,[card_id],[card_type],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                        strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                        strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                        strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                        SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vipin_id",SqlDbType.VarChar,30)
                                    };
                        parm[0].Value = param.querValue;
                        dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);

                    }
                    else if (param.querType == "vip")
                    {
                        //会员混合查询
                        strSql.Append(" SELECT top 20 -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                        strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                        strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                        strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                        strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", SafeSql(param.querValue));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                        dt = DbHelperSQL.QueryTable(strSql.ToString());
                    }
                    else
                    {

                        //会员混合查询
                        strSql.Append(" SELECT top 20 -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                        strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                        strSql.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                        strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                        strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SafeSql(param.querValue));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                        dt = DbHelperSQL.QueryTable(strSql.ToString());
                    }
                }
            }
            // Each returned row costs further queries in GetVipList. Because query_owed_amt is 1,
            // there is one pr_vippos_NoPayAmt call for the owed amount, plus area lookups when the
            // row has a branch area.
            List<pos_t_vip_info> lstVip = GetVipList(param.branchNo, dt, "1");



            // The remote lookup is tried only when nothing was found locally. A non-empty local
            // list is returned even when the company would qualify for forwarding.
            if (lstVip == null || lstVip.Count <= 0)
            {
                //本地无此会员时向会员服务中心查询
                if (!string.IsNullOrWhiteSpace(param.company))
                {

                    // Forwarding applies to this single company value only. Any other non-empty
                    // company falls through to the local, empty answer.
                    if (param.company == "renmezo")
                    {
                        // The service address is the sys_t_system value stored under
                        // vip_srv3_addr. Without it, the empty local result falls through to the
                        // success return below.
                        string addr = GetVipService("vip_srv3_addr");

                        if (!string.IsNullOrWhiteSpace(addr))
                        {
                            // sp ends up referring to param itself. The fresh SechParam is
                            // discarded, and clearing company also clears it on the caller's
                            // object.
                            SechParam sp = new SechParam();
                            sp = param;
                            sp.company = "";

                            // IOEDString.Request encodes the request JSON with the first eight
                            // characters of key, and its MD5 is sent alongside. UpDataYD posts
                            // both to CashierService.ashx with the action name selvip, and the
                            // Result it returns replaces the local one.
                            string sRequest = IOEDString.Request(JsonHelp.ToString(sp), key.Substring(0, 8));
                            string md5 = HashEncode.GetMD5(sRequest);

                            result = BLUitils.UpDataYD(addr + "/CashierService.ashx", sRequest, md5, key, "selvip");

                            Log.WriteDebug(typeof(BizHuiYuan), "addr:" + addr + ",sp:" + JsonHelp.ToString(sp) + " ,strRet:" + JsonHelp.ToString(result));
                            return result;
                        }
                    }
                }
            }

            result.oResult = JsonHelp.ToString(lstVip);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 产生会员对象
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dt"></param>
        /// <param name="query_owed_amt"></param>
        /// <returns></returns>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            // Turns the rows into pos_t_vip_info objects and completes each one in place. It sets
            // is_valid from the validity window, is_integral and is_saving from branch-area
            // rights, and owed_amt when query_owed_amt is 1. It returns whatever
            // DataTableChangeList produced, so callers check for null as well as for an empty
            // list.
            List<pos_t_vip_info> lstVip = new List<pos_t_vip_info>();
            lstVip = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);
            DateTime? startTime;
            DateTime? endTime;
            startTime = null;
            endTime = null;

            // cap_canSpare and cap_canIntegral are shared by all iterations. CheckVipInfoForBranch
            // assigns both in every call that returns true, so a member never receives flags left
            // over from the previous one.
            string cap_canSpare = string.Empty;
            string cap_canIntegral = string.Empty;
            DateTime? datetime;
            datetime = null;
            if (lstVip != null && lstVip.Count > 0)
            {
                //是否在自己机构发卡
                foreach (pos_t_vip_info vip in lstVip)
                {
                    startTime = null;
                    datetime = null;

                    // Cards without validity control (valid_control other than 1) stay valid.
                    vip.is_valid = true;

                    // With valid_control 1, the card is valid only strictly between vip_start_date
                    // and vip_end_date. A start one day before now and an end one day after pass.
                    // An end already past, or a null date, fails, since a comparison with null is
                    // false. startTime holds the end date and datetime holds the start date.
                    if (vip.valid_control == "1")
                    {
                        //判断会员是否在有效期内
                        startTime = vip.vip_end_date;
                        datetime = vip.vip_start_date;
                        if (datetime < DateTime.Now && DateTime.Now < startTime)
                        {
                            vip.is_valid = true;
                        }
                        else
                        {
                            vip.is_valid = false;
                        }
                    }

                    // The area check is skipped when no branch was given or the card has no area
                    // (blank or '0', the value AddVipInfo writes). The card then keeps its own
                    // is_integral and is_saving.
                    if (string.IsNullOrWhiteSpace(branchNo) || string.IsNullOrWhiteSpace(vip.viparea_no) || vip.viparea_no == "0")
                    {
                    }
                    else
                    {
                        // If the branch may use the card, the area's Can_integral and Can_Saving
                        // replace the card's own flags. If not, the card keeps its flags and is
                        // still returned.
                        if (CheckVipInfoForBranch(vip.card_id, branchNo, vip.viparea_no, vip.publish_branch, ref cap_canSpare, ref cap_canIntegral))
                        {
                            vip.is_integral = cap_canIntegral;
                            vip.is_saving = cap_canSpare;
                        }
                    }

                    if (query_owed_amt == "1")
                    {
                        //读取还欠账信息
                        StringBuilder strSqlOwe = new StringBuilder();
                        // The owed amount comes from pr_vippos_NoPayAmt with the quoted card id,
                        // one database round trip per member. ToDecimalEx turns the single
                        // returned value into a decimal.
                        strSqlOwe.AppendFormat("exec pr_vippos_NoPayAmt '{0}' ", SafeSql(vip.card_id));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strSqlOwe.ToString());
                        vip.owed_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSqlOwe)));
                    }
                }
            }
            return lstVip;
        }

        /// <summary>
        /// 精确查询查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExactQueryVipInfo(SechParam param)
        {
            // Looks up one active card by exact card_id in view_vip_info. It needs ExistVer to
            // return empty text; otherwise the call is refused with code 1020. Unlike the
            // searches, the select has no TOP limit and stamps rows with softid -7 instead of -8.
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string otherVersion = string.Empty;
            otherVersion = new BizAndroidCashierLogin().ExistVer();//普通版本

            if (!string.IsNullOrWhiteSpace(otherVersion))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }
            else
            {
                //会员查询
                strSql.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                strSql.Append(" ([card_id]=@vip_no   ) ");
                Log.WriteDebug(typeof(BizHuiYuan), "会员精确查询:" + strSql.ToString());
                SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                    };
                parm[0].Value = param.querValue;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);
                // Rows get the same enrichment as search results, owed amounts included. An
                // unknown card gives an empty list with bResult true.
                List<pos_t_vip_info> lstVip = GetVipList(param.branchNo, dt, "1");
                result.oResult = JsonHelp.ToString(lstVip);
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// Returns one page of up to 20 active members from view_vip_info; the call is refused with
        /// code 1020 when ExistVer returns text. Exactly one search criterion applies, checked in
        /// the order vip_name, vip_no, tel, where_param. Later criteria are ignored once an earlier
        /// one is set, and with none the pages cover all active members.
        /// </summary>
        public override Result SelectVipList(VipInfoListParam param)
        {

            Result result = new Result();
            result.bResult = false;

            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            string otherVersion = string.Empty;
            List<pos_t_vip_info> lstVip = new List<pos_t_vip_info>();
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            otherVersion = new BizAndroidCashierLogin().ExistVer();
            if (!string.IsNullOrWhiteSpace(otherVersion))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                string sWhere = string.Empty;

                // The criterion, the card_type and branch_no filters, and the validity filter are
                // all written inside the derived table aa, so they apply before ROW_NUMBER paging.
                // card_type and branch_no are each one quoted literal inside in(...), so a single
                // code is matched, and branch_no filters on viparea_no. is_valid 1 keeps expired
                // cards. Any other value adds the same expression as is_valid_type and keeps only
                // valid ones.
                strSql.Append("SELECT   * from (");
                if (!string.IsNullOrEmpty(param.vip_name))
                {

                    //姓名查询
                    strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                    strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                    strSql.Append("  -8 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],");
                    strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                    strSql.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like '{0}%'  ", SafeSql(param.vip_name != null ? param.vip_name : ""));
                }
                else if (!string.IsNullOrEmpty(param.vip_no))
                {
                    //会员查询
                    strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                    strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                    strSql.Append(" -8 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                    strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                    strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    // vip_no here is a prefix match on card_id, card_inid, vip_mobile and vip_tel,
                    // unlike the exact match of SelectVipInfo's vip_no mode.
                    strSql.AppendFormat(" ([card_id]  like ('{0}%')  or [card_inid]  like ('{0}%') or vip_mobile like ('{0}%')  or  vip_tel like ('{0}%') )  ", SafeSql(param.vip_no != null ? param.vip_no : ""));
                }
                else if (!string.IsNullOrEmpty(param.tel))
                {
                    //会员查询
                    strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                    strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                    strSql.Append("  -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                    strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                    strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                    // tel matches by prefix against both phone columns, not against ids or names.
                    strSql.AppendFormat("  and (  vip_tel like ('{0}%') or vip_mobile like ('{0}%'))  ", SafeSql(param.tel));
                }
                else if (!string.IsNullOrEmpty(param.where_param))
                {
                    //会员查询
                    strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                    strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                    strSql.Append("  -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                    strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                    strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    // where_param is the free search: prefix matches on ids and phones, and a
                    // contains match on the name.
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%')  ", SafeSql(param.where_param));
                }
                else
                {

                    //会员查询
                    strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                    strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                    strSql.Append(" -8 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                    strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                    strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                }

                //会员卡类别
                if (!string.IsNullOrEmpty(param.card_type))
                    strSql.AppendFormat("  and card_type in('{0}')  ", SafeSql(param.card_type));
                //机构
                if (!string.IsNullOrEmpty(param.branch_no))
                    strSql.AppendFormat("  and viparea_no in('{0}')  ", SafeSql(param.branch_no));
                //是否过滤无效卡
                if (param.is_valid == "1" && !string.IsNullOrEmpty(param.is_valid))
                {

                }
                else strSql.Append(" and ( case when valid_control='1' then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end)= 1 ");

                // Pages are 20 rows each. pageIndex 1 gives rows 1 to 20 and pageIndex 3 gives
                // rows 41 to 60. A pageIndex of 0 or below produces a range with no rows.
                strSql.AppendFormat("  )aa where  rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

                // branch_no serves twice: as the viparea_no filter above, and as the branch whose
                // rights GetVipList checks.
                lstVip = GetVipList(param.branch_no, dt, "1");
            }

            result.oResult = JsonHelp.ToString(lstVip);
            result.bResult = true;

            return result;

        }


        /// <summary>
        /// 会员卡类别查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            // Lists card types from pos_t_vip_type: all of them, or the one whose type_id equals
            // card_type (same single-literal in(...) form as SelectVipList). No match still
            // succeeds, with the JSON of an empty list.
            Result result = new Result();
            result.bResult = false;
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            
            //会员类别查询
            strSql.Append(" select type_id,type_name,sale_way,discount,memo,oper_id,oper_date,other1,other2,other3,  ");
            strSql.Append(" update_time,max_change,can_mobile,pay_rate,wmb_type,must_sfz ");
            strSql.Append(" from pos_t_vip_type ");
            //会员卡类别
            if (!string.IsNullOrEmpty(param.card_type)) strSql.AppendFormat(" where type_id in('{0}')  ", SafeSql(param.card_type));
            Log.WriteDebug(typeof(BizHuiYuan), "会员类别:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            List<pos_t_vip_type> lstVip = new List<pos_t_vip_type>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                lstVip = JsonHelp.DataTableChangeList<pos_t_vip_type>(dt);
            }

            result.oResult = JsonHelp.ToString(lstVip);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 检测某个会员是否在某个企业可用
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="vipareaNo"></param>
        /// <param name="pubBranch"></param>
        /// <param name="canSpare"></param>
        /// <param name="canIntegral"></param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {
            // Decides from the area's Branch_No value whether branchNo may use a card of area
            // vipareaNo, and writes the area's saving and points flags into canSpare and
            // canIntegral. * admits every branch. 0 admits a branch only if it has a
            // pos_t_viparea_set row, whose flags then apply. 1 admits only the publishing branch.
            // 2 admits branch 00 and any branch with jmd_dist 1. Other values, no area row, or an
            // exception give false.
            bool retB = false; DataRow dr;
            string canFactor = string.Empty;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strSql.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] parms = new[] { new SqlParameter("@viparea_no",SqlDbType.VarChar,4) };
                parms[0].Value = vipareaNo;
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parms);
                // Only the first area row is read, because the break stops the loop after it. With
                // no row, canFactor stays empty, which matches no case below.
                if (dt != null && dt.Rows.Count >= 0)
                {
                    foreach (DataRow drPru in dt.Rows)
                    {
                        dr = drPru;
                        canFactor = UtilityHandler.ToStringEx(dr["Branch_No"]);
                        canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                        canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                        break;
                    }
                }
                switch (canFactor)
                {
                    case "*":
                        retB = true;
                        break;
                    // In case 0, each set row overwrites the flags, so the last row read wins.
                    // Without rows, retB stays false, even though the flags from the area row were
                    // already assigned.
                    case "0":
                        strSql = new StringBuilder();
                        strSql.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strSql.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        parms = new[] { 
                            new SqlParameter("@viparea_no",SqlDbType.VarChar,4),
                            new SqlParameter("@branch_jg",SqlDbType.VarChar,4)
                        };
                        parms[0].Value = vipareaNo;
                        parms[1].Value = branchNo;
                        dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parms);

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow drPru in dt.Rows)
                            {
                                dr = drPru;
                                canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                                canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                            }
                            retB = true;
                        }
                        break;
                    // Case 1 compares the card's publish_branch with the asking branch as exact
                    // strings.
                    case "1":
                        //本店办卡
                        if (pubBranch == branchNo)
                            retB = true;
                        break;
                    // In case 2, branch 00 passes outright. Any other branch passes when
                    // bi_t_branch_info holds a row for it with jmd_dist '1'.
                    case "2":
                        //只能总部办卡，总部全部可用
                        if (branchNo == "00")
                        {
                            retB = true;
                        }
                        //查看是否是加盟店 加盟店全部可用
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("select count(1) from bi_t_branch_info ");
                            strSql.Append(" where  branch_no=@branch_no and jmd_dist='1'");
                            parms = new[] { 
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6) 
                        };
                            parms[0].Value = branchNo;
                            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parms)) > 0)
                                retB = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged. retB keeps its value, which is still false at every
                // point where a query can throw.
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return retB;
        }


        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            // Adds stored value to an active card through pr_vippos_FullAmt_saleman, or deducts it
            // when add_cash is negative. It first checks existence, the stored-value flag, the
            // validity window and the resulting balance. Third-party payment rows in bwpay are
            // then written one by one.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "充值失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Existence and the stored-value flag are checked by two counts. The first requires
            // card_status '0'; the second requires only is_saving '1'.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SafeSql(param.vip_no) + "' and card_status = '0' ") <= 0)
            {
                result.errMsg = "要提交充值的会员记录不存在！";
                return result;
            }

            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SafeSql(param.vip_no) + "' and is_saving='1' ") <= 0)
            {
                result.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return result;
            }


            decimal? spareCash = 0;
            decimal? leastAmt = 0;

            // GetVipInfo reloads the card with spare_cash, least_cash and the is_valid flag
            // computed by GetVipList. A null answer ends the call with the default 充值失败 message.
            var res = GetVipInfo(param.branch_no, param.vip_no);
            if (res != null)
            {
                spareCash = res.spare_cash;
                leastAmt = res.least_cash;

            }
            else
            {
                return result;
            }
            // An expired card cannot be recharged at all, even with a positive amount.
            if (res.valid_control == "1")
            {
                if (!res.is_valid)
                {
                    result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                    return result;

                }
            }

            // Only deductions are checked against the balance. With spare_cash 100 and least_cash
            // 30, add_cash -80 leaves 20 and is refused as below the floor. -60 leaves 40 and
            // passes, and -120 is refused as negative. A null balance makes both sums null and
            // both comparisons false, so the deduction is not blocked here.
            if (param.add_cash < 0)
            {
                if ((param.add_cash + spareCash) < 0)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return result;
                }
                if ((param.add_cash + spareCash) < leastAmt)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + leastAmt + "】！";
                    return result;
                }
            }

            string retStr = string.Empty;
            // Parameters are bound by index 0 to 7 in the procedure's order; add_memo travels as
            // @oper_show.
            SqlParameter[] parms = new[]
			{
				new SqlParameter("@branchNo",SqlDbType.VarChar,10),
				new SqlParameter("@userId",SqlDbType.VarChar,20),
				new SqlParameter("@vipNo",SqlDbType.VarChar,50),
				new SqlParameter("@fullAmt",SqlDbType.Decimal,14),
				new SqlParameter("@giveAmt",SqlDbType.Decimal,14),
				new SqlParameter("@oper_show",SqlDbType.VarChar,60),
				new SqlParameter("@sale_man",SqlDbType.VarChar,20),
                new SqlParameter("@pay_way",SqlDbType.VarChar,2)
			};
            parms[0].Value = param.branch_no;
            parms[1].Value = param.oper_id;
            parms[2].Value = param.vip_no;
            parms[3].Value = param.add_cash;
            parms[4].Value = param.give_amt;
            parms[5].Value = param.add_memo;
            parms[6].Value = param.sale_man;
            parms[7].Value = param.pay_way;
            DataSet retDs = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", parms, "table1", out retStr);
            string et = string.Empty;
            // An empty error text marks success. The first cell of the first result table, when
            // present, becomes oResult.
            if (string.IsNullOrWhiteSpace(retStr))
            {
                if (retDs != null && retDs.Tables != null && retDs.Tables.Count > 0)
                {
                    //查询id
                    DataTable dt = retDs.Tables[0];
                    et = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }
                Log.WriteDebug(typeof(BizHuiYuan), "充值完成2:" + et);

                result.oResult = et;
                result.bResult = true;
                result.errMsg = "充值完成";
                #region 第三方充值

                // Each third-party row gets its own command list and its own ExecuteSqlTran call,
                // so a failure on one row does not stop the later rows.
                if (param.bwpay != null && param.bwpay.Count > 0)
                {
                    foreach (pos_t_bwpayflowParam bwpflow in param.bwpay)
                    {
                        // Blank other1 to other5 become empty strings. The other nullable fields
                        // fall back to empty text or DBNull through ??, so no parameter value is
                        // left null.
                        string other1 = string.IsNullOrWhiteSpace(bwpflow.other1) ? "" : bwpflow.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpflow.other2) ? "" : bwpflow.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpflow.other3) ? "" : bwpflow.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpflow.other4) ? "" : bwpflow.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpflow.other5) ? "" : bwpflow.other5;


                        StringBuilder strSQL = new StringBuilder();
                        strSQL.Append("insert into pos_t_bwpayflow(");
                        strSQL.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSQL.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSQL.Append("values(");
                        strSQL.Append("@flow_no,@order_no,@sell_way,@pay_type,");
                        strSQL.Append("@pay_way,@pay_amount,");
                        strSQL.Append("@other1,@other2,@other3,@other4,@other5,");
                        strSQL.Append("@oper_type,@jh,@oper_id,@branch_jg,");
                        // pay_from is the literal '1' for every row written here.
                        strSQL.Append("@oper_date,'1')");
                        SqlParameter[] bwpParms = new[]
                        {
                            new SqlParameter("@flow_no", (object)bwpflow.flow_no ?? ""),
                            new SqlParameter("@order_no", (object)bwpflow.order_no ?? ""),
                            new SqlParameter("@sell_way", (object)bwpflow.sell_way ?? DBNull.Value),
                            new SqlParameter("@pay_type", (object)bwpflow.pay_type ?? ""),
                            new SqlParameter("@pay_way", (object)bwpflow.pay_way ?? ""),
                            new SqlParameter("@pay_amount", (object)bwpflow.pay_amount ?? DBNull.Value),
                            new SqlParameter("@other1", (object)other1),
                            new SqlParameter("@other2", (object)other2),
                            new SqlParameter("@other3", (object)other3),
                            new SqlParameter("@other4", (object)other4),
                            new SqlParameter("@other5", (object)other5),
                            new SqlParameter("@oper_type", (object)bwpflow.oper_type ?? ""),
                            new SqlParameter("@jh", (object)bwpflow.jh ?? ""),
                            new SqlParameter("@oper_id", (object)bwpflow.oper_id ?? ""),
                            new SqlParameter("@branch_jg", (object)bwpflow.branch_jg ?? ""),
                            new SqlParameter("@oper_date", (object)(bwpflow.oper_date.HasValue ? Convert.ToDateTime(bwpflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""))
                        };
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值=" + UtilityHandler.ToStringEx(strSQL));
                        List<CommandInfo> cmdList = new List<CommandInfo>();
                        cmdList.Add(new CommandInfo(strSQL.ToString(), bwpParms));
                        if (cmdList.Count > 0)
                        {
                            int iRetBwp = DbHelperSQL.ExecuteSqlTran(cmdList);
                            if (iRetBwp > 0)
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 成功");
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 失败");
                                // A failed row only replaces errMsg. bResult stays true because
                                // the recharge itself already succeeded.
                                result.errMsg = "充值完成，第三方支付记录保存失败";
                            }

                        }
                    }//end for
                }
                #endregion
            }
            else
            {
                Log.WriteDebug(typeof(BizHuiYuan), "充值失败:" + retStr);

                result.bResult = false;
                result.errMsg = retStr;
            }
            return result;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {
            // Loads one active card with its balance fields and its type's discount and sale_way,
            // then completes it through GetVipList, which fills is_valid, area rights and
            // owed_amt. Returns null for a blank vipNo, an unknown or inactive card, a null table,
            // or any exception (which is logged).
            string strSql = string.Empty;
            DataTable dt = null;
            pos_t_vip_info vipInfo = null;
            try
            {
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;

                string otherVersion = new BizAndroidCashierLogin().ExistVer();//普通版本
                // Text from ExistVer selects pos_t_vip_info, otherwise view_vip_info; the two
                // queries differ only in that source.
                if (!string.IsNullOrWhiteSpace(otherVersion))
                {
                    strSql = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SafeSql(vipNo));



                }
                else
                {
                    strSql = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from view_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SafeSql(vipNo));


                }
                dt = DbHelperSQL.QueryTable(strSql);

                if (dt == null)
                    return vipInfo;

                List<pos_t_vip_info> lstvip = GetVipList(branchNo, dt, "1");
                if (lstvip != null && lstvip.Count > 0)
                {
                    vipInfo = lstvip[0];
                }
            }
            catch (Exception ex)
            {
                vipInfo = null;
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return vipInfo;
        }

        #region 会员储值消费
        /// <summary>
        /// Books a stored-value sale (any sell_way other than B) or a refund (B) by executing a
        /// procedure call built as text. For the one company value checked below, a card missing
        /// from pos_t_vip_info is forwarded to the remote service with action getvipsheet. The
        /// final errMsg names the direction taken.
        /// </summary>
        public override Result VipSaleSheet(VipSaleParam param, string key)
        {
            Result retResult = new Result();
            retResult.bResult = false;
            retResult.errMsg = "失败";
            if (param.softid != -8)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(param));
            List<string> cmdList = new List<string>();
            // Callers with any other company value are booked locally, without an existence check
            // first.
            if (param.company != "renmezo")
            {
                if (param.sell_way == "B")
                {
                    StringBuilder strSQL2 = new StringBuilder();
                    // The refund passes sheet_amt twice, then a literal 0, then the memo prefixed
                    // with the mobile-payment text. Text arguments are quoted through SafeSql;
                    // numbers are written unquoted.
                    strSQL2.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}'," +
                        "'{3}',{4},{5},{6},'{7}'", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no)
                        , SafeSql(param.vip_no), param.sheet_amt, param.sheet_amt, 0, SafeSql("移动端付款；" + param.memo));
                    cmdList.Add(strSQL2.ToString());

                }
                else
                {
                    StringBuilder strSQL2 = new StringBuilder();
                    // The sale call passes the amount once and the sale date as quoted text.
                    strSQL2.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}'," +
                        "'{3}',{4},'{5}','{6}'", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no), SafeSql(param.vip_no), param.sheet_amt, SafeSql("移动端付款；" + param.memo), SafeSql(param.sale_date));
                    cmdList.Add(strSQL2.ToString());

                }

                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(cmdList));
                if (cmdList.Count > 0)
                {
                    string msg = string.Empty;
                    // ExecuteSqlTranUnCommit returns a count and an error text. Above zero is
                    // success. Otherwise, a non-empty text is returned at once as errMsg, and an
                    // empty one falls through to the generic failure message below.
                    int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmdList, out msg);
                    if (iRet > 0)
                        retResult.bResult = true;
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            retResult.errMsg = msg;
                            return retResult;
                        }
                    }
                }

                if (!retResult.bResult)
                {
                    retResult.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                }
                else
                {
                    retResult.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                }
            }
            else
            {
                // For the forwarding company, the card is first looked for in pos_t_vip_info
                // regardless of status. A hit runs the same local calls as above.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SafeSql(param.vip_no) + "'") > 0)
                {
                    if (param.sell_way == "B")
                    {
                        StringBuilder strSQL2 = new StringBuilder();
                        strSQL2.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}'," +
                            "'{3}',{4},{5},{6},'{7}'", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no)
                            , SafeSql(param.vip_no), param.sheet_amt, param.sheet_amt, 0, SafeSql("移动端付款；" + param.memo));
                        cmdList.Add(strSQL2.ToString());

                    }
                    else
                    {
                        StringBuilder strSQL2 = new StringBuilder();
                        strSQL2.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}'," +
                            "'{3}',{4},'{5}','{6}'", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no), SafeSql(param.vip_no), param.sheet_amt, SafeSql("移动端付款；" + param.memo), SafeSql(param.sale_date));
                        cmdList.Add(strSQL2.ToString());

                    }

                    if (cmdList.Count > 0)
                    {
                        string msg = string.Empty;
                        int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmdList, out msg);
                        if (iRet > 0)
                            retResult.bResult = true;
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(msg))
                            {
                                retResult.errMsg = msg;
                                return retResult;
                            }
                        }
                    }

                    if (!retResult.bResult)
                    {
                        retResult.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                    }
                    else
                    {
                        retResult.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                    }
                }
                else
                {

                    string fullAmtAddr = string.Empty;
                    // The address lookup uses the card number as its key when Utils.isHT() returns
                    // 1, and vip_srv3_addr otherwise. Both go through GetVipService on the
                    // BizHuiYuan class of the ZY namespace.
                    if (Utils.isHT() == "1")
                    {
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!string.IsNullOrWhiteSpace(fullAmtAddr))
                    {
                        // company is cleared on param itself before it is serialized, so the
                        // forwarded request and the caller's object both carry an empty company.
                        param.company = "";
                        string sRequest = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string md5 = HashEncode.GetMD5(sRequest);

                        retResult = BLUitils.UpDataYD(fullAmtAddr + "/CashierService.ashx", sRequest, md5, key, "getvipsheet");



                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费B  addr:" + fullAmtAddr + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(retResult));
                    }
                    else
                    {
                        // Without an address, the call fails with a configuration message and
                        // bResult false.
                        retResult.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                }

            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 strRet:" + JsonHelp.ToString(retResult));
            return retResult;

        }


        /// <summary>
        /// 储值抵扣并计算赠送比例支付
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {

            // Books a stored-value sale or refund whose amount is split into pay_amt and pay_give.
            // For sell_way A, pr_vip_check_give works out the split first. The call stops if that
            // procedure reports an error, returns zero for both parts, or allows less pay_amt than
            // requested. The booking itself goes through pr_vippos_Sale, locally or remotely with
            // action getvipsheetandgive. On local success, oResult holds the absolute pay_give.
            Result retResult = new Result();
            retResult.bResult = false;
            retResult.errMsg = "失败";
            if (param.softid != -8)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付)  :" + JsonHelp.ToString(param));
            SqlParameter[] parm = null;
            VipSaleSheetAndCheckGiveResult ret = new VipSaleSheetAndCheckGiveResult();
            //会员储值
            if (param.sell_way == "A")
            {
                parm = new[]{
					            new SqlParameter("@branch_jg",SqlDbType.VarChar,8),
					            new SqlParameter("@vip_no",SqlDbType.VarChar,20),
					            new SqlParameter("@payamt",SqlDbType.Decimal,24),
					 new SqlParameter("@sheet_amt",SqlDbType.Decimal,24)
								
				            };
                parm[0].Value = param.branch_no;
                parm[1].Value = param.vip_no;
                // The check procedure receives absolute amounts, so a pay_amt of -50 is sent as
                // 50.
                parm[2].Value = Math.Abs(param.pay_amt);
                parm[3].Value = Math.Abs(param.sheet_amt);
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付1：exec pr_vip_check_give '" + param.branch_no + "','" + param.vip_no + "'," + param.pay_amt + "," + param.sheet_amt);
                string msg = string.Empty;
                DataSet dsRet = DbHelperSQL.RunProcedure("pr_vip_check_give", parm, "table1", out msg);
                string retStr = string.Empty;
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    retResult.bResult = false;
                    retResult.errMsg = msg;
                    return retResult;
                }
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付2:" + dsRet.Tables.Count);
                if (dsRet != null && dsRet.Tables != null && dsRet.Tables.Count > 0)
                {
                    DataTable dt = dsRet.Tables[0];
                    // If the procedure returns several rows, each overwrites ret, so the last
                    // row's err_info, pay_give and pay_amt are used.
                    foreach (DataRow dr in dt.Rows)
                    {
                        ret.err_info = UtilityHandler.ToStringEx(dr["err_info"]);
                        ret.pay_give = UtilityHandler.ToDecimalEx(dr["pay_give"]);
                        ret.pay_amt = UtilityHandler.ToDecimalEx(dr["pay_amt"]);
                    }
                    // A non-empty err_info fails the call with the stored-value-insufficient code
                    // and puts the procedure's pay_amt in oResult.
                    if (!string.IsNullOrWhiteSpace(ret.err_info))
                    {
                        Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付3:" + JsonHelp.ToString(ret));
                        retResult.bResult = false;
                        retResult.oResult = ret.pay_amt;
                        retResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.储值卡不足);
                        retResult.errMsg = ret.err_info;
                        return retResult;

                    }

                }
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付4:" + JsonHelp.ToString(ret));
                if (ret.pay_amt == 0 && ret.pay_give == 0)
                {
                    retResult.oResult = ret.pay_amt;
                    retResult.bResult = false;
                    retResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.储值卡支付金额不能为空);
                    retResult.errMsg = "储值卡支付金额不能为空";
                    return retResult;
                }

                // The pay_amt the procedure allows must cover the request. A request of 100 with
                // 90 returned fails, and the message shows 90 remaining. When it passes,
                // pr_vippos_Sale books the returned pay_amt, not the requested one.
                if (ret.pay_amt < Math.Abs(param.pay_amt))
                {
                    retResult.oResult = ret.pay_amt;
                    retResult.bResult = false;
                    retResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.储值卡支付金额不能为空);
                    retResult.errMsg = "储值卡支付金额不足以支付，剩余储值金额" + ret.pay_amt;
                    return retResult;
                }

            }
            List<string> cmdList = new List<string>();
            if (param.company != "renmezo")
            {
                if (param.sell_way == "B")
                {
                    // For a refund, the split comes from the caller, negated: pay_amt 30 and
                    // give_amt 5 are booked as -30 and -5, and zero stays zero. For sell_way
                    // values other than A and B, ret keeps the values a new
                    // VipSaleSheetAndCheckGiveResult starts with.
                    ret.pay_amt = param.pay_amt != 0 ? (-param.pay_amt) : param.pay_amt;
                    ret.pay_give = param.give_amt != 0 ? (-param.give_amt) : param.give_amt;

                }
                StringBuilder strSQL2 = new StringBuilder();
                strSQL2.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}'," +
                    "'{3}',{4},{5},'{6}',", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no)
                    , SafeSql(param.vip_no), ret.pay_amt, ret.pay_give, SafeSql("移动端付款；" + param.memo));
                // The last two arguments are the sale date and flow_from, which defaults to 0 when
                // blank.
                strSQL2.AppendFormat("'{0}','{1}'", SafeSql(param.sale_date), SafeSql(string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from));
                cmdList.Add(strSQL2.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(cmdList));
                if (cmdList.Count > 0)
                {
                    string msg = string.Empty;
                    int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmdList, out msg);
                    if (iRet > 0)
                        retResult.bResult = true;
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            retResult.errMsg = msg;
                            return retResult;
                        }
                    }
                }

                if (!retResult.bResult)
                {
                    retResult.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                }
                else
                {
                    // oResult reports the given part as a positive number, for sales and refunds
                    // alike.
                    retResult.oResult = Math.Abs(ret.pay_give);
                    retResult.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                }
            }
            else
            {
                // Same local-or-remote split as VipSaleSheet: a card present in pos_t_vip_info,
                // whatever its status, is booked here.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SafeSql(param.vip_no) + "'") > 0)
                {
                    if (param.sell_way == "B")
                    {
                        ret.pay_amt = param.pay_amt != 0 ? (-param.pay_amt) : param.pay_amt;
                        ret.pay_give = param.give_amt != 0 ? (-param.give_amt) : param.give_amt;

                    }
                    StringBuilder strSQL2 = new StringBuilder();
                    strSQL2.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}'," +
                        "'{3}',{4},{5},'{6}',", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no)
                        , SafeSql(param.vip_no), ret.pay_amt, ret.pay_give, SafeSql("移动端付款；" + param.memo));
                    strSQL2.AppendFormat("'{0}','{1}'", SafeSql(param.sale_date), SafeSql(string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from));
                    cmdList.Add(strSQL2.ToString());
                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费2 :" + JsonHelp.ToString(cmdList));
                    if (cmdList.Count > 0)
                    {
                        string msg = string.Empty;
                        int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmdList, out msg);
                        if (iRet > 0)
                            retResult.bResult = true;
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(msg))
                            {
                                retResult.errMsg = msg;
                                return retResult;
                            }
                        }
                    }

                    if (!retResult.bResult)
                    {
                        retResult.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                    }
                    else
                    {
                        retResult.oResult = Math.Abs(ret.pay_give);
                        retResult.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                    }
                }
                else
                {

                    string fullAmtAddr = string.Empty;
                    if (Utils.isHT() == "1")
                    {
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!string.IsNullOrWhiteSpace(fullAmtAddr))
                    {
                        param.company = "";
                        string sRequest = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string md5 = HashEncode.GetMD5(sRequest);

                        retResult = BLUitils.UpDataYD(fullAmtAddr + "/CashierService.ashx", sRequest, md5, key, "getvipsheetandgive");



                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费B  addr:" + fullAmtAddr + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(retResult));
                    }
                    else
                    {
                        retResult.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                }

            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付) strRet:" + JsonHelp.ToString(retResult));
            return retResult;
        }


        /// <summary>
        /// 记录欠款流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipNoPaySale(VipSaleParam param)
        {
            // Records a debt entry through pr_vippos_NoPaySale, with no existence check and no
            // remote forwarding. Failures follow the same count-and-message pattern as the sale
            // methods.
            Result retResult = new Result();
            retResult.bResult = false;
            retResult.errMsg = "失败";
            if (param.softid != -8)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }

            List<string> cmdList = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            strSQL.AppendFormat("exec pr_vippos_NoPaySale '{0}','{1}','{2}'," +
                "", SafeSql(param.branch_no), SafeSql(param.user), SafeSql(param.sheet_no));
            // The direction goes ahead of the amount: sell_way B sends -1, anything else sends 1.
            // A B entry of 50 therefore passes -1, 50.
            strSQL.AppendFormat("'{0}',{1},{2},'{3}'", SafeSql(param.vip_no), param.sell_way == "B" ? -1 : 1, param.sheet_amt, SafeSql("移动端付款；" + param.memo));
            cmdList.Add(strSQL.ToString());

            if (cmdList.Count > 0)
            {
                string msg = string.Empty;
                int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmdList, out msg);
                if (iRet > 0)
                    retResult.bResult = true;
                else
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        retResult.errMsg = msg;
                        return retResult;
                    }
                }
            }

            if (!retResult.bResult)
            {
                retResult.errMsg = "欠款失败！！";
            }
            else
            {
                retResult.errMsg = "欠款成功！！";
            }

            return retResult;
        }

        #endregion
        /// <summary>
        /// 会员密码验证
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {
            // Checks vip_pwd against the stored vip_pass of the card with that card_id, whatever
            // its status. A card not found locally is forwarded only for the one company value,
            // with action getvippwd.
            Result re = new Result();
            re.bResult = false;

            if (param.softid != -8)
            {
                re.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return re;
            }
            DataTable dt;
            StringBuilder strSql = new StringBuilder();
            string msg = string.Empty;
            strSql.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");
            SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vip_no",SqlDbType.VarChar,30)           //vip id        
                                    };
            parm[0].Value = param.vip_no;
            dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                pos_t_vip_info model = new pos_t_vip_info();
                model.card_id = UtilityHandler.ToStringEx(dr["card_id"]);
                model.vip_pass = UtilityHandler.ToStringEx(dr["vip_pass"]);

                string sPwd = model.vip_pass;
                Log.WriteDebug(typeof(BizHuiYuan), "pwd check: " + model.card_id);

                // A card with a blank stored password is accepted without any comparison. A stored
                // password is compared ordinally and case-sensitively, and any difference returns
                // 密码错误.
                if (!string.IsNullOrWhiteSpace(sPwd))
                    if (!string.Equals(param.vip_pwd, sPwd))
                    {
                        re.bResult = false;
                        re.errMsg = "密码错误！";
                        return re;
                    }

                re.bResult = true;
                re.errMsg = "验证通过";


            }
            else
            {

                if (param.company == "renmezo")
                {

                    string fullAmtAddr = string.Empty;
                    if (Utils.isHT() == "1")
                    {
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        fullAmtAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!string.IsNullOrWhiteSpace(fullAmtAddr))
                    {
                        // The JSON round trip makes vp a separate copy, so clearing its company
                        // leaves the caller's param unchanged, unlike the sale methods, which
                        // clear it on param.
                        VipSaleParam vp = JsonHelp.ToObject<VipSaleParam>(JsonHelp.ToString(param));
                        vp.company = "";
                        string sRequest = IOEDString.Request(JsonHelp.ToString(vp), key.Substring(0, 8));
                        string md5 = HashEncode.GetMD5(sRequest);
                        re = BLUitils.UpDataYD(fullAmtAddr + "/CashierService.ashx", sRequest, md5, key, "getvippwd");
                        Log.WriteInfo(typeof(BizHuiYuan), "会员查找密码  addr:" + fullAmtAddr + ",vip_no:" + param.vip_no + " ,strRet:" + JsonHelp.ToString(re));
                        // The remote Result gets the company value in its key field; local answers
                        // do not set key here.
                        re.key = "renmezo";
                    }
                    else
                    {
                        re.errMsg = "该会员不存在!!";
                        return re;
                    }
                }
                else
                {
                    re.errMsg = "该会员不存在!";
                    return re;
                }

            }

            return re;
        }
        public override Result SelectOpenId(VipopenIDParam param)
        {

            // Finds the card bound to an openid in pos_t_vip_openid, the table Add writes to.
            // Found and not found both report bResult true and code 1000. Callers tell them apart
            // by oResult, which holds the card_id (the first row's if several) only when a row
            // exists.
            Result re = new Result();
            re.bResult = false;

            if (param.softid != -8)
            {
                re.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return re;
            }
            DataTable dt;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT  [card_id] from [pos_t_vip_openid]  where [openid]=@openid");
            SqlParameter[] parm = new[]{                         
					    new SqlParameter("@openid",SqlDbType.VarChar,100)
                                    };
            parm[0].Value = param.openid;
            dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                re.oResult = UtilityHandler.ToStringEx(dr["card_id"]);
                re.errMsg = "成功!";
                re.bResult = true;
                re.sErrCode = "1000";
            }
            else
            {
                re.errMsg = "查询成功，该会员不存在!";
                re.bResult = true;
                re.sErrCode = "1000";
                return re;
            }
            return re;
        }

        public override Result SelectZCAmt(posVipZCParam param)
        {
            // Returns the spare_amt of the change balance as text. A member without a row gets 0
            // and success rather than an error.
            Result re = new Result();
            re.bResult = false;

            if (param.softid != -8)
            {
                re.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return re;
            }
            DataTable dt;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT spare_amt  from [pos_t_vip_changeamt]  where [vip_no]=@vip_no");
            SqlParameter[] parm = new[]{                         
					    new SqlParameter("@vip_no",SqlDbType.VarChar,30)           //vip id        
                                    };
            parm[0].Value = param.vip_no;
            dt = DbHelperSQL.QueryTable(strSql.ToString(), parm);

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                re.oResult = UtilityHandler.ToStringEx(dr["spare_amt"]);
                re.errMsg = "成功!";
                re.bResult = true;
                re.sErrCode = "1000";
                return re;
            }
            else
            {
                re.errMsg = "查询成功!";
                re.bResult = true;
                re.sErrCode = "1000";
                re.oResult = "0";
                return re;
            }

        }

        /// <summary>
        /// 会员零钱消费
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipChangeAmt(posVipZCParam param)
        {
            // Moves money in or out of the change balance in pos_t_vip_changeamt and appends a row
            // to pos_t_vip_changeamt_flow. Both commands go into one ExecuteSqlTranByUp call.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmd = new List<CommandInfo>();

            // oper_type 1 is a recharge; every other value, null included, is a spend.
            if (param.oper_type == "1")
            {
                //充值
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SafeSql(param.vip_no) + "') ") > 0)
                {
                    // An existing row gets oper_amt added to change_amt and spare_amt. A member
                    // without a row gets a new one with both set to oper_amt and use_amt 0.
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set change_amt = change_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt + @amt ");
                    strSql.Append("  Where vip_no = @vip_no ");
                    parameters = new[]{  
                    new SqlParameter("@amt",SqlDbType.Decimal,9),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                    };
                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;
                    cmd.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append(" Insert Into pos_t_vip_changeamt(vip_no,change_amt,use_amt,spare_amt)");
                    strSql.Append("Values(@vip_no,@change_amt,0,@spare_amt) ");
                    parameters = new[]{  
                    new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                      new SqlParameter("@change_amt",SqlDbType.Decimal,9),
                    new SqlParameter("@spare_amt",SqlDbType.Decimal,9)
                                    };
                    parameters[0].Value = param.vip_no;
                    parameters[1].Value = param.oper_amt;
                    parameters[2].Value = param.oper_amt;

                    cmd.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            else
            {
                //支出
                //先判断零钱是否充验
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SafeSql(param.vip_no) + "') ") > 0)
                {
                    // Spending needs an existing row whose spare_amt covers the amount. With
                    // spare_amt 10, oper_amt 12 is refused with the change-insufficient code. 10
                    // passes, moving the amount from spare_amt to use_amt and leaving 0.
                    if (UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle("select spare_amt from pos_t_vip_changeamt where vip_no=@vip_no", new SqlParameter("@vip_no", param.vip_no))) < param.oper_amt)
                    {
                        result.bResult = false;
                        result.errMsg = "零钱余额不足，不允许支付";
                        result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.零钱余额不足);
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set use_amt = use_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt - @amt  ");
                    strSql.Append("  Where vip_no = @vip_no ");
                    parameters = new[]{  
                    new SqlParameter("@amt",SqlDbType.Decimal,9),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,30)
                                    };
                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;
                    cmd.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    // A member with no row cannot spend and gets the same insufficient-change
                    // answer.
                    result.bResult = false;
                    result.errMsg = "零钱余额不足，不允许支付";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.零钱余额不足);
                    return result;
                }
            }


            //记录流水
            strSql = new StringBuilder();
            // Each accepted operation adds one flow row stamped with the server's current time.
            // The oper_type text is sent through an Int parameter, so it has to be numeric.
            strSql.Append("insert into pos_t_vip_changeamt_flow(");
            strSql.Append("branch_no,vip_no,oper_type,oper_amt,sheet_no,oper_date,memo)");
            strSql.Append(" values (");
            strSql.Append("@branch_no,@vip_no,@oper_type,@oper_amt,@sheet_no,@oper_date,@memo)");
            parameters = new[]{  
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),        
					new SqlParameter("@vip_no",SqlDbType.VarChar,20),    
					new SqlParameter("@oper_type",SqlDbType.Int,4),       	 
                    new SqlParameter("@oper_amt",SqlDbType.Decimal,5),       	 
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20),         
					new SqlParameter("@oper_date",SqlDbType.DateTime),       
                    new SqlParameter("@memo",SqlDbType.VarChar,200)       	         
                                    };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.vip_no;
            parameters[2].Value = param.oper_type;
            parameters[3].Value = param.oper_amt;
            parameters[4].Value = param.sheet_no;
            parameters[5].Value = DateTime.Now;
            parameters[6].Value = param.memo;
            cmd.Add(new CommandInfo(strSql.ToString(), parameters));


            if (cmd != null && cmd.Count > 0)
            {
                // Success requires ExecuteSqlTranByUp to return more than zero; otherwise errMsg
                // is 失败！ and bResult stays false.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmd)) > 0)
                {///成功
                    result.errMsg = "成功！";
                    result.bResult = true;
                }
                else
                {///失败
                    result.errMsg = "失败！";
                }
            }
            else
            {///成功
                result.errMsg = "成功！";
                result.bResult = true;
            }
            
            return result;
        }


        /// <summary>
        /// 会员生日判断
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBirthFlag(VipSaleParam param)
        {
            // Asks the database function fn_check_birthday about vip_no and sale_date and returns
            // its scalar as text in oResult. bResult is true whatever the function answers. The
            // query and the result are logged with WriteLog under the BizUserInfo type.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sql = "select [dbo].fn_check_birthday('" + SafeSql(param.vip_no) + "','" + SafeSql(param.sale_date) + "')";
            Log.WriteLog(typeof(BizUserInfo), "会员计算生日：" + sql);

            result.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql));
            result.bResult = true;
            result.errMsg = "成功";
            Log.WriteLog(typeof(BizUserInfo), "会员计算生日：" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 会员服务根据配置项获取服务器的url
        /// </summary>
        /// <param name="verId"></param>
        /// <returns></returns>
        public string GetVipService(string verId)
        {
            // Reads one value from sys_t_system by sys_var_id and returns it through ToStringEx.
            // Callers treat a blank answer as missing configuration.
            string addr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='" + SafeSql(verId) + "'"));
            return addr;

        }

        private static string SafeSql(object value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal without
            // closing it; it's becomes it''s. null stays null, which string.Format prints as empty
            // text. Other objects are turned into text with ToString first. Numbers in this class
            // are inserted unquoted and do not pass through here.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public override Result VipFullCouponList(VipFullCouponListParam param)
        {

            // Runs pr_vip_give_lqauto once per entry of vip_full_coupon_list and gathers every
            // lq_no returned into one JSON list. A blank sheet_no or branch_no, or a procedure
            // error, stops the loop with an error after earlier entries have already run. An empty
            // input list gives the initial 失败 result.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<string> cmd = new List<string>();
            SqlParameter[] parameters = null;
            StringBuilder strSql = new StringBuilder();
            foreach (VipFullCouponParam vipFC in param.vip_full_coupon_list)
            {
                #region 满额赠送
                if (string.IsNullOrWhiteSpace(vipFC.sheet_no))
                {
                    result.errMsg = "销售单号不能为空";
                    return result;
                }
                if (string.IsNullOrWhiteSpace(vipFC.branch_no))
                {
                    result.errMsg = "机构不能为空";
                    return result;
                }
                // Parameters are bound by index; @item_no takes give_id and @flow_No takes
                // sheet_no.
                parameters = new[]{  
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),    
					new SqlParameter("@vipno",SqlDbType.VarChar,20),    
					new SqlParameter("@type",SqlDbType.VarChar,4),       	 
                    new SqlParameter("@amt",SqlDbType.Decimal,18),       	 
					new SqlParameter("@item_no",SqlDbType.VarChar,20),         
                     new SqlParameter("@sale_qty",SqlDbType.Decimal,18),        
					new SqlParameter("@flow_No",SqlDbType.VarChar,30),        
					new SqlParameter("@flow_id",SqlDbType.Decimal,5),        
					new SqlParameter("@oper_id",SqlDbType.VarChar,6)        
                                    };
                parameters[0].Value = vipFC.branch_no;
                parameters[1].Value = vipFC.vip_no;
                parameters[2].Value = vipFC.type;
                parameters[3].Value = vipFC.sheet_amt;
                parameters[4].Value = vipFC.give_id;
                parameters[5].Value = vipFC.sale_qty;
                parameters[6].Value = vipFC.sheet_no;
                parameters[7].Value = vipFC.flow_id;
                parameters[8].Value = vipFC.oper_id;

                // This exec text only feeds the debug log; the procedure runs from the parameters
                // above.
                strSql = new StringBuilder();
                strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", vipFC.branch_no, vipFC.vip_no, vipFC.type, vipFC.sheet_amt, vipFC.give_id);
                strSql.AppendFormat("{0},'{1}',{2},'{3}'", vipFC.sale_qty, vipFC.sheet_no, vipFC.flow_id, vipFC.oper_id);
                Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());

                string msg = string.Empty;
                DataSet retDs = DbHelperSQL.RunProcedure("pr_vip_give_lqauto", parameters, "table1", out msg);
                string retStr = string.Empty;
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.存储过程执行失败);
                    result.bResult = false;
                    result.errMsg = msg;
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果1:" + retDs.Tables.Count);
                //领取码
                if (retDs != null && retDs.Tables != null && retDs.Tables.Count > 0)
                {
                    //有结果集
                    DataTable dt = retDs.Tables[0];
                    // Each row contributes its lq_no, so two entries returning two codes and one
                    // code give a list of three.
                    foreach (DataRow dr in dt.Rows)
                    {
                        cmd.Add(UtilityHandler.ToStringEx(dr["lq_no"]));
                    }
                }
                else
                {
                    // An entry with no result table marks the call successful with the codes
                    // gathered so far, and the loop goes on to the next entry.
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
                    result.oResult = JsonHelp.ToString(cmd);
                    result.bResult = true;
                    result.errMsg = "获取完成,无促销";
                }
                #endregion
            }
            // Any gathered code makes the final answer a success carrying the whole list. With
            // none, the result stays as the loop left it: success from an entry without tables, or
            // the initial failure when the tables came back empty.
            if (cmd.Count > 0)
            {
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
                result.oResult = JsonHelp.ToString(cmd);
                result.bResult = true;
                result.errMsg = "获取完成";
                return result;
            }
            return result;
        }

        /// <summary>
        /// 会员满额赠送 sp会指定执行数据库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            // Grants coupons for one sale by executing pr_vip_give_lqauto as text through
            // ExecuteSqlTranUnCommit; the codes it produces are not read. A failure with no
            // message from the helper leaves errMsg as 失败 followed by the initial 失败.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            List<string> cmd = new List<string>();

            #region 满额赠送
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", SafeSql(param.branch_no), SafeSql(param.vip_no), SafeSql(param.type), param.sheet_amt, SafeSql(param.give_id));
            strSql.AppendFormat("{0},'{1}',{2},'{3}'", param.sale_qty, SafeSql(param.sheet_no), param.flow_id, SafeSql(param.oper_id));
            cmd.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());

            if (cmd.Count > 0)
            {
                string msg = string.Empty;
                int iRet = DbHelperSQL.ExecuteSqlTranUnCommit(cmd, out msg);
                if (iRet > 0)
                    result.bResult = true;
                else
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        result.errMsg = msg;
                        return result;
                    }
                }
            }
            if (!result.bResult)
            {
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.存储过程执行失败);
                result.errMsg = "失败 " + result.errMsg;
            }
            else
            {
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
                result.errMsg = "成功！";
                return result;
            }
            #endregion


            return result;
        }


        /// <summary>
        /// 会员权益查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBenefits(VipFullCouponParam param)
        {
            // Reads the branch grants for a member from pr_vippos_branch_grant into a
            // VipBenefitsResult with softid -7, holding grant_integral, grant_lq, grant_spare and
            // grant_zk as text. No result table gives an empty object with success. With several
            // rows the last one wins, and a table with no rows returns the empty object with the
            // success code.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            List<string> cmd = new List<string>();
            SqlParameter[] parameters = null;
            parameters = new[]{  
					new SqlParameter("@branch_no",SqlDbType.VarChar,10) ,   
					new SqlParameter("@vip_no",SqlDbType.VarChar,50)        
                                    };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.vip_no;

            StringBuilder strSql = new StringBuilder();
            // This exec text only feeds the debug log; the procedure runs from the parameters
            // above.
            strSql.AppendFormat(" exec pr_vippos_branch_grant '{0}','{1}' ", param.branch_no, param.vip_no);
            Log.WriteDebug(typeof(BizHuiYuan), "查询会员权益 " + strSql.ToString());

            string msg = string.Empty;
            DataSet retDs = DbHelperSQL.RunProcedure("pr_vippos_branch_grant", parameters, "table1", out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.存储过程执行失败);
                result.bResult = false;
                result.errMsg = msg;
                return result;
            }

            VipBenefitsResult vipR = new VipBenefitsResult();
            if (retDs == null || retDs.Tables == null || retDs.Tables.Count <= 0)
            {//无数据
                result.oResult = JsonHelp.ToString(vipR);
                result.bResult = true;
                result.errMsg = "获取完成,无数据";
                return result;
            }
            else
            {
                //有结果集
                DataTable dt = retDs.Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    vipR.softid = -7;
                    vipR.grant_integral = UtilityHandler.ToStringEx(dr["grant_integral"]);
                    vipR.grant_lq = UtilityHandler.ToStringEx(dr["grant_lq"]);
                    vipR.grant_spare = UtilityHandler.ToStringEx(dr["grant_spare"]);
                    vipR.grant_zk = UtilityHandler.ToStringEx(dr["grant_zk"]);
                }
                result.oResult = JsonHelp.ToString(vipR);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.成功);
                result.errMsg = "成功！";
                result.bResult = true;
                return result;
            }
        }

    }
}
