using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 珠宝会员业务信息
    /// </summary>
    public class BizHuiYuan : IVipInfo
    {

        /// <summary>
        /// 珠宝会员开卡,无密码
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Add(NewVipInfoParam vipInfo)
        {
            
            // Card opening runs in four stages: the softid gate, duplicate checks against active
            // records, one of two insert paths chosen by whether card_id was supplied, and finally
            // an optional openid link. Every failure returns early with bResult false and a
            // message naming the conflicting value, so no later stage runs after a rejection.
            Result result = new Result();

            // Starting from false means every early return below reports failure without setting
            // the flag again.
            result.bResult = false;

            // Any softid other than -5 stops the call before the database is touched and returns
            // the numeric value of ErrorCode.企业ID不合法 as sErrCode.
            if (vipInfo.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode errcode = ErrorCode.企业ID不合法;

                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                return result;
            }

            {
                // The supplied card_id is quoted through SqlSafe and only rows with card_status
                // '0' count. A card number held only by a record in another status therefore does
                // not block a new card.
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" card_id ='{0}'  and card_status = '0' ", SqlSafe(vipInfo.card_id));
                // The && short-circuits, so GetCount runs only for a non-blank card_id; a blank
                // card_id skips this check and later takes the stored-procedure path.
                if (!string.IsNullOrWhiteSpace(vipInfo.card_id) && UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSql))) > 0)
                {
                    result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
                    return result;
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
                {
                    strSql = new StringBuilder();
                    // A mobile number is checked against both the vip_tel and the vip_mobile
                    // columns of active cards. On a hit, GetVipCardId receives the same condition
                    // written with an @value placeholder plus the raw value, and the card number
                    // it returns is put into the message.
                    strSql.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", SqlSafe(vipInfo.vip_mobile));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSql))) > 0)
                    {
                        result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
                {
                    strSql = new StringBuilder();
                    // The telephone number is compared only with vip_tel. A number already stored
                    // in another card's vip_mobile column is not caught by this check.
                    strSql.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", SqlSafe(vipInfo.vip_tel));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSql))) > 0)
                    {
                        result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
                {
                    strSql = new StringBuilder();
                    // The id-card number check follows the same pattern: only active rows count,
                    // and the holding card is named in the error message.
                    strSql.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", SqlSafe(vipInfo.vip_sfz));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_info", UtilityHandler.ToStringEx(strSql))) > 0)
                    {
                        result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
                        return result;
                    }
                }
                

                // The floor test applies only to stored-value cards (is_saving "1"). For example,
                // an opening balance of 100 with least_cash 200 is rejected, while 200 against 200
                // passes because the comparison is strict.
                if (vipInfo.is_saving == "1")
                {
                    if (vipInfo.init_spare_cash < vipInfo.least_cash)
                    {
                        result.errMsg = "保底金额不能大于余额!";
                        return result;
                    }
                }

            }
            // A supplied card number goes to AddVipInfo, which inserts rows directly. A blank one
            // goes to pr_vippos_vipcreate_newcard, which returns the new number in its result set.
            if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
            {
                result = AddVipInfo(vipInfo);
            }
            else
            {   

                // The values are assigned by array index below, so any entry added, removed or
                // reordered here must be matched by renumbering those assignments.
                SqlParameter[] p = new SqlParameter[]{
                    new SqlParameter("@card_type",SqlDbType.VarChar,2),
                    new SqlParameter("@vip_mobile",SqlDbType.VarChar,30),
                    new SqlParameter("@vip_name",SqlDbType.VarChar,60),
                    new SqlParameter("@vip_sex",SqlDbType.VarChar,2),
                    new SqlParameter("@vip_sfz",SqlDbType.VarChar,24),
                    new SqlParameter("@vip_addr",SqlDbType.VarChar,60),
                    new SqlParameter("@vip_zip",SqlDbType.VarChar,10),
                    new SqlParameter("@vip_email",SqlDbType.VarChar,60),
                    new SqlParameter("@vip_birthday",SqlDbType.VarChar,10),
                    new SqlParameter("@vip_birthday2",SqlDbType.VarChar,10),
                    new SqlParameter("@publish_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,10),
                    new SqlParameter("@vip_pass",SqlDbType.VarChar,40),
                    new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                    new SqlParameter("@init_integral",SqlDbType.Decimal,10),
                    new SqlParameter("@is_saving",SqlDbType.VarChar,1),
                    new SqlParameter("@init_spare_cash",SqlDbType.Decimal,10),
                    new SqlParameter("@pay_memo",SqlDbType.VarChar,60),
                    new SqlParameter("@valid_control",SqlDbType.VarChar,1),
                    new SqlParameter("@start_date",SqlDbType.VarChar,10),
                    new SqlParameter("@end_date",SqlDbType.VarChar,10),
                    new SqlParameter("@face_id",SqlDbType.VarChar,50),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2),
                    new SqlParameter("@can_nopay",SqlDbType.VarChar,1),
                    new SqlParameter("@maxowe_amt",SqlDbType.Decimal,18),
                    new SqlParameter("@vip_adviser",SqlDbType.Decimal,4),
                };
                // A non-blank date string is parsed with Convert.ToDateTime and rewritten as
                // yyyy-MM-dd, and a blank one becomes null. Text that cannot be parsed throws a
                // FormatException, which this method does not catch.
                string birthday = !string.IsNullOrWhiteSpace(vipInfo.birthday) ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
                string birthday2 = !string.IsNullOrWhiteSpace(vipInfo.birthday2) ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
                string vip_start_date = !string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
                string vip_end_date = !string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;
                p[0].Value = vipInfo.card_type;
                p[1].Value = vipInfo.vip_mobile;
                p[2].Value = vipInfo.vip_name;
                p[3].Value = vipInfo.vip_sex;
                p[4].Value = vipInfo.vip_sfz;
                p[5].Value = vipInfo.vip_add;
                p[6].Value = vipInfo.vip_zip;
                p[7].Value = vipInfo.vip_email;
                p[8].Value = birthday;
                p[9].Value = birthday2;
                p[10].Value = vipInfo.publish_branch;
                p[11].Value = vipInfo.oper_id;
                p[12].Value = vipInfo.vip_pass;
                p[13].Value = vipInfo.is_integral;
                p[14].Value = vipInfo.vip_integral;
                p[15].Value = vipInfo.is_saving;
                p[16].Value = vipInfo.init_spare_cash;
                p[17].Value = vipInfo.other1;
                p[18].Value = vipInfo.valid_control;
                p[19].Value = vip_start_date;
                p[20].Value = vip_end_date;
                p[21].Value = vipInfo.face_id;
                p[22].Value = vipInfo.pay_way;
                p[23].Value = vipInfo.can_nopay;
                p[24].Value = vipInfo.maxowe_amt;
                p[25].Value = vipInfo.vip_adviser;
                string retXml = string.Empty;

                // RunProcedure gives back a DataSet and an out text. An empty or whitespace retXml
                // is treated as success, and any other text becomes the error message passed to
                // the caller.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_vipcreate_newcard", p, "table1",out retXml);

                string card_no="";
                if (string.IsNullOrWhiteSpace(retXml))
                {
                    // The generated card number is read from the first column of the first row of
                    // the first table. When no table comes back, card_no stays "" and the call is
                    // still reported as successful.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable tt = ds.Tables[0];
                        card_no = UtilityHandler.ToStringEx(tt.Rows[0][0]);
                    }
                    Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成2:"+card_no);
                    // oResult holds the card number from either path, since AddVipInfo also puts
                    // vipInfo.card_id there, and the openid link below reads it from here.
                    result.oResult = card_no;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = retXml;
                }
            }

            // The openid link is written only after a successful opening, and only when no
            // pos_t_vip_openid row holds that openid yet. An existing link stays with its earlier
            // card.
            if (result.bResult)
            {
                if (!string.IsNullOrWhiteSpace(vipInfo.openid))
                {
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_vip_openid", " openid='" + SqlSafe(vipInfo.openid) + "' ")) <= 0)
                    {
                        StringBuilder strSql2 = new StringBuilder();
                        strSql2.Append("insert into pos_t_vip_openid(");
                        strSql2.Append("card_id,openid,openid_type)");
                        strSql2.Append(" values (");
                        strSql2.Append("@card_id,@openid,@openid_type)");
                        // This array is separate from the procedure parameters above; it binds
                        // card_id, openid and the fixed type "WX" for one insert.
                        SqlParameter[] p = { 
                                                      new SqlParameter("@card_id",SqlDbType.VarChar,20),
                                                      new SqlParameter("@openid",SqlDbType.VarChar,100),
                                                      new SqlParameter("@openid_type",SqlDbType.VarChar,10)
                                                  };
                        Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成3:insert into pos_t_vip_openid（" + result.oResult + "," + vipInfo.openid + ")");
                        p[0].Value = result.oResult;
                        p[1].Value = vipInfo.openid;
                        p[2].Value = "WX";
                        // The insert's return value is ignored, so the Result stays successful
                        // even if writing the link fails.
                        DbHelperSQL.ExecuteSqlTranByUp(new List<CommandInfo> { new CommandInfo(strSql2.ToString(), p) });
                    }
                }
            }

            return result;
        }

        public Result AddVipInfo(NewVipInfoParam vipInfo)
        {

            // The method collects every statement in one CommandInfo list: the pos_t_vip_info
            // insert, then one or two pos_t_vip_flow rows. It runs them together through
            // ExecuteSqlTranByUp and calls pr_app_vippublish only after that returns a positive
            // value.
            Result result = new Result();

            List<CommandInfo> list = new List<CommandInfo>();

            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            // ExistVer decides the column set. With non-empty text, the insert also writes
            // vip_integral as 0 and spare_cash from init_spare_cash. With empty text, neither
            // column is written.
            string ver = new BizAndroidCashierLogin().ExistVer();

            if (!string.IsNullOrWhiteSpace(ver))
            {
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,spare_cash,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                // Positionally, the literals after @vip_end_date set vip_integral 0, parent_id '0'
                // and card_status '0'. Later ones set income_level '0' and viparea_no '0'. Status
                // '0' is the one every duplicate check and search in this class filters on.
                // viparea_no '0' makes GetVipList skip the branch-area rules for a freshly added
                // card.
                strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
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
                // These yyyy-MM-dd strings, or null for blank input, are bound to DateTime-typed
                // parameters. A value Convert.ToDateTime cannot parse throws here, before any
                // command is queued.
                string Birthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string Birthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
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
                parameters[8].Value = Birthday;
                parameters[9].Value = Birthday2;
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
                // In this branch the opening balance fills the spare_cash column directly, and
                // least_cash is stored next to it.
                parameters[26].Value = vipInfo.card_id;
                parameters[27].Value = vipInfo.init_spare_cash;
                parameters[28].Value = vipInfo.least_cash;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            else
            {
                strSql.Append("insert into pos_t_vip_info(");
                strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
                strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,parent_id,card_status,");
                strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,least_cash)");
                strSql.Append(" values (");
                strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
                // This column list has no vip_integral or spare_cash, so the literals after
                // @vip_end_date map to parent_id '0' and card_status '0'.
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

                string Birthday = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
                string Birthday2 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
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
                parameters[8].Value = Birthday;
                parameters[9].Value = Birthday2;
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
                // Here least_cash is index 27 because the spare_cash parameter of the other branch
                // is absent.
                parameters[27].Value = vipInfo.least_cash;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
            }

            // A non-null, non-zero opening balance produces two flow rows. Row 1 is an "B" entry
            // with all amounts 0. Row 2 is a "P" entry carrying the balance. With an opening
            // balance of 500, row 1 holds 0/0/0 and row 2 holds old_money 0, oper_money 500 and
            // new_money 500, with oper_show ending in 500.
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
                // flow_id is the constant 1 for the opening entry and 2 for the top-up entry
                // below, so the two rows for one card are told apart by this number.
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


                list.Add(new CommandInfo(strSql.ToString(), parameters));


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
                // The second row records the opening balance as both the change and the resulting
                // balance, starting from old_money 0.
                parameters[1].Value = 2;
                parameters[2].Value = vipInfo.oper_id;
                parameters[3].Value = vipInfo.oper_date;
                parameters[4].Value = vipInfo.card_id;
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


                list.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            else
            {
                // With no opening balance, only the zero-amount "B" entry is written. Its column
                // list has no pay_way, unlike the two rows above.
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
                parameters[5].Value = "B";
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
                list.Add(new CommandInfo(strSql.ToString(), parameters));
            }




            // This default message is used only when the transaction call does not return a
            // positive value.
            String info = "新增会员失败";

            // The transaction's return value goes through ToIntEx and must be above 0.
            // pr_app_vippublish is then run with cm_branch and the current time as text. Its
            // return value is only logged and does not change the outcome.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                parameters = new SqlParameter[]{
                    new SqlParameter("@publish_branch",SqlDbType.VarChar,4),
                    new SqlParameter("@publish_date",SqlDbType.DateTime)
                };
                parameters[0].Value = vipInfo.cm_branch;
                parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                String retXml = string.Empty;
                Int32 retValue = DbHelperSQL.RunProcedure("pr_app_vippublish", parameters, out retXml);
                Log.WriteDebug("exec pr_app_vippublish '" + vipInfo.cm_branch + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " + retValue);
                // oResult is the caller-supplied card_id, which Add later uses when linking an
                // openid.
                result.oResult = vipInfo.card_id;
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.bResult = false;
                result.errMsg = info;
            }

            return result;

        }

        #region 珠宝会员改卡

        /// <summary>
        /// 珠宝会员改卡
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public override Result Update(pos_t_vip_infoParam vipInfo)
        {
            // Editing a card is one UPDATE keyed by card_id that overwrites every listed column
            // from vipInfo, run through ExecuteSqlTran. A positive row count is success and zero
            // or less is a failure.
            Result result = new Result();

            List<CommandInfo> list = new List<CommandInfo>();

            result.bResult = false;
            result.errMsg = "失败";

            // Same softid gate as Add: any value other than -5 returns the enterprise-id error
            // code before the update is built.
            if (vipInfo.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                ErrorCode errcode = ErrorCode.企业ID不合法;

                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                return result;
            }



            // Only a null property maps to null here. Any other value goes through
            // Convert.ToDateTime and is reformatted as yyyy-MM-dd for the DateTime parameters.
            string birthday = vipInfo.birthday != null ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
            string birthday2 = vipInfo.birthday2 != null ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
            string vip_start_date = vipInfo.vip_start_date != null ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
            string vip_end_date = vipInfo.vip_end_date != null ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;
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
            // The values below are again assigned by position, and @card_id must stay last because
            // the WHERE clause binds to index 35.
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

            list.Add(new CommandInfo(strSql.ToString(), parameters));
            // Zero affected rows, for example a card_id that matches no record, falls into the
            // else branch with ErrorCode.参数不合法.
            int rows = DbHelperSQL.ExecuteSqlTran(list);

            if (rows > 0)
            {
                result.bResult = true;
                ErrorCode errcode = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                // On success, errMsg gets the same numeric code text as sErrCode rather than a
                // readable message.
                result.errMsg = UtilityHandler.ToStringEx((int)errcode);
            }
            else
            {
                result.bResult = false;
                result.errMsg = "失败";

                ErrorCode errcode = ErrorCode.参数不合法;

                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);

            }


            return result;
        }


        #endregion

        #region 珠宝会员查询
        /// <summary>
        /// 珠宝会员查询
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectVipInfo(SechParam param, string key)
        {

            // Searching picks one of five query shapes from querType, each limited to 20 rows and
            // to card_status '0'. The rows are enriched by GetVipList. When nothing is found and
            // company is "jrf", the search is forwarded to a remote service instead.
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();

            Result result = new Result();

            result.bResult = false;

            // The call continues only when softid is exactly -5.
            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;

            StringBuilder strSql = new StringBuilder();

            string ver = new BizAndroidCashierLogin().ExistVer();

            // With non-empty ExistVer text the queries read the pos_t_vip_info table. Otherwise
            // they read view_vip_info and also return a.give_amt, so the returned objects differ
            // in that one column.
            if (!string.IsNullOrWhiteSpace(ver))
            {
                if (param.querType == "name")
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    // "name" does a prefix match on vip_name. A null querValue becomes "", the
                    // pattern becomes '%', and up to 20 active cards of any name come back. The
                    // not in ('3','4','7') part cannot remove anything that in ('0') keeps.
                    strSql.AppendFormat(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", param.querValue != null ? SqlSafe(param.querValue) : "");

                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());
                }
                else if (param.querType == "vip_no")
                {
                    strSql.Append("SELECT  top 20  aa.* from (");
                    strSql.Append(" SELECT -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    // "vip_no" needs an exact match on card_id, card_inid, vip_mobile or vip_tel
                    // through the bound @vip_no, which is VarChar(30). The inner query is wrapped
                    // so that top 20 applies to the combined result.
                    strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "vipin_id")
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    // "vipin_id" matches only card_inid exactly.
                    strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    SqlParameter[] parameters = { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "vip")
                {

                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    // "vip" does a prefix match on card numbers and phones plus a substring match
                    // on the name. For example, "138" finds mobiles starting 138 and also any name
                    // containing "138".
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", SqlSafe(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());

                }
                else
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    // Any other querType, including null, uses the same prefix match on card
                    // numbers and phones but leaves out the name.
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SqlSafe(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());

                }
            }
            else
            {

                if (param.querType == "name")
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '{0}%' ", param.querValue != null ? SqlSafe(param.querValue) : "");

                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());
                }
                else if (param.querType == "vip_no")
                {
                    strSql.Append("SELECT  top 20  aa.* from (");
                    strSql.Append(" SELECT -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                    strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "vipin_id")
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    SqlParameter[] parameters = { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.querValue;
                    dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "vip")
                {

                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%') ", SqlSafe(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());

                }
                else
                {
                    strSql.Append(" SELECT top 20 -5 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
                    strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
                    strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                    strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                    strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SqlSafe(param.querValue));
                    Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToString());

                    dt = DbHelperSQL.QueryTable(strSql.ToString());

                }
            }


            // The owed-amount flag keeps its default "1", so every returned row also runs
            // pr_vippos_NoPayAmt inside GetVipList.
            list = GetVipList(param.branchNo, dt);
            if (list == null || list.Count <= 0)
            {
                if (!string.IsNullOrWhiteSpace(param.company) && param.company == "jrf")
                {
                    string addr = string.Empty;
                    // When Utils.isHT() returns "1", GetVipService is asked with the search value
                    // itself; otherwise it is asked with the fixed name "vip_srv3_addr". A blank
                    // address skips the forward and returns the empty local list.
                    if (Utils.isHT() == "1")
                    {
                        //实体后台
                        addr = new ZY.BizHuiYuan().GetVipService(param.querValue);
                    }
                    else
                        //云平台后台
                        addr = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!string.IsNullOrWhiteSpace(addr))
                    {
                        SechParam param2 = new SechParam();
                        // param2 ends up referencing param itself, so clearing company here is
                        // also visible on the caller's object after this method returns.
                        param2 = param;
                        param2.company = "";
                        // The JSON request is encoded by IOEDString.Request with the first 8
                        // characters of key, so a key shorter than 8 throws
                        // ArgumentOutOfRangeException. The MD5 of the encoded text travels with
                        // it, and the remote Result is returned unchanged.
                        var str = IOEDString.Request(JsonHelp.ToString(param2), key.Substring(0, 8));
                        var code = HashEncode.GetMD5(str);

                        result = BLUitils.UpDataYD(addr + "/CashierService.ashx", str, code, key, "selvip");
                        Log.WriteInfo(typeof(BizHuiYuan), "addr:" + addr + ",sp:" + JsonHelp.ToString(param2) + " ,strRet:" + JsonHelp.ToString(result));
                        return result;
                    }

                }
            }

            // A search with no hits still returns bResult true with the serialized empty list.
            result.oResult = JsonHelp.ToString(list);
            result.bResult = true;

            return result;

        }


        private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
        {
            // Each row is turned into a pos_t_vip_info and then adjusted. is_valid is set, the
            // area-specific saving and points flags are applied, and owed_amt is filled when
            // query_owed_amt is "1". A null or empty conversion result is returned without
            // changes.
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();
            list = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);
            DateTime? vip_end_date = null;
            string isSaving = string.Empty;
            string isIntegral = string.Empty;
            DateTime? vipStartDate = null;
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // When valid_control is "1", both dates must be present and the current time
                    // must lie strictly between them. A card starting yesterday and ending
                    // tomorrow is valid; one whose end date is missing or already reached is not.
                    // Any other valid_control value makes the card valid.
                    if (item.valid_control == "1")
                    {
                        vip_end_date = item.vip_end_date;
                        vipStartDate = item.vip_start_date;
                        if (vipStartDate != null && vipStartDate < DateTime.Now && vip_end_date != null && DateTime.Now < vip_end_date)
                        {
                            item.is_valid = true;
                        }
                        else
                        {
                            item.is_valid = false;
                        }
                    }
                    else
                    {
                        vip_end_date = null;
                        vipStartDate = null;
                        item.is_valid = true;
                    }

                    // Area rules apply only when a branch was given and the card has a viparea_no
                    // other than blank or "0". When CheckVipInfoForBranch returns true, the card's
                    // is_integral and is_saving are replaced by the area's Can_integral and
                    // Can_Saving. Otherwise the queried values stay.
                    if (string.IsNullOrWhiteSpace(branchNo) || string.IsNullOrWhiteSpace(item.viparea_no) || item.viparea_no == "0")
                    {
                    }
                    else
                    {
                        if (CheckVipInfoForBranch(item.card_id, branchNo, item.viparea_no, item.publish_branch, ref isSaving, ref isIntegral))
                        {
                            item.is_integral = isIntegral;
                            item.is_saving = isSaving;
                        }
                    }

                    // The owed amount costs one procedure call per row, with card_id quoted
                    // through SqlSafe. Its single value is converted with ToDecimalEx into
                    // owed_amt.
                    if (query_owed_amt == "1")
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_vippos_NoPayAmt '{0}' ", SqlSafe(item.card_id));

                        Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strSql.ToString());

                        item.owed_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql)));
                    }

                }
            }

            return list;
        }




        /// <summary>
        /// 珠宝会员卡号查询会员（返回点的积分）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExactQueryVipInfo(SechParam param)
        {

            // An exact card_id lookup on view_vip_info, active cards only, enriched by GetVipList
            // with owed amounts. The rows report softid -7, whereas the other searches report -5.
            List<pos_t_vip_info> list = new List<pos_t_vip_info>();

            Result result = new Result();

            result.bResult = false;

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;

            StringBuilder strSql = new StringBuilder();

            string ver = new BizAndroidCashierLogin().ExistVer();

            // Here non-empty ExistVer text is a refusal with sErrCode "1020", the reverse of the
            // searches that simply switch to the base table.
            if (!string.IsNullOrWhiteSpace(ver))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }

            strSql.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
            strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
            strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
            strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
            strSql.Append(" ([card_id]=@vip_no   ) ");
            Log.WriteDebug(typeof(BizHuiYuan), "会员精确查询:" + strSql.ToString());

            SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.querValue;
            dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            list = GetVipList(param.branchNo, dt);
            result.oResult = JsonHelp.ToString(list);
            result.bResult = true;

            return result;

        }

        #endregion

        #region 珠宝会员列表查询
        /// <summary>
        /// 珠宝会员列表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipList(VipInfoListParam param)
        {

            // Returns one page of 20 active cards ordered by card_id and then vip_mobile. Only the
            // first non-empty filter among vip_name, vip_no, tel and where_param is used; with
            // none, all active cards are paged.
            Result result = new Result();

            result.bResult = false;

            List<pos_t_vip_info> list = new List<pos_t_vip_info>();

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            DataTable dt;
            String ver = new BizAndroidCashierLogin().ExistVer();
            // As in ExactQueryVipInfo, non-empty ExistVer text stops the call with sErrCode "1020"
            // before any query runs.
            if (!String.IsNullOrWhiteSpace(ver))
            {
                result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
                result.sErrCode = "1020";
                return result;
            }

            StringBuilder strSql = new StringBuilder();


            strSql.Append("SELECT   * from (");
            if (!string.IsNullOrEmpty(param.vip_name))
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                // is_valid_type repeats in SQL the validity rule that GetVipList applies in code:
                // 1 when valid_control is not "1" or when now lies strictly between the start and
                // end dates.
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -5 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,");
                strSql.Append(" [least_cash],baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],");
                strSql.Append(" [other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no,[birthday],[spare_cash],");
                strSql.Append(" [pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like '{0}%'  ", SqlSafe(param.vip_name));
            }
            else if (!string.IsNullOrEmpty(param.vip_no))
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -5 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email, ");
                strSql.Append(" [least_cash],baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                strSql.Append(" [other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no,[birthday],[spare_cash],");
                strSql.Append(" [pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
                // vip_no is a prefix match on card_id, card_inid, mobile and tel, unlike the exact
                // "vip_no" search in SelectVipInfo.
                strSql.AppendFormat(" ([card_id]  like ('{0}%')  or [card_inid]  like ('{0}%') or vip_mobile like ('{0}%')  or  vip_tel like ('{0}%') )  ", SqlSafe(param.vip_no));

            }
            else if (!string.IsNullOrEmpty(param.tel))
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -5 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email, ");
                strSql.Append(" [least_cash],baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                strSql.Append(" [other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no,[birthday],[spare_cash],");
                strSql.Append(" [pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
                strSql.AppendFormat("  and (  vip_tel like ('{0}%') or vip_mobile like ('{0}%'))  ", SqlSafe(param.tel));
            }
            else if (!string.IsNullOrEmpty(param.where_param))
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append("  -5 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email, ");
                strSql.Append(" [least_cash],baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                strSql.Append(" [other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no,[birthday],[spare_cash],");
                strSql.Append(" [pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
                strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%')  ", SqlSafe(param.where_param));

            }
            else
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
                strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
                strSql.Append(" -5 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email, ");
                strSql.Append(" [least_cash],baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
                strSql.Append(" [other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no,[birthday],[spare_cash],");
                strSql.Append(" [pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
                strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
            }

            List<SqlParameter> listParams = new List<SqlParameter>();
            // card_type and branch_no add bound filters on top of whichever text filter was
            // chosen. branch_no is compared with viparea_no here and is also handed to GetVipList
            // for the area rules.
            if (!string.IsNullOrEmpty(param.card_type))
            {
                strSql.Append("  and card_type in(@card_type)  ");
                listParams.Add(new SqlParameter("@card_type", SqlDbType.VarChar, 2) { Value = param.card_type });
            }
            if (!string.IsNullOrEmpty(param.branch_no))
            {
                strSql.Append("  and viparea_no in(@viparea_no)  ");
                listParams.Add(new SqlParameter("@viparea_no", SqlDbType.VarChar, 4) { Value = param.branch_no });
            }

            // is_valid "1" returns expired cards as well. Any other value, including empty,
            // appends the validity expression so that only currently valid cards are paged.
            if (param.is_valid == "1" && !string.IsNullOrEmpty(param.is_valid))
            {
            }
            else
                strSql.Append(" and ( case when valid_control='1' then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end)= 1 ");

            // Rows are numbered before the outer filter, so pageIndex n covers rows (n-1)*20+1 to
            // n*20. pageIndex 3 gives rows 41 to 60, and pageIndex 0 asks for -19 to 0, which
            // returns nothing.
            strSql.AppendFormat("  )aa where  rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizHuiYuan), "会员1:" + strSql.ToString());

            if (listParams.Count > 0)
                dt = DbHelperSQL.QueryTable(strSql.ToString(), listParams.ToArray());
            else
                dt = DbHelperSQL.QueryTable(strSql.ToString());

            // query_owed_amt is passed through, so only the value "1" triggers the per-row
            // owed-amount procedure; null or any other value skips it.
            list = GetVipList(param.branch_no, dt, param.query_owed_amt);
            result.oResult = JsonHelp.ToString(list);
            result.bResult = true;

            return result;

        }
        #endregion

        #region 珠宝类型查询
        /// <summary>
        /// 珠宝类型查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipTypeList(VipInfoListParam param)
        {
            // Lists card types from pos_t_vip_type, either all of them or the one whose type_id
            // equals card_type. An empty result is returned as a successful serialized empty list.
            Result result = new Result();

            result.bResult = false;

            List<pos_t_vip_info> list = new List<pos_t_vip_info>();

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dt;

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select type_id,type_name,sale_way,discount,memo,oper_id,oper_date,other1,other2,other3,  ");
            strSql.Append(" update_time,max_change,can_mobile,pay_rate,wmb_type,must_sfz ");
            strSql.Append(" from pos_t_vip_type ");
            // The WHERE clause and the bound @type_id are added under the same test, so both
            // places must be changed together.
            if (!string.IsNullOrEmpty(param.card_type)) strSql.Append(" where type_id in(@type_id)  ");

            Log.WriteDebug(typeof(BizHuiYuan), "会员类别:" + strSql.ToString());

            if (!string.IsNullOrEmpty(param.card_type))
            {
                SqlParameter[] typeParams = { new SqlParameter("@type_id", SqlDbType.VarChar, 2) };
                typeParams[0].Value = param.card_type;
                dt = DbHelperSQL.QueryTable(strSql.ToString(), typeParams);
            }
            else
                dt = DbHelperSQL.QueryTable(strSql.ToString());

            List<pos_t_vip_type> listTypes = new List<pos_t_vip_type>();

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                listTypes = JsonHelp.DataTableChangeList<pos_t_vip_type>(dt);
            }

            result.oResult = JsonHelp.ToString(listTypes);
            result.bResult = true;

            return result;

        }
        #endregion

        #region 检查会员是否要对管该机构或者总店折扣
        /// <summary>
        /// 检查会员机构
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="vipareaNo"></param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(String vipNo, String branchNo, String vipareaNo, String pubBranch, ref string canSpare, ref string canIntegral)
        {
            // Decides whether a card from area vipareaNo gets its benefits at branchNo. The area's
            // Branch_No value picks the rule, and the area's Can_Saving and Can_integral are
            // written into the ref outputs before the rule is checked. Any exception is logged and
            // the method returns false, possibly after the ref values were already set.
            Boolean flags = false;

            String viparea_type = String.Empty;

            try
            {

                StringBuilder strSql = new StringBuilder();

                strSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
                strSql.Append("  where viparea_no=@viparea_no   ");



                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@viparea_no", SqlDbType.VarChar, 4);
                p[0].Value = vipareaNo;
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), p);


                if (dt != null && dt.Rows.Count >= 0)
                {
                    // Only the first area row is read; the break stops the loop after it. With no
                    // row, viparea_type stays empty, no case below matches and the result is
                    // false.
                    foreach (DataRow dr in dt.Rows)
                    {

                        viparea_type = UtilityHandler.ToStringEx(dr["Branch_No"]);


                        canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                        canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                        break;
                    }

                }

                switch (viparea_type)
                {
                    // "*" grants the area's benefits at every branch.
                    case "*"://全市通用
                        flags = true;
                        break;
                    // "0" needs a pos_t_viparea_set row for this area and branch. Its Can_Saving
                    // and Can_integral replace the area-level values, and the last row read wins
                    // if there are several.
                    case "0":
                        strSql = new StringBuilder();
                        strSql.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
                        strSql.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
                        p = new SqlParameter[2];
                        p[0] = new SqlParameter("@viparea_no", SqlDbType.VarChar, 4);
                        p[1] = new SqlParameter("@branch_jg", SqlDbType.VarChar, 4);
                        p[0].Value = vipareaNo;
                        p[1].Value = branchNo;
                        dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), p);
                        if (dt != null && dt.Rows.Count > 0)
                        {

                            foreach (DataRow dr in dt.Rows)
                            {
                                canSpare = UtilityHandler.ToStringEx(dr["Can_Saving"]);
                                canIntegral = UtilityHandler.ToStringEx(dr["Can_integral"]);
                            }
                            flags = true;
                        }
                        break;
                    // "1" grants benefits only at the branch that issued the card.
                    case "1":
                        if (pubBranch == branchNo)
                            flags = true;
                        break;
                    case "2"://仅对总部会员有折扣

                        // Under "2", branch "00" always qualifies. Any other branch qualifies only
                        // when bi_t_branch_info marks it with jmd_dist '1'.
                        if (branchNo == "00")
                            flags = true;
                        else
                        {
                            strSql = new StringBuilder();
                            strSql.Append("select count(1) from bi_t_branch_info ");
                            strSql.Append(" where  branch_no=@branch_no and jmd_dist='1'");

                            p = new SqlParameter[1];
                            p[0] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                            p[0].Value = branchNo;

                            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), p)) > 0)
                                flags = true;
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }



            return flags;


        }

        #endregion

        #region 会员充值


        /// <summary>
        /// 珠宝会员充值---
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result Viprecharge(posVipInfoParam param)
        {
            // A recharge must pass several gates in order: softid, an active record for the card,
            // a stored-value card, a loadable record, current validity when dated, and for
            // negative amounts the zero and least_cash floors. Only then is
            // pr_vippos_FullAmt_saleman called, and it returns the new flow id.
            Result result = new Result();

            result.bResult = false;

            result.errMsg = "充值失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            if (MILELOR.DBUtility.DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlSafe(param.vip_no) + "' and card_status = '0' ") <= 0)
            {
                result.errMsg = "要提交充值的会员记录不存在！";
                return result;
            }

            // This second count checks is_saving '1' by card_id alone; the active-status
            // requirement comes from the check just above.
            if (MILELOR.DBUtility.DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlSafe(param.vip_no) + "' and is_saving='1' ") <= 0)
            {
                result.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return result;
            }
            decimal? spareCash = 0;
            decimal? leastCash = 0;

            // GetVipInfo goes through GetVipList, so is_valid, the area flags and the owed amount
            // are already worked out on the returned record.
            var vips = GetVipInfo(param.branch_no, param.vip_no);

            if (vips != null)
            {
                spareCash = vips.spare_cash;
                leastCash = vips.least_cash;
            }
            else
            {
                // A record that cannot be loaded returns the default message "充值失败".
                return result;
            }
            if (vips.valid_control == "1")
            {

                if (vips.is_valid == false)
                {
                    result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                    return result;
                }

            }
            // Only a negative add_cash, a deduction, is tested against the balance. With
            // spare_cash 300 and least_cash 100, an amount of -250 leaves 50, which is not below
            // zero but is below the floor, so it is rejected. -150 leaves 150 and passes. Positive
            // amounts skip both checks.
            if (param.add_cash < 0)
            {
                if ((param.add_cash + spareCash) < 0)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return result;
                }
                if ((param.add_cash + spareCash) < leastCash)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + leastCash + "】！";
                    return result;
                }
            }



            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@userId",SqlDbType.VarChar,20),
                    new SqlParameter("@vipNo",SqlDbType.VarChar,50),
                    new SqlParameter("@fullAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@giveAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@oper_show",SqlDbType.VarChar,60),
                    new SqlParameter("@sale_man",SqlDbType.VarChar,20),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2)
                };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.oper_id;
            parameters[2].Value = param.vip_no;
            parameters[3].Value = param.add_cash;
            parameters[4].Value = param.give_amt;
            parameters[5].Value = param.add_memo;
            parameters[6].Value = param.sale_man;
            parameters[7].Value = param.pay_way;

            string retXml = string.Empty;
            // The usual convention applies: empty retXml means success, and any text is returned
            // as errMsg with bResult false.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", parameters, "table1",out retXml);

            String flow_id=string.Empty;
            if (string.IsNullOrWhiteSpace(retXml))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable tt = ds.Tables[0];
                    // The flow id is the first cell of the first table. When no table comes back,
                    // oResult is "" while the call still reports success.
                    flow_id = UtilityHandler.ToStringEx(tt.Rows[0][0]);
                }

                result.oResult = flow_id;
                result.bResult = true;
                result.errMsg = "充值完成";
            }
            else
            {
                result.bResult = false;
                result.errMsg = retXml;
            }

            return result;
        }

        public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
        {
            // Loads one active card joined to its type's discount and sale_way. It reads
            // pos_t_vip_info when ExistVer returns text and view_vip_info otherwise. A blank card
            // number, an empty result or an exception all return null, with exceptions logged.
            string sql = string.Empty;
            DataTable list = null;

            pos_t_vip_info vip1 = null;
            try
            {
                if (string.IsNullOrWhiteSpace(vipNo))
                    return null;

                string ver = new BizAndroidCashierLogin().ExistVer();

                if (!string.IsNullOrWhiteSpace(ver))
                {
                    sql = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SqlSafe(vipNo));
                }
                else
                {
                    sql = string.Format("select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from view_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SqlSafe(vipNo));
                }

                list = DbHelperSQL.QueryTable(sql);

                if (list == null)
                    return vip1;

                // The row goes through GetVipList with branchNo, so the record carries is_valid,
                // the branch-specific saving and points flags and owed_amt.
                var vips = GetVipList(branchNo, list);

                if (vips != null && vips.Count > 0)
                {
                    vip1 = vips[0];
                }



            }

            catch (Exception ex)
            {
                vip1 = null;
                Log.WriteLog(typeof(BizHuiYuan), ex);
            }

            return vip1;
        }
        #endregion

        #region 会员消费
        /// <summary>
        ///会员消费
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result VipSaleSheet(VipSaleParam param, string key)
        {

            // Pays from or refunds to stored value with one stored-procedure call built as text.
            // sell_way "B" runs pr_vippos_RetSheet, passing sheet_amt twice followed by 0. Any
            // other value runs pr_vippos_SaleSpare with sale_date. Both prefix the memo with
            // "移动端付款；".
            Result result = new Result();

            result.bResult = false;

            result.errMsg = "失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            List<String> sqllist = new List<string>();

            StringBuilder strSql = new StringBuilder();
            if (param.sell_way == "B")
            {
                strSql.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
                strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlSafe(param.vip_no), param.sheet_amt, param.sheet_amt, 0, SqlSafe("移动端付款；" + param.memo));
            }
            else
            {
                strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
                strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlSafe(param.vip_no), param.sheet_amt, SqlSafe("移动端付款；" + param.memo), SqlSafe(param.sale_date));
            }

            sqllist.Add(strSql.ToString());

            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 sqllist:" + JsonHelp.ToString(sqllist));

            if (sqllist.Count > 0)
            {

                string retXml = string.Empty;

                // ExecuteSqlTranUnCommit reports rows and an out message. More than 0 rows is
                // success. Otherwise a non-blank message is returned as errMsg, and a blank one
                // falls through to the generic failure text below.
                int rows = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist,out retXml);

                if (rows > 0)
                {
                    result.bResult = true;

                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(retXml))
                    {
                        result.errMsg = retXml;
                        return result;
                    }
                }

            }

            if (result.bResult == false)
            {
                // The final message depends on both the outcome and the direction: refund texts
                // for "B", sale texts for anything else.
                result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
            }
            else
            {
                result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 strRet:" + JsonHelp.ToString(result));
            return result;

        }


        #endregion


        #region 会员储值 消费并且返回赠送金额
        /// <summary>
        ///会员储值 消费并且返回赠送金额
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
        {

            // For sell_way "A", pr_vip_check_give first splits the payment into a stored-value
            // part (pay_amt) and a gift part (pay_give) and must cover the requested amount. For
            // "B" the caller's amounts are negated instead. Then pr_vippos_Sale records the sale
            // with those two parts. For any other sell_way, neither step runs and vips keeps the
            // values it was constructed with.
            Result result = new Result();

            result.bResult = false;

            result.errMsg = "失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付)  :" + JsonHelp.ToString(param));
            SqlParameter[] p = null;
            VipSaleSheetAndCheckGiveResult vips = new VipSaleSheetAndCheckGiveResult();

            if (param.sell_way == "A")
            {
                p = new SqlParameter[]{
                    new SqlParameter("@branch_jg",SqlDbType.VarChar,8),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,20),
                    new SqlParameter("@payamt",SqlDbType.Decimal,24),
                    new SqlParameter("@sheet_amt",SqlDbType.Decimal,24)
                    };
                p[0].Value = param.branch_no;
                p[1].Value = param.vip_no;
                // Absolute values are sent, so a negative pay_amt or sheet_amt from the caller is
                // checked as a positive amount.
                p[2].Value = Math.Abs(param.pay_amt);
                p[3].Value = Math.Abs(param.sheet_amt);

                Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付1：exec pr_vip_check_give '" + param.branch_no + "','" + param.vip_no + "'," + param.pay_amt + "," + param.sheet_amt);

                String retXml = string.Empty;

                DataSet ds = DbHelperSQL.RunProcedure("pr_vip_check_give", p, "table1",out retXml);

                if (!string.IsNullOrWhiteSpace(retXml))
                {
                    result.bResult = false;
                    result.errMsg = retXml;
                    return result;
                }

                Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付2:" + ds.Tables.Count);

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable d = ds.Tables[0];
                    // If the procedure returns several rows, the last one's err_info, pay_give and
                    // pay_amt are kept.
                    foreach (DataRow dd in d.Rows)
                    {
                        vips.err_info = UtilityHandler.ToStringEx(dd["err_info"]);
                        vips.pay_give = UtilityHandler.ToDecimalEx(dd["pay_give"]);
                        vips.pay_amt = UtilityHandler.ToDecimalEx(dd["pay_amt"]);

                    }

                    // A non-blank err_info from the procedure fails the call with sErrCode "1023".
                    // oResult carries the procedure's pay_amt.
                    if (!string.IsNullOrWhiteSpace(vips.err_info))
                    {
                        Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付3:" + JsonHelp.ToString(vips));
                        result.bResult = false;
                        result.oResult = vips.pay_amt;
                        result.sErrCode = UtilityHandler.ToStringEx(1023);
                        result.errMsg = vips.err_info;
                        return result;
                    }
                }
                Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付4:" + JsonHelp.ToString(vips));
                // A split that is zero in both parts fails with sErrCode "2006".
                if (vips.pay_amt == 0 && vips.pay_give == 0)
                {
                    result.oResult = vips.pay_amt;
                    result.bResult = false;
                    result.sErrCode = UtilityHandler.ToStringEx(2006);
                    result.errMsg = "储值卡支付金额不能为空";
                    return result;
                }
                // The available stored part must cover the whole request. For example, a request
                // of 200 with pay_amt 150 fails with the remaining 150 in the message and in
                // oResult, while pay_amt 200 proceeds.
                if (vips.pay_amt < Math.Abs(param.pay_amt))
                {
                    result.oResult = vips.pay_amt;
                    result.bResult = false;
                    result.sErrCode = UtilityHandler.ToStringEx(2006);
                    result.errMsg = "储值卡支付金额不足以支付，剩余储值金额" + vips.pay_amt;
                    return result;
                }


            }

            List<String> sqllist = new List<string>();

            if (param.sell_way == "B")
            {
                // For a refund the signs are flipped: paying 80 with a gift of 20 becomes -80 and
                // -20, which pr_vippos_Sale receives as the two amounts.
                vips.pay_amt = param.pay_amt != 0 ? -param.pay_amt : param.pay_amt;
                vips.pay_give = param.give_amt != 0 ? -param.give_amt : param.give_amt;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
            strSql.AppendFormat("'{0}',{1},{2},'{3}',", SqlSafe(param.vip_no), vips.pay_amt, vips.pay_give, SqlSafe("移动端付款；" + param.memo));
            strSql.AppendFormat("'{0}',", SqlSafe(param.sale_date));
            // A blank flow_from is sent as "0".
            strSql.AppendFormat("'{0}'", string.IsNullOrWhiteSpace(param.flow_from) ? "0" : SqlSafe(param.flow_from));
            sqllist.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString(sqllist));
            if (sqllist.Count > 0)
            {
                String xml = string.Empty;
                int rows = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out xml);

                if (rows > 0)
                {
                    result.bResult = true;

                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(xml))
                    {
                        result.errMsg = xml;
                        return result;
                    }
                }

            }

            if (result.bResult == false)
            {
                result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
            }
            else
            {
                // On success oResult is the absolute gift amount, so a refund with pay_give -20
                // reports 20.
                result.oResult = Math.Abs(vips.pay_give);
                result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付) strRet:" + JsonHelp.ToString(result));
            return result;

        }


        #endregion


        #region 会员欠款
        /// <summary>
        ///会员欠款
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipNoPaySale(VipSaleParam param)
        {

            // Records an on-account (owed) sale through pr_vippos_NoPaySale. The direction is 1,
            // or -1 when sell_way is "B", and sheet_amt is passed alongside. A refund of 50 is
            // therefore sent as -1 with 50 rather than as -50.
            Result result = new Result();

            result.bResult = false;

            result.errMsg = "失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<String> sqllist = new List<string>();

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("exec pr_vippos_NoPaySale '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
            strSql.AppendFormat("'{0}',{1},{2},'{3}'", SqlSafe(param.vip_no), (param.sell_way == "B" ? (-1) : 1), param.sheet_amt, SqlSafe("移动端付款；" + param.memo));

            sqllist.Add(strSql.ToString());

            if (sqllist.Count > 0)
            {
                string retXml = string.Empty;
                // The result is read the same way as in VipSaleSheet: positive rows mean success,
                // and otherwise a non-blank out message is returned as errMsg.
                int rows = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist,out retXml);

                if (rows > 0)
                {
                    result.bResult = true;

                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(retXml))
                    {
                        result.errMsg = retXml;
                        return result;
                    }
                }

            }

            if (result.bResult == false)
            {
                result.errMsg = "欠款失败！！";
            }
            else
            {
                result.errMsg = "欠款成功！！";
            }

            return result;

        }


        #endregion


        #region 会员密码查询
        /// <summary>
        ///会员密码查询
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectVipPwd(VipSaleParam param, string key)
        {

            // Looks up vip_pass by exact card_id without any card_status filter. A card with a
            // blank stored password passes without comparison. A non-blank one must equal vip_pwd
            // exactly, including case, through string.Equals.
            Result result = new Result();

            result.bResult = false;

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dtVip;

            StringBuilder strSqlVip = new StringBuilder();

            string pwd = string.Empty;

            strSqlVip.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");

            SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.vip_no;

            dtVip = DbHelperSQL.QueryTable(strSqlVip.ToString(), parameters);

            if (dtVip != null && dtVip.Rows != null && dtVip.Rows.Count > 0)
            {
                DataRow dr = dtVip.Rows[0];
                pos_t_vip_info vip = new pos_t_vip_info();
                vip.card_id = UtilityHandler.ToStringEx(dr["card_id"]);
                vip.vip_pass = UtilityHandler.ToStringEx(dr["vip_pass"]);
                pwd = vip.vip_pass;
                // Only the card number is logged here, not the password.
                Log.WriteDebug(typeof(BizHuiYuan), "pwd check: " + vip.card_id);
                if (!string.IsNullOrWhiteSpace(pwd))
                    if (!string.Equals(param.vip_pwd, pwd))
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
                // No row for the card number fails with "该会员不存在!".
                result.errMsg = "该会员不存在!";
                return result;
            }

            return result;

        }


        #endregion



        #region 会员openid查询
        /// <summary>
        ///会员openid查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOpenId(VipopenIDParam param)
        {

            // Finds the card linked to an openid in pos_t_vip_openid, the table Add writes to.
            // Both found and not found return bResult true with sErrCode "1000"; only a found link
            // sets oResult, so callers tell the cases apart by oResult.
            Result result = new Result();

            result.bResult = false;

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dtVip;

            StringBuilder strSqlVip = new StringBuilder();



            strSqlVip.Append(" SELECT  [card_id] from [pos_t_vip_openid]  where [openid]=@openid");

            SqlParameter[] parameters = { new SqlParameter("@openid", SqlDbType.VarChar, 100) };
            parameters[0].Value = param.openid;

            dtVip = DbHelperSQL.QueryTable(strSqlVip.ToString(), parameters);

            if (dtVip != null && dtVip.Rows != null && dtVip.Rows.Count > 0)
            {
                DataRow dr = dtVip.Rows[0];
                result.oResult = UtilityHandler.ToStringEx(dr["card_id"]);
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


        #endregion

        #region 会员零钱余额查询
        /// <summary>
        ///会员零钱余额查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectZCAmt(posVipZCParam param)
        {

            // Reads the change balance spare_amt for a card from pos_t_vip_changeamt. A card with
            // no row reports success with oResult "0" instead of an error.
            Result result = new Result();

            result.bResult = false;

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            DataTable dtVip;

            StringBuilder strSqlVip = new StringBuilder();



            strSqlVip.Append(" SELECT spare_amt  from [pos_t_vip_changeamt]  where [vip_no]=@vip_no");

            SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
            parameters[0].Value = param.vip_no;

            dtVip = DbHelperSQL.QueryTable(strSqlVip.ToString(), parameters);

            if (dtVip != null && dtVip.Rows != null && dtVip.Rows.Count > 0)
            {
                DataRow dr = dtVip.Rows[0];
                result.oResult = UtilityHandler.ToStringEx(dr["spare_amt"]);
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


        #endregion
        #region 会员零钱余额充值支付
        /// <summary>
        ///珠宝会员零钱余额充值支付 会员余额 spare_amt 零钱余额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipChangeAmt(posVipZCParam param)
        {
            // Moves a card's change balance. oper_type "1" credits it; any other value debits it.
            // Either way a pos_t_vip_changeamt_flow row is added, and both statements run together
            // through ExecuteSqlTranByUp.
            Result result = new Result();

            result.bResult = false;

            result.errMsg = "充值失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = null;

            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            if (param.oper_type == "1")
            {

                // A credit adds the amount to change_amt and spare_amt of an existing row. A first
                // credit inserts a row with both set to the amount and use_amt 0, so spare_amt
                // stays change_amt minus use_amt.
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SqlSafe(param.vip_no) + "') ") > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set change_amt = change_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt + @amt ");
                    strSql.Append("  Where vip_no = @vip_no  ");

                    parameters = new SqlParameter[] { 
					new SqlParameter("@amt", SqlDbType.Decimal,9),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30)};

                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;

                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append(" Insert Into pos_t_vip_changeamt(vip_no,change_amt,use_amt,spare_amt)");
                    strSql.Append("Values(@vip_no,@change_amt,0,@spare_amt) ");

                    parameters = new SqlParameter[] { 
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@change_amt", SqlDbType.Decimal,9),
					new SqlParameter("@spare_amt", SqlDbType.Decimal,9)};

                    parameters[0].Value = param.vip_no;
                    parameters[1].Value = param.oper_amt;
                    parameters[2].Value = param.oper_amt;

                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }
            else
            {
                if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SqlSafe(param.vip_no) + "') ") > 0)
                {
                    // A debit needs an existing row whose spare_amt is at least the amount. With
                    // 30 on hand, a debit of 50 fails with sErrCode "1017", while 30 is allowed
                    // and leaves 0.
                    if (UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle("select spare_amt from pos_t_vip_changeamt where vip_no=@vip_no", new SqlParameter("@vip_no", param.vip_no))) < param.oper_amt)
                    {
                        result.bResult = false;
                        result.errMsg = "零钱余额不足，不允许支付";
                        result.sErrCode = UtilityHandler.ToStringEx(1017);
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("Update pos_t_vip_changeamt Set use_amt = use_amt + @amt ,");
                    strSql.Append("spare_amt = spare_amt - @amt  ");
                    strSql.Append("  Where vip_no = @vip_no ");

                    parameters = new SqlParameter[] { 
					new SqlParameter("@amt", SqlDbType.Decimal,9),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30)};

                    parameters[0].Value = param.oper_amt;
                    parameters[1].Value = param.vip_no;

                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    // A debit for a card that has no change row fails with the same "1017" code as
                    // an insufficient balance.
                    result.bResult = false;
                    result.errMsg = "零钱余额不足，不允许支付";
                    result.sErrCode = UtilityHandler.ToStringEx(1017);
                    return result;
                }
            }

            // The flow row records branch, card, operation type, amount, sheet number and the
            // server's current time for every credit or debit.
            strSql = new StringBuilder();
            strSql.Append("insert into pos_t_vip_changeamt_flow(");
            strSql.Append("branch_no,vip_no,oper_type,oper_amt,sheet_no,oper_date,memo)");
            strSql.Append(" values (");
            strSql.Append("@branch_no,@vip_no,@oper_type,@oper_amt,@sheet_no,@oper_date,@memo)");
            parameters = new SqlParameter[] { 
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
            parameters[5].Value = DateTime.Now;
            parameters[6].Value = param.memo;
            list.Add(new CommandInfo(strSql.ToString(), parameters));

            if (list != null && list.Count > 0)
            {
                // A positive transaction result is success; anything else returns "失败！" with
                // bResult false.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
                {
                    result.errMsg = "成功！";
                    result.bResult = true;
                    return result;
                }
                else
                {
                    result.errMsg = "失败！";
                    return result;
                }
            }
            else
            {
                result.errMsg = "成功！";
                result.bResult = true;
                return result;
            }

        }
        #endregion


        #region 出售卡券后直接赠送
        /// <summary>
        /// 出售卡券后直接赠送
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipFullCouponList(VipFullCouponListParam param)
        {
            // Grants coupons after sales. The batch is checked first: one entry with a blank
            // sheet_no or branch_no rejects the whole batch before any statement runs. Each entry
            // then becomes one pr_vip_give_lqauto call, and all calls go to ExecuteSqlTranUnCommit
            // in a single call. A null vip_full_coupon_list throws NullReferenceException at the
            // foreach.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<String> list = new List<String>();
            StringBuilder strSql = new StringBuilder();
            foreach (VipFullCouponParam param2 in param.vip_full_coupon_list)
            {
                if (String.IsNullOrWhiteSpace(param2.sheet_no))
                {
                    result.errMsg = "销售单号不能为空";
                    return result;
                }

                if (String.IsNullOrWhiteSpace(param2.branch_no))
                {
                    result.errMsg = "机构不能为空";
                    return result;
                }
                strSql = new StringBuilder();
                // Text values go through SqlSafe and sit in quotes. sheet_amt, sale_qty and
                // flow_id are written unquoted, so they appear as SQL number literals.
                strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", SqlSafe(param2.branch_no), SqlSafe(param2.vip_no), SqlSafe(param2.type), param2.sheet_amt, SqlSafe(param2.give_id));
                strSql.AppendFormat("{0},'{1}',{2},'{3}'", param2.sale_qty, SqlSafe(param2.sheet_no), param2.flow_id, SqlSafe(param2.oper_id));
                list.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());
            }
            // An empty list skips execution entirely, so bResult stays false and the result ends
            // with ErrorCode.操作失败 and the message "失败 失败".
            if (list.Count > 0)
            {
                String xml = String.Empty;
                int rows = DbHelperSQL.ExecuteSqlTranUnCommit(list, out xml);
                if (rows > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(xml))
                    {
                        result.errMsg = xml;
                        return result;
                    }

                }
            }

            if (result.bResult == false)
            {
                ErrorCode errcode = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                // On failure the stored message gets a "失败 " prefix, so an out message from the
                // procedure keeps its text after the prefix.
                result.errMsg = "失败 " + result.errMsg;
            }
            else
            {
                ErrorCode errcode = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                result.errMsg = "成功！";
            }
            return result;
        }
        /// <summary>
        /// 出售卡券后直接赠送
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipFullCoupon(VipFullCouponParam param)
        {
            // The single-entry form of VipFullCouponList. It builds the same pr_vip_give_lqauto
            // call and applies the same success and failure handling, but it has no sheet_no or
            // branch_no check.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<String> list = new List<String>();
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", SqlSafe(param.branch_no), SqlSafe(param.vip_no), SqlSafe(param.type), param.sheet_amt, SqlSafe(param.give_id));
            strSql.AppendFormat("{0},'{1}',{2},'{3}'", param.sale_qty, SqlSafe(param.sheet_no), param.flow_id, SqlSafe(param.oper_id));
            list.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql.ToString());
            if (list.Count > 0)
            {
                String xml = String.Empty;
                int rows = DbHelperSQL.ExecuteSqlTranUnCommit(list, out xml);
                if (rows > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(xml))
                    {
                        result.errMsg = xml;
                        return result;
                    }
                }
            }
            if (result.bResult == false)
            {
                ErrorCode errcode = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                result.errMsg = "失败 " + result.errMsg;
            }
            else
            {
                ErrorCode errcode = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                result.errMsg = "成功！";
            }
            return result;
        }

        /// <summary>
        /// 会员权益
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipBenefits(VipFullCouponParam param)
        {
            // Reads the benefits granted at a branch by calling pr_vippos_branch_grant with bound
            // branch_no and vip_no. The strSql text is built only for the debug log and is never
            // executed.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            if (param.softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<String> list = new List<String>();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] Parameters = {
                   new SqlParameter("@branch_no", SqlDbType.VarChar,10),
                    new SqlParameter("@vip_no", SqlDbType.VarChar,50)};
            Parameters[0].Value = param.branch_no;
            Parameters[1].Value = param.vip_no;
            strSql.AppendFormat(" exec pr_vippos_branch_grant '{0}','{1}' ", param.branch_no, param.vip_no);
            Log.WriteDebug(typeof(BizHuiYuan), "查询会员权益 " + strSql.ToString());

            String retXml = String.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_branch_grant", Parameters, "table1",out retXml);
            // Any out message from the procedure fails the call with ErrorCode.操作失败 and that
            // message.
            if (!string.IsNullOrWhiteSpace(retXml))
            {
                ErrorCode errcode = ErrorCode.操作失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errcode);
                result.bResult = false;
                result.errMsg = retXml;
                return result;
            }
            VipBenefitsResult vip = new VipBenefitsResult();
            // No result table still counts as success, returning an empty VipBenefitsResult.
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                result.oResult = JsonHelp.ToString(vip);
                result.bResult = true;
                result.errMsg = "获取完成,无数据";
                return result;
            }

            DataTable dd = ds.Tables[0];
            // Each row overwrites the same object, so the last row's grant values are the ones
            // returned, with softid -7.
            foreach (DataRow dr in dd.Rows)
            {
                vip.softid = -7;
                vip.grant_integral = UtilityHandler.ToStringEx(dr["grant_integral"]);
                vip.grant_lq = UtilityHandler.ToStringEx(dr["grant_lq"]);
                vip.grant_spare = UtilityHandler.ToStringEx(dr["grant_spare"]);
                vip.grant_zk = UtilityHandler.ToStringEx(dr["grant_zk"]);
            }
            result.oResult = JsonHelp.ToString(vip);
            ErrorCode error = ErrorCode.成功;
            result.sErrCode = UtilityHandler.ToStringEx((int)error);
            result.errMsg = "成功！";
            result.bResult = true;


            return result;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b. Null comes back as null, and string.Format renders it as empty, so the
            // literal becomes ''.
            return value == null ? value : value.Replace("'", "''");
        }

    }
}
