/*
 * Stores a shift hand-over upload: the payment flow rows in dealUp.flows go into pos_dealflow and
 * the settlement rows in dealUp.deals go into pos_deal. Before queueing each insert, Add asks
 * DealFlowExists or DealExists whether a row with the same key columns is already stored, and
 * skips the row if so. All queued inserts then run in one ExecuteSqlTran call, flows before deals.
 * The existence checks are separate queries made before that call and are not part of it.
 */
using System;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Utility;


namespace MILELOR.Food.BLL.QianTai
{
    public partial class QianTaiDangBan
    {
        /// <summary>
        /// 前台上传集团数据
        /// </summary>
        /// <param name="dealUp"></param>
        /// <returns></returns>
        public bool Add(dealUpdata dealUp)
        {
            StringBuilder strSql = null;
            bool flag = false;
            SqlParameter[] parameters = null;
            // softid ends up as the softid of the last deal in dealUp.deals. When that list is
            // empty, it is the softid of the last flow that was queued. That value picks the
            // database for the transaction.
            int? softid = -1;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            try
            {
                foreach (pos_dealflow flow in dealUp.flows)
                {
                    // The key is softid, deal_no, app_type and pay_way. Only rows already in the
                    // table are skipped, so two equal flows in the same batch are both queued,
                    // because neither is stored yet.
                    if (!DealFlowExists(flow.softid, flow.deal_no, flow.app_type, flow.pay_way))
                    {
                        softid = flow.softid;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_dealflow (");
                        strSql.Append("softid,deal_no,app_type,pay_way,branch_jg,jh,work_no,oper_id,start_time,end_time,coin_rate,fini_amt,up_amt,up_flag,jxc_date)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@work_no,@oper_id,@start_time,@end_time,@coin_rate,@fini_amt,@up_amt,@up_flag,@jxc_date)");
                        parameters = new[]{
                            new SqlParameter("@softid", SqlDbType.Int,4)   ,       
                            new SqlParameter("@deal_no", SqlDbType.VarChar,20),      
                            new SqlParameter("@app_type", SqlDbType.VarChar,2)  ,    
                            new SqlParameter("@pay_way", SqlDbType.VarChar,4),   
                            new SqlParameter("@branch_jg", SqlDbType.VarChar,6),    
                            new SqlParameter("@jh", SqlDbType.VarChar,2),     
                            new SqlParameter("@work_no", SqlDbType.VarChar,1),     
                            new SqlParameter("@oper_id", SqlDbType.VarChar,4),     
                            new SqlParameter("@start_time", SqlDbType.DateTime),  
                            new SqlParameter("@end_time", SqlDbType.DateTime),    
                            new SqlParameter("@coin_rate", SqlDbType.Decimal,13),     
                            new SqlParameter("@fini_amt", SqlDbType.Decimal,13),    
                            new SqlParameter("@up_amt", SqlDbType.Decimal,13)  ,    
                            new SqlParameter("@up_flag", SqlDbType.VarChar,1),    
                            new SqlParameter("@jxc_date", SqlDbType.DateTime)};

                        // Unlike the pos_deal insert below, every field is copied straight from
                        // the flow model, up_flag included.
                        parameters[0].Value = flow.softid;
                        parameters[1].Value = flow.deal_no;  //交易编号 
                        parameters[2].Value = flow.app_type; //应用模块 
                        parameters[3].Value = flow.pay_way; //结算方式（支付方式）
                        parameters[4].Value = flow.branch_jg;//分店机构 
                        parameters[5].Value = flow.jh; //机号
                        parameters[6].Value = flow.work_no; //台班号 
                        parameters[7].Value = flow.oper_id; //操作员 
                        parameters[8].Value = flow.start_time; //柜台开始时间 
                        parameters[9].Value = flow.end_time; //结算时间
                        parameters[10].Value = flow.coin_rate;//汇率 
                        parameters[11].Value = flow.fini_amt; //销售额（折后） 
                        parameters[12].Value = flow.up_amt; //销售额（折前） 
                        parameters[13].Value = flow.up_flag; //上传标志 
                        parameters[14].Value = flow.jxc_date; //进销存日期

                        // Each command keeps the parameter array built for its own flow, so later
                        // flows do not overwrite earlier values.
                        sqlList.Add(new CommandInfo { Parameters = parameters, CommandText = strSql.ToString() });
                    }
                }
                foreach (pos_deal deals in dealUp.deals)
                {
                    // Set before the existence test, unlike in the flow loop, so even a deal that
                    // is skipped still decides which database the transaction uses.
                    softid = deals.softid;
                    // The key is softid, deal_no, jh_no and branch_no, the same columns the insert
                    // below fills.
                    if (!DealExists(deals.softid, deals.deal_no, deals.jh_no, deals.branch_no))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_deal(");
                        strSql.Append("softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@jh_no,@branch_no,@oper_id,@start_date,@work_amt,@end_date,@appr_flag,@appr_date)");
                        parameters = new[] {
					        new SqlParameter("@softid", SqlDbType.Int,11),
                            new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                            new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,20),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                            new SqlParameter("@start_date", SqlDbType.DateTime),
                            new SqlParameter("@work_amt", SqlDbType.Decimal,24),
                            new SqlParameter("@end_date", SqlDbType.DateTime),
                            new SqlParameter("@appr_flag", SqlDbType.VarChar,2),
                            new SqlParameter("@appr_date", SqlDbType.DateTime)};
                        decimal? work_amt = deals.work_amt;
                        parameters[0].Value = deals.softid;
                        parameters[1].Value = deals.deal_no;
                        parameters[2].Value = deals.jh_no;
                        parameters[3].Value = deals.branch_no; //分店地址
                        parameters[4].Value = deals.oper_id;
                        parameters[5].Value = deals.start_date;
                        parameters[6].Value = work_amt;
                        parameters[7].Value = deals.end_date; //结算时间
                        // appr_flag is always "0" for a new deal, and appr_date is not taken from
                        // the model either.
                        parameters[8].Value = "0";
                        parameters[9].Value = null;

                        sqlList.Add(new CommandInfo { Parameters = parameters, CommandText = strSql.ToString() });
                    }
                }
                // When both lists are empty or every row already exists, nothing is sent to the
                // database and the method reports success.
                if (sqlList == null || sqlList.Count <= 0)
                {
                    flag = true;
                    return flag;
                }
                // Returns true only when ToIntEx of the transaction result is above zero.
                flag = new DbHelper(softid.ToIntEx()).ExecuteSqlTran(sqlList).ToIntEx() > 0;
            }
            catch (Exception e)
            {
                // The exception is logged and then thrown again, so callers see the exception
                // rather than a false return value.
                flag = false;
                Log.WriteLog(typeof(QianTaiDangBan), e.ToString() + "       " + e.Message);
                throw e;
            }
            return flag;
        }

