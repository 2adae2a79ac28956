using System;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data;
using System.Collections.Generic;
namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DalPosDealFlow
    /// </summary>
    public class DalPosDealFlow : PosDealFlowCommon, IDalPosDealFlow
    {
        public List<pos_dealflow> GetDealDetail(pos_dealflow param)
        {
            DataTable table = GetDealTable(param);
            List<pos_dealflow> lstModel = ToDealModels(table);
            if (lstModel == null) return null;
            return lstModel;
        }
        /// <summary>
        /// 得到数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDealTable(pos_dealflow param)
        {
            StringBuilder strSql = new StringBuilder();
            // The payment method name comes from the shop's own bi_payinfo rows merged with the
            // softid 0 rows, and the result is returned in the pay_way column in place of the
            // code.
            strSql.Append("select (select  pay_name from (select pay_way,pay_name,1 as pri from bi_payinfo where softid=@softid ");
            strSql.Append(" union select pay_way,pay_name,3 as pri from bi_payinfo where softid=0 ");
            // Pay way 001 rows get a fixed name added from the flow table itself. If a pay_way
            // maps to two different names, the shop's own name is taken first, then this fixed
            // name, then the softid 0 name.
            strSql.Append(" union select pay_way ,'现金充值' as pay_name,2 as pri from pos_dealflow where softid=@softid and pay_way='001'");
            // A pay_way with no name in any source gives a null pay_way column.
            strSql.Append(" ) b where b.pay_way=a.pay_way order by b.pri limit 1) pay_way");
            strSql.Append(" ,softid,deal_no,app_type,branch_jg,jh,work_no,oper_id,start_time,end_time,coin_rate,fini_amt,up_amt,up_flag,jxc_date from pos_dealflow a ");
            strSql.Append(" where softid=@softid");
            strSql.Append(" and deal_no=@deal_no");
            // Every row shares the same deal_no, so this ordering does not put the rows in any set
            // order.
            strSql.Append(" order by deal_no");
            MySqlParameter[] parameters = {					
					new MySqlParameter("@softid", MySqlDbType.Int32,4),		
                    new MySqlParameter("@deal_no", MySqlDbType.VarChar,20)		
                                          };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.deal_no;
            return DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
        }
    }
}
