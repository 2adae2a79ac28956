/*
 * Loads the integral-return settings (start_integral, retu_type, viptype_no, retu_rate) for a
 * softid from vip_retu and returns them in a PageQueryResult. The rows are mapped by the inherited
 * ToModel.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System;
using MILELOR.Utility;
using System.Data.Common;

namespace MILELOR.Food.DAL.VipInfo
{
    public class DalVipRetu : VipRetuCommon,IVipRetu
    {
        /// <summary>
        /// 查询会员积分返回信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<vip_retuParam> Select(vip_retuParam param)
        {
            PageQueryResult<vip_retuParam> result = new PageQueryResult<vip_retuParam>();
            result.bResult = false;
            ErrorCode errCode;


            try
            {
                StringBuilder strSql = new StringBuilder();
                DataTable data;
                strSql.Append("select softid,start_integral,retu_type,viptype_no,retu_rate from vip_retu ");
                // Every vip_retu row for the softid is returned, with no filter on viptype_no or
                // retu_type.
                strSql.Append(" where softid = @softid;");
                SqlParameter[] parameters = {
                    new SqlParameter("@softid",SqlDbType.Int,11)
			    };
                parameters[0].Value = param.softid;
                // The connection is chosen from the same softid that filters the query.
                DbHelper db = new DbHelper(Convert.ToInt32(param.softid));
                data = db.QueryTable(strSql.ToString(), parameters);


                result.LstResult = ToModel(data);

  

                // bResult becomes true only after ToModel finishes, so a mapping failure is also
                // reported as an error.
                result.bResult=true;
            }
            catch (SqlException se)
            {
                Log.WriteLog(typeof(DalVipRetu), se);
                // On any exception LstResult is left unset and errMsg carries the ErrorCode number
                // as text.
                errCode = ErrorCode.DB_ERR_CONN;
                result.errMsg = ((int)errCode).ToString();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(DalVipRetu), e);
                errCode = ErrorCode.SYS_ERR_OTHER;
                result.errMsg = ((int)errCode).ToString();
            }
            return result;
        }

    }
}
