/*
 * Stores and reads other-payment data: flow rows in pos_otherpay_flow and payment types in
 * pos_otherpay. Flow numbers run per softid and branch_no. GetMaxFlow reports the next number, and
 * Add computes it again inside its own insert, so the two need not be called in any order. Exists
 * and Add bind their values as MySqlParameter, while GetMaxFlow and GetPageLst put string values
 * into SQL text only after EscapeSql. Rows are turned back into models through the inherited
 * ToModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 其他支付
    /// </summary>
    public class DalOtherPay : OtherPayCommon, IDalOtherPay
    {
        /// <summary>
        /// 获取最大流水
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public int GetMaxFlow(int softid, string branch_no)
        {
            // Takes the highest flow_id of the branch plus one, so flow ids 1, 2 and 5 give 6.
            // With no rows, max is NULL, the SQL value is NULL, and the int is whatever
            // Utils.ToIntEx makes of that.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select max( ifnull(flow_id,0))+1 from pos_otherpay_flow where softid={0} and branch_no='{1}'", softid, EscapeSql(branch_no))));
        }


        /// <summary>
        /// True when one flow row matches softid, flow_id, branch_no and deal_no together; all four
        /// are bound as parameters.
        /// </summary>
        public bool Exists(int softid, int flow_id, string branch_no, string deal_no)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select count(1) from pos_otherpay_flow");
            sbSql.Append(" where softid=@softid and flow_id=@flow_id and branch_no=@branch_no and deal_no=@deal_no ");
            MySqlParameter[] arrMy = new MySqlParameter[] {
                   new MySqlParameter("@softid",MySqlDbType.Int32,4)
                ,new MySqlParameter("@flow_id",MySqlDbType.Int32,4)
                ,new MySqlParameter("@branch_no",MySqlDbType.VarChar,10)
                ,new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            arrMy[0].Value = softid;
            arrMy[1].Value = flow_id;
            arrMy[2].Value = branch_no;
            arrMy[3].Value = deal_no;

            return DBHelperMySQL.Exists(sbSql.ToString(), arrMy);
        }

        public BizResult Add(pos_otherpay_flow model)
        {
            BizResult result = new BizResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("insert into pos_otherpay_flow(");
                sbSql.Append("softid,flow_id,branch_no,deal_no,oper_id,oper_date,pay_type,pay_amt)");
                sbSql.Append(" select ");
                // The select aggregates without group by, so it yields exactly one row even for an
                // empty branch. In that case ifnull turns the NULL into 0, making the first flow
                // 0; a branch whose highest flow is 7 gets 8.
                sbSql.Append("@softid,ifnull(max(ifnull(flow_id,0))+1,0),@branch_no,@deal_no,@oper_id,@oper_date,@pay_type,@pay_amt");
                // @softid and @branch_no serve twice: as inserted values and to limit the max to
                // the same store and branch.
                sbSql.Append(" from pos_otherpay_flow where softid=@softid and branch_no=@branch_no");
                MySqlParameter[] arrMy = new MySqlParameter[] {
                   new MySqlParameter("@softid",MySqlDbType.Int32,4)
                ,new MySqlParameter("@flow_id",MySqlDbType.Int32,4)
                ,new MySqlParameter("@branch_no",MySqlDbType.VarChar,10)
                ,new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
                ,new MySqlParameter("@oper_id",MySqlDbType.VarChar,10)
                ,new MySqlParameter("@oper_date",MySqlDbType.DateTime)
                ,new MySqlParameter("@pay_type",MySqlDbType.VarChar,10)
                ,new MySqlParameter("@pay_amt",MySqlDbType.Decimal,13)};
                arrMy[0].Value = model.softid;
                // The flow number is computed inside the insert statement itself, so @flow_id is
                // not read.
                arrMy[1].Value = DBNull.Value;
                arrMy[2].Value = model.branch_no;
                arrMy[3].Value = model.deal_no;
                arrMy[4].Value = model.oper_id;
                arrMy[5].Value = model.oper_date;
                arrMy[6].Value = model.pay_type;
                arrMy[7].Value = model.pay_amt;
                // bResult turns true only when the insert reports affected rows. Any exception
                // becomes bResult false with its message in errMsg instead of being thrown.
                if (DBHelperMySQL.ExecuteSql(sbSql.ToString(), arrMy) > 0)
                {
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 按页取数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<pos_otherpay_flow> GetPageLst(pos_otherpay_flow condition, out int iPageSize)
        {
            PageQueryParam queryParam = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            queryParam.iPageIndex = condition.iPageIndex;
            queryParam.iPageSize = condition.iPageSize;
            queryParam.sFiled = "   softid,flow_id,pay_name,pay_type,m_memo  ";
            queryParam.sTableName = "pos_otherpay";
            // Each clause starts with and, so sWhere holds extra conditions rather than a full
            // where clause.
            sbWhere.AppendFormat(" and softid={0}", condition.softid);

            // A null, empty or blank pay_type adds no filter.
            if (!string.IsNullOrWhiteSpace(condition.pay_type))
            {
                sbWhere.AppendFormat(" and pay_type='{0}'", EscapeSql(condition.pay_type));
            }
            queryParam.sOverKey = "flow_id";
            queryParam.sOrderBy = "flow_id";
            queryParam.sWhere = Utils.ToStringEx(sbWhere);

            queryParam.softid = condition.softid;
            queryParam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.pay_name };
            try
            {
                PageQueryResult queryResult = DalCommand.MySqlGetPageData(queryParam, false);
                if (null != queryResult)
                {
                    iPageSize = queryResult.iPageSize;
                    return ToModel(queryResult.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // The where fragment is logged with the exception before it is rethrown.
                Log.WriteLog(typeof(DalOtherPay), "" + ex + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }

        /// <summary>
        /// Null and empty strings come back unchanged. Other strings go through
        /// MySqlHelper.EscapeString, which escapes quote and backslash characters so the value can
        /// sit inside the single quotes of the SQL text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return string.IsNullOrEmpty(value) ? value : MySqlHelper.EscapeString(value);
        }

    }
}
