/*
 * Data access for the pos_deposit_tmp table, which holds pending deposit rows keyed by softid and
 * sheet_no, plus the step that moves a pending row into pos_deposit. Every statement binds
 * SqlParameters and runs through a DbHelper constructed for the row's softid. The *Command methods
 * only build a CommandInfo so callers can batch them, while Insert, Updata, InsertOrUpdate and
 * Delete execute at once. InsertOrUpdate counts existing rows first to choose between the update
 * and insert commands. ToDeposit reads the pending row and returns two commands: an insert into
 * pos_deposit with the next sheet_sort, then a delete of the pending row, which the caller must
 * run.
 */
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public class DalPosDepositTmp : IDalPosDepositTmp
    {

        /// <summary>
        /// 查询团餐订单押金收取情况
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param)
        {

            // The result starts as failed, and bResult turns true only after the query and the
            // mapping succeed, so a caller can tell a failure from an empty list.
            PageQueryResult<pos_deposit> result = new PageQueryResult<pos_deposit>();
            result.bResult = false;
            ErrorCode errCode;
            try
            {
                StringBuilder strSql1 = new StringBuilder();

                int softid = param.softid;

                // The sheet_no filter is appended only when sheet_no has non-whitespace text;
                // otherwise every temp deposit for the softid is returned.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strSql1.Append(" and sheet_no = @sheet_no ");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from pos_deposit_tmp ");
                strSql.Append("  where softid=@softid " + strSql1.ToString());

                // Both parameters are always supplied; when the sheet_no clause was skipped, the
                // statement simply does not reference @sheet_no.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)

                };
                parameters[0].Value = softid;
                parameters[1].Value = param.sheet_no;

                // The helper is created for the same softid that filters the rows.
                DataTable dt = new DBUtility.DbHelper(softid).QueryTable(strSql.ToString(), parameters);
                List<pos_deposit> lst = ToModel(dt);
                result.LstResult = lst;

                result.bResult = true;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; any other exception, such as one raised while
                // mapping rows, reaches the caller. On a database error the list is set to null,
                // and errMsg carries the numeric ErrorCode value as text rather than the exception
                // message.
                Log.WriteLog(typeof(DalPosDepositTmp), ex);
                errCode = ErrorCode.DB_FAILED;
                result.errMsg = ((int)errCode).ToString();
                result.LstResult = null;
                result.bResult = false;
            }

            return result;
        }

        /// <summary>
        /// Maps each row to a pos_deposit. A null or empty table yields an empty list, never null.
        /// Each column is checked with Columns.Contains, so a query that returns only some columns
        /// leaves the other fields at their defaults instead of throwing.
        /// </summary>
        private List<pos_deposit> ToModel(DataTable dt)
        {
            List<pos_deposit> lst = new List<pos_deposit>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    pos_deposit retItem = new pos_deposit();
                    if (dt.Columns.Contains("softid"))
                    {
                        retItem.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dt.Columns.Contains("dr_no"))
                    {
                        retItem.dr_no = Utils.ToStringEx(dr["dr_no"]);
                    }
                    if (dt.Columns.Contains("sheet_no"))
                    {
                        retItem.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dt.Columns.Contains("deposit_type"))
                    {
                        retItem.deposit_type = Utils.ToStringEx(dr["deposit_type"]);
                    }
                    if (dt.Columns.Contains("deposit_amt"))
                    {
                        retItem.deposit_amt = Utils.ToDecimal(dr["deposit_amt"]);
                    }

                    if (dt.Columns.Contains("oper_id"))
                    {
                        retItem.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }
                    if (dt.Columns.Contains("oper_date"))
                    {
                        retItem.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    }

                    lst.Add(retItem);
                }
            }
            return lst;
        }

        /// <summary>
        /// Builds the insert for one pending deposit without executing it. oper_date is always
        /// stamped with DateTime.Now, and model.oper_date is ignored. The index assignments below
        /// must follow the order in which the parameters are declared.
        /// </summary>
        public DBUtility.CommandInfo InsertCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_deposit_tmp( ");
            strSql.Append("softid,dr_no, sheet_no,deposit_type,deposit_amt, oper_id, oper_date) ");
            strSql.Append(" values ( ");
            strSql.Append("@softid,@dr_no, @sheet_no,@deposit_type,@deposit_amt, @oper_id, @oper_date) ");

            parameters = new SqlParameter[]{
                    new SqlParameter("@softid", SqlDbType.Int),
			        new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),

                    new SqlParameter("@deposit_type", SqlDbType.VarChar,4),
			        new SqlParameter("@deposit_amt", SqlDbType.Decimal,13),
			        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
			        new SqlParameter("@oper_date", SqlDbType.DateTime)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.sheet_no;

            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.deposit_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = DateTime.Now;

            return new DBUtility.CommandInfo(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// Executes InsertCommand at once on the softid's helper and returns what ExecuteSql
        /// reports; the catch only rethrows.
        /// </summary>
        public bool Insert(pos_deposit model) {
            try
            {
                DBUtility.CommandInfo cmdInfo = InsertCommand(model);
                return new DBUtility.DbHelper(model.softid).ExecuteSql(cmdInfo.CommandText, cmdInfo.Parameters);
            }
            catch (Exception ee) {
                throw ee;
            }
        }


        /// <summary>
        /// Writes one pending deposit. It updates the row if softid and sheet_no already exist, and
        /// inserts it otherwise.
        /// </summary>
        public bool InsertOrUpdate(pos_deposit model)
        {
            try
            {
                DBUtility.CommandInfo cmdInfo = null;

                DBUtility.DbHelper helper = new DBUtility.DbHelper(model.softid);

                // The count filter is built as literal SQL text, so single quotes in sheet_no are
                // doubled: a sheet_no of A'B becomes 'A''B'. A null sheet_no is counted as the
                // empty string.
                int count = helper.GetCount(model.softid, "pos_deposit_tmp", string.Format("softid={0} and sheet_no='{1}'", model.softid, (model.sheet_no ?? string.Empty).Replace("'", "''")));

                // Any existing row, even more than one, takes the update path. That path rewrites
                // only deposit_amt, oper_id and oper_date.
                if (count > 0)
                {
                    cmdInfo = UpdateCommand(model);
                }
                else
                {
                    cmdInfo = InsertCommand(model);
                }

                // A second helper for the same softid runs the chosen command.
                return new DBUtility.DbHelper(model.softid).ExecuteSql(cmdInfo.CommandText, cmdInfo.Parameters);
            }
            catch (Exception ee) {
                throw ee;
            }
        }


        /// <summary>
        /// Builds the commands that move the pending deposit for param.softid and param.sheet_no
        /// into pos_deposit. Nothing is executed here, so the caller must run the returned list. An
        /// empty list means no pending row was found.
        /// </summary>
        public List<DBUtility.CommandInfo> ToDeposit(pos_deposit param)
        {
            List<DBUtility.CommandInfo> lstSql = new List<DBUtility.CommandInfo>();

            try
            {
                DBUtility.DbHelper helper = new DBUtility.DbHelper(param.softid);

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from pos_deposit_tmp ");
                strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");

                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)

                };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sheet_no;

                DataTable dt = helper.QueryTable(strSql.ToString(), parameters);

                // Only the first matching row is copied. If several temp rows share the sheet_no,
                // the delete below still removes all of them.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                { 
                    int softid = 0;
                    string dr_no = string.Empty;
                    string sheet_no = string.Empty;
                    string deposit_type = string.Empty;
                    decimal deposit_amt = 0;
                    string oper_id = string.Empty;
                    DateTime? oper_date = default(DateTime);

                    if (dt.Columns.Contains("softid"))
                    {
                        softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                    }
                    if (dt.Columns.Contains("dr_no"))
                    {
                        dr_no = Utils.ToStringEx(dt.Rows[0]["dr_no"]);
                    }
                    if (dt.Columns.Contains("sheet_no"))
                    {
                        sheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                    }
                    if (dt.Columns.Contains("deposit_type"))
                    {
                        deposit_type = Utils.ToStringEx(dt.Rows[0]["deposit_type"]);
                    }
                    if (dt.Columns.Contains("deposit_amt"))
                    {
                        deposit_amt = Utils.ToDecimal(dt.Rows[0]["deposit_amt"]);
                    }

                    if (dt.Columns.Contains("oper_id"))
                    {
                        oper_id = Utils.ToStringEx(dt.Rows[0]["oper_id"]);
                    }
                    if (dt.Columns.Contains("oper_date"))
                    {
                        oper_date = Utils.ToDateTimeEx(dt.Rows[0]["oper_date"]);
                    }

                    // sheet_sort is one above the maximum that DalPosDeposit reports for this
                    // param; for example, a maximum of 2 gives 3.
                    int sheet_Sort = new DalPosDeposit().GetMaxSheet_Sort(param);

                    sheet_Sort += 1;

                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_deposit");
                    strSql.Append(" ( ");
                    strSql.Append(" softid,dr_no,sheet_no,sheet_sort,deposit_type,pay_way,deposit_amt,oper_id,oper_date,print_time,pay_sheet_no,approve_flag,rever_pay_flag,code_value,model ");
                    strSql.Append(" ) ");
                    strSql.Append(" values( ");
                    // approve_flag and rever_pay_flag are fixed as the literal '0', and model as
                    // '1'. pay_way, print_time, pay_sheet_no and code_value come from param, while
                    // dr_no, sheet_no, deposit_type, deposit_amt and oper_id come from the temp
                    // row.
                    strSql.Append(" @softid,@dr_no,@sheet_no,@sheet_sort,@deposit_type,@pay_way,@deposit_amt,@oper_id,@oper_date,@print_time,@pay_sheet_no,'0','0',@code_value,'1' ");
                    strSql.Append(" ) ");

                    parameters = new SqlParameter[]
                    {
                        new SqlParameter("@softid",SqlDbType.Int),
                        new SqlParameter("@dr_no",SqlDbType.VarChar,10),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort",SqlDbType.VarChar,4),

                        new SqlParameter("@deposit_type",SqlDbType.VarChar,4),
                        new SqlParameter("@pay_way", SqlDbType.VarChar,6),
                        new SqlParameter("@deposit_amt",SqlDbType.Decimal,13),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),

                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@print_time",SqlDbType.Int),
                        new SqlParameter("@pay_sheet_no",SqlDbType.VarChar,50),
                        new SqlParameter("@code_value",SqlDbType.VarChar,30)
                    };

                    // softid is taken from param rather than the row; the two agree because the
                    // select filtered on it.
                    parameters[0].Value = param.softid;
                    parameters[1].Value = dr_no;
                    parameters[2].Value = sheet_no;
                    parameters[3].Value = sheet_Sort;

                    parameters[4].Value = deposit_type;
                    parameters[5].Value = param.pay_way;
                    parameters[6].Value = deposit_amt;
                    parameters[7].Value = oper_id;

                    // oper_date is the time of this move, not the oper_date stored in the temp
                    // row.
                    parameters[8].Value = DateTime.Now;
                    parameters[9].Value = param.print_time;
                    parameters[10].Value = param.pay_sheet_no;
                    parameters[11].Value = param.code_value;
                    lstSql.Add(new MILELOR.DBUtility.CommandInfo(Utils.ToStringEx(strSql), parameters));


                    // The delete is queued after the insert, so running the list in order copies
                    // the row before it is removed.
                    strSql = new StringBuilder();
                    strSql.Append(" delete from pos_deposit_tmp ");
                    strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");

                    parameters = new SqlParameter[]
                    {
                        new SqlParameter("@softid",SqlDbType.Int),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20)

                    };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    lstSql.Add(new MILELOR.DBUtility.CommandInfo(Utils.ToStringEx(strSql), parameters));
                }
            }
            catch (Exception ee)
            {
                throw ee;
            }
            return lstSql;
        }




        /// <summary>
        /// Builds an update keyed by softid and sheet_no that sets only deposit_amt, oper_id and a
        /// fresh DateTime.Now. dr_no and deposit_type are bound as parameters, but the SET clause
        /// does not reference them, so those columns keep their stored values.
        /// </summary>
        public DBUtility.CommandInfo UpdateCommand(pos_deposit model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("update pos_deposit_tmp ");
            strSql.Append(" SET deposit_amt=@deposit_amt,oper_id=@oper_id,oper_date=@oper_date ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");

            parameters = new SqlParameter[]{
                    new SqlParameter("@softid", SqlDbType.Int),
			        new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),

                    new SqlParameter("@deposit_type", SqlDbType.VarChar,4),
			        new SqlParameter("@deposit_amt", SqlDbType.Decimal,13),
			        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
			        new SqlParameter("@oper_date", SqlDbType.DateTime)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.dr_no;
            parameters[2].Value = model.sheet_no;

            parameters[3].Value = model.deposit_type;
            parameters[4].Value = model.deposit_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = DateTime.Now;

            return new DBUtility.CommandInfo(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// Runs UpdateCommand at once. A missing row is not inserted, and the result is whatever
        /// ExecuteSql reports.
        /// </summary>
        public bool Updata(pos_deposit model)
        {
            try
            {
                DBUtility.CommandInfo cmdInfo = UpdateCommand(model);
                return new DBUtility.DbHelper(model.softid).ExecuteSql(cmdInfo.CommandText, cmdInfo.Parameters);
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Returns the same delete that Delete runs, unexecuted, so it can join a batch of
        /// commands.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo DeleteCommand(pos_deposit model) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from pos_deposit_tmp ");
            strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");

            SqlParameter[] parameters = new SqlParameter[]
            {
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)

            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            return new MILELOR.DBUtility.CommandInfo(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Delete(pos_deposit model)
        {

            // Builds and runs the delete directly instead of going through DeleteCommand, so any
            // change to the key filter must be made here, in DeleteCommand and in ToDeposit.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" delete from pos_deposit_tmp ");
                strSql.Append("  where softid=@softid  and sheet_no = @sheet_no ");

                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)

                };
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;
                DBUtility.DbHelper helper = new DBUtility.DbHelper(model.softid);
                return helper.ExecuteSql(Utils.ToStringEx(strSql), parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int GetCount(int softid, string sheet_no)
        {
            // Uses the same quote-doubling literal filter as InsertOrUpdate, so a null sheet_no
            // counts rows whose sheet_no is the empty string.
            return new DBUtility.DbHelper(softid).GetCount(softid, "pos_deposit_tmp", string.Format("softid={0} and sheet_no = '{1}'", softid, (sheet_no ?? string.Empty).Replace("'", "''")));
        }
    }
}
