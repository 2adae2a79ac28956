/*
 * Builds and runs MySQL statements for the pos_pay payment lines of a sale sheet, keyed by softid,
 * sheet_no and sheet_sort. GetSheetSort supplies the next sheet_sort for a new line. Add and Back
 * only build parameterized CommandInfo objects, so the caller has to execute them. Reads go
 * through GetSalePaysTable, which queries pos_pay, pos_pay_bak, pos_pay_temp and order payment
 * records and then picks or merges the results in a fixed order of precedence. GetPayInfo turns
 * that table into models.
 */
using MILELOR.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
	/// <summary>
	/// DalPosPayManager
	/// </summary>
	public class DalPosPayManager : PosPayCommon, IDalPosPayManager
	{
        public int GetSheetSort(int softid, string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select max(sheet_sort) from pos_pay where softid=@softid and sheet_no=@sheet_no");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            // max() yields NULL when the sheet has no rows, so the result then depends on how
            // ToIntEx converts that value.
            var max = DBHelperMySQL.GetSingle(strSql.ToString(), parameters).ToIntEx();
            return max + 1;
        }

        /// <summary>
        /// Builds the count query for one payment line without running it, so that Exists can pass
        /// it to DBHelperMySQL.Exists.
        /// </summary>
        public CommandInfo ExistsCommand(int softid, string sheet_no, int sheet_sort)
        {
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_pay");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = sheet_sort;
            cmd.cmdType = CommandType.Text;
            cmd.CommandText = strSql.ToString();
            cmd.MyParameters = parameters;
            return cmd;
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int softid,string sheet_no,int sheet_sort)
		{
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // The debug log records only softid, not the sheet number or line.
            return DBHelperMySQL.Exists(ExistsCommand(softid,sheet_no,sheet_sort));
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public CommandInfo Add(MILELOR.Food.Model.pos_pay model,DateTime? oper_date=null)
		{
			// Returns the insert as a CommandInfo without executing it. refund_flag is not in the
			// column list, so the table's default value applies to that column.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into pos_pay(");
			strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,oper_id)");
			strSql.Append(" values (");
			strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@oper_id)");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)			};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.sheet_no;
			parameters[2].Value = model.sheet_sort;
            // A supplied oper_date overrides the model's own date, so several rows can be stamped
            // with one time.
            parameters[3].Value = oper_date ?? model.oper_date;
			parameters[4].Value = model.pay_type;
			parameters[5].Value = model.pay_way;
			parameters[6].Value = model.card_no;
			parameters[7].Value = model.pay_amt;
			parameters[8].Value = model.pay_memo;
			parameters[9].Value = model.trade_no;
			parameters[10].Value = model.oper_id;
            return new CommandInfo(parameters, strSql.ToStringEx());
		}

        /// <summary>
        /// Builds, but does not run, an insert for a reversing payment line. The original line's
        /// details are copied under the given softid and sheetNoRet with operDate, while the
        /// original sheet_sort and refund_flag are kept.
        /// </summary>
        public CommandInfo Back(MILELOR.Food.Model.pos_pay model, int softid, string sheetNoRet, DateTime operDate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_pay(");
            strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag,@oper_id)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
					new MySqlParameter("@refund_flag", MySqlDbType.VarChar,10),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = operDate;
            parameters[4].Value = model.pay_type;
            parameters[5].Value = model.pay_way;
            parameters[6].Value = model.card_no;
            // The amount is negated so the reversal offsets the original. For example, pay_amt
            // 35.50 is stored as -35.50, and the two rows sum to 0.
            parameters[7].Value = -model.pay_amt;
            parameters[8].Value = model.pay_memo;
            parameters[9].Value = model.trade_no;
            parameters[10].Value = model.refund_flag;
            parameters[11].Value = model.oper_id;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

         /// <summary>
        /// 获取账单支付信息
        /// </summary>
        public List<pos_pay> GetPayInfo(int softid, string sheetNo)
        { 
            // An empty or null sheetNo widens the pos_pay, bak and temp queries to every sheet of
            // softid.
            var dt =GetSalePaysTable(softid, sheetNo);
            return ToModel(dt);
        }

        /// <summary>
        /// 获取账单支付信息表
        /// </summary>
        private DataTable GetSalePaysTable(int softid, string sheetNo)
        {
            // All four queries share one parameter array. @sheet_no is bound even when the SQL
            // text does not use it.
            var strSql = new global::System.Text.StringBuilder();
            strSql.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id from pos_pay");
            // Without a sheet number, the live query returns every payment row of softid. The bak
            // and temp queries below follow the same rule.
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql.Append(" where softid=@softid  ");
            }
            else
            {
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            }
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            var dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);

            var strSql1 = new global::System.Text.StringBuilder();
            strSql1.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id from pos_pay_bak");
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql1.Append(" where softid=@softid  ");
            }
            else
            {
                strSql1.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            }
            // The same parameters array is passed again, because the bak query needs the same two
            // values.
            var dtBak = DBHelperMySQL.QueryTable(strSql1.ToStringEx(), parameters);

            var strSql2 = new global::System.Text.StringBuilder();
            strSql2.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id from pos_pay_temp");
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql2.Append(" where softid=@softid  ");
            }
            else
            {
                strSql2.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            }
            var dtTemp = DBHelperMySQL.QueryTable(strSql2.ToStringEx(), parameters);

            var strSql3 = new global::System.Text.StringBuilder();
            // Synthesizes one payment line from order payment records. pos_master links the sheet
            // to wshop_t_order by order_no, and only orders with payment_status '2' and payments
            // with payment_way 'D' and a non-empty transaction_id qualify. Each row gets fixed
            // values: sheet_sort 1, pay_type '01', pay_way '104' and refund_flag '0'. Unlike the
            // other three queries, this one always filters on sheet_no.
            strSql3.Append(" select m.softid,m.sheet_no,1 as sheet_sort, p.payment_time as oper_date ,\r\n" +
                                        "\t\t\t\t                                    '01' as pay_type,'104' as pay_way,'' as card_no,p.payment_amount as  pay_amt,'微信扫码自动结账' as pay_memo, p.transaction_id as trade_no ,'0' as refund_flag,'' as oper_id\r\n" +
                                        "                                    from pos_master m\r\n" +
                                        "                                    inner join wshop_t_order o on m.order_no = o.order_no\r\n" +
                                        "                                    inner join wshop_t_payment p on o.order_no = p.order_no\r\n" +
                                        "                                    where m.softid=@softid and m.sheet_no=@sheet_no  and o.payment_status ='2' and (p.payment_way = 'D' and p.transaction_id <>'' and p.transaction_id  is not null) ");
            
            var dtWxScan = DBHelperMySQL.QueryTable(strSql3.ToStringEx(), parameters);

            // Precedence: synthesized order-payment rows replace all stored rows. Otherwise temp
            // rows, if any, are returned with live and bak rows merged in, then bak rows with live
            // rows, and finally the live table alone, which may be empty. Example: a sheet with
            // two live rows, one bak row and no temp rows returns three rows in dtBak.
            if (dtWxScan != null && dtWxScan.Rows.Count > 0)
            {
                return dtWxScan;
            }
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                // Merge with preserveChanges false and MissingSchemaAction.AddWithKey adds the
                // other table's rows and copies any primary key. A row replaces an existing one
                // only where such a key matches.
                dtTemp.Merge(dt, false, MissingSchemaAction.AddWithKey);
                dtTemp.Merge(dtBak, false, MissingSchemaAction.AddWithKey);
                return dtTemp;
            }
            if (dtBak != null && dtBak.Rows.Count > 0)
            {
                dtBak.Merge(dt, false, MissingSchemaAction.AddWithKey);
                return dtBak;
            }
            return dt;
        }
    }
}
