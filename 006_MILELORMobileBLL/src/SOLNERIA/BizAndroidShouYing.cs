/*
 * Writes batches of uploaded operator log records into pos_t_operator_log or sys_t_operator_log,
 * and throws for the other sales, shift, stock-count and flow-number entry points. Each of the two
 * working methods checks every entry and builds one parameterized insert per entry into a
 * CommandInfo list. It then passes the whole list to DbHelperSQL.ExecuteSqlTran in a single call.
 * The errorEr field is instance state that both methods set just before converting it into the
 * numeric sErrCode of a failed Result.
 */
namespace MILELOR.Mobile.BLL.SOLNERIA
{
	using MILELOR.DBUtility;
	using MILELOR.Mobile.Model;
	using MILELOR.Utility;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Text;

	/// <summary>
	/// Overrides the members of IAndroidShouYing; only AddOperatorLog and AddSysOperatorLog have
	/// bodies other than a throw.
	/// </summary>
	public class BizAndroidShouYing : IAndroidShouYing
	{
		/// <summary>
		/// Set in each failure branch right before its int value becomes Result.sErrCode; both log
		/// methods of an instance write to it.
		/// </summary>
		private ErrorCode errorEr;

		/// <summary>
		/// 操作员日志
		/// </summary>
		/// <param name="param"></param>
		/// <returns>OperatorLogADDReturn</returns>
		public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
		{
			StringBuilder builder = null;
			Result result = new Result();
			result.bResult = false;
			SqlParameter[] parameterArray = null;
			List<CommandInfo> sqllist = new List<CommandInfo>();
			// param must not be null, since foreach over a null list throws. One bad entry stops
			// the whole upload before any row is written, because commands are only collected here
			// and run after the loop.
			foreach (pos_t_operator_logParam param2 in param)
			{
				// Only entries whose softid is exactly -31 pass; a null entry or any other value
				// returns at once with bResult false and no sErrCode.
				if ((param2 == null) || (param2.softid != -31))
				{
					result.errMsg = "企业ID为空或不合法，请上传企业ID!";
					return result;
				}
				builder = new StringBuilder();
				builder.Append("insert into pos_t_operator_log(");
				builder.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)");
				builder.Append(" values (");
				builder.Append("@casher_no,@oper_date,@power_man,@oper_type,@dj_no,@jh,@oper_text,@other1,@other2,@other3,@branch_no)");
				// Values are bound below by index in the same order as these names, so adding a
				// column means changing the SQL text, this array and the assignments together.
				parameterArray = new SqlParameter[] { 
					new SqlParameter("@casher_no", SqlDbType.VarChar, 4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@power_man", SqlDbType.VarChar, 4),
					new SqlParameter("@oper_type", SqlDbType.VarChar, 2),
					new SqlParameter("@dj_no", SqlDbType.VarChar, 0x10),
					new SqlParameter("@jh", SqlDbType.VarChar, 6),
					new SqlParameter("@oper_text", SqlDbType.VarChar, 250),
					new SqlParameter("@other1", SqlDbType.VarChar, 250),
					new SqlParameter("@other2", SqlDbType.VarChar, 250),
					new SqlParameter("@other3", SqlDbType.VarChar, 250),
					new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
				 };
				parameterArray[0].Value = param2.casher_no;
				parameterArray[1].Value = param2.oper_date;
				parameterArray[2].Value = param2.power_man;
				parameterArray[3].Value = param2.oper_type;
				parameterArray[4].Value = param2.dj_no;
				parameterArray[5].Value = param2.jh;
				parameterArray[6].Value = param2.oper_text;
				parameterArray[7].Value = param2.other1;
				parameterArray[8].Value = param2.other2;
				parameterArray[9].Value = param2.other3;
				parameterArray[10].Value = param2.branch_no;
				// Each entry gets its own SQL text and a freshly created parameter array, so
				// commands never share SqlParameter objects.
				sqllist.Add(new CommandInfo(builder.ToString(), parameterArray));
			}
			// Any invalid entry has already returned, so only an empty list reaches this branch;
			// for example, an upload of zero records gets the OperatorLog_Upload error.
			if (sqllist.Count <= 0)
			{
				result.errMsg = "操作日志未上传";
				this.errorEr = ErrorCode.OperatorLog_Upload;
				result.sErrCode = ((int)this.errorEr).ToStringEx();
				return result;
			}
			// All inserts are passed in one call; a positive return counts as success, and zero or
			// less as failure.
			int num = DbHelperSQL.ExecuteSqlTran(sqllist);
			if (num > 0)
			{
				result.bResult = true;
				result.errMsg = "成功";
				return result;
			}
			result.errMsg = "操作日志上传失败";
			this.errorEr = ErrorCode.OperatorLog_Upload;
			result.sErrCode = ((int)this.errorEr).ToStringEx();
			return result;
		}

