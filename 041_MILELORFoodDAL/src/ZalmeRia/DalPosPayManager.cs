/*
 * Reads and writes the payment lines of a sheet in pos_pay, each keyed by softid, sheet_no and
 * sheet_sort. Add, Back and ExistsCommand only build CommandInfo objects, so the caller decides
 * when to run them and with what other statements. GetSheetSort, Exists and GetPayInfo run their
 * queries at once through a DbHelper opened for the given softid. To add a payment line, a caller
 * can take the next sheet_sort from GetSheetSort and then build the insert with Add. GetPayInfo
 * picks one of several row sources and converts the chosen rows with ToModel.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
	public class DalPosPayManager : PosPayCommon, IDalPosPayManager
	{
		/// <summary>
		/// Returns one more than the highest sheet_sort stored for the sheet, so existing sorts 1,
		/// 2 and 3 give 4. When the sheet has no rows, max returns null, and the result then
		/// depends on how ToIntEx converts that null.
		/// </summary>
		public int GetSheetSort(int softid, string sheet_no)
		{
			string sql = " select max(sheet_sort) from pos_pay where softid=@softid and sheet_no=@sheet_no";
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
					};
			parameters[0].Value = softid;
			parameters[1].Value = sheet_no;
			return DbHelper.Instance(softid).GetSingle(sql, parameters).ToIntEx() + 1;
		}

		/// <summary>
		/// Builds the count query without running it, so Exists and any caller that batches
		/// commands use the same text and parameters.
		/// </summary>
		public CommandInfo ExistsCommand(int softid, string sheet_no, int sheet_sort)
		{
			CommandInfo info = new CommandInfo();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from pos_pay");
			strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort",SqlDbType.Int)
					};
			parameters[0].Value = softid;
			parameters[1].Value = sheet_no;
			parameters[2].Value = sheet_sort;

			info.cmdType = CommandType.Text;
			info.CommandText = strSql.ToString();
			info.Parameters = parameters;
			return info;
		}

        public bool Exists(int softid, string sheet_no, int sheet_sort)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // A new DbHelper is created on every call for the given softid, and helper.Exists
            // decides true or false from the count query.
            DbHelper helper = new DbHelper(softid);
            return helper.Exists(this.ExistsCommand(softid, sheet_no, sheet_sort));
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public CommandInfo Add(pos_pay model, DateTime? oper_date = null)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into pos_pay(");
			strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
			strSql.Append(" values (");
			strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@trade_no", SqlDbType.VarChar,50)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.sheet_no;
			parameters[2].Value = model.sheet_sort;
            // A non-null oper_date argument overrides model.oper_date, so one date can be stamped
            // on several payment lines.
            parameters[3].Value = oper_date == null ? model.oper_date : oper_date;
			parameters[4].Value = model.pay_type;
			parameters[5].Value = model.pay_way;
			parameters[6].Value = model.card_no;
			parameters[7].Value = model.pay_amt;
			parameters[8].Value = model.pay_memo;
            parameters[9].Value = model.trade_no;

			return new CommandInfo(strSql.ToStringEx(), parameters);
		}

        /// <summary>
        /// Copies a payment line onto the sheet sheetNoRet under the given softid and operDate. It
        /// keeps the original sheet_sort, pay_type, pay_way, card_no, memo, trade_no and
        /// refund_flag.
        /// </summary>
        public CommandInfo Back(pos_pay model, int softid, string sheetNoRet, DateTime operDate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_pay(");
            strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@trade_no", SqlDbType.VarChar,50),
                    new SqlParameter("@refund_flag", SqlDbType.VarChar,10)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = operDate;
            parameters[4].Value = model.pay_type;
            parameters[5].Value = model.pay_way;
            parameters[6].Value = model.card_no;
            // The amount is negated, so 25.50 is stored as -25.50 and offsets the original line. A
            // null amount stays null rather than turning into 0.
            parameters[7].Value = model.pay_amt == null ? null : (decimal?)-model.pay_amt.GetValueOrDefault();
            parameters[8].Value = model.pay_memo;
            parameters[9].Value = model.trade_no;
            parameters[10].Value = model.refund_flag;

			return new CommandInfo(strSql.ToStringEx(), parameters);

        }
        
		#region BaseMethod



		/// <summary>
		/// A null or empty sheetNo widens the pos_pay and pos_pay_temp reads to every sheet of the
		/// softid.
		/// </summary>
		public List<pos_pay> GetPayInfo(int softid, string sheetNo)
		{
            //支付方式
			DataTable dt = GetSalePaysTable(softid, sheetNo);
			return ToModel(dt);
        }

        /// <summary>
        /// Runs three queries and returns only one table, chosen by priority: online payment rows
        /// first, then temp rows merged with pos_pay rows, then pos_pay rows alone.
        /// </summary>
        private DataTable GetSalePaysTable(int softid,string sheetNo)
        {
            DbHelper db = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay");
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql.Append(" where softid=@softid  ");
            }
            else
            {
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            }

            // The same parameter array is passed to all three queries. When sheetNo is empty, the
            // first two queries do not use @sheet_no.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;

            DataTable tOrg=db.QueryTable(strSql.ToStringEx(), parameters);

            StringBuilder strSqlTemp = new StringBuilder();
            strSqlTemp.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay_temp");
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSqlTemp.Append(" where softid=@softid  ");
            }
            else
            {
                strSqlTemp.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            }
            DataTable tTemp = db.QueryTable(strSqlTemp.ToStringEx(), parameters);
           
            //扫码获取微信支付信息返回

            StringBuilder strSqlOnlineTempWX = new StringBuilder();   
            // Builds one row in the pos_pay shape for each paid order (payment_status '2') linked
            // to the sheet through pos_master.order_no, where payment_way is 'D' and
            // transaction_id is non-empty. Each row takes payment_time as its date and
            // payment_amount as its amount, with a fixed sheet_sort of 1 and fixed pay_type,
            // pay_way and memo.
            strSqlOnlineTempWX.Append(" select m.softid,m.sheet_no,1 as sheet_sort, p.payment_time as oper_date ,\r\n        \t\t\t\t                                    '01' as pay_type,'104' as pay_way,'' as card_no,p.payment_amount as  pay_amt,'微信扫码自动结账' as pay_memo, p.transaction_id as trade_no ,'0' as refund_flag\r\n                                            from pos_master m\r\n                                            inner join wshop_t_order o on m.order_no = o.order_no\r\n                                            inner join wshop_t_payment p on o.order_no = p.order_no\r\n                                            where m.softid=@softid and m.sheet_no=@sheet_no  and o.payment_status ='2' and (p.payment_way = 'D' and p.transaction_id <>'' and p.transaction_id  is not null) ");
            DataTable dtOnLineTempWX=db.QueryTable(strSqlOnlineTempWX.ToStringEx(), parameters);
            // If any online rows exist, they are returned alone, and the pos_pay and pos_pay_temp
            // results already read are dropped.
            if (dtOnLineTempWX != null && dtOnLineTempWX.Rows.Count > 0)
            {
                return dtOnLineTempWX;
            }
            //收银结账返回
            if (tTemp != null && tTemp.Rows.Count > 0 )
            {
                // Temp rows come first and pos_pay rows are merged into them. With preserveChanges
                // false and AddWithKey, any columns or key that tTemp lacks are taken from tOrg.
                // If neither table has a primary key, rows are simply appended, so 2 temp rows and
                // 3 pos_pay rows give 5.
                tTemp.Merge(tOrg, false, MissingSchemaAction.AddWithKey);
                return tTemp;
            }
            else
            {
                // With no temp rows, the pos_pay rows are returned as they were read.
                return tOrg;
            }
          
        }
		#endregion  BaseMethod
	}
}
