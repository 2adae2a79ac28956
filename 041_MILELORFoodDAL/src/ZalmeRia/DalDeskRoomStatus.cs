/*
 * Keeps the per-desk status rows in bi_deskroom_status in step with sale sheets in pos_master,
 * pos_detail and their child tables, for opening, joining, merging, splitting, moving and changing
 * desks. Most write methods first collect parameterised statements and commands from the Manager
 * helpers into a List<CommandInfo>, then pass the whole list to a DbHelper built from the softid,
 * which runs it as one transaction. Nothing is written until that final call, but the reads made
 * while building the list see the database as it stood before the batch. Merging copies both
 * sheets into the *_unionbak tables under one flowid and logs the pair in uniondeskflow. Splitting
 * reads that log, checks that item totals still match, and restores the copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using System.Data.Common;
using MySql.Data;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Holds no instance state. Each method builds a new DbHelper from the softid it is given, so
    /// separate calls share no connection or transaction. BakSale is the one exception to the batch
    /// pattern: it commits its own transaction while UnionDesk is still building its list.
    /// </summary>
    public class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_deskroom_statusParam model)
        {
            // drs becomes a quoted, comma-separated list for the IN clause in GetFinddt_status,
            // with the main desk first. For example, dr_no A01 with deskInfos A02 and A03 gives
            // 'A01','A02','A03'. SqlLiteral doubles any single quote inside each number so it
            // stays inside its literal.
            string drs = "'" + SqlLiteral(model.dr_no) + "'";
            // With null or empty deskInfos, only the main desk is checked and opened.
            if (model.deskInfos != null && model.deskInfos.Count > 0)
            {
                drs += ",'" + string.Join("','", model.deskInfos.Select(p => SqlLiteral(p.dr_no))) + "'";
            }
            // If any listed desk has dr_status '00' in bi_deskroom, Add returns false before any
            // command is built. No status row or sheet counter is then touched.
            if(GetFinddt_status(drs,model.softid))
                return false;
            // GetList only builds commands. It does query the database while choosing between
            // insert and update, but it writes nothing.
            List<CommandInfo> sqllist = GetList(model);

            // Every desk status command and the pos_sheetno command commit or fail together in
            // this one transaction.
            return  new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// Builds the commands that open the main desk, each linked desk in deskInfos, and the
        /// day's pos_sheetno counter. They are added in that order: main desk, then linked desks in
        /// list order, then the counter row. Add and WeCharAdd share it.
        /// </summary>
        private List<CommandInfo> GetList(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // The parameter's fields are copied into a bi_deskroomcs so that the main desk goes
            // through the same GetAddCmd path as the linked desks, which are already of that type.
            bi_deskroomcs info = new bi_deskroomcs
            {
                softid = model.softid,
                man_nums = model.man_nums,
                woman_nums = model.woman_nums,
                child_nums = model.child_nums,
                desk_date = model.desk_date,
                maindr_no = model.maindr_no,
                main_flag = model.main_flag,
                dr_memo = model.dr_memo,
                dr_no = model.dr_no,
                desk_status = model.desk_status,
                dr_name = model.dr_name,
                people_nums = model.people_nums,
                dr_lock = model.dr_lock,
                branch_jg = model.branch_jg,
                jh_no = model.jh_no,
                oper_txt = model.oper_txt,
                oper_id = model.oper_id,
                sheet_no = model.sheet_no,
                sect_no = model.sect_no,
                sect_name = model.sect_name,
                order_amt = model.order_amt,
                sign_time = model.sign_time,
                earnest_amt = model.earnest_amt,
                come_time = model.come_time
            };
            // GetAddCmd decides between update and insert for each desk by querying the table now.
            // The choice therefore reflects the rows as they were before this batch runs, not rows
            // added earlier in the same list.
            sqllist.Add(GetAddCmd(info));
            if (model.deskInfos != null && model.deskInfos.Count > 0)
            {
                // Linked desks are passed through as they are. None of the main model's counts,
                // memo or sheet values are copied onto them here.
                foreach (var item in model.deskInfos)
                {
                    sqllist.Add(GetAddCmd(item));
                }
            }
            // SheetNoManager.Exist, keyed by softid, branch, terminal jh_no and oper_txt, chooses
            // between updating today's pos_sheetno row and inserting a new one.
            if (Manager.SheetNoManager.Exist(model.softid, model.branch_jg, model.jh_no, model.oper_txt))
            {
                //更新订单流水号
                strSql = new StringBuilder();
                strSql.Append("update pos_sheetno set ");
                strSql.Append("max_flow=@max_flow");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date");
                parameters = new SqlParameter[]{
					new SqlParameter("@max_flow", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
                // max_flow is the last four characters of sheet_no after every 'R' has been
                // removed. For example, R000123 becomes 000123, which gives 0123. A sheet_no with
                // fewer than four characters left after removal makes Substring throw
                // ArgumentOutOfRangeException while the list is being built.
                parameters[0].Value = model.sheet_no.Replace("R", "").Substring(model.sheet_no.Replace("R", "").Length - 4, 4);
                parameters[1].Value = model.softid;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.jh_no;
                // The counter row is keyed by today's date from DateTimeEx.GetNowDate, together
                // with softid, branch and terminal.
                parameters[4].Value = DateTimeEx.GetNowDate;
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            }
            else
            {
                // Reached when no counter row exists yet for this branch, terminal and day.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),	
                    new SqlParameter("@max_flow", SqlDbType.Int)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = DateTimeEx.GetNowDate;
                // Here max_flow is the last four characters of sheet_no as given, without removing
                // 'R'. For example, S000457 gives 0457. Fewer than four characters makes Substring
                // throw.
                parameters[4].Value = model.sheet_no.Substring(model.sheet_no.Length - 4, 4);

                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            }
            // The caller receives the list without it having been run, so it can either execute it
            // alone or combine it with other commands.
            return sqllist;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public List<CommandInfo> WeCharAdd(bi_deskroom_statusParam model)
        {
            // Returns the same commands Add would run, but skips the dr_status check and does not
            // execute them. The caller must put them into its own transaction.
            return GetList(model);
        }
        /// <summary>
        /// 获取增加开发的命令
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private CommandInfo GetAddCmd(bi_deskroomcs model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // now is the current time cut to whole seconds by formatting and parsing it back. It
            // is used for open_time in both branches and for desk_date.
            DateTime now = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            CommandInfo cmdInfo = new CommandInfo();
            // Exists matches on softid, branch_jg and dr_no. An existing status row is rewritten,
            // and a new desk gets an insert.
            if (Exists(model.softid, model.branch_jg, model.sect_no, model.dr_no))//桌台存在则修改
            {
                // Looks for rows that name this desk as their maindr_no and carry main_flag '0'.
                // softid is formatted into the text and dr_no is a parameter.
                string sql = "  select * from bi_deskroom_status where maindr_no=@dr_no and main_flag='0' and softid=" + model.softid.ToString();
                DataTable dt=  new DbHelper(model.softid).QueryTable(sql, NewParam("@dr_no", model.dr_no));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If at least one such row exists, this desk is written with main_flag '1'.
                    // The change is made on the object passed in, so a caller that reuses the
                    // object afterwards sees '1'.
                    model.main_flag = "1";
                }
                strSql = new StringBuilder();
                strSql.Append("update bi_deskroom_status set ");
                strSql.Append("desk_status=@desk_status,");
                strSql.Append("woman_nums=@woman_nums,");
                strSql.Append("child_nums=@child_nums,");
                strSql.Append("man_nums=@man_nums,");
                strSql.Append("order_amt=@order_amt,");
                strSql.Append("oper_id=@oper_id,");
                strSql.Append("people_nums=@people_nums,");
                strSql.Append("open_time=@open_time,");
                strSql.Append("come_time=@come_time,");
                strSql.Append("dr_memo=@dr_memo,");
                strSql.Append("sheet_no=@sheet_no,");
                strSql.Append("maindr_no=@maindr_no,");
                strSql.Append("dr_lock=@dr_lock,");
                strSql.Append("desk_date=@desk_date,");
                strSql.Append("branch_jg=@branch_jg,");
                strSql.Append("sect_no=@sect_no,");
                strSql.Append("main_flag=@main_flag,");
                strSql.Append("sign_time=@Newsign_time");
                // The WHERE clause requires the stored sign_time to equal the caller's value, so a
                // caller holding a stale sign_time updates no row. Only softid, dr_no and
                // sign_time are matched, not branch_jg. On a match, sign_time is replaced with a
                // new timestamp.
                strSql.Append(" where softid=@softid and dr_no=@dr_no and sign_time=@sign_time ");
                parameters = new SqlParameter[]{
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13)};
                parameters[0].Value = model.desk_status;
                parameters[1].Value = model.woman_nums;
                parameters[2].Value = model.child_nums;
                parameters[3].Value = model.man_nums;
                parameters[4].Value = model.order_amt;
                parameters[5].Value = model.oper_id;
                parameters[6].Value = model.people_nums;
                // open_time and desk_date (parameter 14) both take now rather than the model's
                // values.
                parameters[7].Value = now;
                parameters[8].Value = model.come_time;
                parameters[9].Value = model.dr_memo;
                parameters[10].Value = model.sheet_no;
                parameters[11].Value = model.maindr_no;
                parameters[12].Value = model.dr_lock;
                parameters[13].Value = model.softid;
                parameters[14].Value = now;
                parameters[15].Value = model.branch_jg;
                parameters[16].Value = model.sect_no;
                parameters[17].Value = model.dr_no;
                parameters[18].Value = model.main_flag;
                // The new sign_time comes from JsonHelp.GetTimeStamp(). Later updates to this row
                // must present this value to match.
                parameters[19].Value = JsonHelp.GetTimeStamp();
                // A null or empty sign_time is sent as an empty string, so it matches only a row
                // whose stored sign_time is also empty.
                parameters[20].Value = string.IsNullOrEmpty(model.sign_time) ? "" : model.sign_time;

                cmdInfo = new CommandInfo(strSql.ToStringEx(), parameters);
            }
            else//桌台不存在则新增
            {
                // New rows also write earnest_amt, which the update branch leaves as it is.
                strSql = new StringBuilder();
                strSql.Append("insert into bi_deskroom_status(");
                strSql.Append("softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,@woman_nums,@child_nums,@man_nums,@order_amt,@oper_id,@people_nums,@open_time,@come_time,@dr_memo,@sheet_no,@maindr_no,@dr_lock,@main_flag,@sign_time,@earnest_amt)");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@earnest_amt", SqlDbType.Decimal,13)};
                parameters[0].Value = model.softid;
                parameters[1].Value = now;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.sect_no;
                parameters[4].Value = model.dr_no;
                // An inserted row always starts with desk_status "BC", whatever model.desk_status
                // holds.
                parameters[5].Value = "BC";
                parameters[6].Value = model.woman_nums;
                parameters[7].Value = model.child_nums;
                parameters[8].Value = model.man_nums;
                parameters[9].Value = model.order_amt;
                parameters[10].Value = model.oper_id;
                parameters[11].Value = model.people_nums;
                parameters[12].Value = now;
                parameters[13].Value = model.come_time;
                parameters[14].Value = model.dr_memo;
                parameters[15].Value = model.sheet_no;
                parameters[16].Value = model.maindr_no;
                parameters[17].Value = model.dr_lock;
                parameters[18].Value = model.main_flag;
                // The new row's first sign_time is a fresh timestamp. The caller's sign_time is
                // not used on insert.
                parameters[19].Value = JsonHelp.GetTimeStamp();
                parameters[20].Value = model.earnest_amt;
                cmdInfo = new CommandInfo(strSql.ToStringEx(), parameters);
            }
            return cmdInfo;
        }
        private void GetSheet(int softId, string branchNo, string jhNo)
        {
           pos_sheetnoParam param = new pos_sheetnoParam();
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool Exists(int softid, string branch_jg, string sect_no, string dr_no)
        {
            // Counts rows for softid, branch_jg and dr_no. The sect_no argument is not part of
            // this filter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_status");
            strSql.Append(" where softid =@softid and branch_jg=@branch_jg and dr_no=@dr_no "
                );
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;

            // The count query and its parameters go to DbHelper.Exists for the answer.
            return new MILELOR.DBUtility.DbHelper(softid).Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新桌台状态
        /// </summary>
        public bool Update(bi_deskroom_statusParam model)
        {
            // Writes the model's fields straight into one status row and runs the statement at
            // once, outside any batch. Unlike GetAddCmd, it does not check or renew sign_time and
            // leaves main_flag untouched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("desk_status=@desk_status,");
            strSql.Append("woman_nums=@woman_nums,");
            strSql.Append("child_nums=@child_nums,");
            strSql.Append("man_nums=@man_nums,");
            strSql.Append("order_amt=@order_amt,");
            strSql.Append("oper_id=@oper_id,");
            strSql.Append("people_nums=@people_nums,");
            strSql.Append("open_time=@open_time,");
            strSql.Append("come_time=@come_time,");
            strSql.Append("dr_memo=@dr_memo,");
            strSql.Append("sheet_no=@sheet_no,");
            strSql.Append("maindr_no=@maindr_no,");
            strSql.Append("dr_lock=@dr_lock");
            // All five key columns must match, including desk_date and sect_no. A caller whose
            // desk_date differs from the stored one updates nothing.
            strSql.Append(" where softid=@softid and desk_date=@desk_date and branch_jg=@branch_jg and sect_no=@sect_no and dr_no=@dr_no "
                );
            SqlParameter[] parameters = {
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.woman_nums;
            parameters[2].Value = model.child_nums;
            parameters[3].Value = model.man_nums;
            parameters[4].Value = model.order_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = model.people_nums;
            parameters[7].Value = model.open_time;
            parameters[8].Value = model.come_time;
            parameters[9].Value = model.dr_memo;
            parameters[10].Value = model.sheet_no;
            parameters[11].Value = model.maindr_no;
            parameters[12].Value = model.dr_lock;
            parameters[13].Value = model.softid;
            parameters[14].Value = model.desk_date;
            parameters[15].Value = model.branch_jg;
            parameters[16].Value = model.sect_no;
            parameters[17].Value = model.dr_no;

            // Returns what ExecuteSql reports for this single statement.
            return new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 桌台合并
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool UnionDesk(bi_deskroom_statusParam model, out string ErrMsg)
        {
            // Merges the sheet on maindr_no (mainsheet_no) into the sheet on dr_no (sheet_no). It
            // clears the source desk, moves the source items, payments and master to the target
            // sheet, sets the target desk's status and combined deposit, repoints any online
            // order, logs the merge and backs up both sheets. When isNew is false, nothing is
            // built and an empty list goes to NewExecuteSqlTran.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            PosSaleParam OrgPosSaleParam = null;
            CommandInfo cmdInfo = null;


            //合并前对被合并的单据备份
            decimal earnest_amt = 0;
            // earnest_amt starts with the caller's deposit and later adds the deposit stored on
            // the target desk. For example, 50 passed in plus 30 on the row gives 80.
            // Convert.ToDecimal turns a null value into 0.
            earnest_amt += Convert.ToDecimal(model.earnest_amt);
            
            ErrMsg = string.Empty;
            if (model.isNew)
            {

                //获取其它桌台订单信息
                List<CommandInfo> cmd = GetOrgDesk(model.softid, model.branch_jg, model.maindr_no, model.mainsheet_no, ref OrgPosSaleParam);
                // Items, payments and the master are moved only when GetOrgDesk produced at least
                // one command.
                if (cmd != null && cmd.Count > 0)//先清空另外一个桌
                {
                    sqllist.AddRange(cmd);
                    if (OrgPosSaleParam != null && OrgPosSaleParam.master != null)
                    {
                        // The source master takes the sign_time from model.master before
                        // GetNewDesk rewrites it for the target sheet.
                        OrgPosSaleParam.master.sign_time = model.master.sign_time;
                    }
                    // When OrgPosSaleParam is null there is nothing to move. Any error reported by
                    // GetNewDesk, such as an item whose sign_time changed, ends the merge with
                    // false before anything is written.
                    List<CommandInfo> newCmd = OrgPosSaleParam == null ? null : GetNewDesk(model.softid, OrgPosSaleParam, model.sheet_no, model.dr_no, out ErrMsg);
                    if (!string.IsNullOrEmpty(ErrMsg))
                    {
                        return false;
                    }
                    if (newCmd != null && newCmd.Count > 0)//插到另外一个桌
                    {
                        sqllist.AddRange(newCmd);
                    }
                }
                // The target's status is "BB" if the source desk's status was "BB". Otherwise it
                // is "FC" if the source sale has a master, and "BC" if neither applies.
                string desk_status = "";
                if (OrgPosSaleParam != null && OrgPosSaleParam.deskStatus!=null && OrgPosSaleParam.deskStatus.desk_status=="BB")
                {
                    desk_status = "BB";
                }
                else if (OrgPosSaleParam != null && OrgPosSaleParam.master!=null)
                {
                    desk_status = "FC";
                }
                else
                {
                    desk_status= "BC";
                }
                // GetDeskRoom_Status reads the target desk's current row. A found row adds its
                // stored deposit to the running total.
                var deskroom_status = GetDeskRoom_Status(model);
                if(deskroom_status!=null)
                {
                    earnest_amt += Convert.ToDecimal(deskroom_status.earnest_amt);
                }
                strSql = new StringBuilder();
                strSql.Append("update bi_deskroom_status set ");
                // Only these fields go to the status update. man_nums takes people_nums, and
                // earnest_amt takes the combined deposit.
                pos_saledesk newsale = new pos_saledesk
                {
                    sheet_no = model.sheet_no,
                    softid = model.softid,
                    dr_no = model.dr_no,
                    sign_time = model.sign_time,
                    man_nums = model.people_nums,
                    oper_id = model.oper_id,
                    desk_status = desk_status,
                    earnest_amt = earnest_amt
                };
                // A null command from DeskRoomStatusManager.Update adds nothing to the batch.
                cmdInfo = Manager.DeskRoomStatusManager.Update(newsale, true);
                if (cmdInfo != null)
                {
                    sqllist.Add(cmdInfo);
                }
                //网络预订单
                string weCharorders = GetWeCharOrder(model.mainsheet_no, model.softid);
                if (!string.IsNullOrEmpty(weCharorders))
                {
                    strSql = new StringBuilder();
                    strSql.Append("update wshop_t_order set desk_no=@new_dr_no");
                    // Only an order row whose desk_no is still the source desk is moved to the
                    // target desk.
                    strSql.Append(" where order_no=@order_no  and desk_no=@old_dr_no and softid=@softid ");
                    parameters = new[]{
                    new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
                    new SqlParameter("@old_dr_no",SqlDbType.VarChar,10),
                    new SqlParameter("@order_no",SqlDbType.VarChar,20),
                    new SqlParameter("@softid",SqlDbType.VarChar,20)
                    };
                    parameters[0].Value = model.dr_no;
                    parameters[1].Value = model.maindr_no;
                    parameters[2].Value = weCharorders;
                    parameters[3].Value = model.softid;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                // The log's flow_id is the highest flow_id for this softid plus one. It is read
                // now, before the batch runs, so it is not reserved until the batch commits.
                string sql = "select max( isnull(flow_id,0))+1 from pos_saledeskflow where softid=" + model.softid.ToString();
                int num_id = Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql));
                strSql = new StringBuilder();
                strSql.Append("insert into pos_saledeskflow(");
                strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
                // The trailing select @@RowCount makes the command also return the number of rows
                // the insert affected.
                strSql.Append(";select @@RowCount");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@newdr_no", SqlDbType.VarChar,10),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                parameters[0].Value = model.softid;
                parameters[1].Value = num_id;
                parameters[2].Value = model.sheet_no;
                parameters[3].Value = DateTimeEx.GetNowLongDate;
                parameters[4].Value = model.oper_id;
                // dr_no holds the source desk and newdr_no the target desk.
                parameters[5].Value = model.maindr_no;
                parameters[6].Value = model.dr_no;
                // oper_txt records, in Chinese, that maindr_no was merged into dr_no.
                parameters[7].Value = string.Format("桌台合并，{0}桌台合并到{1}桌台", model.maindr_no, model.dr_no);

                // The log row is the last command in the merge list.
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                // BakSale runs and commits its own transaction once all merge commands are
                // built, just before they run.
                BakSale(model.softid, model.branch_jg, model.maindr_no, model.dr_no, model.mainsheet_no, model.sheet_no);
            }
          
            // Runs the merge list as one transaction. BakSale has already committed by this point,
            // so the backup rows and the uniondeskflow entry stay in place even if this
            // transaction fails.
            return new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
            


        }
        /// <summary>
        /// 获取桌台状态
        /// </summary>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetUnionSheetNo(bi_deskroom_statusParam model)
        {
            try
            {
                // Returns the other desks in the same union group as this sheet. Exceptions are
                // rethrown to the caller.
                return GetBeforeDrNo(model);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取并桌备份最大编号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private int GetUnionDeskBakFlowId(int softid)
        {
            // The next backup flowid is the largest flowid in uniondeskflow for this softid plus
            // one. isnull makes an empty table give 1. For example, a maximum of 7 gives 8.
            string sql = string.Format("select isnull(max(flowid),0) as flowid from uniondeskflow where softid={0}", softid);
            return (Utils.ToIntEx(new DbHelper(softid).GetSingle(sql)) + 1);
        }
        /// <summary>
        /// 备份单据信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        public void BakSale(int softid, string branch_jg, string maindr_no, string dr_no, string sheet_no, string destsheetNo)
        {
            // Copies the current rows of both sheets, sheet_no as the source and destsheetNo as
            // the target, from bi_deskroom_status, pos_master, pos_detail, pos_detailcs,
            // pos_detailtaste, pos_reminder_flow and pos_hcflow into the matching *_unionbak
            // tables. Every copied row is tagged with one new flowid, the pair is logged in
            // uniondeskflow, and the batch runs immediately in its own transaction.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            string strSql = string.Empty;
            SqlParameter[] Parameters = null;
            StringBuilder stb = new StringBuilder();
            try
            {

                // One flowid tags every backup row of this merge, so BackSale can later restore
                // exactly this copy. It is read before the batch runs and becomes taken only when
                // the uniondeskflow row commits.
                int flowid = this.GetUnionDeskBakFlowId(softid);

                // Each INSERT ... SELECT puts the flowid in as a literal formatted into the text.
                // Only the filter values are parameters.
                stb.Append("insert into bi_deskroom_status_unionbak ");
                stb.Append("(flowid,softid,desk_date,branch_jg,sect_no ,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                stb.Append(string.Format(" select {0} as flowid,pm.softid,pm.desk_date,pm.branch_jg,pm.sect_no ,pm.dr_no,pm.desk_status,pm.woman_nums,pm.child_nums,pm.man_nums,pm.order_amt,pm.oper_id,pm.people_nums,pm.open_time,pm.come_time,pm.dr_memo,pm.sheet_no,pm.maindr_no,pm.dr_lock,pm.main_flag,pm.sign_time,pm.earnest_amt,pm.unionsheetno,pm.uniondeskdeskdrno,pm.uniondeskdeskdrname ", flowid));
                stb.Append(" from bi_deskroom_status pm ");
                // Status rows are restricted to branch_jg. The same two-sheet OR filter is used
                // for every table below.
                stb.Append(" where pm.softid=@softid and pm.branch_jg=@branch_jg and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno)");

                Parameters = new SqlParameter[]{
                    new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
                    new SqlParameter("@sheetno", SqlDbType.VarChar,20),
                    new SqlParameter("@destsheetno", SqlDbType.VarChar,20),    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = sheet_no;
                Parameters[3].Value = destsheetNo;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));


                stb = new StringBuilder();
                stb.Append("insert into pos_master_unionbak ");
                stb.Append("(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                stb.Append(string.Format(@"select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_type,pm.branch_jg,pm.oper_date,pm.oper_txt,pm.deal_no,pm.oper_id,pm.jh_no,pm.vip_no,pm.org_amt,pm.real_amt,pm.pay_amt,pm.ml_amt,pm.ret_flag,pm.appr_flag,pm.pos_memo,pm.dr_no,pm.cust_name,pm.cust_tel,pm.cust_addr,pm.sect_no,pm.sale_type,pm.pay_status,pm.service_amt,pm.service_man ,pm.zk_man ,pm.order_no,pm.order_amt,pm.free_amt,pm.drsheet_no,pm.pos_ver,pm.ret_memo,pm.pos_frm,pm.jxc_date ,pm.jxc_time ,pm.settle_date,pm.discount ,pm.order_type,pm.tablet_no,pm.sign_time,pm.kc_dr_no,pm.model ", flowid));
                stb.Append(" from  pos_master pm ");
                // pos_master is filtered by softid and the two sheets, without branch_jg.
                stb.Append(" where pm.softid=@softid and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno) ");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                stb = new StringBuilder();
                // pos_detail, pos_detailcs and pos_detailtaste copies are likewise filtered by
                // softid and sheet only.
                stb.Append("insert into pos_detail_unionbak ");
                stb.Append("(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,tc_amt,xl_flag,sign_time) ");
                stb.Append(string.Format(@"  select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_sort,pm.oper_date ,pm.item_id,pm.input_bar ,pm.sell_way,pm.unit_type,pm.unit_no,pm.unit_pack,pm.sub_qty,pm.org_prc,pm.real_prc,pm.org_amt,pm.real_amt,pm.spec_type,pm.spec_sheet,pm.vip_integral,pm.sale_man,pm.ml_amt,pm.power_id,pm.cost_prc,pm.cost_amt,pm.sale_memo,pm.is_itemcs ,pm.is_print,pm.add_amt,pm.dr_no,pm.send_flag,pm.send_time,pm.send_man,pm.cook_man,pm.cookprn_flag,pm.hasten_nums,pm.hasten_time ,pm.post_flag,pm.post_time,pm.tmpitem_flag,pm.tmpitem_name,pm.give_qty,pm.orgsale_qty,pm.ret_qty,pm.org_sort,pm.item_size,pm.give_memo,pm.dis_memo,pm.ret_memo,pm.branch_no,pm.give_flag,pm.order_man,pm.selforder_flag,pm.order_time,pm.order_jh,pm.discount,pm.tc_amt,pm.xl_flag,pm.sign_time ", flowid));
                stb.Append(" from  pos_detail pm ");
                stb.Append(" where pm.softid=@softid and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno) ");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                stb = new StringBuilder();
                stb.Append("insert into pos_detailcs_unionbak ");
                stb.Append("(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc) ");
                stb.Append(string.Format(" select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_sort,pm.child_id,pm.cs_qty,pm.cost_prc,pm.add_range ,pm.child_sort,pm.org_range,pm.post_flag,pm.post_time,diffPrc ", flowid));
                stb.Append(" from  pos_detailcs pm ");
                stb.Append(" where pm.softid=@softid and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno) ");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                stb = new StringBuilder();
                stb.Append("insert into pos_detailtaste_unionbak ");
                stb.Append("( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                stb.Append(string.Format(" select {0} as flowid,pm.softid ,pm.sheet_no,pm.sheet_sort,pm.taste_no,pm.item_id,pm.teste_txt,pm.add_range,pm.org_range,pm.sign_time ", flowid));
                stb.Append(" from  pos_detailtaste pm ");
                stb.Append(" where pm.softid=@softid and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno) ");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                stb = new StringBuilder();
                // Reminder rows are filtered by their branch_no column, which is matched against
                // branch_jg.
                stb.Append("insert into pos_reminder_flow_unionbak ");
                stb.Append("(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                stb.Append(string.Format("  select {0} as flowid,pm.softid,pm.flow_id,pm.sheet_no,pm.item_id,pm.dr_no,pm.branch_no,pm.oper_type,pm.oper_id,pm.oper_date,pm.sheet_sort", flowid));
                stb.Append(" from  pos_reminder_flow pm ");
                stb.Append(" where pm.softid=@softid and pm.branch_no=@branch_jg and (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno)");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@branch_jg", branch_jg), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                stb = new StringBuilder();
                // Kitchen flow rows are filtered by softid, branch_jg and the two sheets.
                stb.Append("insert into pos_hcflow_unionbak ");
                stb.Append("(flowid,softid,branch_jg,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                stb.Append(string.Format("select {0} as flowid,pm.softid,pm.branch_jg,pm.cb_no ,pm.hc_no,pm.po_time,pm.jh_no,pm.flow_id ,pm.sheet_no ,pm.sheet_sort,pm.dr_no,pm.item_id ,pm.sub_qty,pm.teste_txt,pm.hasten_time,pm.hasten_nums,pm.hc_time,pm.hc_oper ,pm.hc_status,pm.cook_status,pm.man_nums,pm.tmpitem_name,pm.hc_qty,pm.item_memo,pm.item_size ", flowid));
                stb.Append(" from  pos_hcflow pm ");
                stb.Append("  where (pm.sheet_no=@sheetno or pm.sheet_no=@destsheetno) and pm.softid=@softid  and pm.branch_jg=@branch_jg ");

                sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@softid", softid), NewParam("@branch_jg", branch_jg), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo) }));

                // uniondeskflow stores sheet_no as sourcesheetno and destsheetNo as both
                // destsheetno and sheetno. SplitDesk and IsUniondesk later find the entry through
                // sheetno, the surviving sheet. workdate is the current local time.
                strSql = "insert into uniondeskflow(softid,branch_jg,flowid,sourcesheetno,destsheetno,sheetno,workdate)values(@softid,@branch_jg,@flowid,@sheetno,@destsheetno,@destsheetno,@workdate)";
                sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@softid", softid), NewParam("@branch_jg", branch_jg), NewParam("@flowid", flowid), NewParam("@sheetno", sheet_no), NewParam("@destsheetno", destsheetNo), NewParam("@workdate", DateTime.Now) }));

                //同时备份网络预定单
                string weCharorders = GetWeCharOrder(sheet_no, softid);
                if (!string.IsNullOrEmpty(weCharorders))
                {
                    stb = new StringBuilder();
                    stb.Append("insert into wshop_t_order_unionbak ");
                    stb.Append("(sourcesheetno,flowid,id,order_no,openid,nickname,headimgurl,add_time,confirm_time,complete_time,payable_amount,real_amount,order_amount ,order_status,payment_status,express_status,delivery_man,express_time,express_no,express_id,express_fee,point,message,remark,sell_way,org_order_no,fare_num1,fare_num2,fare_num3,addressid,deliverytype ,delivery_cust,delivery_time,delivery_desc ,receive_addr,receive_man,receive_mobile,order_ver,branch_no,depot_no,assess_status,dinnerway,desk_no,userpoint ,pushstatus ,pushorder,ret_oper_id,ret_oper_date,baling_charges,delivery_charges,cancel_time,abolish_time,refund_time,refundend_time,payment_way,refund_reason,refuse_reason,paybill_status,paybill_openid,group_num ,peoplenum,kc_dr_no,kc_tablet_no,isPrintPay)");
                    // @sourcesheetno stores the source sheet on the backup row. BackSale checks
                    // this value together with flowid before moving the order back.
                    stb.Append(string.Format("  select @sourcesheetno as sourcesheetno,{0} as flowid,id,pm.order_no,pm.openid,pm.nickname,pm.headimgurl,pm.add_time,pm.confirm_time,pm.complete_time,pm.payable_amount,pm.real_amount,pm.order_amount ,pm.order_status,pm.payment_status,pm.express_status,pm.delivery_man,pm.express_time,pm.express_no,pm.express_id,pm.express_fee,pm.point,pm.message,pm.remark,pm.sell_way,pm.org_order_no,pm.fare_num1,pm.fare_num2,pm.fare_num3,pm.addressid,pm.deliverytype ,pm.delivery_cust,pm.delivery_time,pm.delivery_desc ,pm.receive_addr,pm.receive_man,pm.receive_mobile,pm.order_ver,pm.branch_no,pm.depot_no,pm.assess_status,pm.dinnerway,pm.desk_no,pm.userpoint ,pm.pushstatus ,pm.pushorder,pm.ret_oper_id,pm.ret_oper_date,pm.baling_charges,pm.delivery_charges,pm.cancel_time,pm.abolish_time,pm.refund_time,pm.refundend_time,pm.payment_way,pm.refund_reason,pm.refuse_reason,pm.paybill_status,pm.paybill_openid,pm.group_num ,pm.peoplenum,pm.kc_dr_no,pm.kc_tablet_no,pm.isPrintPay ", flowid));
                    stb.Append(" from  wshop_t_order pm ");
                    stb.Append(" where order_no=@order_no");
                    // The order copy is selected by order_no alone.
                    sqllist.Add(new CommandInfo(stb.ToStringEx(), new[] { NewParam("@sourcesheetno", sheet_no), NewParam("@order_no", weCharorders) }));
                }

                // Runs the backup batch at once. Exceptions are rethrown to the caller, which then
                // stops building its own merge list.
                new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlTran(sqllist);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 判断是否为网络预订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        private string GetWeCharOrderunionbak(string sheetNo, int softId)
        {
            // Joins the backup master and backup status rows on sheet, branch and softid to find
            // an order_no for the given sheet, across every flowid. isnull turns a null order_no
            // into an empty string.
            string sql = string.Format(@"select  isnull(a.order_no,'') order_no from  pos_master_unionbak a,bi_deskroom_status_unionbak b  
                            where  a.sheet_no=b.sheet_no and a.branch_jg=b.branch_jg and a.softid=b.softid and b.sheet_no=@sheet_no and b.softid ={0}", softId);
            return new DbHelper(softId).GetSingle(sql, NewParam("@sheet_no", sheetNo)).ToStringEx();
        }
        /// <summary>
        /// 还原备份单据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="oper_id"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private bool BackSale(int softid, string oper_id, string branch_jg, string sheet_no1, string sheetno2, int flowid, bool isJoinDesk = false)
        {

            // Undoes one merge. For each table it deletes the live rows of both sheets, reinserts
            // the rows saved under flowid, and then deletes those backup rows, in that order. It
            // also moves any online order back, removes the uniondeskflow entry and logs the
            // split. Everything runs in one transaction.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder stb;
            SqlParameter[] Parameters = null;
            try
            {
                //删除单据
                stb = new StringBuilder();
                // Both sheets' live status rows are deleted first, so the reinsert below does not
                // add rows beside the current ones.
                stb.Append(" delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                // When isJoinDesk is set, the status row found on the desk that held sheet_no1
                // before the merge is also deleted. That desk may now carry a row from a join
                // rather than one of these two sheets.
                if (isJoinDesk)
                {
                    // GetDrnoforSheetNo reads the desk number from the backup status row of
                    // sheet_no1 under this flowid.
                    string drno = this.GetDrnoforSheetNo(softid, branch_jg, sheet_no1, flowid);
                    stb = new StringBuilder();
                    stb.Append(" delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and dr_no=@drno");
                    Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@drno",SqlDbType.VarChar,20)
                                    };
                    Parameters[0].Value = softid;
                    Parameters[1].Value = branch_jg;
                    Parameters[2].Value = drno;
                    sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                }
                //还原 

                stb = new StringBuilder();
                // Reinserts status rows, including the union columns, from the copy tagged with
                // this flowid.
                stb.Append(" insert into bi_deskroom_status(softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) select softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname from bi_deskroom_status_unionbak where  softid=@softid and branch_jg=@branch_jg and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = flowid;
                Parameters[3].Value = sheet_no1;
                Parameters[4].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                //删除备份
                stb = new StringBuilder();
                // After restoring, only this flowid's backup rows for the two sheets are removed.
                // Copies from other merges stay.
                stb.Append(" delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and flowid=@flowid  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = flowid;
                Parameters[3].Value = sheet_no1;
                Parameters[4].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));


                stb = new StringBuilder();
                // pos_master rows are removed and restored by softid, branch and sheet, matching
                // the way BakSale filtered them.
                stb.Append(" delete from pos_master where  softid=@softid and branch_jg=@branch_jg  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                //还原 
                stb = new StringBuilder();
                stb.Append("insert into pos_master(softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model) select softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model from pos_master_unionbak  where  softid=@softid and branch_jg=@branch_jg and flowid=@flowid  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = flowid;
                Parameters[3].Value = sheet_no1;
                Parameters[4].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_master_unionbak  where  softid=@softid and branch_jg=@branch_jg  and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@branch_jg",SqlDbType.VarChar,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = branch_jg;
                Parameters[2].Value = flowid;
                Parameters[3].Value = sheet_no1;
                Parameters[4].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                // pos_detail, pos_detailcs, pos_detailtaste and pos_reminder_flow are deleted and
                // restored by softid and sheet only, without branch_jg.
                stb.Append(" delete from pos_detail where softid=@softid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no1;
                Parameters[2].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                // The restored detail rows take their columns from pos_detail_unionbak. Any
                // pos_detail column not in this list gets its default.
                stb.Append(" insert into pos_detail(softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount) select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount from pos_detail_unionbak  where  softid=@softid  and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_detail_unionbak  where softid=@softid and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_detailcs where softid=@softid  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no1;
                Parameters[2].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" insert into pos_detailcs(softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc) select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc from pos_detailcs_unionbak  where  softid=@softid  and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_detailcs_unionbak  where  softid=@softid  and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                //pos_detailtaste
                stb = new StringBuilder();
                stb.Append(" delete from pos_detailtaste where softid=@softid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no1;
                Parameters[2].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" insert into pos_detailtaste(softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) select softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time from pos_detailtaste_unionbak  where  softid=@softid and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_detailtaste_unionbak  where  softid=@softid and flowid=@flowid  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                //pos_reminder_flow
                stb = new StringBuilder();
                stb.Append(" delete from pos_reminder_flow where  softid=@softid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no1;
                Parameters[2].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" insert into pos_reminder_flow(softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort) select softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort from pos_reminder_flow_unionbak  where   softid=@softid and flowid=@flowid and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_reminder_flow_unionbak  where   softid=@softid and flowid=@flowid  and (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                //pos_hcflow
                stb = new StringBuilder();
                // Kitchen flow rows are deleted and restored without branch_jg, even though
                // BakSale copied them by branch.
                stb.Append(" delete from pos_hcflow where (sheet_no=@sheet_no1 or sheet_no=@sheet_no2) and  softid=@softid ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no1;
                Parameters[2].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" insert into pos_hcflow(softid,branch_jg,cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size) select softid,branch_jg,cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size from pos_hcflow_unionbak  where (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)  and flowid=@flowid  and  softid=@softid ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                stb = new StringBuilder();
                stb.Append(" delete from pos_hcflow_unionbak  where (sheet_no=@sheet_no1 or sheet_no=@sheet_no2)  and flowid=@flowid  and  softid=@softid ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@flowid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no1",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_no2",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = flowid;
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = sheetno2;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

                // Both backup status rows are read now, before the batch runs, to learn which desk
                // held each sheet. If either row is missing, the result is null and the dr_no
                // reads below throw.
                bi_deskroom_statusParam leftdeskrom = GetuniondeskDrInfo(softid, sheet_no1,flowid);
                bi_deskroom_statusParam rightdeskrom = GetuniondeskDrInfo(softid, sheetno2, flowid);

                //还原网络预订单
                string weCharorders = GetWeCharOrderunionbak(sheet_no1, softid);
                if (!string.IsNullOrEmpty(weCharorders))
                {
                    stb = new StringBuilder();
                    stb.Append(string.Format("select * from wshop_t_order_unionbak where order_no=@order_no and sourcesheetno=@sourcesheetno  and flowid={0} and  softid={1} ", flowid, softid));
                    // The null-conditional operators make a null table count as no match.
                    if (new DbHelper(softid).QueryTable(stb.ToStringEx(), NewParam("@order_no", weCharorders), NewParam("@sourcesheetno", sheet_no1))?.Rows?.Count > 0)
                    {
                        stb = new StringBuilder();
                        stb.Append("update wshop_t_order set desk_no=@new_dr_no");
                        stb.Append(" where order_no=@order_no  and desk_no=@old_dr_no and softid=@softid");
                        Parameters = new[]{
                                        new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
                                        new SqlParameter("@old_dr_no",SqlDbType.VarChar,10),
                                        new SqlParameter("@order_no",SqlDbType.VarChar,20),
                                        new SqlParameter("@softid",SqlDbType.Int,4)
                                        };
                        // Moves the order from the sheet_no2 desk back to the sheet_no1 desk. It
                        // matches only while the order still sits on the sheet_no2 desk.
                        Parameters[0].Value = leftdeskrom.dr_no;
                        Parameters[1].Value = rightdeskrom.dr_no;
                        Parameters[2].Value = weCharorders;
                        Parameters[3].Value = softid;
                        sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                    }
                }
                 
               //删除桌台转菜信息
                sqllist.Add(DeleteUnionFlow(softid, sheetno2, flowid,"0"));
                // Just above, DeleteUnionFlow removes this merge's uniondeskflow entry. Here the
                // split log's flow_id is read as the highest flow_id for the softid plus one.
                string sql = "select max( isnull(flow_id,0))+1 from pos_saledeskflow where softid=" + softid.ToString();
                int num_id = Utils.ToIntEx(new DbHelper(softid).GetSingle(sql));
                stb = new StringBuilder();
                stb.Append("insert into pos_saledeskflow(");
                stb.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
                stb.Append(" values (");
                stb.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
                stb.Append(";select @@RowCount");
                Parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@newdr_no", SqlDbType.VarChar,10),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                Parameters[0].Value = softid;
                Parameters[1].Value = num_id;
                // The log row is recorded under sheet_no1, with dr_no the sheet_no2 desk and
                // newdr_no the sheet_no1 desk.
                Parameters[2].Value = sheet_no1;
                Parameters[3].Value = DateTimeEx.GetNowLongDate;
                Parameters[4].Value = oper_id;
                Parameters[5].Value = rightdeskrom.dr_no;
                Parameters[6].Value = leftdeskrom.dr_no;
                Parameters[7].Value = string.Format("拆分桌台，{0}桌台拆分为{1}桌台和{2}桌台", rightdeskrom.dr_no, rightdeskrom.dr_no, leftdeskrom.dr_no);

                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
                // Returns true when ExecuteSqlTran reports a positive number.
                return new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlTran(sqllist) > 0;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取并桌备份信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        private bi_deskroom_statusParam GetuniondeskDrInfo(int softid, string sheet_no,int flowid)
        {
            // softid and flowid are formatted into the text, and only the sheet is a parameter.
            string sql = string.Format("select * from bi_deskroom_status_unionbak where  softid={0} and sheet_no=@sheet_no and flowid={1}", softid, flowid);
            try
            {
                DataTable dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", sheet_no));
                // Maps every matching row and returns the first one, or null when there is none.
                return ToModel(dt).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 查该桌把之前的桌台，把桌台的链连起来
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private List<bi_deskroom_statusParam> GetBeforeDrNo(bi_deskroom_statusParam model)
        {
            string sql = string.Empty;
            try
            {
                // Reads the unionsheetno of the status row that holds this sheet.
                sql = string.Format("select unionsheetno from bi_deskroom_status where softid={0} and sheet_no=@sheet_no", model.softid);
                string unionsheetno = new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no)).ToStringEx();
                // A null, missing or blank unionsheetno returns an empty list without running the
                // second query.
                unionsheetno = string.IsNullOrEmpty(unionsheetno) ? "" : unionsheetno.Trim();
                if (unionsheetno == "")
                {
                    return new List<bi_deskroom_statusParam>();
                }
                // Lists every other status row in the same union group, excluding this sheet, with
                // dr_name from bi_deskroom. The inner join drops status rows whose desk has no
                // bi_deskroom entry.
                sql= string.Format("select bs.*,dr.dr_name from bi_deskroom_status bs join bi_deskroom dr on bs.softid=dr.softid and bs.branch_jg=dr.branch_jg and bs.dr_no=dr.dr_no  where bs.softid={0} and bs.unionsheetno=@unionsheetno and bs.sheet_no<>@sheet_no", model.softid);
                DataTable dt = new DbHelper(model.softid).QueryTable(sql, NewParam("@unionsheetno", unionsheetno), NewParam("@sheet_no", model.sheet_no));
                return ToModel(dt);
                


            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 清空原桌台并获取其订单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        private List<CommandInfo> GetOrgDesk(int softid, string branch_jg, string maindr_no, string sheet_no, ref PosSaleParam posSale)
        {
            // Collects the commands that clear the source desk and loads the source sale. Only the
            // status row and the pos_master row are deleted here. The sale's details and payments
            // are left for GetNewDesk to handle.
            StringBuilder stb = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] Parameters=null;
            bi_deskroom_statusParam info = new bi_deskroom_statusParam();
            info.softid = softid;
            info.branch_jg = branch_jg;
            info.dr_no = maindr_no;
            // DeskRoomStatusManager.Delete writes the statement into stb and its parameters into
            // Parameters through the ref arguments.
            Manager.DeskRoomStatusManager.Delete(info, ref stb, ref Parameters);
            // If Delete produced no parameters, no status delete is added.
            if (Parameters != null && Parameters.Length > 0)
            {
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));
            }
            
            // posSale is replaced by whatever PosSale.GetSale returns for the source sheet, so the
            // caller sees null when there is no sale.
            posSale = Manager.PosSale.GetSale(softid, sheet_no);
            // Without a sale, only the status delete is returned.
            if (posSale == null)  return sqllist;
            // The master delete is added only when the loaded sale has a master.
            if (posSale.master != null)
            {
                stb = new StringBuilder();
                stb.Append("delete from pos_master ");
                stb.Append(" where softid=@softid and sheet_no=@sheet_no ");
                Parameters = new[]{
                                    new SqlParameter("@softid",SqlDbType.Int,4),
                                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                                    };
                Parameters[0].Value = softid;
                Parameters[1].Value = sheet_no;
                sqllist.Add(new CommandInfo(stb.ToStringEx(), Parameters));

            }
            return sqllist;

        }
        /// <summary>
        /// 插入新桌台订单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="orgSheet"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        private List<CommandInfo> GetNewDesk(int softid, PosSaleParam orgSheet, string sheet_no, string dr_no, out string ErrMsg)
        {
            // Turns the loaded source sale into commands on the target sheet. Each detail line is
            // moved through MoveVegetables, each payment is inserted under the next sheet_sort,
            // and the master is either added or merged into the target master.
            ErrMsg = string.Empty;
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            if (orgSheet.details != null && orgSheet.details.Count > 0)
            {
                string sql = string.Format("select max(sheet_sort) from pos_detail where sheet_no=@sheet_no and softid={0}", softid);
                int sheet_sort = Utils.ToIntEx(new DbHelper(softid).GetSingle(sql, NewParam("@sheet_no", sheet_no)));
                sql = string.Format("select max(flow_id) from pos_reminder_flow where sheet_no=@sheet_no and softid={0}", softid);
                // num_id2 is the target sheet's highest reminder flow_id. Each MoveVegetables call
                // receives this same value as its starting flow_id.
                int num_id2 = Utils.ToIntEx(new DbHelper(softid).GetSingle(sql, NewParam("@sheet_no", sheet_no)));
                foreach (pos_detail detail in orgSheet.details)
                {

                    // detail.softid and detail.sheet_no, the source sheet, are passed so that
                    // MoveVegetables re-reads the item from the source.
                    List<CommandInfo> cmds = MoveVegetables(detail, num_id2, detail.softid, sheet_no, dr_no, detail.sheet_no, out ErrMsg);
                    if (string.IsNullOrEmpty(ErrMsg))
                    {
                        sqllist.AddRange(cmds);
                    }
                    else
                    {
                        // The first failing item discards every command built so far, including
                        // those for earlier items. The list is returned empty with ErrMsg set, and
                        // UnionDesk then stops.
                        sqllist.Clear();
                        return sqllist;
                    }
                }
            }
            //付款信息插入
            if (orgSheet.posPays != null && orgSheet.posPays.Count > 0)
            {
                // Payments continue numbering after the target's highest pos_pay sheet_sort. For
                // example, a target maximum of 2 with three payments gives 3, 4 and 5.
                string sql = string.Format("select max(sheet_sort) from pos_pay where sheet_no=@sheet_no and softid={0}", softid);
                int sheet_sort = Utils.ToIntEx(new DbHelper(softid).GetSingle(sql, NewParam("@sheet_no", sheet_no)));
                foreach (pos_pay payModel in orgSheet.posPays)
                {
                    sheet_sort++;
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_pay(");
                    strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
					new SqlParameter("@trade_no", SqlDbType.VarChar,50),
					new SqlParameter("@refund_flag", SqlDbType.VarChar,10)};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    parameters[2].Value = sheet_sort;
                    parameters[3].Value = payModel.oper_date;
                    parameters[4].Value = payModel.pay_type;
                    parameters[5].Value = payModel.pay_way;
                    parameters[6].Value = payModel.card_no;
                    parameters[7].Value = payModel.pay_amt;
                    parameters[8].Value = payModel.pay_memo;
                    parameters[9].Value = payModel.trade_no;
                    parameters[10].Value = payModel.refund_flag;
                    sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));

                }
            }
            // The source master is rewritten in place to the target softid, sheet and desk before
            // it is used.
            if (orgSheet != null && orgSheet.master != null)
            {
               
                orgSheet.master.softid = softid;
                orgSheet.master.sheet_no = sheet_no;
                orgSheet.master.dr_no = dr_no;
                // An empty pos_frm becomes "PC".
                if (string.IsNullOrEmpty(orgSheet.master.pos_frm))
                {
                    orgSheet.master.pos_frm = "PC";
                }
                // A target sheet with no master gets the source master inserted, stamped with
                // DateTime.Now.
                if (!Manager.MasterManager.Exist(softid, sheet_no))
                {
                    cmdInfo = Manager.MasterManager.Add(orgSheet.master, DateTime.Now);
                    if (cmdInfo != null)
                        sqllist.Add(cmdInfo);
                }
                else
                {
                    // When a target master exists, vip_no and pos_memo on the source master are
                    // set to "-1" before MasterManager.Update. TurnDesk sets the same values
                    // before its updates.
                    orgSheet.master.vip_no = "-1";
                    orgSheet.master.pos_memo = "-1";
                    pos_master oldmaster = Manager.MasterManager.Get(softid, sheet_no);
                    if (oldmaster != null)
                    {
                        // The higher of the two discounts is kept for the update.
                        if (oldmaster.discount > orgSheet.master.discount)
                        {
                            orgSheet.master.discount = oldmaster.discount;
                        }
                        strSql = new StringBuilder();
                        parameters = null;
                        strSql.Append("update pos_master set ");
                        strSql.Append(" free_amt=@free_amt, ");
                        strSql.Append(" order_amt=@order_amt ");
                        strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                        
                        parameters = new[]{
					    new SqlParameter("@softid", SqlDbType.Int,4),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					    new SqlParameter("@order_amt", SqlDbType.Decimal,13)};
                        parameters[0].Value = oldmaster.softid;
                        parameters[1].Value = oldmaster.sheet_no;
                        // free_amt and order_amt become the sums of the target and source values.
                        // For example, 10 on the target and 5 on the source gives 15.
                        parameters[2].Value = Utils.ToDecimal(oldmaster.free_amt) + Utils.ToDecimal(orgSheet.master.free_amt);
                        parameters[3].Value = Utils.ToDecimal(oldmaster.order_amt) + Utils.ToDecimal(orgSheet.master.order_amt);

                        cmdInfo = new CommandInfo(strSql.ToStringEx(), parameters);
                        if (cmdInfo != null) sqllist.Add(cmdInfo);


                    }
                    // This update follows the sum update in the same batch. If the old master is
                    // missing, only this update is added.
                    cmdInfo = Manager.MasterManager.Update(orgSheet.master, false, false);
                    if (cmdInfo != null)
                        sqllist.Add(cmdInfo);
                }

            }
            return sqllist;
        }
        /// <summary>
        /// 拆桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SplitRetainDesk(bi_deskroom_statusParam model, out string msg)
        {
            // Clears unionsheetno and the retained-desk columns, and resets main_flag to '0', on
            // every row of the branch that shares this desk's unionsheetno. It restores no backups
            // and runs at once.
            string unionsheetno = Getunionsheetno(model);
            // If the desk has no unionsheetno, the filter uses an empty string.
            string sql = string.Format("update bi_deskroom_status set unionsheetno=null,uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0'   where softid={0} and branch_jg=@branch_jg and unionsheetno=@unionsheetno", model.softid);
            // The outcome and message depend only on what ExecuteSql returns.
            if(new DbHelper(model.softid).ExecuteSql(sql, NewParam("@branch_jg", model.branch_jg), NewParam("@unionsheetno", unionsheetno)))
            {
                msg = "拆桌成功！";
                return true;
            }
            else
            {
                msg = "桌台没有并桌，无法拆桌！";
                return false;
            }
        }
        /// <summary>
        /// 拆桌台
        /// </summary>
        /// <returns></returns>
        public bool SplitDesk(bi_deskroom_statusParam model,out string msg)
        {
            // Chooses a split path and checks whether the split is allowed. A retained-desk union
            // is passed to Manager.Desk.SplitDesk. Otherwise the newest uniondeskflow entry
            // supplies both sheets and the flowid, and the split is refused if totals changed, if
            // the source desk is open and is not a row with empty desk_date, or if it is booked
            // soon.
            msg = "";
            
            try
            {
                // IsUnionRetaindesk reads uniondeskdeskdrno through DBHelperMySQL rather than
                // through the softid DbHelper used elsewhere.
                if (IsUnionRetaindesk(model))
                {
                    return Manager.Desk.SplitDesk(new DeskParam { maindr = model, softid = model.softid, branch_jg = model.branch_jg }, out msg);
                }
                // IsUniondesk accepts any uniondeskflow row whose sheetno is this sheet, whatever
                // its isretaindesk value.
                if (!IsUniondesk(model))
                {
                    msg = "桌台没有并桌，无法拆桌！";
                    return false;
                }
           
            // GetUnionbeforesheetno fills sheetno1 with the merged-away sheet, sheetno2 with the
            // surviving sheet, and flowid from the newest entry with isretaindesk 0, so repeated
            // merges are undone latest first.
            string sheetno1 = string.Empty;
            string sheetno2 = string.Empty;
            int flowid = 0;
            bool isJoinDesk = false;
            //并桌-获取单据
            if (GetUnionbeforesheetno(model,out sheetno1,out sheetno2,out flowid))
            {
                   
                   
                    // Compares the total sub_qty now on the sheet with the backed-up totals of
                    // both sheets. Any difference refuses the split.
                    if (IsHasUnionAlterOrder(model, sheetno1, sheetno2, flowid))
                    {
                        msg = "桌台并桌后菜品有变动，无法拆桌！";
                        return false;
                    }
                    // drNo is the desk that held sheetno1 before the merge, read from its backup
                    // status row.
                    string drNo = GetDrnoforSheetNo(model.softid, model.branch_jg, sheetno1, flowid);
                    //并桌的桌台，不能打开
                    if (HasDeskroom_status(model.softid, model.branch_jg, drNo))
                    {
                        // A status row on drNo with empty desk_date lets the split continue, and
                        // isJoinDesk tells BackSale to delete that row. Any other existing row
                        // ends the split with an "already opened" message.
                        isJoinDesk=IsJoinDesk(model.softid, model.branch_jg, drNo);
                        if (!isJoinDesk)
                        {
                            string temp = drNo;
                            string salvesh = "";
                            // For a child desk number such as A01_2, the name is looked up for A01
                            // and "_2" is appended. For example, base name Room 5 is shown as Room
                            // 5_2.
                            if (drNo.IndexOf('_') != -1)
                            {
                                string[] dy = drNo.Split(new char[] { '_' });
                                temp = drNo.Split(new char[] { '_' })[0];
                                if (dy.Length > 1)
                                {
                                    salvesh = drNo.Split(new char[] { '_' })[1];
                                }
                                salvesh = string.IsNullOrEmpty(salvesh) ? "" : salvesh.Trim();
                            }


                            string deskname = Manager.DeskRoom.GetDeskName(new bi_deskroomParam()
                            {
                                softid = model.softid,
                                branch_jg = model.branch_jg,
                                dr_no = temp
                            });
                            if (salvesh != "")
                            {
                                deskname = deskname + "_" + salvesh;
                            }
                            msg = "桌台:" + deskname + "已被开台，无法拆桌";
                            return false;
                        }
                          
                    }


                    bi_bookingdesk_masterParam pm = new bi_bookingdesk_masterParam();
                    pm.softid = model.softid;
                    pm.branch_jg = model.branch_jg;
                    // Only bookings with book_status "0" in this branch are checked.
                    pm.book_status = "0";
                    //检测是否有预定
                    PageQueryResult<bi_bookingdesk_masterParam> b = Manager.DeskBooking.GetListBookingDesk_master(pm);
                    if (b.bResult && b.LstResult != null && b.LstResult.Count > 0)
                    {
                        for (int i = 0; i < b.LstResult.Count; i++)
                        {
                            // A booking is checked only when its arrival is at most 80 minutes
                            // away and arrival plus reserve_min minutes has not yet passed. For
                            // example, an arrival 30 minutes ahead is checked, while an arrival 20
                            // minutes ago with reserve_min 15 is skipped.
                            TimeSpan span = Convert.ToDateTime(b.LstResult[i].arrive_date) - DateTime.Now;
                            if (span.TotalMinutes > 80 || span.TotalMinutes + b.LstResult[i].reserve_min < 0)
                            {
                                continue;
                            }

                            //是否知否存在预定桌台
                            var result = Manager.DeskBooking.GetListBookingDesk_Detail(b.LstResult[i]);
                            if (result.bResult && result.LstResult != null)
                            {
                                // Any detail line of a checked booking that names drNo blocks the
                                // split.
                                if (result.LstResult.Where(p => p.dr_no == drNo).Count() > 0)
                                {
                                    string deskname = Manager.DeskRoom.GetDeskName(new bi_deskroomParam() { softid = model.softid, branch_jg = model.branch_jg, dr_no = drNo });
                                    msg = "桌台:" + deskname + "已被预定，无法拆桌";
                                    return false;
                                }
                            }
                        }
                    }

                    // The split is reported as successful once BackSale returns without an
                    // exception.
                    BackSale(model.softid, model.oper_id, model.branch_jg, sheetno1, sheetno2, flowid, isJoinDesk);
                    msg = "拆桌成功！";
                    return true;
            }
            else
            {
                msg = "桌台没有并桌，无法拆桌！";
                return false;
            }
            }catch(Exception ex)
            {
                // Every exception is logged and its message returned with false, so SplitDesk
                // itself does not throw.
                Log.WriteLog(this.GetType(), ex);
                msg =ex.Message;
                return false;
            }

        }
        /// <summary>
        /// 获取桌台备份号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string GetDrnoforSheetNo(int softid, string branch_jg, string sheet_no, int flowid)
        {
            // softid and flowid are formatted into the text, and branch and sheet are parameters.
            string sql = string.Format("select dr_no from bi_deskroom_status_unionbak where softid={0} and branch_jg=@branch_jg and sheet_no=@sheet_no and flowid={1}", softid, flowid);
            return new DbHelper(softid).GetSingle(sql, NewParam("@branch_jg", branch_jg), NewParam("@sheet_no", sheet_no)).ToStringEx();
        }
        /// <summary>
        /// 桌台是否是主桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool IsJoinDesk(int softid, string branch_jg, string drno)
        {
            try
            {
                // Counts status rows on this desk whose desk_date is null or empty. isnull with ''
                // makes a null desk_date compare as empty. Branch and desk are put into the text
                // through SqlLiteral.
                return new DbHelper(softid).GetCount(softid, "bi_deskroom_status", string.Format("softid={0} and branch_jg='{1}' and dr_no='{2}' and isnull(desk_date,'')=''", softid, SqlLiteral(branch_jg), SqlLiteral(drno))) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 桌台是否是主桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool HasDeskroom_status(int softid,string branch_jg, string drno)
        {
            bool bOut = false;
            try
            {
                // True when any status row exists for this desk in the branch, whatever its other
                // columns hold.
                bOut = new DbHelper(softid).GetCount(softid, "bi_deskroom_status", string.Format("softid={0} and branch_jg='{1}' and dr_no='{2}'", softid, SqlLiteral(branch_jg), SqlLiteral(drno))) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return bOut;
        }
        /// <summary>
        /// 获取桌台并桌号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string Getunionsheetno(bi_deskroom_statusParam model)
        {
            // Reads the unionsheetno stored on this desk's status row.
            string sql = string.Format("select unionsheetno from bi_deskroom_status where softid={0} and branch_jg=@branch_jg and dr_no=@dr_no", model.softid);
            try
            {
                string unionsheetno = new DbHelper(model.softid).GetSingle(sql, NewParam("@branch_jg", model.branch_jg), NewParam("@dr_no", model.dr_no)).ToStringEx();
                // A null or missing value becomes an empty string, and any other value is trimmed.
                unionsheetno = string.IsNullOrEmpty(unionsheetno) ? "" : unionsheetno.Trim();
                return unionsheetno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取桌台并桌桌号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string Getuniondeskdeskdrno(bi_deskroom_statusParam model)
        {

            // Branch and desk are put into the text after MySqlHelper.EscapeString, with null
            // replaced by an empty string.
            string sql = string.Format("select uniondeskdeskdrno from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}'", model.softid,
                MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.branch_jg ?? string.Empty),
                MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.dr_no ?? string.Empty));
            try
            {
                // The query runs through DBHelperMySQL, which is given no softid.
                string uniondeskdeskdrno = DBHelperMySQL.GetSingle(sql).ToStringEx();
                uniondeskdeskdrno = string.IsNullOrEmpty(uniondeskdeskdrno) ? "" : uniondeskdeskdrno.Trim();
                return uniondeskdeskdrno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 是否是留桌并桌
        /// </summary>
        /// <returns></returns>
        public bool IsUnionRetaindesk(bi_deskroom_statusParam model)
        {
            try
            {
                // A non-empty uniondeskdeskdrno on the desk's row marks a retained-desk union.
                return Getuniondeskdeskdrno(model) != "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取拆桌单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool GetUnionbeforesheetno(bi_deskroom_statusParam model, out string sheetno1, out string sheetno2, out int flowid, string isretaindesk = "0")
        {

            // The outputs are reset first, so a false result always leaves empty sheets and flowid
            // 0.
            sheetno1 = string.Empty;
            sheetno2 = string.Empty;
            flowid = 0;
            // isretaindesk is formatted into the text without quotes, so callers pass numeric text
            // such as the default 0. top 1 with order by flowid desc takes the newest entry.
            string sql = string.Format("select top 1 * from uniondeskflow where sheetno=@sheetno and softid={0} and isretaindesk={1} order by flowid desc", model.softid, isretaindesk);
            try
            {
                DataTable dt = new DbHelper(model.softid).QueryTable(sql, NewParam("@sheetno", model.sheet_no));
                if (dt?.Rows?.Count > 0)
                {
                    sheetno1 = Utils.ToStringEx(dt.Rows[0]["sourcesheetno"]);
                    sheetno2 = Utils.ToStringEx(dt.Rows[0]["destsheetno"]);
                    // The row's sourcesheetno and destsheetno, as written by BakSale, become
                    // sheetno1 and sheetno2.
                    flowid = Utils.ToIntEx(dt.Rows[0]["flowid"]);
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;
        }
        /// <summary>
        /// 删除桌台转菜信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetno"></param>
        /// <param name="flowid"></param>
        /// <returns></returns>
        private   CommandInfo DeleteUnionFlow(int softid, string sheetno, int flowid, string isretaindesk = "0")
        {
            // Only sheetno is a parameter.
            SqlParameter[] parameters = { NewParam("@sheetno", sheetno) };
             
            // Returns the delete without running it. flowid, softid and isretaindesk are formatted
            // into the text, and only the entry for this exact flowid is removed.
            return new CommandInfo(string.Format("delete from uniondeskflow where sheetno=@sheetno and flowid={0} and softid={1} and isretaindesk={2}", flowid, softid, isretaindesk), parameters);


        }
        /// <summary>
        /// 判断拆桌是否有改菜
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetno1"></param>
        /// <param name="sheetno2"></param>
        /// <param name="flowid"></param>
        /// <returns></returns>
        public bool IsHasUnionAlterOrder(bi_deskroom_statusParam model, string sheetno1, string sheetno2, int flowid)
        {
            // Compares the current sheet's total sub_qty with the sum over both backed-up sheets
            // for this flowid. For example, backups of 3 and 4 against a current 7 return false,
            // while a current 8 returns true. Only totals are compared, not individual lines.
            string sql = string.Empty;
            decimal leftsub_qty = 0;
            sql = string.Format("select SUM(sub_qty) from pos_detail where softid={0} and sheet_no=@sheet_no ", model.softid);
            leftsub_qty = Utils.ToDecimal(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no)));

            sql = string.Format("select SUM(sub_qty) from pos_detail_unionbak where softid={0} and sheet_no=@sheet_no and flowid={1}", model.softid, flowid);
            decimal rightsub_qty = Utils.ToDecimal(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", sheetno1)));

            sql = string.Format("select SUM(sub_qty) from pos_detail_unionbak where softid={0} and sheet_no=@sheet_no and flowid={1} ", model.softid, flowid);
            rightsub_qty += Utils.ToDecimal(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", sheetno2)));
            // true means the totals differ.
            return rightsub_qty != leftsub_qty;
        }
        /// <summary>
        /// 是否并桌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsUniondesk(bi_deskroom_statusParam model)
        {

            // Any uniondeskflow row with this sheet as sheetno counts, across every flowid and
            // isretaindesk value. The sheet number is put into the text through SqlLiteral.
            return new DbHelper(model.softid).GetCount(model.softid, "uniondeskflow", string.Format(" sheetno='{0}' and softid={1}",SqlLiteral(model.sheet_no), model.softid)) > 0;
              

        }
        /// <summary>
        /// 清空并桌备份记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<CommandInfo> ClearUuionDeskFlow(int softid, string branch_jg,string sheet_no)
        {
            
            // Builds deletes of one sheet's rows from each backup table except
            // wshop_t_order_unionbak, across every flowid, without running them. Status and master
            // backups are also limited to branch_jg.
            string strSql = string.Empty;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql = string.Format("delete from bi_deskroom_status_unionbak where softid={0} and branch_jg=@branch_jg and sheet_no=@sheet_no", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@branch_jg", branch_jg), NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_master_unionbak where softid={0} and branch_jg=@branch_jg and  sheet_no=@sheet_no  ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@branch_jg", branch_jg), NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_detail_unionbak where softid={0} and sheet_no=@sheet_no  ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_detailcs_unionbak where softid={0} and sheet_no=@sheet_no  ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_detailtaste_unionbak where softid={0} and sheet_no=@sheet_no  ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_reminder_flow_unionbak where softid={0} and sheet_no=@sheet_no ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheet_no", sheet_no) }));

            strSql = string.Format(" delete from pos_hcflow_unionbak where  softid={0} and sheet_no=@sheet_no ", softid);
            sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheet_no", sheet_no) }));
            return sqllist;

        }
        /// <summary>
        /// 获取所有的备份桌台
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public void GetAllUnionDeskFlow(int softid, string branch_jg, string sheet_no,ref List<string> result)
        {
            try
            {
                // Walks the uniondeskflow links depth-first. For each entry naming sheet_no as
                // sheetno or sourcesheetno, it takes the sheet at the other end and, if result
                // does not already hold it, adds it and recurses. The membership test ends cycles:
                // with A linked to B, the walk stops when A comes round again. branch_jg is passed
                // on but not used in the query.
                string sql = string.Format("select * from uniondeskflow where (sheetno=@sheet_no or sourcesheetno=@sheet_no)  and softid={0} order by workdate", softid);
                 DataTable dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", sheet_no));
                if(dt?.Rows?.Count>0)
                {
                    foreach(DataRow row in dt.Rows)
                    {
                        string sourcesheetno = Utils.ToStringEx(row["sourcesheetno"]);
                        string destsheetno = Utils.ToStringEx(row["destsheetno"]);
                        string salvesh = sourcesheetno;
                        // If sheet_no is the source, the linked sheet is destsheetno. Otherwise
                        // sheet_no matched as sheetno and the linked sheet is the source.
                        if (sourcesheetno == sheet_no)
                        {
                            salvesh = destsheetno;
                        }
                      if(result.Where(p=>p==salvesh).Count()<=0)
                            {
                            result.Add(salvesh);
                            // result is passed by ref through the recursion, so every level adds
                            // to the same list.
                            GetAllUnionDeskFlow(softid, branch_jg, salvesh,ref result);
                            }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取所有的桌台
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <param name="result"></param>
        public void GetAllUnionDeskSheetNo(int softid,string branch_jg,string sheet_no,ref List<string> result)
        {
            try
            {
                // A sheet with no entries leaves result unchanged. Otherwise sheet_no and each
                // directly linked sheet are added before GetAllUnionDeskFlow extends the chain.
                string sql = string.Format("select * from uniondeskflow where (sheetno=@sheet_no or sourcesheetno=@sheet_no) and softid={0}", softid);
                DataTable dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", sheet_no));
                if (dt?.Rows?.Count > 0)
                {
                    result.Add(sheet_no);
                    foreach (DataRow row in dt.Rows)
                    {
                        string sourcesheetno = Utils.ToStringEx(row["sourcesheetno"]);
                        string destsheetno = Utils.ToStringEx(row["destsheetno"]);
                        string salvesh = sourcesheetno;
                        if (sourcesheetno == sheet_no)
                        {
                            salvesh = destsheetno;
                        }
                        // These direct adds skip the membership test, so duplicates can appear
                        // until the Distinct below.
                        result.Add(salvesh);
                        GetAllUnionDeskFlow(softid, branch_jg, salvesh,ref result);
                    }
                }
                // Distinct creates a new list and, through ref, replaces the caller's list.
                result = result.Distinct().ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 清空备份记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool ClearUnionbak(int softid, string branch_jg, string sheet_no)
        {
            // Collects every sheet linked to sheet_no. For each one it deletes the backup rows and
            // every uniondeskflow entry naming it as source or target, all in one transaction.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            string strSql = string.Empty;
            try
            {
                List<string> sheet_nos= new List<string>();
                GetAllUnionDeskSheetNo(softid, branch_jg, sheet_no,ref sheet_nos);
                foreach(string sheetno in sheet_nos)
                {
                    sqllist.AddRange(ClearUuionDeskFlow(softid, branch_jg, sheetno));
                    strSql = string.Format("delete from uniondeskflow where (sourcesheetno=@sheetno or destsheetno=@sheetno) and softid={0}", softid);
                    sqllist.Add(new CommandInfo(strSql, new[] { NewParam("@sheetno", sheetno) }));
                }
                // With no linked sheets nothing runs and true is returned.
                if (sqllist.Count > 0)
                {
                        return new DbHelper(softid).ExecuteSqlTran(sqllist) > 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false rather than thrown.
                Log.WriteLog(this.GetType(), ex);
                return false;
            }
        }
        /// <summary>
        /// 更新桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateDeskLock(bi_deskroom_statusParam model)
        {
            // Sets dr_lock on every status row of this desk in the branch, without a sign_time
            // check, and runs at once.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("dr_lock=@dr_lock");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no "
                );
            SqlParameter[] parameters = {
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
            parameters[0].Value = model.dr_lock;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;

            return new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 换桌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ChangeDesk(bi_deskroom_statusParam model)
        {
            // Moves a sale from maindr_no to dr_no. It writes the target status row, repoints
            // deposits, master, detail lines, the online order and kitchen rows from maindr_no to
            // dr_no, logs the change, deletes the old desk's status row and adds print commands.
            // Everything runs in one transaction.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            // Exists on the target desk decides between inserting and updating its status row.
            if (!Exists(model.softid, model.branch_jg, model.sect_no, model.dr_no))
            {
                strSql = new StringBuilder();
                strSql.Append("insert into bi_deskroom_status(");
                strSql.Append(@"softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,
                                            child_nums,man_nums,order_amt,oper_id,people_nums,open_time,
                                            come_time,dr_memo,sheet_no,maindr_no,dr_lock,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname)");
                strSql.Append(" values (");
                strSql.Append(@"@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,@woman_nums,
                                            @child_nums,@man_nums,@order_amt,@oper_id,@people_nums,@open_time,
                                            @come_time,@dr_memo,@sheet_no,@maindr_no,@dr_lock,@sign_time,@earnest_amt,@unionsheetno,@uniondeskdeskdrno,@uniondeskdeskdrname)");
                parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
                    new SqlParameter("@sign_time",SqlDbType.VarChar,13),
                    new SqlParameter("@earnest_amt", SqlDbType.Decimal,13),
                     new SqlParameter("@unionsheetno", SqlDbType.VarChar,20),
                    new SqlParameter("@uniondeskdeskdrno", SqlDbType.VarChar,10),
                    new SqlParameter("@uniondeskdeskdrname", SqlDbType.VarChar,100)
                    };
                parameters[0].Value = model.softid;
                // Unlike GetAddCmd, the inserted row keeps the model's desk_date, desk_status and
                // open_time.
                parameters[1].Value = model.desk_date;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.sect_no;
                parameters[4].Value = model.dr_no;
                parameters[5].Value = model.desk_status;
                parameters[6].Value = model.woman_nums;
                parameters[7].Value = model.child_nums;
                parameters[8].Value = model.man_nums;
                parameters[9].Value = model.order_amt;
                parameters[10].Value = model.oper_id;
                parameters[11].Value = model.people_nums;
                parameters[12].Value = model.open_time;
                parameters[13].Value = model.come_time;
                parameters[14].Value = model.dr_memo;
                parameters[15].Value = model.sheet_no;
                // maindr_no on the new row is stored as an empty string.
                parameters[16].Value = String.Empty;
                parameters[17].Value = model.dr_lock;
                // The row receives a fresh sign_time. Union columns are copied from the model, so
                // union membership moves with the sale.
                parameters[18].Value = JsonHelp.GetTimeStamp();
                parameters[19].Value = model.earnest_amt;
                parameters[20].Value = model.UniondeskSheetNo;
                parameters[21].Value = model.uniondeskdeskdrno;
                parameters[22].Value = model.uniondeskdeskdrname;
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                // Deposits are moved only if pos_deposit has rows for the sheet. Every deposit row
                // of the sheet moves, whatever desk it names.
                string sql = string.Format("select Count(1) from pos_deposit where softid={0} and sheet_no=@sheet_no", model.softid);
                if (Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no))) > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("update pos_deposit set ");
                    strSql.Append(" dr_no=@new_dr_no ");
                    strSql.Append(" where softid=@softid  and sheet_no=@sheet_no ");
                    parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@new_dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@old_dr_no", SqlDbType.VarChar,10)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.sheet_no;
                    parameters[2].Value = model.dr_no;
                    parameters[3].Value = model.maindr_no;

                    sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                }

            }
            else
            {
                strSql = new StringBuilder();
                strSql.Append("update bi_deskroom_status set ");
                strSql.Append("desk_status=@desk_status,");
                strSql.Append("woman_nums=@woman_nums,");
                strSql.Append("child_nums=@child_nums,");
                strSql.Append("man_nums=@man_nums,");
                strSql.Append("order_amt=@order_amt,");
                strSql.Append("oper_id=@oper_id,");
                strSql.Append("people_nums=@people_nums,");
                strSql.Append("open_time=@open_time,");
                strSql.Append("come_time=@come_time,");
                strSql.Append("dr_memo=@dr_memo,");
                strSql.Append("sheet_no=@sheet_no,");
                strSql.Append("dr_lock=@dr_lock,");
                strSql.Append("desk_date=@desk_date,");
                strSql.Append("sect_no=@sect_no,");
                strSql.Append("sign_time=@sign_time,");
                strSql.Append("earnest_amt=@earnest_amt,");
                strSql.Append("unionsheetno=@unionsheetno,");
                strSql.Append("uniondeskdeskdrno=@uniondeskdeskdrno,");
                strSql.Append("uniondeskdeskdrname=@uniondeskdeskdrname");
                // The update matches the target desk by softid, branch and dr_no, and replaces
                // sign_time without checking the stored value. maindr_no and main_flag are left as
                // they are.
                strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
                parameters = new[]{
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sign_time", SqlDbType.VarChar,13),
                    new SqlParameter("@earnest_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@unionsheetno", SqlDbType.VarChar,20),
                    new SqlParameter("@uniondeskdeskdrno", SqlDbType.VarChar,10),
                    new SqlParameter("@uniondeskdeskdrname", SqlDbType.VarChar,100)
                    };
                parameters[0].Value = model.desk_status;
                parameters[1].Value = model.woman_nums;
                parameters[2].Value = model.child_nums;
                parameters[3].Value = model.man_nums;
                parameters[4].Value = model.order_amt;
                parameters[5].Value = model.oper_id;
                parameters[6].Value = model.people_nums;
                parameters[7].Value = model.open_time;
                parameters[8].Value = model.come_time;
                parameters[9].Value = model.dr_memo;
                parameters[10].Value = model.sheet_no;
                parameters[11].Value = model.dr_lock;
                parameters[12].Value = model.softid;
                parameters[13].Value = model.desk_date;
                parameters[14].Value = model.branch_jg;
                parameters[15].Value = model.sect_no;
                parameters[16].Value = model.dr_no;
                parameters[17].Value = JsonHelp.GetTimeStamp();
                parameters[18].Value = model.earnest_amt;
                parameters[19].Value = model.UniondeskSheetNo;
                parameters[20].Value = model.uniondeskdeskdrno;
                parameters[21].Value = model.uniondeskdeskdrname;
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                string sql = string.Format("select Count(1) from pos_deposit where softid={0} and sheet_no=@sheet_no", model.softid);
                if (Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no))) > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("update pos_deposit set ");
                    strSql.Append(" dr_no=@new_dr_no ");
                    strSql.Append(" where softid=@softid  and sheet_no=@sheet_no ");
                    parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@new_dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@old_dr_no", SqlDbType.VarChar,10)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.sheet_no;
                    parameters[2].Value = model.dr_no;
                    parameters[3].Value = model.maindr_no;

                    sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                }
            }
            // Master and detail lines are moved only when the sheet has a master.
            if (Manager.MasterManager.Exist(model.softid, model.sheet_no))
            {

                //主单，主桌台桌号更新
                pos_master oldmaster= Manager.MasterManager.Get(model.softid,model.sheet_no);
                // oldmaster is read before the batch runs so its order_amt can be written back
                // unchanged. If it cannot be read, earnest_amt is used instead.
                strSql = new StringBuilder();
                strSql.Append("update pos_master set dr_no=@new_dr_no,sign_time=@Newsign_time, order_amt = @order_amt  ");
                // The master is matched by softid, the old desk and Mastermainsign_time, not by
                // sheet_no, and its sign_time is renewed.
                strSql.Append(" where softid=@softid  and dr_no=@old_dr_no and sign_time=@sign_time ");
                parameters = new[]{
					new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@old_dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13)};
                    parameters[0].Value = model.dr_no;
                    parameters[1].Value = model.softid;
                    parameters[2].Value = model.maindr_no;
                    parameters[3].Value = JsonHelp.GetTimeStamp();
                    parameters[4].Value = model.Mastermainsign_time;
                if(oldmaster!=null)
                {
                    parameters[5].Value = oldmaster.order_amt;
                }
                else
                {
                    parameters[5].Value = model.earnest_amt;
                }
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                //明细桌台更新
                strSql = new StringBuilder();
                // Only detail lines of this sheet still on the old desk move.
                strSql.Append("update pos_detail set dr_no=@new_dr_no");
                strSql.Append(" where softid=@softid  and sheet_no=@sheet_no and dr_no=@old_dr_no ");
                parameters = new[]{
					new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@old_dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.softid;
                parameters[2].Value = model.maindr_no;
                parameters[3].Value = model.sheet_no;

                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            }
          
            //更新网络预订单
            string weCharorders = GetWeCharOrder(model.sheet_no, model.softid);
            // An online order linked to the sheet moves only if its desk_no is still the old desk.
            if (!string.IsNullOrEmpty(weCharorders))
            {
                strSql = new StringBuilder();
                strSql.Append("update wshop_t_order set desk_no=@new_dr_no");
                strSql.Append(" where order_no=@order_no  and desk_no=@old_dr_no and softid=@softid");
                parameters = new[]{
                new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
                new SqlParameter("@old_dr_no",SqlDbType.VarChar,10),
                new SqlParameter("@order_no",SqlDbType.VarChar,20),
                new SqlParameter("@softid",SqlDbType.Int,4)
                };
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.maindr_no;
                parameters[2].Value = weCharorders;
                parameters[3].Value = model.softid;

                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            }


            //判断并修改后厨单据
            if (Manager.HCManager.ISFindHCInfo(model.softid, model.sheet_no,-1))
            {
                // Runs when ISFindHCInfo, called with -1 as its sort argument, finds kitchen rows
                // for the sheet. Every row of the sheet on the old desk then moves.
                strSql = new StringBuilder();
                strSql.Append("update pos_hcflow set dr_no=@new_dr_no");
                strSql.Append(" where sheet_no=@sheet_no  and dr_no=@old_dr_no and softid=@softid");
                parameters = new[]{
                new SqlParameter("@new_dr_no",SqlDbType.VarChar,10),
                new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                new SqlParameter("@old_dr_no",SqlDbType.VarChar,10),
                new SqlParameter("@softid",SqlDbType.Int,4)
                };
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = model.maindr_no;
                parameters[3].Value = model.softid;
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            }
            string sql2 = string.Empty;
            // Here isnull wraps max, so a softid with no rows gives 1. For example, a maximum of
            // 41 gives 42.
            sql2 = "select isnull(max(flow_id),0)+1 from pos_saledeskflow where softid=" + model.softid.ToString();
            int num_id = Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql2));

            strSql = new StringBuilder();
            strSql.Append("insert into pos_saledeskflow(");
            strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
            // The trailing select @@IDENTITY returns the last identity value produced in the
            // session.
            strSql.Append(";select @@IDENTITY");
            parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@newdr_no", SqlDbType.VarChar,10),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                parameters[0].Value = model.softid;
                parameters[1].Value = num_id;
                parameters[2].Value = model.sheet_no;
                parameters[3].Value = DateTimeEx.GetNowLongDate;
                parameters[4].Value = model.oper_id;
                parameters[5].Value = model.maindr_no;
                parameters[6].Value = model.dr_no;
                // The log text is the caller's change_memo.
                parameters[7].Value = model.change_memo;

                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            // model.dr_no is overwritten with maindr_no so that DeskRoomStatusManager.Delete
            // targets the old desk. From here on, the model describes the old desk, and GetPrint
            // receives it in that state.
            model.dr_no = model.maindr_no;
            // Delete fills strSql and parameters through ref.
            Manager.DeskRoomStatusManager.Delete(model, ref strSql, ref parameters);
                if (parameters!=null)
                    sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            //连接打印
            List<CommandInfo> Printsqllist = GetPrint(model, Utils.ToStringEx(PrintType.ChangeDesk));
            // Print commands come from GetPrint with PrintType.ChangeDesk converted to text.
            if(Printsqllist!=null&&Printsqllist.Count>0)
                sqllist.AddRange(Printsqllist);
            // The whole change commits or fails together.
            return new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool TurnDesk(bi_deskroom_statusParam model)
        {
            // Moves the selected detail lines from mainsheet_no on maindr_no to sheet_no on dr_no,
            // logging one pos_saledeskflow row per item. It then refreshes both masters and both
            // desk rows, all in one transaction. An empty detailList sends an empty list to
            // NewExecuteSqlTran, and a null one throws.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            if (model.detailList.Count > 0)
            {
                string sql = string.Format("select max(sheet_sort) from pos_detail where sheet_no=@sheet_no and softid={0}", model.softid);
                int sheet_sort = Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no)));
                sql = string.Format("select max(flow_id) from pos_reminder_flow where sheet_no=@sheet_no and softid={0}", model.softid);
                // Each MoveVegetables call receives this same num_id2 as its starting flow_id.
                int num_id2 = Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no)));

                //菜品转移流水表
                sql = string.Format("select max(flow_id) from pos_saledeskflow where sheet_no=@sheet_no and softid={0} ", model.softid);
                // num_id is this sheet's highest pos_saledeskflow flow_id and is raised by one per
                // item. For example, 5 with two items logs 6 and 7. Unlike ChangeDesk, this
                // maximum is taken per sheet, not per softid.
                int num_id = Utils.ToIntEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@sheet_no", model.sheet_no)));
               
                foreach (pos_detail detail in model.detailList)
                {
                    string ErrMsg = string.Empty;
                    // model.softid and mainsheet_no are passed, so each item is re-read from the
                    // source sheet.
                    List<CommandInfo> cmds = MoveVegetables(detail, num_id2, model.softid, model.sheet_no, model.dr_no, model.mainsheet_no, out ErrMsg);
                    if (string.IsNullOrEmpty(ErrMsg))
                    {
                        sqllist.AddRange(cmds);
                    }
                    else
                    {
                        // The first failing item returns false at once. Nothing is written,
                        // because the batch has not run.
                        return false;
                    }
                    //菜品转移流水表
                    num_id = num_id + 1;
                    // The log row names the item moved, the source desk as dr_no and the target
                    // desk as newdr_no.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_saledeskflow(");
                    strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt,item_id)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt,@item_id)");
                    parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@newdr_no", SqlDbType.VarChar,10),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
                    new SqlParameter("@item_id", SqlDbType.Int,4)
                    };
                    parameters[0].Value = model.softid;
                    parameters[1].Value = num_id;
                    parameters[2].Value = model.sheet_no;
                    parameters[3].Value = DateTimeEx.GetNowLongDate;
                    parameters[4].Value = model.oper_id;
                    parameters[5].Value = model.maindr_no;
                    parameters[6].Value = model.dr_no;
                    parameters[7].Value = string.Format("转菜，{0}桌台转菜到{1}桌台",model.maindr_no,model.dr_no);
                    parameters[8].Value = detail.item_id;

                    sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                }

                // The target master is inserted if missing. Otherwise it is updated with the
                // target's own current discount from GetDiscount.
                if (!Manager.MasterManager.Exist(model.softid, model.sheet_no))
                {
                    model.master.softid = model.softid;
                    model.master.sheet_no = model.sheet_no;
                    model.master.dr_no = model.dr_no;
                    cmdInfo = Manager.MasterManager.Add(model.master, DateTime.Now);
                    if (cmdInfo != null)
                        sqllist.Add(cmdInfo);
                }
                else
                {
                    model.master.softid = model.softid;
                    model.master.sheet_no = model.sheet_no;
                    model.master.discount = Manager.MasterManager.GetDiscount(model.sheet_no, model.softid);
                    model.master.vip_no = "-1";
                    model.master.pos_memo = "-1";
                    cmdInfo = Manager.MasterManager.Update(model.master, false, false);
                    if (cmdInfo != null)
                        sqllist.Add(cmdInfo);
                }
                var deskstatus = new pos_saledesk()
                {
                    sheet_no = model.sheet_no,
                    softid = model.softid,
                    dr_no = model.dr_no,
                    sign_time = model.sign_time
                };
                // Both desk rows are refreshed through DeskRoomStatusManager.Update with false as
                // the second argument. UnionDesk passes true.
                cmdInfo = Manager.DeskRoomStatusManager.Update(deskstatus, false);
                if (cmdInfo != null)
                    sqllist.Add(cmdInfo);
                // model.master is changed in place for the source sheet after the target command
                // was built. Its sheet, sign_time and discount are replaced with the source's
                // values.
                model.master.softid = model.softid;
                model.master.sheet_no = model.mainsheet_no;
                model.master.vip_no = "-1";
                model.master.pos_memo = "-1";
                model.master.sign_time = model.Mastermainsign_time;
                model.master.discount = Manager.MasterManager.GetDiscount(model.mainsheet_no, model.softid);
                cmdInfo = Manager.MasterManager.Update(model.master, false, false);
                if (cmdInfo != null)
                    sqllist.Add(cmdInfo);
                deskstatus = new pos_saledesk()
                {
                    sheet_no = model.mainsheet_no,
                    softid = model.softid,
                    dr_no = model.maindr_no,
                    sign_time = model.mainsign_time
                };
                // The source desk row is updated with mainsign_time, which is separate from the
                // Mastermainsign_time used for its master.
                cmdInfo = Manager.DeskRoomStatusManager.Update(deskstatus, false);
                if (cmdInfo != null)
                    sqllist.Add(cmdInfo);

            }
            // When detailList is empty, the list passed here is empty.
            return new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// 转菜
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="flow_id"></param>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <param name="mainsheet_no"></param>
        public List<CommandInfo> MoveVegetables(pos_detail detail, int flow_id, int softid, string sheet_no, string dr_no,string mainsheet_no, out string ErrMsg)
        {
            // Builds the commands that move one detail line, with its reminder flows, kitchen
            // rows, side items and tastes, from mainsheet_no to sheet_no on desk dr_no. It first
            // re-reads the line by item_id and sheet_sort. If the line is gone or its sign_time
            // differs from the caller's copy, it stops with ErrMsg set and an empty list.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            CommandInfo cmdInfo = null;
            ErrMsg = string.Empty;
            #region 把主单桌台菜品转到另外一个档口
            string sql = string.Empty;
            // item_id, sheet_sort and softid are formatted into the text as numbers. Only the
            // sheet is a parameter.
            sql = string.Format("select * from pos_detail where sheet_no=@sheet_no and item_id={0} and sheet_sort={1} and softid={2}",
                detail.item_id, detail.sheet_sort, softid);
            DataTable dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", mainsheet_no));
            if (dt == null || dt.Rows.Count <= 0)
            {
                ErrMsg = "原桌台菜品：\n ID：" + detail.item_id + "商品名：" + detail.item_name + "查询为空，停止操作！";
                return sqllist;
            }
            pos_detail model = DetailToModel(dt.Rows[0]);
            // A matching sign_time is the only check that the line is unchanged since the caller
            // read it. A mismatch is logged with the call's arguments.
            if (model.sign_time != detail.sign_time)
            {
                ErrMsg = "菜品发生变化，停止操作！";
                Log.WriteLog(this.GetType(), "MoveVegetables:菜品发生变化，停止操作！!参数：detail" + JsonHelp.ToString<pos_detail>(detail) + ";flow_id:" + flow_id.ToString()
                    + ";softid:" + softid.ToString() + ";sheet_no:" + sheet_no + ";dr_no:" + dr_no + ";mainsheet_no" + mainsheet_no);
                return sqllist;
            }
            // Reminder rows are read from model.sheet_no, the source sheet. The map uses each
            // flow_id as key and its sheet_sort as value.
            sql = string.Format("select flow_id,sheet_sort from pos_reminder_flow where sheet_no=@sheet_no and softid={0}", model.softid);
            DataTable dtflow = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", model.sheet_no));
            Dictionary<int, int> flowlist = new Dictionary<int, int>();
            if (dtflow != null && dtflow.Rows.Count > 0)
            {
                for (int i = 0; i < dtflow.Rows.Count; i++)
                {
                    // Because flow_id is the key, a repeated flow_id on the sheet makes Add throw
                    // ArgumentException.
                    flowlist.Add(Utils.ToIntEx(dtflow.Rows[i][0]), Utils.ToIntEx(dtflow.Rows[i][1]));
                }
            }
            //非称菜菜品
            if (model.sell_way != "B")
            {

                // For sell_way "B", neither the line copy nor the delete is built, and only the
                // related rows below are moved.
                pos_detail newDetail = Utils.CopyValue<pos_detail, pos_detail>(model);
                newDetail.softid = softid;
                newDetail.sheet_no = sheet_no;
                newDetail.dr_no = dr_no;

                // The copy keeps the source line's values, gets a new oper_date, and is added
                // under the source sheet_sort on the target sheet.
                newDetail.oper_date = DateTime.Now;
                cmdInfo = Manager.DetailManager.Add(newDetail, model.sheet_sort);
                if (cmdInfo != null)
                    sqllist.Add(cmdInfo);
                // The add is placed before the delete of the source line in the batch.
                cmdInfo = Manager.DetailManager.Delete(model);
                if (cmdInfo != null)
                    sqllist.Add(cmdInfo);


            }
            if (flowlist.Values.Contains(model.sheet_sort))
            {
                // Each reminder row pointing at this line's sheet_sort is rewritten to the target
                // sheet and desk. It is matched by source sheet, item_id and its own flow_id from
                // the map.
                foreach (var item2 in flowlist.Where(x => x.Value == model.sheet_sort).Select(x => x.Key))
                {
                    flow_id = flow_id + 1;
                    strSql = new StringBuilder();
                    strSql.Append(@"update  pos_reminder_flow set sheet_no='{0}',dr_no='{4}'
                                                   where sheet_no='{1}' and softid={2} and item_id={3} and flow_id={6}");
                    // Values are placed into the text with string.Format and SqlLiteral rather
                    // than as parameters.
                    strSql = new StringBuilder(string.Format(strSql.ToString(), SqlLiteral(sheet_no), SqlLiteral(model.sheet_no), model.softid,
                        model.item_id, SqlLiteral(dr_no), flow_id, item2));
                    // The command is created with a null MySqlParameter[], which marks it as text
                    // with no parameters.
                    sqllist.Add(new CommandInfo((MySqlParameter[])null, strSql.ToStringEx()));
                }
            }
            // is_itemcs "0" or "1" moves kitchen rows for the main line. "1" or "2" moves them for
            // each side item below, so "1" does both.
            if (model.is_itemcs == "0" || model.is_itemcs == "1")
            {

                if (Manager.HCManager.ISFindHCInfo(softid, model.sheet_no, model.sheet_sort))
                {
                    // deskHCUpdate is given the old and new sheet with the same sort and the
                    // target desk.
                    MILELOR.Food.Model.HCModel.pos_hcflow hcmodel = new MILELOR.Food.Model.HCModel.pos_hcflow()
                     {
                         newsheet_no = sheet_no,
                         newsheet_sort = model.sheet_sort,
                         sheet_no = model.sheet_no,
                         sheet_sort = model.sheet_sort,
                         dr_no = dr_no,
                         softid = softid
                     };

                    CommandInfo bllout = Manager.HCManager.deskHCUpdate(hcmodel);
                    if (bllout != null) sqllist.Add(bllout);
                }
            }
            //配菜菜品
            sql = string.Format("select * from pos_detailcs where sheet_no=@sheet_no and sheet_sort={0} and softid={1}", detail.sheet_sort, softid);
            dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", mainsheet_no));
            model.posDetails = DetailcsToModel(dt);
            sql = string.Format("select * from pos_detailtaste where softid={0} and sheet_no=@sheet_no and sheet_sort={1}", softid, detail.sheet_sort);
            dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", mainsheet_no));
            List<pos_detailtaste> tmpLst = DetailTasteToModel(dt);
            //返回配菜项集合
            #region 主桌台配菜项转到另外一桌（档口）
            if (model.posDetails != null && model.posDetails.Count > 0)
            {
                // Each side item is copied to the target sheet under the main line's sheet_sort
                // and its own child_sort, then deleted from the source.
                foreach (pos_detailcs csModel in model.posDetails)
                {
                    // detailcs is the same object as csModel. Its sheet_no is set to the target
                    // before Add and back to mainsheet_no before Delete.
                    pos_detailcs detailcs = csModel;
                    detailcs.softid = softid;
                    detailcs.sheet_no = sheet_no;
                    cmdInfo = DetailcsManager.Add(detailcs, model.sheet_sort, detailcs.child_sort);
                    if (cmdInfo != null)
                    {
                        sqllist.Add(cmdInfo);
                    }
                    detailcs.sheet_no = mainsheet_no;
                    cmdInfo = DetailcsManager.Delete(detailcs);
                    if (cmdInfo != null)
                    {
                        sqllist.Add(cmdInfo);
                    }
                    //备份配菜对应的催菜次数
                    if (flowlist.Values.Contains(csModel.child_sort))
                    {
                        // Reminder rows on a side item's child_sort move in the same way, matched
                        // by the side item's child_id.
                        foreach (var item2 in flowlist.Where(x => x.Value == csModel.child_sort).Select(x => x.Key))
                        {
                            flow_id = flow_id + 1;
                            strSql = new StringBuilder();
                            strSql.Append(@"update  pos_reminder_flow set sheet_no='{0}',dr_no='{4}'
                                                   where sheet_no='{1}' and softid={2} and item_id={3} and flow_id={6}");
                            strSql = new StringBuilder(string.Format(strSql.ToString(), SqlLiteral(sheet_no), SqlLiteral(model.sheet_no), softid,
                                detailcs.child_id, SqlLiteral(dr_no), flow_id, item2));
                            sqllist.Add(new CommandInfo((MySqlParameter[])null, strSql.ToStringEx()));
                        }
                    }
                    //判断并修改后厨单据
                    if (model.is_itemcs == "2" || model.is_itemcs == "1")
                    {
                        // The kitchen lookup for a side item uses its child_sort on the source
                        // sheet.
                        if (Manager.HCManager.ISFindHCInfo(softid, model.sheet_no, csModel.child_sort))
                        {
                            MILELOR.Food.Model.HCModel.pos_hcflow hcmodel = new MILELOR.Food.Model.HCModel.pos_hcflow()
                            {
                                newsheet_no = sheet_no,
                                newsheet_sort = csModel.child_sort,
                                sheet_no = model.sheet_no,
                                sheet_sort = csModel.child_sort,
                                dr_no = dr_no,
                                softid = softid
                            };

                            CommandInfo bllout = Manager.HCManager.deskHCUpdate(hcmodel);
                            if (bllout != null) sqllist.Add(bllout);
                        }
                    }
                    //配菜调料项
                    //获取该菜的调料
                    sql = string.Format("select * from pos_detailtaste where softid={0} and sheet_no=@sheet_no and sheet_sort={1}",
                            softid, csModel.child_sort);
                    // A side item's tastes are keyed by its child_sort within the source sheet.
                    // Each is added to the target and then deleted from the source, using the same
                    // object.
                    dt = new DbHelper(softid).QueryTable(sql, NewParam("@sheet_no", mainsheet_no));
                    List<pos_detailtaste> tmpLst2 = DetailTasteToModel(dt);
                    //主桌台配菜调料项转到另外一桌
                    foreach (pos_detailtaste item in tmpLst2)
                    {
                        item.softid = softid;
                        item.sheet_no = sheet_no;
                        cmdInfo = DetailtasteManager.Add(item);
                        if (cmdInfo != null)
                        {
                            sqllist.Add(cmdInfo);
                        }
                        //删除主桌台的配菜调料
                        item.sheet_no = mainsheet_no;
                        cmdInfo = DetailtasteManager.Delete(item);
                        if (cmdInfo != null)
                        {
                            sqllist.Add(cmdInfo);
                        }
                    }
                }
            }
            #endregion
            //主桌台菜品调料项转到另外一桌（档口）
            foreach (pos_detailtaste item in tmpLst)
            {
                // The main line's tastes, read before the side items, move last, with the same
                // add-then-delete pattern.
                item.softid = softid;
                item.sheet_no = sheet_no;
                cmdInfo = DetailtasteManager.Add(item);
                if (cmdInfo != null)
                {
                    sqllist.Add(cmdInfo);
                }
                //删除主桌台菜品调料项
                item.sheet_no = mainsheet_no;
                cmdInfo = DetailtasteManager.Delete(item);
                if (cmdInfo != null)
                {
                    sqllist.Add(cmdInfo);
                }
            }
            #endregion
            // The returned list holds only commands. Nothing has been run yet.
            return sqllist;
        }
        /// <summary>
        /// 数据行转模型
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public pos_detail DetailToModel(DataRow row)
        {
            // Fills a pos_detail from one row. A null row gives a model with every field at its
            // default.
            pos_detail model = new pos_detail();
            if (row != null)
            {
                // DBNull is not null and prints as an empty string, so the empty test is what
                // skips empty numeric and date columns. Every column named here must exist in the
                // row's table, because indexing a missing column throws.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // Text columns holding DBNull become empty strings rather than null.
                if (row["sheet_no"] != null)
                {
                    model.sheet_no = row["sheet_no"].ToString();
                }
                if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                {
                    model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                }
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToString());
                }
                if (row["item_id"] != null && row["item_id"].ToString() != "")
                {
                    model.item_id = int.Parse(row["item_id"].ToString());
                }
                if (row["input_bar"] != null)
                {
                    model.input_bar = row["input_bar"].ToString();
                }
                if (row["sell_way"] != null)
                {
                    model.sell_way = row["sell_way"].ToString();
                }
                if (row["unit_type"] != null)
                {
                    model.unit_type = row["unit_type"].ToString();
                }
                if (row["unit_no"] != null)
                {
                    model.unit_no = row["unit_no"].ToString();
                }
                if (row["unit_pack"] != null && row["unit_pack"].ToString() != "")
                {
                    model.unit_pack = decimal.Parse(row["unit_pack"].ToString());
                }
                if (row["sub_qty"] != null && row["sub_qty"].ToString() != "")
                {
                    model.sub_qty = decimal.Parse(row["sub_qty"].ToString());
                }
                if (row["org_prc"] != null && row["org_prc"].ToString() != "")
                {
                    model.org_prc = decimal.Parse(row["org_prc"].ToString());
                }
                if (row["real_prc"] != null && row["real_prc"].ToString() != "")
                {
                    model.real_prc = decimal.Parse(row["real_prc"].ToString());
                }
                if (row["org_amt"] != null && row["org_amt"].ToString() != "")
                {
                    model.org_amt = decimal.Parse(row["org_amt"].ToString());
                }
                if (row["real_amt"] != null && row["real_amt"].ToString() != "")
                {
                    model.real_amt = decimal.Parse(row["real_amt"].ToString());
                }
                if (row["spec_type"] != null)
                {
                    model.spec_type = row["spec_type"].ToString();
                }
                if (row["spec_sheet"] != null)
                {
                    model.spec_sheet = row["spec_sheet"].ToString();
                }
                if (row["vip_integral"] != null && row["vip_integral"].ToString() != "")
                {
                    model.vip_integral = decimal.Parse(row["vip_integral"].ToString());
                }
                if (row["sale_man"] != null)
                {
                    model.sale_man = row["sale_man"].ToString();
                }
                if (row["ml_amt"] != null && row["ml_amt"].ToString() != "")
                {
                    model.ml_amt = decimal.Parse(row["ml_amt"].ToString());
                }
                if (row["power_id"] != null)
                {
                    model.power_id = row["power_id"].ToString();
                }
                if (row["cost_prc"] != null && row["cost_prc"].ToString() != "")
                {
                    model.cost_prc = decimal.Parse(row["cost_prc"].ToString());
                }
                if (row["cost_amt"] != null && row["cost_amt"].ToString() != "")
                {
                    model.cost_amt = decimal.Parse(row["cost_amt"].ToString());
                }
                if (row["sale_memo"] != null)
                {
                    model.sale_memo = row["sale_memo"].ToString();
                }
                if (row["is_itemcs"] != null)
                {
                    model.is_itemcs = row["is_itemcs"].ToString();
                }
                if (row["add_amt"] != null && row["add_amt"].ToString() != "")
                {
                    model.add_amt = decimal.Parse(row["add_amt"].ToString());
                }
                if (row["dr_no"] != null)
                {
                    model.dr_no = row["dr_no"].ToString();
                }
                if (row["send_flag"] != null)
                {
                    model.send_flag = row["send_flag"].ToString();
                }
                if (row["send_time"] != null && row["send_time"].ToString() != "")
                {
                    model.send_time = DateTime.Parse(row["send_time"].ToString());
                }
                if (row["send_man"] != null)
                {
                    model.send_man = row["send_man"].ToString();
                }
                if (row["cook_man"] != null)
                {
                    model.cook_man = row["cook_man"].ToString();
                }
                if (row["cookprn_flag"] != null)
                {
                    model.cookprn_flag = row["cookprn_flag"].ToString();
                }
                if (row["hasten_nums"] != null && row["hasten_nums"].ToString() != "")
                {
                    model.hasten_nums = int.Parse(row["hasten_nums"].ToString());
                }
                if (row["hasten_time"] != null && row["hasten_time"].ToString() != "")
                {
                    model.hasten_time = DateTime.Parse(row["hasten_time"].ToString());
                }
                if (row["post_flag"] != null)
                {
                    model.post_flag = row["post_flag"].ToString();
                }
                if (row["post_time"] != null && row["post_time"].ToString() != "")
                {
                    model.post_time = DateTime.Parse(row["post_time"].ToString());
                }
                if (row["tmpitem_flag"] != null)
                {
                    model.tmpitem_flag = row["tmpitem_flag"].ToString();
                }
                if (row["tmpitem_name"] != null)
                {
                    model.tmpitem_name = row["tmpitem_name"].ToString();
                }
                if (row["give_qty"] != null && row["give_qty"].ToString() != "")
                {
                    model.give_qty = decimal.Parse(row["give_qty"].ToString());
                }
                if (row["orgsale_qty"] != null && row["orgsale_qty"].ToString() != "")
                {
                    model.orgsale_qty = decimal.Parse(row["orgsale_qty"].ToString());
                }
                if (row["ret_qty"] != null && row["ret_qty"].ToString() != "")
                {
                    model.ret_qty = decimal.Parse(row["ret_qty"].ToString());
                }
                if (row["org_sort"] != null && row["org_sort"].ToString() != "")
                {
                    model.org_sort = decimal.Parse(row["org_sort"].ToString());
                }
                if (row["branch_no"] != null && row["branch_no"].ToString() != "")
                {
                    model.branch_no = row["branch_no"].ToStringEx();
                }
                if (row["item_size"] != null && row["item_size"].ToStringEx() != "")
                {
                    model.item_size = row["item_size"].ToStringEx();
                }

                if (row["give_flag"] != null)
                {
                    // give_flag and selforder_flag go through ToIntEx without the empty test.
                    model.give_flag = row["give_flag"].ToIntEx();
                }
                if (row["sign_time"] != null && row["sign_time"].ToStringEx() != "")
                {
                    model.sign_time = row["sign_time"].ToStringEx();
                }
                if (row["order_man"] != null && row["order_man"].ToStringEx() != "")
                {
                    model.order_man = row["order_man"].ToStringEx();
                }
                if (row["selforder_flag"] != null)
                {
                    model.selforder_flag = row["selforder_flag"].ToIntEx();
                }
                if (row["order_time"] != null && row["order_time"].ToStringEx() != "")
                {
                    // order_time is converted from the raw value with Convert.ToDateTime.
                    model.order_time = Convert.ToDateTime(row["order_time"]);
                }
                if (row["order_jh"] != null && row["order_jh"].ToStringEx() != "")
                {
                    model.order_jh = row["order_jh"].ToStringEx();
                }
                if (row["give_memo"] != null && row["give_memo"].ToStringEx() != "")
                {
                    model.give_memo = row["give_memo"].ToStringEx();
                }
                if (row["dis_memo"] != null && row["dis_memo"].ToStringEx() != "")
                {
                    model.dis_memo = row["dis_memo"].ToStringEx();
                }
                if (row["ret_memo"] != null && row["ret_memo"].ToStringEx() != "")
                {
                    model.ret_memo = row["ret_memo"].ToStringEx();
                }
                if (row["xl_flag"] != null && row["xl_flag"].ToStringEx() != "")
                {
                    model.xl_flag = row["xl_flag"].ToStringEx();
                }
                if (row["discount"] != null && row["discount"].ToStringEx() != "")
                {
                    // discount is converted with Utils.ToDecimal.
                    model.discount = Utils.ToDecimal(row["discount"]);
                }
            }

            return model;
        }
        /// <summary>
        /// pos_detailcs转换模型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<pos_detailcs> DetailcsToModel(DataTable dt)
        {
            // Maps every row of the side-item table to a pos_detailcs. A null or empty table gives
            // an empty list.
            List<pos_detailcs> lst = new List<pos_detailcs>();
            if (dt != null && dt.Rows.Count > 0)
            {
                pos_detailcs item = null;
                foreach (DataRow row in dt.Rows)
                {
                    item = new pos_detailcs();
                    if (row != null)
                    {
                        if (row["softid"] != null && row["softid"].ToString() != "")
                        {
                            item.softid = int.Parse(row["softid"].ToString());
                        }
                        if (row["sheet_no"] != null)
                        {
                            item.sheet_no = row["sheet_no"].ToString();
                        }
                        if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                        {
                            item.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                        }
                        if (row["child_id"] != null && row["child_id"].ToString() != "")
                        {
                            item.child_id = int.Parse(row["child_id"].ToString());
                        }
                        if (row["cs_qty"] != null && row["cs_qty"].ToString() != "")
                        {
                            item.cs_qty = decimal.Parse(row["cs_qty"].ToString());
                        }
                        if (row["cost_prc"] != null && row["cost_prc"].ToString() != "")
                        {
                            item.cost_prc = decimal.Parse(row["cost_prc"].ToString());
                        }
                        if (row["add_range"] != null && row["add_range"].ToString() != "")
                        {
                            item.add_range = decimal.Parse(row["add_range"].ToString());
                        }
                        if (row["child_sort"] != null && row["child_sort"].ToString() != "")
                        {
                            item.child_sort = int.Parse(row["child_sort"].ToString());
                        }
                        if (row["org_range"] != null && row["org_range"].ToString() != "")
                        {
                            item.org_range = decimal.Parse(row["org_range"].ToString());
                        }
                        // post_flag is set only when non-empty, unlike sheet_no, which takes an
                        // empty string.
                        if (row["post_flag"] != null && row["post_flag"].ToString() != "")
                        {
                            item.post_flag = row["post_flag"].ToString();
                        }
                        if (row["post_time"] != null && row["post_time"].ToString() != "")
                        {
                            // post_time goes through Utils.ToDateTimeEx.
                            item.post_time = Utils.ToDateTimeEx(row["post_time"]);
                        }

                        lst.Add(item);
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// 调料表转换模型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<pos_detailtaste> DetailTasteToModel(DataTable dt)
        {
            // Maps every taste row to a pos_detailtaste. Unlike DetailcsToModel, a model is added
            // to the list even for a null row.
            List<pos_detailtaste> lst = new List<pos_detailtaste>();
            if (dt != null && dt.Rows.Count > 0)
            {

                foreach (DataRow row in dt.Rows)
                {
                    pos_detailtaste model = new pos_detailtaste();
                    if (row != null)
                    {
                        if (row["softid"] != null && row["softid"].ToString() != "")
                        {
                            model.softid = int.Parse(row["softid"].ToString());
                        }
                        if (row["sheet_no"] != null)
                        {
                            model.sheet_no = row["sheet_no"].ToString();
                        }
                        if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                        {
                            model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                        }
                        if (row["taste_no"] != null)
                        {
                            model.taste_no = row["taste_no"].ToString();
                        }
                        if (row["teste_txt"] != null)
                        {
                            model.teste_txt = row["teste_txt"].ToString();
                        }
                        if (row["add_range"] != null && row["add_range"].ToString() != "")
                        {
                            model.add_range = decimal.Parse(row["add_range"].ToString());
                        }
                        if (row["org_range"] != null && row["org_range"].ToString() != "")
                        {
                            model.org_range = decimal.Parse(row["org_range"].ToString());
                        }
                        if (row["item_id"] != null && row["item_id"].ToString() != "")
                        {
                            // item_id goes through ToIntEx.
                            model.item_id = row["item_id"].ToIntEx();
                        }
                    }
                    lst.Add(model);
                }

            }
            return lst;
        }
        /// <summary>
        /// Maps each row to a bi_sectinfoParam. Text columns are set only when non-empty, and the
        /// dates go through Utils.ToDateTimeEx.
        /// </summary>
        public List<bi_sectinfoParam> SectToModel(DataTable dataTable)
        {
            List<bi_sectinfoParam> result = new List<bi_sectinfoParam>();
            // A null table gives an empty list.
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    bi_sectinfoParam model = new bi_sectinfoParam();
                    if (row["softid"] != null && row["softid"].ToString() != "")
                    {
                        model.softid = int.Parse(row["softid"].ToString());
                    }
                    if (row["sect_no"] != null && row["sect_no"].ToString() != "")
                    {
                        model.sect_no = row["sect_no"].ToString();
                    }
                    if (row["sect_name"] != null && row["sect_name"].ToString() != "")
                    {
                        model.sect_name = row["sect_name"].ToString();
                    }
                    if (row["start_time"] != null && row["start_time"].ToString() != "")
                    {
                        model.start_time = Utils.ToDateTimeEx(row["start_time"]);
                    }
                    if (row["last_date"] != null && row["last_date"].ToString() != "")
                    {
                        model.last_date = Utils.ToDateTimeEx(row["last_date"]);
                    }
                    if (row["last_change"] != null && row["last_change"].ToString() != "")
                    {
                        model.last_change = int.Parse(row["last_change"].ToString());
                    }
                    result.Add(model);
                }
            }
            return result;
        }
        /// <summary>
        /// 更改人数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdatePeopleNum(bi_deskroom_statusParam model)
        {
            // Updates head counts and renews sign_time on the status row only if its sheet, desk
            // and sign_time still match and desk_status is not 'FD'. When a master exists, its
            // sign_time is also renewed. Both updates run in one transaction.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmd = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("people_nums=@people_nums,");
            strSql.Append("woman_nums=@woman_nums,");
            strSql.Append("man_nums=@man_nums,");
            strSql.Append("child_nums=@child_nums,");
            strSql.Append("sign_time=@newsign_time");
            // A caller whose sign_time is stale updates no status row. The master update is still
            // in the batch.
            strSql.Append(@" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no 
                                        and sheet_no=@sheet_no and desk_status!='FD' and sign_time=@sign_time ");
            SqlParameter[] parameters = {
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13)			};
            parameters[0].Value = model.people_nums;
            parameters[1].Value = model.woman_nums;
            parameters[2].Value = model.man_nums;
            parameters[3].Value = model.child_nums;
            parameters[4].Value = model.softid;
            parameters[5].Value = model.branch_jg;
            parameters[6].Value = model.dr_no;
            parameters[7].Value = model.sheet_no;
            // The status row and the master each get their own GetTimeStamp call.
            parameters[8].Value = JsonHelp.GetTimeStamp();
            parameters[9].Value = model.sign_time;
            cmd = new CommandInfo(strSql.ToStringEx(), parameters);
            if (cmd != null)
                sqllist.Add(cmd);
            // MasterManager.Exist is checked before the batch runs.
            if(Manager.MasterManager.Exist(model.softid,model.sheet_no))
            {
                strSql = new StringBuilder();
                strSql.Append("update pos_master set sign_time=@Newsign_time where softid=@softid and sheet_no=@sheet_no ");
                parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = JsonHelp.GetTimeStamp();

                cmd = new CommandInfo(strSql.ToStringEx(), parameters);
                if (cmd != null)
                    sqllist.Add(cmd);
            }
            return new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// 删除桌台状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BizResult Delete(bi_deskroom_statusParam model)
        {
            // DeskRoomStatusManager.Delete builds the statement into strSql and Parameters through
            // ref, and it runs at once.
            BizResult bResult = new BizResult();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] Parameters = null;
            Manager.DeskRoomStatusManager.Delete(model, ref strSql, ref Parameters);
            // bResult is true only when at least one row was deleted.
            if (new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), Parameters) > 0)
            {
                bResult.bResult = true;
            }
            else
            {
                bResult.bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// 开餐
        /// </summary>
        /// <returns></returns>
        public bool OpenDesk(bi_deskroom_statusParam model)
        {
            // Sets the matched row to desk_status "BC" and dr_lock 1 whatever the model holds, and
            // copies the other fields from the model. It runs at once.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("desk_status=@desk_status,");
            strSql.Append("woman_nums=@woman_nums,");
            strSql.Append("child_nums=@child_nums,");
            strSql.Append("man_nums=@man_nums,");
            strSql.Append("order_amt=@order_amt,");
            strSql.Append("oper_id=@oper_id,");
            strSql.Append("people_nums=@people_nums,");
            strSql.Append("open_time=@open_time,");
            strSql.Append("dr_memo=@dr_memo,");
            strSql.Append("sheet_no=@sheet_no,");
            strSql.Append("maindr_no=@maindr_no,");
            strSql.Append("dr_lock=@dr_lock");
            // All five key columns must match, including desk_date and sect_no.
            strSql.Append(" where softid=@softid and desk_date=@desk_date and branch_jg=@branch_jg and sect_no=@sect_no and dr_no=@dr_no "
                );
            SqlParameter[] parameters = {
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};

            parameters[0].Value = "BC";
            parameters[1].Value = model.woman_nums;
            parameters[2].Value = model.child_nums;
            parameters[3].Value = model.man_nums;
            parameters[4].Value = model.order_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = model.people_nums;
            parameters[7].Value = model.open_time;
            parameters[8].Value = model.come_time;
            parameters[9].Value = model.dr_memo;
            parameters[10].Value = model.sheet_no;
            parameters[11].Value = model.maindr_no;
            parameters[12].Value = 1;
            parameters[13].Value = model.softid;
            parameters[14].Value = model.desk_date;
            parameters[15].Value = model.branch_jg;
            parameters[16].Value = model.sect_no;
            parameters[17].Value = model.dr_no;

            return new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 搭台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool JoinDesk(bi_deskroom_statusParam model)
        {
            // Opens a child desk under maindr_no. It picks the next suffix, marks the main desk
            // main_flag 1, inserts the child row on the same sheet and records the sheet counter,
            // all in one transaction.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();

            // In LIKE, '_' also matches any single character. The longest, then highest dr_no is
            // the child with the highest number, so "_10" ranks above "_9".
            string sql = string.Format("SELECT top 1 dr_no FROM bi_deskroom_status bds WHERE bds.softid={0} AND dr_no LIKE @maindr_no + '_%' and bds.maindr_no=@maindr_no order by LEN(dr_no) desc, dr_no desc", model.softid);
            Log.WriteDebug(GetType(), "搭台-语句:" + sql + " ,台号：" + model.maindr_no);
            // drnonumber is empty when no child of maindr_no exists yet.
            String drnonumber = Utils.ToStringEx(new DbHelper(model.softid).GetSingle(sql, NewParam("@maindr_no", model.maindr_no)));
            Log.WriteDebug(GetType(), " 获取台号：" + drnonumber);
            if (string.IsNullOrWhiteSpace(drnonumber))
            {
                // The first child gets suffix _1 on both dr_no and dr_memo.
                model.dr_no = model.maindr_no + "_1";
                model.dr_memo = model.dr_name + "_1"; 
            }
            else
            {
                // The suffix is the number after the first '_' plus one. For example, A01_9 gives
                // A01_10, and with dr_name Room 5 the memo becomes Room 5_10.
                model.dr_no = model.maindr_no + "_" + (Utils.ToIntEx(drnonumber.Substring(drnonumber.IndexOf('_') + 1)) + 1).ToString();
                model.dr_memo = model.dr_name + "_" + (Utils.ToIntEx(drnonumber.Substring(drnonumber.IndexOf('_') + 1)) + 1).ToString();
            }
            Log.WriteDebug(GetType(), "搭台-参数:" + JsonHelp.ToString(model));
            //记录主桌,标记主桌台
            strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status ");
            strSql.Append("set main_flag=1,sign_time=@Newsign_time");
            // The flag update matches only while the main desk's sign_time equals model.sign_time,
            // and it renews that sign_time.
            strSql.Append(" where softid = @softid  and dr_no=@dr_no and sign_time=@sign_time");
            parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.maindr_no;
            parameters[2].Value = JsonHelp.GetTimeStamp();
            parameters[3].Value = model.sign_time;
            sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            //插入子桌台,开台
            strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom_status(");
            strSql.Append(@"softid,desk_date,branch_jg,sect_no,dr_no,desk_status,
                                        woman_nums,child_nums,man_nums,order_amt,oper_id,
                                        people_nums,open_time,come_time,dr_memo,sheet_no,
                                        maindr_no,dr_lock,sign_time,earnest_amt)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,
                                        @woman_nums,@child_nums,@man_nums,@order_amt,@oper_id,
                                        @people_nums,@open_time,@come_time,@dr_memo,@sheet_no,
                                        @maindr_no,@dr_lock,@sign_time,@earnest_amt)");
            parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@woman_nums", SqlDbType.Int,4),
					new SqlParameter("@child_nums", SqlDbType.Int,4),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@people_nums", SqlDbType.Int,4),
					new SqlParameter("@open_time", SqlDbType.DateTime),
					new SqlParameter("@come_time", SqlDbType.DateTime),
					new SqlParameter("@dr_memo", SqlDbType.VarChar,100),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@maindr_no", SqlDbType.VarChar,10),
					new SqlParameter("@dr_lock", SqlDbType.VarChar,1),
                    new SqlParameter("@sign_time",SqlDbType.VarChar,13),
                    new SqlParameter("@earnest_amt",SqlDbType.Decimal,13)
                    };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.desk_date;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.sect_no;
            parameters[4].Value = model.dr_no;
            parameters[5].Value = model.desk_status;
            parameters[6].Value = model.woman_nums.HasValue ? model.woman_nums : 0;
            parameters[7].Value = model.child_nums.HasValue ? model.child_nums:0;
            // Missing counts default to 0, except man_nums, which falls back to people_nums.
            // Missing order_amt defaults to 0.
            parameters[8].Value = model.man_nums.HasValue ? model.man_nums: model.people_nums;
            parameters[9].Value = model.order_amt.HasValue ? model.order_amt : 0m;
            parameters[10].Value = model.oper_id;
            parameters[11].Value = model.people_nums;
            // open_time takes desk_date rather than the current time.
            parameters[12].Value =model.desk_date;
            parameters[13].Value = model.come_time;
            parameters[14].Value = model.dr_memo;
            parameters[15].Value = model.sheet_no;
            parameters[16].Value = model.maindr_no;
            parameters[17].Value = model.dr_lock;
            // The child row gets its own fresh sign_time.
            parameters[18].Value = JsonHelp.GetTimeStamp();
            parameters[19].Value = model.earnest_amt;
            
            sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            
            //记录打印序列
            sqllist.Add(Manager.SheetNoManager.AddOrUpdate(model.softid, model.branch_jg, model.jh_no, model.sheet_no, model.oper_txt));
            // Flag, insert and counter commit or fail together.
            return new MILELOR.DBUtility.DbHelper(model.softid).NewExecuteSqlTran(sqllist);
        }
        /// <summary>
        /// 获取桌台锁
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetDeskLock(bi_deskroom_statusParam model)
        {
            // Reads dr_lock for the status row with this dr_no, joined to bi_deskroom on either
            // its own dr_no or its maindr_no where dr_name differs from dr_memo. The UNION removes
            // duplicate values. Because the WHERE tests a.softid and a.branch_jg, only rows with a
            // matching bi_deskroom entry count.
            string sql = string.Format("SELECT dr_lock FROM bi_deskroom a \r\n                                                        LEFT JOIN bi_deskroom_status b ON  \r\n                                                        a.softid = b.softid AND (a.dr_no = b.dr_no OR a.dr_no = b.maindr_no) AND a.dr_name != b.dr_memo \r\n                                                        WHERE  1 = 1 AND a.softid = {0} AND a.branch_jg=@branch_jg AND b.dr_no=@dr_no\r\n                                                        UNION\r\n                                                        SELECT dr_lock FROM bi_deskroom a \r\n                                                        RIGHT JOIN bi_deskroom_status b ON  \r\n                                                        a.softid = b.softid AND (a.dr_no = b.dr_no OR a.dr_no = b.maindr_no) AND a.dr_name != b.dr_memo \r\n                                                        WHERE  1 = 1 AND a.softid = {0} AND a.branch_jg=@branch_jg AND b.dr_no=@dr_no", model.softid);
            return new DbHelper(model.softid).GetSingle(sql, NewParam("@branch_jg", model.branch_jg), NewParam("@dr_no", model.dr_no)).ToStringEx();

        }

        /// <summary>
        /// Sets desk_status on every status row of the desk in the branch at once, without a
        /// sign_time check.
        /// </summary>
        public bool UpdateDesk_Status(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append(" desk_status=@desk_status ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;
            return new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Reads only desk_status, maindr_no and main_flag for the desk, so other fields of the
        /// result keep their defaults. No row gives null.
        /// </summary>
        public bi_deskroom_statusParam GetDeskStatus(bi_deskroom_statusParam model)
        {
            string sql = string.Format(@"SELECT desk_status,maindr_no,main_flag FROM  bi_deskroom_status WHERE  1 = 1 AND softid = {0} AND branch_jg=@branch_jg AND dr_no=@dr_no", model.softid);
            // The debug log records the SQL text, not the bound values.
            Log.WriteDebug(typeof(DalDeskRoomStatus), "查桌台状态sql：" + sql);
            return DeskroomDataRow(new DbHelper(model.softid).QueryTable(sql, NewParam("@branch_jg", model.branch_jg), NewParam("@dr_no", model.dr_no)));
        }

        /// <summary>
        /// Builds a new bi_deskroom_statusParam for each row.
        /// </summary>
        private bi_deskroom_statusParam DeskroomDataRow(DataTable dataTable)
        {
            bi_deskroom_statusParam result = null;
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                // Each row replaces the previous result, so with several rows the last one wins.
                foreach (DataRow row in dataTable.Rows)
                {
                    result = new bi_deskroom_statusParam();
                    result.desk_status = Utils.ToStringEx(row["desk_status"]);
                    result.maindr_no = Utils.ToStringEx(row["maindr_no"]);
                    result.main_flag = Utils.ToStringEx(row["main_flag"]);

                }
            }
            return result;
        }


        /// <summary>
        /// Counts the rows under maindr_no with main_flag '3' and returns the count in oResult.
        /// </summary>
        public BizResult GetDeskQty(bi_deskroom_statusParam condition)
        {
            BizResult resultOut = new BizResult();
            string sql = string.Format("select COUNT(1) from bi_deskroom_status where softid={0} and branch_jg=@branch_jg and maindr_no=@maindr_no and  main_flag='3'", condition.softid);

            resultOut.oResult = Utils.ToIntEx(new DbHelper(condition.softid).GetSingle(sql, NewParam("@branch_jg", condition.branch_jg), NewParam("@maindr_no", condition.maindr_no)));
            return resultOut;
        }
        /// <summary>
        /// 获取拆台打印
        /// </summary>
        /// <param name="model"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        private List<CommandInfo> GetPrint(bi_deskroom_statusParam model,string printType)
        {
            //用时间来作为汇总信息
            int line = 1;
            // Builds the change-desk print commands: one master print command and notify lines for
            // a single placeholder detail with item_id 0, sheet_sort 1 and quantity 1. A random
            // batch_no ties them together.
            string batch_no = string.Empty;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            List<pos_detail> lst_detail = new List<pos_detail>();
            // batch_no is the absolute value of a new Guid's hash code, as text. Math.Abs throws
            // OverflowException if that hash is int.MinValue.
            batch_no = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            //插入打印全局条件
           CommandInfo cmdprn = Manager.KitchenPrint.GetMaster(model.softid, model.sheet_no, model.dr_no, model.sect_no, model.oper_id, model.branch_jg, printType, batch_no);
            // A null master command adds nothing, but the notify lines are still requested.
            if (cmdprn != null) sqllist.Add(cmdprn);
            //补充菜判断是否打印
            lst_detail.Add(new pos_detail
            {
                softid = model.softid,
                branch_no = model.branch_jg,
                item_id = 0,
                sheet_sort = 1,
                sub_qty = line,
                is_itemcs = "0",
                is_print = "1",
                isNew = true,
                sheet_no = model.sheet_no
            });
            // model.Man is passed to GetNotifyPrintLst along with the batch and print type.
            List<CommandInfo> lst = Manager.KitchenPrint.GetNotifyPrintLst(batch_no, lst_detail, printType, model.Man);
            if (lst != null && lst.Count > 0)
                sqllist.AddRange(lst);
            return sqllist;
        }
        /// <summary>
        /// 判断是否为网络预订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        private string GetWeCharOrder(string sheetNo, int softId)
        {
            // Joins pos_master and bi_deskroom_status on sheet_no only, for the given sheet, with
            // no softid filter. softId only selects the DbHelper. isnull turns a null order_no
            // into an empty string.
            string sql = @"select  isnull(a.order_no,'') order_no from  pos_master a,bi_deskroom_status b  
                            where  a.sheet_no=b.sheet_no  and b.sheet_no=@sheet_no";
            return new DbHelper(softId).GetSingle(sql, NewParam("@sheet_no", sheetNo)).ToStringEx();
        }
        /// <summary>
        /// 获取桌台状态
        /// </summary>
        /// <returns></returns>
        private bool GetFinddt_status(string drs, int softid)
        {
            // drs is placed into the IN list as ready-quoted text, so it must be built the way Add
            // builds it, with each number passed through SqlLiteral. softid is appended as an
            // integer.
            string sql = "select * from bi_deskroom where dr_no in (" + drs + ") and dr_status ='00' and softid=" + softid.ToString();
            DataTable dt = new DbHelper(softid).QueryTable(sql);
            // Any row with dr_status '00' among the listed desks returns true.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;//桌台被锁定
            }
            return false;
        }
        /// <summary>
        /// Returns the dr_no of the first bi_deskroom row with this tf_no, or an empty string when
        /// there is none.
        /// </summary>
        public string Get_dr_no(string tf_no, int softid)
        {
            string dr_no = string.Empty;
            String sql = "select dr_no from bi_deskroom where tf_no =@tf_no and softid=" + softid.ToString();
            var dt = new DbHelper(softid).QueryTable(sql, NewParam("@tf_no", tf_no));

            if (dt != null && dt.Rows.Count > 0)
            {
                dr_no = Utils.ToStringEx(dt.Rows[0][0]);
            }
            return dr_no;
        }
        public bi_deskroom_statusParam GetDeskRoom_Status(bi_deskroom_statusParam param)
        {
            // Takes the first status row for the desk, together with drtype_no from bi_deskroom.
            // The left join still returns the status row when no desk entry exists.
            string sql = string.Format(@"select top 1 s.*,d.drtype_no from bi_deskroom_status s
                                                        left join bi_deskroom d on  s.softid = d.softid and s.dr_no = d.dr_no
                                                        where s.softid = {0} AND s.branch_jg=@branch_jg AND s.dr_no=@dr_no ", param.softid);
            var dataTable = new DbHelper(param.softid).QueryTable(sql, NewParam("@branch_jg", param.branch_jg), NewParam("@dr_no", param.dr_no));
            // Mapping is done by DeskRoom_Status.
            return DeskRoom_Status(dataTable);
        }
        /// <summary>
        /// 获取从台列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_statusParam> GetSlaveDeskRoom_Status(bi_deskroom_statusParam param)
        {
            // Lists every status row of the sheet in the branch, with dr_name from bi_deskroom.
            PageQueryResult<bi_deskroom_statusParam> bResult = new PageQueryResult<bi_deskroom_statusParam>();
            bResult.bResult = false;
            try
            {
                StringBuilder strWhere = new StringBuilder();
                // The main_flag '3' or '2' test sits in the left join's ON clause. It therefore
                // limits only which rows get a dr_name, not which status rows are returned.
                strWhere.Append(@"select  s.*,d.dr_name from  bi_deskroom_status s left join bi_deskroom d on  s.softid = d.softid and s.dr_no = d.dr_no and (s.main_flag='3' or s.main_flag='2') where  s.softid =@softid ");
                strWhere.Append(" and  s.sheet_no = @sheet_no ");
                strWhere.Append(" and s.branch_jg = @branch_jg  ");
                SqlParameter[] parameters1 = { new SqlParameter("@softid",SqlDbType.Int,4),
                                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                            new SqlParameter("@branch_jg", SqlDbType.VarChar,10)
                                         };
                parameters1[0].Value = param.softid;
                parameters1[1].Value = param.sheet_no;
                parameters1[2].Value = param.branch_jg;
                bResult.LstResult = JsonHelp.DataTableChangeList<bi_deskroom_statusParam>(new DbHelper(param.softid).QueryTable(strWhere.ToString(), parameters1));
                bResult.bResult = true;
            }
            catch (SqlException err)
            {
                // Only SqlException is caught and turned into bResult false with a null list. Any
                // other exception propagates.
                Log.WriteLog(typeof(DalDeskRoomStatus), err);
                bResult.LstResult = null;
                bResult.bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// 获取桌台详情
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_statusParam> GetListDeskRoom_Status(bi_deskroom_statusParam param)
        {
            // Adds a filter for sheet_no, desk_status and branch_jg only when each is non-blank.
            // The softid filter always applies.
            PageQueryResult<bi_deskroom_statusParam> bResult = new PageQueryResult<bi_deskroom_statusParam>();
            bResult.bResult = false;
            try
            {
                StringBuilder strWhere = new StringBuilder();
                int softid = param.softid;

                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  a.sheet_no = @sheet_no ");
                }
                if (!string.IsNullOrWhiteSpace(param.desk_status))
                { strWhere.Append("and  a.desk_status = @desk_status "); }
                if (!string.IsNullOrWhiteSpace(param.branch_jg))
                {
                    strWhere.Append("and  a.branch_jg = @branch_jg ");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  *  ");
                strSql.Append("from  bi_deskroom_status a  ");
                // The optional filters are appended after the softid condition as text. Their
                // values travel as parameters.
                strSql.Append("where  a.softid =@softid " + strWhere.ToString());
                SqlParameter[] parameters1 = { new SqlParameter("@softid",SqlDbType.Int,4),
                                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                            new SqlParameter("@branch_jg", SqlDbType.VarChar,10),
                                            new SqlParameter("@desk_status", SqlDbType.VarChar,10)
                                         };
                parameters1[0].Value = softid;
                parameters1[1].Value = param.sheet_no;
                parameters1[2].Value = param.branch_jg;
                parameters1[3].Value = param.desk_status;
                bResult.LstResult = JsonHelp.DataTableChangeList<bi_deskroom_statusParam>(new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters1));
                bResult.bResult = true;
            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(DalDeskRoomStatus), err);
                bResult.LstResult = null;
                bResult.bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// 获取桌台分页列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetPageLst(bi_deskroom_statusParam condition, out int iPageSize)
        {
            // Builds a paged query over a union of bi_deskroom left- and right-joined to
            // bi_deskroom_status, so that both desks without a status row and status rows of child
            // desks appear. It then applies filters, optionally appends free main desks, and has
            // DalCommand.GetPageData page the result.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sb = new StringBuilder();
            // iPageSize stays -1 unless GetPageData returns a result.
            iPageSize = -1;
            
            try
            {
                // field takes each column from whichever side has a value. dr_name comes from
                // dr_memo when '_' occurs after the first character of the status dr_no. dr_sort
                // falls back to the part before '_'. For example, A01_2 without a desk entry sorts
                // as A01.
                string field = @" CASE WHEN isnull(a.softid, '') = '' THEN b.softid ELSE a.softid END AS softid, 
                                    CASE WHEN isnull(b.dr_no, '') = '' THEN a.dr_no ELSE b.dr_no END AS dr_no,
                                    CASE WHEN charindex('_',b.dr_no)>1 THEN b.dr_memo ELSE a.dr_name END AS dr_name, 
                                    b.desk_date,a.branch_jg,b.sect_no,(SELECT sect_name FROM bi_sect bs WHERE  bs.softid=b.softid and  bs.sect_no=b.sect_no) sect_name,
                                    b.desk_status,b.woman_nums,b.child_nums,b.man_nums,b.order_amt,b.oper_id,
                                    b.people_nums,b.open_time,b.come_time,b.dr_memo,
                                    CASE WHEN isnull(a.dr_sort, '') = '' THEN substring(b.dr_no,0,charindex('_',b.dr_no)) 
                                    ELSE a.dr_sort END AS dr_sort,
                                    b.sheet_no,b.dr_lock,b.main_flag,b.maindr_no,a.drtype_no,b.sign_time,a.tf_no,b.earnest_amt,a.dr_status,a.salearea_no,
                                    isnull(b.unionsheetno,'') as unionsheetno,isnull(b.uniondeskdeskdrno,'') as uniondeskdeskdrno,isnull(b.uniondeskdeskdrname,'') as uniondeskdeskdrname ";

                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;
                param.sFiled = " * ";
                // The join matches a desk to its own status row and to status rows naming it as
                // maindr_no, except where dr_name equals dr_memo. The UNION removes rows that both
                // joins produce.
                param.sTableName = @" (select * from (select " + field + @" from  bi_deskroom a left JOIN bi_deskroom_status b ON    a.softid = b.softid and (a.dr_no=b.dr_no  OR a.dr_no=b.maindr_no) AND a.dr_name !=isnull(b.dr_memo,'') UNION  select " + field + @" from  bi_deskroom a right JOIN bi_deskroom_status b ON    a.softid = b.softid and (a.dr_no=b.dr_no  OR a.dr_no=b.maindr_no) AND a.dr_name !=isnull(b.dr_memo,'')) a";
                // These filters apply to the projected names of the outer select. dr_status '01'
                // drops rows without a desk entry, because their dr_status is null.
                sb.AppendFormat(" and softid={0} and dr_status='01' ", condition.softid);
                // Desk rows with branch_jg '*' are included for every branch.
                sb.AppendFormat(" and (branch_jg='{0}' or branch_jg='*')", SqlLiteral(condition.branch_jg));
                if(!string.IsNullOrWhiteSpace(condition.maindr_no))
                {
                    // maindr_no selects that desk together with every row that names it as main
                    // desk.
                    sb.AppendFormat(" and (maindr_no='{0}' or dr_no='{0}')", SqlLiteral(condition.maindr_no));
                }
                // IsLike switches salearea_no and drtype_no from exact matches to prefix matches.
                if (condition.IsLike)
                {
                    if (!string.IsNullOrWhiteSpace(condition.salearea_no))
                    {
                        sb.AppendFormat(" and salearea_no like'{0}%' ", SqlLiteral(condition.salearea_no));
                    }
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        sb.AppendFormat(" and drtype_no like'{0}%' ", SqlLiteral(condition.drtype_no));
                    } 
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(condition.salearea_no))
                    {
                        sb.AppendFormat(" and salearea_no ='{0}' ", SqlLiteral(condition.salearea_no));
                    }
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        sb.AppendFormat(" and drtype_no ='{0}' ", SqlLiteral(condition.drtype_no));
                    }
                }
                if (!string.IsNullOrWhiteSpace(condition.desk_status))
                {
                    // A filter of "FC" selects rows with no status at all. Any other value selects
                    // that status plus 'FC'.
                    if (condition.desk_status == "FC")
                    {
                        sb.AppendFormat(" and (desk_status is NULL or desk_status='' )");
                    }
                    else
                    {
                        sb.AppendFormat(" and desk_status in('FC','{0}') ", SqlLiteral(condition.desk_status));
                    }
                    
                }
                // A condition main_flag of "5" excludes rows whose main_flag is '5'. Rows with a
                // null main_flag are excluded as well, since <> against null is not true.
                if ((string.IsNullOrEmpty(condition.main_flag) ? "" : condition.main_flag.Trim())=="5")
                {
                    sb.AppendFormat(" and main_flag<>'{0}' ", SqlLiteral(condition.main_flag));  //匹配副桌
                }
                if(!string.IsNullOrWhiteSpace(condition.dr_no))
                {
                    sb.AppendFormat(" and  (dr_no='{0}' or dr_no='{0}')", SqlLiteral(condition.dr_no));
                }
                if (!string.IsNullOrWhiteSpace(condition.search))
                {
                    if (condition.IsLike)
                    {
                        // IsLike makes search a contains match on dr_no or dr_name. Otherwise both
                        // must match exactly.
                        sb.AppendFormat(" and  (dr_no like'%{0}%' or dr_name like'%{0}%')", SqlLiteral(condition.search));
                    }
                    else
                    {
                        sb.AppendFormat(" and  (dr_no ='{0}' or dr_name ='{0}')", SqlLiteral(condition.search));
                    }
                }
                // dr_nos becomes a quoted IN list, with each item escaped through SqlLiteral and
                // the trailing comma trimmed.
                if (condition.dr_nos != null && condition.dr_nos.Count > 0)
                {
                    StringBuilder stb = new StringBuilder();
                    foreach (var item in condition.dr_nos)
                    {
                        stb.AppendFormat("'{0}',", SqlLiteral(Utils.ToStringEx(item)));
                    }
                    sb.AppendFormat(" and  dr_no in ({0})", Utils.ToStringEx(stb).TrimEnd(','));
                }
                StringBuilder sbsUnion = new StringBuilder();
                // With a page size above 1, a union all adds desks that have a status row numbered
                // dr_no + '_A' naming them as main desk while having no status row of their own in
                // the branch. These rows carry desk columns and nulls for most status columns.
                if (param.iPageSize>1)
                {
                    sbsUnion.Append(" union all ");
                    sbsUnion.Append(" select a.softid, a.dr_no,a.dr_name,null as desk_date,a.branch_jg,null as sect_no,null as sect_name, ");
                    sbsUnion.Append(" null as desk_status,null as woman_nums,null as child_nums,null as man_nums,null as order_amt,null as oper_id, ");
                    sbsUnion.Append(" null as people_nums,null as open_time,null as come_time,null as dr_memo,null as  dr_sort, ");
                    sbsUnion.Append(" null as sheet_no,null as dr_lock,null as main_flag,null as maindr_no,a.drtype_no,null as sign_time,a.tf_no,b.earnest_amt,a.dr_status,a.salearea_no,isnull(b.unionsheetno,'') as unionsheetno,isnull(b.uniondeskdeskdrno,'') as uniondeskdeskdrno,isnull(b.uniondeskdeskdrname,'') as uniondeskdeskdrname ");
                    sbsUnion.Append(" from  bi_deskroom a inner JOIN bi_deskroom_status b ON a.softid = b.softid  ");
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        if (condition.IsLike)
                        {
                            sbsUnion.AppendFormat(" and a.drtype_no like'{0}%' ", SqlLiteral(condition.drtype_no));
                        }
                        else
                        {
                            sbsUnion.AppendFormat(" and a.drtype_no ='{0}' ", SqlLiteral(condition.drtype_no));
                        }
                    }
                    // The drtype_no and matching conditions are appended to the inner join's ON
                    // clause.
                    sbsUnion.AppendFormat("  and a.dr_no=b.maindr_no and dr_status='01'  AND b.dr_no =a.dr_no+'_A' and a.dr_no not in (select dr_no from bi_deskroom_status where 1=1  and softid={0} and branch_jg='{1}') ", condition.softid, SqlLiteral(condition.branch_jg));
                   
                    // Both branches end with ')tt', the alias of the derived table that sTableName
                    // opens.
                    sbsUnion.AppendFormat(" where 1=1  and a.softid={0} and (a.branch_jg='{1}' or a.branch_jg='*'  )  )tt", condition.softid, SqlLiteral(condition.branch_jg));
                }
                else
                {
                    sbsUnion.Append("  )tt ");
                }

                // sOverKey and sOrderBy go to GetPageData as given.
                param.sOverKey = @" dr_sort,dr_no";
                param.sOrderBy = "tt.dr_no,dr_sort";
                param.sWhere = Utils.ToStringEx(sb);
                param.sUnion = Utils.ToStringEx(sbsUnion);
                param.softid = condition.softid;
                PageQueryResult result = DalCommand.GetPageData(param, false);
                if (result != null)
                {
                    // iPageSize is taken from the result's iPageSize, and the rows are mapped by
                    // DataRowToModel.
                    iPageSize = result.iPageSize;
                    return DataRowToModel(result.dts);
                }
                // A null result gives an empty list.
                return new List<bi_deskroom_statusParam>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 创建查询参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static SqlParameter NewParam(string name, object value)
        {
            // A null value becomes an empty string, so a null argument is sent as '' rather than
            // DBNull. The parameter type is inferred from the value.
            return new SqlParameter(name, value ?? string.Empty);
        }
        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal. For example,
            // it's becomes it''s. Null stays null, which string.Format then renders as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
