/*
 * Reads and writes pos_cmpy_flow, the bill rows of a partner. Each of the three read methods
 * selects rows of one softid with pay_flag other than 2 and rever_flag '0' inside a date range,
 * optionally narrowed by cmpy_no and ordered by flow_id, then maps them with ToModel. Add and
 * UpdateReverFlag only return a CommandInfo for the caller to run. Adding a bill goes with
 * Update(pos_cmpy_flowParam) in CmpyMasterManager, which raises the partner's cmpy_debt. Reversing
 * a bill goes with UpdateReverFlow there, which lowers the debt by the same amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 数据库访问类:pos_cmpy_flow
	/// </summary>
	public class CmpyFlowManager : CmpyFlowCommon, ICmpyFlowManager
	{
        /// <summary>
        /// 获得往来单位账单信息（可以根据时间与单位进行查询）
        /// </summary>
        public List<pos_cmpy_flow> GetCmpyList(BookkeepingParam condition)
        {
            // The two dates are widened to whole days, from 00:00:00 on the first to 23:59:59 on
            // the last, and passed as text to the string overload.
            return GetCmpyList(condition.softid, 
                condition.begin_date .ToString("yyyy-MM-dd 00:00:00"), 
                condition.end_date.ToString("yyyy-MM-dd 23:59:59"),
                condition.cmpy_no );
        }

	    public List<pos_cmpy_flow> GetCmpyList(int softid, string begin_date, string end_date,string cmpy_no)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // sheet_amt is returned as the unpaid part: a bill of 100 with 30 already paid comes
            // back as 70.
            strSql.Append("select  softid,flow_id,sheet_no,oper_id,oper_date,cmpy_no,(sheet_amt-pay_amt) as sheet_amt,cmpy_man,pay_flag,deal_no ");
            strSql.Append(" from pos_cmpy_flow");
            // oper_date is compared with text parameters, so the strings must be in a form SQL
            // Server can convert to a date. Both bounds are inclusive.
            strSql.AppendFormat(" where softid={0} and pay_flag != 2  and  rever_flag = '0' and oper_date >= @begin_date and oper_date <= @end_date ", softid);
            // A null bound becomes an empty string, not DBNull.
            parameters.Add(new SqlParameter("@begin_date", SqlDbType.VarChar) { Value = begin_date ?? string.Empty });
            parameters.Add(new SqlParameter("@end_date", SqlDbType.VarChar) { Value = end_date ?? string.Empty });
            // Without a partner number, the query covers all partners of the softid.
            if (!string.IsNullOrEmpty(cmpy_no))
            {
                strSql.Append(" and cmpy_no = @cmpy_no ");
                parameters.Add(new SqlParameter("@cmpy_no", SqlDbType.VarChar) { Value = cmpy_no });
            }
            strSql.Append(" ORDER BY flow_id");
            DataTable table = new DbHelper(softid).QueryTable(strSql.ToString(), parameters.ToArray());
            return ToModel(table);
        }

        public List<pos_cmpy_flow> Get(int softid, string begin_date, string end_date, string cmpy_no)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Unlike GetCmpyList, sheet_amt and pay_amt come back as stored, so the caller gets
            // the billed and paid figures separately.
            strSql.Append("select  softid,flow_id,sheet_no,oper_id,oper_date,cmpy_no,sheet_amt,pay_amt,cmpy_man,pay_flag,deal_no ");
            strSql.Append(" from pos_cmpy_flow");
            strSql.AppendFormat(" where softid={0} and pay_flag != 2  and  rever_flag = '0' and oper_date >= @begin_date and oper_date <= @end_date ", softid);
            parameters.Add(new SqlParameter("@begin_date", SqlDbType.VarChar) { Value = begin_date ?? string.Empty });
            parameters.Add(new SqlParameter("@end_date", SqlDbType.VarChar) { Value = end_date ?? string.Empty });
            if (!string.IsNullOrEmpty(cmpy_no))
            {
                strSql.Append(" and cmpy_no = @cmpy_no ");
                parameters.Add(new SqlParameter("@cmpy_no", SqlDbType.VarChar) { Value = cmpy_no });
            }
            strSql.Append(" ORDER BY flow_id");
            DataTable table = new DbHelper(softid).QueryTable(strSql.ToString(), parameters.ToArray());
            return ToModel(table);
        }

        public List<pos_cmpy_flow> Get(int softid, string cmpy_no)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The range is the current day by the local clock, from midnight to 23:59:59.
            string strBeginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            string strEndTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");

            strSql.Append("select  softid,flow_id,sheet_no,oper_id,oper_date,cmpy_no,sheet_amt,pay_amt,cmpy_man,pay_flag,deal_no ");
            strSql.Append(" from pos_cmpy_flow");
            // Here the bounds are written into the SQL as literals, not parameters. They come from
            // DateTime.Now, so their form is fixed by the format strings above.
            strSql.AppendFormat(" where softid={0} and pay_flag != 2  and  rever_flag = '0' and oper_date >= '{1}' and oper_date <= '{2}' ", softid, strBeginTime, strEndTime);
            if (!string.IsNullOrEmpty(cmpy_no))
            {
                strSql.Append(" and cmpy_no = @cmpy_no ");
                parameters.Add(new SqlParameter("@cmpy_no", SqlDbType.VarChar) { Value = cmpy_no });
            }
            strSql.Append(" ORDER BY flow_id");
            DataTable table = new DbHelper(softid).QueryTable(strSql.ToString(), parameters.ToArray());
            return ToModel(table);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public CommandInfo Add(pos_cmpy_flowParam model)
		{
			//数据实体模型
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into pos_cmpy_flow(");
			// rever_flag is not listed, so the new row gets the column's default or NULL. The read
			// methods above return it only when that value is '0'.
			strSql.Append("softid,flow_id,sheet_no,oper_id,oper_date,cmpy_no,sheet_amt,cmpy_man,pay_amt,pay_flag,deal_no)");
			strSql.Append(" values (");
			strSql.Append("@softid,@flow_id,@sheet_no,@oper_id,@oper_date,@cmpy_no,@sheet_amt,@cmpy_man,@pay_amt,@pay_flag,@deal_no)");

			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.VarChar,30),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cmpy_man", SqlDbType.Char,30),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_flag", SqlDbType.VarChar,1),
					new SqlParameter("@deal_no", SqlDbType.VarChar,30)};

			parameters[0].Value = model.softid;
			parameters[1].Value = model.flow_id;
			parameters[2].Value = model.sheet_no;
			parameters[3].Value = model.oper_id;
			// An empty oper_date falls back to DateTimeEx.GetNowLongDate; any other text is handed
			// to a DateTime parameter as it is.
			parameters[4].Value = string.IsNullOrEmpty(model.oper_date) ? DateTimeEx.GetNowLongDate : model.oper_date;
			parameters[5].Value = model.cmpy_no;
			parameters[6].Value = model.sheet_amt;
			parameters[7].Value = model.cmpy_man;
			parameters[8].Value = model.pay_amt;
			parameters[9].Value = model.pay_flag;
			parameters[10].Value = model.deal_no;

		    return new CommandInfo(strSql.ToStringEx(), parameters);
        }
        /// <summary>
        /// 冲账时更新原账单的冲账标志
        /// </summary>
        public CommandInfo UpdateReverFlag(pos_cmpy_flowParam model, string rever_flag, string oper_date)
        {
            //数据实体模型
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_cmpy_flow set ");
            strSql.Append("rever_flag =@rever_flag ");
            // The bill is matched by sheet number and amount together, so every row of the softid
            // with both the same sheet_no and the same sheet_amt gets the flag.
            strSql.Append(" where softid=@softid and  sheet_no = @sheet_no and sheet_amt = @sheet_amt ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@cmpy_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,13),
					new SqlParameter("@rever_flag", SqlDbType.VarChar,2)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.sheet_no;
			parameters[2].Value = model.oper_id;
            parameters[3].Value = oper_date;
			parameters[4].Value = model.cmpy_no;
			parameters[5].Value = model.sheet_amt;
			// Once rever_flag holds anything other than '0', the row no longer appears in
			// GetCmpyList or either Get overload.
			parameters[6].Value = rever_flag;

            return new CommandInfo(strSql.ToStringEx(), parameters);
		}
	}
}
