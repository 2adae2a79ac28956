/*
 * Reads and writes the bi_deskroom_status table, which holds one status row per dining desk or
 * room, keyed by softid, branch_jg and dr_no, together with the open bill's sheet_no. Some methods
 * run their SQL at once through a DbHelper built for the given softid. Others only build a
 * CommandInfo or fill ref arguments, so the caller can run them later, often alongside other
 * commands. Desks are linked to a main desk through maindr_no and main_flag, and the merge,
 * transfer and delete logic follows those links. Several updates match on the stored sign_time and
 * write a fresh timestamp, so a change only lands if the row has not been re-stamped since it was
 * read.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;

using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Utility;
#endregion

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Holds no state of its own; each method opens its own DbHelper keyed on softid, so calls for
    /// different softid values never share a connection object. Table rows become
    /// bi_deskroom_statusParam objects through ToModel, which comes from the DeskRoomStatusCommon
    /// base.
    /// </summary>
    public class DeskRoomStatusManager : DeskRoomStatusCommon, IDeskRoomStatusManager
    {
        /// <summary>
        /// 是否主市台
        /// </summary>
        /// <param name="dr_no"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool IsMainDesk(int? softid, string branch_jg, string dr_no, string sheet_no)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            // softid.Value throws InvalidOperationException when softid is null, so callers must
            // always pass a value here and in the other nullable-softid methods that read .Value.
            DbHelper Db = new DbHelper(softid.Value);

            // The query text comes from IsMainDeskCommand, so this method and any deferred use of
            // that command test exactly the same condition.
            return Db.Exists(IsMainDeskCommand(softid, branch_jg, dr_no, sheet_no));
        }
        public CommandInfo IsMainDeskCommand(int? softid, string branch_jg, string dr_no, string sheet_no)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            CommandInfo commandInfo = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_status");
            // Matches the one exact row for the desk and bill, and counts it only when its
            // main_flag is '2'. A desk that is open on a different sheet_no gives 0.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no and sheet_no=@sheet_no and main_flag='2' ");
            // The VarChar sizes (4, 10, 20) cap the length of the values sent, so longer branch,
            // desk or sheet codes are cut to that size before the comparison.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
            parameters[0].Value = softid.Value;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dr_no;
            parameters[3].Value = sheet_no;
            commandInfo.cmdType = CommandType.Text;
            commandInfo.CommandText = strSql.ToString();
            commandInfo.Parameters = parameters;
            return commandInfo;
        }
        #region pos_masterObject
        /// <summary>
        /// 获取餐台管理
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        private DataTable GetDeskRoomStatedt(int? softid, string sheet_no, string dr_no)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            DataTable posmaster = null;
            string sql = string.Empty;
            try
            {
                // Filters by sheet_no and dr_no but not by branch_jg, so rows for the same desk
                // code and bill in different branches of one softid all come back.
                sql = "  select * from bi_deskroom_status where sheet_no=@sheet_no and dr_no=@dr_no and softid=@softid";
                SqlParameter[] parameters = {
                    new SqlParameter("@sheet_no", SqlDbType.VarChar),
                    new SqlParameter("@dr_no", SqlDbType.VarChar),
                    new SqlParameter("@softid", SqlDbType.Int)
                };
                // Null sheet_no or dr_no is sent as an empty string, so the query then matches
                // only rows whose stored value is empty rather than failing on a null parameter.
                parameters[0].Value = sheet_no ?? string.Empty;
                parameters[1].Value = dr_no ?? string.Empty;
                parameters[2].Value = softid.Value;

                posmaster = new DbHelper(softid.Value).QueryTable(sql, parameters);
            }
            catch (Exception ex)
            {
                // Any failure is logged with the SQL text and swallowed, and the method then
                // returns the null it started with. Callers must be ready for a null table.
                Log.WriteLog(typeof(DeskRoomStatusManager), "SQL:" + sql + "\r\n 错误信息：" + ex.Message);
            }

            return posmaster;
        }
        /// <summary>
        /// 获得餐台状态的完整信息
        /// </summary>
        /// <param name="softid">分公司</param>
        /// <param name="sheet_no">账单编号</param>
        /// <returns>返回餐台状态的完整信息</returns>
        public List<bi_deskroom_statusParam> GetDeskRoomState(int? softid, string sheet_no, string dr_no)
        {
            // Passes the table straight to ToModel, including the null that GetDeskRoomStatedt
            // returns after an error.
            DataTable dtPosmaster = GetDeskRoomStatedt(softid, sheet_no, dr_no);
            return ToModel(dtPosmaster);
        }
        /// <summary>
        /// 获得餐台状态的完整信息去重复
        /// </summary>
        /// <param name="softid">分公司</param>
        /// <param name="sheet_no">账单编号</param>
        /// <returns>返回餐台状态的完整信息</returns>
        public bi_deskroom_statusParam GetDeskRoomStateLast(int? softid, string sheet_no, string dr_no)
        {
            // When several rows match, the last one in the order returned is kept; with none, the
            // result is the type's default.
            return GetDeskRoomState(softid, sheet_no, dr_no).LastOrDefault();
        }
        /// <summary>
        /// 得到一个对象实体(刷新房间用)
        /// </summary>
        public bi_deskroom_statusParam GetDeskRoomState(int softid, string sheetNo)
        {

            // Matches on softid and sheet_no alone, so every desk row on the bill is read, and
            // only the last one is returned.
            string strSql = "select * from bi_deskroom_status where  softid=@softid  and  sheet_no=@sheet_no";
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@sheet_no", SqlDbType.VarChar)
            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo ?? string.Empty;
            DataTable ds = new DbHelper(softid).QueryTable(strSql, parameters);
            // The null-conditional chain makes the test false for a null table as well as for an
            // empty one. The DalCommand.ToFieldCHNName passes then run only when there is data to
            // convert.
            if (ds?.Rows?.Count > 0)
            {
                // Three passes run in turn, one for each of pubQueryModel.bi_deskroom_status,
                // pubSettingDrTypeModel and pubSettingDrSizeModel. Each pass gets the table the
                // previous one produced.
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.bi_deskroom_status);
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.pubSettingDrTypeModel);
                ds = DalCommand.ToFieldCHNName(ds, softid, pubQueryModel.pubSettingDrSizeModel);
            }
            return ToModel(ds).LastOrDefault();
        }
        /// <summary>
        /// 检测订单中的餐桌信息是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bool CheckDeskRoomState(int? softid, string sheet_no, string dr_no, out string newdrno)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            DataTable dt = GetDeskRoomStatedt(softid, sheet_no, dr_no);
            // Covers both the null returned after a query error and an empty result, and gives
            // back "" with false in either case.
            if (dt == null || dt.Rows.Count <= 0)
            {
                newdrno = "";
                return false;
            }
            // Only the first row is read. Because the query already filtered on dr_no, this is the
            // stored form of the desk code that was passed in.
            newdrno = dt.Rows[0]["dr_no"].ToStringEx();
            return true;
        }
        #endregion

        #region 并台转台查询
        /// <summary>
        /// 获取dr_no相关联的主副桌dr_no
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        private DataTable GetdrnoDT(int softid, string branch_no, string dr_no)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            DbHelper Db = new DbHelper(softid);
            // First case: dr_no is itself a main desk. This returns every row that names it in
            // maindr_no with main_flag '3'.
            string strSql =
              @"SELECT sheet_no,dr_no,softid,sign_time FROM bi_deskroom_status bds 
                           WHERE softid=@softid and  bds.maindr_no=@dr_no and branch_jg=@branch_jg AND main_flag='3'";
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@dr_no", SqlDbType.VarChar),
                new SqlParameter("@branch_jg", SqlDbType.VarChar)
            };
            parameters[0].Value = softid;
            parameters[1].Value = dr_no ?? string.Empty;
            parameters[2].Value = branch_no ?? string.Empty;
            DataTable dt = Db.QueryTable(strSql, parameters);
            // Reached when no row has main_flag '3' and points at dr_no. The desk may then be a
            // child of some main desk, or a desk standing alone; the next query tells these apart.
            if (dt == null || dt.Rows.Count <= 0) //如果传入的dr_no为关联主副桌或独立台
            {
                strSql =
                    @"SELECT maindr_no FROM bi_deskroom_status WHERE softid=@softid AND dr_no=@dr_no and branch_jg=@branch_jg";
                SqlParameter[] mainParameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@dr_no", SqlDbType.VarChar),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar)
                };
                mainParameters[0].Value = softid;
                mainParameters[1].Value = dr_no ?? string.Empty;
                mainParameters[2].Value = branch_no ?? string.Empty;
                // GetSingle reads the first column of the first row. A missing row and a blank
                // maindr_no both end up as an empty or whitespace string, and then dt keeps the
                // empty result of the first query.
                string maindr_no = Db.GetSingle(strSql, mainParameters).ToStringEx();
                if (!string.IsNullOrWhiteSpace(maindr_no))
                {
                    // Returns the main desk and all its children except dr_no itself, but only
                    // while the main desk's own row has main_flag '2'. Example: A12 has maindr_no
                    // A10, A10 is flagged '2', and A11 also points at A10. Passing A12 then yields
                    // A10 and A11.
                    strSql =
                        @"SELECT sheet_no,dr_no,softid,sign_time FROM bi_deskroom_status
                                            WHERE softid=@softid and branch_jg=@branch_jg AND (SELECT main_flag FROM bi_deskroom_status WHERE  softid=@softid and branch_jg=@branch_jg  and  dr_no=@maindr_no)='2'
                                            AND (dr_no=@maindr_no OR maindr_no=@maindr_no) AND dr_no!=@dr_no";
                    SqlParameter[] relParameters = {
                        new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@maindr_no", SqlDbType.VarChar),
                        new SqlParameter("@dr_no", SqlDbType.VarChar),
                        new SqlParameter("@branch_jg", SqlDbType.VarChar)
                    };
                    relParameters[0].Value = softid;
                    relParameters[1].Value = maindr_no;
                    relParameters[2].Value = dr_no ?? string.Empty;
                    relParameters[3].Value = branch_no ?? string.Empty;
                    dt = Db.QueryTable(strSql, relParameters);
                }
            }

            return dt;
        }
        /// <summary>
        /// 获取dr_no相关联的主副桌dr_no
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetdrnoToModel(int softid, string branch_no, string dr_no)
        {
            // Both search paths in GetdrnoDT select only sheet_no, dr_no, softid and sign_time, so
            // the other fields of the models that ToModel builds are not filled from the table.
            DataTable dtdr_no = GetdrnoDT(softid, branch_no, dr_no);
            return ToModel(dtdr_no);
        }


        #endregion

        #region 修改

        /// <summary>
        /// Builds, without running it, an update of status and amount for every row of the desk.
        /// There is no sheet_no filter, so all bills recorded on that desk change. desk_status
        /// defaults to "FD".
        /// </summary>
        public CommandInfo Update(int? softid, string  branch_jg, string dr_no, decimal? real_amt, string desk_status = "FD")
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update  bi_deskroom_status set  desk_status=@desk_status,order_amt=@order_amt");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@desk_status", SqlDbType.VarChar,10),
                    new SqlParameter("@order_amt", SqlDbType.Decimal),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10)
					};
            parameters[0].Value = desk_status;
            // real_amt goes in as given. order_amt is set to the caller's figure here, not summed
            // from pos_detail as the other amount updates do.
            parameters[1].Value = real_amt;
            parameters[2].Value = softid;
            parameters[3].Value = branch_jg;
            parameters[4].Value = dr_no;

            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Runs at once instead of returning a command. It sets the status and always resets
        /// man_nums and people_nums to 1, whatever the model holds, and returns the ExecuteSql
        /// result.
        /// </summary>
        public bool Update(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append(" desk_status=@desk_status,man_nums=1,people_nums=1 ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)
					};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;
            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新台态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public CommandInfo Update(int? softid, string branch_jg, string sheet_no, string dr_no, string desk_status = "FD")
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set desk_status=@desk_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10)
					};
            parameters[0].Value = sheet_no;
            parameters[1].Value = desk_status;
            parameters[2].Value = softid.Value;
            parameters[3].Value = branch_jg;
            parameters[4].Value = dr_no;
            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新台态消费金额和时间戳
        /// </summary>
        /// <param name="master"></param>
        /// <param name="deskStatus"></param>
        /// <returns></returns>
        public CommandInfo Update(pos_master master, bi_deskroom_statusParam deskStatus)
        {
            // isnull keeps each sum at 0 when pos_detail has no rows for the sheet or a column is
            // all NULL, as in the total used when the desk is opened.
            string strsql = " (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid) ";
            StringBuilder sb = new StringBuilder();
            sb.Append(@"update bi_deskroom_status set");
            sb.Append(@" order_amt=" + strsql + ",sign_time=@Newsign_time");
            // Matches on sign_time as it was read into deskStatus. If another writer has already
            // re-stamped the row, no row is updated, and the command still completes without
            // error.
            sb.Append(@" where softid=@softid and sheet_no=@sheet_no and sign_time=@sign_time ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@sign_time", SqlDbType.VarChar,13),
                    new SqlParameter("@Newsign_time", SqlDbType.VarChar,13)
					         };
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = deskStatus.sign_time;
            // The new stamp comes from JsonHelp.GetTimeStamp and is sent as VarChar(13). The next
            // caller must read this value before it can pass the sign_time check again.
            parameters[3].Value = JsonHelp.GetTimeStamp();
            return new CommandInfo(sb.ToString(), parameters);
        }

        /// <summary>
        /// 主桌台态
        /// </summary>
        /// <param name="desk"></param>
        /// <returns></returns>
        public CommandInfo Update1(bi_deskroom_statusParam desk)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),					
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@people_nums", SqlDbType.Int),							
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),							
					new SqlParameter("@earnest_amt", SqlDbType.Decimal),
					new SqlParameter("@order_amt", SqlDbType.Decimal)
					};
            parameters[0].Value = desk.softid;
            parameters[1].Value = desk.sheet_no;
            parameters[2].Value = desk.dr_no;
            parameters[3].Value = desk.desk_status;
            // people_nums is filled from desk.man_nums, not from desk.people_nums, so both counts
            // end up with the same figure.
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
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 台态修改
        /// </summary>
        /// <param name="SaleDesk"></param>
        /// <param name="Find">开台处修改 true修改员工和客户</param>
        /// <returns></returns>

        public CommandInfo Update(pos_saledesk SaleDesk, bool Find = false)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // Unlike the pos_master overload, only pos_detail rows with sub_qty above 0 and
            // give_flag '0' count. Example: rows with real_amt 50 and add_amt 5 plus a give_flag
            // '1' row of 20 give an order_amt of 55.
            string strsql = " (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            strSql.Append("update bi_deskroom_status set sheet_no=@sheet_no,desk_status=@desk_status,\r\n                                        order_amt=" + strsql + ",");
            // The count columns are added to rather than replaced, with isnull treating a NULL
            // column as 0. Opening the same desk twice with Find therefore adds the counts twice.
            if (Find)
            {
                strSql.Append("woman_nums=isnull(woman_nums,0)+@woman_nums,");
                strSql.Append("child_nums=isnull(child_nums,0)+@child_nums,");
                strSql.Append("man_nums=isnull(man_nums,0)+@man_nums,");
                strSql.Append("oper_id=@oper_id,");
                strSql.Append("dr_lock=1,");
                strSql.Append("earnest_amt=@earnest_amt,");
                strSql.Append("people_nums=isnull(people_nums,0)+@people_nums,");
            }
            // Matches on softid and dr_no but not on branch_jg or sheet_no; sheet_no is part of
            // the values being set.
            strSql.Append(@"sign_time=@Newsign_time where softid=@softid and dr_no=@dr_no and sign_time=@sign_time ");
            parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 30),
					new SqlParameter("@desk_status", SqlDbType.VarChar, 2),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@dr_no", SqlDbType.VarChar, 10),
                    new SqlParameter("@Newsign_time", SqlDbType.VarChar, 13),
                    new SqlParameter("@sign_time", SqlDbType.VarChar, 13),
                    new SqlParameter("@woman_nums", SqlDbType.Int),
                    new SqlParameter("@child_nums", SqlDbType.Int),
                    new SqlParameter("@man_nums", SqlDbType.Int),
                    new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
                    new SqlParameter("@people_nums", SqlDbType.Int),
                    new SqlParameter("@earnest_amt", SqlDbType.Decimal)
					};
            parameters[0].Value = SaleDesk.sheet_no;
            // Only "BB" passes through unchanged; any other incoming status, null included, is
            // written as "FC".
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
            // The man and people counts take man_nums, so one guest figure of 4 adds 4 to each of
            // those two columns; the woman and child counts get nothing added.
            parameters[6].Value = 0;
            parameters[7].Value = 0;
            parameters[8].Value = SaleDesk.man_nums;
            parameters[9].Value = SaleDesk.oper_id;
            parameters[10].Value = SaleDesk.man_nums;
            parameters[11].Value = SaleDesk.earnest_amt;
            return new CommandInfo(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 备份转台前的餐桌信息
        /// 同并台操作处理
        /// </summary>
        public CommandInfo Bak(bi_deskroom_statusParam model)
        {
            string strSqlDel =
                "delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no";
            string strSqlBak =
                @" insert into bi_deskroom_status_unionbak select * from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ";
            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar),
                    new SqlParameter("@dr_no", SqlDbType.VarChar)
                };
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg ?? string.Empty;
                parameters[2].Value = model.dr_no ?? string.Empty;
                // Both statements run in one command text and share the same three parameters.
                return new CommandInfo(strSqlDel + ";" + strSqlBak, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 删除

        /// <summary>
        /// Always throws; this class builds no delete for MySql parameters.
        /// </summary>
        public void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            throw new Exception("不适应于sql server");
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(bi_deskroom_statusParam model, ref StringBuilder strSql, ref SqlParameter[] parameters)
        {
            Log.WriteDebug(GetType(), "softid:" + model.softid);
            strSql = new StringBuilder();
            // Checks whether any row with main_flag '0' names this desk as its main desk. If so,
            // the desk row is reset below instead of removed.
            string sql = @"  select * from bi_deskroom_status where maindr_no=@dr_no and " +
                "main_flag='0' and softid=@softid and branch_jg=@branch_jg";
            SqlParameter[] queryParameters = {
                new SqlParameter("@dr_no", SqlDbType.VarChar),
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@branch_jg", SqlDbType.VarChar)
            };
            queryParameters[0].Value = model.dr_no ?? string.Empty;
            queryParameters[1].Value = model.softid;
            queryParameters[2].Value = model.branch_jg ?? string.Empty;
            DataTable dt = new DbHelper(model.softid).QueryTable(sql, queryParameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Clears the desk back to an empty, unlocked, unlinked state with main_flag '1'.
                // The row is kept, so the desk still exists for the other desks that point at it.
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
                // Only this branch and the delete branch set parameters. Whatever array the caller
                // passed in is replaced in both.
                parameters = new SqlParameter[] {
					new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)			};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.dr_no;
            }
            else
            {
                // Deletes this table and the rows linked to it, except rows flagged '0' and those
                // whose dr_no ends in "_A". The underscore is bracketed so LIKE matches it
                // literally.
                strSql.Append("delete from bi_deskroom_status ");
                strSql.Append(" where softid=@softid and branch_jg=@branch_jg and (dr_no=@dr_no or " +
                    "(maindr_no=@dr_no and main_flag!='0' and dr_no not like '%[_]A')) ");
                parameters = new SqlParameter[] {
					new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10)
				};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.branch_jg;
                parameters[2].Value = model.dr_no;
            }

        }
        #endregion  

        #region 退单判断用
        /// <summary>
        /// Returns the sign_time of the first row found for the bill, or an empty string when none
        /// exists. Callers use it for the stamp match in the updates above.
        /// </summary>
        public string Getsign_time(string sheet_no, int softid)
        {
            string sign_time = string.Empty;
            string sql = "select sign_time from bi_deskroom_status where sheet_no=@sheet_no and softid=@softid";
            SqlParameter[] parameters = {
                new SqlParameter("@sheet_no", SqlDbType.VarChar),
                new SqlParameter("@softid", SqlDbType.Int)
            };
            parameters[0].Value = sheet_no ?? string.Empty;
            parameters[1].Value = softid;
            DataTable dt = new DbHelper(softid).QueryTable(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                sign_time = dt.Rows[0]["sign_time"].ToStringEx();
            }
            return sign_time;
        }
        /// <summary>
        /// Reports where a bill's desk now is, skipping rows with main_flag '3'. It returns the
        /// stored dr_no only when it differs from the dr_no passed in.
        /// </summary>
        public string Getdr_no(string sheet_no, int softid, string dr_no, ref string sign_time)
        {
            string newDrno = string.Empty;
            string sql = "select dr_no,sign_time from bi_deskroom_status where sheet_no=@sheet_no and softid=@softid and main_flag!='3'";
            SqlParameter[] parameters = {
                new SqlParameter("@sheet_no", SqlDbType.VarChar),
                new SqlParameter("@softid", SqlDbType.Int)
            };
            parameters[0].Value = sheet_no ?? string.Empty;
            parameters[1].Value = softid;
            DataTable dt = new DbHelper(softid).QueryTable(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first returned row is compared. When it equals dr_no, or no row exists,
                // the result is empty and the ref sign_time keeps its incoming value.
                if (dr_no != dt.Rows[0]["dr_no"].ToStringEx())
                {
                    newDrno = dt.Rows[0]["dr_no"].ToStringEx();
                    // sign_time is overwritten only together with a changed desk code, so the
                    // caller gets the stamp for the row it must use next.
                    sign_time = dt.Rows[0]["sign_time"].ToStringEx();
                }
            }
            return newDrno;
        }

        #endregion

        #region 录入台号相关
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bool Exist(int softid, string branch_jg, string dr_no)
        {
            // Counts rows for the desk in any state, whether open, empty or reset, so a row reset
            // by Delete still counts as existing.
            string strSql = "select count(1) from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no";

            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar),
                    new SqlParameter("@dr_no", SqlDbType.VarChar)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg ?? string.Empty;
                parameters[2].Value = dr_no ?? string.Empty;
                // ToIntEx turns the scalar into an integer, and any count above 0 means the desk
                // row exists.
                return (new DbHelper(softid).GetSingle(strSql, parameters)).ToIntEx() > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <returns></returns>
        public bool Add(int softid, string branch_jg, string dr_no, string desk_status, int nums)
        {
            try
            {
                // desk_date is set from the server clock through getdate(), sect_no and dr_memo
                // start empty, and sign_time starts as ''. The first stamp-matched update must
                // then pass '' as the read sign_time.
                string strSql =
                @"insert into bi_deskroom_status
                                                            (softid,desk_date,branch_jg,sect_no,dr_no
                                                            ,desk_status,dr_memo,man_nums,people_nums,sign_time)
                                                            values
                                                            (@softid,getdate(),@branch_jg,'',@dr_no,@desk_status,'',@nums,@nums,'')";
                SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar),
                    new SqlParameter("@dr_no", SqlDbType.VarChar),
                    new SqlParameter("@desk_status", SqlDbType.VarChar),
                    new SqlParameter("@nums", SqlDbType.Int)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg ?? string.Empty;
                parameters[2].Value = dr_no ?? string.Empty;
                parameters[3].Value = desk_status ?? string.Empty;
                parameters[4].Value = nums;
                // Returns true when at least one row was inserted.
                return new DbHelper(softid).ExecuteSqlCount(strSql, parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        public bool Update(int softid, string branch_jg, string dr_no, string desk_status, int nums)
        {
            try
            {
                string strSql = @"update bi_deskroom_status set
                                                        desk_status=@desk_status,man_nums=@nums,people_nums=@nums,sign_time=''
                                                        where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no";
                SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar),
                    new SqlParameter("@dr_no", SqlDbType.VarChar),
                    new SqlParameter("@desk_status", SqlDbType.VarChar),
                    new SqlParameter("@nums", SqlDbType.Int)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg ?? string.Empty;
                parameters[2].Value = dr_no ?? string.Empty;
                parameters[3].Value = desk_status ?? string.Empty;
                parameters[4].Value = nums;
                // Returns false when no row matched the key, for example if the desk row was
                // deleted after Exist was checked.
                return new DbHelper(softid).ExecuteSqlCount(strSql, parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 新增和修改
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <param name="desk_status"></param>
        /// <returns></returns>
        public bool AddOrUpdate(int softid,string branch_jg, string dr_no, string desk_status, int nums)
        {
            try
            {
                // Exist and then Update or Add run as separate database calls, so AddOrUpdate
                // picks the path from the row count at the moment of the check.
                if (Exist(softid,branch_jg, dr_no))
                {
                    return Update(softid, branch_jg, dr_no, desk_status, nums);
                }
                else
                {
                    return Add(softid, branch_jg, dr_no, desk_status, nums);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
