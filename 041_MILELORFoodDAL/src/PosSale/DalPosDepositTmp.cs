/*
 * Reads and writes the pos_deposit_tmp table, where rows are keyed by softid and sheet_no. The
 * command-building methods return a CommandInfo holding SQL and MySQL parameters without running
 * it. Insert, Updata, InsertOrUpdate and Delete run a statement at once through DBHelperMySQL and
 * report whether rows were affected. GetListPos_Deposit and ToDeposit read rows back. ToDeposit
 * turns the first matching temporary row into an insert into pos_deposit followed by a delete of
 * the temporary rows, and leaves running that list to the caller. Each insert and update stamps
 * oper_date with DateTime.Now rather than the model's value.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.PosSale
{
    public class DalPosDepositTmp : IDalPosDepositTmp
    {

        #region Method
        /// <summary>
        /// The result's bResult starts false and becomes true only after the query and the row
        /// mapping have both finished. Only MySqlException is caught here, so other exceptions
        /// propagate to the caller.
        /// </summary>
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param)
        {
            PageQueryResult<pos_deposit> queryResult = new PageQueryResult<pos_deposit>();
            queryResult.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                //参数
                int p_softid = param.softid;
                StringBuilder oWhere = new StringBuilder();
                // The sheet_no filter is added only when sheet_no has non-blank text; otherwise
                // every row for the softid is returned. The @sheet_no parameter is still added in
                // both cases.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    oWhere.Append(" and sheet_no = @sheet_no ");
                }
                strSql.Append(" select * from pos_deposit_tmp ");
                // Only placeholders are concatenated into the SQL text; the values travel through
                // the parameter array and are bound by name.
                strSql.Append("  where softid=@softid " + oWhere.ToString());

                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			    };
                parameters[0].Value = p_softid;
                parameters[1].Value = param.sheet_no;
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

                List<pos_deposit> itemList = ToModel(dt);
                queryResult.LstResult = itemList;
                queryResult.bResult = true;
            }
            catch (MySqlException ex)
            {
                // On a database error the exception is logged, errMsg gets the integer value of
                // E_9999_ServerSqlError as text, and LstResult is reset to null so a partial list
                // is never handed back.
                Log.WriteLog(typeof(DalPosDepositTmp), ex);
                ErrorCode code = ErrorCode.E_9999_ServerSqlError;
                queryResult.errMsg = ((int)code).ToString();
                queryResult.LstResult = null;
                queryResult.bResult = false;
            }
            return queryResult;
        }

        /// <summary>
        /// Maps each DataRow to a pos_deposit. A null table or one with no rows yields an empty
        /// list, never null. Each column is read only if the table contains it, so a query
        /// selecting fewer columns leaves the missing properties at their defaults instead of
        /// throwing.
        /// </summary>
        private List<pos_deposit> ToModel(DataTable dt)
        {
            List<pos_deposit> lstModel = new List<pos_deposit>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                pos_deposit model;
                foreach (DataRow row in dt.Rows)
                {
                    model = new pos_deposit();
                    if (dt.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(row["softid"]);
                    }
                    if (dt.Columns.Contains("dr_no"))
                    {
                        model.dr_no = Utils.ToStringEx(row["dr_no"]);
                    }
                    if (dt.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(row["sheet_no"]);
                    }
                    if (dt.Columns.Contains("deposit_type"))
                    {
                        model.deposit_type = Utils.ToStringEx(row["deposit_type"]);
                    }
                    if (dt.Columns.Contains("deposit_amt"))
                    {
                        model.deposit_amt = Utils.ToDecimal(row["deposit_amt"]);
                    }
                    if (dt.Columns.Contains("oper_id"))
                    {
                        model.oper_id = Utils.ToStringEx(row["oper_id"]);
                    }
                    if (dt.Columns.Contains("oper_date"))
                    {
                        model.oper_date = Utils.ToDateTimeEx(row["oper_date"]);
                    }
                    lstModel.Add(model);
                }
            }
            return lstModel;
        }

        /// <summary>
        /// Builds the insert without executing it, so it can be combined with other commands. The
        /// model's seven values fill the seven columns in declaration order, except that the
        /// model's oper_date is ignored and parameter 6 is always DateTime.Now.
        /// </summary>
        public CommandInfo InsertCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_deposit_tmp( ");
            strSql.Append("softid,dr_no, sheet_no,deposit_type,deposit_amt, oper_id, oper_date) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid,@dr_no, @sheet_no,@deposit_type,@deposit_amt, @oper_id, @oper_date) ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@deposit_type", MySqlDbType.VarChar,4),
                    new MySqlParameter("@deposit_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                    new MySqlParameter("@oper_date", MySqlDbType.DateTime)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.deposit_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = DateTime.Now;

            CommandInfo cmd = new CommandInfo(parameters, strSql.ToStringEx());
            return cmd;
        }
        /// <summary>
        /// Runs InsertCommand immediately and returns true when at least one row was written; any
        /// exception is passed on to the caller.
        /// </summary>
        public bool Insert(pos_deposit model)
        {
            try
            {
                CommandInfo cmd = InsertCommand(model);
                return DBHelperMySQL.ExecuteSql(cmd.strSql, cmd.MyParameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses between update and insert by first counting rows with the same softid and
        /// sheet_no. A count above zero selects UpdateCommand, otherwise InsertCommand, and the
        /// chosen statement is then executed on its own.
        /// </summary>
        public bool InsertOrUpdate(pos_deposit model)
        {
            try
            {
                CommandInfo cmd = null;
                // The filter is formatted into text: softid is an int and sheet_no is escaped,
                // with null treated as an empty string, so a null sheet_no counts rows whose
                // sheet_no is ''.
                if (DBHelperMySQL.GetCount(model.softid, "pos_deposit_tmp", string.Format("softid={0} and sheet_no='{1}'", model.softid, MySqlHelper.EscapeString(model.sheet_no ?? string.Empty))) > 0)
                {
                    cmd = UpdateCommand(model);
                }
                else
                {
                    cmd = InsertCommand(model);
                }
                return DBHelperMySQL.ExecuteSql(cmd.CommandText, cmd.MyParameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将临时定金转成正式定金
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<CommandInfo> ToDeposit(pos_deposit param)
        {
            // The commands are only collected here: first an insert into pos_deposit, then the
            // delete of the temporary rows. When no temporary row matches softid and sheet_no, the
            // list is returned empty and nothing reaches the formal table.
            List<CommandInfo> lstCmd = new List<CommandInfo>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from pos_deposit_tmp ");
                strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");
                MySqlParameter[] sqlParam = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			    };
                sqlParam[0].Value = param.softid;
                sqlParam[1].Value = param.sheet_no;
                DataTable tempPosDt = DBHelperMySQL.QueryTable(strSql.ToString(), sqlParam);
                // Only Rows[0] is read, so if several temporary rows share the key, only the first
                // one's values are copied, while the delete below removes all of them.
                if (tempPosDt != null && tempPosDt.Rows != null && tempPosDt.Rows.Count > 0)
                {
                    int p_softid = 0;
                    string p_dr_no = string.Empty;
                    string p_sheet_no = string.Empty;
                    string p_deposit_type = string.Empty;
                    decimal p_deposit_amt = 0;
                    string p_oper_id = string.Empty;
                    DateTime? p_oper_date;
                    if (tempPosDt.Columns.Contains("softid"))
                    {
                        p_softid = Utils.ToIntEx(tempPosDt.Rows[0]["softid"]);
                    }
                    if (tempPosDt.Columns.Contains("dr_no"))
                    {
                        p_dr_no = Utils.ToStringEx(tempPosDt.Rows[0]["dr_no"]);
                    }
                    if (tempPosDt.Columns.Contains("sheet_no"))
                    {
                        p_sheet_no = Utils.ToStringEx(tempPosDt.Rows[0]["sheet_no"]);
                    }
                    if (tempPosDt.Columns.Contains("deposit_type"))
                    {
                        p_deposit_type = Utils.ToStringEx(tempPosDt.Rows[0]["deposit_type"]);
                    }
                    if (tempPosDt.Columns.Contains("deposit_amt"))
                    {
                        p_deposit_amt = Utils.ToDecimal(tempPosDt.Rows[0]["deposit_amt"]);
                    }
                    if (tempPosDt.Columns.Contains("oper_id"))
                    {
                        p_oper_id = Utils.ToStringEx(tempPosDt.Rows[0]["oper_id"]);
                    }
                    if (tempPosDt.Columns.Contains("oper_date"))
                    {
                        p_oper_date = Utils.ToDateTimeEx(tempPosDt.Rows[0]["oper_date"]);
                    }

                    #region insert 定金
                    // The new row's sheet_sort is one more than the value returned for param; for
                    // example, a returned 2 gives sheet_sort 3.
                    int p_sheet_sort = new DalPosDeposit().GetMaxSheet_Sort(param);
                    p_sheet_sort++;//定单号sheet_no相同时，由内部进行修改
                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_deposit");
                    strSql.Append(" ( ");
                    strSql.Append(" softid,dr_no,sheet_no,sheet_sort,deposit_type,pay_way,deposit_amt,oper_id,oper_date,print_time,pay_sheet_no,approve_flag,rever_pay_flag,code_value,model ");
                    strSql.Append(" ) ");
                    strSql.Append(" values( ");
                    // approve_flag and rever_pay_flag are written as the literal '0' and model as
                    // '1', so these three columns need no parameters.
                    strSql.Append(" @softid,@dr_no,@sheet_no,@sheet_sort,@deposit_type,@pay_way,@deposit_amt,@oper_id,@oper_date,@print_time,@pay_sheet_no,'0','0',@code_value,'1' ");
                    strSql.Append(" ) ");
                    MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@sheet_sort", MySqlDbType.VarChar,4),
                    new MySqlParameter("@deposit_type", MySqlDbType.VarChar,4),
                    new MySqlParameter("@pay_way", MySqlDbType.VarChar,6),
                    new MySqlParameter("@deposit_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@oper_id", MySqlDbType.VarChar,4), 
                    new MySqlParameter("@oper_date", MySqlDbType.DateTime), 
                    new MySqlParameter("@print_time", MySqlDbType.Int32),
                    new MySqlParameter("@pay_sheet_no", MySqlDbType.VarChar,50),
                    new MySqlParameter("@code_value", MySqlDbType.VarChar,30)
			    };
                    // Values come from two sources. softid, pay_way, print_time, pay_sheet_no and
                    // code_value come from the caller's param. dr_no, sheet_no, deposit_type,
                    // deposit_amt and oper_id come from the temporary row, and oper_date is the
                    // current time.
                    parameters[0].Value = param.softid;
                    parameters[1].Value = p_dr_no;
                    parameters[2].Value = p_sheet_no;
                    parameters[3].Value = p_sheet_sort;
                    parameters[4].Value = p_deposit_type;
                    parameters[5].Value = param.pay_way;
                    parameters[6].Value = p_deposit_amt;
                    parameters[7].Value = p_oper_id;
                    parameters[8].Value = DateTime.Now;
                    parameters[9].Value = param.print_time;
                    parameters[10].Value = param.pay_sheet_no;
                    parameters[11].Value = param.code_value;
                    lstCmd.Add(new CommandInfo(parameters, strSql.ToStringEx()));
                    #endregion

                    #region delete 临时定金
                    // The delete uses the same softid and sheet_no as the select. It is added
                    // after the insert, so running the list in order copies the deposit before the
                    // temporary row is removed.
                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_deposit_tmp ");
                    strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");
                    parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			    };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    lstCmd.Add(new CommandInfo(parameters, strSql.ToStringEx()));
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstCmd;
        }

        /// <summary>
        /// Only deposit_amt, oper_id and oper_date are changed, for rows matching softid and
        /// sheet_no. dr_no and deposit_type are bound as parameters but do not appear in the SQL,
        /// so those columns are never altered.
        /// </summary>
        public CommandInfo UpdateCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_deposit_tmp ");
            strSql.Append(" SET deposit_amt=@deposit_amt,oper_id=@oper_id,oper_date=@oper_date ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@deposit_type", MySqlDbType.VarChar,4),
                    new MySqlParameter("@deposit_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                    new MySqlParameter("@oper_date", MySqlDbType.DateTime)
                    };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.deposit_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = DateTime.Now;
            CommandInfo cmd = new CommandInfo(parameters, strSql.ToStringEx());
            return cmd;
        }
        /// <summary>
        /// Executes UpdateCommand at once and returns true when the database reports at least one
        /// affected row; exceptions are passed on to the caller.
        /// </summary>
        public bool Updata(pos_deposit model)
        {
            try
            {
                CommandInfo cmd = UpdateCommand(model);
                return DBHelperMySQL.ExecuteSql(cmd.CommandText, cmd.MyParameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds, without running, the same statement that Delete executes directly; it removes
        /// every temporary row with the model's softid and sheet_no.
        /// </summary>
        public CommandInfo DeleteCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from pos_deposit_tmp ");
            strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			    };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            CommandInfo cmd = new CommandInfo(parameters, strSql.ToStringEx());
            return cmd;
        }
        /// <summary>
        /// Runs the delete immediately and returns true if at least one row was removed, or false
        /// when none matched.
        /// </summary>
        public bool Delete(pos_deposit model)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" delete from pos_deposit_tmp ");
                strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,11),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			    };
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;
                return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts temporary rows for softid and sheet_no through DBHelperMySQL.GetCount. sheet_no
        /// is escaped before being quoted into the filter, and a null sheet_no is counted as an
        /// empty one.
        /// </summary>
        public int GetCount(int softid, string sheet_no)
        {
            return DBHelperMySQL.GetCount(softid, "pos_deposit_tmp", string.Format("softid={0} and sheet_no = '{1}'", softid, MySqlHelper.EscapeString(sheet_no ?? string.Empty)));
        }


        #endregion  Method
    }
}
