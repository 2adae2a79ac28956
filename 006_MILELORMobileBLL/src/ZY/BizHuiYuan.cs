/*
 * Runs member-card operations on SQL Server through DbHelperSQL: card creation with duplicate
 * checks and opening ledger rows, profile updates, searches, stored-value recharge and spending,
 * credit sales, password, openid and small-change lookups, coupon grants and benefit queries. Each
 * override rejects any softid other than -7 and reports through a Result, with lists serialised to
 * JSON in oResult. Searches pass their rows through GetVipList to add validity, area-right and
 * owed-amount data. Several methods branch on ExistVer to pick the table, the view or a column
 * set. Cards not found locally can be forwarded, encrypted, to a remote cashier service whose
 * address GetVipSystem caches from sys_t_system.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Implements the overridable members of IVipInfo. The class keeps no fields, so every call
    /// builds its own SQL and parameters and shares state only through the database and the cache
    /// entry read and written by GetVipSystem.
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {
        /// <summary>
        /// Validates a new member, then either inserts it with the supplied card number through
        /// AddVipInfo or lets pr_vippos_vipcreate_newcard create the card and return its number. On
        /// success an optional openid is bound to the resulting card. Duplicate checks look only at
        /// cards with card_status '0' and stop at the first clash, returning bResult false with a
        /// message naming the value and, for phone and ID numbers, the card already holding it.
        /// </summary>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            Result result = new Result();
            result.bResult = false;
            // Requests with any softid other than -7 stop here with ERROR_INVALIDPARAM as
            // sErrCode; the later early returns in this method do not set sErrCode.
            if (vipInfo.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode code = ErrorCode.ERROR_INVALIDPARAM;
                result.sErrCode = ((int)code).ToStringEx();
                return result;
            }
            {
                //判断卡信息是否存在
                StringBuilder strSql = new StringBuilder();
                // EscapeSql doubles single quotes before the value is spliced into the filter
                // text; a null card_id gives an empty literal, but the test below skips the count
                // when card_id is blank.
                strSql.AppendFormat(" card_id ='{0}'  and card_status = '0' ", EscapeSql(vipInfo.card_id));
                // The blank test comes first, so && short-circuits and no count query runs when
                // the caller wants a generated card number.
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id) && DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToStringEx()).ToIntEx() > 0)
                {
                    result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return result;
                }
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    strSql = new StringBuilder();
                    // A new mobile number clashes with a status-'0' card holding it either as
                    // vip_mobile or as vip_tel, so a number stored under either field blocks its
                    // reuse.
                    strSql.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", EscapeSql(vipInfo.vip_mobile));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToStringEx()).ToIntEx() > 0)
                    {
                        // GetVipCardId receives the same condition rewritten with an @value
                        // placeholder plus the raw value, and its result is shown as the card that
                        // already holds the number.
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    strSql = new StringBuilder();
                    // The landline check looks only at vip_tel of status-'0' cards, unlike the
                    // mobile check above, which looks at both fields.
                    strSql.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", EscapeSql(vipInfo.vip_tel));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToStringEx()).ToIntEx() > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }
                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    strSql = new StringBuilder();
                    // The ID-card number must also be unused among status-'0' cards; a blank value
                    // skips this check.
                    strSql.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", EscapeSql(vipInfo.vip_sfz));
                    if (DbHelperSQL.GetCount("pos_t_vip_info", strSql.ToStringEx()).ToIntEx() > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }
                }
                // For stored-value cards the opening balance may not be below the floor:
                // init_spare_cash 50 with least_cash 80 is refused, while 80 with 80 passes.
                if (vipInfo.is_saving == "1")
                {
                    if (vipInfo.init_spare_cash < vipInfo.least_cash)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }
                }
            }
            // A supplied card number goes through the direct insert in AddVipInfo; a blank one
            // makes the stored procedure generate the number.
            if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
            {
                result = AddVipInfo(vipInfo);
            }
            else
            {
                //调用以下接口生成卡号
                SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@card_type", SqlDbType.VarChar,2),
				new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),
				new SqlParameter("@vip_name", SqlDbType.VarChar,60),
				new SqlParameter("@vip_sex", SqlDbType.VarChar,2),
				new SqlParameter("@vip_sfz", SqlDbType.VarChar,24),
				new SqlParameter("@vip_addr", SqlDbType.VarChar,60),
				new SqlParameter("@vip_zip", SqlDbType.VarChar,10),
				new SqlParameter("@vip_email", SqlDbType.VarChar,60),
				new SqlParameter("@vip_birthday", SqlDbType.VarChar,10),
                new SqlParameter("@vip_birthday2", SqlDbType.VarChar,10),
				new SqlParameter("@publish_branch", SqlDbType.VarChar,6),
				new SqlParameter("@oper_id", SqlDbType.VarChar,10),
				new SqlParameter("@vip_pass", SqlDbType.VarChar,40),
				new SqlParameter("@is_integral", SqlDbType.VarChar,1),
				new SqlParameter("@init_integral", SqlDbType.Decimal,10),
				new SqlParameter("@is_saving", SqlDbType.VarChar,1),
				new SqlParameter("@init_spare_cash", SqlDbType.Decimal,10),
				new SqlParameter("@pay_memo", SqlDbType.VarChar,60),
				new SqlParameter("@valid_control", SqlDbType.VarChar,1),
				new SqlParameter("@start_date", SqlDbType.VarChar,10),
				new SqlParameter("@end_date", SqlDbType.VarChar,10),
				new SqlParameter("@face_id", SqlDbType.VarChar,50),
                new SqlParameter("@pay_way", SqlDbType.VarChar,2),
                new SqlParameter("@can_nopay", SqlDbType.VarChar,1),
                new SqlParameter("@maxowe_amt", SqlDbType.Decimal,18),
                new SqlParameter("@vip_adviser", SqlDbType.Decimal,4)};

                // Each date string is parsed with Convert.ToDateTime and rewritten as yyyy-MM-dd,
                // which drops any time part; blank inputs become null. Text that cannot be parsed
                // makes Convert.ToDateTime throw, and nothing in this method catches it.
                string birthday = !string.IsNullOrWhiteSpace(vipInfo.birthday) ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
                string birthday2 = !string.IsNullOrWhiteSpace(vipInfo.birthday2) ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
                string vip_start_date = !string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
                string vip_end_date = !string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;

                // Logs the normalised dates at debug level before the procedure call.
                Log.WriteDebug(typeof(BizHuiYuan), "birthday: " + birthday + ",birthday2: " + birthday2 + ",vip_start_date: " + vip_start_date + ",vip_end_date: " + vip_end_date);
                // Values are assigned by array index, so this order must match the parameter array
                // above; @vip_addr takes vip_add, @init_integral takes vip_integral and @pay_memo
                // takes other1.
                parameters[0].Value = vipInfo.card_type;
                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = birthday;
                parameters[9].Value = birthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.vip_integral;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.init_spare_cash;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = vip_start_date;
                parameters[20].Value = vip_end_date;
                parameters[21].Value = vipInfo.face_id;
                parameters[22].Value = vipInfo.pay_way;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                string err = string.Empty;
                // RunProcedure reports failure through err rather than by throwing, so success is
                // judged from err being blank.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_vipcreate_newcard", parameters, "table1", out err);
                string cardid = string.Empty;
                if (string.IsNullOrWhiteSpace(err))
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The generated card number is read from the first cell of the first
                        // returned table; if no table comes back, cardid stays empty and the call
                        // still counts as success.
                        cardid = dt.Rows[0][0].ToStringEx();

                    }
                    Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成2:" + cardid);
                    result.oResult = cardid;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    // The procedure's error text is passed straight back as errMsg.
                    result.bResult = false;
                    result.errMsg = err;
                }
            }
            // Binding runs for both creation paths, because both leave the new card number in
            // result.oResult.
            if (result.bResult)
            {
                if (!string.IsNullOrWhiteSpace(vipInfo.openid))
                {
                    // An openid already present in pos_t_vip_openid, for any card, is not inserted
                    // again.
                    if (0 == DbHelperSQL.GetCount("pos_t_vip_openid", " openid='" + EscapeSql(vipInfo.openid) + "' ").ToIntEx())
                    {
                        StringBuilder strSqlOpenid = new StringBuilder();
                        strSqlOpenid.Append("insert into pos_t_vip_openid(");
                        strSqlOpenid.Append("card_id,openid,openid_type)");
                        strSqlOpenid.Append(" values (");
                        strSqlOpenid.Append("@card_id,@openid,@openid_type)");
                        SqlParameter[] parameters = {
					    new SqlParameter("@card_id", SqlDbType.VarChar,20),
					    new SqlParameter("@openid", SqlDbType.VarChar,100),
					    new SqlParameter("@openid_type", SqlDbType.VarChar,10)};

                        Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成3:insert into pos_t_vip_openid（" + result.oResult + "," + vipInfo.openid + ")");

                        parameters[0].Value = result.oResult;
                        parameters[1].Value = vipInfo.openid;
                        // The openid_type column is filled with the fixed tag WX.
                        parameters[2].Value = "WX";
                        //脚本事务保存
                        List<CommandInfo> sqlList = new List<CommandInfo>();
                        sqlList.Add(new CommandInfo(strSqlOpenid.ToString(), parameters));
                        // The single insert runs through ExecuteSqlTranByUp; its return value is
                        // not read, so the result reported to the caller depends only on the card
                        // creation.
                        DbHelperSQL.ExecuteSqlTranByUp(sqlList);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts a member with a caller-supplied card number plus its opening rows in
        /// pos_t_vip_flow, all queued in sqlList and submitted together through ExecuteSqlTranByUp,
        /// then calls pr_app_vippublish. Add calls it after its duplicate checks; this method makes
        /// none itself and does not check softid. On success oResult holds the card number; when
        /// the batch reports no affected rows errMsg is 新增会员失败.
        /// </summary>
        public Result AddVipInfo(NewVipInfoParam vipInfo)
        {
            Result result = new Result();
            List<CommandInfo> sqlList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            // A non-empty ExistVer result selects the column list that also writes spare_cash and
            // an initial vip_integral; the other branch leaves both columns out of the insert.
            string ver = new BizAndroidCashierLogin().ExistVer();
            if (!string.IsNullOrWhiteSpace(ver))
            {
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,spare_cash,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                // oper_date comes from the database clock via getdate(), and vip_integral 0,
                // parent_id '0' and card_status '0' are literals, so a new card starts with no
                // points and in the status every search here filters on.
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
                // income_level and viparea_no are fixed to '0'; GetVipList treats a viparea_no of
                // '0' as having no area restriction.
                strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id,@spare_cash,@least_cash)");
                parameters = new SqlParameter[]{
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
					        new SqlParameter("@vip_save", SqlDbType.VarChar,1),
                            new SqlParameter("@can_nopay", SqlDbType.VarChar,1),
                            new SqlParameter("@maxowe_amt", SqlDbType.Decimal,9),
                            new SqlParameter("@vip_adviser", SqlDbType.VarChar,4),
                            new SqlParameter("@card_id", SqlDbType.VarChar,20),
                            new SqlParameter("@spare_cash", SqlDbType.Decimal,10),
                            new SqlParameter("@least_cash", SqlDbType.Decimal,10)};

                // Same date handling as in Add: blank becomes null, anything else is parsed and
                // cut to yyyy-MM-dd.
                string birthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string birthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
                string vip_start_date = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
                string vip_end_date = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");

                // Index order must match the array; parameters 27 and 28 carry init_spare_cash
                // into spare_cash and least_cash into least_cash.
                parameters[0].Value = vipInfo.card_type;
                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = birthday;
                parameters[9].Value = birthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = vip_start_date;
                parameters[20].Value = vip_end_date;
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                parameters[26].Value = vipInfo.card_id;
                parameters[27].Value = vipInfo.init_spare_cash;
                parameters[28].Value = vipInfo.least_cash;
                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            else
            {
                // Without a version marker the insert omits spare_cash and vip_integral, leaving
                // those columns to the table's defaults.
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,'0','0',");
                strSql.Append("@cm_branch,@vip_save,@can_nopay,@maxowe_amt,'0',@vip_adviser,'0',@card_id,@least_cash)");
                parameters = new SqlParameter[]{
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
					        new SqlParameter("@vip_save", SqlDbType.VarChar,1),
					        new SqlParameter("@can_nopay", SqlDbType.VarChar,1),
					        new SqlParameter("@maxowe_amt", SqlDbType.Decimal,9),
					        new SqlParameter("@vip_adviser", SqlDbType.VarChar,4),
                            new SqlParameter("@card_id", SqlDbType.VarChar,20),
                            new SqlParameter("@least_cash", SqlDbType.Decimal,10)};

                // Same yyyy-MM-dd normalisation of the four dates as the branch above.
                string birthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string birthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
                string vip_start_date = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
                string vip_end_date = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");

                parameters[0].Value = vipInfo.card_type;
                parameters[1].Value = vipInfo.vip_mobile;
                parameters[2].Value = vipInfo.vip_name;
                parameters[3].Value = vipInfo.vip_sex;
                parameters[4].Value = vipInfo.vip_sfz;
                parameters[5].Value = vipInfo.vip_add;
                parameters[6].Value = vipInfo.vip_zip;
                parameters[7].Value = vipInfo.vip_email;
                parameters[8].Value = birthday;
                parameters[9].Value = birthday2;
                parameters[10].Value = vipInfo.publish_branch;
                parameters[11].Value = vipInfo.oper_id;
                parameters[12].Value = vipInfo.vip_pass;
                parameters[13].Value = vipInfo.is_integral;
                parameters[14].Value = vipInfo.card_inid;
                parameters[15].Value = vipInfo.is_saving;
                parameters[16].Value = vipInfo.region_no;
                parameters[17].Value = vipInfo.other1;
                parameters[18].Value = vipInfo.valid_control;
                parameters[19].Value = vip_start_date;
                parameters[20].Value = vip_end_date;
                parameters[21].Value = vipInfo.cm_branch;
                parameters[22].Value = vipInfo.vip_save;
                parameters[23].Value = vipInfo.can_nopay;
                parameters[24].Value = vipInfo.maxowe_amt;
                parameters[25].Value = vipInfo.vip_adviser;
                parameters[26].Value = vipInfo.card_id;
                // In this branch index 27 is least_cash, since there is no spare_cash parameter.
                parameters[27].Value = vipInfo.least_cash;
                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // A non-null, non-zero opening balance produces two flow rows; a null or zero balance
            // produces a single zero row instead.
            if (vipInfo.init_spare_cash != null && vipInfo.init_spare_cash != 0)
            {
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
					        new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					        new SqlParameter("@card_type", SqlDbType.VarChar,2),
					        new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@pay_way", SqlDbType.VarChar,2)};
                parameters[0].Value = vipInfo.cm_branch;
                // flow_id 1 is a zero-amount opening entry with operation type B and money type
                // 初始额.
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
                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));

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
					        new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					        new SqlParameter("@card_type", SqlDbType.VarChar,2),
					        new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@pay_way", SqlDbType.VarChar,2)};
                parameters[0].Value = vipInfo.cm_branch;
                // flow_id 2 records the deposit itself: old_money is 0, and oper_money and
                // new_money both equal init_spare_cash, so an opening balance of 100 is logged as
                // 0 + 100 = 100 with oper_show ending in 100.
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
                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            else
            {
                // With no opening balance a single flow row is written; this insert also leaves
                // out the pay_way column.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_vip_flow(");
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
					        new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					        new SqlParameter("@card_type", SqlDbType.VarChar,2),
					        new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60)};
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = 1;
                parameters[2].Value = vipInfo.oper_id;
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = vipInfo.card_id;
                // This zero row uses operation type P instead of B, and its texts state 0.00
                // explicitly.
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
                sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            //添加POS前台数据层
            string err = "新增会员失败";
            // The member insert and its flow rows are submitted together in one ExecuteSqlTranByUp
            // call; a result of zero or less leaves the preset failure message in err.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                //发布中心
                parameters = new SqlParameter[]{
					    new SqlParameter("@publish_branch", SqlDbType.VarChar,4),
					    new SqlParameter("@publish_date", SqlDbType.DateTime)};
                // pr_app_vippublish receives cm_branch and the current local time formatted as
                // text.
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                err = string.Empty;
                // The procedure's return code and err are only logged; the member is reported as
                // created whatever they hold.
                int errResult = DbHelperSQL.RunProcedure("pr_app_vippublish", parameters, out err);
                Log.WriteDebug("exec pr_app_vippublish '" + vipInfo.cm_branch + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " + errResult);
                // oResult carries the caller-supplied card number, which Add then uses for openid
                // binding.
                result.oResult = vipInfo.card_id;
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.bResult = false;
                result.errMsg = err;
            }
            return result;
        }

        /// <summary>
        /// Maps each character of as_source to the code of the matching character of the fixed
        /// string in ls_pwd minus its own code, clamped at zero. Output is cut to the length of
        /// that string, and any exception is logged and turned into an empty string.
        /// </summary>
        public static string pub_f_str_xor(string as_source)
        {
            try
            {
                int i, j;
                int[] li_pwd;
                string ls_pwd = "KEY_PLACEHOLDER";
                i = ls_pwd.Length;
                li_pwd = new int[i];
                // Fills li_pwd from the last position down to the first, storing each key
                // character as its integer code.
                for (int k = i; k > 0; k--)
                {
                    li_pwd[k - 1] = System.Convert.ToInt32(System.Convert.ToChar(ls_pwd.Substring(k - 1, 1)));
                }
                string ls_source_out = "";
                int li_source_len = as_source.Length;
                // Longer input is truncated, so the result never has more characters than ls_pwd.
                if (li_source_len > i)
                {
                    li_source_len = i;
                }
                int li_asc, li_pwd_asc, li_temp;
                for (int k = 0; k < li_source_len; k++)
                {
                    li_asc = System.Convert.ToInt32(System.Convert.ToChar(as_source.Substring(k, 1)));
                    // With a key of more than one character the index equals k: at k = 0, (k - 1)
                    // % i is -1 in C#, giving 1 + -1 = 0; at k = 3 it is 2, giving 3. Since k
                    // stays below the key length, the modulo never wraps.
                    li_pwd_asc = li_pwd[1 + (k - 1) % i];
                    // Subtracts the input code from the key code; a negative difference becomes 0,
                    // so an input character with a higher code than its key character maps to the
                    // NUL character.
                    li_temp = li_pwd_asc - li_asc;
                    if (li_temp < 0)
                        li_temp = 0;
                    // Convert.ToChar turns the difference back into a character, which is appended
                    // to the output.
                    char cc = System.Convert.ToChar(li_temp);
                    ls_source_out = ls_source_out + cc.ToString();
                }
                return ls_source_out;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null as_source failing on .Length, is logged and
                // reported as an empty string.
                Log.WriteLog(typeof(BizHuiYuan), ex);
                return "";
            }
        }

        /// <summary>
        /// Overwrites the profile of the card matched by card_id with the values in vipInfo,
        /// including card_status, vip_pass and oper_date, in one update run through ExecuteSqlTran.
        /// Every listed column is set from vipInfo, so callers must send the full profile rather
        /// than only the changed fields. Success carries ERROR_SUCCESS, failure ERROR_INFORM_POS.
        /// </summary>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            Result result = new Result();
            List<CommandInfo> sqlList = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "失败";
            if (vipInfo.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode code = ErrorCode.ERROR_INVALIDPARAM;
                result.sErrCode = ((int)code).ToStringEx();
                return result;
            }
            // Unlike Add, only null counts as absent here: an empty or blank string goes on to
            // Convert.ToDateTime, which throws FormatException when it cannot parse the text.
            string birthday = vipInfo.birthday == null ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
            string birthday2 = vipInfo.birthday2 == null ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
            string vip_start_date = vipInfo.vip_start_date == null ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
            string vip_end_date = vipInfo.vip_end_date == null ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
            StringBuilder strSqlUR = new StringBuilder();
            strSqlUR.Append("update pos_t_vip_info set ");
            strSqlUR.Append("vip_name=@vip_name,");
            strSqlUR.Append("vip_sex=@vip_sex,");
            strSqlUR.Append("vip_add=@vip_add,");
            strSqlUR.Append("vip_zip=@vip_zip,");
            strSqlUR.Append("vip_email=@vip_email,");
            strSqlUR.Append("vip_tax=@vip_tax,");
            strSqlUR.Append("card_type=@card_type,");
            strSqlUR.Append("oper_id=@oper_id,");
            strSqlUR.Append("other1=@other1,");
            strSqlUR.Append("valid_control=@valid_control,oper_date=@oper_date,");
            strSqlUR.Append("vip_tel=@vip_tel,");
            strSqlUR.Append("card_status=@card_status,");
            strSqlUR.Append("vip_start_date=@vip_start_date,");
            strSqlUR.Append("vip_end_date=@vip_end_date,");
            strSqlUR.Append("vip_mobile=@vip_mobile,");
            strSqlUR.Append("is_saving=@is_saving,");
            strSqlUR.Append("birthday=@birthday,");
            strSqlUR.Append("is_integral=@is_integral,");
            strSqlUR.Append("vip_pass=@vip_pass,");
            strSqlUR.Append("vip_sfz=@vip_sfz,");
            strSqlUR.Append("region_no=@region_no,");
            strSqlUR.Append("income_level=@income_level,");
            strSqlUR.Append("is_marriage=@is_marriage,");
            strSqlUR.Append("baby1_card=@baby1_card,");
            strSqlUR.Append("baby1_sex=@baby1_sex,");
            strSqlUR.Append("baby1_birthday=@baby1_birthday,");
            strSqlUR.Append("baby2_card=@baby2_card,");
            strSqlUR.Append("baby2_sex=@baby2_sex,");
            strSqlUR.Append("baby2_birthday=@baby2_birthday,");
            strSqlUR.Append("vip_active=@vip_active,");
            strSqlUR.Append("birthday2=@birthday2,");
            strSqlUR.Append("vip_duty=@vip_duty,");
            strSqlUR.Append("vip_star=@vip_star,");
            strSqlUR.Append("viparea_no=@viparea_no   ");
            // The update is keyed only on card_id and has no card_status condition, so cards of
            // any status can be changed, their status included.
            strSqlUR.Append(" where card_id=@card_id ");
            SqlParameter[] parameters ={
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
            // Values fill the array by index; oper_date, baby1_birthday and baby2_birthday are
            // passed as received, while the four other dates use the normalised strings above.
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
            sqlList.Add(new CommandInfo(strSqlUR.ToString(), parameters));
            // iStatus above zero counts as success; zero or less maps to ERROR_INFORM_POS with the
            // message 失败.
            int iStatus = DbHelperSQL.ExecuteSqlTran(sqlList);
            if (iStatus > 0)
            {
                result.bResult = true;
                ErrorCode code = ErrorCode.ERROR_SUCCESS;
                // On success errMsg holds the numeric ERROR_SUCCESS code as text, the same value
                // as sErrCode, rather than a message.
                result.errMsg = ((int)code).ToStringEx();
                result.sErrCode = ((int)code).ToStringEx();
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";
                ErrorCode code = ErrorCode.ERROR_INFORM_POS;
                result.sErrCode = ((int)code).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// Searches status-'0' cards by querType and querValue, enriches the rows through
        /// GetVipList and returns them as JSON in oResult. If nothing matches and the company code
        /// asks for it, the request is forwarded to a remote cashier service and that service's
        /// Result is returned instead. The key argument is used only on that forwarding path.
        /// </summary>
        public override Result SelectVipInfo(SechParam param, string key)
        {
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;
            StringBuilder sn = new StringBuilder();
            // A non-empty ExistVer result reads the pos_t_vip_info table; otherwise the view
            // view_vip_info is used and a.give_amt is added to each column list.
            string ver = new BizAndroidCashierLogin().ExistVer();
            if (!string.IsNullOrWhiteSpace(ver))
            {
                // name: up to 20 cards whose vip_name starts with querValue.
                if (param.querType == "name")
                {
                    sn.Append(" SELECT top 20 -7 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    // A null querValue is replaced by an empty string, so the pattern becomes '%'
                    // and up to 20 cards with any non-null name are returned.
                    sn.AppendFormat(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", EscapeSql(param.querValue != null ? param.querValue : ""));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
                else if (param.querType == "vip_no")
                {
                    // vip_no: exact match on card_id, card_inid, vip_mobile or vip_tel; this query
                    // has no TOP, so every matching card is returned.
                    sn.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    sn.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )    ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    // querValue is bound as a VarChar(30) parameter rather than spliced into the
                    // text.
                    SqlParameter[] parameters = new[] { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
                }
                else if (param.querType == "vipin_id")
                {
                    // vipin_id: exact match on card_inid only, at most 20 rows.
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],[card_type],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    SqlParameter[] parameters = new[] { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
                }
                else if (param.querType == "vip")
                {
                    // vip: prefix match on card_id, card_inid, vip_tel and vip_mobile, plus a
                    // match anywhere in vip_name; for querValue 13 a name containing 13 also
                    // qualifies.
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    // A null querValue escapes to null, which AppendFormat writes as nothing, so
                    // every LIKE becomes '%' and up to 20 cards come back.
                    sn.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", EscapeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
                else
                {
                    // Any other querType, null included, runs the vip search without the name
                    // clause.
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    sn.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", EscapeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
            }
            else
            {
                // The view branches repeat the same five query shapes, each with a.give_amt added.
                if (param.querType == "name")
                {
                    sn.Append(" SELECT top 20 -7 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", EscapeSql(param.querValue != null ? param.querValue : ""));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
                else if (param.querType == "vip_no")
                {
                    sn.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    sn.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no ) ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    SqlParameter[] parameters = new[] { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
                }
                else if (param.querType == "vipin_id")
                {
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],[card_type],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    SqlParameter[] parameters = new[] { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
                }
                else if (param.querType == "vip")
                {
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    sn.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", EscapeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
                else
                {
                    sn.Append(" SELECT top 20 -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt ");
                    sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    sn.Append("  ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    sn.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    sn.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", EscapeSql(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
                    dt = DbHelperSQL.QueryTable(sn.ToString());
                }
            }
            // GetVipList gets param.branchNo so area rights are judged for the requesting branch,
            // and it looks up an owed amount for each row.
            List<pos_t_vip_info> liVipInfo = GetVipList(param.branchNo, dt, "1");
            // Forwarding happens only when the local search found nothing and param.company equals
            // the literal tested here.
            if ((liVipInfo == null || liVipInfo.Count <= 0) && !string.IsNullOrWhiteSpace(param.company) && param.company == "jrf")
            {
                string vip_ser = string.Empty;
                //2.调用会员互通接口查询会员信息
                if (Utils.isHT() == "1")
                {
                    vip_ser = GetVipService(param.querValue);
                }
                else
                    vip_ser = GetVipService("vip_srv3_addr");
                if (!string.IsNullOrWhiteSpace(vip_ser))
                {
                    SechParam VipJsonWK = new SechParam();
                    VipJsonWK = param;
                    VipJsonWK.company = "";
                    // The request JSON is encrypted by IOEDString.Request with the first eight
                    // characters of key, so key must be at least eight long or Substring throws.
                    // company is blanked first; with an empty company this method's own forwarding
                    // condition is false.
                    string VipJsonWKts = IOEDString.Request(JsonHelp.ToString(VipJsonWK), key.Substring(0, 8));
                    // The MD5 of the encrypted text is sent alongside it through
                    // BLUitils.UpDataYD.
                    string VipWKmd5 = HashEncode.GetMD5(VipJsonWKts);
                    // Posts to CashierService.ashx under action selvip; the Result built from the
                    // remote reply replaces the local one.
                    result = BLUitils.UpDataYD(vip_ser + "/CashierService.ashx", VipJsonWKts, VipWKmd5, key, "selvip");
                    Log.WriteDebug(typeof(BizHuiYuan), "addr:" + vip_ser + ",sp:" + JsonHelp.ToString(VipJsonWK) + " ,strRet:" + JsonHelp.ToString(result));
                    return result;
                }
            }
            // Without forwarding, an empty match still succeeds; oResult holds whatever list
            // GetVipList produced, which may be empty.
            result.oResult = JsonHelp.ToString(liVipInfo);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Converts query rows to pos_t_vip_info objects and fills in is_valid, area-based
        /// is_integral and is_saving overrides and owed_amt. It issues extra queries for each row,
        /// the area checks in CheckVipInfoForBranch and, when query_owed_amt is "1", the
        /// owed-amount procedure, so 20 rows mean at least 20 further calls.
        /// </summary>
        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            List<pos_t_vip_info> liVipInfo = new List<pos_t_vip_info>();
            liVipInfo = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);

            // canSpare and cantegral are declared once and reused across rows, but each is applied
            // only after CheckVipInfoForBranch has refilled them for the current card.
            DateTime? vipEndDate = null;
            string canSpare = string.Empty;//储值权益
            string cantegral = string.Empty;//积分权益
            DateTime? startDate = null;
            if (liVipInfo != null && liVipInfo.Count > 0)
            {
                foreach (pos_t_vip_info item in liVipInfo)
                {
                    vipEndDate = null;
                    startDate = null;
                    // Every card starts as valid; only cards with valid_control "1" are tested
                    // against their date range.
                    item.is_valid = true;
                    if (item.valid_control == "1")
                    {
                        vipEndDate = item.vip_end_date;
                        startDate = item.vip_start_date;
                        // Both bounds are strict and use this process's local clock; if either
                        // date is null the lifted comparison is false and the card is marked
                        // invalid.
                        if (startDate < DateTime.Now && DateTime.Now < vipEndDate)
                        {
                            item.is_valid = true;
                        }
                        else
                        {
                            item.is_valid = false;
                        }
                    }
                    // No branch, no area, or area "0" leaves the card's own is_integral and
                    // is_saving as read from the database.
                    if (string.IsNullOrWhiteSpace(branchNo) || string.IsNullOrWhiteSpace(item.viparea_no) || item.viparea_no == "0")
                    {

                    }
                    else
                    {
                        // When the branch may serve this area, the area's Can_integral and
                        // Can_Saving values replace the card's flags; when it may not, the flags
                        // are left as they were.
                        if (CheckVipInfoForBranch(item.card_id, branchNo, item.viparea_no, item.publish_branch, ref canSpare, ref cantegral))
                        {
                            item.is_integral = cantegral;
                            item.is_saving = canSpare;
                        }
                    }
                    if (query_owed_amt == "1")
                    {
                        StringBuilder strSqlOwedAmt = new StringBuilder();
                        // pr_vippos_NoPayAmt runs with the card id spliced in as a quoted literal,
                        // and its single value becomes owed_amt through ToDecimalEx.
                        strSqlOwedAmt.AppendFormat("exec pr_vippos_NoPayAmt '{0}' ", EscapeSql(item.card_id));
                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strSqlOwedAmt.ToString());
                        item.owed_amt = DbHelperSQL.GetSingle(strSqlOwedAmt.ToStringEx()).ToDecimalEx();
                    }
                }
            }
            return liVipInfo;
        }

        /// <summary>
        /// Looks up one status-'0' card by exact card_id in view_vip_info and returns it as a JSON
        /// list enriched by GetVipList. Unlike SelectVipInfo it does not forward to a remote
        /// service.
        /// </summary>
        public override Result ExactQueryVipInfo(SechParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;
            StringBuilder sn = new StringBuilder();
            string ver = new BizAndroidCashierLogin().ExistVer();
            // A non-empty ExistVer result is refused with sErrCode 1020; the error text treats
            // such a backend as too old for this feature.
            if (!string.IsNullOrWhiteSpace(ver))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }
            sn.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
            sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
            sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
            sn.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
            // Only card_id is compared, so card_inid and phone numbers do not match here.
            sn.Append(" ([card_id]=@vip_no  ) ");
            Log.WriteDebug(typeof(BizHuiYuan), "会员精确查询:" + sn.ToString());
            SqlParameter[] parameters = new[] { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.querValue;
            dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
            // Enrichment uses param.branchNo in the same way as SelectVipInfo.
            List<pos_t_vip_info> liVipInfo = GetVipList(param.branchNo, dt, "1");
            result.oResult = JsonHelp.ToString(liVipInfo);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Returns one page of 20 status-'0' cards from view_vip_info as JSON, filtered by the
        /// first non-empty of vip_name, vip_no, tel and where_param, then by the optional
        /// card_type, area and validity conditions. It refuses backends with a non-empty ExistVer
        /// result the same way as ExactQueryVipInfo.
        /// </summary>
        public override Result SelectVipList(VipInfoListParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string ver = new BizAndroidCashierLogin().ExistVer();
            if (!string.IsNullOrWhiteSpace(ver))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }
            DataTable dt;
            StringBuilder sn = new StringBuilder();
            // The query is wrapped as SELECT * FROM (inner) aa so the ROW_NUMBER column can be
            // filtered for paging in the outer WHERE.
            sn.Append("SELECT   * from (");
            if (!string.IsNullOrEmpty(param.vip_name))
            {
                // Rows are numbered in card_id, then vip_mobile order; the extra filters appended
                // later go into this inner WHERE, so numbering runs over the filtered set and the
                // pages have no gaps.
                sn.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");  //条件控制多张卡查询不出异常
                // is_valid_type is 1 for cards without validity control and, for controlled cards,
                // only while the database time lies strictly between the start and end dates;
                // otherwise 0.
                sn.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sn.Append("  -7 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],");
                sn.Append("  [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                // vip_name is a prefix match here, unlike where_param, which matches the name
                // anywhere.
                sn.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like '{0}%'  ", EscapeSql(param.vip_name));
            }
            else if (!string.IsNullOrEmpty(param.vip_no))
            {
                sn.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sn.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sn.Append(" -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name],vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                sn.Append("  [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sn.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // vip_no is a prefix match on card_id, card_inid, vip_mobile and vip_tel, unlike
                // the exact match in SelectVipInfo.
                sn.AppendFormat(" ([card_id]  like ('{0}%')  or [card_inid]  like ('{0}%') or vip_mobile like ('{0}%')  or  vip_tel like ('{0}%') )  ", EscapeSql(param.vip_no));
            }
            else if (!string.IsNullOrEmpty(param.tel))
            {
                sn.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sn.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sn.Append("  -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name],vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                sn.Append("  [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sn.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                // tel checks only vip_tel and vip_mobile, both as prefixes.
                sn.AppendFormat("  and (  vip_tel like ('{0}%') or vip_mobile like ('{0}%'))  ", EscapeSql(param.tel));
            }
            else if (!string.IsNullOrEmpty(param.where_param))
            {
                sn.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sn.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sn.Append("  -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name],vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                sn.Append("  [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sn.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                // where_param combines the four prefix matches with a contains match on vip_name.
                sn.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%')  ", EscapeSql(param.where_param));
            }
            else
            {
                // With no search field every status-'0' card is eligible, still one page at a
                // time.
                sn.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                sn.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                sn.Append(" -7 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name],vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
                sn.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                sn.Append("  [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
                sn.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
                sn.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
            }
            // card_type is wrapped as a single quoted literal, so in('...') matches exactly one
            // type id; a comma list would be compared as one string.
            if (!string.IsNullOrEmpty(param.card_type)) sn.AppendFormat("  and card_type in('{0}')  ", EscapeSql(param.card_type));
            // branch_no filters on viparea_no, the card's area, not on the issuing branch; the
            // same value goes to GetVipList as the branch whose rights are checked.
            if (!string.IsNullOrEmpty(param.branch_no)) sn.AppendFormat("  and viparea_no in('{0}')  ", EscapeSql(param.branch_no));
            // is_valid "1" keeps expired and not-yet-valid cards in the result; any other value,
            // null included, adds the date condition used for is_valid_type and so returns only
            // valid cards.
            if (param.is_valid == "1" && !string.IsNullOrEmpty(param.is_valid))
            {
            }
            else
                sn.Append(" and ( case when valid_control='1' then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end)= 1 ");
            // Page size is fixed at 20: pageIndex 1 selects rows 1 to 20 and pageIndex 3 rows 41
            // to 60, while pageIndex 0 gives -19 to 0 and so an empty page.
            sn.AppendFormat("  )aa where  rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), (param.pageIndex * 20));
            Log.WriteDebug(typeof(BizHuiYuan), "会员:" + sn.ToString());
            dt = DbHelperSQL.QueryTable(sn.ToString());
            // Each returned card again costs an owed-amount call in GetVipList.
            List<pos_t_vip_info> liVipInfo = GetVipList(param.branch_no, dt, "1");
            result.oResult = JsonHelp.ToString(liVipInfo);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取会员类别
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            // Lists member card types from pos_t_vip_type, either all of them or only the one
            // whose type_id equals card_type, as JSON in oResult; no matching rows gives an empty
            // list and still succeeds.
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;
            StringBuilder sn = new StringBuilder();
            sn.Append(" select type_id,type_name,sale_way,discount,memo,oper_id,oper_date,other1,other2,other3,  ");
            sn.Append(" update_time,max_change,can_mobile,pay_rate,wmb_type,must_sfz ");
            sn.Append(" from pos_t_vip_type ");
            // Without card_type there is no WHERE clause, so every type is returned.
            if (!string.IsNullOrEmpty(param.card_type)) sn.AppendFormat(" where type_id in('{0}')  ", EscapeSql(param.card_type));
            Log.WriteDebug(typeof(BizHuiYuan), "会员类别:" + sn.ToString());
            dt = DbHelperSQL.QueryTable(sn.ToString());
            List<pos_t_vip_type> list_type = new List<pos_t_vip_type>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                list_type = JsonHelp.DataTableChangeList<pos_t_vip_type>(dt);
            }
            result.oResult = JsonHelp.ToString(list_type);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Decides whether branchNo may serve a card of area vipareaNo issued by pubBranch, and
        /// reports the saving and integral rights through the ref arguments. The area's Branch_No
        /// column selects the rule: * allows all, 0 requires a row in pos_t_viparea_set for this
        /// branch, 1 requires the issuing branch, 2 allows branch 00 or branches flagged jmd_dist
        /// '1'. An unknown rule, a missing area row or an exception gives false.
        /// </summary>
        public bool CheckVipInfoForBranch(string vipNo, string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
        {

            bool bl = false;
            // Stays empty when the area row is missing, which falls through to the default case
            // and returns false.
            string viparea_type = string.Empty; //*:全部机构 0：指定机构 1：本机构 2：授权分支机构
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                sb.Append("  where viparea_no=@viparea_no   ");
                SqlParameter[] p ={
					new SqlParameter("@viparea_no", SqlDbType.VarChar,4)
					};
                p[0].Value = vipareaNo;
                DataTable dt = DbHelperSQL.QueryTable(sb.ToStringEx(), p);

                // Only the first area row is read, as the loop breaks after one pass; canSpare and
                // canIntegral are overwritten here even if the branch later turns out not to
                // qualify.
                if (dt != null && dt.Rows.Count >= 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        viparea_type = dr["Branch_No"].ToStringEx();
                        canSpare = dr["Can_Saving"].ToStringEx();
                        canIntegral = dr["Can_integral"].ToStringEx();
                        break;
                    }
                }
                switch (viparea_type)
                {
                    case "*"://全部机构
                        bl = true;
                        break;
                    // Mode 0: the branch needs its own row in pos_t_viparea_set; when one is
                    // found, its rights replace the area-level ones.
                    case "0":

                        sb = new StringBuilder();
                        sb.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        sb.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        p = new SqlParameter[]{
					new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,4)
                    };
                        p[0].Value = vipareaNo;
                        p[1].Value = branchNo;
                        dt = DbHelperSQL.QueryTable(sb.ToStringEx(), p);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // If several rows match, the last one read sets the rights.
                            foreach (DataRow dr in dt.Rows)
                            {
                                canSpare = dr["Can_Saving"].ToStringEx();
                                canIntegral = dr["Can_integral"].ToStringEx();
                            }
                            bl = true;
                        }
                        break;
                    // Mode 1: only the branch that issued the card qualifies, compared as exact
                    // strings.
                    case "1":
                        if (pubBranch == branchNo)
                            bl = true;
                        break;
                    // Mode 2: branch 00 qualifies outright; any other branch qualifies when
                    // bi_t_branch_info marks it with jmd_dist '1'.
                    case "2":
                        if (branchNo == "00")
                            bl = true;
                        else
                        {
                            sb = new StringBuilder();
                            sb.Append("select count(1) from bi_t_branch_info ");
                            sb.Append(" where  branch_no=@branch_no and jmd_dist='1'");
                            p = new SqlParameter[]{
					            new SqlParameter("@branch_no", SqlDbType.VarChar,6)
					            };
                            p[0].Value = branchNo;
                            if (DbHelperSQL.GetSingle(sb.ToStringEx(), p).ToIntEx() > 0)
                                bl = true;
                        }
                        break;
                    // Any other mode value, including an empty one, leaves bl false.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; no step can throw after bl is set to true, so a
                // failed lookup yields false.
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return bl;
        }

        /// <summary>
        /// 会员充值（储值卡新增余额）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            // Passes add_cash (negative to withdraw), give_amt and payment details to
            // pr_vippos_FullAmt_saleman and returns the sheet number it produces, then records any
            // third-party payment rows in pos_t_bwpayflow. Before that it checks that the card
            // exists with status '0', is a saving card, is inside its validity period if
            // controlled, and that a withdrawal keeps the balance at or above zero and the floor.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "充值失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Existence is checked among status-'0' cards only.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + EscapeSql(param.vip_no) + "' and card_status = '0' ").ToIntEx() <= 0)
            {
                result.errMsg = "要提交充值的会员记录不存在！";
                return result;
            }

            // The saving-card check does not repeat the status condition; it only requires
            // is_saving '1'.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + EscapeSql(param.vip_no) + "' and is_saving='1' ").ToIntEx() <= 0)
            {
                result.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return result;
            }

            decimal? spare_cash = 0;
            decimal? least_cash = 0;

            // GetVipInfo supplies spare_cash, least_cash and is_valid, the last computed by
            // GetVipList; if it returns null both balances stay 0 and the validity check is
            // skipped.
            MILELOR.Mobile.Model.pos_t_vip_info vip = GetVipInfo(param.branch_no, param.vip_no);
            if (vip != null)
            {
                spare_cash = vip.spare_cash;
                least_cash = vip.least_cash;
            }
            // Cards under validity control must be inside their date range at the time of the
            // call.
            if (vip != null && vip.valid_control == "1")
            {
                if (!vip.is_valid)
                {
                    result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                    return result;
                }
            }
            // Only withdrawals are checked. With spare_cash 30, add_cash -50 leaves -20 and is
            // refused; with spare_cash 100 and least_cash 60, add_cash -50 leaves 50, below the
            // floor, and is refused too. A null spare_cash makes the sum null and both comparisons
            // false, so the request goes on.
            if (param.add_cash < 0 && (param.add_cash + spare_cash) < 0)
            {
                result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                return result;
            }
            else if (param.add_cash < 0 && (param.add_cash + spare_cash) < least_cash)
            {
                // The message quotes least_cash as read from the card.
                result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                return result;
            }

            // Parameter order must match the index assignments below; add_memo becomes @oper_show.
            SqlParameter[] parameters = new[]{
				new SqlParameter("@branchNo", SqlDbType.VarChar, 10),
                new SqlParameter("@userId", SqlDbType.VarChar, 20),
                new SqlParameter("@vipNo", SqlDbType.VarChar, 50),
                new SqlParameter("@fullAmt", SqlDbType.Decimal, 14),
                new SqlParameter("@giveAmt", SqlDbType.Decimal, 14),
                new SqlParameter("@oper_show", SqlDbType.VarChar, 60),
                new SqlParameter("@sale_man", SqlDbType.VarChar, 20),
                new SqlParameter("@pay_way", SqlDbType.VarChar, 2)
            };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.oper_id;
            parameters[2].Value = param.vip_no;
            parameters[3].Value = param.add_cash;
            parameters[4].Value = param.give_amt;
            parameters[5].Value = param.add_memo;
            parameters[6].Value = param.sale_man;
            parameters[7].Value = param.pay_way;

            string err = string.Empty;
            // As with card creation, failure is signalled by err text rather than by an exception.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", parameters, "table1", out err);
            string sSheetNo = string.Empty;
            if (string.IsNullOrWhiteSpace(err))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The first cell of the first result table is taken as the recharge sheet
                    // number.
                    sSheetNo = dt.Rows[0][0].ToStringEx();
                }
                Log.WriteDebug(typeof(BizHuiYuan), "充值完成2:" + sSheetNo);
                result.oResult = sSheetNo;
                result.bResult = true;
                result.errMsg = "充值完成";
                //第三方充值
                if (param.bwpay != null && param.bwpay.Count > 0)
                {
                    // Each third-party payment record is inserted by its own
                    // ExecuteSqlTranUnCommit call, after the recharge procedure has returned.
                    foreach (pos_t_bwpayflowParam model in param.bwpay)
                    {
                        // Blank other1 to other5 are written as empty strings instead of null.
                        string other1 = string.IsNullOrWhiteSpace(model.other1) ? "" : model.other1;
                        string other2 = string.IsNullOrWhiteSpace(model.other2) ? "" : model.other2;
                        string other3 = string.IsNullOrWhiteSpace(model.other3) ? "" : model.other3;
                        string other4 = string.IsNullOrWhiteSpace(model.other4) ? "" : model.other4;
                        string other5 = string.IsNullOrWhiteSpace(model.other5) ? "" : model.other5;
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        // sell_way and pay_amount are spliced in without quotes, so they appear as
                        // numbers in their ToString text; the string fields are quoted after
                        // EscapeSql.
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',", EscapeSql(model.flow_no), EscapeSql(model.order_no), model.sell_way, EscapeSql(model.pay_type));
                        strSql.AppendFormat("'{0}',{1},", EscapeSql(model.pay_way), model.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", EscapeSql(other1), EscapeSql(other2), EscapeSql(other3), EscapeSql(other4), EscapeSql(other5));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", EscapeSql(model.oper_type), EscapeSql(model.jh), EscapeSql(model.oper_id), EscapeSql(model.branch_jg));
                        // oper_date is written as yyyy-MM-dd HH:mm:ss, or as an empty string when
                        // missing; pay_from is fixed to '1'.
                        strSql.AppendFormat("'{0}','1')", model.oper_date.HasValue ? Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                        // These log lines are written under the BizQianTaiShangChuan type, not
                        // this class.
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值=" + strSql.ToStringEx());

                        List<string> sqllist = new List<string>();
                        sqllist.Add(strSql.ToStringEx());
                        if (sqllist.Count > 0)
                        {
                            string error = string.Empty;
                            int count = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                            if (count > 0)
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 成功");
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 失败");
                                // A failed payment record only changes errMsg; bResult stays true
                                // because the recharge itself went through, and the loop goes on
                                // with the next record.
                                result.errMsg = "充值完成，第三方支付记录保存失败：" + error;
                            }
                        }
                    }
                }
            }
            else
            {
                // Procedure errors are logged and returned unchanged in errMsg.
                Log.WriteDebug(typeof(BizHuiYuan), "充值失败:" + err);
                result.bResult = false;
                result.errMsg = err;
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
            //有也可能没有该会员的信息。也可能根本没有这个会员。
            string sqlText = string.Empty;
            // Loads one status-'0' card with its type's discount and sale_way, then runs it
            // through GetVipList so is_valid, branch rights and owed_amt are filled. Returns null
            // for a blank vipNo, when no row matches, or when any step throws; Viprecharge then
            // falls back to zero balances.
            DataTable dt = null;
            pos_t_vip_info vip = null;
            try
            {
                // A blank card number returns null before any query runs.
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;
                string ver = new BizAndroidCashierLogin().ExistVer();
                // The ExistVer result picks the table or the view, as in SelectVipInfo.
                if (!string.IsNullOrWhiteSpace(ver))
                {
                    sqlText = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way " +
                " from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", EscapeSql(vipNo));
                }
                else
                {
                    sqlText = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way " +
                " from view_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", EscapeSql(vipNo));
                }
                dt = DbHelperSQL.QueryTable(sqlText);
                if (dt != null)
                {
                    // branchNo is passed on so the area rights of the calling branch apply to the
                    // returned card.
                    List<pos_t_vip_info> li = GetVipList(branchNo, dt, "1");
                    if (li != null && li.Count > 0)
                    {
                        vip = li[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so callers see null.
                vip = null;
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }
            return vip;
        }

        /// <summary>
        /// 会员储值消费(退货使用负数)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipSaleSheet(VipSaleParam param, string key)
        {
            // Charges, or with sell_way B refunds, a stored-value amount for a sale sheet by
            // running pr_vippos_SaleSpare or pr_vippos_RetSheet. Cards held in this database are
            // handled locally; under the forwarding company code, a card not found locally is sent
            // to the remote cashier service with action getvipsheet. Success and failure messages
            // depend on sell_way.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The whole request is logged at debug level before any work is done.
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(param));
            List<string> sqllist = new List<string>();
            // Without the forwarding company code the card is charged locally with no existence
            // check in this method.
            if (param.company != "jrf")
            {
                if (param.sell_way == "B")
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                    // RetSheet receives branch, user, sheet, card, then sheet_amt twice followed
                    // by 0, and finally the memo prefixed with 移动端付款；.
                    strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", EscapeSql(param.vip_no), param.sheet_amt, param.sheet_amt, 0, EscapeSql("移动端付款；" + param.memo));//操作类型为消费(P) （退货使用返现备注）
                    sqllist.Add(strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                    // SaleSpare receives the card, sheet_amt, the prefixed memo and sale_date;
                    // numbers are written unquoted, strings quoted after EscapeSql.
                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'", EscapeSql(param.vip_no), param.sheet_amt, EscapeSql("移动端付款；" + param.memo), EscapeSql(param.sale_date));//操作类型为消费(P) （退货使用返现备注）
                    sqllist.Add(strSql.ToString());
                }
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(sqllist));
                if (sqllist.Count > 0)
                {
                    string error = string.Empty;
                    // ret above zero means success.
                    int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                    if (ret > 0)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        // A failure with error text returns that text; a failure without it falls
                        // through to the generic 退还失败 or 消费失败 message.
                        if (!string.IsNullOrWhiteSpace(error))
                        {
                            result.errMsg = error;
                            return result;
                        }
                    }
                }
                if (!result.bResult)
                {
                    result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                }
                else
                {
                    result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                }
            }
            else
            {
                // company is reused below to hold the remote service address, not a company code.
                string company = string.Empty;
                //1.先自己服务器里找
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + EscapeSql(param.vip_no) + "'") > 0)
                {
                    // The local existence check counts cards of any status; a local card is then
                    // charged exactly as in the branch above.
                    if (param.sell_way == "B")
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", EscapeSql(param.vip_no), param.sheet_amt, param.sheet_amt, 0, EscapeSql("移动端付款；" + param.memo));//操作类型为消费(P) （退货使用返现备注）
                        sqllist.Add(strSql.ToString());
                    }
                    else
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", EscapeSql(param.vip_no), param.sheet_amt, EscapeSql("移动端付款；" + param.memo), EscapeSql(param.sale_date));//操作类型为消费(P) （退货使用返现备注）
                        sqllist.Add(strSql.ToString());
                    }
                    if (sqllist.Count > 0)
                    {
                        string error = string.Empty;
                        int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                        if (ret > 0)
                        {
                            result.bResult = true;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(error))
                            {
                                result.errMsg = error;
                                return result;
                            }
                        }
                    }
                    if (!result.bResult)
                    {
                        result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                    }
                    else
                    {
                        result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                    }
                }
                else
                {
                    //2.调用会员互通接口查询会员信息
                    if (Utils.isHT() == "1")
                    {
                        // Address lookup follows the same rule as SelectVipInfo: by card prefix
                        // when isHT is "1", otherwise the fixed vip_srv3_addr setting.
                        company = new BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        company = new BizHuiYuan().GetVipService("vip_srv3_addr");
                    if (!string.IsNullOrWhiteSpace(company))
                    {
                        // company is cleared on param itself, so the final log and any later use
                        // of param see it empty.
                        param.company = "";
                        string VipJsonWKts = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string VipWKmd5 = HashEncode.GetMD5(VipJsonWKts);
                        // The remote Result, including its errMsg, is returned as it comes back.
                        result = BLUitils.UpDataYD(company + "/CashierService.ashx", VipJsonWKts, VipWKmd5, key, "getvipsheet");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费B  addr:" + company + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(result));
                    }
                    else
                    {
                        // With no configured address the call fails with bResult still false.
                        result.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                }
            }
            // Every path that reaches here logs the final Result.
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 strRet:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 会员储值消费(退货使用负数)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {
            // Pays for a sale sheet from a stored-value card through pr_vippos_Sale, split into a
            // stored-value part and a gift part. For sell_way A, pr_vip_check_give first works out
            // both parts and the payment is refused if the stored value falls short; for sell_way
            // B the caller's pay_amt and give_amt are negated as a refund. On success oResult is
            // the absolute gift amount. Forwarding for cards not held locally works as in
            // VipSaleSheet, with action getvipsheetandgive.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付)  :" + JsonHelp.ToString(param));
            SqlParameter[] parameters = null;
            VipSaleSheetAndCheckGiveResult givemodel = new VipSaleSheetAndCheckGiveResult();
            if (param.sell_way == "A")
            {
                //转化赠送和支付比例
                parameters = new[]{
				new SqlParameter("@branch_jg", SqlDbType.VarChar,8),
				new SqlParameter("@vip_no", SqlDbType.VarChar,20),
				new SqlParameter("@payamt", SqlDbType.Decimal,24),
                new SqlParameter("@sheet_amt", SqlDbType.Decimal,24)};
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.vip_no;
                // Amounts are sent as absolute values, so the split is computed the same way
                // whatever sign the caller used.
                parameters[2].Value = Math.Abs(param.pay_amt);
                parameters[3].Value = Math.Abs(param.sheet_amt);
                // The log line shows the caller's signed amounts, while the call uses the absolute
                // values.
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付1：exec pr_vip_check_give '" + param.branch_no + "','" + param.vip_no + "'," + param.pay_amt + "," + param.sheet_amt);
                string err = string.Empty;
                // An err from the procedure ends the payment before any sale is written.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vip_check_give", parameters, "table1", out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    result.bResult = false;
                    result.errMsg = err;
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付2:" + ds.Tables.Count);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // Fields are overwritten for each row, so with several rows the last one wins.
                    foreach (DataRow dr in dt.Rows)
                    {
                        givemodel.err_info = dr["err_info"].ToStringEx();
                        givemodel.pay_give = dr["pay_give"].ToDecimalEx();
                        givemodel.pay_amt = dr["pay_amt"].ToDecimalEx();
                    }
                    // A non-empty err_info from the procedure refuses the payment with
                    // ERROR_PAY_ERROR and returns the procedure's pay_amt in oResult.
                    if (!string.IsNullOrWhiteSpace(givemodel.err_info))
                    {
                        Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付3:" + JsonHelp.ToString(givemodel));
                        result.bResult = false;
                        result.oResult = givemodel.pay_amt;
                        result.sErrCode = ((int)ErrorCode.ERROR_PAY_ERROR).ToStringEx();
                        result.errMsg = givemodel.err_info;
                        return result;
                    }
                }
                Log.WriteDebug(typeof(BizAndroidCuXiao), "赠送等比例支付4:" + JsonHelp.ToString(givemodel));
                // Both parts zero means nothing can be paid from the card, reported as
                // ERROR_VIP_SAVING_AMOUNT_LACK.
                if ((givemodel.pay_amt == 0 && givemodel.pay_give == 0))
                {
                    result.oResult = givemodel.pay_amt;
                    result.bResult = false;
                    result.sErrCode = ((int)ErrorCode.ERROR_VIP_SAVING_AMOUNT_LACK).ToStringEx();
                    result.errMsg = "储值卡支付金额不能为空";
                    return result;
                }
                // For a requested pay_amt of 50 and a returned pay_amt of 40, 40 < 50 refuses the
                // payment and reports 40 as the remaining stored value; 50 or more lets it proceed
                // with the procedure's split.
                if (givemodel.pay_amt < Math.Abs(param.pay_amt))
                {
                    result.oResult = givemodel.pay_amt;
                    result.bResult = false;
                    result.sErrCode = ((int)ErrorCode.ERROR_VIP_SAVING_AMOUNT_LACK).ToStringEx();
                    result.errMsg = "储值卡支付金额不足以支付，剩余储值金额" + givemodel.pay_amt;
                    return result;
                }
            }
            List<string> sqllist = new List<string>();
            if (param.company != "jrf")
            {
                if (param.sell_way == "B")
                {
                    // For refunds the caller's amounts are negated: pay_amt 30 and give_amt 5
                    // become -30 and -5, and 0 stays 0. A sell_way other than A or B passes on
                    // whatever the freshly created givemodel holds.
                    givemodel.pay_amt = param.pay_amt != 0 ? -param.pay_amt : param.pay_amt;
                    givemodel.pay_give = param.give_amt != 0 ? -param.give_amt : param.give_amt;
                }

                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                // pr_vippos_Sale gets the two parts unquoted, then the prefixed memo.
                strSql.AppendFormat("'{0}',{1},{2},'{3}',", EscapeSql(param.vip_no), givemodel.pay_amt, givemodel.pay_give, EscapeSql("移动端付款；" + param.memo));
                // A blank flow_from is sent as "0".
                strSql.AppendFormat("'{0}','{1}'", EscapeSql(param.sale_date), EscapeSql(string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from));
                sqllist.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(sqllist));
                if (sqllist.Count > 0)
                {
                    string error = string.Empty;
                    // Same success and error handling as VipSaleSheet.
                    int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                    if (ret > 0)
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(error))
                        {
                            result.errMsg = error;
                            return result;
                        }
                    }
                }
                if (!result.bResult)
                {
                    result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                }
                else
                {
                    // oResult reports the gift part as a positive number for both sales and
                    // refunds.
                    result.oResult = Math.Abs(givemodel.pay_give);
                    result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                }
            }
            else
            {
                string company = string.Empty;
                //1.先自己服务器里找
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + EscapeSql(param.vip_no) + "'") > 0)
                {
                    // A card found locally, in any status, is processed exactly as in the branch
                    // above.
                    if (param.sell_way == "B")
                    {
                        givemodel.pay_amt = param.pay_amt != 0 ? -param.pay_amt : param.pay_amt;
                        givemodel.pay_give = param.give_amt != 0 ? -param.give_amt : param.give_amt;
                    }
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
                    strSql.AppendFormat("'{0}',{1},{2},'{3}',", EscapeSql(param.vip_no), givemodel.pay_amt, givemodel.pay_give, EscapeSql("移动端付款；" + param.memo));
                    strSql.AppendFormat("'{0}','{1}'", EscapeSql(param.sale_date), EscapeSql(string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from));
                    sqllist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费2 :" + JsonHelp.ToString(sqllist));
                    if (sqllist.Count > 0)
                    {
                        string error = string.Empty;
                        int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                        if (ret > 0)
                        {
                            result.bResult = true;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(error))
                            {
                                result.errMsg = error;
                                return result;

                            }
                        }
                    }
                    if (!result.bResult)
                    {
                        result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
                    }
                    else
                    {
                        result.oResult = Math.Abs(givemodel.pay_give);
                        result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
                    }
                }
                else
                {
                    //2.调用会员互通接口查询会员信息
                    if (Utils.isHT() == "1")
                    {
                        company = new BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        company = new BizHuiYuan().GetVipService("vip_srv3_addr");
                    if (!string.IsNullOrWhiteSpace(company))
                    {
                        param.company = "";
                        string VipJsonWKts = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string VipWKmd5 = HashEncode.GetMD5(VipJsonWKts);
                        // Forwarded under action getvipsheetandgive; param.company is cleared
                        // first, as in VipSaleSheet.
                        result = BLUitils.UpDataYD(company + "/CashierService.ashx", VipJsonWKts, VipWKmd5, key, "getvipsheetandgive");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费B  addr:" + company + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(result));
                    }
                    else
                    {
                        result.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                }
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付) strRet:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 会员欠款消费
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipNoPaySale(VipSaleParam param)
        {
            // Records a sale on credit through pr_vippos_NoPaySale, with no balance or existence
            // check in this method.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<string> sqllist = new List<string>();
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("exec pr_vippos_NoPaySale '{0}','{1}','{2}',", EscapeSql(param.branch_no), EscapeSql(param.user), EscapeSql(param.sheet_no));
            // The direction flag is -1 for sell_way B and 1 otherwise, followed by sheet_amt as
            // given, so a refund of 20 sends -1,20.
            strSql.AppendFormat("'{0}',{1},{2},'{3}'", EscapeSql(param.vip_no), param.sell_way == "B" ? -1 : 1, param.sheet_amt, EscapeSql("移动端付款；" + param.memo));
            sqllist.Add(strSql.ToString());
            if (sqllist.Count > 0)
            {
                string error = string.Empty;
                // ret above zero is success; a failure with error text returns it, otherwise 欠款失败
                // is reported.
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                if (ret > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        result.errMsg = error;
                        return result;
                    }
                }
            }
            if (!result.bResult)
            {
                result.errMsg = "欠款失败！！";
            }
            else
            {
                result.errMsg = "欠款成功！！";
            }
            return result;
        }

        /// <summary>
        /// 会员验证密码(会员账户消费时10005001-验证密码)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {
            // Checks a member's password against pos_t_vip_info for a card of any status. A card
            // whose stored password is blank accepts any input. Under the forwarding company code,
            // an unknown card is checked by the remote service with action getvippwd, and the
            // reply has result.key set to the same literal.
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;
            StringBuilder sn = new StringBuilder();
            // Only card_id and vip_pass are read, with the card number bound as a parameter.
            sn.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");
            SqlParameter[] parameters = new[] { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.vip_no;
            dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                MILELOR.Mobile.Model.pos_t_vip_info vipinfo = new MILELOR.Mobile.Model.pos_t_vip_info();
                vipinfo.card_id = dr["card_id"].ToStringEx();
                vipinfo.vip_pass = dr["vip_pass"].ToStringEx();
                string pwd = vipinfo.vip_pass;
                // Only the card id is logged, not the password.
                Log.WriteDebug(typeof(BizHuiYuan), "pwd check: " + vipinfo.card_id);
                // The comparison is an exact, case-sensitive string match; a null or blank stored
                // password skips it and the check passes.
                if (!string.IsNullOrWhiteSpace(pwd))
                    if (!pwd.Equals(param.vip_pwd))
                    {
                        result.bResult = false;
                        result.errMsg = "密码错误！";
                        return result;
                    }
                result.bResult = true;
                result.errMsg = "验证通过";
                return result;
            }
            else
            {
                if (param.company == "jrf")
                {
                    string _RequestContent = string.Empty;
                    if (Utils.isHT() == "1")
                    {
                        _RequestContent = new BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        _RequestContent = new BizHuiYuan().GetVipService("vip_srv3_addr");
                    if (!string.IsNullOrWhiteSpace(_RequestContent))
                    {
                        // company is cleared on param2, the object rebuilt from param's JSON,
                        // rather than on param itself.
                        VipSaleParam param2 = JsonHelp.ToObject<VipSaleParam>(JsonHelp.ToString(param));
                        param2.company = "";
                        string VipJsonWKts = IOEDString.Request(JsonHelp.ToString(param2), key.Substring(0, 8));
                        string VipWKmd5 = HashEncode.GetMD5(VipJsonWKts);
                        result = BLUitils.UpDataYD(_RequestContent + "/CashierService.ashx", VipJsonWKts, VipWKmd5, key, "getvippwd");
                        Log.WriteInfo(typeof(BizHuiYuan), "会员查找密码  addr:" + _RequestContent + ",vip_no:" + param.vip_no + " ,strRet:" + JsonHelp.ToString(result));
                        // result.key is set to the company literal on every forwarded reply.
                        result.key = "jrf";
                    }
                    else
                    {
                        // A missing remote address is reported as an unknown member, with one more
                        // exclamation mark than the local message.
                        result.errMsg = "该会员不存在!!";
                        return result;
                    }
                }
                else
                {
                    result.errMsg = "该会员不存在!";
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据openid查询会员
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOpenId(VipopenIDParam param)
        {
            // Finds the card bound to an openid in pos_t_vip_openid, the table Add writes to. Both
            // outcomes return bResult true and sErrCode 1000; callers tell them apart by oResult,
            // which holds the card_id only when a row was found.
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sn = new StringBuilder();
            sn.Append(" SELECT  [card_id] from [pos_t_vip_openid]  where [openid]=@openid");
            SqlParameter[] parameters = new[] { new SqlParameter("@openid", SqlDbType.VarChar, 100) };
            parameters[0].Value = param.openid;
            DataTable dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // If several rows share the openid, the first row returned is used.
                DataRow dr = dt.Rows[0];
                result.oResult = dr["card_id"].ToStringEx();
                result.errMsg = "成功!";
                result.bResult = true;
                result.sErrCode = "1000";
            }
            else
            {
                result.errMsg = "查询成功，该会员不存在!";
                result.bResult = true;
                result.sErrCode = "1000";
                return result;
            }
            return result;
        }

        /// <summary>
        /// 查询会员零钱余额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectZCAmt(posVipZCParam param)
        {
            // Returns the small-change balance spare_amt from pos_t_vip_changeamt as a string; a
            // card without a row reports "0" and still succeeds, so a missing account looks like
            // an empty one.
            Result result = new Result();
            result.bResult = false;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sn = new StringBuilder();
            sn.Append(" SELECT spare_amt  from [pos_t_vip_changeamt]  where [vip_no]=@vip_no");
            SqlParameter[] parameters = new[] { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.vip_no;
            DataTable dt = DbHelperSQL.QueryTable(sn.ToString(), parameters);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                result.oResult = dr["spare_amt"].ToStringEx();
                result.errMsg = "成功!";
                result.bResult = true;
                result.sErrCode = "1000";
            }
            else
            {
                result.errMsg = "查询成功!";
                result.bResult = true;
                result.sErrCode = "1000";
                result.oResult = "0";
                return result;
            }
            return result;
        }

        /// <summary>
        /// 会员零钱消费
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipChangeAmt(posVipZCParam param)
        {
            // Credits (oper_type "1") or debits the small-change account in pos_t_vip_changeamt
            // and logs the movement in pos_t_vip_changeamt_flow, both statements submitted
            // together through ExecuteSqlTranByUp. A credit opens the account on first use; a
            // debit needs an existing account holding at least oper_amt.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "充值失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            //更新零钱表
            if (param.oper_type == "1")
            {
                // A credit to an existing account raises both the running change_amt and the
                // spare_amt balance by the amount.
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + EscapeSql(param.vip_no) + "') ").ToIntEx() > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set change_amt = change_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt + @amt ");
                    strSql.Append("  Where vip_no = @vip_no ");
                    parameters = new[]{
				    new SqlParameter("@amt", SqlDbType.Decimal,9),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    // The first credit opens the account with change_amt and spare_amt set to the
                    // amount and use_amt 0.
                    strSql = new StringBuilder();
                    strSql.Append(" Insert Into pos_t_vip_changeamt(vip_no,change_amt,use_amt,spare_amt)");
                    strSql.Append("Values(@vip_no,@change_amt,0,@spare_amt) ");
                    parameters = new[]{
				    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@change_amt", SqlDbType.Decimal,9),
                    new SqlParameter("@spare_amt", SqlDbType.Decimal,9)};
                    parameters[0].Value = param.vip_no;
                    parameters[1].Value = param.oper_amt;
                    parameters[2].Value = param.oper_amt;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            else
            {
                // Any oper_type other than "1" is treated as a debit.
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + EscapeSql(param.vip_no) + "') ").ToIntEx() > 0)
                {
                    // The balance is read first: with spare_amt 5, a debit of 3 passes and leaves
                    // 2 with use_amt up by 3, while a debit of 6 is refused with
                    // ERROR_ADD_POINT_OUT_RANGE.
                    if (DbHelperSQL.GetSingle("select spare_amt from pos_t_vip_changeamt where vip_no=@vip_no", new SqlParameter("@vip_no", param.vip_no)).ToDecimalEx() < param.oper_amt)
                    {
                        result.bResult = false;
                        result.errMsg = "零钱余额不足，不允许支付";
                        result.sErrCode = ((int)ErrorCode.ERROR_ADD_POINT_OUT_RANGE).ToStringEx();
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set use_amt = use_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt - @amt  ");
                    strSql.Append("  Where vip_no = @vip_no ");
                    parameters = new[]{
				    new SqlParameter("@amt", SqlDbType.Decimal,9),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    // A card with no account is refused with the same insufficient-balance
                    // message.
                    result.bResult = false;
                    result.errMsg = "零钱余额不足，不允许支付";
                    result.sErrCode = ((int)ErrorCode.ERROR_ADD_POINT_OUT_RANGE).ToStringEx();
                    return result;
                }
            }
            //插入零钱流水表
            strSql = new StringBuilder();
            // The flow row is queued after the balance change so both go out in the same batch.
            strSql.Append("insert into pos_t_vip_changeamt_flow(");
            strSql.Append("branch_no,vip_no,oper_type,oper_amt,sheet_no,oper_date,memo)");
            strSql.Append(" values (");
            strSql.Append("@branch_no,@vip_no,@oper_type,@oper_amt,@sheet_no,@oper_date,@memo)");
            parameters = new[]{
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@vip_no", SqlDbType.VarChar,20),
						new SqlParameter("@oper_type", SqlDbType.Int,4),
						new SqlParameter("@oper_amt", SqlDbType.Decimal,5),
						new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@memo", SqlDbType.VarChar,200)};
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.vip_no;
            parameters[2].Value = param.oper_type;
            parameters[3].Value = param.oper_amt;
            parameters[4].Value = param.sheet_no;
            // The flow timestamp is this process's current local time, not a value from the
            // caller.
            parameters[5].Value = System.DateTime.Now;
            parameters[6].Value = param.memo;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

            if (sqllist != null && sqllist.Count > 0)
            {
                // Success is judged by ExecuteSqlTranByUp returning more than zero.
                if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
                {
                    result.errMsg = "成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "失败！";
                }
            }
            else
            {
                result.errMsg = "成功！";
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 会员首次消费验证是否生日（赠送的是生日礼物）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBirthFlag(VipSaleParam param)
        {
            // Returns, as a string in oResult, whatever dbo.fn_check_birthday yields for the card
            // and sale_date; success is reported whenever the query does not throw, and logging
            // goes under the BizUserInfo type.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlText = string.Empty;
            // Both arguments are spliced in as quoted literals after EscapeSql.
            sqlText = "select [dbo].fn_check_birthday('" + EscapeSql(param.vip_no) + "','" + EscapeSql(param.sale_date) + "')";
            Log.WriteLog(typeof(BizUserInfo), "会员计算生日：" + sqlText);
            result.oResult = DbHelperSQL.GetSingle(sqlText).ToStringEx();
            result.bResult = true;
            result.errMsg = "成功";
            Log.WriteLog(typeof(BizUserInfo), "会员计算生日：" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 根据云会员ID获取云会员服务IP地址.
        /// </summary>
        /// <param name="verId"></param>
        /// <returns></returns>
        public string GetVipService(string verId)
        {
            // Resolves the address of the remote member service. The literal vip_srv3_addr reads
            // that setting directly from sys_t_system; any other value is treated as a card number
            // and matched against the prefixes of each enabled entry from GetVipSystem, returning
            // the first entry whose prefix starts the number, or an empty string when none does.
            string svrAddr = string.Empty;
            //移动收银调用.
            if (verId == "vip_srv3_addr")
            {
                // verId equals the constant here, so the spliced text carries nothing from the
                // caller.
                svrAddr = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='" + verId + "'").ToStringEx();
                return svrAddr;
            }
            VipSystemResult liVip = GetVipSystem();
            // An empty list means no remote service is configured, returned as an empty string.
            if (liVip.vip_system_list.Count <= 0)
            {
                return svrAddr;
            }
            foreach (VipSystemInfo list in liVip.vip_system_list)
            {
                // Only entries whose flag value is "1" take part in prefix matching.
                if (list.vip_srv2_useflag == "1")
                {
                    foreach (string item in list.vip_srv2_pre)
                    {
                        // Blank prefixes and prefixes longer than the card number are skipped.
                        // With prefixes 88 and 99, card 8801234 matches 88 and gets that entry's
                        // vip_srv2_addr_hx; entries are tried in list order and the first hit
                        // returns.
                        if (!string.IsNullOrWhiteSpace(item) && verId.Length >= item.Length)
                        {
                            string vip = verId.Substring(0, item.Length);
                            Log.WriteDebug(typeof(BizHuiYuan), "vip:" + vip + " , item:" + item);
                            if (vip == item)
                            {
                                Log.WriteDebug(typeof(BizHuiYuan), "GetVipService var_id:" + list.vip_srv2_useflag + ",var_value:" + list.vip_srv2_addr_hx);
                                svrAddr = list.vip_srv2_addr_hx;
                                return svrAddr;
                            }
                        }
                    }
                }
            }
            return svrAddr;
        }

        /// <summary>
        /// Builds, or returns from cache, the list of remote member services described in
        /// sys_t_system. Each *_useflag setting becomes one VipSystemInfo carrying the flag value,
        /// the address from the matching *_addr_hx setting and the prefix list from the matching
        /// *_pre setting. The list is cached under vipSrvAddrHX, so configuration changes appear
        /// only after that entry expires.
        /// </summary>
        public VipSystemResult GetVipSystem()
        {
            VipSystemResult cache = null;
            try
            {
                // A cache read that throws is logged and treated as a miss, so the list is rebuilt
                // from the database.
                cache = Cache.GetCache("vipSrvAddrHX") as VipSystemResult;
                Log.WriteDebug(GetType(), "获取会员互通参数：" + MILELOR.Utility.JsonHelp.ToString(cache));

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "获取会员互通参数：");
                Log.WriteLog(GetType(), ex);
                cache = null;
            }
            if (cache == null)
            {
                cache = new VipSystemResult();
                cache.vip_system_list = new List<VipSystemInfo>();
                // In SQL Server LIKE, % matches any run of characters and _ any single character,
                // so this pattern picks up ids such as vip_srv2_useflag; the doubled % behaves
                // like one.
                DataTable dt = DbHelperSQL.QueryTable("select sys_var_id,sys_var_value from sys_t_system where sys_var_id like 'vip_srv%%_useflag'");
                VipSystemInfo model = null;
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string strValue;
                    string strKey;
                    string[] keys;
                    string var_varid;
                    DataTable dt2;
                    string str3;
                    string[] strArray2;
                    foreach (DataRow dr in dt.Rows)
                    {
                        strValue = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sys_var_value"]);
                        strKey = MILELOR.Utility.UtilityHandler.ToStringEx(dr["sys_var_id"]);
                        model = new VipSystemInfo();
                        model.vip_srv2_useflag = strValue;
                        // Splitting vip_srv2_useflag on '_' gives vip, srv2 and useflag; the
                        // middle part names the group whose other settings are read next. Ids with
                        // fewer than three parts still add an entry, but with no address or
                        // prefixes.
                        keys = strKey.Split('_');
                        if (keys != null && keys.Length > 2)
                        {
                            var_varid = keys[1];
                            Log.WriteDebug(typeof(BizHuiYuan), "vip_varid:" + var_varid);
                            // Reads every setting of the group, such as vip_srv2_addr_hx and
                            // vip_srv2_pre; the group part is escaped and spliced into the
                            // pattern.
                            dt2 = DbHelperSQL.QueryTable("select sys_var_id,sys_var_value from sys_t_system where sys_var_id like 'vip_" + EscapeSql(var_varid) + "_%'");
                            if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
                            {
                                foreach (DataRow dr2 in dt2.Rows)
                                {
                                    // Any id containing _addr_hx sets the address; if several do,
                                    // the last row read wins.
                                    if (MILELOR.Utility.UtilityHandler.ToStringEx(dr2["sys_var_id"]).Contains("_addr_hx"))
                                    {
                                        model.vip_srv2_addr_hx = MILELOR.Utility.UtilityHandler.ToStringEx(dr2["sys_var_value"]);
                                    }
                                    if (MILELOR.Utility.UtilityHandler.ToStringEx(dr2["sys_var_id"]).Contains("_pre"))
                                    {
                                        str3 = MILELOR.Utility.UtilityHandler.ToStringEx(dr2["sys_var_value"]);
                                        if (!string.IsNullOrWhiteSpace(str3))
                                        {
                                            Log.WriteDebug(typeof(BizHuiYuan), "var_id:" + MILELOR.Utility.UtilityHandler.ToStringEx(dr2["sys_var_id"]) + ",var_value:" + str3);
                                            // Prefixes are separated by ';', so 88;99 gives two
                                            // prefixes; an empty piece from a trailing ';' is kept
                                            // here and skipped later in GetVipService.
                                            strArray2 = str3.Split(';');
                                            model.vip_srv2_pre = new List<string>();
                                            foreach (string s4 in strArray2)
                                            {
                                                model.vip_srv2_pre.Add(s4);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        cache.vip_system_list.Add(model);
                    }
                }
                // The list is stored with an expiry time three hours ahead in UTC and a zero
                // TimeSpan; an empty list is stored as well, so a missing configuration is also
                // remembered until expiry.
                Cache.SetCache("vipSrvAddrHX", cache, DateTime.UtcNow.AddHours(3.0), TimeSpan.Zero);  // 初始化Cache
                Log.WriteDebug(GetType(), "获取会员互通参数1：" + MILELOR.Utility.JsonHelp.ToString(cache));
            }
            return cache;
        }
        /// <summary>
        /// Grants threshold coupons for several sale sheets by running pr_vip_give_lqauto once per
        /// item, all statements submitted in one ExecuteSqlTranUnCommit call after every item has
        /// passed validation.
        /// </summary>
        public override Result VipFullCouponList(VipFullCouponListParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            ErrorCode code;
            List<string> sqllist = new List<string>();
            StringBuilder strSql;
            // Validation and statement building share one loop; a blank sheet_no or branch_no on
            // any item returns before any queued statement has run.
            foreach (VipFullCouponParam item in param.vip_full_coupon_list)
            {
                if (string.IsNullOrWhiteSpace(item.sheet_no))
                {
                    result.errMsg = "销售单号不能为空";
                    return result;
                }
                if (string.IsNullOrWhiteSpace(item.branch_no))
                {
                    result.errMsg = "机构不能为空";
                    return result;
                }
                strSql = new StringBuilder();
                // Arguments are, in order, branch, card, type, sheet_amt, give_id, sale_qty,
                // sheet_no, flow_id and oper_id; the numeric ones are written unquoted.
                strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", EscapeSql(item.branch_no), EscapeSql(item.vip_no), EscapeSql(item.type), item.sheet_amt, EscapeSql(item.give_id));
                strSql.AppendFormat("{0},'{1}',{2},'{3}'", item.sale_qty, EscapeSql(item.sheet_no), item.flow_id, EscapeSql(item.oper_id));
                sqllist.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());
            }
            if (sqllist.Count > 0)
            {
                string error = string.Empty;
                // ret above zero marks success; a failure with error text returns that text
                // directly, without an sErrCode.
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                if (ret > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        result.errMsg = error;
                        return result;
                    }
                }
            }
            // An empty item list leaves sqllist empty and bResult false, giving ERROR_PAY_ERROR
            // and errMsg 失败 失败, because the preset message is prefixed again.
            if (!result.bResult)
            {
                code = ErrorCode.ERROR_PAY_ERROR;
                result.sErrCode = ((int)code).ToStringEx();
                result.errMsg = "失败 " + result.errMsg;
            }
            else
            {
                code = ErrorCode.ERROR_SUCCESS;
                result.sErrCode = ((int)code).ToStringEx();
                result.errMsg = "成功！";
            }
            return result;
        }
        /// <summary>
        /// Single-sheet form of VipFullCouponList: the same pr_vip_give_lqauto call for one
        /// VipFullCouponParam, without the sheet_no and branch_no checks.
        /// </summary>
        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            ErrorCode code;
            List<string> sqllist = new List<string>();
            StringBuilder strSql;
            strSql = new StringBuilder();
            strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", EscapeSql(param.branch_no), EscapeSql(param.vip_no), EscapeSql(param.type), param.sheet_amt, EscapeSql(param.give_id));
            strSql.AppendFormat("{0},'{1}',{2},'{3}'", param.sale_qty, EscapeSql(param.sheet_no), param.flow_id, EscapeSql(param.oper_id));
            sqllist.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());
            if (sqllist.Count > 0)
            {
                string error = string.Empty;
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out error);
                if (ret > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        result.errMsg = error;
                        return result;
                    }
                }
            }
            if (!result.bResult)
            {
                code = ErrorCode.ERROR_PAY_ERROR;
                result.sErrCode = ((int)code).ToStringEx();
                result.errMsg = "失败 " + result.errMsg;
            }
            else
            {
                code = ErrorCode.ERROR_SUCCESS;
                result.sErrCode = ((int)code).ToStringEx();
                result.errMsg = "成功！";
            }
            return result;
        }

        /// <summary>
        /// Reads the rights of a card at a branch from pr_vippos_branch_grant and returns them as a
        /// JSON VipBenefitsResult whose grant_integral, grant_lq, grant_spare and grant_zk are
        /// strings. No result table still succeeds, with an empty model.
        /// </summary>
        public override Result VipBenefits(VipFullCouponParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            ErrorCode code;

            SqlParameter[] parameters = new[] { new SqlParameter("@branch_no", SqlDbType.VarChar, 10),
                                                    new SqlParameter("@vip_no", SqlDbType.VarChar, 50)
                                                   };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.vip_no;
            StringBuilder str = new StringBuilder();
            // This formatted text is only logged; the procedure itself receives branch_no and
            // vip_no through the bound parameters.
            str.AppendFormat(" exec pr_vippos_branch_grant '{0}','{1}' ", param.branch_no, param.vip_no);
            Log.WriteDebug(typeof(BizHuiYuan), "查询会员权益 " + str.ToString());
            string err = string.Empty;
            // A non-empty err ends the call with ERROR_PAY_ERROR.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_branch_grant", parameters, "table1", out err);
            if (!string.IsNullOrWhiteSpace(err))
            {
                code = ErrorCode.ERROR_PAY_ERROR;
                result.sErrCode = ((int)code).ToStringEx();
                result.bResult = false;
                result.errMsg = err;
                return result;
            }
            VipBenefitsResult model = new VipBenefitsResult();
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                result.oResult = JsonHelp.ToString(model);
                result.bResult = true;
                result.errMsg = "获取完成,无数据";
                return result;
            }
            DataTable dt = ds.Tables[0];
            // Each row overwrites the model, so the last row supplies the rights; with zero rows
            // the model stays empty and the call still succeeds.
            foreach (DataRow item in dt.Rows)
            {
                model.softid = -7;
                model.grant_integral = item["grant_integral"].ToStringEx();
                model.grant_lq = item["grant_lq"].ToStringEx();
                model.grant_spare = item["grant_spare"].ToStringEx();
                model.grant_zk = item["grant_zk"].ToStringEx();
            }
            result.oResult = JsonHelp.ToString(model);
            code = ErrorCode.ERROR_SUCCESS;
            result.sErrCode = ((int)code).ToStringEx();
            result.errMsg = "成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal: a'b becomes
        /// a''b. Null stays null, which string formatting then writes as nothing; other objects go
        /// through ToString first.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
