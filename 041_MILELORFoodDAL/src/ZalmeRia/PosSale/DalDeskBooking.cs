/*
 * Reads and writes desk bookings, kept as a master row in bi_bookingdesk_master plus one row per
 * booked table in bi_bookingdesk_detail, both keyed by softid and sheet_no. Each write method
 * gathers its statements as CommandInfo objects in a list and passes the whole list to one
 * DbHelper call. Detail rows are never edited in place: UpdateMaster and DeleteMaster add the
 * delete command from DeleteBookingDeskDetail, and UpdateMaster then inserts the tables again.
 * Status moves from "0" on insert, to the value ApproveMaster is given, or to "2" when SetTimeOut
 * finds the reserved time has passed. SetTimeOut runs at the start of every master list query.
 * Every method builds a new DbHelper from the softid it is given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.DAL.Interface;

using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// Keeps no fields, so calls share nothing but the database. The row mappers ToMasterModel and
    /// ToDetailModel it calls are not declared here and come from the DeskBookingCommon base chain.
    /// </summary>
    public class DalDeskBooking : DeskBookingCommon, IDalDeskBooking
    {
        #region  主档
        /// <summary>
        /// 是否存在（主档）
        /// </summary>
        public bool Exists(bi_bookingdesk_masterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_bookingdesk_master");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // Counts across all branches of the softid. The sheet_no parameter is 20 characters
            // long, as in the insert and update methods.
            return new DbHelper(model.softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据(主档)
        /// </summary>
        public bool InsertMaster(bi_bookingdesk_masterParam model)
        {
            // Collects the master insert and then one detail insert per booked table into lst. The
            // whole list goes to NewExecuteSqlTran in a single call, and the method returns that
            // call's result.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> lst = new List<CommandInfo>();

            strSql.Append("insert into bi_bookingdesk_master( ");
            strSql.Append("softid,branch_jg,oper_id,sheet_no,sheet_date,book_name,book_mobile, ");
            strSql.Append("number,earnest_amt,arrive_date,reserve_min,book_status,book_memo,lastup_date,max_flow,pay_way  ) ");
            strSql.Append(" values ( ");
            // sheet_date and lastup_date are filled by the server's getdate(), so whatever the
            // model holds for them does not reach the row.
            strSql.Append("@softid,@branch_jg,@oper_id,@sheet_no, getdate() ,@book_name,@book_mobile, ");
            strSql.Append("@number,@earnest_amt,@arrive_date,@reserve_min,@book_status,@book_memo,getdate(),@max_flow,@pay_way ) ");
            parameters = new SqlParameter[]{
                    new SqlParameter("@softid",      SqlDbType.Int),
                    new SqlParameter("@branch_jg",   SqlDbType.VarChar,6),
                    new SqlParameter("@oper_id",     SqlDbType.VarChar,4),
                    new SqlParameter("@sheet_no",    SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_date",  SqlDbType.DateTime),
                    new SqlParameter("@book_name",   SqlDbType.VarChar,30),
                    new SqlParameter("@book_mobile", SqlDbType.VarChar,30),
                    new SqlParameter("@number",      SqlDbType.Int),
                    new SqlParameter("@earnest_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@arrive_date", SqlDbType.DateTime),
                    new SqlParameter("@reserve_min", SqlDbType.Int),
                    new SqlParameter("@book_status", SqlDbType.VarChar),
                    new SqlParameter("@book_memo",   SqlDbType.VarChar,250),
                    new SqlParameter("@lastup_date", SqlDbType.DateTime),
                    new SqlParameter("@max_flow",    SqlDbType.Int),
                    new SqlParameter("@pay_way",     SqlDbType.VarChar,6)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.oper_id;
            parameters[3].Value = model.sheet_no;
            parameters[4].Value = model.sheet_date;
            parameters[5].Value = model.book_name;
            parameters[6].Value = model.book_mobile;
            parameters[7].Value = model.number;
            // A null deposit is stored as 0 rather than NULL. UpdateMaster does the same.
            parameters[8].Value = model.earnest_amt ?? 0.0M;
            parameters[9].Value = model.arrive_date;
            parameters[10].Value = model.reserve_min;
            // Every new booking starts at status "0". This is the only status GetListAllDetail
            // lists, and the list query shows it with its first label.
            parameters[11].Value = "0";
            parameters[12].Value = model.book_memo;
            parameters[13].Value = model.lastup_date;
            // max_flow is stored as the caller passes it. GetMaxFlow reads the maximum of this
            // column for the branch.
            parameters[14].Value = model.max_flow;
            parameters[15].Value = model.pay_way;
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            lst.Add(cmdInfo);
            // Lstbookdetail must not be null, or the foreach throws before any statement runs.
            // With an empty list, only the master row is inserted.
            foreach (var md in model.Lstbookdetail)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into bi_bookingdesk_detail( ");
                strSql.Append("softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ) ");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_jg,@sheet_no,@dr_no,@dr_name,@drtype_no ) ");

                parameters = new SqlParameter[]{
                        new SqlParameter("@softid",    SqlDbType.Int),
                        new SqlParameter("@branch_jg", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_no",  SqlDbType.VarChar,20),
                        new SqlParameter("@dr_no",     SqlDbType.VarChar,10),
                        new SqlParameter("@dr_name",   SqlDbType.VarChar,50),
                        new SqlParameter("@drtype_no", SqlDbType.VarChar,10)
                };
                // Every detail row takes softid, branch_jg and sheet_no from the master model, so
                // all of them carry the master's keys whatever the list items hold.
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.sheet_no;
                parameters[3].Value = md.dr_no;
                parameters[4].Value = md.dr_name;
                parameters[5].Value = md.drtype_no;
                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                lst.Add(cmdInfo);
            }

            return new DbHelper(model.softid).NewExecuteSqlTran(lst);
        }

        /// <summary>
        /// 获取当前门店预订档 最大的食堂单号， 下次生成预订食堂单号+1
        /// </summary>
        public int GetMaxFlow(bi_bookingdesk_masterParam model)
        {
            // Returns the current maximum for one softid and branch, converted by Utils.ToIntEx,
            // and adds nothing to it. For example, if a branch has flows 3 and 7 and another
            // branch has 9, the result is 7.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(max_flow) from bi_bookingdesk_master");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6)
				};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;

            return Utils.ToIntEx(new MILELOR.DBUtility.DbHelper(model.softid).GetSingle(strSql.ToString(), parameters));
        }


        /// <summary>
        /// 修改预订台位一条数据
        /// </summary>
        public bool UpdateMaster(bi_bookingdesk_masterParam model)
        {
            // Only the columns in the SET list change. branch_jg, oper_id, sheet_date, book_status
            // and max_flow keep their stored values whatever the model holds, and lastup_date
            // takes the server time.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> lst = new List<CommandInfo>();

            strSql.Append("update bi_bookingdesk_master set  ");
            strSql.Append("book_name=@book_name,");
            strSql.Append("book_mobile=@book_mobile,");
            strSql.Append("number=@number,");
            strSql.Append("earnest_amt=@earnest_amt,");
            strSql.Append("arrive_date=@arrive_date,");
            strSql.Append("reserve_min=@reserve_min,");
            strSql.Append("book_memo =@book_memo,");
            strSql.Append("pay_way =@pay_way, ");//支付类型
            strSql.Append("lastup_date = getdate()  ");
            // The row is found by softid and sheet_no alone, so branch_jg plays no part in
            // choosing it.
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no   ");
            parameters = new SqlParameter[]{
                    new SqlParameter("@softid",      SqlDbType.Int),
                    new SqlParameter("@branch_jg",   SqlDbType.VarChar,6),
                    new SqlParameter("@oper_id",     SqlDbType.VarChar,4),
                    new SqlParameter("@sheet_no",    SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_date",  SqlDbType.DateTime),
                    new SqlParameter("@book_name",   SqlDbType.VarChar,30),
                    new SqlParameter("@book_mobile", SqlDbType.VarChar,30),
                    new SqlParameter("@number",      SqlDbType.Int),
                    new SqlParameter("@earnest_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@arrive_date", SqlDbType.DateTime),
                    new SqlParameter("@reserve_min", SqlDbType.Int),
                    new SqlParameter("@book_status", SqlDbType.VarChar),
                    new SqlParameter("@book_memo",   SqlDbType.VarChar,250),
                    new SqlParameter("@pay_way",     SqlDbType.VarChar,6),
                    new SqlParameter("@lastup_date", SqlDbType.DateTime)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.oper_id;
            parameters[3].Value = model.sheet_no;
            parameters[4].Value = model.sheet_date;
            parameters[5].Value = model.book_name;
            parameters[6].Value = model.book_mobile;
            parameters[7].Value = model.number;
            parameters[8].Value = model.earnest_amt ?? 0.0M;
            parameters[9].Value = model.arrive_date;
            parameters[10].Value = model.reserve_min;
            parameters[11].Value = model.book_status;
            parameters[12].Value = model.book_memo;
            parameters[13].Value = model.pay_way;
            parameters[14].Value = model.lastup_date;

            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            lst.Add(cmdInfo);

            #region 删除明细

            // The delete is added after the master update and before the inserts. As a result, all
            // old table rows of the sheet go first and the list is written back fresh. For
            // example, a booking with tables A and B, saved with B and C, ends with B and C. If
            // the delete came after the inserts, it would remove the new rows too.
            cmdInfo = DeleteBookingDeskDetail(model);
            lst.Add(cmdInfo);
            #endregion

            #region 新增预定台位
            foreach (var md in model.Lstbookdetail)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into bi_bookingdesk_detail( ");
                strSql.Append("softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ) ");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_jg,@sheet_no,@dr_no,@dr_name,@drtype_no ) ");

                parameters = new SqlParameter[]{
                        new SqlParameter("@softid",    SqlDbType.Int),
                        new SqlParameter("@branch_jg", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_no",  SqlDbType.VarChar,20),
                        new SqlParameter("@dr_no",     SqlDbType.VarChar,10),
                        new SqlParameter("@dr_name",   SqlDbType.VarChar,50),
                        new SqlParameter("@drtype_no", SqlDbType.VarChar,10)
                };
                // Here softid and sheet_no come from each list item and only branch_jg comes from
                // the model. The items must carry the booking's own softid and sheet_no, or their
                // rows are written under other keys, which the delete above does not clear.
                parameters[0].Value = md.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = md.sheet_no;
                parameters[3].Value = md.dr_no;
                parameters[4].Value = md.dr_name;
                parameters[5].Value = md.drtype_no;
                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                lst.Add(cmdInfo);
            }
            #endregion

            return new DbHelper(model.softid).NewExecuteSqlTran(lst);
        }


        /// <summary>
        /// (确认) 不删除预约单，只修改预订状态和支付方式。
        /// </summary>
        public bool ApproveMaster(bi_bookingdesk_masterParam model)
        {
            // Works in three steps: it sets status and pay way on the master, writes the sale
            // sheet number onto each listed table row, and then, after that batch returns true,
            // renames the order lines in three temp tables from the booking's sheet number to the
            // sale sheet number.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> lst = new List<CommandInfo>();

            strSql.Append("update bi_bookingdesk_master set  ");
            strSql.Append("book_status=@book_status,");//预订状态
            strSql.Append("pay_way=@pay_way,");//支付类型
            strSql.Append("lastup_date=getdate()  ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no    ");
            parameters = new SqlParameter[]{
                    new SqlParameter("@softid",        SqlDbType.Int),
                    new SqlParameter("@sheet_no",      SqlDbType.VarChar,20),
                    new SqlParameter("@book_status",   SqlDbType.VarChar,6),
                    new SqlParameter("@pay_way",       SqlDbType.VarChar,6),
                    new SqlParameter("@sale_sheet_no", SqlDbType.VarChar,20)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.book_status;
            parameters[3].Value = model.pay_way;
            parameters[4].Value = model.sale_sheet_no;

            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            lst.Add(cmdInfo);

            //预订台位 回写预订单号
            if (model.Lstbookdetail != null && model.Lstbookdetail.Count > 0)
            {
                // Each table row is matched on softid, sheet_no, branch_jg and dr_no, and takes
                // its own item's sale_sheet_no. Tables of the booking that are missing from the
                // list keep the value they had.
                foreach (var md in model.Lstbookdetail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("update bi_bookingdesk_detail set  ");
                    strSql.Append("sale_sheet_no=@sale_sheet_no ");//预订单号 食堂单号
                    strSql.Append(" where softid =@softid and  sheet_no =@sheet_no  and  branch_jg =@branch_jg and dr_no = @dr_no ");
                    parameters = new SqlParameter[]{
                            new SqlParameter("@softid",        SqlDbType.Int),
                            new SqlParameter("@branch_jg",     SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_no",      SqlDbType.VarChar,20),
                            new SqlParameter("@dr_no",         SqlDbType.VarChar,10),
                            new SqlParameter("@sale_sheet_no", SqlDbType.VarChar,20),
                            new SqlParameter("@book_status",   SqlDbType.VarChar,6),
                            new SqlParameter("@pay_way",       SqlDbType.VarChar,6)
                    };
                    parameters[0].Value = md.softid;
                    parameters[1].Value = model.branch_jg;
                    parameters[2].Value = md.sheet_no;
                    parameters[3].Value = md.dr_no;
                    parameters[4].Value = md.sale_sheet_no;
                    parameters[5].Value = model.book_status;
                    parameters[6].Value = model.pay_way;

                    cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                    lst.Add(cmdInfo);
                }
            }

            // The temp-table updates reuse whichever array was last assigned to parameters: the
            // last detail item's if the loop ran, otherwise the master's. For example, with tables
            // D1 and D2, the sheet_no and sale_sheet_no used are those set on D2.
            List<CommandInfo> lst1 = new List<CommandInfo>();
            string ssqlp = "update pos_detail_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lst1.Add(new CommandInfo(ssqlp, parameters));
            ssqlp = "update pos_detailcs_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lst1.Add(new CommandInfo(ssqlp, parameters));
            ssqlp = "update pos_detailtaste_temp set sheet_no=@sale_sheet_no where sheet_no=@sheet_no and softid=@softid";
            lst1.Add(new CommandInfo(ssqlp, parameters));
            // Only this first batch decides the method's result.
            bool result = new DbHelper(model.softid).NewExecuteSqlTran(lst);
            // The order lines move in their own transaction, only once the booking is updated; a
            // temp table with no lines of the booking changes no row, which this batch allows.
            if (result)
            {
                // The return value of ExecuteSqlTran is not read, so ApproveMaster can return true
                // even if the temp-table batch does not succeed.
                new DbHelper(model.softid).ExecuteSqlTran(lst1);
            }
            return result;
        }

        #region private method

        /// <summary>
        /// 设置过期
        /// </summary>
        void SetTimeOut(int softid)
        {
            // Sets status "2" on every booking of the softid, in any branch, whose arrive_date
            // plus reserve_min minutes is earlier than the server time. There is no status
            // condition, so bookings at status "1" change too. For example, arrival at 18:00 with
            // reserve_min 30 is marked once the clock passes 18:30.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update bi_bookingdesk_master set book_status='2' ");
                strSql.AppendFormat(" where DATEADD(mi, reserve_min, arrive_date)<GETDATE() and softid={0}", softid);
                new DbHelper(softid).ExecuteSql(strSql.ToString());
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the list query that called this still
                // runs, with the statuses as they were.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取预订列表（主档）
        /// </summary>
        public PageQueryResult<bi_bookingdesk_masterParam> GetListBookingDesk_master(bi_bookingdesk_masterParam param)
        {
            PageQueryResult<bi_bookingdesk_masterParam> queryResult = new PageQueryResult<bi_bookingdesk_masterParam>();
            queryResult.bResult = false;

            ErrorCode err;
            try
            {
                // Expiry is written before the read so the list shows it. As a result, every call
                // here, including those made through GetDesk_MasterBySaleSheeNo, first updates the
                // master table.
                SetTimeOut(param.softid);
                StringBuilder strSql = new StringBuilder();

                int softid = param.softid;
                // Each filter is added only when its value is present and begins with "and" so it
                // can follow the softid condition. For example, with sheet_no and book_status set,
                // the query ends "where a.softid=@softid and a.sheet_no = @sheet_no and
                // a.book_status = @book_status".
                if (!String.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strSql.Append("and  a.sheet_no = @sheet_no ");
                }
                if (param.Query_dateStart != null)
                {
                    strSql.Append("and  a.sheet_date >= @Query_dateStart ");
                }
                if (param.Query_dateEnd != null)
                {
                    strSql.Append("and  a.sheet_date < @Query_dateEnd ");
                }
                if (!String.IsNullOrWhiteSpace(param.book_name))
                {
                    strSql.Append("and  a.book_name like @book_name ");
                }
                if (!String.IsNullOrWhiteSpace(param.book_mobile))
                {
                    strSql.Append("and  a.book_mobile = @book_mobile ");
                }
                if (!String.IsNullOrWhiteSpace(param.book_status))
                {
                    strSql.Append("and  a.book_status = @book_status ");
                }

                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("select  a.softid,a.branch_jg,a.oper_id, b.oper_name,  a.sheet_no,a.sheet_date,a.book_name,a.book_mobile, ");
                sqlCmd.Append(" a.number,a.earnest_amt,a.arrive_date,a.reserve_min,a.book_status,a.book_memo,a.lastup_date, ");
                // Status 0 and 1 get their own labels. Any other value, including NULL, falls to
                // the third label.
                sqlCmd.Append("case when a.book_status =0 then '正常' when a.book_status =1 then '已开台' else '已过期'  end as statusname ,a.pay_way  ");//预订类状态0 1 2 注意
                sqlCmd.Append("from  bi_bookingdesk_master a  ");
                // The left join keeps bookings whose operator is missing from sys_oper; their
                // oper_name comes back NULL.
                sqlCmd.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                sqlCmd.Append("where  a.softid =@softid " + strSql.ToString());

                // All seven parameters are always sent, including those whose filter was not added
                // to the text.
                SqlParameter[] paramets = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@book_name", SqlDbType.VarChar,32),
                    new SqlParameter("@book_mobile", SqlDbType.VarChar,30),
                    new SqlParameter("@book_status", SqlDbType.VarChar,2),
                    new SqlParameter("@Query_dateStart", SqlDbType.DateTime),
                    new SqlParameter("@Query_dateEnd", SqlDbType.DateTime)
				};
                paramets[0].Value = softid;
                paramets[1].Value = param.sheet_no;
                // Wrapping the name in % turns the like filter into a contains match; for example,
                // "ab" becomes "%ab%".
                paramets[2].Value = "%" + param.book_name + "%";
                paramets[3].Value = param.book_mobile;
                paramets[4].Value = param.book_status;
                if (param.Query_dateStart != null)
                {
                    // The start is moved to midnight and the end to 23:59:59 of their days, so
                    // whole days are covered. The start comparison includes a ticket stamped
                    // exactly at 00:00:00 on the start day; the end comparison is strict.
                    paramets[5].Value = Convert.ToDateTime(param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00");
                }
                else
                {
                    paramets[5].Value = param.Query_dateStart;
                }
                if (param.Query_dateEnd != null)
                {
                    paramets[6].Value = Convert.ToDateTime(param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
                }
                else
                {
                    paramets[6].Value = param.Query_dateEnd;
                }

                // There is no paging in the SQL, so all matching rows come back at once and
                // ToMasterModel maps them.
                DataTable dt = new DbHelper(softid).QueryTable(sqlCmd.ToString(), paramets);

                List<bi_bookingdesk_masterParam> listResult = ToMasterModel(dt);

                queryResult.LstResult = listResult;
                queryResult.bResult = true;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; other exceptions reach the caller. On this
                // path errMsg holds the number of ErrorCode.SQL_ExecutingException as text and
                // LstResult is null.
                Log.WriteLog(typeof(DalDeskBooking), ex);
                err = ErrorCode.SQL_ExecutingException;
                queryResult.errMsg = ((int)err).ToString();

                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            return queryResult;
        }

        /// <summary>
        /// 根据BookingDesk_master.sheet_no 获取 预订台位信息
        /// </summary>
        public PageQueryResult<bi_cmpy_masterParam> GetListBookingDesk_Detail(bi_bookingdesk_masterParam param)
        {
            PageQueryResult<bi_cmpy_masterParam> queryResult = new PageQueryResult<bi_cmpy_masterParam>();
            queryResult.bResult = false;
            ErrorCode err;
            try
            {
                int softid = param.softid;
                StringBuilder strSql = new StringBuilder();
                // Without a sheet_no, this returns every table row of the softid across all
                // bookings.
                if (!String.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strSql.Append("and  sheet_no = @sheet_no ");
                }

                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("select softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no ");
                sqlCmd.Append("from  bi_bookingdesk_detail  ");
                sqlCmd.Append("where  softid =@softid " + strSql.ToString());

                SqlParameter[] paramets = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
				};
                paramets[0].Value = softid;
                paramets[1].Value = param.sheet_no;

                DataTable dt = new DbHelper(softid).QueryTable(sqlCmd.ToString(), paramets);

                // Table rows are returned as bi_cmpy_masterParam items built by ToDetailModel.
                List<bi_cmpy_masterParam> listResult = ToDetailModel(dt);

                queryResult.LstResult = listResult;
                queryResult.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalDeskBooking), ex);
                err = ErrorCode.SQL_ExecutingException;
                queryResult.errMsg = ((int)err).ToString();

                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            return queryResult;
        }

        /// <summary>
        /// 获取预订台位的台位明细
        /// </summary>
        public PageQueryResult<bi_cmpy_masterParam> GetListAllDetail(bi_bookingdesk_masterParam param)
        {
            PageQueryResult<bi_cmpy_masterParam> queryResult = new PageQueryResult<bi_cmpy_masterParam>();
            queryResult.bResult = false;
            ErrorCode err;
            try
            {
                int softid = param.softid;
                StringBuilder sqlCmd = new StringBuilder();
                sqlCmd.Append("select a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                sqlCmd.Append("from  bi_bookingdesk_detail  a ");
                // Because the where clause tests b.book_status, the left join acts as an inner
                // join, and tables with no matching master are left out. SetTimeOut is not called
                // here, so bookings past their time still appear until a master list query marks
                // them.
                sqlCmd.Append("left join bi_bookingdesk_master b on a.softid = b.softid  and  a.sheet_no = b.sheet_no  ");
                sqlCmd.Append("where  a.softid =@softid  and b.book_status = '0' ");
                SqlParameter[] paramets = {
                        new SqlParameter("@softid", SqlDbType.Int)
				};
                paramets[0].Value = softid;

                DataTable dt = new DbHelper(softid).QueryTable(sqlCmd.ToString(), paramets);

                List<bi_cmpy_masterParam> listResult = ToDetailModel(dt);

                queryResult.LstResult = listResult;
                queryResult.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalDeskBooking), ex);
                err = ErrorCode.SQL_ExecutingException;
                queryResult.errMsg = ((int)err).ToString();

                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            return queryResult;
        }
        
        /// <summary>
        /// 删除一条数据（主档）
        /// </summary>
        public bool DeleteMaster(bi_bookingdesk_masterParam model)
        {
            // Removes the master row and all its table rows in one batch. Both are matched on
            // softid and sheet_no only.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> lst = new List<CommandInfo>();
            strSql.Append("delete from bi_bookingdesk_master  where softid =@softid  and  sheet_no = @sheet_no");

            parameters = new SqlParameter[]{
                    new SqlParameter("@softid",      SqlDbType.Int),
                    new SqlParameter("@sheet_no",    SqlDbType.VarChar,30)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            lst.Add(cmdInfo);

            #region 删除明细

            cmdInfo = DeleteBookingDeskDetail(model);
            lst.Add(cmdInfo);
            #endregion

            return new DbHelper(model.softid).NewExecuteSqlTran(lst);
        }

       
        #endregion private method


        #endregion


        #region  明细档
        /// <summary>
        /// 删除一条数据(明细档)
        /// </summary>
        public static CommandInfo DeleteBookingDeskDetail(bi_bookingdesk_masterParam model)
        {
            // Builds the command without running it, so callers can put it in their own batch. It
            // matches every table row of the sheet in any branch.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql = new StringBuilder();
            strSql.Append("delete from bi_bookingdesk_detail  where softid =@softid  and  sheet_no = @sheet_no");

            parameters = new SqlParameter[]{
                    new SqlParameter("@softid",      SqlDbType.Int),
                    new SqlParameter("@sheet_no",    SqlDbType.VarChar,30)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        #endregion


        #region 


        /// <summary>
        /// 根据 食堂单号 要求 获取当前订单内
        /// </summary>
        public PageQueryResult<bi_bookingdesk_masterParam> GetDesk_MasterBySaleSheeNo(bi_bookingdesk_masterParam param)
        {
            PageQueryResult<bi_bookingdesk_masterParam> queryResult = new PageQueryResult<bi_bookingdesk_masterParam>();
            queryResult.bResult = false;
            ErrorCode err;
            try
            {
                int softid = param.softid;

                StringBuilder sqlCmd = new StringBuilder();
                // Finds the table rows that ApproveMaster linked to this sale sheet number.
                sqlCmd.Append("select  a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                sqlCmd.Append("from  bi_bookingdesk_detail a  ");
                sqlCmd.Append("where  a.softid =@softid  and sale_sheet_no  = @sale_sheet_no ");

                SqlParameter[] paramets = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sale_sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@book_status", SqlDbType.VarChar,2)
				};
                paramets[0].Value = softid;
                paramets[1].Value = param.sale_sheet_no;
                paramets[2].Value = param.book_status;

                DataTable dt = new DbHelper(softid).QueryTable(sqlCmd.ToString(), paramets);
                List<bi_cmpy_masterParam> Lst_Detail = ToDetailModel(dt);

                if (Lst_Detail != null && Lst_Detail.Count > 0)
                {
                    // The new query object carries only softid, branch_jg and sheet_no. The list
                    // query has no branch filter, so the booking is found by sheet_no within the
                    // softid.
                    bi_bookingdesk_masterParam sheetParam = new bi_bookingdesk_masterParam();
                    sheetParam.softid = param.softid;
                    sheetParam.branch_jg = param.branch_jg;
                    // Only the first row's sheet_no is used, and the query has no order by. If
                    // tables of several bookings share one sale sheet, just one of those bookings
                    // is returned.
                    sheetParam.sheet_no = Lst_Detail[0].sheet_no;

                    // The call also runs SetTimeOut. It catches its own SqlException and returns
                    // bResult false, which is passed on unchanged.
                    PageQueryResult<bi_bookingdesk_masterParam> queryResult2 = GetListBookingDesk_master(sheetParam);
                    if (queryResult2 != null)
                    {
                        queryResult = queryResult2;
                    }
                }
                else
                {
                    // When no table carries the sale sheet number, the result reports success with
                    // LstResult left as constructed. Callers must check the list, not only
                    // bResult, to tell that no booking was found.
                    queryResult.bResult = true;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalDeskBooking), ex);
                err = ErrorCode.SQL_ExecutingException;
                queryResult.errMsg = ((int)err).ToString();

                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            return queryResult;
        }



        #endregion 



    }
}
