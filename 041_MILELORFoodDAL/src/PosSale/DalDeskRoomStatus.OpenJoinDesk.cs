/*
 * Reads and writes table-status rows for the point-of-sale dining side on MySQL. It converts shift
 * rows into models, opens a table, joins a new sub-table onto an occupied one, changes guest
 * counts, deletes and resets status rows, and looks up the current shift and a table's lock flag.
 * Writes that touch several tables are gathered as CommandInfo objects in a list and handed
 * together to DBHelperMySQL.NewExecuteSqlTran, while single updates go through ExecuteSql and
 * report success when at least one row changed. Several updates compare sign_time with the
 * caller's value and write a fresh JsonHelp.GetTimeStamp() value, so a caller must pass the
 * sign_time it last read.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DalDeskRoomStatus
    /// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        #region 单表操作

        #region 实例方法

        /// <summary>
        /// 描述：根据条件返回班次列表
        /// </summary>
        /// <param name="dataTable">表数据</param>
        public List<bi_sectinfoParam> SectToModel(DataTable dataTable)
        {
            // The list is created before the null check, so a null table yields an empty list
            // rather than null, and GetSectModel can test Count without a separate null path.
            List<bi_sectinfoParam> list = new List<bi_sectinfoParam>();
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    bi_sectinfoParam model = new bi_sectinfoParam();
                    // Every column is copied only when its value is non-null and its ToString() is
                    // non-empty; a DBNull value turns into an empty string, so NULL columns leave
                    // the model field at its default. A missing column makes the DataRow indexer
                    // throw, and int.Parse throws on text that is not an integer, so softid and
                    // last_change must hold whole numbers.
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
                        model.start_time = row["start_time"].ToDateTimeEx();
                    }
                    if (row["last_date"] != null && row["last_date"].ToString() != "")
                    {
                        model.last_date = row["last_date"].ToDateTimeEx();
                    }
                    if (row["last_change"] != null && row["last_change"].ToString() != "")
                    {
                        model.last_change = int.Parse(row["last_change"].ToString());
                    }
                    // Each row adds one model even when all its columns were empty, so the list
                    // length always equals the row count of the table.
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>  
        /// 描述：修改桌台人数
        /// </summary>  
        /// <param name="model">实体参数</param>
        public bool UpdatePeopleNum(bi_deskroom_statusParam model)
        {
            // Builds up to two commands and runs them as one batch through NewExecuteSqlTran:
            // first the status-row update, then, when the sheet already exists in pos_master, a
            // sign_time refresh there.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdInfo = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("people_nums=@people_nums,");
            strSql.Append("woman_nums=@woman_nums,");
            strSql.Append("man_nums=@man_nums,");
            strSql.Append("child_nums=@child_nums,");
            strSql.Append("sign_time=@newsign_time");
            // The sign_time=@sign_time guard makes this an optimistic check: if another write has
            // already changed sign_time since the caller read it, no row matches. Rows whose
            // desk_status is 'FD' are also left alone.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no \r\n                                        and sheet_no=@sheet_no and desk_status!='FD' and sign_time=@sign_time ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@people_nums", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@woman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@man_nums", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@child_nums", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@Newsign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                    new MySql.Data.MySqlClient.MySqlParameter("@sign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13)
                                        };

            parameters[0].Value = model.people_nums;
            parameters[1].Value = model.woman_nums;
            parameters[2].Value = model.man_nums;
            parameters[3].Value = model.child_nums;
            parameters[4].Value = model.softid;
            parameters[5].Value = model.branch_jg;
            parameters[6].Value = model.dr_no;
            parameters[7].Value = model.sheet_no;
            // The new sign_time is a fresh timestamp, while index 9 keeps the caller's old value
            // for the WHERE guard; both parameters are declared VarChar of length 13.
            parameters[8].Value = JsonHelp.GetTimeStamp();
            parameters[9].Value = model.sign_time;
            cmdInfo = new CommandInfo(parameters, strSql.ToStringEx());
            if (cmdInfo != null)
            {
                sqlList.Add(cmdInfo);
            }

            // This count runs immediately on its own, before the batch executes, and decides
            // whether the pos_master update is queued; softid is an int, so it is formatted
            // straight into the text while sheet_no stays a parameter.
            int xx = DBHelperMySQL.GetSingle(string.Format(@"select Count(1) from pos_master where softid={0} and sheet_no=@sheet_no", model.softid),
                new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", model.sheet_no)).ToIntEx();
            if (xx > 0)
            {
                strSql = new StringBuilder();
                // Only sign_time is touched in pos_master, with a timestamp taken from its own
                // GetTimeStamp call rather than the one used for the status row.
                strSql.Append("update pos_master set sign_time=@Newsign_time where softid=@softid and sheet_no=@sheet_no ");
                MySql.Data.MySqlClient.MySqlParameter[] parameters2 = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@Newsign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                                        };
                parameters2[0].Value = model.softid;
                parameters2[1].Value = model.sheet_no;
                parameters2[2].Value = JsonHelp.GetTimeStamp();
                cmdInfo = new CommandInfo(parameters2, strSql.ToStringEx());
                if (cmdInfo != null)
                {
                    sqlList.Add(cmdInfo);
                }
            }
            // The method's result is whatever NewExecuteSqlTran returns for the whole list of one
            // or two commands.
            return DBHelperMySQL.NewExecuteSqlTran(sqlList);
        }

        /// <summary>  
        /// 描述：删除
        /// </summary>  
        /// <param name="model">实体参数</param>
        public BizResult Delete(bi_deskroom_statusParam model)
        {
            BizResult result = new BizResult();
            StringBuilder sql = new StringBuilder();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // The manager fills sql and parameters through the ref arguments; the StringBuilder
            // passed in starts empty and the parameter array starts as null, so the command text
            // comes entirely from that call.
            Manager.DeskRoomStatusManager.Delete(model, ref sql, ref parameters);//调用处理

            //执行Sql
            if (DBHelperMySQL.ExecuteSql(sql.ToString(), parameters) > 0)
            {
                // Success means at least one row was deleted; zero rows gives bResult false, and
                // no other BizResult fields are set here.
                result.bResult = true;
            }
            else
            {
                result.bResult = false;
            }
            return result;
        }

        /// <summary>
        /// 描述：桌台开台
        /// </summary>
        /// <param name="model">实体参数</param>
        /// <returns></returns>
        public bool OpenDesk(bi_deskroom_statusParam model)
        {
            // Opens a table by overwriting its existing status row for the given date, branch,
            // shift and table number; no row is inserted, so the row must already exist or the
            // method returns false.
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
            strSql.Append(" where softid=@softid and desk_date=@desk_date and branch_jg=@branch_jg and sect_no=@sect_no and dr_no=@dr_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@woman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@child_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@man_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@people_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@open_time", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@come_time", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@maindr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
				    new MySql.Data.MySqlClient.MySqlParameter("@dr_lock", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@desk_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};

            // The status is always written as the fixed code "BC", and index 12 sets dr_lock to 1,
            // whatever the model holds in desk_status and dr_lock.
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

            // ExecuteSql's affected-row count is turned into the bool: any positive count is true,
            // zero is false.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters).ToIntEx();
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 描述：搭台
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns></returns>
        public bool JoinDesk(bi_deskroom_statusParam model)
        {
            // Joins a new sub-table onto the main table model.maindr_no. It reads the highest
            // existing sub-table number, then queues an update of the main row, an insert of the
            // new sub-table row, and an update or insert of the pos_sheetno counter, and runs the
            // three commands as one batch.
            StringBuilder strSql = new StringBuilder();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            // Sub-tables are numbered "<maindr_no>_<n>". The query picks the one with the highest
            // number n among rows whose maindr_no is this table.
            string str = string.Format("SELECT dr_no FROM bi_deskroom_status bds WHERE bds.softid={0} AND dr_no LIKE CONCAT(@maindr_no, '_%') and bds.maindr_no=@maindr_no ORDER BY CAST(SUBSTRING(dr_no, CHAR_LENGTH(@maindr_no) + 2) AS UNSIGNED) DESC LIMIT 1", model.softid);
            Log.WriteDebug(typeof(DBHelperMySQL), "搭台-语句:" + str + " ,台号：" + model.maindr_no);
            // Sorting by the numeric suffix rather than by text matters once ten sub-tables exist:
            // with A05_2 and A05_10, a text sort would put A05_2 first, while the cast puts A05_10
            // first.
            string dr_no = DBHelperMySQL.GetSingle(str, new MySql.Data.MySqlClient.MySqlParameter("@maindr_no", model.maindr_no)).ToStringEx();
            Log.WriteDebug(typeof(DBHelperMySQL), " 获取台号：" + dr_no);
            // With no existing sub-table, numbering starts at 1, so main table A05 named Hall gets
            // dr_no A05_1 and memo Hall_1.
            if (string.IsNullOrWhiteSpace(dr_no))
            {
                model.dr_no = model.maindr_no + "_" + 1;
                model.dr_memo = model.dr_name + "_" + 1;
            }
            else
            {
                // Otherwise the number after the first underscore of the found dr_no is
                // incremented: found A05_3 gives A05_4, and dr_memo gets the same suffix on
                // dr_name.
                model.dr_no = model.maindr_no + "_" + (dr_no.Substring(dr_no.IndexOf('_') + 1).ToIntEx() + 1).ToString();
                model.dr_memo = model.dr_name + "_" + (dr_no.Substring(dr_no.IndexOf('_') + 1).ToIntEx() + 1).ToString();
            }
            Log.WriteDebug(typeof(DBHelperMySQL), "搭台-参数:" + JsonHelp.ToString(model));
            //更行
            strSql = new StringBuilder();
            // The first command marks the main table's row with main_flag=1 and a new sign_time,
            // and like UpdatePeopleNum it only matches when the caller's sign_time is still
            // current; @dr_no here receives model.maindr_no, not the newly built sub-table number.
            strSql.Append("update bi_deskroom_status ");
            strSql.Append("set main_flag=1,sign_time=@Newsign_time");
            strSql.Append(" where softid = @softid  and dr_no=@dr_no and sign_time=@sign_time");
            parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@Newsign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                    new MySql.Data.MySqlClient.MySqlParameter("@sign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13)
                                        };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.maindr_no;
            parameters[2].Value = JsonHelp.GetTimeStamp();
            parameters[3].Value = model.sign_time;
            sqlList.Add(new CommandInfo(parameters, strSql.ToStringEx()));

            //插入

            strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom_status(");
            strSql.Append("softid,desk_date,branch_jg,sect_no,dr_no,desk_status,\r\n                                        woman_nums,child_nums,man_nums,order_amt,oper_id,\r\n                                        people_nums,open_time,come_time,dr_memo,sheet_no,\r\n                                        maindr_no,dr_lock,sign_time,earnest_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,\r\n                                        @woman_nums,@child_nums,@man_nums,@order_amt,@oper_id,\r\n                                        @people_nums,@open_time,@come_time,@dr_memo,@sheet_no,\r\n                                        @maindr_no,@dr_lock,@sign_time,@earnest_amt)");
            parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@desk_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@woman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@child_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@man_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@people_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@open_time", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@come_time", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@maindr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_lock", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
                    new MySql.Data.MySqlClient.MySqlParameter("@sign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
                    new MySql.Data.MySqlClient.MySqlParameter("@earnest_amt",MySql.Data.MySqlClient.MySqlDbType.Decimal,13)
                                        };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.desk_date;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.sect_no;
            parameters[4].Value = model.dr_no;
            parameters[5].Value = model.desk_status;
            // Missing counts default to zero, except man_nums, which falls back to people_nums,
            // and a null order_amt becomes 0m, so the inserted row gets those values in place of
            // NULL.
            parameters[6].Value = model.woman_nums == null ? 0 : model.woman_nums;
            parameters[7].Value = model.child_nums == null ? 0 : model.child_nums;
            parameters[8].Value = model.man_nums == null ? model.people_nums : model.man_nums;
            parameters[9].Value = model.order_amt == null ? 0m : model.order_amt;
            parameters[10].Value = model.oper_id;
            parameters[11].Value = model.people_nums;
            parameters[12].Value = model.desk_date;
            parameters[13].Value = model.come_time;
            parameters[14].Value = model.dr_memo;
            parameters[15].Value = model.sheet_no;
            parameters[16].Value = model.maindr_no;
            parameters[17].Value = model.dr_lock;
            // The inserted sub-table row gets its own fresh sign_time, taken separately from the
            // one written to the main row.
            parameters[18].Value = JsonHelp.GetTimeStamp();
            parameters[19].Value = model.earnest_amt;
            sqlList.Add(new CommandInfo(parameters, strSql.ToStringEx()));

            // Like the pos_master check in UpdatePeopleNum, this count runs at once outside the
            // batch and picks between updating and inserting the pos_sheetno row keyed by softid,
            // branch, jh_no and oper_txt.
            if (DBHelperMySQL.GetSingle(string.Format(@"select count(1) from  pos_sheetno where  softid={0} and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date", model.softid),
                new MySql.Data.MySqlClient.MySqlParameter("@branch_no", model.branch_jg),
                new MySql.Data.MySqlClient.MySqlParameter("@jh_no", model.jh_no),
                new MySql.Data.MySqlClient.MySqlParameter("@oper_date", model.oper_txt)).ToIntEx() > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("update pos_sheetno set ");
                strSql.Append("max_flow=@max_flow");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date");
                parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                // max_flow is the last five characters of sheet_no after every 'R' is removed:
                // XR00012 becomes X00012 and then 00012; sheet_no must still have at least five
                // characters, or Substring throws.
                parameters[0].Value = model.sheet_no.Replace("R", "").Substring(model.sheet_no.Replace("R", "").Length - 5, 5);
                parameters[1].Value = model.softid;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.jh_no;
                parameters[4].Value = model.oper_txt;

                sqlList.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            }
            else
            {
                strSql = new StringBuilder();
                strSql.Append("insert into pos_sheetno(");
                strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
                parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = model.oper_txt;
                // The new counter row takes the last five characters of sheet_no as it stands,
                // with no 'R' removed; for XY00012 that is 00012.
                parameters[4].Value = model.sheet_no.Substring(model.sheet_no.Length - 5, 5);
                sqlList.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            }
            // The three queued commands run together, and the bool from NewExecuteSqlTran is
            // returned unchanged.
            return DBHelperMySQL.NewExecuteSqlTran(sqlList);
        }

        /// <summary>
        /// 描述：获取当前班次
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <returns></returns>
        public string GetSect(int softid)
        {
            // The first query lists shifts that have already started by the current time, latest
            // start first, so with shifts at 06:00 and 17:00 a call at 10:00 puts the 06:00 shift
            // first.
            string sql = string.Format(@"SELECT sect_no FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            // When no shift has started yet today, as at 03:00 in that example, the fallback lists
            // shifts that start later, again latest start first, so 17:00 comes first: the shift
            // carried over from the evening before.
            if(string.IsNullOrWhiteSpace(DBHelperMySQL.GetSingle(sql).ToStringEx()))
            {
                sql = string.Format(@"SELECT sect_no FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);                
            }
            // The chosen query is run again here, so the returned value comes from a second read;
            // an empty string means softid has no shift rows at all.
            return DBHelperMySQL.GetSingle(sql).ToStringEx();
        }

        /// <summary>
        /// 获取当前班次实体
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public bi_sectinfoParam GetSectModel(int softid)
        {
            // Same two-step choice as GetSect, but whole rows are read and then mapped with
            // SectToModel.
            string sql = string.Format(@"SELECT * FROM bi_sect bs  WHERE softid={0} and CAST('{1}' AS TIME) >= CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            DataTable dt = DBHelperMySQL.QueryTable(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                sql = string.Format(@"SELECT * FROM bi_sect bs WHERE softid={0} and CAST('{1}' AS TIME) < CAST(bs.start_time AS TIME) ORDER BY CAST(bs.start_time AS TIME) DESC", softid, DateTimeEx.GetNowLongTime);
            }
            // When the first query found rows, it is executed a second time here; only the first
            // model, the shift with the latest matching start, is returned.
            var models = SectToModel(DBHelperMySQL.QueryTable(sql));
            if (models != null && models.Count > 0)
            {
                return models.First();
            }
            else
            {
                // No shift rows gives a new, empty model instead of null, so callers must check
                // its fields rather than test for null.
                return new bi_sectinfoParam();
            }
        }

        /// <summary>
        /// 描述：获取桌台是否锁定（即是否是桌台转正）
        /// </summary>
        /// <param name="model">实体辅助类</param>
        /// <returns></returns>
        public string GetDeskLock(bi_deskroom_statusParam model)
        {
            // Reads dr_lock of the status row for dr_no, matched to a table in bi_deskroom either
            // directly or through its main table number, and skips matches where the table name
            // equals the row's memo. UNION merges the two join results and drops duplicate values,
            // and the scalar from GetSingle is turned into a string.
            return DBHelperMySQL.GetSingle(string.Format(@"SELECT dr_lock FROM bi_deskroom a 
                                                        LEFT JOIN bi_deskroom_status b ON  
                                                        a.softid = b.softid AND (a.dr_no = b.dr_no OR a.dr_no = b.maindr_no) AND a.dr_name != b.dr_memo 
                                                        WHERE  1 = 1 AND a.softid = {0} AND a.branch_jg=@branch_jg AND b.dr_no=@dr_no
                                                        UNION
                                                        SELECT dr_lock FROM bi_deskroom a 
                                                        RIGHT JOIN bi_deskroom_status b ON  
                                                        a.softid = b.softid AND (a.dr_no = b.dr_no OR a.dr_no = b.maindr_no) AND a.dr_name != b.dr_memo 
                                                        WHERE  1 = 1 AND a.softid = {0} AND a.branch_jg=@branch_jg AND b.dr_no=@dr_no", model.softid),
                new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", model.branch_jg),
                new MySql.Data.MySqlClient.MySqlParameter("@dr_no", model.dr_no)).ToStringEx();
        }

        /// <summary>
        /// Sets desk_status from the model and resets man_nums and people_nums to 1 for every
        /// status row with that softid, branch and table number; unlike UpdatePeopleNum there is no
        /// sign_time guard, and true is returned when any row changed.
        /// </summary>
        public bool UpdateDesk(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("update bi_deskroom_status set ");

            strSql.Append(" desk_status=@desk_status,man_nums=1,people_nums=1 ");

            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");

            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
			new MySql.Data.MySqlClient.MySqlParameter("@desk_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
			new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
			new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
			new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};

            parameters[0].Value = model.desk_status;

            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters).ToIntEx();
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #endregion
    }
}
