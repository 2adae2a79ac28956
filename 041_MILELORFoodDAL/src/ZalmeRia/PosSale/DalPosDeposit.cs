/*
 * Reads and writes deposit rows in the pos_deposit table, keyed by softid and sheet_no, and can
 * also look up booking-detail rows by sale sheet number. Every method builds parameterized SQL and
 * runs it through a DbHelper created for the record's softid. Writes pass a one-item CommandInfo
 * list to NewExecuteSqlTran, while InsertCommand and GetApprovecmd return an unexecuted
 * CommandInfo that a caller can batch with other commands. Most methods split rows by the model
 * column: a non-empty model matches that value exactly, and an empty or null model matches rows
 * whose model is null or ''. The per-sheet totals use the same split, with legacy rows for the
 * null-or-empty case and model '1' for the other.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using System.Linq.Expressions;
using System.Linq;
using System.Data.Common;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 数据访问类:pos_deposit
    /// 
    /// 1、query开头的查询相关接口参数统一使用model参数传入，如 GetXXXList(model) 、 GetXXXModel(model) 、 GetXXXPageList(model)
    /// （1）过滤条件均设置为Model的属性，当输入参数为空值或默认值0时则不参与过滤。
    /// （2）如果查询条件为比较，则属性统一设置为 Xxx_begin 和 Xxx_end ，如氧气流量 o2_begin、o2_end  时间 date_begin，date_end。
    /// 
    /// 2 插入、更新、删除功能接口不一定以update、insert、delete开头，需要根据具体功能定义。
    /// </summary>
    public class DalPosDeposit : PosDepositCommon, IDalPosDeposit
    {

        /// <summary>
        /// 查询老版押金信息总金额
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetnos"></param>
        /// <returns>返回总金额值</returns>
        public List<BaseAmt> GetOldDepositAmt(int softid, string sheetnos)
        {
            // The list is created before the try, so callers always get a list back and never
            // null, even when the query fails or matches nothing.
            List<BaseAmt> lst = new List<BaseAmt>();
            try
            {
                // @softid goes into the list first and BuildSheetNoIn then appends one parameter
                // per sheet number to the same list, so the placeholders in the IN clause and the
                // bound parameters stay in step.
                List<DbParameter> parameters = new List<DbParameter>();
                parameters.Add(new SqlParameter("@softid", SqlDbType.Int) { Value = softid });
                // Only generated placeholder names are formatted into the SQL, and sheet values
                // travel as parameters. The filter keeps rows with a null or empty model, and the
                // sum is grouped per sheet, so a sheet with no matching rows is absent from the
                // result rather than listed with zero.
                string strSql = string.Format(@"select sheet_no,sum(deposit_amt) as amt from pos_deposit where softid=@softid and sheet_no in ({0}) and (model is null or model='') group by sheet_no", BuildSheetNoIn(sheetnos, parameters));
                DataTable dt = new DbHelper(softid).QueryTable(strSql, parameters.ToArray());
                // With the null-conditional operators, a null table or null Rows makes the
                // comparison false and the loop is skipped.
                if (dt?.Rows?.Count > 0)
                {
                    BaseAmt baseAmt = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        baseAmt = new BaseAmt();
                        baseAmt.softid = softid;
                        baseAmt.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                        baseAmt.amt = Utils.ToDecimal(dr["amt"]);
                        lst.Add(baseAmt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, and the method still returns lst with
                // whatever was added before the failure, normally nothing.
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// Works like GetOldDepositAmt but sums only rows whose model is '1'. Rows with any other
        /// non-empty model value are counted by neither method.
        /// </summary>
        public List<BaseAmt> GetDepositAmt(int softid, string sheetnos)
        {
            List<BaseAmt> lst = new List<BaseAmt>();
            try
            {
                List<DbParameter> parameters = new List<DbParameter>();
                parameters.Add(new SqlParameter("@softid", SqlDbType.Int) { Value = softid });
                string strSql = string.Format(@"select sheet_no,sum(deposit_amt) as amt from pos_deposit where softid=@softid and sheet_no in ({0}) and model='1' group by sheet_no", BuildSheetNoIn(sheetnos, parameters));
                // The query runs against the DbHelper for this softid, with @softid and the
                // generated @sheet_noN parameters passed as one array.
                DataTable dt = new DbHelper(softid).QueryTable(strSql, parameters.ToArray());
                if (dt?.Rows?.Count > 0)
                {
                    BaseAmt baseAmt = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        baseAmt = new BaseAmt();
                        baseAmt.softid = softid;
                        baseAmt.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                        baseAmt.amt = Utils.ToDecimal(dr["amt"]);
                        lst.Add(baseAmt);
                    }
                }
            }
            catch (Exception ex)
            {
                // As in GetOldDepositAmt, failures are only logged and an empty or partial list is
                // returned.
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 将以 ',' 分隔的单号列表转换为参数占位符
        /// </summary>
        private static string BuildSheetNoIn(string sheetnos, List<DbParameter> parameters)
        {
            // Splits on the three-character separator quote, comma, quote, not on a bare comma.
            // For example "A01','A02" becomes ["A01","A02"]. Input with no separator becomes one
            // sheet number. Null or empty input becomes a single empty string, so the IN clause
            // still gets one placeholder, bound to '', and is never an empty IN ().
            string[] nos = (sheetnos ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
            List<string> names = new List<string>();
            for (int k = 0; k < nos.Length; k++)
            {
                // Names are numbered by array position, for example @sheet_no0 and @sheet_no1.
                // Call this once per parameter list, or the names repeat.
                string name = "@sheet_no" + k;
                names.Add(name);
                parameters.Add(new SqlParameter(name, SqlDbType.VarChar) { Value = nos[k] });
            }
            // For two sheets this returns "@sheet_no0,@sheet_no1", which the caller puts inside
            // the IN parentheses.
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        public bool Exists(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            string sqlWhere =  "";
            // A non-empty model restricts the count to that exact model. Otherwise only rows with
            // a null or empty model are counted, never rows of every model.
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                sqlWhere = " and model=@model";
            }
            else
            {
                sqlWhere = " and (model is null or model='') ";
            }
            strSql.Append("select count(1) from pos_deposit ");
            strSql.AppendFormat(" where softid=@softid and sheet_no=@sheet_no {0} ", sqlWhere);
            SqlParameter[] parameters = {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                        new SqlParameter("@model", SqlDbType.VarChar,2)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // @model is always bound, with null turned into "", whether or not the chosen WHERE
            // text refers to it.
            parameters[2].Value = model.model ?? "";
            // DbHelper.Exists gets the count(1) query, so the result reflects whether any matching
            // row exists for the sheet in this model group.
            return new DbHelper(model.softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Builds the same insert as Insert but does not run it, so the caller can put it in a
        /// larger transaction list.
        /// </summary>
        public CommandInfo InsertCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                                new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                new SqlParameter("@sheet_sort", SqlDbType.VarChar,4),
                                                new SqlParameter("@deposit_type", SqlDbType.VarChar,4),
                                                new SqlParameter("@pay_way", SqlDbType.VarChar,6),
                                                new SqlParameter("@deposit_amt", SqlDbType.Decimal,13),
                                                new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                                new SqlParameter("@oper_date", SqlDbType.DateTime),
                                                new SqlParameter("@print_time", SqlDbType.Int),
                                                new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                                                new SqlParameter("@pay_sheet_no", SqlDbType.VarChar,50), new SqlParameter("@code_value", SqlDbType.VarChar,30),
                                                new SqlParameter("@model",SqlDbType.VarChar,2)};
            // The new row's sheet_sort is the current maximum for this softid and sheet_no plus
            // one; for example, an existing maximum of 3 gives 4. The maximum is read when the
            // command is built, so run each command before building the next one for the same
            // sheet, or both get the same number.
            int iSheetSort = GetMaxSheet_Sort(model); iSheetSort++;
            strSql.Append("insert into pos_deposit( ");
            strSql.Append("softid, sheet_no, sheet_sort, deposit_type, pay_way, deposit_amt, oper_id, oper_date, print_time,dr_no,pay_sheet_no,code_value,model ) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid, @sheet_no, @sheet_sort, @deposit_type, @pay_way, @deposit_amt, @oper_id, @oper_date, @print_time,@dr_no,@pay_sheet_no,@code_value,@model ) ");
            // Values are assigned by array index, so each index must stay aligned with the
            // parameter declared at that position above.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // The computed iSheetSort is used here, so any sheet_sort already on the model is
            // ignored.
            parameters[2].Value = iSheetSort;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.pay_way;
            parameters[5].Value = model.deposit_amt;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.print_time;
            parameters[9].Value = model.dr_no;
            parameters[10].Value = model.pay_sheet_no;
            parameters[11].Value = model.code_value;
            parameters[12].Value = model.model;
            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                                new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                new SqlParameter("@sheet_sort", SqlDbType.VarChar,4),
                                                new SqlParameter("@deposit_type", SqlDbType.VarChar,4),
                                                new SqlParameter("@pay_way", SqlDbType.VarChar,6),
                                                new SqlParameter("@deposit_amt", SqlDbType.Decimal,13),
                                                new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                                new SqlParameter("@oper_date", SqlDbType.DateTime),
                                                new SqlParameter("@print_time", SqlDbType.Int),
                                                new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                                                new SqlParameter("@pay_sheet_no", SqlDbType.VarChar,50), new SqlParameter("@code_value", SqlDbType.VarChar,30),
                                                new SqlParameter("@model",SqlDbType.VarChar,2)};
            CommandInfo cmdInfo = null;
            List<CommandInfo> list = new List<CommandInfo>();
            // As in InsertCommand, the next sheet_sort comes from a separate read before the
            // insert runs, not from inside the insert statement.
            int iSheetSort = GetMaxSheet_Sort(model); iSheetSort++;
            strSql.Append("insert into pos_deposit( ");
            strSql.Append("softid, sheet_no, sheet_sort, deposit_type, pay_way, deposit_amt, oper_id, oper_date, print_time,dr_no,pay_sheet_no,code_value,model ) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid, @sheet_no, @sheet_sort, @deposit_type, @pay_way, @deposit_amt, @oper_id, @oper_date, @print_time,@dr_no,@pay_sheet_no,@code_value,@model ) ");
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = iSheetSort;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.pay_way;
            parameters[5].Value = model.deposit_amt;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.print_time;
            parameters[9].Value = model.dr_no;
            parameters[10].Value = model.pay_sheet_no;
            parameters[11].Value = model.code_value;
            parameters[12].Value = model.model;
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            list.Add(cmdInfo);
            // The single insert is wrapped in a list so it runs through NewExecuteSqlTran, and
            // that call's boolean is returned.
            return new DbHelper(model.softid).NewExecuteSqlTran(list);
        }

        /// <summary>
        /// 获取最大明细号
        /// </summary>
        public int GetMaxSheet_Sort(pos_deposit model)
        {
            // The maximum covers every row of the sheet regardless of model, so rows of all model
            // groups share one sheet_sort sequence.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(sheet_sort) from pos_deposit");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            SqlParameter[] parameters ={
                                          new SqlParameter("@softid",SqlDbType.Int),
					                      new SqlParameter("@sheet_no",SqlDbType.VarChar,20)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            // The scalar from GetSingle is converted with Utils.ToIntEx. SQL max() yields NULL
            // when the sheet has no rows, so the first sheet_sort depends on how ToIntEx treats
            // that value.
            return Utils.ToIntEx(new DbHelper(model.softid)
                .GetSingle(strSql.ToString(), parameters));
        }
        /// <summary>
        /// 审核押金
        /// </summary>
        public bool Approve(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                                new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                new SqlParameter("@approve_flag", SqlDbType.VarChar,6),
                                                new SqlParameter("@model", SqlDbType.VarChar,2)
			 };
            CommandInfo cmdInfo = null;
            List<CommandInfo> list = new List<CommandInfo>();
            string sqlWhere = "";
            // Approval applies to every row of the sheet within the chosen model group, not to a
            // single sheet_sort.
            if (!string.IsNullOrEmpty(model.model) && model.model != "") {
                sqlWhere = " and model=@model";
            } else {
                sqlWhere = " and (model is null or model='') ";
            }
            strSql.Append("update pos_deposit set  ");
            strSql.Append("approve_flag =@approve_flag,");
            // approve_date comes from the database server's clock through getdate(), not from the
            // caller.
            strSql.Append("approve_date =getdate()  ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no " + sqlWhere);
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // The flag is always written as "1", and any approve_flag set on the model is ignored.
            parameters[2].Value = "1";
            parameters[3].Value = model.model ?? "";
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            list.Add(cmdInfo);
            return new DbHelper(model.softid).NewExecuteSqlTran(list);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                                new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                new SqlParameter("@sheet_sort", SqlDbType.VarChar,4),
                                                new SqlParameter("@model", SqlDbType.VarChar,2)			 };
            CommandInfo cmdInfo = null;
            List<CommandInfo> list = new List<CommandInfo>();
            string sqlWhere = "";
            // Despite its name, Update changes only the print count, for one row chosen by
            // sheet_no, sheet_sort and the model group.
            if (!string.IsNullOrEmpty(model.model) && model.model != "") {
                sqlWhere = " and model=@model";
            } else {
                sqlWhere = " and (model is null or model='') ";
            }
            strSql.Append("update pos_deposit set  ");
            // The increment is done in SQL, so concurrent prints each add one rather than
            // overwriting one another's count.
            strSql.Append("print_time =print_time+1 ");  // 更新打印次数
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no and  sheet_sort = @sheet_sort "  + sqlWhere);
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // sheet_sort must match an existing row. If nothing matches, no row changes and the
            // result is whatever NewExecuteSqlTran reports for that.
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.model ?? "";
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            list.Add(cmdInfo);
            return new DbHelper(model.softid).NewExecuteSqlTran(list);
        }

        /// <summary>
        /// 审核押金
        /// </summary>
        public CommandInfo GetApprovecmd(pos_deposit model)
        {
            // Builds the same approval update as Approve, with flag "1" and the server date, and
            // returns it unexecuted for the caller's own transaction list.
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                                new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                new SqlParameter("@approve_flag", SqlDbType.VarChar,6),
                                                new SqlParameter("@model", SqlDbType.VarChar,2)
			 };
            string sqlWhere = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "") {
                sqlWhere = " and model=@model";
            } else {
                sqlWhere = " and (model is null or model='') ";
            }
            strSql.Append("update pos_deposit set  ");
            strSql.Append("approve_flag =@approve_flag,");
            strSql.Append("approve_date =getdate()  ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no " + sqlWhere);
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = "1";
            parameters[3].Value = model.model ?? "";
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取押金信息
        /// </summary>
        public PageQueryResult<pos_deposit> GetList(pos_deposit param)
        {
            PageQueryResult<pos_deposit> pagelst = new PageQueryResult<pos_deposit>();
            // bResult starts false and becomes true only after the query and mapping both succeed.
            pagelst.bResult = false;
            try
            {
                StringBuilder sqlWherestr = new StringBuilder();
                int softid = param.softid;
                // The sheet filter is added only for a non-blank sheet_no. Otherwise every deposit
                // of the softid is returned. This method applies no model filter, so rows of every
                // model group come back.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    sqlWherestr.Append(" and  a.sheet_no = @sheet_no ");
                }
                StringBuilder sbsql = new StringBuilder();

                sbsql.Append("select  a.softid, a.sheet_no, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.oper_id, b.oper_name, a.oper_date, a.print_time, a.pay_sheet_no, a.approve_flag, a.approve_date, ");
                // deposit_type 10, 20, 30 and 40 with rever_pay_flag '0' get the collect, refund,
                // use and deduct labels, and with '1' the same labels marked (反) for a reversal.
                // There is no ELSE, so any other combination gives NULL. The embedded line break
                // and tabs are only whitespace inside the SQL.
                sbsql.Append(" case when a.deposit_type ='10' and a.rever_pay_flag = '0'  then '收取押金' when a.deposit_type ='20' and a.rever_pay_flag = '0' then '退还押金' when a.deposit_type ='30' and a.rever_pay_flag = '0' then '使用押金' when a.deposit_type ='40' and a.rever_pay_flag = '0' then '扣除押金'\r\n" +
                     "\t\t\t\t\t\t\t\t\t\t\t\t\twhen a.deposit_type ='10' and a.rever_pay_flag = '1' then '收取押金(反)' when a.deposit_type ='20' and a.rever_pay_flag = '1' then '退还押金(反)' when a.deposit_type ='30' and a.rever_pay_flag = '1' then '使用押金(反)' when a.deposit_type ='40' and a.rever_pay_flag = '1' then '扣除押金(反)'\tend as deposit_type_name, ");
                // pay_way codes 100, 106 and 101 get display names, and any other code gives an
                // empty string instead of NULL.
                sbsql.Append(" case when a.pay_way ='100' then '现金' when a.pay_way ='106' then '威支付' when a.pay_way ='101' then '银行卡' else ''  end as pay_way_name,code_value  ");
                sbsql.Append("from  pos_deposit a  ");
                // A left join keeps deposits whose operator has no sys_oper row for the same
                // softid; oper_name is then null.
                sbsql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                sbsql.Append("where  a.softid =@softid  " + sqlWherestr.ToString());


                SqlParameter[] parameters = {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
					 };

                parameters[0].Value = softid;
                // @sheet_no is always bound, even when the WHERE text does not use it.
                parameters[1].Value = param.sheet_no;
                // JsonHelp.DataTableChangeList turns the result table into pos_deposit objects,
                // including the computed name columns wherever the model has matching members.
                List<pos_deposit> data = JsonHelp.DataTableChangeList<pos_deposit>(new DbHelper(softid).QueryTable(sbsql.ToString(), parameters));
                pagelst.LstResult = data;
                pagelst.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalPosDeposit), ex);
                ErrorCode ecode = ErrorCode.DbException;
                pagelst.errMsg = ((int)ecode).ToString();
                pagelst.LstResult = null;
                pagelst.bResult = false;

            }
            return pagelst;
        }
        /// <summary>
        /// 获取押金信息
        /// </summary>
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param)
        {
            PageQueryResult<pos_deposit> pagelst = new PageQueryResult<pos_deposit>();
            pagelst.bResult = false;
            try
            {
                StringBuilder sqlWherestr = new StringBuilder();
                int softid = param.softid;

                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    sqlWherestr.Append(" and  a.sheet_no = @sheet_no ");
                }
                // When isall is true, the model filter is skipped and all groups are returned.
                // Otherwise the usual rule applies: exact model, or null-or-empty when no model is
                // given.
                if (!param.isall)
                {
                    if (!string.IsNullOrEmpty(param.model) && param.model != "")
                    {
                        sqlWherestr.Append(" and  a.model = @model ");
                    } else
                    {
                        sqlWherestr.Append(" and (a.model is null or a.model='') ");
                    }
                }
                StringBuilder sbsql = new StringBuilder();

                sbsql.Append("select  a.softid, a.sheet_no, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.oper_id, b.oper_name, a.oper_date, a.print_time, a.pay_sheet_no, a.approve_flag, a.approve_date, ");
                sbsql.Append(" case when a.deposit_type ='10' and a.rever_pay_flag = '0'  then '收取押金' when a.deposit_type ='20' and a.rever_pay_flag = '0' then '退还押金' when a.deposit_type ='30' and a.rever_pay_flag = '0' then '使用押金' when a.deposit_type ='40' and a.rever_pay_flag = '0' then '扣除押金'\r\n" +
                     "\t\t\t\t\t\t\t\t\t\t\t\t\twhen a.deposit_type ='10' and a.rever_pay_flag = '1' then '收取押金(反)' when a.deposit_type ='20' and a.rever_pay_flag = '1' then '退还押金(反)' when a.deposit_type ='30' and a.rever_pay_flag = '1' then '使用押金(反)' when a.deposit_type ='40' and a.rever_pay_flag = '1' then '扣除押金(反)'\tend as deposit_type_name, ");
                // Unlike GetList, this query also selects model, so callers can tell the groups
                // apart when isall is true.
                sbsql.Append(" case when a.pay_way ='100' then '现金' when a.pay_way ='106' then '威支付' when a.pay_way ='101' then '银行卡' else ''  end as pay_way_name,code_value,model   ");
                sbsql.Append("from  pos_deposit a  ");
                sbsql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                sbsql.Append("where  a.softid =@softid  " + sqlWherestr.ToString());


                SqlParameter[] parameters = {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                            new SqlParameter("@model",SqlDbType.VarChar,2)
					 };

                parameters[0].Value = softid;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.model ?? "";
                List<pos_deposit> data = JsonHelp.DataTableChangeList<pos_deposit>(new DbHelper(softid).QueryTable(sbsql.ToString(), parameters));
                pagelst.LstResult = data;
                pagelst.bResult = true;
            }
            catch (SqlException ex)
            {
                // The error handling matches GetList: a logged SqlException gives errMsg set to
                // the DbException code and LstResult set to null.
                Log.WriteLog(typeof(DalPosDeposit), ex);
                ErrorCode ecode = ErrorCode.DbException;
                pagelst.errMsg = ((int)ecode).ToString();
                pagelst.LstResult = null;
                pagelst.bResult = false;

            }
            return pagelst;
        }
        /// <summary>
        /// 删除押金信息
        /// </summary>
        public bool Delete(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();

            var parameters = new SqlParameter[]{
                                               new SqlParameter("@softid", SqlDbType.Int),
                                                new SqlParameter("@sheet_no", SqlDbType.VarChar,30),
                                                new SqlParameter("@model", SqlDbType.VarChar,2)     };
            CommandInfo cmdInfo = null;
            List<CommandInfo> list = new List<CommandInfo>();
            string sqlWhere = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "") {
                sqlWhere = " and model=@model";
            } else {
                sqlWhere = " and (model is null or model='') ";
            }
            // Removes every row of the sheet in the chosen model group, all sheet_sort values at
            // once. Rows of other model groups on the same sheet remain.
            strSql.Append("delete from pos_deposit  where softid =@softid  and  sheet_no = @sheet_no " + sqlWhere);
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.model ?? "";
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            list.Add(cmdInfo);
            return new DbHelper(model.softid).NewExecuteSqlTran(list);
        }

        /// <summary>
        /// 根据预约号获客户的信息
        /// </summary>
        public PageQueryResult<pos_deposit> GetPos_DepositBySheeNo(pos_deposit param)
        {
            PageQueryResult<pos_deposit> pagelst = new PageQueryResult<pos_deposit>();
            pagelst.bResult = false;
            try
            {
                int softid = param.softid;
                StringBuilder sbsql = new StringBuilder();
                string sqlWhere = "";
                // The same model split is applied here to the booking-detail table's model column.
                if (!string.IsNullOrEmpty(param.model) && param.model != "") {
                    sqlWhere = " and a.model=@model";
                } else {
                    sqlWhere = " and (a.model is null or a.model='') ";
                }
                sbsql.Append("select  a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                sbsql.Append("from  bi_bookingdesk_detail a  ");
                // The caller's sheet_no is matched against sale_sheet_no in bi_bookingdesk_detail,
                // so the input is a sale sheet number rather than a deposit sheet.
                sbsql.Append("where  a.softid =@softid  and sale_sheet_no  = @sale_sheet_no " + sqlWhere);


                SqlParameter[] parameters = {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                            new SqlParameter("@sale_sheet_no",SqlDbType.VarChar,20),
								 new SqlParameter("@book_status", SqlDbType.VarChar,2),
								 new SqlParameter("@model", SqlDbType.VarChar,2)};

                parameters[0].Value = softid;
                parameters[1].Value = param.sheet_no;
                // @book_status is bound to DBNull, and only the parameters the WHERE text names
                // affect the query.
                parameters[2].Value = DBNull.Value;
                parameters[3].Value = param.model ?? "";
                // Booking-detail rows are mapped into pos_deposit objects. Which of the selected
                // columns land in the result depends on the members that DataTableChangeList finds
                // on pos_deposit.
                pagelst.LstResult = JsonHelp.DataTableChangeList<pos_deposit>(new DbHelper(softid).QueryTable(sbsql.ToString(), parameters));
                pagelst.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalPosDeposit), ex);
                ErrorCode ecode = ErrorCode.DbException;
                pagelst.errMsg = ((int)ecode).ToString();
                pagelst.LstResult = null;
                pagelst.bResult = false;

            }
            return pagelst;
        }
    }
}