		/// <summary>
		/// 操作员日志
		/// </summary>
		/// <param name="param"></param>
		/// <returns>OperatorLogADDReturn</returns>
		public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
		{
			StringBuilder builder = null;
			Result result = new Result();
			result.bResult = false;
			SqlParameter[] parameterArray = null;
			List<CommandInfo> sqllist = new List<CommandInfo>();
			foreach (sys_t_operator_logParam param2 in param)
			{
				// Same softid rule as AddOperatorLog: a null entry or any value other than -31
				// ends the call with no rows written.
				if ((param2 == null) || (param2.softid != -31))
				{
					result.errMsg = "企业ID为空或不合法，请上传企业ID!";
					return result;
				}
				builder = new StringBuilder();
				builder.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name) ");
				builder.Append("values(@oper_id,@computer_name,@description,@memo,@branch_no,@oper_date,@module_name) ");
				// description is bound as Text with no length, unlike the fixed VarChar sizes of
				// the other columns.
				parameterArray = new SqlParameter[] { 
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
					new SqlParameter("@computer_name", SqlDbType.VarChar, 20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar, 60),
					new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@module_name", SqlDbType.VarChar, 20)
				 };
				parameterArray[0].Value = param2.oper_id;
				parameterArray[1].Value = param2.computer_name;
				parameterArray[2].Value = param2.description;
				parameterArray[3].Value = param2.memo;
				parameterArray[4].Value = param2.branch_no;
				parameterArray[5].Value = param2.oper_date;
				parameterArray[6].Value = param2.module_name;
				sqllist.Add(new CommandInfo(builder.ToString(), parameterArray));
			}
			// Only an empty list reaches here, for the same reason as in AddOperatorLog.
			if (sqllist.Count <= 0)
			{
				result.errMsg = "操作日志未上传";
				this.errorEr = ErrorCode.OperatorLog_Upload;
				result.sErrCode = ((int)this.errorEr).ToStringEx();
				return result;
			}
			int num = DbHelperSQL.ExecuteSqlTran(sqllist);
			if (num > 0)
			{
				result.bResult = true;
				result.errMsg = "成功";
				return result;
			}
			result.errMsg = "操作日志上传失败";
			this.errorEr = ErrorCode.OperatorLog_Upload;
			result.sErrCode = ((int)this.errorEr).ToStringEx();
			return result;
		}

        /// <summary>
        /// 导入pos机零售数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns>ImportXMLReturn</returns>
        public override Result SelectSale(biUpdata param)
        {
            // This and each override below throw NotImplementedException, so callers get an
            // exception rather than a failed Result.
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 导入前台零售数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns>ImportSALEReturn</returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> param, string key)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 交班接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 导入pos机主信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 导入盘点数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        /// <summary>
        /// 得到最大的流水号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam models)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            throw new NotImplementedException("此版本不支持该接口");
        }

        public override Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key)
        {
            // Unlike the others, this one throws without a message.
            throw new NotImplementedException();
        }
    }
}
