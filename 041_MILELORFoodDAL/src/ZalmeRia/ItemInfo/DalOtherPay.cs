/*
 * Records payments in pos_otherpay_flow and lists pay types from pos_otherpay, each scoped to a
 * softid. GetMaxFlow works out the next flow number for a branch, Exists checks a full key, and
 * Add inserts a row whose flow number is computed inside the same insert. Add reports failure
 * through its BizResult instead of throwing, while GetPageLst logs the error and rethrows.
 * GetPageLst pages through SrvCommand.GetPageData like the other data classes here.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.Common;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 数据访问类:DalOtherPay
	/// </summary>
	public class DalOtherPay : OtherPayCommon,IDalOtherPay
	{
        /// <summary>
        /// 获取门店下一个流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public int GetMaxFlow(int softid, string branch_no)
        {
            // Adds one to the branch's highest flow_id, e.g. existing 3 and 7 give 8; with no rows
            // max is NULL, so the value returned then depends on ToIntEx.
            string strSql = "select max( isnull(flow_id,0))+1 from pos_otherpay_flow where softid=@softid and branch_no=@branch_no";
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,10)};
            parameters[0].Value = softid;
            // A null branch becomes an empty string, so the query still runs and matches rows
            // whose branch_no is empty.
            parameters[1].Value = branch_no ?? string.Empty;

            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.GetSingle(strSql, parameters).ToIntEx();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="flow_id"></param>
        /// <param name="branch_no"></param>
        /// <param name="deal_no"></param>
        /// <returns></returns>
        public bool Exists(int softid, int flow_id, string branch_no, string deal_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_otherpay_flow");
            // All four columns must match for a row to count.
            strSql.Append(" where softid=@softid and flow_id=@flow_id and branch_no=@branch_no and deal_no=@deal_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@flow_id", SqlDbType.Int),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,30)};
            parameters[0].Value = softid;
            parameters[1].Value = flow_id;
            parameters[2].Value = branch_no;
            parameters[3].Value = deal_no;

            DbHelper dbHelper = new DbHelper(softid);

            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 添加销售上数交款
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BizResult Add(pos_otherpay_flow model)
        {
            BizResult result = new BizResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into pos_otherpay_flow(");
                strSql.Append("softid,flow_id,branch_no,deal_no,oper_id,oper_date,pay_type,pay_amt)");
                strSql.Append(" select ");
                // The select over an aggregate always yields one row, so one row is inserted even
                // for a new branch; that first row gets flow 0 through the outer isnull, and later
                // rows get max+1, e.g. 0 and 1 give 2.
                strSql.Append("@softid,isnull(max(isnull(flow_id,0))+1,0),@branch_no,@deal_no,@oper_id,@oper_date,@pay_type,@pay_amt");
                strSql.Append(" from pos_otherpay_flow where softid=@softid and branch_no=@branch_no");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@flow_id", SqlDbType.Int),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,30),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,10),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,10),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13)};
                parameters[0].Value = model.softid;
                // The flow number is computed inside the insert statement itself, so @flow_id is
                // not read.
                parameters[1].Value = DBNull.Value;
                parameters[2].Value = model.branch_no;
                parameters[3].Value = model.deal_no;
                parameters[4].Value = model.oper_id;
                parameters[5].Value = model.oper_date;
                parameters[6].Value = model.pay_type;
                parameters[7].Value = model.pay_amt;

                DbHelper dbHelper = new DbHelper(model.softid);
                // bResult is set true only when the statement reports at least one affected row.
                if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
                {
                    result.bResult = true;
                }
            }
            catch(Exception ex)
            {
                // Any exception is turned into a false result carrying the exception message
                // instead of propagating.
                result.bResult = false;
                result.errMsg = ex.Message;
            }

            return result;
        }

        #region 微服务程序调用

        /// <summary>
        /// 分页获取微服务
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<pos_otherpay_flow> GetPageLst(pos_otherpay_flow condition, out int iPageSize)
        {
            #region 条件
            PageQueryParam param = new PageQueryParam();
            // Stays 0 when the method returns null.
            iPageSize = 0;
            StringBuilder strWhere = new StringBuilder();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "   softid,flow_id,pay_name,pay_type,m_memo  ";
            param.sTableName = "pos_otherpay";

            // softid is formatted as an integer; pay_type below goes in as a quoted literal with
            // single quotes doubled, and is skipped when blank.
            strWhere.AppendFormat(" and softid={0}", condition.softid);
            if (!string.IsNullOrWhiteSpace(condition.pay_type))
            {
                strWhere.AppendFormat(" and pay_type='{0}'", condition.pay_type.Replace("'", "''"));
            }
            param.sOverKey = "flow_id";
            param.sOrderBy = "flow_id";

            param.sWhere = strWhere.ToStringEx();
            param.softid = condition.softid;
            param.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.Pay_Type };
            #endregion

            try
            {
                PageQueryResult data = SrvCommand.GetPageData(param);
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalOtherPay), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
        }
        #endregion
    }
}
