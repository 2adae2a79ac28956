/*
 * Records a refund as a new pos_pay row. RefundPay takes sheet_sort from
 * Manager.PosPayManager.GetSheetSort for the softid and sheet_no and stamps oper_date with
 * DateTime.Now. It binds the other columns from the supplied pos_pay and executes the insert on a
 * DbHelper built for the softid.
 */
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public class DalPosPay: BaseCommon, IDalPosPay
    {
        /// <summary>
        /// 退款后的记录
        /// </summary>
        /// <param name="pay"></param>
        /// <returns></returns>
        public bool RefundPay(pos_pay pay) {
            bool bResult = false;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" insert into pos_pay(");
                sb.Append(" softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way ");
                sb.Append(" ,card_no,pay_amt,pay_memo,trade_no,refund_flag");
                sb.Append(" )values(");
                sb.Append(" @softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way");
                sb.Append(" ,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag");
                sb.Append(" )");
                // The index assignments below must follow this declaration order. refund_flag and
                // the other caller fields are stored exactly as set.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@pay_type",SqlDbType.VarChar,2),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,3),
                    new SqlParameter("@card_no",SqlDbType.VarChar,100),
                    new SqlParameter("@pay_amt",SqlDbType.Decimal,13),
                    new SqlParameter("@pay_memo",SqlDbType.VarChar,100),
                    new SqlParameter("@trade_no",SqlDbType.VarChar,50),
                    new SqlParameter("@refund_flag",SqlDbType.VarChar,2)
                };
                // sheet_sort is read before the insert runs and is bound unchanged.
                int sheet_sort = Manager.PosPayManager.GetSheetSort(pay.softid, pay.sheet_no);
                parameters[0].Value = pay.softid;
                parameters[1].Value = pay.sheet_no;
                parameters[2].Value = sheet_sort;
                parameters[3].Value = DateTime.Now;
                parameters[4].Value = pay.pay_type;
                parameters[5].Value = pay.pay_way;
                parameters[6].Value = pay.card_no;
                parameters[7].Value = pay.pay_amt;
                parameters[8].Value = pay.pay_memo;
                parameters[9].Value = pay.trade_no;
                parameters[10].Value = pay.refund_flag;
                // The return value of ExecuteSql is not used. The method returns true whenever
                // this call completes without throwing, and since the catch rethrows, it never
                // returns false.
                new MILELOR.DBUtility.DbHelper(pay.softid).ExecuteSql(Utils.ToStringEx(sb), parameters);
                bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
    }
}