        /// <summary>
        /// 付款流水是否已存在
        /// </summary>
        private bool DealFlowExists(int softid, string deal_no, string app_type, string pay_way)
        {
            // Counts rows matching the four key columns on the database chosen by softid. Add's
            // insert fills these same columns from the same flow, so a flow stored once is found
            // and skipped on a later upload.
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int,4),
                new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                new SqlParameter("@app_type", SqlDbType.VarChar,2),
                new SqlParameter("@pay_way", SqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = deal_no;
            parameters[2].Value = app_type;
            parameters[3].Value = pay_way;
            return new DbHelper(softid).Exists("select count(1) from pos_dealflow where softid=@softid and deal_no=@deal_no and app_type=@app_type and pay_way=@pay_way", parameters);
        }

        /// <summary>
        /// 结算记录是否已存在
        /// </summary>
        private bool DealExists(int softid, string deal_no, string jh_no, string branch_no)
        {
            // Same pattern as DealFlowExists over pos_deal. deal_no and branch_no are bound as
            // VarChar 20 and jh_no as VarChar 2, the widths the insert in Add uses.
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int,4),
                new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                new SqlParameter("@branch_no", SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = deal_no;
            parameters[2].Value = jh_no;
            parameters[3].Value = branch_no;
            return new DbHelper(softid).Exists("select count(1) from pos_deal where softid=@softid and deal_no=@deal_no and jh_no=@jh_no and branch_no=@branch_no", parameters);
        }
    }
}
