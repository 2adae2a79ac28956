/*
 * Reads and writes member debt records, their running balance and settlement sheets in SQL Server,
 * with every query scoped by softid. Each write method collects CommandInfo objects (SQL text plus
 * its parameters) in order and hands the whole list to DbHelper.NewExecuteSqlTran, returning that
 * call's bool. InsertVipDebt, UpVipdebtTot, InsertVipDebtTot and DeleteVipSettleDetail only build
 * commands, which lets Add, AddVipDebtTot, UpdateVipSettleMaster and DeleteVipSettle combine them
 * into one list. The read methods run QueryTable, turn the table into a typed list and return it
 * in a PageQueryResult, where bResult tells the caller whether LstResult can be used.
 * GetLastSettleDateTime supplies the start date of each settlement sheet that is inserted.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Linq;
using MILELOR.Food.Model.VipDebt;

namespace MILELOR.Food.DAL.ZalmeRia.VipDebt
{
	/// <summary>
	/// Implements IVipdebt on top of VipdebtCommon. The class has no fields, and each method
	/// creates its own DbHelper for the softid it is given, so calls share no state.
	/// </summary>
	public class DalVipdebt : VipdebtCommon,IVipdebt
    {

        /// <summary>
        /// Counts the rp_vipdebt rows that match softid, member and sheet number through GetCount,
        /// and returns that count, so a caller can test for zero before adding a sheet. The filter
        /// is passed as plain text, not as parameters.
        /// </summary>
        public int Exists(int softid, string vip_no, string sheet_no)
        {
            // A null value becomes an empty string and every single quote is doubled, so "A'1"
            // becomes "A''1" and the value stays inside the quoted literal of the filter text.
            // softid is an int and is formatted directly.
            string safeVipNo = (vip_no ?? string.Empty).Replace("'", "''");
            string safeSheetNo = (sheet_no ?? string.Empty).Replace("'", "''");
            return new DbHelper(softid).GetCount(softid, "rp_vipdebt", string.Format("softid={0} and vip_no='{1}' and sheet_no = '{2}'", softid, safeVipNo, safeSheetNo));
        }

        /// <summary>
        /// Writes one debt sheet by sending the three commands from InsertVipDebt in a single
        /// NewExecuteSqlTran call. Needpay_amt is the member's new total balance, not the amount of
        /// this sheet.
        /// </summary>
        public bool Add(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
        {
            List<CommandInfo> lstsql = new List<CommandInfo>();

            lstsql = InsertVipDebt(model, Needpay_amt);
            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);

        }
        /// <summary>
        /// Builds, but does not run, three commands in this order: the rp_vipdebt row for the
        /// sheet, a rp_vipdebt_flow log row, and the rp_vipdebt_tot balance update from
        /// UpVipdebtTot. The per-sheet amounts come from the model, and the member total comes from
        /// the Needpay_amt argument.
        /// </summary>
        public List<CommandInfo> InsertVipDebt(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            CommandInfo cmdinfo = null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

            strSql.Append("insert into rp_vipdebt(");
            strSql.Append("softid,vip_no,oper_date,sheet_no,debt_amt,settle_amt,free_amt,needpay_amt,settle_flag)");
            strSql.Append(" values (");
            strSql.Append("@softid,@vip_no,@oper_date,@sheet_no,@debt_amt,@settle_amt,@free_amt,@needpay_amt,@settle_flag)");

            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@oper_date", SqlDbType.DateTime),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@debt_amt", SqlDbType.Decimal,13),
				new SqlParameter("@settle_amt", SqlDbType.Decimal,13),
				new SqlParameter("@free_amt", SqlDbType.Decimal,13),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@settle_flag", SqlDbType.VarChar,1)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = model.oper_date;
            parameters[3].Value = model.sheet_no;
            // A null amount on the model is written as 0.00 rather than NULL. For example, a sheet
            // with debt_amt 25.00 and no settle_amt or free_amt is stored as 25.00, 0.00, 0.00.
            parameters[4].Value = model.debt_amt == null ? 0.00M : model.debt_amt;
            parameters[5].Value = model.settle_amt == null ? 0.00M : model.settle_amt;
            parameters[6].Value = model.free_amt == null ? 0.00M : model.free_amt;
            parameters[7].Value = model.needpay_amt == null ? 0.00M : model.needpay_amt; ;
            parameters[8].Value = model.settle_flag;

            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);


            #region 添加流水账
            // The same builder is reused for the flow insert, so it is cleared before the second
            // statement is appended.
            strSql.Clear();
            strSql.Append("insert into rp_vipdebt_flow(");
            strSql.Append("softid,vip_no,oper_date,oper_type,sheet_no,debt_amt,free_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@vip_no,@oper_date,@oper_type,@sheet_no,@debt_amt,@free_amt)");
            parameters = new SqlParameter[] {
                new SqlParameter("@softid", SqlDbType.Int,4),
                new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                new SqlParameter("@oper_date", SqlDbType.DateTime),
                new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                 new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                new SqlParameter("@debt_amt", SqlDbType.Decimal,13),
                new SqlParameter("@free_amt", SqlDbType.Decimal,13)};



            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = model.oper_date;
            // Every flow row written by this method has oper_type fixed to "10". The parameter is
            // VarChar(2), so the code fits exactly.
            parameters[3].Value = "10";
            parameters[4].Value = model.sheet_no;
            parameters[5].Value = model.debt_amt;
            parameters[6].Value = model.free_amt;
            #endregion


            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);

            // The balance update is added last, after both inserts for the sheet.
            cmdinfo = UpVipdebtTot(model, Needpay_amt);
            lstsql.Add(cmdinfo);



            return lstsql;


        }
		/// <summary>
		/// Builds, but does not run, an update that overwrites rp_vipdebt_tot.needpay_amt for the
		/// member with Needpay_amt. The column is replaced, not incremented, so the caller passes
		/// the finished total: for example, an old balance of 80.00 plus a new 20.00 sheet means
		/// passing 100.00. If the member has no rp_vipdebt_tot row yet, the update matches nothing,
		/// and that row comes from InsertVipDebtTot.
		/// </summary>
		public CommandInfo UpVipdebtTot(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
		{
			StringBuilder strSql = new StringBuilder();
			SqlParameter[] parameters = null;

			 
			 
           strSql.Clear();
           strSql.Append("update rp_vipdebt_tot set ");
           strSql.Append("needpay_amt=@needpay_amt");
           strSql.Append(" where softid=@softid and vip_no=@vip_no");
           parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13)};


         
            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = Needpay_amt;
			var cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            return cmdinfo;

           
		}

        /// <summary>
        /// Builds, but does not run, the insert that creates the member's rp_vipdebt_tot row. The
        /// starting balance comes from model.needpay_amt, with null stored as 0.00, not from the
        /// Needpay_amt argument.
        /// </summary>
        public CommandInfo InsertVipDebtTot(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            List<CommandInfo> lstsql = new List<CommandInfo>();

            strSql.Clear();
            strSql.Append("insert into rp_vipdebt_tot(");
            strSql.Append("softid,vip_no,needpay_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@vip_no,@needpay_amt)");
           

            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13)};



            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = model.needpay_amt == null ? 0.00M : model.needpay_amt;
			var cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            return cmdinfo;

        }


        /// <summary>
        /// Creates the member's balance row by sending the single command from InsertVipDebtTot
        /// through NewExecuteSqlTran. This is the row that later balance updates target.
        /// </summary>
        public bool AddVipDebtTot(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
        {
            List<CommandInfo> lstsql = new List<CommandInfo>();

            var cmdinfo = InsertVipDebtTot(model, Needpay_amt);
            lstsql.Add(cmdinfo);

            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);

        }

		/// <summary>
		/// Removes one debt sheet and sets the member balance to Needpay_amt, both in a single
		/// T-SQL batch. No rp_vipdebt_flow row is written for the removal.
		/// </summary>
		public bool Delete(MILELOR.Food.Model.VipDebt.rp_vipdebtParam model, decimal Needpay_amt)
		{
			int SoftID=model.softid;
		  	StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

			 CommandInfo cmdinfo = null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

            // The settle_flag = '0' condition limits the delete to sheets with nothing settled. A
            // sheet flagged '1' or '2' is left in place, and because no row is deleted, the
            // balance is not touched either.
            strSql.Append("delete from rp_vipdebt  ");
            strSql.Append(" where softid = @softid and sheet_no = @sheet_no and vip_no = @vip_no  and settle_flag = '0'  ");
            // @@ROWCOUNT reads the count from the statement just before it, so this check must
            // follow the delete directly. Placing any other statement between them would change
            // the count it tests.
            strSql.Append(" if @@ROWCOUNT > 0 update rp_vipdebt_tot set needpay_amt=@needpay_amt where softid=@softid and vip_no=@vip_no ");

            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13)
                };

            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = Needpay_amt;

            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);

            // The balance update runs in the same command as the delete, and only when a row was
            // deleted. Needpay_amt must be the balance the member should have
            // after removal, e.g. 130.00 minus a 30.00 charge gives 100.00.

            return new DbHelper(SoftID).NewExecuteSqlTran(lstsql);

		}

		/// <summary>
		/// Lists the member's open debt sheets: those not settled or partly settled, with oper_date
		/// up to the end of Query_dateEnd, or up to the end of today when no end date is given.
		/// Only SqlException is caught; any other exception reaches the caller.
		/// </summary>
		public PageQueryResult<rp_vipdebtParam> Select(MILELOR.Food.Model.VipDebt.rp_vipdebtParam param)
		{

            PageQueryResult<rp_vipdebtParam> lstresult = new PageQueryResult<rp_vipdebtParam>();
            lstresult.bResult = false;
            try
            {
              int  SoftID = param.softid;
              string vip_no= param.vip_no;
              DateTime Datetimemin=GetLastSettleDateTime(SoftID,vip_no);

			  StringBuilder strSql=new StringBuilder();
              // The CASE adds settle_flagname: one name for settle_flag 0, one for 1, and a third
              // for any other value. Because of the WHERE filter, only the first two names can
              // appear in this result.
              strSql.Append(@"select a.softid,a.vip_no,a.oper_date,a.sheet_no,a.debt_amt,a.settle_amt,a.free_amt,a.needpay_amt,a.settle_flag,
			                                case 	when a.settle_flag =0 then '未结算' when a.settle_flag =1 then '部分结算' ELSE '结算完成' end as settle_flagname ");
              strSql.Append("from  rp_vipdebt a  ");
              // A settle_flag of '2' is left out, so fully settled sheets never appear here.
              strSql.Append("where  a.softid =@softid  and a.vip_no =@vip_no  and a.settle_flag in ('0','1') and a.oper_date <= @oper_date  ");




              SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                new SqlParameter("@oper_date", SqlDbType.DateTime)
              };


              parameters[0].Value = SoftID;
              parameters[1].Value = vip_no;
              if (param.Query_dateEnd != null)
              {
                  // The end date is formatted with the time 23:59:59, so a sheet entered at any
                  // time on that day still passes the <= test. Without this, a date carrying
                  // midnight would drop that day's sheets.
                  parameters[2].Value = Convert.ToDateTime(param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
              }
              else
              {
                  // With no end date, the cutoff is the end of the current day on the application
                  // server's clock.
                  parameters[2].Value = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
              }

              DbHelper dbhepler = new DbHelper(SoftID);
              string strsql = strSql.ToString();

              // The query result comes back as a table and is turned into a list of
              // rp_vipdebtParam. An empty result still gives bResult true, with an empty list.
              var result = dbhepler.QueryTable(strsql, parameters);
              List<rp_vipdebtParam> modelist = result.DataTableChangeList<rp_vipdebtParam>();


              lstresult.LstResult = modelist;
              lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                // On a database error, the exception is logged, errMsg receives the numeric value
                // of ErrorCode.SERVER_ERROR as text, and LstResult is set to null. Callers must
                // check bResult before using the list.
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;

            
            
		}


        /// <summary>
        /// Lists the member's debt sheets alongside the amounts that one settlement sheet
        /// (settlesheet_no) applied to them. Fully settled sheets (flag '2') are included so that a
        /// settlement that closed a debt can still be edited.
        /// </summary>
        public PageQueryResult<rp_vipdebtParam> GetEditListVipDebt(MILELOR.Food.Model.VipDebt.rp_vipdebtParam param)
        {

            PageQueryResult<rp_vipdebtParam> lstresult = new PageQueryResult<rp_vipdebtParam>();
            lstresult.bResult = false;
            try
            {
                int SoftID = param.softid;
                string vip_no = param.vip_no;

                StringBuilder strSql = new StringBuilder();

                strSql.Append(@"select a.softid,a.vip_no,a.oper_date,a.sheet_no,a.debt_amt,a.settle_amt,a.free_amt,a.needpay_amt,a.settle_flag,
			                                case 	when a.settle_flag =0 then '未结算' when a.settle_flag =1 then '部分结算' ELSE '结算完成' end as settle_flagname,
			                                b.sheet_no as settlesheet_no,ISNULL(b.pay_amt, 0.00) as pay_amt,ISNULL(b.free_amt, 0.00) as settlefree_amt, b.needpay_amt as settleneedpay_amt ");
    			
                strSql.Append("from  rp_vipdebt a  ");
                // A detail row's voucher_no holds the debt sheet number it settles, which is what
                // links the two tables here.
                strSql.Append("left join rp_vip_settle_detail b on a.sheet_no = b.voucher_no and a.softid = b.softid  ");
                // Because the WHERE clause tests b.sheet_no, a debt with no detail row for this
                // settlement drops out, so only debts touched by that settlement are returned. The
                // ISNULL defaults above apply to detail rows whose amounts are null.
                strSql.Append("where  a.softid =@softid  and a.vip_no =@vip_no  and a.settle_flag in ('0','1','2') and (b.sheet_no = @settlesheet_no ) ");


                SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                 new SqlParameter("@settlesheet_no", SqlDbType.VarChar,20),
                new SqlParameter("@oper_date", SqlDbType.DateTime)
              };


                parameters[0].Value = SoftID;
                parameters[1].Value = vip_no;
                parameters[2].Value = param.settlesheet_no;
                parameters[3].Value = param.Query_dateEnd;

                DbHelper dbhepler = new DbHelper(SoftID);
                string strsql = strSql.ToString();

                var result = dbhepler.QueryTable(strsql, parameters);
                List<rp_vipdebtParam> modelist = result.DataTableChangeList<rp_vipdebtParam>();


                lstresult.LstResult = modelist;
                lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;



        }


		/// <summary>
		/// Reads the member's rp_vipdebt_tot row. The list is empty if AddVipDebtTot has never
		/// created one for that member.
		/// </summary>
		public PageQueryResult<rp_vipdebt_totParam> GetVipDebt_tot(int softid, string vip_no)
		{
		    PageQueryResult<rp_vipdebt_totParam> lstresult = new PageQueryResult<rp_vipdebt_totParam>();
            lstresult.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"select  softid,vip_no,needpay_amt from rp_vipdebt_tot a  ");
                strSql.Append("where  a.softid =@softid  and a.vip_no =@vip_no ");

                 SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30)
			};

                parameters[0].Value = softid;
                parameters[1].Value = vip_no;

                DbHelper dbhepler = new DbHelper(softid);
                string strsql = strSql.ToString();

                var result = dbhepler.QueryTable(strsql, parameters);
                List<rp_vipdebt_totParam> modelist = result.DataTableChangeList<rp_vipdebt_totParam>();


                lstresult.LstResult = modelist;
                lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;
            

		}

        /// <summary>
        /// Finds debt rows by sheet number within a softid, whatever their settle_flag and whatever
        /// their member. The vip_no value on param takes no part in the filter.
        /// </summary>
        public PageQueryResult<rp_vipdebtParam> GetVipDebtBySheetNo(rp_vipdebtParam param)
        {
            PageQueryResult<rp_vipdebtParam> lstresult = new PageQueryResult<rp_vipdebtParam>();
            lstresult.bResult = false;
            try
            {
              int  SoftID = param.softid;
              string vip_no = param.vip_no;

              StringBuilder strSql = new StringBuilder();
              strSql.Append(@"select a.softid,a.vip_no,a.oper_date,a.sheet_no,a.debt_amt,a.settle_amt,a.free_amt,a.needpay_amt,a.settle_flag,
			                                case  when a.settle_flag =0 then '未结算' when a.settle_flag =1 then '部分结算' ELSE '结算完成' end as settle_flagname  ");
              strSql.Append(" from  rp_vipdebt a  ");
              strSql.Append(" where  a.softid =@softid   and  a.sheet_no = @sheet_no ");
              SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
                new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
			};

              parameters[0].Value = SoftID;
              parameters[1].Value = param.sheet_no;

              DbHelper dbhepler = new DbHelper(SoftID);
              string strsql = strSql.ToString();

              var result = dbhepler.QueryTable(strsql, parameters);
              List<rp_vipdebtParam> modelist = result.DataTableChangeList<rp_vipdebtParam>();


              lstresult.LstResult = modelist;
              lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;

        }


        /// <summary>
        /// 获取会员最后结算时间
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="vip_no"></param>
        /// <returns></returns>
        public DateTime GetLastSettleDateTime(int softid, string vip_no)
        {
            // Returns the newest end_date among the member's settlement sheets. When there are
            // none, or when the query throws any exception, it falls back to the current time
            // minus one month.
            string datetime = null;
            DbHelper DBHelper = new DbHelper(softid);
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select max(end_date) from rp_vip_settle_master  a ");
                strSql.Append("where  a.softid =@softid  and a.vip_no =@vip_no ");
                SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30)
			};

                parameters[0].Value = softid;
                parameters[1].Value = vip_no;

                
                // MAX over no rows yields NULL, and Convert.ToString turns that database null, or
                // a null reference, into an empty string. The length test below therefore catches
                // the no-settlement case.
                datetime = Convert.ToString(DBHelper.GetSingle(Utils.ToStringEx(strSql), parameters));
                if (datetime != null && datetime.Length > 0)
                {
                   return Convert.ToDateTime(datetime);

                }
            }
            catch (Exception)
            {

                // Any exception, not only a SqlException, is swallowed here and replaced by the
                // one-month fallback, so callers never see a failure from this method.
                DateTime defultdatetime = global::System.DateTime.Now.AddMonths(-1);
                return defultdatetime;
            }

            {
                // This fallback is reached when the query ran but found no end_date. For example,
                // a member who has never been settled gets a start date one month before now.
                DateTime defultdatetime = global::System.DateTime.Now.AddMonths(-1);
                return defultdatetime;
            }
        }
        /// <summary>
        ///   获取未审核会员结算清单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_masterParam> GetUnCheckSettleMaster(rp_vip_settle_masterParam param)
        {
            // Lists the member's settlement sheets whose approve_flag is 0, adding the operator
            // name. The left join keeps a sheet whose oper_id has no sys_oper row, with a null
            // oper_name.
            PageQueryResult<rp_vip_settle_masterParam> lstresult = new PageQueryResult<rp_vip_settle_masterParam>();
            lstresult.bResult = false;
            try
            {
                int SoftID = param.softid;
                string vip_no = param.vip_no;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.softid,a.sheet_no,a.vip_no,a.start_date,a.end_date,a.pay_way,a.pay_amt, ");
                strSql.Append("a.free_amt,a.oper_id,a.oper_date,a.approve_man,a.approve_date,a.approve_flag,a.m_memo,b.oper_name as oper_name ");
                strSql.Append("from  rp_vip_settle_master a ");
                strSql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id ");
                strSql.Append("where  a.softid =@softid  and a.vip_no =@vip_no and  a.approve_flag = 0 ");
                SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30)
			};


                parameters[0].Value = SoftID;
                parameters[1].Value = vip_no;

                DbHelper dbhepler = new DbHelper(SoftID);
                string strsql = strSql.ToString();

                var result = dbhepler.QueryTable(strsql, parameters);
                List<rp_vip_settle_masterParam> modelist = result.DataTableChangeList<rp_vip_settle_masterParam>();


                lstresult.LstResult = modelist;
                lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;
        }
        /// <summary>
        /// 添加会员费用结算清单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertVipSettleMaster(rp_vip_settle_masterParam model)
        {
            // Saves a new settlement sheet: one master row plus one detail row per entry in
            // Listsettle_detail, all sent in a single NewExecuteSqlTran call. Listsettle_detail
            // must not be null, because the foreach would throw; an empty list gives a master row
            // with no details.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            CommandInfo cmdinfo = null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

            strSql.Append("insert into rp_vip_settle_master(");
            strSql.Append("softid,sheet_no,vip_no,start_date,end_date,pay_way,pay_amt,free_amt,oper_id,oper_date,approve_man,approve_date,approve_flag,m_memo)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@vip_no,@start_date,@end_date,@pay_way,@pay_amt,@free_amt,@oper_id,@oper_date,@approve_man,@approve_date,@approve_flag,@m_memo)");

            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@start_date", SqlDbType.DateTime),
				new SqlParameter("@end_date", SqlDbType.DateTime),
				new SqlParameter("@pay_way", SqlDbType.VarChar,3),
				new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@free_amt", SqlDbType.Decimal,13),
				new SqlParameter("@oper_id", SqlDbType.VarChar,4),
				new SqlParameter("@oper_date", SqlDbType.DateTime),
				new SqlParameter("@approve_man", SqlDbType.VarChar,4),
				new SqlParameter("@approve_date", SqlDbType.DateTime),
				new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
				new SqlParameter("@m_memo", SqlDbType.VarChar,200)};




            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.vip_no;
            // start_date ignores the model and is taken from GetLastSettleDateTime, so a sheet
            // covers the period from the previous settlement's end_date, or from one month ago, up
            // to model.end_date. That lookup runs as its own query before the batch is sent.
            parameters[3].Value = this.GetLastSettleDateTime(model.softid, model.vip_no);
            parameters[4].Value = model.end_date;
            parameters[5].Value = model.pay_way;
            parameters[6].Value = model.pay_amt == null ? 0.00M : model.pay_amt;
            parameters[7].Value = model.free_amt == null ? 0.00M : model.free_amt;
            parameters[8].Value = model.oper_id;
            // oper_date is the application server's current time, not a value from the caller.
            parameters[9].Value = global::System.DateTime.Now; 
            parameters[10].Value = model.approve_man;
            parameters[11].Value = model.approve_date;
            parameters[12].Value = model.approve_flag;
            parameters[13].Value = model.m_memo;


            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);

            // Each debt being settled gets its own detail row, which stores the debt sheet number
            // in voucher_no and what was paid and waived against it.
            foreach (rp_vip_settle_detailParam info in model.Listsettle_detail)
            {

                
                strSql.Clear();
                strSql.Append("insert into rp_vip_settle_detail(");
                strSql.Append("softid,sheet_no,debt_date,voucher_no,needpay_amt,pay_amt,free_amt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no,@debt_date,@voucher_no,@needpay_amt,@pay_amt,@free_amt)");

                parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@debt_date", SqlDbType.DateTime),
				new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@free_amt", SqlDbType.Decimal,13)};


                parameters[0].Value = info.softid;
                // Detail rows take sheet_no from the master, so they always belong to the sheet
                // inserted above, while softid is read from each detail entry.
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = info.debt_date;
                parameters[3].Value = info.voucher_no;
                parameters[4].Value = info.needpay_amt == null ? 0.00M : info.needpay_amt;
                parameters[5].Value = info.pay_amt == null ? 0.00M : info.pay_amt;
                parameters[6].Value = info.free_amt == null ? 0.00M : info.free_amt;
                cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                lstsql.Add(cmdinfo);
            }

            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);

        }

        /// <summary>
        /// 更新会员费用结算清单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateVipSettleMaster(rp_vip_settle_masterParam model)
        {
            // Rewrites a settlement sheet. Only pay_way, pay_amt, free_amt and m_memo change on
            // the master row; then every detail row of the sheet is deleted and the current list
            // is inserted again, all in one NewExecuteSqlTran call.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            CommandInfo cmdinfo = null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

            strSql.Append("update rp_vip_settle_master set  ");
            strSql.Append("pay_way=@pay_way,");
            strSql.Append("pay_amt=@pay_amt,");
            strSql.Append("free_amt=@free_amt,");
            strSql.Append("m_memo=@m_memo ");
            // The update matches on softid, sheet_no and vip_no together, so a sheet_no paired
            // with a different member changes nothing.
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no  and vip_no =@vip_no  ");


            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
				new SqlParameter("@start_date", SqlDbType.DateTime),
				new SqlParameter("@end_date", SqlDbType.DateTime),
				new SqlParameter("@pay_way", SqlDbType.VarChar,3),
				new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@free_amt", SqlDbType.Decimal,13),
				new SqlParameter("@oper_id", SqlDbType.VarChar,4),
				new SqlParameter("@oper_date", SqlDbType.DateTime),
				new SqlParameter("@approve_man", SqlDbType.VarChar,4),
				new SqlParameter("@approve_date", SqlDbType.DateTime),
				new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
				new SqlParameter("@m_memo", SqlDbType.VarChar,200)};




            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.vip_no;
            parameters[3].Value = this.GetLastSettleDateTime(model.softid, model.vip_no);
            parameters[4].Value = model.end_date;
            parameters[5].Value = model.pay_way;
            parameters[6].Value = model.pay_amt == null ? 0.00M : model.pay_amt;
            parameters[7].Value = model.free_amt == null ? 0.00M : model.free_amt;
            parameters[8].Value = model.oper_id;
            parameters[9].Value = global::System.DateTime.Now; 
            parameters[10].Value = model.approve_man;
            parameters[11].Value = model.approve_date;
            parameters[12].Value = model.approve_flag;
            parameters[13].Value = model.m_memo;


            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);


            // The delete must come before the inserts in the list. If it ran after them, it would
            // also remove the rows just inserted.
            cmdinfo = DeleteVipSettleDetail(model);
            lstsql.Add(cmdinfo);

            foreach (rp_vip_settle_detailParam info in model.Listsettle_detail)
            {

                
                strSql.Clear();
                strSql.Append("insert into rp_vip_settle_detail(");
                strSql.Append("softid,sheet_no,debt_date,voucher_no,needpay_amt,pay_amt,free_amt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no,@debt_date,@voucher_no,@needpay_amt,@pay_amt,@free_amt)");

                parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@debt_date", SqlDbType.DateTime),
				new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
				new SqlParameter("@needpay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
				new SqlParameter("@free_amt", SqlDbType.Decimal,13)};


                parameters[0].Value = info.softid;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = info.debt_date;
                parameters[3].Value = info.voucher_no;
                parameters[4].Value = info.needpay_amt == null ? 0.00M : info.needpay_amt;
                parameters[5].Value = info.pay_amt == null ? 0.00M : info.pay_amt;
                parameters[6].Value = info.free_amt == null ? 0.00M : info.free_amt;
                cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                lstsql.Add(cmdinfo);
            }

            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);

        }

        /// <summary>
        /// 审核会员费用结算清单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ApproveVipSettleMaster(rp_vip_settle_masterParam model)
        {
            // Approves a settlement sheet by running the stored procedure pr_vip_settle for it and
            // then stamping the approver on the master row. Both commands go in one
            // NewExecuteSqlTran call, with the procedure first.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

             CommandInfo cmdinfo=null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

           
            strSql.Clear();
            // The procedure receives only softid and sheet_no. Whatever else it needs, it reads
            // from the rows already stored for that sheet.
            strSql.Append(" exec  pr_vip_settle  @softid, @sheet_no ");
           
           
            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
           
            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);

            // The stamp matches on softid and sheet_no only, and this statement does not set
            // approve_flag.
            strSql.Clear();
            strSql.Append("update rp_vip_settle_master set  ");
            strSql.Append("approve_man=@approve_man,");
            // approve_date uses the database server's clock through getdate(), unlike oper_date on
            // insert, which uses the application's DateTime.Now.
            strSql.Append("approve_date=getdate()  ");
            strSql.Append(" where softid =@softid and  sheet_no =@sheet_no    ");
                       
            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@approve_man", SqlDbType.VarChar,4)};
          

         



            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
           
            parameters[2].Value = model.approve_man;

            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);

            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);

        }

        /// <summary>
        /// 查询会员费用结算清单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_masterParam> GetListvip_settle_master(rp_vip_settle_masterParam param)
        {
            // Searches settlement sheets within a softid, using optional filters for sheet number,
            // date range, member and approve flag. The sheet's payment name and operator name are
            // added through left joins, so a sheet without a match still appears.
            PageQueryResult<rp_vip_settle_masterParam> lstresult = new PageQueryResult<rp_vip_settle_masterParam>();
            lstresult.bResult = false;
            try
            {
                StringBuilder strWhere = new StringBuilder();
                int SoftID = param.softid;
                string vip_no = param.vip_no;
                // Each optional filter adds one clause only when its value is given. Every clause
                // begins with "and", so it can follow the fixed softid condition in any
                // combination.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  a.sheet_no = @sheet_no ");
                }
                if (param.Query_dateStart != null)
                {
                    strWhere.Append("and  a.oper_date >= @Query_dateStart ");
                }
                if (param.Query_dateEnd!= null)
                {
                    strWhere.Append("and  a.oper_date <= @Query_dateEnd ");
                }

                if (!string.IsNullOrWhiteSpace(param.vip_no))
                {
                    strWhere.Append("and  a.vip_no = @vip_no ");
                }
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    strWhere.Append("and  a.approve_flag = @approve_flag ");
                }
                
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.softid,a.sheet_no,a.vip_no,a.start_date,a.end_date,a.pay_way,c.pay_name,a.pay_amt, ");
                strSql.Append("a.free_amt,a.oper_id,a.oper_date,a.approve_man,a.approve_date,a.approve_flag,a.m_memo,b.oper_name as oper_name, ");
                // approve_flagname has names for 0 and 1 only; any other flag value yields NULL
                // because the CASE has no ELSE.
                strSql.Append("case when a.approve_flag =0 then '未审核' when a.approve_flag =1 then '已审核' end as approve_flagname  ");
                strSql.Append("from  rp_vip_settle_master a  ");
                strSql.Append("left join sys_oper b on a.softid = b.softid and  a.oper_id = b.oper_id  ");
                strSql.Append("left join bi_payinfo c on a.softid = c.softid and  a.pay_way = c.pay_way  ");
                
             
                // The collected clauses are appended to the softid condition. With no filters,
                // every sheet for the softid is returned.
                strSql.Append("where  a.softid =@softid " + strWhere.ToString());
                SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11),
				new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                new SqlParameter("@Query_dateStart", SqlDbType.DateTime),
                 new SqlParameter("@Query_dateEnd", SqlDbType.DateTime),
                new SqlParameter("@approve_flag", SqlDbType.VarChar,2)               
			};


                parameters[0].Value = SoftID;
                parameters[1].Value = vip_no;
                parameters[2].Value = param.sheet_no;
                if (param.Query_dateStart != null)
                {
                    // The start date is set to 00:00:00 and the end date to 23:59:59, so both
                    // boundary days count in full. A start and end on the same day return every
                    // sheet entered that day.
                    parameters[3].Value = Convert.ToDateTime(param.Query_dateStart).ToString("yyyy-MM-dd 00:00:00"); ;
                }
                else                    
                {
                    parameters[3].Value = param.Query_dateStart;   
                }
                if (param.Query_dateEnd != null)
                {
                    parameters[4].Value = Convert.ToDateTime(param.Query_dateEnd).ToString("yyyy-MM-dd 23:59:59");
                }
                else
                {
                    parameters[4].Value = param.Query_dateEnd;
                }
            
               
                parameters[5].Value = param.approve_flag;


                DbHelper dbhepler = new DbHelper(SoftID);
                string strsql = strSql.ToString();

                var result = dbhepler.QueryTable(strsql, parameters);
                List<rp_vip_settle_masterParam> modelist = result.DataTableChangeList<rp_vip_settle_masterParam>();


                lstresult.LstResult = modelist;
                lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;
        }

        /// <summary>
        /// 查询会员费用结算清单结算明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_detailParam> GetListvip_settle_Detail(rp_vip_settle_masterParam param)
        {
            // Lists settlement detail rows within a softid, optionally filtered by settlement
            // sheet and by debt voucher number. Only rows that actually paid or waived something
            // are returned.
            PageQueryResult<rp_vip_settle_detailParam> lstresult = new PageQueryResult<rp_vip_settle_detailParam>();
            lstresult.bResult = false;
            try
            {
                int SoftID = param.softid;


                StringBuilder strWhere = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  sheet_no = @sheet_no ");
                }
                if (!string.IsNullOrWhiteSpace(param.voucher_no))
                {
                    strWhere.Append("and  voucher_no = @voucher_no ");
                }
                StringBuilder strSql = new StringBuilder();
                 strSql.Append("select softid,sheet_no,debt_date,voucher_no ,needpay_amt,pay_amt,free_amt ");
                strSql.Append("from  rp_vip_settle_detail  ");
                // The pay_amt > 0 or free_amt > 0 condition drops detail rows where both amounts
                // are zero, such as the 0.00 defaults written when both amounts were null.
                strSql.Append("where  softid =@softid " + strWhere.ToString() + "and (pay_amt>0 or free_amt>0)");
                SqlParameter[] parameters = {
				new SqlParameter("@softid", SqlDbType.Int,11) ,
                new SqlParameter("@sheet_no", SqlDbType.VarChar,20)  ,
                new SqlParameter("@voucher_no", SqlDbType.VarChar,20)
			};

                parameters[0].Value = SoftID;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.voucher_no;




                DbHelper dbhepler = new DbHelper(SoftID);
                string strsql = strSql.ToString();

                var result = dbhepler.QueryTable(strsql, parameters);
                List<rp_vip_settle_detailParam> modelist = result.DataTableChangeList<rp_vip_settle_detailParam>();



                lstresult.LstResult = modelist;
                lstresult.bResult = true;

            }
            catch (SqlException uSqlEx)
            {
                Log.WriteLog(typeof(DalVipdebt), uSqlEx);
                ErrorCode eCode = ErrorCode.SERVER_ERROR;
                lstresult.errMsg = ((int)eCode).ToString();
                lstresult.LstResult = null;
                lstresult.bResult = false;
                return lstresult;
            }

            return lstresult;
        }


        /// <summary>
        /// 删除会员费用结算清单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool DeleteVipSettle(rp_vip_settle_masterParam model)
        {
            // Deletes a settlement sheet by removing its master row and all its detail rows in one
            // NewExecuteSqlTran call. Rows are matched on softid and sheet_no only, whatever their
            // approve_flag.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            CommandInfo cmdinfo = null;
            List<CommandInfo> lstsql = new List<CommandInfo>();

            //删除结算清单
            strSql.Clear();
            strSql.Append("delete from rp_vip_settle_master  where softid =@softid  and  sheet_no = @sheet_no");


            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,30)
                };


            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;

            cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstsql.Add(cmdinfo);


            // The detail delete comes from the same builder that UpdateVipSettleMaster uses before
            // it reinserts the detail rows.
            cmdinfo = DeleteVipSettleDetail(model);
            lstsql.Add(cmdinfo);



            return new DbHelper(model.softid).NewExecuteSqlTran(lstsql);


        }


        /// <summary>
        /// Builds, but does not run, a delete of every detail row for a settlement sheet, matched
        /// on softid and sheet_no. It is placed in the command list by UpdateVipSettleMaster and by
        /// DeleteVipSettle.
        /// </summary>
        public CommandInfo DeleteVipSettleDetail(rp_vip_settle_masterParam model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;


            //删除明细表
            strSql.Clear();
            strSql.Append("delete from rp_vip_settle_detail  where softid =@softid  and  sheet_no = @sheet_no");

            parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int,4),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,30)
                };

            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;


            var cmdinfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            return cmdinfo;
        }

        

	}
}
