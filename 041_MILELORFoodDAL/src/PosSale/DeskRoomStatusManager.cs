/*
 * Reads and writes the bi_deskroom_status table, whose rows link a table (dr_no) within a softid
 * and branch_jg to an order sheet_no, a main table (maindr_no), a main_flag, a status and guest
 * counts. Query methods run straight away through DBHelperMySQL and return a DataTable, a model
 * list built by ToModel, a string or a bool. Most update methods only assemble a CommandInfo (SQL
 * text plus parameters), so the caller decides when to run it and what else to run with it. Two of
 * these updates match on the stored sign_time and write a fresh timestamp, so such a command
 * changes nothing once another writer has changed sign_time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// Implements IDeskRoomStatusManager for MySQL on top of DeskRoomStatusCommon. The SqlParameter
    /// overload of Delete throws, so callers must use the MySqlParameter overload.
    /// </summary>
    public class DeskRoomStatusManager : DeskRoomStatusCommon, MILELOR.Food.DAL.Interface.IDeskRoomStatusManager
    {
        /// <summary>
        /// A null value stays null, and both string concatenation and string.Format turn it into
        /// nothing, so the SQL gets ''. Any other value goes through MySqlHelper.EscapeString so
        /// its quotes cannot end the single-quoted literal it is placed in.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Builds a count query for rows of this table and sheet whose main_flag is '2' but does
        /// not run it. IsMainDesk runs it, and callers can also batch the returned command.
        /// </summary>
        public CommandInfo IsMainDeskCommand(int? softid, string branch_jg, string dr_no, string sheet_no)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            CommandInfo cmd = new CommandInfo();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_status");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no and sheet_no=@sheet_no and main_flag='2' ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};

            // softid.Value throws InvalidOperationException when softid is null, so a value is
            // required despite the nullable type.
            parameters[0].Value = softid.Value;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;
            parameters[3].Value = sheet_no;
            cmd.cmdType = CommandType.Text;
            cmd.CommandText = strSql.ToString();
            cmd.MyParameters = parameters;

            return cmd;
        }


        /// <summary>
        /// 一个手机4个位的桌台只能有一个点餐主台
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool IsMainDesk(int? softid, string branch_jg, string dr_no, string sheet_no)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // Runs the command from IsMainDeskCommand, so the check and any batched use share one
            // query definition.
            return DBHelperMySQL.Exists(IsMainDeskCommand(softid, branch_jg, dr_no, sheet_no));
        }

        /// <summary>
        /// The filter uses sheet_no and dr_no only. softid appears only in the debug log line.
        /// </summary>
        private DataTable GetDeskRoomStatedt(int? softid, string sheet_no, string dr_no)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            DataTable result = null;
            string strSql = string.Empty;
            try
            {
                strSql = "  select * from bi_deskroom_status where sheet_no='" + EscapeSql(sheet_no) + "' and dr_no='" + EscapeSql(dr_no) + "'";
                result = DBHelperMySQL.QueryTable(strSql);
            }
            catch (Exception ex)
            {
                // Failures are logged together with the SQL text and then swallowed, so callers
                // get null instead of an exception and must allow for a null table.
                Log.WriteLog(typeof(MILELOR.Food.DAL.PosSale.DeskRoomStatusManager), "SQL:" + strSql + "\r\n 错误信息：" + ex.Message);
            }

            return result;
        }

        public List<bi_deskroom_statusParam> GetDeskRoomState(int? softid, string sheet_no, string dr_no)
        {
            DataTable ds = GetDeskRoomStatedt(softid, sheet_no, dr_no);
            return ToModel(ds);
        }

        public bi_deskroom_statusParam GetDeskRoomStateLast(int? softid, string sheet_no, string dr_no)
        {
            // LastOrDefault gives null when no row matches. The select has no ORDER BY, so with
            // several rows, "last" is whatever order the server returned.
            return GetDeskRoomState(softid, sheet_no, dr_no).LastOrDefault();
        }

        /// <summary>
        /// This overload filters by softid and sheet_no and, when rows exist, passes the table
        /// through three ToFieldCHNName lookups, each one taking the table returned by the one
        /// before.
        /// </summary>
        public bi_deskroom_statusParam GetDeskRoomState(int softid, string sheetNo)
        {
            string sql = "select * from bi_deskroom_status where  softid=" + softid + "  and  sheet_no='" + EscapeSql(sheetNo) + "'";
            var ds = DBHelperMySQL.QueryTable(sql);
            // If QueryTable returns null, the null-conditional chain yields null, the comparison
            // is false and the lookups are skipped.
            if (ds?.Rows?.Count > 0)
            {
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.create_user); //制单员
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.member); //会员
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.bi_area_cd); //业态名称
            }


            // When there were no rows, ToModel receives the table exactly as the query returned
            // it.
            return ToModel(ds).LastOrDefault();
        }

        /// <summary>
        /// Returns false and sets newdrno to "" when the lookup failed (null table) or found no
        /// rows. Otherwise returns true and sets newdrno to the dr_no stored in the first matching
        /// row.
        /// </summary>
        public bool CheckDeskRoomState(int? softid, string sheet_no, string dr_no, out string newdrno)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            DataTable ds = GetDeskRoomStatedt(softid, sheet_no, dr_no);
            if (ds == null || ds.Rows.Count <= 0)
            {
                newdrno = "";
                return false;
            }

            newdrno = Utils.ToStringEx(ds.Rows[0]["dr_no"]);
            return true;
        }

        /// <summary>
        /// Finds the group of tables linked to dr_no in two steps. First it looks for rows that
        /// name dr_no as their maindr_no with main_flag '3'. Only if that finds nothing does it
        /// read dr_no's own maindr_no and query that main table's group. If that maindr_no is
        /// blank, the empty or null first result is returned.
        /// </summary>
        private DataTable GetdrnoDT(int softid, string branch_no, string dr_no)
        {
            DataTable dt = DBHelperMySQL.QueryTable(string.Format(@"SELECT sheet_no,dr_no,softid,sign_time FROM bi_deskroom_status bds 
                   WHERE softid={0} and  bds.maindr_no='{1}' and branch_jg='{2}' AND main_flag='3'", softid, EscapeSql(dr_no), EscapeSql(branch_no)));
            if (dt == null || dt.Rows.Count <= 0)
            {
                string maindr_no = Utils.ToStringEx(DBHelperMySQL.GetSingle(string.Format(@"SELECT maindr_no FROM bi_deskroom_status WHERE softid={0} AND dr_no='{1}' and branch_jg='{2}'", softid, EscapeSql(dr_no), EscapeSql(branch_no))));
                // Example: dr_no "A02" has maindr_no "A01", and A01's own row has main_flag '2'.
                // The query returns A01 plus every table whose maindr_no is A01, leaving out A02
                // itself. If A01's main_flag is not '2', the subquery condition fails and no rows
                // come back.
                if (!string.IsNullOrWhiteSpace(maindr_no))
                {
                    //主台查询子台
                    dt = DBHelperMySQL.QueryTable(string.Format(@"SELECT sheet_no,dr_no,softid,sign_time FROM bi_deskroom_status
                                    WHERE softid={0} and branch_jg='{3}' AND (SELECT main_flag FROM bi_deskroom_status WHERE  softid={0} and branch_jg='{3}'  and  dr_no='{1}')='2'
                                    AND (dr_no='{1}'OR maindr_no='{1}') AND dr_no!='{2}'", softid, EscapeSql(maindr_no), EscapeSql(dr_no), EscapeSql(branch_no)));
                }
            }
            return dt;
        }
        /// <summary>
        /// 点餐审核打印根据子台找出同一批的点餐批台
        /// </summary>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetdrnoToModel(int softid, string branch_no, string dr_no)
        {
            DataTable dt = GetdrnoDT(softid, branch_no, dr_no);
            return ToModel(dt);
        }

        /// <summary>
        /// Builds, without running, an update that sets desk_status (default "FD") and puts
        /// real_amt into order_amt for the row matched by softid, branch_jg and dr_no. sheet_no is
        /// not checked.
        /// </summary>
        public CommandInfo Update(int? softid, string branch_jg, string dr_no, decimal? real_amt, string desk_status = "FD")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update  bi_deskroom_status set  desk_status=@desk_status,order_amt=@order_amt");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal),
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = desk_status;
            parameters[1].Value = real_amt;
            parameters[2].Value = softid;
            parameters[3].Value = branch_jg;
            parameters[4].Value = dr_no;
            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// Runs at once: sets desk_status from the model and resets man_nums and people_nums to 1
        /// for the matching table. Returns true only when at least one row was affected.
        /// </summary>
        public bool Update(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append(" desk_status=@desk_status,man_nums=1,people_nums=1 ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;

            int rows = Utils.ToIntEx(DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters));
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Also requires sheet_no to match, so the status changes only while the table is still
        /// bound to that sheet. As in IsMainDeskCommand, softid.Value throws when softid is null.
        /// </summary>
        public CommandInfo Update(int? softid, string branch_jg, string sheet_no, string dr_no, string desk_status = "FD")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set desk_status=@desk_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no and sheet_no=@sheet_no ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					 new MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = sheet_no;
            parameters[1].Value = desk_status;
            parameters[2].Value = softid.Value;
            parameters[3].Value = branch_jg;
            parameters[4].Value = dr_no;

            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// Recomputes order_amt from the sheet's pos_detail lines, matching rows by softid,
        /// sheet_no and the sign_time the caller read earlier. Example: lines with real_amt 30 and
        /// 20 and add_amt 5 give 50 + 5 = 55. A sheet with no lines gives 0 because of ifnull.
        /// </summary>
        public CommandInfo Update(pos_master master, bi_deskroom_statusParam deskStatus)
        {
            string sumSql = " (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid) ";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set");
            strSql.Append(" order_amt=" + sumSql + ",sign_time=@Newsign_time");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sign_time=@sign_time ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                    new MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                      new MySqlParameter("@Newsign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = deskStatus.sign_time;
            // The new timestamp becomes the row's sign_time. Any command still holding the old
            // value, including one built from the same deskStatus, then updates zero rows.
            parameters[3].Value = JsonHelp.GetTimeStamp();

            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// 点菜时点菜合台的信息
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public CommandInfo Update1(bi_deskroom_statusParam desk)
        {
            StringBuilder strSql = new StringBuilder();

            /////更新桌台，人数，主台标志，台位状态
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
                    new MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
                    new MySqlParameter("@people_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySqlParameter("@main_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
                    new MySqlParameter("@earnest_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal),
                    new MySqlParameter("@order_amt",SqlDbType.Decimal)
            };
            parameters[0].Value = desk.softid;
            parameters[1].Value = desk.sheet_no;
            parameters[2].Value = desk.dr_no;
            parameters[3].Value = desk.desk_status;
            // people_nums is filled from desk.man_nums, not from a people_nums value.
            parameters[4].Value = desk.man_nums;
            parameters[5].Value = desk.main_flag;
            parameters[6].Value = desk.earnest_amt;
            parameters[7].Value = desk.order_amt;

            strSql.Append("update bi_deskroom_status set ");
            strSql.Append(" people_nums=@people_nums, ");
            strSql.Append(" main_flag=@main_flag, ");
            strSql.Append(" desk_status=@desk_status, ");
            strSql.Append(" earnest_amt=@earnest_amt, ");
            strSql.Append(" order_amt=@order_amt ");
            strSql.Append(" where ");
            strSql.Append(" softid=@softid and dr_no=@dr_no and sheet_no=@sheet_no");
            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// Binds the table to SaleDesk.sheet_no and sets order_amt to the sum over that sheet's
        /// pos_detail lines. Only lines with sub_qty &gt; 0 and give_flag '0' are counted. The row
        /// must still carry SaleDesk.sign_time, and it receives a new one.
        /// </summary>
        public CommandInfo Update(pos_saledesk SaleDesk, bool Find = false)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;

            string sumSql = " (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            strSql.Append(@"update bi_deskroom_status set sheet_no=@sheet_no,desk_status=@desk_status,
                                        order_amt=" + sumSql + ",");
            // With Find set, the guest count is added onto the stored man_nums and people_nums
            // (NULL is taken as 0) instead of replaced, woman_nums and child_nums get nothing
            // added, and the table is locked with dr_lock=1.
            if (Find)
            {
                strSql.Append("woman_nums=ifnull(woman_nums,0)+@woman_nums,");
                strSql.Append("child_nums=ifnull(child_nums,0)+@child_nums,");
                strSql.Append("man_nums=ifnull(man_nums,0)+@man_nums,");
                strSql.Append("oper_id=@oper_id,");
                strSql.Append("dr_lock=1,");
                strSql.Append("earnest_amt=@earnest_amt,");
                strSql.Append("people_nums=ifnull(people_nums,0)+@people_nums,");
            }
            strSql.Append("sign_time=@Newsign_time where softid=@softid and dr_no=@dr_no and sign_time=@sign_time ");
            parameters = new MySqlParameter[] {
				    new MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
				    new MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
				    new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
				    new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
                    new MySqlParameter("@Newsign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                    new MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                    new MySqlParameter("@woman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySqlParameter("@child_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySqlParameter("@man_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
                    new MySqlParameter("@people_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySqlParameter("@earnest_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal)};
            parameters[0].Value = SaleDesk.sheet_no;
            // Only "BB" is written as given. Every other status, including null, is stored as
            // "FC".
            if (SaleDesk.desk_status == "BB")
            {
                parameters[1].Value = SaleDesk.desk_status;
            }
            else
            {
                parameters[1].Value = "FC";
            }
            parameters[2].Value = SaleDesk.softid;
            parameters[3].Value = SaleDesk.dr_no;
            parameters[4].Value = JsonHelp.GetTimeStamp();
            parameters[5].Value = SaleDesk.sign_time;
            parameters[6].Value = 0;
            parameters[7].Value = 0;
            // man_nums feeds both @man_nums and @people_nums. Example with Find true: stored
            // man_nums 2 and people_nums 3 plus SaleDesk.man_nums 4 give 6 and 7. With Find false,
            // these parameters are bound but the SQL does not use them, so the counts and the lock
            // stay as they were.
            parameters[8].Value = SaleDesk.man_nums;
            parameters[9].Value = SaleDesk.oper_id;
            parameters[10].Value = SaleDesk.man_nums;
            parameters[11].Value = SaleDesk.earnest_amt;
            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// 备份一份
        /// </summary>
        /// <param name="model"></param>
        public  CommandInfo Bak(bi_deskroom_statusParam model)
        {
            string sql = string.Format("delete from bi_deskroom_status_unionbak where softid={0} and branch_jg='{1}' and dr_no='{2}'", model.softid, EscapeSql(model.branch_jg), EscapeSql(model.dr_no));
            string sql2 = string.Format(" insert into bi_deskroom_status_unionbak select * from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}' ", model.softid, EscapeSql(model.branch_jg), EscapeSql(model.dr_no));
            try
            {
                DBHelperMySQL.ExecuteSql(sql);
                return new CommandInfo(null, sql2);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Produces its result through the two ref arguments and runs only the lookup query itself.
        /// If some row names this table as maindr_no with main_flag '0', the table's row is not
        /// deleted. Instead it is reset to blank values, zero counts, dr_lock '0' and main_flag
        /// '1'. Otherwise a delete command is produced.
        /// </summary>
        public void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref MySqlParameter[] parameters)
        {
            strSql = new StringBuilder();
            DataTable dt = DBHelperMySQL.QueryTable("  select * from bi_deskroom_status where softid=" + model.softid + " and branch_jg='" + EscapeSql(model.branch_jg) + "' and maindr_no='" + EscapeSql(model.dr_no) + "' and main_flag='0'");
            // The reset path is taken only when the lookup returned at least one row. A null table
            // falls through to the delete path.
            if (dt != null && dt.Rows.Count > 0)
            {
                strSql.Append(@"update bi_deskroom_status  set 
                                    desk_date = null,
	                                sect_no = '',
	                                desk_status = '',
	                                woman_nums = 0,
	                                child_nums = 0,
	                                man_nums = 0,
	                                order_amt = 0,
	                                oper_id = '',
	                                people_nums = 0,
	                                open_time = null,
	                                come_time = null,
	                                dr_memo = '',
	                                sheet_no = '',
	                                maindr_no = '',
	                                dr_lock = '0',
                                    sign_time='',
	                                main_flag = '1' where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no");
                parameters = new MySqlParameter[] {
	                            new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					            new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					            new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.dr_no;
                return;
            }

            strSql.Append("delete from bi_deskroom_status ");
            // Besides the row itself, this removes rows linked to it through maindr_no unless they
            // have main_flag '0' or a dr_no ending in '_A'. The underscore is escaped so LIKE
            // matches it literally.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and (dr_no=@dr_no or (maindr_no=@dr_no and main_flag!='0' and dr_no not like '%\\_A')) ");
            parameters = new MySqlParameter[]{
                    new MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
                    new MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
                    new MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.dr_no;

        }

        public void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref SqlParameter[] parameters)
        {
            // Always throws, whatever arguments it receives.
            throw new Exception("不适应于mysql");
        }

        /// <summary>
        /// Returns the sign_time of the first row for the sheet, or an empty string when there is
        /// none.
        /// </summary>
        public string Getsign_time(string sheet_no, int softid)
        {
            string sign_time = string.Empty;
            DataTable dt = DBHelperMySQL.QueryTable("select sign_time from bi_deskroom_status where sheet_no='" + EscapeSql(sheet_no) + "' and softid=" + softid);
            if (dt != null && dt.Rows.Count > 0)
            {
                sign_time = Utils.ToStringEx(dt.Rows[0]["sign_time"]);
            }
            return sign_time;
        }

        /// <summary>
        /// Looks up the sheet's rows with main_flag other than '3' and takes the first. Only when
        /// its dr_no differs from the one passed does the method return that dr_no and overwrite
        /// sign_time. Otherwise it returns "" and leaves sign_time unchanged. Example: the sheet
        /// sits on "B05" and the caller passes "B03", giving "B05" plus B05's sign_time. Passing
        /// "B05" gives "".
        /// </summary>
        public string Getdr_no(string sheet_no, int softid, string dr_no, ref string sign_time)
        {
            string Newdr_no = string.Empty;
            DataTable dt = DBHelperMySQL.QueryTable("select dr_no,sign_time from bi_deskroom_status where sheet_no='" + EscapeSql(sheet_no) + "' and softid=" + softid + " and main_flag!='3'");
            if (dt != null && dt.Rows.Count > 0 && dr_no != Utils.ToStringEx(dt.Rows[0]["dr_no"]))
            {
                Newdr_no = Utils.ToStringEx(dt.Rows[0]["dr_no"]);
                sign_time = Utils.ToStringEx(dt.Rows[0]["sign_time"]);
            }
            return Newdr_no;
        }

        /// <summary>
        /// 台位是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bool Exist(int softid, string branch_jg, string dr_no)
        {
            string strSql = string.Format(@"select count(1) from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}'", softid, EscapeSql(branch_jg), EscapeSql(dr_no));
            try
            {
                return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql)) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a row with desk_date NOW(), empty sect_no, dr_memo and sign_time, and with nums
        /// written to both man_nums and people_nums. Returns true when a row was inserted.
        /// </summary>
        public bool Add(int softid, string branch_jg, string dr_no, string desk_status, int nums)
        {
            string strSql = string.Format(@"insert into bi_deskroom_status
                                                    (softid,desk_date,branch_jg,sect_no,dr_no
                                                    ,desk_status,dr_memo,man_nums,people_nums,sign_time)
                                                    values
                                                    ({0},NOW(),'{1}','','{2}','{3}','',{4},{4},'')", softid, EscapeSql(branch_jg), EscapeSql(dr_no), EscapeSql(desk_status), nums);
            try
            {
                return DBHelperMySQL.ExecuteSql(strSql) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Besides the status and the counts, this clears sign_time to ''. A pending command built
        /// with the previous sign_time then no longer matches the row.
        /// </summary>
        public bool Update(int softid, string branch_jg, string dr_no, string desk_status, int nums)
        {
            string strSql = string.Format(@"update bi_deskroom_status set
                                                desk_status='{3}',man_nums={4},people_nums={4},sign_time=''
                                                where softid={0} and branch_jg='{1}' and dr_no='{2}'", softid, EscapeSql(branch_jg), EscapeSql(dr_no), EscapeSql(desk_status), nums);
            try
            {
                return DBHelperMySQL.ExecuteSql(strSql) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs Exist, then either Update or Add, as separate statements. For an existing table the
        /// result is Update's result, which is false when zero rows were affected.
        /// </summary>
        public bool AddOrUpdate(int softid, string branch_jg, string dr_no,string desk_status, int nums)
        {
            try
            {
                //判断台位是否存在
                //存在==》更新
                if (Exist(softid, branch_jg, dr_no))
                {
                    return Update(softid, branch_jg, dr_no, desk_status, nums);
                }
                //不存在==》添加
                return Add(softid, branch_jg, dr_no, desk_status, nums);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
