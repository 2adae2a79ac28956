/*
 * Reads and writes table bookings held in a master table, one row per booking sheet, and a detail
 * table holding one row for each table booked on that sheet, keyed by softid and sheet_no. Writes
 * that touch both tables are built as a list of CommandInfo objects, each a SQL text with its own
 * parameters, and the list is handed to DBHelperMySQL.NewExecuteSqlTran. DeleteBookingDeskDetail
 * is shared by the update and delete paths for this. The master listing first runs SetTimeOut, so
 * bookings whose arrival window has passed show as expired before rows are read. Rows are mapped
 * to models by ToMasterModel and ToDetailModel from the base class. Approval runs a second batch
 * after the first has returned true, moving temp order lines onto the sale sheet.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// Data access for table bookings. Every statement here carries the caller's softid, so rows of
    /// one softid are never read or written by another's call.
    /// </summary>
    public class DalDeskBooking : DeskBookingCommon, IDalDeskBooking
    {
        /// <summary>
        /// Counts master rows with this softid and sheet_no and passes the count query to
        /// DBHelperMySQL.Exists, whose answer is returned.
        /// </summary>
        public bool Exists(bi_bookingdesk_masterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_bookingdesk_master");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");

            var parameters = new[]{
							    new MySqlParameter("@softid", MySqlDbType.VarChar,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,10)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Builds one master insert followed by one detail insert per entry in Lstbookdetail and
        /// runs them as a single NewExecuteSqlTran batch, returning its bool. Lstbookdetail must
        /// not be null, because foreach over null throws; an empty list inserts the master alone.
        /// </summary>
        public bool InsertMaster(bi_bookingdesk_masterParam model)
        {
            StringBuilder sb = new StringBuilder();
            CommandInfo cmdInfo = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            sb.Append("insert into bi_bookingdesk_master( ");
            sb.Append("softid,branch_jg,oper_id,sheet_no,sheet_date,book_name,book_mobile, ");
            sb.Append("number,earnest_amt,arrive_date,reserve_min,book_status,book_memo,lastup_date,max_flow,pay_way  ) ");
            sb.Append(" values ( ");
            // sheet_date and lastup_date are filled by the database's now() in the SQL text, so
            // the values set on the model for these two columns do not reach the row.
            sb.Append("@softid,@branch_jg,@oper_id,@sheet_no, now() ,@book_name,@book_mobile, ");
            sb.Append("@number,@earnest_amt,@arrive_date,@reserve_min,@book_status,@book_memo,now(),@max_flow,@pay_way ) ");

            var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
                                new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_date", MySqlDbType.DateTime),
                                new MySqlParameter("@book_name", MySqlDbType.VarChar,30),
                                new MySqlParameter("@book_mobile", MySqlDbType.VarChar,30),
                                new MySqlParameter("@number", MySqlDbType.Int32,4),
                                new MySqlParameter("@earnest_amt", MySqlDbType.Decimal,13),
                                new MySqlParameter("@arrive_date", MySqlDbType.DateTime),
                                new MySqlParameter("@reserve_min", MySqlDbType.Int32,4),
                                new MySqlParameter("@book_status", MySqlDbType.VarChar),   
                                new MySqlParameter("@book_memo", MySqlDbType.VarChar,250),                             
                                new MySqlParameter("@lastup_date", MySqlDbType.DateTime),
                                new MySqlParameter("@max_flow", MySqlDbType.Int32,4),
                                new MySqlParameter("@pay_way", MySqlDbType.VarChar,6)
											};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.oper_id;
            parameters[3].Value = model.sheet_no;
            parameters[4].Value = model.sheet_date;
            parameters[5].Value = model.book_name;
            parameters[6].Value = model.book_mobile;
            parameters[7].Value = model.number;
            // A missing deposit is stored as 0 rather than NULL.
            parameters[8].Value = model.earnest_amt == null ? 0 : model.earnest_amt;
            parameters[9].Value = model.arrive_date;
            parameters[10].Value = model.reserve_min;
            // Every new booking starts at status '0', which the listing's CASE shows as normal and
            // which SetTimeOut later moves to expired once the arrival window has passed.
            parameters[11].Value = "0";
            parameters[12].Value = model.book_memo;
            parameters[13].Value = model.lastup_date;
            parameters[14].Value = model.max_flow;
            parameters[15].Value = model.pay_way;

            cmdInfo = new CommandInfo(parameters, sb.ToString());
            listCmdInfo.Add(cmdInfo);

            foreach (var m in model.Lstbookdetail)
            {
                // A fresh builder per entry keeps each detail statement separate; reusing the old
                // one would append this insert to the text already captured for the previous
                // command.
                sb = new StringBuilder();

                sb.Append("insert into bi_bookingdesk_detail( ");
                sb.Append("softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ) ");
                sb.Append(" values (");
                sb.Append("@softid,@branch_jg,@sheet_no,@dr_no,@dr_name,@drtype_no ) ");

                var parameter = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                                new MySqlParameter("@dr_name", MySqlDbType.VarChar,50),
                                new MySqlParameter("@drtype_no", MySqlDbType.VarChar,10)
											};
                // softid, branch_jg and sheet_no come from the master model rather than the entry,
                // so every detail row inserted here belongs to the sheet being created.
                parameter[0].Value = model.softid;
                parameter[1].Value = model.branch_jg;
                parameter[2].Value = model.sheet_no;
                parameter[3].Value = m.dr_no;
                parameter[4].Value = m.dr_name;
                parameter[5].Value = m.drtype_no;

                cmdInfo = new CommandInfo(parameter, sb.ToString());
                listCmdInfo.Add(cmdInfo);
            }

            // The master command is first in the list, followed by the detail inserts in list
            // order.
            return DBHelperMySQL.NewExecuteSqlTran(listCmdInfo);
        }

        /// <summary>
        /// Returns the highest max_flow among this softid's bookings at this branch. MAX yields
        /// NULL when the branch has no bookings yet, and the scalar is converted by Utils.ToIntEx.
        /// </summary>
        public int GetMaxFlow(bi_bookingdesk_masterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(max_flow) from bi_bookingdesk_master");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg ");

            var parameters = new[]{
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6)  
                            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;

            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
        }
        /// <summary>
        /// Rewrites the editable master columns, deletes every detail row of the sheet and inserts
        /// the entries of Lstbookdetail again, all in one transaction, so the new list replaces the
        /// old one instead of merging with it. Lstbookdetail must not be null.
        /// </summary>
        public bool UpdateMaster(bi_bookingdesk_masterParam model)
        {
            StringBuilder sb = new StringBuilder();
            CommandInfo cmdInfo = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            sb.Append("update bi_bookingdesk_master set  ");
            sb.Append("book_name=@book_name,");
            sb.Append("book_mobile=@book_mobile,");
            sb.Append("number=@number,");
            sb.Append("earnest_amt=@earnest_amt,");
            sb.Append("arrive_date=@arrive_date,");
            sb.Append("reserve_min=@reserve_min,");            
            sb.Append("book_memo =@book_memo,");
            sb.Append("pay_way =@pay_way, ");
            // Only the listed columns change. Status, branch, operator and sheet_date keep their
            // stored values, and lastup_date is taken from the database clock.
            sb.Append("lastup_date = now()  ");
            // The row is matched on softid and sheet_no only, not on branch.
            sb.Append(" where softid =@softid and  sheet_no =@sheet_no   ");

            var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
                                new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_date", MySqlDbType.DateTime),
                                new MySqlParameter("@book_name", MySqlDbType.VarChar,30),
                                new MySqlParameter("@book_mobile", MySqlDbType.VarChar,30),
                                new MySqlParameter("@number", MySqlDbType.Int32,4),
                                new MySqlParameter("@earnest_amt", MySqlDbType.Decimal,13),
                                new MySqlParameter("@arrive_date", MySqlDbType.DateTime),
                                new MySqlParameter("@reserve_min", MySqlDbType.Int32,4),
                                new MySqlParameter("@book_status", MySqlDbType.VarChar),   
                                new MySqlParameter("@book_memo", MySqlDbType.VarChar,250),                              
                                new MySqlParameter("@pay_way", MySqlDbType.VarChar,6),
                                new MySqlParameter("@lastup_date", MySqlDbType.DateTime)
											};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.oper_id;
            parameters[3].Value = model.sheet_no;
            parameters[4].Value = model.sheet_date;
            parameters[5].Value = model.book_name;
            parameters[6].Value = model.book_mobile;
            parameters[7].Value = model.number;
            parameters[8].Value = model.earnest_amt == null ? 0 : model.earnest_amt;
            parameters[9].Value = model.arrive_date;
            parameters[10].Value = model.reserve_min;
            parameters[11].Value = model.book_status;
            parameters[12].Value = model.book_memo;
            parameters[13].Value = model.pay_way;
            parameters[14].Value = model.lastup_date;

            cmdInfo = new CommandInfo(parameters, sb.ToString());
            listCmdInfo.Add(cmdInfo);

            //delete detail
            cmdInfo = DeleteBookingDeskDetail(model);
            listCmdInfo.Add(cmdInfo);

            // The delete command is already in the list ahead of these inserts, so the reinserted
            // rows are not removed by it within the same batch.
            foreach (var m in model.Lstbookdetail)
            {
                sb = new StringBuilder();

                sb.Append("insert into bi_bookingdesk_detail( ");
                sb.Append("softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ) ");
                sb.Append(" values (");
                sb.Append("@softid,@branch_jg,@sheet_no,@dr_no,@dr_name,@drtype_no ) ");

                var parameter = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                                new MySqlParameter("@dr_name", MySqlDbType.VarChar,50),
                                new MySqlParameter("@drtype_no", MySqlDbType.VarChar,10)
											};
                // Unlike InsertMaster, softid and sheet_no come from each entry while branch_jg
                // comes from the model. Entries must carry the master's softid and sheet_no, or
                // their rows are written under another sheet and the delete above does not cover
                // them.
                parameter[0].Value = m.softid;
                parameter[1].Value = model.branch_jg;
                parameter[2].Value = m.sheet_no;
                parameter[3].Value = m.dr_no;
                parameter[4].Value = m.dr_name;
                parameter[5].Value = m.drtype_no;

                cmdInfo = new CommandInfo(parameter, sb.ToString());
                listCmdInfo.Add(cmdInfo);
            }

            // Returns the transaction's bool. The whole batch is one unit, so the old detail rows
            // and the new ones are not both present afterwards.
            return DBHelperMySQL.NewExecuteSqlTran(listCmdInfo);
        }

        /// <summary>
        /// Sets the master's book_status and pay_way and stamps each booked table's detail row with
        /// its sale_sheet_no in one batch. After that batch returns true, a second batch repoints
        /// the temp order lines from the booking sheet to the sale sheet.
        /// </summary>
        public bool ApproveMaster(bi_bookingdesk_masterParam model)
        {

            StringBuilder sb = new StringBuilder();
            MySqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            sb.Append("update bi_bookingdesk_master set  ");
            sb.Append("book_status=@book_status,");
            sb.Append("pay_way=@pay_way,");
            sb.Append("lastup_date=now()  ");
            sb.Append(" where softid =@softid and  sheet_no =@sheet_no    ");

            parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@book_status", MySqlDbType.VarChar,6),
                                new MySqlParameter("@pay_way", MySqlDbType.VarChar,6)
											};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.book_status;
            parameters[3].Value = model.pay_way;

            cmdInfo = new CommandInfo(parameters, sb.ToString());
            listCmdInfo.Add(cmdInfo);

            // With a null or empty detail list only the master row is updated, and the temp-line
            // fallback below has no entry to draw from.
            if (model.Lstbookdetail != null && model.Lstbookdetail.Count > 0)
            {
                foreach (var m in model.Lstbookdetail)
                {
                    sb = new StringBuilder();

                    sb.Append("update bi_bookingdesk_detail set  ");
                    sb.Append("sale_sheet_no=@sale_sheet_no ");
                    // The filter includes dr_no, so each booked table gets its own sale_sheet_no
                    // rather than one value for the whole sheet.
                    sb.Append(" where softid =@softid and  sheet_no =@sheet_no  and  branch_jg =@branch_jg and dr_no = @dr_no ");

                    parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@branch_jg", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                                new MySqlParameter("@sale_sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@book_status", MySqlDbType.VarChar,6)
											};
                    // softid and sheet_no for the filter come from each entry, so an entry must
                    // carry its booking's keys to match a row.
                    parameters[0].Value = m.softid;
                    parameters[1].Value = model.branch_jg;
                    parameters[2].Value = m.sheet_no;
                    parameters[3].Value = m.dr_no;
                    parameters[4].Value = m.sale_sheet_no;
                    parameters[5].Value = model.book_status;

                    cmdInfo = new CommandInfo(parameters, sb.ToString());
                    listCmdInfo.Add(cmdInfo);
                }
            }
#region pos_detail_temp
            // The three temp order-line tables are repointed from the booking sheet_no to the sale
            // sheet_no. They use their own parameters: the booking's softid and sheet_no, and the
            // model's sale_sheet_no or, when that is empty, the first booked table's.
            string saleSheetNo = model.sale_sheet_no;
            if (string.IsNullOrEmpty(saleSheetNo) && model.Lstbookdetail != null && model.Lstbookdetail.Count > 0)
            {
                saleSheetNo = model.Lstbookdetail.First().sale_sheet_no;
            }
            parameters = new [] {
                                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sale_sheet_no", MySqlDbType.VarChar,20)
                                            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = saleSheetNo;
            // The three statements share one parameter array, since each binds the same softid,
            // booking sheet_no and sale sheet number.
            List<CommandInfo> lstCmd = new List<CommandInfo>();
            string sql = "update pos_detail_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lstCmd.Add(new CommandInfo(parameters, sql));

            sql = "update pos_detailcs_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lstCmd.Add(new CommandInfo(parameters, sql));

            sql = "update pos_detailtaste_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lstCmd.Add(new CommandInfo(parameters, sql));

#endregion
            // This batch runs only once the master and detail updates have committed, so order
            // lines are never moved for a booking that stays unapproved. It runs on its own
            // because a booking without pre-ordered dishes has no temp lines to move.
            bool result = DBHelperMySQL.NewExecuteSqlTran(listCmdInfo);
            if (result && !string.IsNullOrEmpty(saleSheetNo))
            {
                DBHelperMySQL.ExecuteSqlTran(lstCmd);
            }
            // The returned value reports only the master and detail batch, not the temp-line
            // batch.
            return result;
        }


        /// <summary>
        /// Marks overdue bookings of one softid as expired in a single UPDATE. Any exception is
        /// written to the log and swallowed, so the caller's listing still runs on the statuses as
        /// they stand.
        /// </summary>
        private void SetTimeOut(int softid)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update bi_bookingdesk_master set book_status='2' ");
                // Status '2' means expired. It is set when the arrival time plus the reserve
                // minutes is already past, e.g. arrive_date 18:00 with reserve_min 30 expires from
                // 18:30 on. Only bookings still at '0' (normal) past that point are rewritten.
                // softid is formatted straight into the text because it is an int.
                strSql.AppendFormat(" where ADDDATE(arrive_date,INTERVAL reserve_min MINUTE)<NOW() and book_status='0' and softid={0}", softid);
                DBHelperMySQL.ExecuteSql(strSql.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 获取订座单列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_bookingdesk_masterParam> GetListBookingDesk_master(bi_bookingdesk_masterParam param)
        {
            // Starts with bResult false, expires overdue bookings, then selects the softid's
            // masters with optional filters and maps them through ToMasterModel. Success sets
            // LstResult and bResult true. A MySqlException is logged and returned as bResult false
            // with a numeric error code in errMsg; other exceptions propagate to the caller.
            var oResult = new PageQueryResult<bi_bookingdesk_masterParam>();
            oResult.bResult = false;
            ErrorCode errCode;
            try
            {
                //运行之前设置无效状态
                SetTimeOut(param.softid);

                // Each fragment begins with "and" because it is appended after the fixed "where
                // a.softid=@softid". A filter is added only when its value is present, so blank
                // fields widen the query instead of matching empty columns.
                StringBuilder strSqlWHere = new StringBuilder();
                //过滤条件
                int softId = param.softid;
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strSqlWHere.Append("and  a.sheet_no = @sheet_no ");
                }
                if (param.Query_dateStart != null)
                {
                    // Together with the formatting below, a start day D becomes "D 00:00:00" and
                    // an end day E becomes "E 23:59:59". With strict > and <, a sheet stamped
                    // exactly at midnight of D, or at exactly 23:59:59 of E, is left out, while
                    // every other moment from D through E is included.
                    strSqlWHere.Append("and  a.sheet_date > @Query_dateStart ");
                }
                if (param.Query_dateEnd != null)
                {
                    strSqlWHere.Append("and  a.sheet_date < @Query_dateEnd ");
                }
                if (!string.IsNullOrWhiteSpace(param.book_name))
                {
                    // CONCAT wraps the bound value in %, so any booking whose name contains the
                    // text matches. A % or _ typed inside the value also acts as a LIKE wildcard.
                    strSqlWHere.Append("and  a.book_name like CONCAT('%', @book_name, '%') ");
                }
                if (!string.IsNullOrWhiteSpace(param.book_mobile))
                {
                    // The mobile number must match exactly, unlike the name.
                    strSqlWHere.Append("and  a.book_mobile = @book_mobile ");
                }
                if (!string.IsNullOrWhiteSpace(param.book_status))
                {
                    strSqlWHere.Append("and  a.book_status = @book_status ");
                }

                DataTable dt;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  a.softid,a.branch_jg,a.oper_id, b.oper_name,  a.sheet_no,a.sheet_date,a.book_name,a.book_mobile, ");
                strSql.Append(" a.number,a.earnest_amt,a.arrive_date,a.reserve_min,a.book_status,a.book_memo,a.lastup_date, ");
                // Turns the status code into a display label: 0 normal, 1 table opened, and any
                // other value expired.
                strSql.Append("case when a.book_status =0 then '正常' when a.book_status =1 then '已开台' else '已过期'  end as statusname ,a.pay_way  ");
                strSql.Append("from  bi_bookingdesk_master a  ");
                // The left join keeps bookings whose operator has no sys_oper row; oper_name is
                // then null.
                strSql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                strSql.Append("where  a.softid =@softid " + strSqlWHere.ToString());

                // All seven parameters are bound even when their filter was not added. Names that
                // the SQL text does not use simply go unused.
                var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,11) ,
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20), 
                                new MySqlParameter("@book_name", MySqlDbType.VarChar,30), 
                                new MySqlParameter("@book_mobile", MySqlDbType.VarChar,30),   
                                new MySqlParameter("@book_status", MySqlDbType.VarChar,2),
                                new MySqlParameter("@Query_dateStart", MySqlDbType.DateTime), 
                                new MySqlParameter("@Query_dateEnd", MySqlDbType.DateTime)};

                parameters[0].Value = softId;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.book_name;
                parameters[3].Value = param.book_mobile;
                parameters[4].Value = param.book_status;
                if (param.Query_dateStart != null)
                {
                    // The value is passed as a formatted string holding only the day, so the time
                    // of day in Query_dateStart is dropped.
                    parameters[5].Value = Convert.ToDateTime(param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00");
                }
                else
                {
                    parameters[5].Value = param.Query_dateStart;
                }
                if (param.Query_dateEnd != null)
                {
                    // The end is pushed to the last second of its day so that the whole end day
                    // falls in range.
                    parameters[6].Value = Convert.ToDateTime(param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
                }
                else
                {
                    parameters[6].Value = param.Query_dateEnd;
                }

                dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

                List<bi_bookingdesk_masterParam> result = ToMasterModel(dt);

                oResult.LstResult = result;
                oResult.bResult = true;
            }
            catch (MySqlException mysql)
            {
                Log.WriteLog(typeof(DalDeskBooking), mysql);
                errCode = ErrorCode.DatabaseException;
                // errMsg carries the integer value of ErrorCode.DatabaseException as text, not the
                // exception's message.
                oResult.errMsg = ((int)errCode).ToString();
                oResult.LstResult = null;
                oResult.bResult = false;
            }
            return oResult;
        }

        /// <summary>
        /// 获取订座明细列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_cmpy_masterParam> GetListBookingDesk_Detail(bi_bookingdesk_masterParam param)
        {
            // Returns the detail rows of one booking sheet, or every detail row of the softid when
            // sheet_no is blank, mapped by ToDetailModel. Unlike the master listing it does not
            // run SetTimeOut first. Error handling matches the master listing: a MySqlException is
            // logged and returned as bResult false with the numeric code.
            var oResult = new PageQueryResult<bi_cmpy_masterParam>();
            oResult.bResult = false;
            ErrorCode errCode;
            try
            {

                //过滤条件
                int softId = param.softid;

                DataTable dt;
                StringBuilder strSqlWhere = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    // No table alias is used here because this query reads the detail table alone.
                    strSqlWhere.Append("and  sheet_no = @sheet_no ");
                }


                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ");
                strSql.Append("from  bi_bookingdesk_detail  ");
                strSql.Append("where  softid =@softid " + strSqlWhere.ToString());

                var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,11) , 
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};

                parameters[0].Value = softId;
                parameters[1].Value = param.sheet_no;

                dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

                List<bi_cmpy_masterParam> result = ToDetailModel(dt);

                oResult.LstResult = result;
                oResult.bResult = true;
            }
            catch (MySqlException mysql)
            {
                Log.WriteLog(typeof(DalDeskBooking), mysql);
                errCode = ErrorCode.DatabaseException;
                oResult.errMsg = ((int)errCode).ToString();
                oResult.LstResult = null;
                oResult.bResult = false;
            }
            return oResult;
        }

        /// <summary>
        /// Lists the booked tables of every booking still at status '0', across all sheets and
        /// branches of the softid, using the same result and error handling as the listings above.
        /// </summary>
        public PageQueryResult<bi_cmpy_masterParam> GetListAllDetail(bi_bookingdesk_masterParam param)
        {
            var oResult = new PageQueryResult<bi_cmpy_masterParam>();
            oResult.bResult = false;
            ErrorCode errCode;
            try
            {

                //过滤条件
                int softId = param.softid;

                DataTable dt;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                strSql.Append("from  bi_bookingdesk_detail  a ");
                strSql.Append("left join bi_bookingdesk_master b on a.softid = b.softid  and  a.sheet_no = b.sheet_no  ");
                // Although the join is a left join, the condition on b.book_status drops detail
                // rows with no master row, so the query behaves as an inner join. Expired or
                // opened bookings are excluded, but SetTimeOut is not run here, so an overdue
                // booking still at '0' is listed.
                strSql.Append("where  a.softid =@softid  and b.book_status = '0' ");

                var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,11) ,
                                };

                parameters[0].Value = softId;

                dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

                List<bi_cmpy_masterParam> result = ToDetailModel(dt);

                oResult.LstResult = result;
                oResult.bResult = true;
            }
            catch (MySqlException mysql)
            {
                Log.WriteLog(typeof(DalDeskBooking), mysql);
                errCode = ErrorCode.DatabaseException;
                oResult.errMsg = ((int)errCode).ToString();
                oResult.LstResult = null;
                oResult.bResult = false;
            }
            return oResult;
        }


        /// <summary>
        /// Deletes the master row and then all detail rows of the sheet in one transaction, so
        /// neither table is left holding half of a booking. The detail command comes from
        /// DeleteBookingDeskDetail.
        /// </summary>
        public bool DeleteMaster(bi_bookingdesk_masterParam model)
        {
            StringBuilder sb = new StringBuilder();
            CommandInfo cmdInfo = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            sb.Append("delete from bi_bookingdesk_master  where softid =@softid  and  sheet_no = @sheet_no");
            var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)
											};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            //master 
            cmdInfo = new CommandInfo(parameters, sb.ToString());
            listCmdInfo.Add(cmdInfo);

            //detail 
            cmdInfo = DeleteBookingDeskDetail(model);
            listCmdInfo.Add(cmdInfo);

            return DBHelperMySQL.NewExecuteSqlTran(listCmdInfo);
        }

        /// <summary>
        /// Builds but does not run the command that removes every detail row of the model's softid
        /// and sheet_no. Callers add it to their own batch so that it commits or fails together
        /// with their other statements.
        /// </summary>
        public static CommandInfo DeleteBookingDeskDetail(bi_bookingdesk_masterParam model)
        {
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();

            sb.Append("delete from bi_bookingdesk_detail  where softid =@softid  and  sheet_no = @sheet_no");
            var parameter = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)
											};

            parameter[0].Value = model.softid;
            parameter[1].Value = model.sheet_no;

            return new CommandInfo(parameter, sb.ToString());
        }


        /// <summary>
        /// 根据销售单号获取订座单列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_bookingdesk_masterParam> GetDesk_MasterBySaleSheeNo(bi_bookingdesk_masterParam param)
        {
            // Finds detail rows stamped with this sale_sheet_no, which ApproveMaster writes, and
            // returns the master listing for the booking sheet of the first such row. When no row
            // matches, the result has bResult true and its LstResult keeps whatever the new
            // PageQueryResult starts with.
            var oResult = new PageQueryResult<bi_bookingdesk_masterParam>();
            oResult.bResult = false;
            ErrorCode errCode;

            try
            {
                //过滤条件
                int softId = param.softid;

                DataTable dt;
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("select  a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                strSql1.Append("from  bi_bookingdesk_detail a  ");
                // Only softid and sale_sheet_no filter the rows; the branch in param is not part
                // of this query.
                strSql1.Append("where  a.softid =@softid  and sale_sheet_no  = @sale_sheet_no ");

                var parameters = new [] {
							    new MySqlParameter("@softid", MySqlDbType.Int32,11) ,
                                new MySqlParameter("@sale_sheet_no", MySqlDbType.VarChar,20), 
                                new MySqlParameter("@book_status", MySqlDbType.VarChar,2)
                                };

                parameters[0].Value = softId;
                parameters[1].Value = param.sale_sheet_no;
                parameters[2].Value = param.book_status;

                dt = DBHelperMySQL.QueryTable(strSql1.ToString(), parameters);

                List<bi_cmpy_masterParam> result = ToDetailModel(dt);

                // bResult is set true before the lookup so that an unmatched sale sheet counts as
                // a successful empty answer rather than an error.
                oResult.bResult = true;

                if (result != null && result.Count > 0)
                {
                    // A fresh parameter object is built so that only softid, branch_jg and
                    // sheet_no are set. The caller's other fields therefore cannot add name,
                    // mobile, status or date filters to the nested listing.
                    bi_bookingdesk_masterParam param1 = new bi_bookingdesk_masterParam();

                    param1.softid = param.softid;
                    param1.branch_jg = param.branch_jg;
                    param1.sheet_no = result[0].sheet_no;

                    // The nested call also runs SetTimeOut and catches its own MySqlException, so
                    // a database error there comes back inside its result, with bResult false,
                    // rather than reaching the catch below.
                    var master = GetListBookingDesk_master(param1);

                    if (master != null)
                    {
                        // The nested listing's result, whether success or failure, replaces this
                        // method's result as a whole.
                        oResult = master;
                    }
                }

            }
            catch (MySqlException mysql)
            {
                Log.WriteLog(typeof(DalDeskBooking), mysql);
                errCode = ErrorCode.DatabaseException;
                oResult.errMsg = ((int)errCode).ToString();
                oResult.LstResult = null;
                oResult.bResult = false;
            }
            return oResult;
        }
    }
}
