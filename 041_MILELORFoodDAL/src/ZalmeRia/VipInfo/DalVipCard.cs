/*
 * Runs the database work for VIP member cards: looking up card and member numbers, issuing a
 * replacement card, stopping or reporting a card lost, and logging card operations. Each write
 * method builds a list of CommandInfo items, usually a vip_card change, a vip_info change and a
 * vip_flow log row, and passes the whole list to a single DbHelper call created for the same
 * softid, so the log row is submitted together with the change it records. SupplementMagVipCardNo
 * first runs MagVipExistCardNo, which chains the three Exists lookups, and builds commands only
 * when none of them matches. Callers supply flow_id, which GetMaxFlow can produce. The write
 * methods other than Update report failure through BizResult instead of throwing; the lookup
 * methods do not catch.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia.VipInfo
{
	/// <summary>
	/// 数据访问类:Vip卡片表
	/// </summary>
    public class DalVipCard : VipCardCommon, IDalVipCard
	{
		/// <summary>
		/// 获取最大的流水号
		/// </summary>
        public int GetMaxFlow(int softid)
		{
			// isnull runs per row inside max, so rows with a null flow_id count as 0; if the
			// highest flow_id for this softid is 41 the query yields 42, and the caller passes
			// that value back in as flow_id.
			string strSql="select max( isnull(flow_id,0))+1 from vip_flow where softid="+softid;
			return Utils.ToIntEx(new DbHelper(softid).GetSingle(strSql));
		}
        /// <summary>
        /// Counts vip_card rows with the given softid and card number through typed parameters, and
        /// leaves the true/false decision to DbHelper.Exists; unlike the three string-built lookups
        /// below, it takes a plain int softid.
        /// </summary>
        public bool Exists(int softid, string card_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from vip_card");
            strSql.Append(" where softid=@softid and card_no=@card_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@card_no", SqlDbType.VarChar,30)			};
            parameters[0].Value = softid;
            parameters[1].Value = card_no;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 判断是否存在会员卡号
		/// </summary>
        public bool Exists_MagCard(int? softid, string vip_no)
        {
            // Compares the given number with the member number (vip_no) column of vip_info, not
            // with a card column, so it tells whether a card number collides with an existing
            // member number.
            string where = string.Format(" softid={0} and vip_no='{1}'", softid, EscapeSql(vip_no)); 
            // A null softid throws InvalidOperationException at .Value before any query runs;
            // inside MagVipExistCardNo that lands in the general catch and becomes error code
            // 2002.
            if (new DbHelper(softid.Value).GetCount(softid.Value,"vip_info",where) > 0)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// 判断是否存在此会员卡号
		/// </summary>
        public bool ExistsVipCardNo(int? softid,string card_no)
        {
            // Same pattern as Exists_MagCard but against vip_card.card_no, the table of issued
            // cards; the value is quote-escaped because it is spliced into a quoted literal.
            string where = string.Format(" softid={0} and card_no='{1}'", softid, EscapeSql(card_no)); 
            if (new DbHelper(softid.Value).GetCount(softid.Value, "vip_card", where) > 0)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// 判断是否存在主卡磁卡号
		/// </summary>
        public bool ExistsVipInId(int? softid, string card_no)
        {
            // Checks the vipin_id column of vip_info, the card number currently linked to a
            // member, so a card already attached to any member is also rejected.
            string where = string.Format(" softid={0} and vipin_id='{1}'", softid, EscapeSql(card_no));
            if (new DbHelper(softid.Value).GetCount(softid.Value, "vip_info", where) > 0)
            {
                return true;
            }
            return false;
        }
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example O'Neil becomes O''Neil; null stays null, and string.Format then writes it as
            // an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
		/// <summary>
		/// 判断是能补卡
		/// </summary>
		private BizResult MagVipExistCardNo(int? softid,string cardNo)
		{
			// Starts as a failure so that any path which does not explicitly succeed, including
			// both catch blocks, returns bResult false.
			BizResult result = new BizResult();
            result.bResult = false;
			result.errMsg = "失败";
            try
            {
                // Order of checks: a match with a member number gives the "不予换卡" message; only
                // when that passes are issued cards and linked cards checked, and both must be
                // absent for bResult to become true.
                if (!Exists_MagCard(softid, cardNo))
                {
                    if (!ExistsVipCardNo(softid,cardNo) && !ExistsVipInId(softid, cardNo))
                    {
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "您输入的磁卡号已存在,请重新输入!";
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "存在会员号跟磁卡号一致,不予换卡!";
                }
            }
            catch (SqlException ex)
            {
                // Both catch blocks log the exception and keep bResult false; 2001 marks a
                // SqlException, 2002 any other exception, and both share the same user message.
                Log.WriteLog(typeof(DalVipCard), ex);
                result.sErrCode = Utils.ToStringEx(2001);
                result.errMsg = "数据库异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalVipCard), ex);
                result.sErrCode = Utils.ToStringEx(2002);
                result.errMsg = "数据库异常";

            }
            return result;
        }
		/// <summary>
		/// 补卡
		/// </summary>
        public BizResult SupplementMagVipCardNo(vip_cardParam vip_card, string flow_id)
		{
			BizResult result = new BizResult();
            result.bResult = false;
			result.errMsg = "失败";
			try
			{
                // The validation result replaces the local one, so on rejection the caller
                // receives the exact message chosen by MagVipExistCardNo.
                result = MagVipExistCardNo(vip_card.softid, vip_card.card_no);
                if (!result.bResult)
                {
                    return result;
                }
                else
                {
                    // Three commands are queued in this order: create the new card, point the
                    // member's vipin_id at it, then write the log row; none runs until the list is
                    // executed below.
                    List<CommandInfo> list = new List<CommandInfo>();
                    StringBuilder strSql_card = new StringBuilder();
                    strSql_card.Append("insert into vip_card (softid,card_no,card_status,org_card) VALUES (");
                    strSql_card.AppendFormat("{0},", vip_card.softid);
                    strSql_card.AppendFormat("'{0}',", EscapeSql(vip_card.card_no));
                    // New cards are inserted with status '01', while the stop and lost-card paths
                    // set '00'.
                    strSql_card.Append("'01',");
                    strSql_card.AppendFormat("'{0}')", EscapeSql(vip_card.org_card));
                    string sql_card = strSql_card.ToString();
                    list.Add(new CommandInfo() { CommandText = sql_card, cmdType = CommandType.Text });
                    // The format indexes are out of order on purpose: {2} is the new card number
                    // written into vipin_id, {0} and {1} select the member row by softid and
                    // vip_no.
                    string sql_in = string.Format("UPDATE vip_info set vipin_id='{2}' where softid={0} and vip_no='{1}'", vip_card.softid, EscapeSql(vip_card.vip_no), EscapeSql(vip_card.card_no));
                    list.Add(new CommandInfo() { CommandText = sql_in, cmdType = CommandType.Text });
                    StringBuilder strSql_flow = new StringBuilder();
                    strSql_flow.Append("insert into vip_flow ( softid,flow_id, vip_no,branch_no ,jh_no,oper_date  ,  oper_id ,  oper_type ,");
                    strSql_flow.Append("vip_integral , vip_amt  , spare_cash  ,sheet_no , oper_txt  ) VALUES (");
                    strSql_flow.AppendFormat("{0},", vip_card.softid);
                    // int.Parse throws FormatException for a non-numeric flow_id; the general
                    // catch below turns that into error code 2002 before anything is written.
                    strSql_flow.AppendFormat("{0},", int.Parse(flow_id));
                    strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.vip_no));
                    strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.branch_no));
                    strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.jh_no));
                    // DateTime.Now is turned into text by the current culture's default format and
                    // quoted, so the database must be able to parse that form as a date.
                    strSql_flow.AppendFormat("'{0}',", DateTime.Now);
                    strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.oper_id));
                    strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.oper_type));
                    // vip_integral, vip_amt and spare_cash are logged as 0 and sheet_no as an
                    // empty string, because a card operation moves no points or money.
                    strSql_flow.Append("0,");
                    strSql_flow.Append("0,");
                    strSql_flow.Append("0,");
                    strSql_flow.Append("'',");
                    strSql_flow.AppendFormat("'{0}')", EscapeSql(vip_card.oper_txt));
                    string sql_flow = strSql_flow.ToString();
                    list.Add(new CommandInfo() { CommandText = sql_flow, cmdType = CommandType.Text });
                    // The boolean returned by NewExecuteSqlTran alone decides success; on false
                    // the failure message is returned with bResult still false.
                    if (new DbHelper(vip_card.softid).NewExecuteSqlTran(list))
                    {
                        result.errMsg = "新建卡成功！";
                        result.bResult = true;
                    }
                    else
                    {
                        result.errMsg = "新建卡失败！";
                        return result;
                    }
                }
			}
			catch(SqlException ex)
			{
                Log.WriteLog(typeof(DalVipCard), ex);
                result.sErrCode = Utils.ToStringEx(2001);
				result.errMsg = "数据库异常";
			}
			catch(Exception ex) 
			{
                Log.WriteLog(typeof(DalVipCard), ex);
                result.sErrCode = Utils.ToStringEx(2002);
				result.errMsg = "数据库异常";

			}
			return result;
		}
		/// <summary>
		/// 停用会员卡
		/// </summary>
        public BizResult StopMagVipCardNo(vip_cardParam vip_card, string flow_id)
		{
			BizResult result = new BizResult();
            result.bResult = false;
			result.errMsg = "失败";
			try
			{
                List<CommandInfo> list = new List<CommandInfo>();
                string card_strSql = string.Empty;
                // The card update is queued only when the card exists in vip_card, so the list
                // holds two or three commands; the member status change and log row are always
                // queued.
                if (ExistsVipCardNo(vip_card.softid, vip_card.card_no))
                {
                    card_strSql = string.Format("update vip_card set card_status='00'  where softid={0} and card_no='{1}'", vip_card.softid, EscapeSql(vip_card.card_no));
                    list.Add(new CommandInfo() { CommandText = card_strSql, cmdType = CommandType.Text });
                }
                // Status '00' is set on the member row as well as on the card, which is the "并停用"
                // part of the log text below.
                string info_strSql = string.Format("UPDATE vip_info set vip_status='00'  where softid={0} and vip_no='{1}'", vip_card.softid, EscapeSql(vip_card.vip_no));
                list.Add(new CommandInfo() { CommandText = info_strSql, cmdType = CommandType.Text });
                StringBuilder strSql_flow = new StringBuilder();
                strSql_flow.Append("insert into vip_flow ( softid,flow_id, vip_no,branch_no ,jh_no,oper_date  ,  oper_id ,  oper_type ,");
                strSql_flow.Append("vip_integral , vip_amt  , spare_cash  ,sheet_no , oper_txt  ) VALUES (");
                strSql_flow.AppendFormat("{0},", vip_card.softid);
                strSql_flow.AppendFormat("{0},", int.Parse(flow_id));
                strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.vip_no));
                strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.branch_no));
                strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.jh_no));
                strSql_flow.AppendFormat("'{0}',", DateTime.Now);
                strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.oper_id));
                strSql_flow.AppendFormat("'{0}',", EscapeSql(vip_card.oper_type));
                strSql_flow.Append("0,");
                strSql_flow.Append("0,");
                strSql_flow.Append("0,");
                strSql_flow.Append("'',");
                // The whole log text, including the embedded card number, goes through EscapeSql,
                // so a quote inside card_no cannot end the literal early.
                strSql_flow.AppendFormat("'{0}')", EscapeSql("挂失：1.停用会员卡号" + vip_card.card_no + ";2.取消会员关联卡号,并停用"));
                string flow_strSql = strSql_flow.ToString();
                list.Add(new CommandInfo() { CommandText = flow_strSql, cmdType = CommandType.Text });
                // Same outcome rule as SupplementMagVipCardNo: the boolean from NewExecuteSqlTran
                // sets bResult and picks the lost-card message.
                if (new DbHelper(vip_card.softid).NewExecuteSqlTran(list))
                {
                    result.errMsg = "会员卡挂失成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "会员卡挂失失败！";
                    return result;
                }
			}
			catch(SqlException ex)
			{
                Log.WriteLog(typeof(DalVipCard), ex);										
                result.sErrCode = Utils.ToStringEx(2001);
				result.errMsg = "数据库异常";
			}
			catch(Exception ex) 
			{
                Log.WriteLog(typeof(DalVipCard), ex);
                result.sErrCode = Utils.ToStringEx(2002);
				result.errMsg = "数据库异常";

			}
			return result;
		}
        /// <summary>
        /// Unlike the methods above, uses parameterized commands and ExecuteSqlTran, which returns
        /// a number instead of a boolean; the commands queued depend on oper_type.
        /// </summary>
        public BizResult Add(vip_cardParam model, string flow_id)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> arryCmdInfo = new List<CommandInfo>();
            BizResult result = new BizResult();
            try
            {
                // For oper_type "84" or "82" a new card is recorded together with the member link
                // and log row; for "81" or "83" only the log row is written.
                if (model.oper_type == "84" || model.oper_type == "82")
                {
                    // Existence is checked only against vip_card here, not against the vip_info
                    // columns that MagVipExistCardNo also checks.
                    if (!this.Exists(model.softid, model.card_no))
                    {
                        strSql.Append("insert into vip_card(");
                        strSql.Append("softid,card_no,card_status,org_card)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@card_no,@card_status,@org_card)");

                        parameters = new SqlParameter[]{
					        new SqlParameter("@softid", SqlDbType.Int,4),
					        new SqlParameter("@card_no", SqlDbType.VarChar,30),
					        new SqlParameter("@card_status", SqlDbType.VarChar,2),
					        new SqlParameter("@org_card", SqlDbType.VarChar,30)};
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.card_no;
                        parameters[2].Value = model.card_status;
                        parameters[3].Value = model.org_card;
                        cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                        arryCmdInfo.Add(cmdInfo);

                        strSql = new StringBuilder();
                        strSql.Append("UPDATE vip_info set vipin_id=@vipin_id"); 
                        strSql.Append(" where softid=@softid and vip_no=@vip_no ");
                        parameters = new SqlParameter[]{
					        new SqlParameter("@softid", SqlDbType.Int,4),
					        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					        new SqlParameter("@vipin_id", SqlDbType.VarChar,30)};
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.vip_no;
                        parameters[2].Value = model.card_no;
                        cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                        arryCmdInfo.Add(cmdInfo);

                        strSql = new StringBuilder();
                        strSql.Append("insert into vip_flow(");
                        strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
                        parameters = new SqlParameter[]{
					        new SqlParameter("@softid", SqlDbType.Int,4),
					        new SqlParameter("@flow_id", SqlDbType.Int,4),
					        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					        new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					        new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                        parameters[0].Value = model.softid;
                        // flow_id stays a string on an Int parameter, so it is converted only when
                        // the command runs; a non-numeric value then fails at execution and
                        // reaches the catch as ex.Message.
                        parameters[1].Value = flow_id;
                        parameters[2].Value = model.vip_no;
                        parameters[3].Value = model.branch_no;
                        parameters[4].Value = model.jh_no;
                        parameters[5].Value = DateTime.Now;
                        parameters[6].Value = model.oper_id;
                        parameters[7].Value = model.oper_type;
                        // The decimal columns receive the string "0", converted at execution like
                        // flow_id, and sheet_no is empty, matching the string-built log rows
                        // above.
                        parameters[8].Value = "0";
                        parameters[9].Value = "0";
                        parameters[10].Value = "0";
                        parameters[11].Value = "";
                        parameters[12].Value = model.oper_txt;
                        cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                        arryCmdInfo.Add(cmdInfo);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "已经存在该卡号了";
                    }
                }
                else if (model.oper_type == "81" || model.oper_type == "83")
                {
                    // This branch writes only the vip_flow log row and changes no card or member
                    // data.
                    strSql.Append("insert into vip_flow(");
                    strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
                    parameters = new SqlParameter[]{
					        new SqlParameter("@softid", SqlDbType.Int,4),
					        new SqlParameter("@flow_id", SqlDbType.Int,4),
					        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					        new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					        new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = flow_id;
                    parameters[2].Value = model.vip_no;
                    parameters[3].Value = model.branch_no;
                    parameters[4].Value = model.jh_no;
                    parameters[5].Value = DateTime.Now;
                    parameters[6].Value = model.oper_id;
                    parameters[7].Value = model.oper_type;
                    parameters[8].Value = "0";
                    parameters[9].Value = "0";
                    parameters[10].Value = "0";
                    parameters[11].Value = "";
                    parameters[12].Value = model.oper_txt;
                    cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                    arryCmdInfo.Add(cmdInfo);
                }

                // Any positive count from ExecuteSqlTran counts as success; zero or less sets
                // bResult false without setting errMsg.
                if (new DbHelper(model.softid).ExecuteSqlTran(arryCmdInfo) > 0)
                {
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; nothing is logged and no sErrCode is set,
                // unlike the other write methods.
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public BizResult Update(vip_cardParam model, string flow_id)
        {
            // Has no try/catch, so database or conversion errors reach the caller as exceptions
            // rather than as a BizResult.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> arryCmdInfo = new List<CommandInfo>();
            BizResult result = new BizResult();

            // 挂失
            strSql = new StringBuilder();
            // Marks the card '00' without first checking that it exists; if no row matches, this
            // update simply changes nothing.
            strSql.Append("update vip_card set card_status='00'");
            strSql.Append(" where softid=@softid and card_no=@card_no ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@card_no", SqlDbType.VarChar,30)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.card_no;
            cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            arryCmdInfo.Add(cmdInfo);

            strSql = new StringBuilder();
            // Clears the member's linked card by setting vipin_id to an empty string, but leaves
            // vip_status unchanged, unlike StopMagVipCardNo.
            strSql.Append("UPDATE vip_info set vipin_id=''");
            strSql.Append(" where softid=@softid and vip_no=@vip_no ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            arryCmdInfo.Add(cmdInfo);

            strSql = new StringBuilder();
            strSql.Append("insert into vip_flow(");
            strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            parameters[1].Value = flow_id;
            parameters[2].Value = model.vip_no;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.jh_no;
            parameters[5].Value = DateTime.Now;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.oper_type;
            parameters[8].Value = "0";
            parameters[9].Value = "0";
            parameters[10].Value = "0";
            parameters[11].Value = "";
            // The log text is fixed apart from the card number and ignores model.oper_txt; as a
            // parameter value it needs no quote escaping.
            parameters[12].Value = "挂失：1.停用会员卡号" + model.card_no + ";2.取消会员关联卡号";
            cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            arryCmdInfo.Add(cmdInfo);


            // A positive count from ExecuteSqlTran selects the success message; zero or less
            // selects the failure message, and both set bResult accordingly.
            if (new DbHelper(model.softid).ExecuteSqlTran(arryCmdInfo) > 0)
            {
                result.bResult = true;
                result.errMsg = "会员卡挂失成功！";
            }
            else
            {
                result.bResult = false;
                result.errMsg = "会员卡挂失失败！";
            }

            return result;
        }

	}
}
