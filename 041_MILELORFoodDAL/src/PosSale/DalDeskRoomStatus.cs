/*
 * Opens desks or rooms in the POS tables bi_deskroom_status and pos_sheetno and rewrites an
 * already opened one. Add collects the main desk number and any merged desk numbers into a quoted
 * list and stops if GetFinddt_status reports a match. Otherwise it passes the commands built by
 * GetList to DBHelperMySQL.NewExecuteSqlTran. GetList makes one insert-or-update command per desk
 * through GetAddCmd, then one command that inserts or updates the sheet counter row in
 * pos_sheetno. WeCharAdd returns that same command list without running it. The existence queries
 * run while the commands are being built, so the choice between insert and update reflects the
 * database at build time.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DalDeskRoomStatus
    /// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        /// <summary>
        /// Returns false without writing anything when GetFinddt_status finds any of the listed
        /// desk numbers. Otherwise it returns the result of running every command from GetList.
        /// </summary>
        public bool Add(bi_deskroom_statusParam model)
        {
            //先看桌台是否存在合单记录
            var code = "'" + MySqlHelper.EscapeString(model.dr_no ?? string.Empty) + "',";
            if (model.deskInfos != null && model.deskInfos.Count > 0)
            {
                foreach (var item in model.deskInfos)
                {
                    code += "'" + MySqlHelper.EscapeString(item.dr_no ?? string.Empty) + "',";
                }
            }
            // 开台时先看是否已存在这些桌台编号
            code = code.Substring(0, code.Length - 1);
            if (GetFinddt_status(model.softid, code))
            {
                return false;
            }

            // The commands run in list order: the main desk first, then the merged desks, then the
            // sheet counter.
            return MILELOR.DBUtility.DBHelperMySQL.NewExecuteSqlTran(GetList(model));
        }
        /// <summary>
        /// Builds the command list. It uses one command per desk, main desk first and then
        /// deskInfos in their order, and ends with one pos_sheetno command. Each desk command is an
        /// update or an insert, depending on what Exists finds at build time.
        /// </summary>
        private List<CommandInfo> GetList(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            // Copies the main desk's fields into a bi_deskroomcs so it goes through the same
            // GetAddCmd path as the merged desks. open_time is not copied, because GetAddCmd
            // stamps its own time.
            bi_deskroomcs mainBk = new bi_deskroomcs()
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

            list.Add(GetAddCmd(mainBk));
            // A null or empty deskInfos means only the main desk gets a command.
            if (model.deskInfos != null && model.deskInfos.Count > 0)
            {
                foreach (var item in model.deskInfos)
                {
                    list.Add(GetAddCmd(item));
                }
            }


            //判断当前桌台是否存在序列号，存在的覆盖
            MySqlParameter[] sheetParameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@branch_no", MySqlDbType.String),
                    new MySqlParameter("@jh_no", MySqlDbType.String),
                    new MySqlParameter("@oper_date", MySqlDbType.String) };
            // The existence lookup matches softid, branch_jg as branch_no, jh_no, and
            // model.oper_txt as oper_date.
            sheetParameters[0].Value = model.softid;
            sheetParameters[1].Value = model.branch_jg;
            sheetParameters[2].Value = model.jh_no;
            sheetParameters[3].Value = model.oper_txt;
            // The result decides whether the counter row is updated in place or inserted.
            var exists = DBHelperMySQL.Exists("select count(1) from  pos_sheetno where  softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date", sheetParameters);

            if (exists)
            {
                strSql = new StringBuilder();
                strSql.Append("update pos_sheetno set ");
                strSql.Append("max_flow=@max_flow");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date");
                parameters = new MySqlParameter[]{
                    new MySqlParameter("@max_flow",MySqlDbType.Int32,11),
					new MySqlParameter("@softid",MySqlDbType.Int32,11),
					new MySqlParameter("@branch_no",MySqlDbType.String,6),
					new MySqlParameter("@jh_no",MySqlDbType.String,2),
                    new MySqlParameter("@oper_date",MySqlDbType.String,10)};
                // max_flow comes from sheet_no with every "R" removed, then its last four
                // characters. For example, R000120045 becomes 000120045 and then 0045, which is
                // sent to an Int32 parameter. A null sheet_no, or one with fewer than four
                // characters left after removing R, throws before any command is returned.
                parameters[0].Value = model.sheet_no.Replace("R", "").Substring(model.sheet_no.Replace("R", "").Length - 4, 4);
                parameters[1].Value = model.softid;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.jh_no;
                // The row to update is keyed by the current date from DateTimeEx.GetNowDate.
                parameters[4].Value = DateTimeEx.GetNowDate;
                list.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            }
            else
            {
                strSql = new StringBuilder();
                strSql.Append("insert into pos_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
                parameters = new MySqlParameter[]{
                    new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@branch_no",MySqlDbType.String,6),
					new MySqlParameter("@jh_no",MySqlDbType.String,2),
					new MySqlParameter("@oper_date",MySqlDbType.String,10),
					new MySqlParameter("@max_flow",MySqlDbType.Int32)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = DateTimeEx.GetNowDate;
                // Here the last four characters are taken without removing "R". R000120045 still
                // gives 0045; the two branches differ only when an R falls within the last four
                // characters.
                parameters[4].Value = model.sheet_no.Substring(model.sheet_no.Length - 4, 4);
                list.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            }



            return list;
        }

        /// <summary>
        /// Returns the same commands Add would run, but skips the GetFinddt_status check and
        /// executes nothing, so the caller must run the list. Building it still queries the
        /// database for existing rows.
        /// </summary>
        public List<CommandInfo> WeCharAdd(bi_deskroom_statusParam model)
        {
            return GetList(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        private CommandInfo GetAddCmd(bi_deskroomcs model)
        {
            // Returns an update command when a row for this desk already exists, otherwise an
            // insert command. On the update path it may set model.main_flag to "1" on the object
            // passed in.
            StringBuilder strSql = new StringBuilder();

            // Formatting and re-parsing cuts the current time to whole seconds. That value is used
            // for both open_time and desk_date.
            DateTime now = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            CommandInfo cmd = new CommandInfo();
            // Exists matches only softid, branch_jg and dr_no, so a row left from an earlier
            // opening of the same desk is overwritten rather than duplicated.
            if (Exists(model.softid, model.branch_jg, model.sect_no, model.dr_no))
            {
                MySqlParameter[] mainParameters = {
                    new MySqlParameter("@maindr_no", MySqlDbType.String),
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@branch_jg", MySqlDbType.String) };
                mainParameters[0].Value = model.dr_no;
                mainParameters[1].Value = model.softid;
                mainParameters[2].Value = model.branch_jg;
                // Checks whether any row of the same softid and branch names this table as its
                // maindr_no with main_flag '0'. If so, this table is marked main_flag "1" before
                // its row is overwritten.
                if (DBHelperMySQL.Exists("  select count(1) from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and maindr_no=@maindr_no and main_flag='0'", mainParameters))
                {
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
                strSql.Append("sign_time=@Newsign_time");//序列时间
                // The WHERE clause includes the sign_time the caller read. If the stored sign_time
                // has changed since then, the update affects no rows, and the stored value is
                // replaced with a fresh timestamp only on a match.
                strSql.Append(" where softid=@softid and dr_no=@dr_no and sign_time=@sign_time ");

                MySqlParameter[] parameter1 = new MySqlParameter[]{
                    new MySqlParameter("@desk_status",MySqlDbType.String,2),
					new MySqlParameter("@woman_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@child_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@man_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@order_amt",MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id",MySqlDbType.String,4),
					new MySqlParameter("@people_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@open_time",MySqlDbType.DateTime),
                    new MySqlParameter("@come_time",MySqlDbType.DateTime),
					new MySqlParameter("@dr_memo",MySqlDbType.String,100),
					new MySqlParameter("@sheet_no",MySqlDbType.String,20),
					new MySqlParameter("@maindr_no",MySqlDbType.String,10),
					new MySqlParameter("@dr_lock",MySqlDbType.String,1),
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@desk_date",MySqlDbType.DateTime),
					new MySqlParameter("@branch_jg",MySqlDbType.String,4),
					new MySqlParameter("@sect_no",MySqlDbType.String,2),
					new MySqlParameter("@dr_no",MySqlDbType.String,10),
                    new MySqlParameter("@main_flag",MySqlDbType.String,1),
                    new MySqlParameter("@Newsign_time",MySqlDbType.String,13),
                    new MySqlParameter("@sign_time",MySqlDbType.String,13)
                                         };
                parameter1[0].Value = model.desk_status;
                parameter1[1].Value = model.woman_nums;
                parameter1[2].Value = model.child_nums;
                parameter1[3].Value = model.man_nums;
                parameter1[4].Value = model.order_amt;
                parameter1[5].Value = model.oper_id;
                parameter1[6].Value = model.people_nums;
                // open_time and desk_date both take the truncated current time, so reopening a
                // desk resets them instead of keeping the old values.
                parameter1[7].Value = now;
                parameter1[8].Value = model.come_time;//下单时间
                parameter1[9].Value = model.dr_memo;
                parameter1[10].Value = model.sheet_no;
                parameter1[11].Value = model.maindr_no;
                parameter1[12].Value = model.dr_lock;
                parameter1[13].Value = model.softid;
                parameter1[14].Value = now;
                parameter1[15].Value = model.branch_jg;
                parameter1[16].Value = model.sect_no;
                parameter1[17].Value = model.dr_no;
                parameter1[18].Value = model.main_flag;
                // Each write stores a new sign_time from JsonHelp.GetTimeStamp, which later
                // updates must present to match.
                parameter1[19].Value = JsonHelp.GetTimeStamp();//序列时间
                // A null or empty sign_time is sent as an empty string, so it matches only rows
                // whose stored sign_time is also empty.
                parameter1[20].Value = string.IsNullOrEmpty(model.sign_time) ? "" : model.sign_time;//序列时间
                cmd = new CommandInfo(parameter1, strSql.ToStringEx());


            }
            else
            {
                // The insert path writes earnest_amt, which the update path above never touches.
                // On reopening, the stored deposit stays as it was.
                strSql = new StringBuilder();
                strSql.Append("insert into bi_deskroom_status(");
                strSql.Append("softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,@woman_nums,@child_nums,@man_nums,@order_amt,@oper_id,@people_nums,@open_time,@come_time,@dr_memo,@sheet_no,@maindr_no,@dr_lock,@main_flag,@sign_time,@earnest_amt)");

                MySqlParameter[] parameter1 = new MySqlParameter[]{
                    new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@desk_date",MySqlDbType.DateTime),
					new MySqlParameter("@branch_jg",MySqlDbType.String,4),
					new MySqlParameter("@sect_no",MySqlDbType.String,2),
					new MySqlParameter("@dr_no",MySqlDbType.String,10),
					new MySqlParameter("@desk_status",MySqlDbType.String,2),
					new MySqlParameter("@woman_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@child_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@man_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@order_amt",MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id",MySqlDbType.String,4),
					new MySqlParameter("@people_nums",MySqlDbType.Int32,4),
					new MySqlParameter("@open_time",MySqlDbType.DateTime),
                    new MySqlParameter("@come_time",MySqlDbType.DateTime),
					new MySqlParameter("@dr_memo",MySqlDbType.String,100),
					new MySqlParameter("@sheet_no",MySqlDbType.String,20),
					new MySqlParameter("@maindr_no",MySqlDbType.String,10),
					new MySqlParameter("@dr_lock",MySqlDbType.String,1),
                    new MySqlParameter("@main_flag",MySqlDbType.String,1),
                    new MySqlParameter("@sign_time",MySqlDbType.String,13),
                    new MySqlParameter("@earnest_amt",MySqlDbType.Decimal,13)
                                          };

                parameter1[0].Value = model.softid;
                parameter1[1].Value = now;
                parameter1[2].Value = model.branch_jg;
                parameter1[3].Value = model.sect_no;
                parameter1[4].Value = model.dr_no;
                // The insert always stores desk_status "BC" whatever model.desk_status holds. Only
                // the update path writes the caller's status.
                parameter1[5].Value = "BC";
                parameter1[6].Value = model.woman_nums;
                parameter1[7].Value = model.child_nums;
                parameter1[8].Value = model.man_nums;
                parameter1[9].Value = model.order_amt;
                parameter1[10].Value = model.oper_id;
                parameter1[11].Value = model.people_nums;
                parameter1[12].Value = now;
                parameter1[13].Value = model.come_time;//下单时间
                parameter1[14].Value = model.dr_memo;
                parameter1[15].Value = model.sheet_no;
                parameter1[16].Value = model.maindr_no;
                parameter1[17].Value = model.dr_lock;
                parameter1[18].Value = model.main_flag;
                // The new row's sign_time is generated here. model.sign_time is ignored on insert.
                parameter1[19].Value = JsonHelp.GetTimeStamp();//序列时间
                parameter1[20].Value = model.earnest_amt;//定金
                cmd = new CommandInfo(parameter1, strSql.ToStringEx());
            }
            return cmd;
        }

        private void GetSheet(int softId, string branchNo, string jhNo)
        {
            new pos_sheetnoParam();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool Exists(int softid, string branch_jg, string sect_no, string dr_no)
        {
            // sect_no is accepted but not used in the query, so desks with the same number in
            // different sections of one branch count as the same record.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_status");
            strSql.Append(" where softid =@softid and branch_jg=@branch_jg and dr_no=@dr_no ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_jg", MySqlDbType.String,4),
					new MySqlParameter("@dr_no", MySqlDbType.String,10)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;
            // The result comes from DBHelperMySQL.Exists on the count query.
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_deskroom_statusParam model)
        {
            // desk_date in the WHERE clause is taken from the model, so the row is matched by
            // the date it was opened with.
            StringBuilder strSql = new StringBuilder();
            // Unlike GetAddCmd, this takes open_time from the model and includes sect_no in the
            // match. It does not touch sign_time, main_flag or earnest_amt.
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
            // All five key columns must match, including desk_date. A model whose desk_date
            // differs from the stored value, even by seconds, updates nothing.
            strSql.Append(" where softid=@softid and desk_date=@desk_date and branch_jg=@branch_jg and sect_no=@sect_no and dr_no=@dr_no ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@desk_status", MySqlDbType.String,2),
					new MySqlParameter("@woman_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@child_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@order_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id", MySqlDbType.String,4),
					new MySqlParameter("@people_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@open_time", MySqlDbType.DateTime),
                    new MySqlParameter("@come_time", MySqlDbType.DateTime),
					new MySqlParameter("@dr_memo", MySqlDbType.String,100),
					new MySqlParameter("@sheet_no", MySqlDbType.String,20),
					new MySqlParameter("@maindr_no", MySqlDbType.String,10),
					new MySqlParameter("@dr_lock", MySqlDbType.String,1),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@desk_date", MySqlDbType.DateTime),
					new MySqlParameter("@branch_jg", MySqlDbType.String,4),
					new MySqlParameter("@sect_no", MySqlDbType.String,2),
					new MySqlParameter("@dr_no", MySqlDbType.String,10)			};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.woman_nums;
            parameters[2].Value = model.child_nums;
            parameters[3].Value = model.man_nums;
            parameters[4].Value = model.order_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = model.people_nums;
            parameters[7].Value = model.open_time;
            parameters[8].Value = model.come_time;//下单时间
            parameters[9].Value = model.dr_memo;
            parameters[10].Value = model.sheet_no;
            parameters[11].Value = model.maindr_no;
            parameters[12].Value = model.dr_lock;
            parameters[13].Value = model.softid;
            parameters[14].Value = model.desk_date;
            parameters[15].Value = model.branch_jg;
            parameters[16].Value = model.sect_no;
            parameters[17].Value = model.dr_no;

            // The affected-row count from ExecuteSql is converted with ToIntEx. Any positive count
            // means success, and zero means no row matched the key.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters).ToIntEx();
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
        /// 查询用于拼接的主单号
        /// </summary>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetUnionSheetNo(bi_deskroom_statusParam model)
        {

            // Delegates to GetBeforeDrNo with the same model. Any exception is rethrown to the
            // caller unchanged in type.
            try
            {
                return GetBeforeDrNo(model);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
