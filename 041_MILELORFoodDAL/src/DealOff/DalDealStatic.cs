/*
 * Builds the member statistics for one sale from the vip_flow table; the sale is identified by
 * softid, branch, terminal, operator and sheet number. Three private queries each filter vip_flow
 * by those five values. One counts rows of operation type 30, one sums type-30 spare_cash and
 * type-80 give_cash in a single row, and one totals type-30 spare_cash per payment way. GetDealOff
 * runs them and fills a pos_dealStaticParam, turning the per-way table into a list through
 * ToModel.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.DealOff
{
    public class DalDealStatic : DealStaticCommon, IDalDealStatic
    {
        #region 会员统计参数
        /// <summary>
        /// 获取会员消费次数
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <param name="oper_id"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        private int GetVipPayCount(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {
            // Stays 0 when the query returns no table or no row.
            int result = 0;
            DataTable table = new DataTable();
            StringBuilder sb = new StringBuilder();
            // count(1) without grouping yields exactly one row, so the fallback only matters when
            // QueryTable hands back null or an empty table.
            sb.Append("select count(1) num from vip_flow a");
            sb.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no ");
            sb.Append(" and sheet_no=@deal_no and oper_type='30'");
            SqlParameter[] para = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int,4),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6), 
                    new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@deal_no",SqlDbType.VarChar,30)
             };
            para[0].Value = softId;
            para[1].Value = branch_no;
            para[2].Value = jh_no;
            para[3].Value = oper_id;
            para[4].Value = dealNo;
            // Utils.ToStringEx turns the builder into the SQL text, and every value reaches the
            // query through the parameters, not through the string.
            table = new DbHelper(softId).QueryTable(Utils.ToStringEx(sb), para);
            if (table != null && table.Rows.Count > 0)
            {
                // Three type-30 rows for the sale give num = 3.
                result = Utils.ToIntEx(table.Rows[0]["num"]);
            }
            return result;
        }
        /// <summary>
        /// 获取会员消费金额及赠送金额
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <param name="oper_id"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        private List<decimal> GetVipPayAmt(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {
            // Always returns two entries in a fixed order: index 0 is spare_cash and index 1 is
            // give_cash, both 0 when no row is read.
            List<decimal> result = new List<decimal>();
            decimal spare_cash = default(decimal);
            decimal give_cash = default(decimal);
            DataTable table = new DataTable();
            StringBuilder sb = new StringBuilder();
            // The conditional sums pick the column by operation type in one pass. Rows (30, spare
            // 10), (30, spare 5) and (80, give 2) give spare_cash 15 and give_cash 2, and any
            // other operation type adds 0 to both.
            sb.Append(" SELECT  SUM(CASE  WHEN oper_type='30' THEN  spare_cash  ELSE  0 end  ) as spare_cash ,SUM(CASE  WHEN oper_type='80' THEN  give_cash  ELSE  0 end ) as give_cash from vip_flow  ");
            sb.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_id=@oper_id and sheet_no=@deal_no");
            SqlParameter[] para = new SqlParameter[]{
                     new SqlParameter("@softid",SqlDbType.Int,4),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6), 
                    new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@deal_no",SqlDbType.VarChar,30)

             };
            para[0].Value = softId;
            para[1].Value = branch_no;
            para[2].Value = jh_no;
            para[3].Value = oper_id;
            para[4].Value = dealNo;
            table = new DbHelper(softId).QueryTable(Utils.ToStringEx(sb), para);
            if (table != null && table.Rows.Count > 0)
            {
                spare_cash = Utils.ToDecimal(table.Rows[0]["spare_cash"]);
                give_cash = Utils.ToDecimal(table.Rows[0]["give_cash"]);
            }

            result.Add(spare_cash);
            result.Add(give_cash);
            return result;
        }
        /// <summary>
        /// 获取会员交易统计table
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <param name="operId"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        private DataTable GetDealOfVipTable(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            DataTable table = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append(" select pay_way,sum(spare_cash) spare_cash from vip_flow a");
            sb.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no");
            // Grouping by pay_way gives one row per payment way. Type-30 rows (A, 10), (A, 5) and
            // (B, 3) yield (A, 15) and (B, 3), ordered by pay_way.
            sb.Append(" and sheet_no=@sheet_no and oper_type=@oper_type GROUP BY pay_way  ORDER BY pay_way");
            SqlParameter[] para = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int,11),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6), 
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@oper_type",SqlDbType.VarChar,20)
             };
            para[0].Value = softId;
            para[1].Value = branchNo;
            para[2].Value = operId;
            para[3].Value = jh;
            para[4].Value = dealNo;
            // Here the operation type is bound as a parameter, fixed to 30 like the literal in the
            // other two queries.
            para[5].Value = "30";
            table = new DbHelper(softId).QueryTable(Utils.ToStringEx(sb), para);
            return table;
        }
        /// <summary>
        /// 转为model
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <param name="operId"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        private List<dealNowOfVip> GetDealOfVip(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            DataTable table = GetDealOfVipTable(softId, branchNo, jh, operId, dealNo);
            // ToModel turns each grouped row into one entry of the returned list.
            return ToModel(table);
        }

        /// <summary>
        /// 返回model
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <param name="operId"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public pos_dealStaticParam GetDealOff(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // vipPayAmt and vipGiveAmt each call GetVipPayAmt, so the sum query runs twice, and
            // indexes 0 and 1 pick the spare and give totals. Each of these queries opens its own
            // DbHelper for softId.
            pos_dealStaticParam result = new pos_dealStaticParam
             {
                 vipPayQty = GetVipPayCount(softId, branchNo, jh, operId, dealNo),                 
                 vipPayAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[0],
                 vipGiveAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[1],
                 dealVipLst = GetDealOfVip(softId, branchNo, jh, operId, dealNo)                
             };
            return result;
        }
        #endregion 会员统计参数
    }
}
