/*
 * Reads and writes deposit records for POS sheets in MySQL, spread over a live table pos_deposit
 * and a backup table pos_deposit_bak. The amount totals, Exists, GetMaxSheet_Sort and
 * GetListPos_Deposit read both tables, while Approve, Update and Delete change only pos_deposit.
 * Most queries split rows into model groups: a non-empty model value matches that exact value, and
 * a null or empty one matches rows whose model is null or empty. Write methods either run one
 * command through DBHelperMySQL.NewExecuteSqlTran and return its bool, or return a CommandInfo so
 * the caller can run it together with other commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// Declares no fields, so every call builds its own SQL text and parameters and shares nothing
    /// with other calls on the same instance.
    /// </summary>
    public class DalPosDeposit : PosDepositCommon, IDalPosDeposit
    {
        #region IDalPosDeposit Members

        /// <summary>
        /// 获取旧预点菜存在的押金
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetnos"></param>
        /// <returns></returns>
        public List<BaseAmt> GetOldDepositAmt(int softid, string sheetnos)
        {
            List<BaseAmt> lstdesp = new List<BaseAmt>();

            StringBuilder strSql = new StringBuilder();
            try
            {
                // Sums deposit_amt per sheet over both tables for rows whose model is null or
                // empty; union all keeps equal amounts from the two tables, so 100 in pos_deposit
                // and 50 in pos_deposit_bak for sheet S1 give one row S1 = 150.
                strSql.Append("  SELECT sheet_no,sum(deposit_amt) as amt ");
                strSql.Append("  FROM (");
                strSql.Append("  select sheet_no,deposit_amt ");
                strSql.Append("  from pos_deposit ");
                List<MySqlParameter> sheetParams = new List<MySqlParameter>();
                // Both halves of the union use the same parameter names, so the one set of
                // parameters built here fills both IN lists.
                string sheetNames = BuildSheetNoParams(sheetnos, sheetParams);
                // softid is an int and is written into the text as digits; sheet numbers enter
                // only through the @sheet_noN parameters.
                strSql.Append(string.Format(" where softid={0} and sheet_no in ({1}) and (model is null or model='')", softid, sheetNames));
                strSql.Append("  union all");
                strSql.Append("  select sheet_no,deposit_amt ");
                strSql.Append("  from pos_deposit_bak ");
                strSql.Append(string.Format(" where softid={0} and sheet_no in ({1}) and (model is null or model='')", softid, sheetNames));
                strSql.Append("  )a ");
                strSql.Append("  GROUP BY sheet_no ");
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), sheetParams.ToArray());
                // Null-conditional access treats a null table the same as an empty one; a sheet
                // with no matching rows simply does not appear in the list.
                if (dt?.Rows?.Count > 0)
                {
                    BaseAmt tmp = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        tmp = new BaseAmt();
                        tmp.softid = softid;
                        tmp.sheet_no = dr["sheet_no"].ToStringEx();
                        tmp.amt = dr["amt"].ToDecimal();

                        lstdesp.Add(tmp);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed; the caller gets whatever rows were added
                // before it, usually an empty list, and cannot tell a failure from a sheet without
                // deposits.
                Log.WriteLog(this.GetType(), e);
            }
            return lstdesp;
        }

        /// <summary>
        /// 获取新预点菜存在的押金
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetnos"></param>
        /// <returns></returns>
        public List<BaseAmt> GetDepositAmt(int softid, string sheetnos)
        {
            List<BaseAmt> lstdesp = new List<BaseAmt>();

            StringBuilder strSql = new StringBuilder();
            try
            {
                // Same totals as GetOldDepositAmt except that only rows with model '1' count, so a
                // sheet's deposits are split between the two methods by model; a model that is
                // neither null, empty nor '1' is counted by neither.
                strSql.Append("  SELECT sheet_no,sum(deposit_amt) as amt ");
                strSql.Append("  FROM (");
                strSql.Append("  select sheet_no,deposit_amt ");
                strSql.Append("  from pos_deposit ");
                List<MySqlParameter> sheetParams = new List<MySqlParameter>();
                string sheetNames = BuildSheetNoParams(sheetnos, sheetParams);
                strSql.Append(string.Format(" where softid={0} and sheet_no in ({1}) and model='1'", softid, sheetNames));
                strSql.Append("  union all ");
                strSql.Append("  select sheet_no,deposit_amt ");
                strSql.Append("  from pos_deposit_bak ");
                strSql.Append(string.Format(" where softid={0} and sheet_no in ({1}) and model='1'", softid, sheetNames));
                strSql.Append("  )a ");
                strSql.Append("  GROUP BY sheet_no ");
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), sheetParams.ToArray());
                if (dt?.Rows?.Count > 0)
                {
                    BaseAmt tmp = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        tmp = new BaseAmt();
                        tmp.softid = softid;
                        tmp.sheet_no = dr["sheet_no"].ToStringEx();
                        tmp.amt = dr["amt"].ToDecimal();

                        lstdesp.Add(tmp);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(this.GetType(), e);
            }
            return lstdesp;
        }

        private static string BuildSheetNoParams(string sheetnos, List<MySqlParameter> parameters)
        {
            // Only the three-character sequence ',' separates items; a list passed with its outer
            // quotes keeps a quote in the first and last values.
            string[] items = (sheetnos ?? string.Empty).Split(new[] { "','" }, StringSplitOptions.None);
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@sheet_no" + i;
                // The comma goes before every name but the first, so the list never starts or ends
                // with one.
                if (i > 0)
                {
                    names.Append(",");
                }
                names.Append(name);
                MySqlParameter p = new MySqlParameter(name, MySqlDbType.VarChar);
                p.Value = items[i];
                parameters.Add(p);
            }
            return names.ToString();
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Exists(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            string joModel = "";
            // A non-empty model is matched exactly and escaped into the text; otherwise the check
            // targets rows with null or empty model, the same group rule Approve, Update, Delete
            // and the list queries use.
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                joModel = " and model='" + MySqlHelper.EscapeString(model.model) + "'";
            }
            else
            {
                joModel = " and (model is null or model='') ";
            }
            // A null sheet_no stays null and string.Format writes a null argument as nothing, so
            // the query then compares sheet_no with an empty literal.
            string sheetNo = model.sheet_no == null ? null : MySqlHelper.EscapeString(model.sheet_no);
            strSql.Append("select count(1) from pos_deposit ");
            strSql.AppendFormat(" where softid={0} and sheet_no='{1}' {2} ", model.softid, sheetNo, joModel);
            bool haveData = DBHelperMySQL.Exists(strSql.ToStringEx());
            // pos_deposit_bak is queried only when pos_deposit has no match, so a hit in the live
            // table costs a single query.
            if (!haveData)
            {
                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("select count(1) from pos_deposit_bak ");
                strSql2.AppendFormat(" where softid={0} and sheet_no='{1}' {2} ", model.softid, sheetNo, joModel);
                haveData = DBHelperMySQL.Exists(strSql2.ToStringEx());
            }
            return haveData;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo InsertCommand(pos_deposit model)
        {
            // Builds the same insert as Insert without running it, so the caller can put it in a
            // batch with other commands; sheet_sort is stored exactly as the model holds it.
            StringBuilder strSql = new StringBuilder();
            GetMaxSheet_Sort(model);
            strSql.Append("insert into pos_deposit( ");
            strSql.Append("softid, sheet_no, sheet_sort, deposit_type, pay_way, deposit_amt, oper_id, oper_date, print_time,dr_no,pay_sheet_no,code_value,model ) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid, @sheet_no, @sheet_sort, @deposit_type, @pay_way, @deposit_amt, @oper_id, @oper_date, @print_time,@dr_no,@pay_sheet_no,@code_value,@model ) ");
            // Indexes 0 to 12 below must follow this order; adding a column means changing the
            // column list, the values list, this array and the assignments together.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.VarChar,4),
					new MySqlParameter("@deposit_type", MySqlDbType.VarChar,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,6),
					new MySqlParameter("@deposit_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@print_time", MySqlDbType.Int32,4),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@pay_sheet_no", MySqlDbType.VarChar,50),
                    new MySqlParameter("@code_value", MySqlDbType.VarChar,30),
                    new MySqlParameter("@model", MySqlDbType.VarChar,2)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.pay_way;
            parameters[5].Value = model.deposit_amt == 0 ? 0 : model.deposit_amt;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.print_time;
            parameters[9].Value = model.dr_no;
            parameters[10].Value = model.pay_sheet_no;
            parameters[11].Value = model.code_value;
            parameters[12].Value = model.model;

            // CommandInfo pairs the parameter array with the SQL text; nothing is executed here.
            CommandInfo cmd = new CommandInfo(parameters, strSql.ToStringEx());

            return cmd;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(pos_deposit model)
        {
            // Wraps the single insert in a one-item list and returns the result of
            // NewExecuteSqlTran; the caller supplies sheet_sort, nothing here derives it.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;

            List<CommandInfo> infolst = new List<CommandInfo>();

            strSql.Append("insert into pos_deposit( ");
            strSql.Append("softid, sheet_no, sheet_sort, deposit_type, pay_way, deposit_amt, oper_id, oper_date, print_time,dr_no,pay_sheet_no,code_value,model ) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid, @sheet_no, @sheet_sort, @deposit_type, @pay_way, @deposit_amt, @oper_id, @oper_date, @print_time,@dr_no,@pay_sheet_no,@code_value,@model ) ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.VarChar,4),
					new MySqlParameter("@deposit_type", MySqlDbType.VarChar,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,6),
					new MySqlParameter("@deposit_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@print_time", MySqlDbType.Int32,4),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@pay_sheet_no", MySqlDbType.VarChar,50),
                    new MySqlParameter("@code_value", MySqlDbType.VarChar,30),
                    new MySqlParameter("@model", MySqlDbType.VarChar,2)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.pay_way;
            parameters[5].Value = model.deposit_amt==0?0: model.deposit_amt;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.print_time;
            parameters[9].Value = model.dr_no;
            parameters[10].Value = model.pay_sheet_no;
            parameters[11].Value = model.code_value;
            parameters[12].Value = model.model;

            cmdinfo = new CommandInfo(parameters, strSql.ToStringEx());

            infolst.Add(cmdinfo);

            return DBHelperMySQL.NewExecuteSqlTran(infolst);
        }

        /// <summary>
        /// 得到下一个单号明细号(检查当前表和后备表)
        /// </summary>
        public int GetMaxSheet_Sort(pos_deposit model)
        {
            // Returns the largest sheet_sort stored for the sheet in either table, converted by
            // Utils.ToIntEx; it is the current maximum, not the maximum plus one. union drops
            // duplicate values first, which leaves the maximum unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(sheet_sort) from ");
            strSql.Append(" ( ");
            strSql.Append(" select sheet_sort from pos_deposit ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            strSql.Append(" union ");
            strSql.Append(" select sheet_sort from pos_deposit_bak ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            strSql.Append(" )a ");
            MySqlParameter[] parameters =
			{
				new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            // When neither table has rows for the sheet, MAX yields NULL and the result is
            // whatever Utils.ToIntEx makes of that.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters));
        }

        /// <summary>
        /// 审核
        /// </summary>
        public bool Approve(pos_deposit model)
        {
            // Marks rows as approved with flag '1' and approve_date from the database clock; rows
            // in pos_deposit_bak are not touched.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;

            List<CommandInfo> infolst = new List<CommandInfo>();

            string joModel = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                joModel = " and model = '" + MySqlHelper.EscapeString(model.model) + "' ";
            }
            else
            {
                joModel = " and (model is null or model='') ";
            }

            strSql.Append("update pos_deposit set  ");
            strSql.Append("approve_flag =@approve_flag,");
            strSql.Append("approve_date =now()  ");
            // There is no sheet_sort condition, so every detail row of the sheet in the model
            // group changes together; the method does not check how many rows changed.
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no " + joModel);
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@approve_flag", MySqlDbType.VarChar,6)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = "1";

            cmdinfo = new CommandInfo(parameters, strSql.ToStringEx());

            infolst.Add(cmdinfo);

            return DBHelperMySQL.NewExecuteSqlTran(infolst);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_deposit model)
        {
            // Only increments print_time by one for a single row chosen by softid, sheet_no,
            // sheet_sort and model group; no other column changes.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;

            List<CommandInfo> infolst = new List<CommandInfo>();

            string joModel = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                joModel = " and model = '" + MySqlHelper.EscapeString(model.model) + "' ";
            }
            else
            {
                joModel = " and (model is null or model='') ";
            }

            strSql.Append("update pos_deposit set  ");
            // The increment is done in SQL, so two calls each add one rather than writing back a
            // value read earlier.
            strSql.Append("print_time =print_time+1 ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no and  sheet_sort = @sheet_sort " + joModel);
            MySqlParameter[] parameters =
			{
				new MySqlParameter("@softid", MySqlDbType.Int32,4),
				new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
				new MySqlParameter("@sheet_sort", MySqlDbType.VarChar,4)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;

            cmdinfo = new CommandInfo(parameters, strSql.ToStringEx());

            infolst.Add(cmdinfo);

            return DBHelperMySQL.NewExecuteSqlTran(infolst);
        }

        /// <summary>
        /// 得到审核操作
        /// </summary>
        public CommandInfo GetApprovecmd(pos_deposit model)
        {
            // Same update as Approve, returned as a CommandInfo instead of executed, so approval
            // can be run together with other commands such as an InsertCommand result.
            StringBuilder strSql = new StringBuilder();
            
            string joModel = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                joModel = " and model='" + MySqlHelper.EscapeString(model.model) + "'";
            }
            else
            {
                joModel = " and (model is null or model='') ";
            }

            strSql.Append("update pos_deposit set  ");
            strSql.Append("approve_flag =@approve_flag,");
            strSql.Append("approve_date =now()  ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no " + joModel);
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@approve_flag", MySqlDbType.VarChar,6)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = "1";

            CommandInfo cmd = new CommandInfo(parameters, strSql.ToStringEx());

            return cmd;
        }

        /// <summary>
        /// 查询单据头表
        /// </summary>
        public PageQueryResult<pos_deposit> GetList(pos_deposit param)
        {
            #region 变量
            // bResult starts false and turns true only after the query and mapping finish; errMsg
            // is set only when a MySqlException is caught.
            PageQueryResult<pos_deposit> queryResult = new PageQueryResult<pos_deposit>();
            queryResult.bResult = false;
            List<pos_deposit> lstupo = new List<pos_deposit>();
            ErrorCode error = ErrorCode.OperationError;
            #endregion

            #region 处理
            //step 1.0 查
            try
            {
                StringBuilder strWhere = new StringBuilder();
                int softid = param.softid;

                // Without a sheet_no every deposit row of the softid is returned.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append(" and  a.sheet_no = @sheet_no ");
                }
              

                StringBuilder sql = new StringBuilder();
                // Reads only pos_deposit and applies no model filter, so rows of every model group
                // come back together.
                sql.Append("select  a.softid, a.sheet_no, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.oper_id, b.oper_name, a.oper_date, a.print_time, a.pay_sheet_no, a.approve_flag, a.approve_date, ");
                // deposit_type 10, 20, 30 or 40 combined with rever_pay_flag 0 or 1 gives eight
                // labels; any other pair falls through a CASE without ELSE and yields NULL.
                sql.Append(" case when a.deposit_type ='10' and a.rever_pay_flag = '0'  then '收取押金' when a.deposit_type ='20' and a.rever_pay_flag = '0' then '退还押金' when a.deposit_type ='30' and a.rever_pay_flag = '0' then '使用押金' when a.deposit_type ='40' and a.rever_pay_flag = '0' then '扣除押金'\r\n\t\t\t\t\t\t\t\t\t\t\t\t\twhen a.deposit_type ='10' and a.rever_pay_flag = '1' then '收取押金(反)' when a.deposit_type ='20' and a.rever_pay_flag = '1' then '退还押金(反)' when a.deposit_type ='30' and a.rever_pay_flag = '1' then '使用押金(反)' when a.deposit_type ='40' and a.rever_pay_flag = '1' then '扣除押金(反)'\tend as deposit_type_name, ");
                // pay_way 100, 106 and 101 get labels; any other value gets an empty string.
                sql.Append(" case when a.pay_way ='100' then '现金' when a.pay_way ='106' then '威支付' when a.pay_way ='101' then '银行卡' else ''  end as pay_way_name,code_value  ");
                sql.Append("from  pos_deposit a  ");
                // The left join keeps deposit rows whose operator is missing from sys_oper;
                // oper_name is NULL for them.
                sql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                sql.Append("where  a.softid =@softid " + strWhere.ToString());
                MySqlParameter[] outpara = {
                        new MySqlParameter("@softid", MySqlDbType.Int32,11),
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                    };
                outpara[0].Value = softid;
                outpara[1].Value = param.sheet_no;

               lstupo = JsonHelp.DataTableChangeList<pos_deposit>(DBHelperMySQL.QueryTable(sql.ToString(), outpara));
               queryResult.LstResult = lstupo;
                queryResult.bResult = true;
            }
            catch (MySqlException err)
            {
                // Only MySqlException is caught; other exceptions reach the caller.
                Log.WriteLog(typeof(DalPosDeposit), err);
                error = ErrorCode.MySqlException;
                // errMsg carries the numeric value of ErrorCode.MySqlException as text, and
                // LstResult is null rather than empty, which together with bResult marks the
                // failure.
                queryResult.errMsg = ((int)error).ToString();
                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            #endregion

            #region 返回
            return queryResult;
            #endregion
        }

        /// <summary>
        /// 查询单据头表
        /// </summary>
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param)
        {
            #region 变量
            // Same result shape and error handling as GetList, but reads both tables and can
            // filter by model group.
            PageQueryResult<pos_deposit> queryResult = new PageQueryResult<pos_deposit>();
            queryResult.bResult = false;
            List<pos_deposit> lstupo = new List<pos_deposit>();
            ErrorCode error = ErrorCode.OperationError;
            #endregion

            #region 处理
            //step 1.0 查
            try
            {
                StringBuilder strWhere = new StringBuilder();
                int softid = param.softid;

                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append(" and  a.sheet_no = @sheet_no ");
                }
                // isall true drops the model filter and returns every group; otherwise the usual
                // group rule applies.
                if (!param.isall)
                {
                    if (!string.IsNullOrEmpty(param.model) && param.model != "")
                    {
                        strWhere.Append(" and  a.model = '" + MySqlHelper.EscapeString(param.model) + "' ");
                    }
                    else
                    {
                        strWhere.Append(" and (a.model is null or a.model='') ");
                    }
                }


                StringBuilder sql = new StringBuilder();
                sql.Append("select  a.softid, a.sheet_no, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.oper_id, b.oper_name, a.oper_date, a.print_time, a.pay_sheet_no, a.approve_flag, a.approve_date, ");
                sql.Append(" case when a.deposit_type ='10' and a.rever_pay_flag = '0'  then '收取押金' when a.deposit_type ='20' and a.rever_pay_flag = '0' then '退还押金' when a.deposit_type ='30' and a.rever_pay_flag = '0' then '使用押金' when a.deposit_type ='40' and a.rever_pay_flag = '0' then '扣除押金'\r\n\t\t\t\t\t\t\t\t\t\t\t\t\twhen a.deposit_type ='10' and a.rever_pay_flag = '1' then '收取押金(反)' when a.deposit_type ='20' and a.rever_pay_flag = '1' then '退还押金(反)' when a.deposit_type ='30' and a.rever_pay_flag = '1' then '使用押金(反)' when a.deposit_type ='40' and a.rever_pay_flag = '1' then '扣除押金(反)'\tend as deposit_type_name, ");
                sql.Append(" case when a.pay_way ='100' then '现金' when a.pay_way ='106' then '威支付' when a.pay_way ='101' then '银行卡' else ''  end as pay_way_name,code_value,model  ");
                sql.Append("from  pos_deposit a  ");
                sql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                sql.Append("where  a.softid =@softid " + strWhere.ToString());
                // union all places pos_deposit_bak rows after the live rows under the same
                // conditions, so a row present in both tables appears twice; both select lists
                // must keep the same columns in the same order.
                sql.Append(" union all ");
                sql.Append("select  a.softid, a.sheet_no, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.oper_id, b.oper_name, a.oper_date, a.print_time, a.pay_sheet_no, a.approve_flag, a.approve_date, ");
                sql.Append(" case when a.deposit_type ='10' and a.rever_pay_flag = '0'  then '收取押金' when a.deposit_type ='20' and a.rever_pay_flag = '0' then '退还押金' when a.deposit_type ='30' and a.rever_pay_flag = '0' then '使用押金' when a.deposit_type ='40' and a.rever_pay_flag = '0' then '扣除押金'\r\n\t\t\t\t\t\t\t\t\t\t\t\t\twhen a.deposit_type ='10' and a.rever_pay_flag = '1' then '收取押金(反)' when a.deposit_type ='20' and a.rever_pay_flag = '1' then '退还押金(反)' when a.deposit_type ='30' and a.rever_pay_flag = '1' then '使用押金(反)' when a.deposit_type ='40' and a.rever_pay_flag = '1' then '扣除押金(反)'\tend as deposit_type_name, ");
                sql.Append(" case when a.pay_way ='100' then '现金' when a.pay_way ='106' then '威支付' when a.pay_way ='101' then '银行卡' else ''  end as pay_way_name,code_value,model  ");
                sql.Append("from  pos_deposit_bak a  ");
                sql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                // strWhere is appended to both halves, so its @sheet_no placeholder appears twice
                // and one bound parameter serves both.
                sql.Append("where  a.softid =@softid " + strWhere.ToString());
                MySqlParameter[] outpara = {
                        new MySqlParameter("@softid", MySqlDbType.Int32,11),
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                    };
                outpara[0].Value = softid;
                outpara[1].Value = param.sheet_no;

                lstupo = JsonHelp.DataTableChangeList<pos_deposit>(DBHelperMySQL.QueryTable(sql.ToString(), outpara));
                queryResult.LstResult = lstupo;
                queryResult.bResult = true;
            }
            catch (MySqlException err)
            {
                Log.WriteLog(typeof(DalPosDeposit), err);
                error = ErrorCode.MySqlException;
                queryResult.errMsg = ((int)error).ToString();
                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            #endregion

            #region 返回
            return queryResult;
            #endregion
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(pos_deposit model)
        {
            // Removes every row of the sheet in the model group from pos_deposit only; rows in
            // pos_deposit_bak remain, so Exists and the amount totals can still find the sheet
            // afterwards.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;

            List<CommandInfo> infolst = new List<CommandInfo>();

            string joModel = "";
            if (!string.IsNullOrEmpty(model.model) && model.model != "")
            {
                joModel = " and model='" + MySqlHelper.EscapeString(model.model) + "'";
            }
            else
            {
                joModel = " and (model is null or model='') ";
            }

            strSql.Append("delete from pos_deposit  where softid =@softid  and  sheet_no = @sheet_no " + joModel);
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            cmdinfo = new CommandInfo(parameters, strSql.ToStringEx());

            infolst.Add(cmdinfo);

            return DBHelperMySQL.NewExecuteSqlTran(infolst);
        }

        /// <summary>
        /// Reads booking-desk detail rows for the given model group. On success bResult is true,
        /// and LstResult holds the rows read.
        /// </summary>
        public PageQueryResult<pos_deposit> GetPos_DepositBySheeNo(pos_deposit param)
        {
            #region 变量
            PageQueryResult<pos_deposit> queryResult = new PageQueryResult<pos_deposit>();
            queryResult.bResult = false;
            ErrorCode error = ErrorCode.OperationError;
            #endregion

            #region 处理
            //step 1.0 查
            try
            {
                StringBuilder strWhere = new StringBuilder();
                int softid = param.softid;

                StringBuilder sql = new StringBuilder();

                string joModel = "";
                // The model group rule is applied to the model column of bi_bookingdesk_detail,
                // not of pos_deposit.
                if (!string.IsNullOrEmpty(param.model) && param.model != "")
                {
                    joModel = " and a.model='" + MySqlHelper.EscapeString(param.model) + "'";
                }
                else
                {
                    joModel = " and (a.model is null or a.model='') ";
                }

                // Only softid, branch_jg, sheet_no, dr_no, dr_name and drtype_no are read, so
                // other fields of the returned pos_deposit objects get no values from this query.
                sql.Append("select  a.softid,a.branch_jg,a.sheet_no,a.dr_no,a.dr_name,a.drtype_no ");
                sql.Append("from  bi_bookingdesk_detail a  ");
                // param.sheet_no is matched against sale_sheet_no, so the rows are booking-desk
                // entries linked to that sale sheet, and their own sheet_no can differ from it.
                sql.Append("where  a.softid =@softid  and a.sale_sheet_no  = @sale_sheet_no " + joModel);
                MySqlParameter[] outpara = {
                        new MySqlParameter("@softid", MySqlDbType.Int32,11),
                        new MySqlParameter("@sale_sheet_no", MySqlDbType.VarChar,20),
                        new MySqlParameter("@book_status", MySqlDbType.VarChar,2)
                    };
                outpara[0].Value = softid;
                outpara[1].Value = param.sheet_no;

                DataTable dt = DBHelperMySQL.QueryTable(sql.ToString(), outpara);
                queryResult.LstResult = JsonHelp.DataTableChangeList<pos_deposit>(dt);

                queryResult.bResult = true;
            }
            catch (MySqlException err)
            {
                Log.WriteLog(typeof(DalPosDeposit), err);
                error = ErrorCode.MySqlException;
                queryResult.errMsg = ((int)error).ToString();
                // LstResult is null on failure, so callers check bResult before reading it.
                queryResult.LstResult = null;
                queryResult.bResult = false;
            }

            #endregion

            #region 返回
            return queryResult;
            #endregion
        }
        #endregion
    }

}
