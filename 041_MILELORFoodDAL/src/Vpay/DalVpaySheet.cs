/*
 * Records and looks up vPay payment and refund entries in pos_t_vpay_sheet using parameterized
 * MySQL statements sent through DBHelperMySQL. The insert reports success by its affected row
 * count. The query wraps its rows in a PageQueryResult that carries bResult and an error-code
 * string. The delete returns false instead of throwing. The query and the delete both filter on
 * whichever of order_no and flow_no is not blank.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Food.Model.Vpay;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.Vpay
{
    /// <summary>
    /// vPay交易流水表
    /// </summary>
    public class DalVpaySheet : VpaySheetCommon, Interface.IDalVpaySheet
    {
        /// <summary>
        /// 新增vPay交易流水信息【支付、退款】
        /// </summary>
        public bool InsertVpaySheet(pos_t_vpay_sheetParam vpay)
        {
            // Returns true only when ExecuteSql reports at least one inserted row. Exceptions from
            // ExecuteSql are not caught here and reach the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_t_vpay_sheet(");
            strSql.Append(" softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_no,@order_no,@platorderno,@other1,@status_flag,@pay_amt,@oper_date,@pay_way)");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@flow_no", MySqlDbType.String,30),
					new MySqlParameter("@order_no", MySqlDbType.String,50),
					new MySqlParameter("@platorderno", MySqlDbType.String,50),
					new MySqlParameter("@other1", MySqlDbType.String,255),
					new MySqlParameter("@status_flag", MySqlDbType.String,2),
					new MySqlParameter("@pay_amt", MySqlDbType.Decimal,8),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_way", MySqlDbType.String,2)};
            parameters[0].Value = vpay.softid;
            parameters[1].Value = vpay.flow_no;
            parameters[2].Value = vpay.order_no;
            parameters[3].Value = vpay.platorderno;
            parameters[4].Value = vpay.other1;
            parameters[5].Value = vpay.status_flag;
            parameters[6].Value = vpay.pay_amt;
            parameters[7].Value = vpay.oper_date;
            parameters[8].Value = vpay.pay_way;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询vPay交易
        /// </summary>
        public PageQueryResult<pos_t_vpay_sheetParam> GetVpaySheet(pos_t_vpay_sheetParam param)
        {
            // bResult starts as false and becomes true only after the query and the list
            // conversion have both completed.
            PageQueryResult<pos_t_vpay_sheetParam> result = new PageQueryResult<pos_t_vpay_sheetParam>();
            result.bResult = false;
            try
            {
                //获得参数
                StringBuilder strWhereSql = new StringBuilder();
                Int32 iSoftID = param.softid;

                // Both filters are optional. For example, with order_no "" and flow_no "" the
                // where clause is only softid=@softid, so every row for that softid is returned.
                if (!string.IsNullOrWhiteSpace(param.order_no))
                {
                    strWhereSql.Append("and  a.order_no = @order_no ");
                }

                if (!string.IsNullOrWhiteSpace(param.flow_no))
                {
                    strWhereSql.Append("and  a.flow_no = @flow_no ");
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way from pos_t_vpay_sheet");
                // Rows are matched on tenant plus whichever of order_no and flow_no is not blank.
                strSql.Append(" a where softid=@softid " + strWhereSql);
                // All three parameters are always bound, even when their placeholder was not
                // appended to the SQL text.
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@flow_no", MySqlDbType.String,30),
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySqlDbType.String,50)};
                parameters[0].Value = iSoftID;
                parameters[1].Value = param.flow_no;
                parameters[2].Value = param.order_no;

                // JsonHelp.DataTableChangeList turns the rows returned by QueryTable into
                // pos_t_vpay_sheetParam objects for LstResult.
                List<pos_t_vpay_sheetParam> lstvpay = JsonHelp.DataTableChangeList<pos_t_vpay_sheetParam>(DBHelperMySQL.QueryTable(strSql.ToString(), parameters));
                result.LstResult = lstvpay;
                result.bResult = true;
            }
            catch (MySqlException me)
            {
                // Only MySqlException is handled here; other exceptions propagate. On this path,
                // errMsg holds the numeric value of ErrorCode.VpaySheetException as text and
                // LstResult is null.
                Log.WriteLog(typeof(DalVpaySheet), me);

                ErrorCode errorCode = ErrorCode.VpaySheetException;
                result.errMsg = ((int)errorCode).ToString();
                result.LstResult = null;
                result.bResult = false;
            }
            return result;
        }

        /// <summary>
        ///删除交易
        /// </summary>
        public bool DeleteVpaySheet(pos_t_vpay_sheetParam param)
        {
            // The filter is built from whichever of order_no and flow_no is not blank, each joined
            // with "and".
            StringBuilder strWhere = new StringBuilder();
            Int32 iSoftID = param.softid;

            if (!string.IsNullOrWhiteSpace(param.order_no))
            {
                strWhere.Append("and  order_no = @order_no ");
            }

            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.Append("and  flow_no = @flow_no ");
            }

            // If both values are blank, the method returns false before touching the database, so
            // the delete never runs with only where 1=1.
            if (strWhere.Length == 0)
            {
                return false;
            }

            MySqlParameter[] parameters = {
					new MySqlParameter("@order_no", MySqlDbType.String,50),
					new MySqlParameter("@flow_no", MySqlDbType.String,30)};
            parameters[0].Value = param.order_no;
            parameters[1].Value = param.flow_no;

            // Returns true when at least one row was deleted. Any exception is logged and turned
            // into false, so callers see a failure the same way as no matching row.
            try
            {
                //delete
                if (DBHelperMySQL.ExecuteSql(" delete from pos_t_vpay_sheet where 1=1 " + strWhere, parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalVpaySheet), ex);
                return false;
            }
        }
    }
}
