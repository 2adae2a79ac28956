/*
 * Stores, reads and deletes rows of pos_t_vpay_sheet, identified by softid together with a flow
 * number or an order number. Each method opens a DbHelper for the softid and runs a single
 * statement. Insert and delete report success as a bool. The read wraps the rows in a
 * PageQueryResult and turns exceptions into a numeric error code in errMsg.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.ZalmeRia.Vpay
{
    public class DalVpaySheet : VpaySheetCommon, IDalVpaySheet
    {
        #region IDalVpay 成员
        /// <summary>
        /// 插入会员
        /// </summary>
        public bool InsertVpaySheet(pos_t_vpay_sheetParam vpay)
        {
            // Inserts one row from the nine fields of vpay and returns true when at least one row
            // is affected. Exceptions are not caught here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_t_vpay_sheet(");
            strSql.Append(" softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_no,@order_no,@platorderno,@other1,@status_flag,@pay_amt,@oper_date,@pay_way)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@flow_no", SqlDbType.VarChar,30),
					new SqlParameter("@order_no", SqlDbType.VarChar,50),
					new SqlParameter("@platorderno", SqlDbType.VarChar,50),
					new SqlParameter("@other1", SqlDbType.VarChar,255),
					new SqlParameter("@status_flag", SqlDbType.VarChar,2),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,8),               
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2) ,
                    };
            parameters[0].Value = vpay.softid;
            parameters[1].Value = vpay.flow_no;
            parameters[2].Value = vpay.order_no;
            parameters[3].Value = vpay.platorderno;
            parameters[4].Value = vpay.other1;
            parameters[5].Value = vpay.status_flag;
            parameters[6].Value = vpay.pay_amt;
            parameters[7].Value = vpay.oper_date;
            parameters[8].Value = vpay.pay_way;
            DbHelper dbhelper = new DbHelper(vpay.softid);
            return dbhelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

     

        /// <summary>
        /// Looks rows up by softid and flow_no only, and ignores the other fields of param. bResult
        /// is true whenever the query completes, even when no row matches.
        /// </summary>
        public PageQueryResult<pos_t_vpay_sheetParam> GetVpaySheet(MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam param)
        {
            var result = new PageQueryResult<pos_t_vpay_sheetParam> { bResult = false };
            ErrorCode errorcode;
            try
            {
                int softid = (int)param.softid;

                var strSql2 = new StringBuilder();
                strSql2.Append("select softid,flow_no,order_no,platorderno,other1,status_flag,pay_amt,oper_date,pay_way from pos_t_vpay_sheet");
                strSql2.Append(" where softid=@softid and flow_no=@flow_no");
                SqlParameter[] parameter ={
					new SqlParameter("@softid", SqlDbType.Int) ,
					new SqlParameter("@flow_no", SqlDbType.VarChar,30)};
                parameter[0].Value = (int)softid;
                parameter[1].Value = (string)param.flow_no;
                result.LstResult = JsonHelp.DataTableChangeList<pos_t_vpay_sheetParam>(new DbHelper(softid).QueryTable(strSql2.ToString(), parameter));
                result.bResult = true;
            }
            catch (SqlException exp)
            {
                // A database error reports GET_THREE_INTEGRATION_INFO_ERROR, logs the exception,
                // clears LstResult and returns at once.
                Log.WriteLog(typeof(DalVpaySheet), exp);
                errorcode = ErrorCode.GET_THREE_INTEGRATION_INFO_ERROR;  //查询数据库发生异常
                result.errMsg = ((int)errorcode).ToString();
                result.LstResult = null;
                result.bResult = false;
                return result;
            }
            catch (Exception exp)
            {
                // Any other exception, such as a failed conversion of softid, reports
                // GET_LOCALCACHE_SYNINFO_ERROR instead.
                Log.WriteLog(typeof(DalVpaySheet), exp);
                errorcode = ErrorCode.GET_LOCALCACHE_SYNINFO_ERROR;  //其他发生异常
                result.errMsg = ((int)errorcode).ToString();
                result.LstResult = null;
                result.bResult = false;
                return result;
            }
            return result;
        }


        /// <summary>
        /// Deletes rows for param.softid that match order_no, flow_no or both. When both are given,
        /// a row must match each of them.
        /// </summary>
        public bool DeleteVpaySheet(pos_t_vpay_sheetParam param)
        {
            StringBuilder strWhere = new StringBuilder();                   
            int softid = (int)param.softid;
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (!string.IsNullOrWhiteSpace(param.order_no))
            {
                strWhere.Append("and  order_no = @order_no ");
                parameters.Add(new SqlParameter("@order_no", SqlDbType.VarChar, 50) { Value = param.order_no });
            }
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strWhere.Append("and  flow_no = @flow_no ");
                parameters.Add(new SqlParameter("@flow_no", SqlDbType.VarChar, 30) { Value = param.flow_no });
            }
            // With neither number given it returns false without touching the database. The
            // statement therefore never runs with only the softid condition, which would remove
            // every row for that softid.
            if (strWhere.Length == 0)
                return false;
            try
            {
                // Each fragment begins with "and", which joins it to the softid condition. softid
                // is written into the text, while the two numbers stay parameters.
                var strSql = string.Format(" delete from pos_t_vpay_sheet where softid={0} {1}", softid, strWhere.ToString());
                return new DbHelper(param.softid).ExecuteSql(strSql, parameters.ToArray());
            }
            catch (Exception e)
            {
                // Any failure, including a database error, is logged and turned into false.
                Log.WriteLog(typeof(DalVpaySheet), e);
                return false;
            }
        }

      
        #endregion
    }
}
