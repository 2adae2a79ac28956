/*
 * Member-card (VIP) operations for a point-of-sale back end, run against SQL Server through
 * DbHelperSQL: registering and editing members, searching and paging them, checking passwords and
 * openid bindings, stored-value top-ups and payments, credit sales, change balances, coupons and
 * benefits. Most public methods first refuse any request whose softid is not -4. They then build
 * SQL text or parameter arrays, run them directly or through a stored procedure, and report
 * through a Result: bResult, errMsg, sErrCode and oResult, which often holds JSON. Several methods
 * ask a new BizAndroidCashierLogin for ExistVer and pick tables or columns by whether that string
 * is blank. Every card query feeds its DataTable into GetVipList, which sets validity, applies
 * CheckVipInfoForBranch area rules and loads owed amounts. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
	/// <summary>
	/// Has no fields. Each call builds its own SQL and parameters, and ExistVer is fetched again by
	/// each method that needs it instead of being cached.
	/// </summary>
	public class BizHuiYuan : IVipInfo
	{
		/// <summary>
		/// Prepares a value for splicing into a single-quoted SQL literal by doubling every
		/// apostrophe. Null stays null, and any other object is first turned into text with
		/// ToString.
		/// </summary>
		private static string SqlSafe(object value)
		{
			// Example: ab'c becomes ab''c, which the server reads back as ab'c inside quotes.
			// AppendFormat prints a null argument as nothing, so a null card_id turns the filter
			// into card_id ='' rather than failing.
			return value == null ? null : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// 新增会员 ,9.25,新增会员需做重复性限制
		/// </summary>
		/// <param name="vipInfo"></param>
		/// <returns></returns>
		public override Result Add(NewVipInfoParam vipInfo)
		{
			// The result starts as a failure and only turns true once a save path succeeds. Every
			// early return below leaves bResult false, with errMsg naming the value that clashed.
			Result result = new Result();
			result.bResult = false;
			// Any softid other than -4 is refused before any database work. The
			// EnterpriseIdIsNoRegistered code goes into sErrCode as its integer text.
			if (vipInfo.softid != -4)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				ErrorCode ErrorCode = ErrorCode.EnterpriseIdIsNoRegistered;
				result.sErrCode = ((int)ErrorCode).ToStringEx();
				return result;
			}

			{
				//先判断是否重复
				StringBuilder sqlstr = new StringBuilder();
				// The uniqueness checks only consider rows with card_status '0'. A card number,
				// phone or ID number held by a card in another status does not block a new member.
				sqlstr.AppendFormat(" card_id ='{0}'  and card_status = '0' ", SqlSafe(vipInfo.card_id));
				// A blank card_id skips the count and leaves ExistNum at 0. In that case the
				// number is not supplied by the caller but produced later by the stored procedure
				// branch.
				int ExistNum = string.IsNullOrWhiteSpace(vipInfo.card_id) ? 0 : DbHelperSQL.GetCount("pos_t_vip_info", sqlstr.ToStringEx()).ToIntEx();
				if (ExistNum > 0)
				{
					result.errMsg = "会员卡号[" + vipInfo.card_id + "]已存在";
					return result;
				}
				if (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile))
				{
					sqlstr = new StringBuilder();
					// The new mobile number is compared with both vip_tel and vip_mobile of active
					// cards. A number already stored as another member's landline also counts as
					// taken.
					sqlstr.AppendFormat(" ((vip_tel ='{0}'  and vip_tel is not null) or (vip_mobile='{0}'  and vip_mobile is not null)) and card_status = '0' ", SqlSafe(vipInfo.vip_mobile));
					ExistNum = DbHelperSQL.GetCount("pos_t_vip_info", sqlstr.ToStringEx()).ToIntEx();
					if (ExistNum > 0)
					{
						// GetVipCardId gets the same conditions written with an @value
						// placeholder, plus the raw number. Its answer goes into the message so
						// the operator can see which card already holds the number.
						result.errMsg = "手机号[" + vipInfo.vip_mobile + "]已存在于卡号[" + GetVipCardId(" ((vip_tel =@value  and vip_tel is not null) or (vip_mobile=@value  and vip_mobile is not null)) and card_status = '0' ", vipInfo.vip_mobile) + "]中";
						return result;
					}
				}

				if (!string.IsNullOrWhiteSpace(vipInfo.vip_tel))
				{
					sqlstr = new StringBuilder();
					// Unlike the mobile check, the landline is compared only with existing vip_tel
					// values, not with vip_mobile.
					sqlstr.AppendFormat(" vip_tel ='{0}'  and vip_tel is not null and card_status = '0' ", SqlSafe(vipInfo.vip_tel));
					ExistNum = DbHelperSQL.GetCount("pos_t_vip_info", sqlstr.ToStringEx()).ToIntEx();
					if (ExistNum > 0)
					{
						result.errMsg = "电话号[" + vipInfo.vip_tel + "]已存在于卡号[" + GetVipCardId(" vip_tel =@value  and vip_tel is not null and card_status = '0' ", vipInfo.vip_tel) + "]中";
						return result;
					}
				}

				if (!string.IsNullOrWhiteSpace(vipInfo.vip_sfz))
				{
					sqlstr = new StringBuilder();
					// The ID number uses the same count-then-name pattern. A duplicate stops the
					// request before anything is written.
					sqlstr.AppendFormat("  vip_sfz = '{0}' and vip_sfz is not null  and card_status = '0' ", SqlSafe(vipInfo.vip_sfz));
					ExistNum = DbHelperSQL.GetCount("pos_t_vip_info", sqlstr.ToStringEx()).ToIntEx();
					if (ExistNum > 0)
					{
						result.errMsg = "身份证号[" + vipInfo.vip_sfz + "]已存在于卡号[" + GetVipCardId("  vip_sfz = @value and vip_sfz is not null  and card_status = '0' ", vipInfo.vip_sfz) + "]中";
						return result;
					}
				}

				// For stored-value cards the opening balance must not fall below the floor. With
				// init_spare_cash 50 and least_cash 100 the request is refused; 100 and 100 pass.
				// If either side is null, the lifted comparison is false and the check passes.
				if (vipInfo.is_saving == "1")
				{
					if (vipInfo.init_spare_cash < vipInfo.least_cash)
					{
						result.errMsg = "保底金额不能大于余额!";
						return result;
					}
				}

			}
			// There are two save paths. A caller-supplied card_id goes through AddVipInfo's direct
			// inserts. A blank card_id lets pr_vippos_vipcreate_newcard create the card and return
			// its number.
			if (!string.IsNullOrWhiteSpace(vipInfo.card_id))
			{
				result = AddVipInfo(vipInfo);
			}
			else
			{
				// The array order must match the index assignments below and the procedure's own
				// parameter list. This path sends no card_id, card_inid, region_no, cm_branch or
				// least_cash to the procedure.
				SqlParameter[] parameters =
				{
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
					new SqlParameter("@vip_adviser",SqlDbType.Decimal,4)
				 };

				// Each optional date is parsed with Convert.ToDateTime and re-emitted as
				// yyyy-MM-dd text, so any time part is dropped. Blank input becomes null. Text
				// that cannot be parsed throws FormatException out of Add.
				string param4 = !string.IsNullOrWhiteSpace(vipInfo.birthday) ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd")
					: null;
				string param5 = !string.IsNullOrWhiteSpace(vipInfo.birthday2) ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd")
					 : null;
				string param6 = !string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd")
					 : null;
				string param7 = !string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd")
					 : null;
				parameters[0].Value = vipInfo.card_type;
				parameters[1].Value = vipInfo.vip_mobile;
				parameters[2].Value = vipInfo.vip_name;
				parameters[3].Value = vipInfo.vip_sex;
				parameters[4].Value = vipInfo.vip_sfz;
				parameters[5].Value = vipInfo.vip_add;
				parameters[6].Value = vipInfo.vip_zip;
				parameters[7].Value = vipInfo.vip_email;
				parameters[8].Value = param4;
				parameters[9].Value = param5;
				parameters[10].Value = vipInfo.publish_branch;
				parameters[11].Value = vipInfo.oper_id;
				parameters[12].Value = vipInfo.vip_pass;
				parameters[13].Value = vipInfo.is_integral;
				// The procedure's @init_integral takes the model's vip_integral, and @pay_memo
				// below takes other1. Parameter and field names differ here, so match them by
				// index when editing.
				parameters[14].Value = vipInfo.vip_integral;
				parameters[15].Value = vipInfo.is_saving;
				parameters[16].Value = vipInfo.init_spare_cash;
				parameters[17].Value = vipInfo.other1;
				parameters[18].Value = vipInfo.valid_control;
				parameters[19].Value = param6;
				parameters[20].Value = param7;
				parameters[21].Value = vipInfo.face_id;
				parameters[22].Value = vipInfo.pay_way;
				parameters[23].Value = vipInfo.can_nopay;
				parameters[24].Value = vipInfo.maxowe_amt;
				parameters[25].Value = vipInfo.vip_adviser;

				string param008 = string.Empty;
				// RunProcedure reports failure through param008, and an empty message is the only
				// success test used here. On success, the first cell of the first returned table
				// is read as the new card number.
				DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_vipcreate_newcard", parameters, "table1", out param008);
				string oresult = string.Empty;
				if (string.IsNullOrWhiteSpace(param008))
				{
					if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
					{
						DataTable dtb = ds.Tables[0];
						oresult = dtb.Rows[0][0].ToStringEx();
					}
					Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成2:" + oresult);
					// oResult carries the card number returned by the procedure. The openid
					// binding below inserts it as card_id.
					result.oResult = oresult;
					result.bResult = true;
					result.errMsg = "成功";
				}
				else
				{
					result.bResult = false;
					// On failure the procedure's message is passed back unchanged as errMsg, and
					// the openid step is skipped because bResult is false.
					result.errMsg = param008;
				}
			}// 保存会员信息

			//会员变化成功后，如果有微信的关注ID ，则要绑定给会员
			if (result.bResult)
			{
				// Binding runs only after a successful save and only for a non-blank openid. If
				// that openid already appears in pos_t_vip_openid for any card, nothing is
				// inserted and Add still reports success.
				if (!string.IsNullOrWhiteSpace(vipInfo.openid))
				{
					if (DbHelperSQL.GetCount("pos_t_vip_openid", " openid='" + SqlSafe(vipInfo.openid) + "' ").ToIntEx() <= 0)
					{//不存在
						StringBuilder sqlstr = new StringBuilder();
						sqlstr.Append("insert into pos_t_vip_openid(");
						sqlstr.Append("card_id,openid,openid_type)");
						sqlstr.Append(" values (");
						sqlstr.Append("@card_id,@openid,@openid_type)");
						SqlParameter[] parameters = {
                    new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@openid", SqlDbType.VarChar,100),
					new SqlParameter("@openid_type", SqlDbType.VarChar,10)};
						Log.WriteDebug(typeof(BizHuiYuan), "会员新增完成3:insert into pos_t_vip_openid（" + result.oResult + "," + vipInfo.openid + ")");
						// result.oResult is the card number from either save path: the procedure's
						// first cell, or the caller's card_id echoed back by AddVipInfo.
						parameters[0].Value = result.oResult;
						parameters[1].Value = vipInfo.openid;
						parameters[2].Value = "WX";//微信
	
						// The insert's return value is not inspected, so Add's Result does not
						// depend on whether the binding row was written.
						DbHelperSQL.ExecuteSqlTranByUp(new List<CommandInfo>() { new CommandInfo(sqlstr.ToString(), parameters) });
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Queues every insert for a new member as CommandInfo entries and runs them in one
		/// ExecuteSqlTranByUp call, then runs pr_app_vippublish. It makes no softid or duplicate
		/// checks of its own; Add does those before calling it.
		/// </summary>
		public Result AddVipInfo(NewVipInfoParam vipInfo)
		{
			Result result = new Result();
			List<CommandInfo> sqlist = new List<CommandInfo>();
			StringBuilder strSql = new StringBuilder();
			SqlParameter[] parameters = null;
			// A non-blank ExistVer result selects the column set that also writes spare_cash and
			// sets vip_integral to 0. A blank result uses an insert that leaves out both of those
			// columns.
			string softidtyep = new BizAndroidCashierLogin().ExistVer();

			if (!string.IsNullOrWhiteSpace(softidtyep))
			{
				strSql.Append("insert into pos_t_vip_info(");
				strSql.Append("card_type,vip_mobile,vip_name,vip_sex,vip_sfz,vip_add,vip_zip,vip_email,birthday,birthday2,publish_branch,oper_id,");
				strSql.Append("oper_date,vip_pass,is_integral,card_inid,is_saving,region_no,other1,valid_control,vip_start_date,vip_end_date,vip_integral,parent_id,card_status,");
				strSql.Append("cm_branch,vip_save,can_nopay,maxowe_amt,income_level,vip_adviser,viparea_no,card_id,spare_cash,least_cash)");
				strSql.Append(" values (");
				strSql.Append("@card_type,@vip_mobile,@vip_name,@vip_sex,@vip_sfz,@vip_add,@vip_zip,@vip_email,@birthday,@birthday2,@publish_branch,@oper_id,");
				// oper_date comes from the server clock via getdate(). vip_integral, parent_id and
				// card_status are fixed at 0, '0' and '0'. Status '0' is the one every query in
				// this class filters on, so the new card can be found at once.
				strSql.Append("getdate(),@vip_pass,@is_integral,@card_inid,@is_saving,@region_no,@other1,@valid_control,@vip_start_date,@vip_end_date,0,'0','0',");
				// income_level and viparea_no are fixed at '0'. A viparea_no of '0' makes
				// GetVipList skip the CheckVipInfoForBranch area rules for this card.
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
					new SqlParameter("@least_cash",SqlDbType.Decimal,10)
				};
				// Dates are normalised to yyyy-MM-dd strings although the parameters are typed
				// DateTime, so the provider converts them back. Blank fields give null, and
				// unparsable text throws FormatException before any SQL runs.
				string param4 = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
				string param5 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
				string param6 = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
				string param7 = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");

				parameters[0].Value = vipInfo.card_type;
				parameters[1].Value = vipInfo.vip_mobile;
				parameters[2].Value = vipInfo.vip_name;
				parameters[3].Value = vipInfo.vip_sex;
				parameters[4].Value = vipInfo.vip_sfz;
				parameters[5].Value = vipInfo.vip_add;
				parameters[6].Value = vipInfo.vip_zip;
				parameters[7].Value = vipInfo.vip_email;
				parameters[8].Value = param4;
				parameters[9].Value = param5;
				parameters[10].Value = vipInfo.publish_branch;
				parameters[11].Value = vipInfo.oper_id;
				parameters[12].Value = vipInfo.vip_pass;
				parameters[13].Value = vipInfo.is_integral;
				parameters[14].Value = vipInfo.card_inid;
				parameters[15].Value = vipInfo.is_saving;
				parameters[16].Value = vipInfo.region_no;
				parameters[17].Value = vipInfo.other1;
				parameters[18].Value = vipInfo.valid_control;
				parameters[19].Value = param6;
				parameters[20].Value = param7;
				parameters[21].Value = vipInfo.cm_branch;
				parameters[22].Value = vipInfo.vip_save;
				parameters[23].Value = vipInfo.can_nopay;
				parameters[24].Value = vipInfo.maxowe_amt;
				parameters[25].Value = vipInfo.vip_adviser;
				parameters[26].Value = vipInfo.card_id;
				// spare_cash is seeded from init_spare_cash, so the card's balance agrees with the
				// opening-balance flow rows added below.
				parameters[27].Value = vipInfo.init_spare_cash;
				parameters[28].Value = vipInfo.least_cash;
				sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
			}
			else
			{
				// Same insert without spare_cash and vip_integral. The 28 parameters below must
				// stay in step with this column list, with least_cash at index 27 instead of 28.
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
					new SqlParameter("@least_cash",SqlDbType.Decimal,10)
				};
				string param4 = string.IsNullOrWhiteSpace(vipInfo.birthday) ? null : Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd");
				string param5 = string.IsNullOrWhiteSpace(vipInfo.birthday2) ? null : Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd");
				string param6 = string.IsNullOrWhiteSpace(vipInfo.vip_start_date) ? null : Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd");
				string param7 = string.IsNullOrWhiteSpace(vipInfo.vip_end_date) ? null : Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd");
				parameters[0].Value = vipInfo.card_type;
				parameters[1].Value = vipInfo.vip_mobile;
				parameters[2].Value = vipInfo.vip_name;
				parameters[3].Value = vipInfo.vip_sex;
				parameters[4].Value = vipInfo.vip_sfz;
				parameters[5].Value = vipInfo.vip_add;
				parameters[6].Value = vipInfo.vip_zip;
				parameters[7].Value = vipInfo.vip_email;
				parameters[8].Value = param4;
				parameters[9].Value = param5;
				parameters[10].Value = vipInfo.publish_branch;
				parameters[11].Value = vipInfo.oper_id;
				parameters[12].Value = vipInfo.vip_pass;
				parameters[13].Value = vipInfo.is_integral;
				parameters[14].Value = vipInfo.card_inid;
				parameters[15].Value = vipInfo.is_saving;
				parameters[16].Value = vipInfo.region_no;
				parameters[17].Value = vipInfo.other1;
				parameters[18].Value = vipInfo.valid_control;
				parameters[19].Value = param6;
				parameters[20].Value = param7;
				parameters[21].Value = vipInfo.cm_branch;
				parameters[22].Value = vipInfo.vip_save;
				parameters[23].Value = vipInfo.can_nopay;
				parameters[24].Value = vipInfo.maxowe_amt;
				parameters[25].Value = vipInfo.vip_adviser;
				parameters[26].Value = vipInfo.card_id;
				parameters[27].Value = vipInfo.least_cash;
				sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
			}

			// A non-zero opening balance, positive or negative, writes two flow rows. Null or zero
			// writes one placeholder row. Every new card therefore gets at least one
			// pos_t_vip_flow entry, in the same transaction as its insert.
			if (vipInfo.init_spare_cash.HasValue && vipInfo.init_spare_cash != 0)
			{
				//增加会员流水
				strSql = new StringBuilder();
				strSql.Append("insert into pos_t_vip_flow(");
				strSql.Append("branch_no,flow_id,oper_id,oper_date,card_id,oper_type,old_money,oper_money,new_money,money_type,oper_show,update_time,sale_man,card_type,give_amt,other1,visa_amt,pay_way)");
				strSql.Append(" values (");
				// visa_amt is written as the literal 0 in the values list rather than passed as a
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
					new SqlParameter("@sale_man", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@give_amt", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2)
				};

				// branch_no comes from cm_branch, not publish_branch. oper_date and update_time
				// come from the request, unlike the card row, whose oper_date is getdate().
				parameters[0].Value = vipInfo.cm_branch;
				// flow_id 1 marks the zero-amount opening row. The funded row that follows uses
				// flow_id 2, so the two rows for one card are told apart by this number.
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
				sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
				//增加会员流水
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
					new SqlParameter("@pay_way", SqlDbType.VarChar,2)
				};

				parameters[0].Value = vipInfo.cm_branch;
				parameters[1].Value = 2;
				parameters[2].Value = vipInfo.oper_id;
				parameters[3].Value = vipInfo.oper_date;
				parameters[4].Value = vipInfo.card_id;
				parameters[5].Value = "B";
				parameters[6].Value = 0;
				// Worked example: init_spare_cash 200 gives old_money 0, oper_money 200 and
				// new_money 200, with oper_show ending in 200. The first row carries 0 in all
				// three amounts.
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
				sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
			}
			else
			{
				//增加会员流水
				strSql = new StringBuilder();
				// The placeholder row for a zero or missing balance uses oper_type P instead of B,
				// and it has no pay_way column.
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
					new SqlParameter("@other1", SqlDbType.VarChar,60)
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
				sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
			}

			// Default failure text, used only when the transaction reports zero or fewer affected
			// rows.
			string param008 = "新增会员失败";
			// The card insert and all flow rows run together. A count above zero is the success
			// test, and the publish procedure runs only after that.
			if (DbHelperSQL.ExecuteSqlTranByUp(sqlist).ToIntEx() > 0)
			{
				SqlParameter[] parameters1 =
				{
					new SqlParameter("@publish_branch",SqlDbType.VarChar,4),
					new SqlParameter("@publish_date",SqlDbType.DateTime)
				 };
				parameters1[0].Value = vipInfo.cm_branch;
				// The publish time is the current local time, passed as a formatted string into a
				// DateTime parameter.
				parameters1[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				string param = string.Empty;
				// pr_app_vippublish's return value is only written to the debug log. A failure
				// there does not change the successful Result built next.
				int resultv = DbHelperSQL.RunProcedure("pr_app_vippublish", parameters1, out param);
				Log.WriteDebug("exec pr_app_vippublish '" + vipInfo.cm_branch + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " + resultv);
				// oResult echoes the caller's card_id, which Add then uses for openid binding.
				result.oResult = vipInfo.card_id;
				result.bResult = true;
				result.errMsg = "成功";
			}
			else
			{
				result.bResult = false;
				result.errMsg = param008;
			}
			return result;
		}

		/// <summary>
		/// 修改
		/// </summary>
		public override Result Update(pos_t_vip_infoParam vipInfo)
		{
			// Starts as a failure with the generic text. Only the count from the update below can
			// change that.
			Result result = new Result();
			List<CommandInfo> list = new List<CommandInfo>();
			result.bResult = false;
			result.errMsg = "失败";
			// Any softid other than -4 is refused with the EnterpriseIdIsNoRegistered code before
			// the SQL is built.
			if (vipInfo.softid != -4)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				ErrorCode ErrorCode = ErrorCode.EnterpriseIdIsNoRegistered;
				result.sErrCode = ((int)ErrorCode).ToStringEx();
				return result;
			}

			// The four nullable dates are formatted to yyyy-MM-dd only when present. Absent ones
			// become null and are written into the row like any other value.
			string param21 = vipInfo.birthday.HasValue ? Convert.ToDateTime(vipInfo.birthday).ToString("yyyy-MM-dd") : null;
			string param26 = vipInfo.birthday2.HasValue ? Convert.ToDateTime(vipInfo.birthday2).ToString("yyyy-MM-dd") : null;
			string param16 = vipInfo.vip_start_date.HasValue ? Convert.ToDateTime(vipInfo.vip_start_date).ToString("yyyy-MM-dd") : null;
			string param17 = vipInfo.vip_end_date.HasValue ? Convert.ToDateTime(vipInfo.vip_end_date).ToString("yyyy-MM-dd") : null;
			StringBuilder strSql = new StringBuilder();
			// Every listed column is assigned on each call, so the caller must send the complete
			// current record. A field left unset in vipInfo overwrites the stored value with
			// whatever the model holds. card_id only locates the row and is never changed.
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
			// oper_date is taken from the request rather than from getdate(), unlike AddVipInfo's
			// insert.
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

			// The array order must match the index assignments below one for one. card_id is last,
			// at index 35, and is the only value used in the WHERE clause.
			SqlParameter[] parameters =
			{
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
			parameters[13].Value = param16;
			parameters[14].Value = param17;
			parameters[15].Value = vipInfo.vip_mobile;
			parameters[16].Value = vipInfo.is_saving;
			parameters[17].Value = param21;
			parameters[18].Value = vipInfo.is_integral;
			parameters[19].Value = vipInfo.vip_pass;
			parameters[20].Value = vipInfo.vip_sfz;
			parameters[21].Value = vipInfo.region_no;
			parameters[22].Value = vipInfo.income_level;
			parameters[23].Value = vipInfo.is_marriage;
			parameters[24].Value = vipInfo.baby1_card;
			parameters[25].Value = vipInfo.baby1_sex;
			// The two baby birthdays are passed as model values, without the yyyy-MM-dd formatting
			// used for the four other dates.
			parameters[26].Value = vipInfo.baby1_birthday;
			parameters[27].Value = vipInfo.baby2_card;
			parameters[28].Value = vipInfo.baby2_sex;
			parameters[29].Value = vipInfo.baby2_birthday;
			parameters[30].Value = vipInfo.vip_active;
			parameters[31].Value = param26;
			parameters[32].Value = vipInfo.vip_duty;
			parameters[33].Value = vipInfo.vip_star;
			parameters[34].Value = vipInfo.viparea_no;
			parameters[35].Value = vipInfo.card_id;
			string v = strSql.ToString();
			list.Add(new CommandInfo(strSql.ToString(), parameters));
			// ExecuteSqlTran returns a count. A count above zero is success; zero or less is
			// reported with the DataBaseOperationFailed code.
			int num = DbHelperSQL.ExecuteSqlTran(list);
			if (num > 0)
			{
				result.bResult = true;
				ErrorCode ErrorCode = ErrorCode.Success;
				// On success, errMsg holds the numeric Success code as text, the same value as
				// sErrCode, rather than a readable message.
				result.errMsg = ((int)ErrorCode).ToStringEx();
				result.sErrCode = ((int)ErrorCode).ToStringEx();
			}
			else
			{
				result.bResult = false;
				result.errMsg = "失败";
				ErrorCode ErrorCode = ErrorCode.DataBaseOperationFailed;
				result.sErrCode = ((int)ErrorCode).ToStringEx();
			}
			return result;
		}

		/// <summary>
		/// 查询
		/// </summary>
		public override Result SelectVipInfo(SechParam param, string key)
		{
			List<pos_t_vip_info> posVipInfo = new List<pos_t_vip_info>();
			Result result = new Result();
			result.bResult = false;
			// Requests without softid -4 are refused before ExistVer is consulted or any query is
			// built.
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			StringBuilder strSql = new StringBuilder();
			DataTable dsVip;
			string vipType = string.Empty;
			// A non-blank ExistVer result reads pos_t_vip_info directly; a blank one reads
			// view_vip_info and adds a.give_amt. Within each branch, querType picks the filter.
			// Every variant returns at most 20 active cards, left-joined to their region name.
			string softidtyep = new BizAndroidCashierLogin().ExistVer();
			if (!string.IsNullOrWhiteSpace(softidtyep))
			{
				
				// name: prefix match on vip_name. A null querValue becomes an empty prefix, so the
				// first 20 active cards are returned whatever their name.
				if (param.querType == "name")
				{
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
					 strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					// Taken together, the two status conditions admit only card_status '0'. A % or
					// _ typed by the user is not escaped and acts as a LIKE wildcard.
					strSql.Append(" FROM pos_t_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '" + SqlSafe(param.querValue != null ? param.querValue : "") + "%' ");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}
				else if (param.querType == "vip_no")
				{
					//从主机查询会员表
					strSql.Append("SELECT  top 20  aa.* from (");
					// vip_no: exact match of one value against card number, internal card id,
					// mobile and landline. The value is bound as @vip_no, so it needs no quoting,
					// and the outer select keeps the first 20 rows.
					strSql.Append(" SELECT -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
					strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
					parameters[0].Value = param.querValue;
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
				}
				else if (param.querType == "vipin_id")
				{
					// vipin_id: exact match on card_inid only, bound as a parameter.
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from [pos_t_vip_info]  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());

					SqlParameter[] parameters = { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
					parameters[0].Value = param.querValue;
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
				}
				else if (param.querType == "vip")
				{
					// vip: prefix match on card number, internal id, landline and mobile, or the
					// value anywhere in the name. For example, 138 finds card 1380001, mobile
					// 13812345678 and any name containing 138.
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
					// A null querValue reaches AppendFormat as null and prints as nothing. The
					// patterns become '%' and '%%', which match every active card up to the limit
					// of 20.
					strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or vip_name like '%{0}%') ", SqlSafe(param.querValue));
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}
				else
				{
					// Any other querType, including null, uses the same prefix match without the
					// name condition.
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from [pos_t_vip_info]   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
					strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SqlSafe(param.querValue));
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}
			}
			else
			{
				if (param.querType == "name")
				{
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where card_status not in ('3', '4', '7') and card_status  in ('0') and vip_name like '" + SqlSafe(param.querValue != null ? param.querValue : "") + "%' ");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}
				else if (param.querType == "vip_no")
				{
					//从主机查询会员表
					strSql.Append("SELECT  top 20  aa.* from (");
					strSql.Append(" SELECT -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
					strSql.Append(" ([card_id]=@vip_no  or [card_inid]=@vip_no or vip_mobile=@vip_no  or  vip_tel=@vip_no )  ) aa ");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
					parameters[0].Value = param.querValue;
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
				}
				else if (param.querType == "vipin_id")
				{
					//从主机查询会员表
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and card_inid=@vipin_id");
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());

					SqlParameter[] parameters = { new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
					parameters[0].Value = param.querValue;
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
				}
				else if (param.querType == "vip")
				{
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
					strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or vip_name like '%{0}%') ", SqlSafe(param.querValue));
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}
				else
				{
					strSql.Append(" SELECT top 20 -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash],a.give_amt");
					strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");
					strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
					strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
					strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%')) ", SqlSafe(param.querValue));
					Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
					dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
				}

			}
			// GetVipList converts the rows and, for each card, applies validity, the branch area
			// rules and the owed amount. branchNo decides whether the area rules apply.
			posVipInfo = GetVipList(param.branchNo, dsVip);

			if ((posVipInfo == null || posVipInfo.Count <= 0))
			{
				// Only when nothing was found locally and company is exactly jrf does the search
				// fall back to a remote member service.
				if (!string.IsNullOrWhiteSpace(param.company) && param.company == "jrf")
				{
					//如果没有查询到会员记录，再到总部会员查询会员信息，并并发门店；
					string url = string.Empty;
					// If Utils.isHT() returns 1, the service address is looked up by the searched
					// value; otherwise by the fixed key vip_srv3_addr. A blank address skips the
					// fallback, and the empty local list is returned as success.
					if (Utils.isHT() == "1")
					{
						url = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.querValue);
					}
					else
						url = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
					if (!string.IsNullOrWhiteSpace(url))
					{
						SechParam sp = new SechParam();
						// sp is assigned the same object as param, so the new SechParam is
						// discarded and blanking company also changes the caller's param. The
						// forwarded request therefore carries an empty company.
						sp = param;
						sp.company = "";

						// key must be at least eight characters, because Substring(0, 8) throws
						// otherwise. The JSON and those eight characters go to IOEDString.Request,
						// and an MD5 of its output is sent along with it.
						string downvalue = IOEDString.Request(JsonHelp.ToString<SechParam>(sp), key.Substring(0, 8));
						string md5Private = HashEncode.GetMD5(downvalue);

						// The remote Result of the selvip call to CashierService.ashx is returned
						// as is, replacing the local one entirely.
						result = BLUitils.UpDataYD(url + "/CashierService.ashx", downvalue, md5Private, key, "selvip");
						Log.WriteInfo(typeof(BizHuiYuan),
							  "addr:" + url + ",sp:" + JsonHelp.ToString<SechParam>(sp) + " ,strRet:" + JsonHelp.ToString<Result>(result));
						return result;
					}

				}
			}

			// Reached with the local list, including an empty one when no fallback applied.
			// bResult is true even when nothing matched.
			result.oResult = JsonHelp.ToString<List<pos_t_vip_info>>(posVipInfo);
			result.bResult = true;

			return result;
		}

		/// <summary>
		/// 传入DataTable转list
		/// </summary>
		/// <param name="branchNo"></param>
		/// <param name="dt"></param>
		/// <param name="query_owed_amt">查询还款金额</param>
		/// <returns></returns>
		private List<pos_t_vip_info> GetVipList(string branchNo, DataTable dt, string query_owed_amt = "1")
		{
			// Turns a query's DataTable into pos_t_vip_info objects and enriches each one.
			// is_valid comes from the validity window; is_saving and is_integral come from
			// CheckVipInfoForBranch when an area applies; owed_amt comes from pr_vippos_NoPayAmt
			// when query_owed_amt is 1. Every caller here uses that default, so each returned card
			// costs one extra database call.
			List<pos_t_vip_info> posVipInfo = new List<pos_t_vip_info>();
			posVipInfo = JsonHelp.DataTableChangeList<pos_t_vip_info>(dt);

			DateTime? end = null;
			string IsInterval = string.Empty;
			string IsValid = string.Empty;
			DateTime? dbtime = null;
			// A null or empty conversion result is returned as it is, with no further queries.
			if (posVipInfo != null && posVipInfo.Count > 0)
			{
				foreach (var item in posVipInfo)
				{
					//给定义有效期
					if (item.valid_control == "1")
					{
						// With valid_control 1, the card is valid only while the current local
						// time lies strictly between vip_start_date and vip_end_date. A missing
						// start or end date, a start still ahead or an end already passed all give
						// false. Any other valid_control value makes the card valid.
						end = item.vip_end_date;
						dbtime = item.vip_start_date;
						if (dbtime != null && DateTime.Now > dbtime && end != null && DateTime.Now < end)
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
						end = null;
						dbtime = null;
						item.is_valid = true;
					}
					// Area rules apply only when a branch is given and the card has a real area,
					// that is, viparea_no is neither blank nor '0'.
					if (!string.IsNullOrWhiteSpace(branchNo) && !string.IsNullOrWhiteSpace(item.viparea_no) && item.viparea_no != "0")
					{
						// CheckVipInfoForBranch fills its canSpare argument (IsInterval) from
						// Can_Saving and its canIntegral argument (IsValid) from Can_integral. So
						// is_saving takes Can_Saving and is_integral takes Can_integral. When it
						// returns false, the card keeps the flags read from its own row.
						bool bCheckSpareIntegral = CheckVipInfoForBranch(item.card_id, branchNo, item.viparea_no, item.publish_branch, ref IsInterval, ref IsValid);
						if (bCheckSpareIntegral)
						{
							item.is_integral = IsValid;
							item.is_saving = IsInterval;
						}
					}

					if (query_owed_amt == "1")
					{
						StringBuilder strqryowe = new StringBuilder();
						// card_id is spliced through SqlSafe into an exec statement. The single
						// scalar returned becomes owed_amt via ToDecimalEx.
						strqryowe.AppendFormat("exec pr_vippos_NoPayAmt '{0}' ", SqlSafe(item.card_id));
						Log.WriteDebug(typeof(BizHuiYuan), "会员欠款:" + strqryowe.ToString());
						item.owed_amt = DbHelperSQL.GetSingle(strqryowe.ToStringEx()).ToDecimalEx();

					}

				}
			}

			return posVipInfo;
		}

		/// <summary>
		/// 查询
		/// </summary>
		public override Result ExactQueryVipInfo(SechParam param)
		{
			List<pos_t_vip_info> posVipInfo = new List<pos_t_vip_info>();
			Result result = new Result();
			result.bResult = false;
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			DataTable dsVip;
			StringBuilder strSql = new StringBuilder();
			string vipType = string.Empty;
			string softidtyep = new BizAndroidCashierLogin().ExistVer();
			// Unlike SelectVipInfo, a non-blank ExistVer result is refused with code 1020 and an
			// upgrade message, instead of falling back to pos_t_vip_info.
			if (!string.IsNullOrWhiteSpace(softidtyep))
			{
				result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
				result.sErrCode = "1020";
				return result;
			}
			else
			{
				// The exact card_id lookup has no row limit, and it labels rows with the literal
				// softid -7 rather than -4.
				strSql.Append(" SELECT -7 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],[other1],other2,other3,make_man,discount_cash,limit_amt,limit_num,vip_integral ,[card_inid],[is_saving],viparea_no");				
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,a.vip_adviser,b.region_name ");
				strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
				strSql.Append(" ([card_id]=@vip_no   ) ");
				Log.WriteDebug(typeof(BizHuiYuan), "会员精确查询:" + strSql.ToStringEx());
				SqlParameter[] parameters = { new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
				parameters[0].Value = param.querValue;
				dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);

				// Even when no card matches, the call succeeds with an empty list serialised into
				// oResult.
				posVipInfo = GetVipList(param.branchNo, dsVip);


				result.oResult = JsonHelp.ToString<List<pos_t_vip_info>>(posVipInfo);
				result.bResult = true;
				return result;
			}
		}

		/// <summary>
		/// 会员列表分页
		/// </summary>
		public override Result SelectVipList(VipInfoListParam param)
		{

			Result result = new Result();
			result.bResult = false;
			List<pos_t_vip_info> posVipInfo = new List<pos_t_vip_info>();
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			string softidtyep = new BizAndroidCashierLogin().ExistVer();
			// As in ExactQueryVipInfo, a non-blank ExistVer result ends the call with code 1020
			// before any SQL is built.
			if (!string.IsNullOrWhiteSpace(softidtyep))
			{
				result.errMsg = "对应的后台软件版本太低，不支持此功能，请升级!";
				result.sErrCode = "1020";
				return result;
			}

			StringBuilder strSql = new StringBuilder();
			string vipType = string.Empty;
			// Rows are numbered inside a derived table ordered by card_id, then vip_mobile. The
			// outer select keeps one page of 20 by row number.
			strSql.Append("SELECT   * from (");
			// Only the first non-empty filter among vip_name, vip_no, tel and where_param is used;
			// later ones are ignored. With none set, every active card qualifies before the type,
			// area and validity conditions appended below.
			if (!string.IsNullOrEmpty(param.vip_name))
			{
				strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
				// is_valid_type repeats GetVipList's rule in SQL. It is 1 when valid_control is
				// not '1', or when the server time lies strictly between start and end date;
				// otherwise it is 0.
				strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
				strSql.Append("  -4 as softid,is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_id],[card_type],vip_name,vip_sex,[vip_add],vip_zip,vip_tel,vip_email,[least_cash]");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status] ,[vip_start_date],[vip_end_date],");
				strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile ,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
				strSql.AppendFormat(" FROM view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no where  card_status  in ('0') and vip_name like '{0}%'  ", SqlSafe(param.vip_name));
			}
			else if (!string.IsNullOrEmpty(param.vip_no))
			{
				strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
				strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
				strSql.Append(" -4 as softid,[card_id],is_marriage,a.region_no,income_level,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
				strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
				strSql.Append(" from view_vip_info  a left join bi_t_region_info b on a.region_no=b.region_no  where  card_status  in ('0')  and ");
				// vip_no here is a prefix match over four columns, unlike the exact vip_no lookup
				// in SelectVipInfo.
				strSql.AppendFormat(" ([card_id]  like ('{0}%')  or [card_inid]  like ('{0}%') or vip_mobile like ('{0}%')  or  vip_tel like ('{0}%') )  ", SqlSafe(param.vip_no));
			}
			else if (!string.IsNullOrEmpty(param.tel))
			{
				strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
				strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
				strSql.Append("  -4 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
				strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
				strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
				strSql.AppendFormat("  and (  vip_tel like ('{0}%') or vip_mobile like ('{0}%'))  ", SqlSafe(param.tel));
			}
			else if (!string.IsNullOrEmpty(param.where_param))
			{
				strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
				strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
				strSql.Append("  -4 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
				strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
				strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0')");
				strSql.AppendFormat("  and (card_id like ('{0}%') or [card_inid] like ('{0}%') or vip_tel like ('{0}%') or vip_mobile like ('{0}%') or  vip_name like '%{0}%')  ", SqlSafe(param.where_param));
			}
			else
			{
				strSql.Append(" select  ROW_NUMBER() Over(order by card_id ASC,vip_mobile ASC ) as rowNum,");
				strSql.Append(" case when valid_control='1'  then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end as is_valid_type,a.give_amt,");
				strSql.Append(" -4 as softid,[card_id],is_marriage,income_level,a.region_no,vip_duty,vip_sfz,vip_tax,vip_star,[card_type],[vip_name] as vip_name,vip_sex ,[vip_add],vip_zip,vip_tel,vip_email,[least_cash] ");
				strSql.Append(" ,baby1_card,baby1_sex,baby1_birthday,baby2_card,baby2_sex,baby2_birthday,[vip_cons_amount],[card_status],[vip_start_date],[vip_end_date],");
				strSql.Append(" [other1],other2,other3,make_man,discount_cash,a.vip_adviser,vip_integral ,[card_inid],[is_saving],viparea_no");
				strSql.Append(" ,[birthday],[spare_cash],[pay_num],is_integral,[valid_control],[publish_branch] ,[birthday2],vip_mobile,[vip_initiate],can_nopay,maxowe_amt,b.region_name ");
				strSql.Append(" from view_vip_info   a left join bi_t_region_info b on a.region_no=b.region_no  where card_status  in ('0') ");
			}

			// card_type and branch_no are each wrapped in a single quoted literal inside in(...),
			// so each acts as equality with the whole string. branch_no filters the card's
			// viparea_no, not its issuing branch.
			if (!string.IsNullOrEmpty(param.card_type))
				strSql.AppendFormat("  and card_type in('{0}')  ", SqlSafe(param.card_type));
			if (!string.IsNullOrEmpty(param.branch_no))
				strSql.AppendFormat("  and viparea_no in('{0}')  ", SqlSafe(param.branch_no));

             // Unless is_valid is 1, cards outside their validity window are dropped by the same
             // CASE expression. is_valid 1 lists expired and valid cards alike.
             if (param.is_valid == "1" && !string.IsNullOrEmpty(param.is_valid))
                { }
            else
                strSql.Append(" and ( case when valid_control='1' then (case when vip_end_date> getdate() and vip_start_date<getdate() then 1 else 0 end ) else 1 end)= 1 ");


			// Page arithmetic: pageIndex 3 gives rows 41 to 60. A pageIndex of 0 or less gives a
			// range ending at 0 or below, and since ROW_NUMBER starts at 1 the page comes back
			// empty.
			strSql.AppendFormat("  )aa where  rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
			Log.WriteDebug(typeof(BizHuiYuan), "会员:" + strSql.ToStringEx());
			DataTable dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
			// branch_no serves both as the area filter above and as the branch handed to
			// GetVipList for the area rules.
			posVipInfo = GetVipList(param.branch_no, dsVip);
			result.oResult = JsonHelp.ToString<List<pos_t_vip_info>>(posVipInfo);
			result.bResult = true;

			return result;
		}

		/// <summary>
		/// 会员类别
		/// </summary>
		public override Result SelectVipTypeList(VipInfoListParam param)
		{

			Result result = new Result();
			result.bResult = false;
			List<pos_t_vip_info> posVipInfo = new List<pos_t_vip_info>();
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			DataTable dsVip;
			StringBuilder strSql = new StringBuilder();
			strSql.Append(" select type_id,type_name,sale_way,discount,memo,oper_id,oper_date,other1,other2,other3,  ");
			strSql.Append(" update_time,max_change,can_mobile,pay_rate,wmb_type,must_sfz ");
			strSql.Append(" from pos_t_vip_type ");
			// Without card_type, every member type is listed. With it, only the type whose type_id
			// equals the whole string is listed.
			if (!string.IsNullOrEmpty(param.card_type))
				strSql.AppendFormat(" where type_id in('{0}')  ", SqlSafe(param.card_type));

			Log.WriteDebug(typeof(BizHuiYuan), "会员类别:" + strSql.ToStringEx());

			dsVip = DbHelperSQL.QueryTable(strSql.ToStringEx());
			List<pos_t_vip_type> posVipType = new List<pos_t_vip_type>();
			// A null or empty table leaves the list empty. bResult is true either way.
			if (dsVip != null && dsVip.Rows != null && dsVip.Rows.Count > 0)
			{
				posVipType = JsonHelp.DataTableChangeList<pos_t_vip_type>(dsVip);
			}
			result.oResult = JsonHelp.ToString<List<pos_t_vip_type>>(posVipType);
			result.bResult = true;

			return result;
		}

		/// <summary>
		/// 根据门店会员区域判断是否可以用储值积分
		/// </summary>
		/// <param name="vipNo"></param>
		/// <param name="vipareaNo"></param>
		/// <returns></returns>
		public bool CheckVipInfoForBranch(string vipNo,string branchNo, string vipareaNo, string pubBranch, ref string canSpare, ref string canIntegral)
		{
			// Decides whether a branch may use the saving and integral flags of the card's member
			// area. The area row's Branch_No acts as a mode: * for all branches; 0 for a
			// per-branch table; 1 for the issuing branch only; 2 for branch 00 or branches marked
			// jmd_dist '1'. Any other mode, or no area row, returns false.
			bool result = false;
			string viparea_Bjg = string.Empty;

			try
			{
				StringBuilder sbSql = new StringBuilder();
                sbSql.Append("SELECT VIPArea_No,VIPArea_Name, Branch_No,Can_Vip_Price,Can_Saving,Can_integral   FROM pos_t_viparea_info ");
				sbSql.Append("  where viparea_no=@viparea_no   ");
				SqlParameter[] parameters =
				 {
					 new SqlParameter("@viparea_no",  SqlDbType.VarChar,4)
				 };
				parameters[0].Value = vipareaNo;
				DataTable dtBranchVipArea = DbHelperSQL.QueryTable(sbSql.ToStringEx(), parameters);
				// Only the first row for the area is read. Its Can_Saving and Can_integral go into
				// the ref arguments before the mode is checked, so they are set even when the
				// method then returns false.
				if (dtBranchVipArea != null && dtBranchVipArea.Rows.Count >= 0)
				{
					foreach (DataRow dr in dtBranchVipArea.Rows)
					{
						viparea_Bjg = dr["Branch_No"].ToStringEx();
						canSpare = dr["Can_Saving"].ToStringEx();
						canIntegral = dr["Can_integral"].ToStringEx();
						break;
					}

				}

				// viparea_Bjg stays empty when the area has no row. That matches no case and
				// leaves result false.
				switch (viparea_Bjg)
				{
					case "*":
						result = true;
						break;
					// Mode 0: the area-and-branch pair must exist in pos_t_viparea_set. Its flags
					// replace those from the area row, the last row winning if there are several.
					// No row means false, with the area row's flags left in the ref arguments.
					case "0":
						sbSql = new StringBuilder();
						sbSql.Append("select  Can_Saving,Can_integral from pos_t_viparea_set");
						sbSql.Append(" where VIPArea_No=@viparea_no and Branch_No=@branch_jg ");
						SqlParameter[] parameters1 =
						 {
							 new SqlParameter("@viparea_no",  SqlDbType.VarChar,4),
							 new SqlParameter("@branch_jg",  SqlDbType.VarChar,4)
						 };
						parameters1[0].Value = vipareaNo; parameters1[1].Value = branchNo;
						dtBranchVipArea = DbHelperSQL.QueryTable(sbSql.ToStringEx(), parameters1);
						if (dtBranchVipArea != null && (dtBranchVipArea.Rows.Count > 0))
						{
							foreach (DataRow dr in dtBranchVipArea.Rows)
							{
								canSpare = dr["Can_Saving"].ToStringEx();
								canIntegral = dr["Can_integral"].ToStringEx();
							}

							result = true;
						}
						break;
					// Mode 1 example: a card issued by branch 0003 and used at branch 0005 gives
					// false; used at 0003 it gives true.
					case "1":
						if (pubBranch == branchNo)
							result = true;
						break;
					// Mode 2: branches other than 00 pass only if bi_t_branch_info has a row for
					// them with jmd_dist '1'.
					case "2":
						if (branchNo == "00") //总部
							result = true;
						else
						{
							sbSql = new StringBuilder();
							sbSql.Append("select count(1) from bi_t_branch_info ");
							sbSql.Append(" where  branch_no=@branch_no and jmd_dist='1'");
							SqlParameter[] parameters2 =
				 {
					 new SqlParameter("@branch_no",  SqlDbType.VarChar,6)
				 };
							parameters2[0].Value = branchNo;

							if (DbHelperSQL.GetSingle(sbSql.ToStringEx(), parameters2).ToIntEx() > 0)
								result = true;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// Any database error is logged and the method returns false, so GetVipList keeps
				// the card's own flags.
				Log.WriteLog(typeof(BizHuiYuan), ex);
			}
			return result;
		}

		/// <summary>
		/// 会员储值充值
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result Viprecharge(posVipInfoParam param)
		{
			// Starts with the generic top-up failure text, which is kept on the return for a card
			// that GetVipInfo cannot load.
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "充值失败";
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			// The card must exist with status '0'. The separate is_saving check below does not
			// filter on status.
			bool vipExist = (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlSafe(param.vip_no) + "' and card_status = '0' ")) > 0;
			if (!vipExist)
			{
				result.errMsg = "要提交充值的会员记录不存在！";
				return result;
			}

			// Only cards stored with is_saving '1' can be topped up; the check reads the table,
			// not the area-adjusted flag.
			if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlSafe(param.vip_no) + "' and is_saving='1' ") <= 0)
			{
				result.errMsg = ("【" + param.vip_no + "】不是储值卡号!");
				return result;
			}

			decimal? spare_cash = new decimal(0), least_cash = new decimal(0);
			// GetVipInfo reloads the card with validity and area rules applied, and its spare_cash
			// and least_cash drive the balance checks. A null model returns the default failure
			// text.
			pos_t_vip_info model = GetVipInfo(param.branch_no, param.vip_no);
			if (model != null)
			{
				spare_cash = model.spare_cash;
				least_cash = model.least_cash;
			}
			else
			{
				return result;
			}


			// A card with valid_control 1 that GetVipList marked invalid is refused with an expiry
			// message.
			if (model.valid_control == "1")
			{
				if (!model.is_valid)
				{
					result.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
					return result;
				}
			}

            // Only withdrawals (negative add_cash) are checked: the new balance must stay at or
            // above zero and at or above least_cash. Example: spare 100, least 30; adding -80
            // leaves 20 and is refused, adding -60 leaves 40 and passes. Positive or null add_cash
            // skips both checks.
            if (param.add_cash < 0 && param.add_cash != null)
            {
                if (param.add_cash + spare_cash < 0 && param.add_cash != null)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return result;
                }
                if (param.add_cash + spare_cash < least_cash && param.add_cash != null && spare_cash != null)
                {
                    result.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                    return result;
                }
            }

			SqlParameter[] parameters = new SqlParameter[]
            {
                    new SqlParameter("@branchNo", SqlDbType.VarChar,10),
					new SqlParameter("@userId", SqlDbType.VarChar,20),
					new SqlParameter("@vipNo", SqlDbType.VarChar,50),
             	    new SqlParameter("@fullAmt", SqlDbType.Decimal,14),
					new SqlParameter("@giveAmt", SqlDbType.Decimal,14),
					new SqlParameter("@oper_show", SqlDbType.VarChar,60),
					new SqlParameter("@sale_man", SqlDbType.VarChar,20 ),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2 )
            };

			parameters[0].Value = param.branch_no;
			parameters[1].Value = param.oper_id;
			parameters[2].Value = param.vip_no;
			parameters[3].Value = param.add_cash;
			parameters[4].Value = param.give_amt;
			parameters[5].Value = param.add_memo;
			parameters[6].Value = param.sale_man;
			parameters[7].Value = param.pay_way;

			string param009 = string.Empty;
			// pr_vippos_FullAmt_saleman performs the top-up, including the gift amount, memo and
			// salesperson. A non-empty out message means failure and becomes errMsg; otherwise the
			// first cell of the first table becomes oResult.
			DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", parameters, "table1", out param009);
			string oresult = string.Empty;
			if (string.IsNullOrWhiteSpace(param009))
			{
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					DataTable dtb = ds.Tables[0];
					oresult = dtb.Rows[0][0].ToStringEx();
				}
				result.oResult = oresult;
				result.bResult = true;
				result.errMsg = "充值完成";
			}
			else
			{
				result.bResult = false;
				result.errMsg = param009;
			}

			return result;
		}

		/// <summary>
		/// Loads one active card by card_id, joined with its type's discount and sale_way, and runs
		/// it through GetVipList so is_valid, area flags and owed_amt are filled. Returns null for
		/// a blank number, for no match, or for any exception, which is only logged.
		/// </summary>
		public pos_t_vip_info GetVipInfo(string branchNo, string vipNo)
		{
			string sqlList = string.Empty;
			DataTable dsVip = null;
			pos_t_vip_info rpt = null;
			try
			{
				if (string.IsNullOrWhiteSpace(vipNo))
					return null;
				string softidtyep = new BizAndroidCashierLogin().ExistVer();
				// The choice between pos_t_vip_info and view_vip_info follows ExistVer, as in
				// SelectVipInfo.
				if (!string.IsNullOrWhiteSpace(softidtyep))
				{
					sqlList = string.Format(@"select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from pos_t_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SqlSafe(vipNo));
				}
				else
				{
					sqlList = string.Format(@"select top 1 card_id,card_type,card_status,vip_start_date,vip_end_date,least_cash,publish_branch,viparea_no,vip_cons_amount,pay_num,spare_cash,vip_integral,vip_name,vip_tel,vip_mobile,is_saving,is_integral,valid_control,b.discount,b.sale_way  from view_vip_info a left join pos_t_vip_type b  on a.card_type=b.[type_id]  where a.card_id='{0}'  and a.card_status='0'  ", SqlSafe(vipNo));
				}
				dsVip = DbHelperSQL.QueryTable(sqlList);
				if (dsVip == null)
					return rpt;

				List<pos_t_vip_info> vipList = GetVipList(branchNo, dsVip);
				if (vipList != null && vipList.Count > 0)
				{
					rpt = vipList[0];
				}

			}
			catch (Exception ex)
			{
				rpt = null;
				Log.WriteLog(typeof(BizHuiYuan), ex);
			}
			return rpt;
		}

		/// <summary>
		/// V3,会员储值消费
		/// </summary>
		/// <returns></returns>
		public override Result VipSaleSheet(VipSaleParam param, string key)
		{
			// Starts as a failure. It becomes success only when the transaction helper reports a
			// positive count.
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";

			if (param.softid != -4)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			List<String> sqllist = new List<string>();

			// sell_way B builds a refund through pr_vippos_RetSheet. Every other value builds a
			// stored-value sale through pr_vippos_SaleSpare, which also takes sale_date. Text
			// arguments go through SqlSafe; amounts are formatted straight into the statement.
			if (param.sell_way == "B") //退款
			{
				StringBuilder strSql1 = new StringBuilder();

				strSql1.AppendFormat("exec pr_vippos_RetSheet '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
				// The refund passes sheet_amt twice and then 0. The memo gets the mobile-payment
				// label prepended before it is quoted.
				strSql1.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlSafe(param.vip_no), param.sheet_amt, param.sheet_amt, 0, SqlSafe("移动端付款；" + param.memo));
				sqllist.Add(strSql1.ToString());
			}
			else
			{
				StringBuilder strSql1 = new StringBuilder();

				strSql1.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
				strSql1.AppendFormat("'{0}',{1},'{2}','{3}'", SqlSafe(param.vip_no), param.sheet_amt, SqlSafe("移动端付款；" + param.memo), SqlSafe(param.sale_date));

				sqllist.Add(strSql1.ToString());
			}
			Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 sqllist:" + JsonHelp.ToString<List<String>>(sqllist));
			if (sqllist.Count > 0)
			{
				string ErrMsg = string.Empty;
				// ExecuteSqlTranUnCommit returns a count and an error text. A count of zero or
				// less with a message returns that message. Without a message, control falls
				// through to the generic failure text below.
				int resultCount = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out ErrMsg);
				if (resultCount <= 0)
				{
					if (!string.IsNullOrWhiteSpace(ErrMsg))
					{
						result.errMsg = ErrMsg;
						return result;
					}
				}
				else
					result.bResult = true;
			}

			// The closing message depends on sell_way and on success. A database message returned
			// earlier is never replaced here.
			if (result.bResult == false)
			{
				result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
			}
			else
			{
				result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
			}
			Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 strRet:" + JsonHelp.ToString<Result>(result));

			return result;
		}


		/// <summary>
		/// V3,会员储值消费,赠送金额等比例支付
		/// </summary>
		/// <returns></returns>
		public override Result VipSaleSheetAndCheckGive(VipSaleParam param, string key)
		{
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";

			if (param.softid != -4)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付)  :" + JsonHelp.ToString<VipSaleParam>(param));
			SqlParameter[] parameters = null;

			VipSaleSheetAndCheckGiveResult giveResult = new VipSaleSheetAndCheckGiveResult();
			// For a sale (sell_way A), pr_vip_check_give first splits the payment between stored
			// value and gift balance. Both amounts are sent as absolute values.
			if (param.sell_way == "A")
			{
				parameters = new SqlParameter[]{
					new SqlParameter("@branch_jg",  SqlDbType.VarChar, 8),
					new SqlParameter("@vip_no",  SqlDbType.VarChar, 20),
					new SqlParameter("@payamt",  SqlDbType.Decimal, 24),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal, 24)
				};

				parameters[0].Value = param.branch_no;
				parameters[1].Value = param.vip_no;
				parameters[2].Value = Math.Abs(param.pay_amt);
				parameters[3].Value = Math.Abs(param.sheet_amt);
				Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付1：exec pr_vip_check_give '" + param.branch_no + "','" + param.vip_no + "'," + param.pay_amt + "," + param.sheet_amt);
				string param016 = string.Empty;
				// A non-empty out message from the check aborts the sale before anything is
				// charged.
				DataSet ds = DbHelperSQL.RunProcedure("pr_vip_check_give", parameters, "table1", out param016);
				string oresult = string.Empty;
				if (!string.IsNullOrWhiteSpace(param016))
				{
					result.bResult = false;
					result.errMsg = param016;
					return result;
				}
				Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付2:" + ds.Tables.Count);
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					DataTable dtb = ds.Tables[0];
					// If several rows come back, the values from the last row are kept.
					foreach (DataRow dr in dtb.Rows)
					{
						giveResult.err_info = dr["err_info"].ToStringEx();
						giveResult.pay_give = dr["pay_give"].ToDecimalEx();
						giveResult.pay_amt = dr["pay_amt"].ToDecimalEx();

					}
					// A business refusal from the check returns code 1023, with the pay_amt it
					// computed in oResult.
					if (!string.IsNullOrWhiteSpace(giveResult.err_info))
					{
						Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付3:" + JsonHelp.ToString(giveResult));
						result.bResult = false;
						result.oResult = giveResult.pay_amt;
						result.sErrCode = "1023";
						result.errMsg = giveResult.err_info;
						return result;
					}
				}
				Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "赠送等比例支付4:" + JsonHelp.ToString(giveResult));
				// A split of zero and zero means nothing can be paid from the card, so the sale
				// stops with code 2006.
				if (giveResult.pay_amt == 0 && giveResult.pay_give == 0)
				{
					result.oResult = giveResult.pay_amt;
					result.bResult = false;
					result.sErrCode = ((int)ErrorCode.SpareCashDataRefreshFail).ToStringEx();   //2006
					result.errMsg = "储值卡支付金额不能为空";
					return result;
				}
				// pay_amt from the check must cover the requested amount. Example: a request for
				// 100 when the check returns 80 is refused, with 80 in oResult and in the message.
				if (giveResult.pay_amt < Math.Abs(param.pay_amt))
				{
					result.oResult = giveResult.pay_amt;
					result.bResult = false;
					result.sErrCode = ((int)ErrorCode.SpareCashDataRefreshFail).ToStringEx();   //2006
					result.errMsg = "储值卡支付金额不足以支付，剩余储值金额" + giveResult.pay_amt;
					return result;

				}
			}
			List<String> sqllist = new List<string>();
			// For a refund (B) no check runs, and the request's pay_amt and give_amt are negated:
			// 50 and 10 are sent as -50 and -10. Any sell_way other than A or B runs no check and
			// keeps giveResult's initial amounts.
			if (param.sell_way == "B")
			{
				giveResult.pay_amt = param.pay_amt != 0 ? -param.pay_amt : param.pay_amt;
				giveResult.pay_give = param.give_amt != 0 ? -param.give_amt : param.give_amt;

			}

			StringBuilder strSql1 = new StringBuilder();
			// pr_vippos_Sale receives the split amounts, the prefixed memo, sale_date, and
			// flow_from, which defaults to 0 when blank.
			strSql1.AppendFormat("exec pr_vippos_Sale '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
			strSql1.AppendFormat("'{0}',{1},{2},'{3}',",
				SqlSafe(param.vip_no), giveResult.pay_amt, giveResult.pay_give, SqlSafe("移动端付款；" + param.memo));
			strSql1.AppendFormat("'{0}','{1}'", SqlSafe(param.sale_date), SqlSafe(string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from));

			sqllist.Add(strSql1.ToString());

			Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 :" + JsonHelp.ToString<List<String>>(sqllist));
			if (sqllist.Count > 0)
			{
				string ErrMsg = string.Empty;
				int resultCount = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out ErrMsg);
				if (resultCount <= 0)
				{
					if (!string.IsNullOrWhiteSpace(ErrMsg))
					{
						result.errMsg = ErrMsg;
						return result;
					}
				}
				else
					result.bResult = true;
			}

			if (result.bResult == false)
			{
				result.errMsg = param.sell_way == "B" ? "退还失败！！" : "消费失败！！";
			}
			else
			{
				// On success, oResult is the gift part as a positive number: a sale with pay_give
				// 25 yields 25, and a refund sent as -10 yields 10.
				result.oResult = Math.Abs(giveResult.pay_give);
				result.errMsg = param.sell_way == "B" ? "退还成功！！" : "消费成功！！";
			}
			Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费 (包含储值、赠送等比例支付) strRet:" + JsonHelp.ToString<Result>(result));

			return result;
		}


		/// <summary>
		/// V3,会员欠款消费
		/// </summary>
		/// <returns></returns>
		public override Result VipNoPaySale(VipSaleParam param)
		{
			// Credit sale or refund for a member, run as a single pr_vippos_NoPaySale call.
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";

			if (param.softid != -4)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			List<String> sqllist = new List<string>();
			StringBuilder strSql1 = new StringBuilder();

			strSql1.AppendFormat("exec pr_vippos_NoPaySale '{0}','{1}','{2}',", SqlSafe(param.branch_no), SqlSafe(param.user), SqlSafe(param.sheet_no));
			// The fifth argument is the direction, -1 for refund (B) and 1 otherwise, followed by
			// sheet_amt as given. A refund of 30 sends -1,30.
			strSql1.AppendFormat("'{0}',{1},{2},'{3}'", SqlSafe(param.vip_no), param.sell_way == "B" ? -1 : 1, param.sheet_amt, SqlSafe("移动端付款；" + param.memo));
			sqllist.Add(strSql1.ToString());

			if (sqllist.Count > 0)
			{
				string ErrMsg = string.Empty;
				// Errors follow VipSaleSheet's pattern: a database message is returned as is;
				// otherwise the fixed credit texts below are used.
				int resultCount = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out ErrMsg);
				if (resultCount <= 0)
				{
					if (!string.IsNullOrWhiteSpace(ErrMsg))
					{
						result.errMsg = ErrMsg;
						return result;
					}
				}
				else
					result.bResult = true;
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

		/// <summary>
		/// 验证密码
		/// </summary>
		/// <returns></returns>
		public override Result SelectVipPwd(VipSaleParam param, string key)
		{
			// Checks a member's password by card number and reports the outcome only through
			// bResult and errMsg.
			Result result = new Result();
			result.bResult = false;
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			DataTable dt;
			StringBuilder strSql = new StringBuilder();
			string vip_pass = string.Empty;
			// The stored password is read for the card_id whatever its card_status.
			strSql.Append(" SELECT  [card_id],vip_pass from [pos_t_vip_info]  where [card_id]=@vip_no");
			SqlParameter[] parameters = { 
											new SqlParameter("@vip_no", SqlDbType.VarChar, 30) 
										};
			parameters[0].Value = param.vip_no;
			dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				pos_t_vip_info ret = new pos_t_vip_info();
				ret.card_id = dr["card_id"].ToStringEx();
				ret.vip_pass = dr["vip_pass"].ToStringEx();
				vip_pass = ret.vip_pass;
				Log.WriteDebug(typeof(BizHuiYuan), "pwd check: " + ret.card_id);
				// A card with a blank stored password passes for any input. Otherwise the
				// comparison is exact and case-sensitive.
				if (!string.IsNullOrWhiteSpace(vip_pass))
				{
					if (!vip_pass.Equals(param.vip_pwd))
					{
						result.bResult = false;
						result.errMsg = "密码错误！";
						return result;
					}
				}
				result.bResult = true;
				result.errMsg = "验证通过";
			}
			else
			{
				// No row for the card number returns failure without any password comparison.
				result.errMsg = "该会员不存在!";
				return result;
			}
			return result;
		}

		/// <summary>
		/// OPENID 查询对应的卡
		/// </summary>
		/// <returns></returns>
		public override Result SelectOpenId(VipopenIDParam param)
		{
			Result result = new Result();
			result.bResult = false;
			StringBuilder strSql = new StringBuilder();
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			strSql.Append(" SELECT  [card_id] from [pos_t_vip_openid]  where [openid]=@openid");
			SqlParameter[] parameters = { 
											new SqlParameter("@openid", SqlDbType.VarChar, 100) 
										};
			parameters[0].Value = param.openid;
			// If the openid is bound to more than one card, only the first row's card_id is
			// returned.
			DataTable dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				result.oResult = dr["card_id"].ToStringEx();
				result.errMsg = "成功!";
				result.bResult = true;
				result.sErrCode = "1000";
			}
			else
			{
				// A missing binding still reports bResult true and code 1000, with oResult unset.
				// Callers must test oResult, not bResult, to learn whether a card was found.
				result.errMsg = "查询成功，该会员不存在!";
				result.bResult = true;
				result.sErrCode = "1000";
				return result;
			}
			return result;
		}



		public override Result SelectZCAmt(posVipZCParam param)
		{
			// Reads the change account's remaining spare_amt for a card.
			Result result = new Result();
			result.bResult = false;
			StringBuilder strSql = new StringBuilder();
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			// Only the first row is read. A card with no change account reports "0" as a success
			// rather than as an error.
			strSql.Append(" SELECT spare_amt  from [pos_t_vip_changeamt]  where [vip_no]=@vip_no");
			SqlParameter[] parameters = { 
											new SqlParameter("@vip_no", SqlDbType.VarChar, 30) 
										};
			parameters[0].Value = param.vip_no;
			DataTable dt = DbHelperSQL.QueryTable(strSql.ToStringEx(), parameters);
			if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				result.oResult = dr["spare_amt"].ToStringEx();
				result.errMsg = "成功!";
				result.bResult = true;
				result.sErrCode = "1000";
				return result;
			}
			else
			{
				result.errMsg = "查询成功!";
				result.bResult = true;
				result.sErrCode = "1000";
				result.oResult = "0";
				return result;
			}
		}

		/// <summary>
		/// 会员零钱
		/// </summary>
		/// <returns></returns>
		public override Result VipChangeAmt(posVipZCParam param)
		{
			// Buys or spends change for a card. The balance update and its flow row are queued and
			// written together.
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "充值失败";
			StringBuilder strSql = new StringBuilder();

			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			SqlParameter[] parameters = null;
			List<CommandInfo> sqlList = new List<CommandInfo>();
			// oper_type 1 adds oper_amt to both change_amt and spare_amt, creating the account row
			// with use_amt 0 if none exists. Any other oper_type spends from the account.
			if (param.oper_type == "1") //零钱购买
			{
				if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SqlSafe(param.vip_no) + "') ") > 0)
				{
					strSql = new StringBuilder();
					strSql.Append("Update pos_t_vip_changeamt Set change_amt = change_amt + @amt ,");
					strSql.Append("spare_amt = spare_amt + @amt ");
					strSql.Append("  Where vip_no = @vip_no ");
					parameters = new SqlParameter[] { 
                    new SqlParameter("@amt", SqlDbType.Decimal,9),
				    new SqlParameter("@vip_no", SqlDbType.VarChar,30)
			        };
					parameters[0].Value = param.oper_amt;
					parameters[1].Value = param.vip_no;


					sqlList.Add(new CommandInfo(strSql.ToString(), parameters));

				}
				else
				{
					strSql = new StringBuilder();
					strSql.Append(" Insert Into pos_t_vip_changeamt(vip_no,change_amt,use_amt,spare_amt)");
					strSql.Append("Values(@vip_no,@change_amt,0,@spare_amt) ");
					parameters = new SqlParameter[] { 
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),//会员卡
                    new SqlParameter("@change_amt", SqlDbType.Decimal,9),
				    new SqlParameter("@spare_amt", SqlDbType.Decimal,9)
			        };
					parameters[0].Value = param.vip_no;
					parameters[1].Value = param.oper_amt;
					parameters[2].Value = param.oper_amt;
					sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
				}

			}
			else //零钱支付
			{
				if (DbHelperSQL.GetCount("pos_t_vip_changeamt", "vip_no in( '" + SqlSafe(param.vip_no) + "') ") > 0)
				{
					// A payment needs an existing account whose spare_amt is at least oper_amt.
					// Spare 5.00 with a payment of 3.50 passes, leaving 1.50 and raising use_amt
					// by 3.50; a payment of 6.00 is refused with 1017.
					if (UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle("select spare_amt from pos_t_vip_changeamt where vip_no=@vip_no", new SqlParameter("@vip_no", param.vip_no))) < param.oper_amt)
					{
						result.bResult = false;
						result.errMsg = "零钱余额不足，不允许支付";
						result.sErrCode = "1017";
						return result;
					}
					strSql = new StringBuilder();
					strSql.Append("Update pos_t_vip_changeamt Set use_amt = use_amt + @amt ,");
					strSql.Append("spare_amt = spare_amt - @amt  ");
					strSql.Append("  Where vip_no = @vip_no ");
					parameters = new SqlParameter[] { 
                    new SqlParameter("@amt", SqlDbType.Decimal,9),
				    new SqlParameter("@vip_no", SqlDbType.VarChar,30)
			        };
					parameters[0].Value = param.oper_amt;
					parameters[1].Value = param.vip_no;

					sqlList.Add(new CommandInfo(strSql.ToString(), parameters));

				}
				else
				{
					result.bResult = false;
					result.errMsg = "零钱余额不足，不允许支付";
					result.sErrCode = "1017";
					return result;
				}
			}
			//写流水  
			strSql = new StringBuilder();
			// The flow row goes into the same ExecuteSqlTranByUp call as the balance change.
			// oper_type is stored as an int, and the time is the local DateTime.Now.
			strSql.Append("insert into pos_t_vip_changeamt_flow(");
			strSql.Append("branch_no,vip_no,oper_type,oper_amt,sheet_no,oper_date,memo)");
			strSql.Append(" values (");
			strSql.Append("@branch_no,@vip_no,@oper_type,@oper_amt,@sheet_no,@oper_date,@memo)");
			parameters = new SqlParameter[]{
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@vip_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.Int, 4),
					new SqlParameter("@oper_amt", SqlDbType.Decimal,5),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date",System.Data.SqlDbType.DateTime),
					new SqlParameter("@memo", SqlDbType.VarChar, 200)};
			parameters[0].Value = param.branch_no;
			parameters[1].Value = param.vip_no;
			parameters[2].Value = param.oper_type;
			parameters[3].Value = param.oper_amt;
			parameters[4].Value = param.sheet_no;
			parameters[5].Value = DateTime.Now;
			parameters[6].Value = param.memo;
			sqlList.Add(new CommandInfo(strSql.ToString(), parameters));



			if (sqlList != null && sqlList.Count > 0)
			{
				// A count above zero from the transaction is the only success test.
				if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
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
		/// 会员生日标志
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result VipBirthFlag(VipSaleParam param)
		{
			// Always throws NotImplementedException, so callers get an exception instead of a
			// Result.
			throw new NotImplementedException("此版本不支持该接口");
		}

		/// <summary>
		/// 满额赠券列表
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result VipFullCouponList(VipFullCouponListParam param)
		{
			// Runs pr_vip_give_lqauto for each coupon entry of a list and reports one combined
			// outcome.
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			List<String> sqllist = new List<string>();
			StringBuilder strSql1 = new StringBuilder();
			// All entries are checked before any SQL runs. One blank sheet_no or branch_no
			// anywhere in the list aborts the whole request.
			foreach (VipFullCouponParam d2 in param.vip_full_coupon_list)
			{
				if (string.IsNullOrWhiteSpace(d2.sheet_no))
				{
					result.errMsg = "销售单号不能为空";
					return result;
				}
				if (string.IsNullOrWhiteSpace(d2.branch_no))
				{
					result.errMsg = "机构不能为空";
					return result;
				}
				strSql1 = new StringBuilder();
				// Each entry becomes one pr_vip_give_lqauto statement. Text is quoted via SqlSafe,
				// while sheet_amt, sale_qty and flow_id are written as bare numbers.
				strSql1.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ",
					SqlSafe(d2.branch_no), SqlSafe(d2.vip_no), SqlSafe(d2.type), d2.sheet_amt, SqlSafe(d2.give_id));
				strSql1.AppendFormat("{0},'{1}',{2},'{3}'", d2.sale_qty, SqlSafe(d2.sheet_no), d2.flow_id, SqlSafe(d2.oper_id));
				sqllist.Add(strSql1.ToString());
				Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql1.ToString());
			}
			if (sqllist.Count > 0)
			{
				string ErrMsg = string.Empty;
				// The statements for all entries are passed to ExecuteSqlTranUnCommit in one call,
				// and one count and message come back for the whole list.
				int resultCount = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out ErrMsg);
				if (resultCount <= 0)
				{
					if (!string.IsNullOrWhiteSpace(ErrMsg))
					{
						result.errMsg = ErrMsg;
						return result;
					}
				}
				else
					result.bResult = true;
			}
			// An empty list never reaches the database and ends here with code 2006. errMsg
			// becomes the default failure text doubled by the prefix.
			if (result.bResult == false)
			{
				result.sErrCode = ((int)ErrorCode.SpareCashDataRefreshFail).ToStringEx();   //2006
				result.errMsg = "失败 " + result.errMsg;
			}
			else
			{
				result.sErrCode = ((int)ErrorCode.Success).ToStringEx();   //1000
                result.errMsg = "成功！";
			}
			return result;

		}

		/// <summary>
		/// 满额赠券
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result VipFullCoupon(VipFullCouponParam param)
		{
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}
			List<String> sqllist = new List<string>();
			StringBuilder strSql1 = new StringBuilder();
				// Same checks and the same procedure call as one entry of VipFullCouponList,
				// applied to a single request.
				if (string.IsNullOrWhiteSpace(param.sheet_no))
				{
					result.errMsg = "销售单号不能为空";
					return result;
				}
				if (string.IsNullOrWhiteSpace(param.branch_no))
				{
					result.errMsg = "机构不能为空";
					return result;
				}
				strSql1 = new StringBuilder();
				strSql1.AppendFormat(" exec pr_vip_give_lqauto '{0}','{1}','{2}',{3},'{4}', ", 
					SqlSafe(param.branch_no), SqlSafe(param.vip_no), SqlSafe(param.type), param.sheet_amt, SqlSafe(param.give_id));
				strSql1.AppendFormat("{0},'{1}',{2},'{3}'", param.sale_qty, SqlSafe(param.sheet_no), param.flow_id, SqlSafe(param.oper_id));
				sqllist.Add(strSql1.ToString());
				Log.WriteDebug(typeof(BizHuiYuan), "满额赠券" + strSql1.ToString());

			if (sqllist.Count > 0)
			{
				string ErrMsg = string.Empty;
				int resultCount = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, out ErrMsg);
				if (resultCount <= 0)
				{
					if (!string.IsNullOrWhiteSpace(ErrMsg))
					{
						result.errMsg = ErrMsg;
						return result;
					}
				}
				else
					result.bResult = true;
			}
			if (result.bResult == false)
			{
				result.sErrCode = ((int)ErrorCode.SpareCashDataRefreshFail).ToStringEx();   //2006
				result.errMsg = "失败 " + result.errMsg;
			}
			else
			{
				result.sErrCode = ((int)ErrorCode.Success).ToStringEx();   //1000
				result.errMsg = "成功！";
			}
			return result;
		}

		/// <summary>
		/// Reads a member's branch benefits through pr_vippos_branch_grant and returns them as a
		/// serialised VipBenefitsResult.
		/// </summary>
		public override Result VipBenefits(VipFullCouponParam param)
		{
			Result result = new Result();
			result.bResult = false;
			result.errMsg = "失败";
			if (param.softid != -4 || !param.softid.HasValue)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
				return result;
			}

			List<String> sqllist = new List<string>();

			SqlParameter[] parameters = new SqlParameter[] { 
					new SqlParameter("@branch_no", SqlDbType.VarChar,10),
					new SqlParameter("@vip_no", SqlDbType.VarChar,50)
				};
			parameters[0].Value = param.branch_no;
			parameters[1].Value = param.vip_no;
			StringBuilder strSql1 = new StringBuilder();
			// strSql1 only feeds the log line. The procedure itself runs through RunProcedure with
			// the bound parameters.
			strSql1.AppendFormat(" exec pr_vippos_branch_grant '{0}','{1}' ", param.branch_no, param.vip_no);
			Log.WriteDebug(typeof(BizHuiYuan), "查询会员权益 " + strSql1.ToString());

			string param017 = string.Empty;
			// A non-empty out message from the procedure is returned as a failure with code 2006.
			DataSet dsr = DbHelperSQL.RunProcedure("pr_vippos_branch_grant", parameters, "table1", out param017);
			if (!string.IsNullOrWhiteSpace(param017))
			{
				result.sErrCode = ((int)ErrorCode.SpareCashDataRefreshFail).ToStringEx();   //2006
				result.bResult = false;
				result.errMsg = param017;
				return result;
			}
			VipBenefitsResult vipBen = new VipBenefitsResult();
			// Having no result table still counts as success, and an empty VipBenefitsResult is
			// returned as JSON.
			if (dsr == null || dsr.Tables == null || dsr.Tables.Count <= 0)
			{
				result.oResult = JsonHelp.ToString<VipBenefitsResult>(vipBen);
				result.bResult = true;
				result.errMsg = "获取完成,无数据";
				return result;
			}
			DataTable dtb = dsr.Tables[0];

			// When several rows come back, the last one's grant values win. softid is set to -7
			// inside the loop, so it stays unset when the table has no rows.
			foreach (DataRow dr in dtb.Rows)
			{
				vipBen.softid = -7;
				vipBen.grant_integral = dr["grant_integral"].ToStringEx();
				vipBen.grant_lq = dr["grant_lq"].ToStringEx();
				vipBen.grant_spare = dr["grant_spare"].ToStringEx();
				vipBen.grant_zk = dr["grant_zk"].ToStringEx();

			}
			result.oResult = JsonHelp.ToString<VipBenefitsResult>(vipBen);
			result.sErrCode = ((int)ErrorCode.Success).ToStringEx();   //1000
            result.errMsg = "成功！";
			result.bResult = true;
			return result;
		}
	}
}
