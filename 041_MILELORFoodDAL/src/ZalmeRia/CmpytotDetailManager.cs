/*
 * Builds the SQL for bookkeeping sheet details in rp_cmpyacc_tot_detail. Add returns a
 * parameterized insert, while Delete and Update return plain SQL text for the caller to run in its
 * own transaction. Get joins the details to their master and to pos_cmpy_flow. Only Get touches
 * the database itself.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class CmpytotDetailManager : CmpytotDetailCommon, ICmpytotDetailManager, IDisposable
    {
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public CommandInfo Add(string sheet_no, rp_cmpyacc_tot_detail detail)
        {
            // softid comes from the detail but sheet_no comes from the argument, so the caller
            // decides which master the detail belongs to.
            string sql = @"INSERT INTO rp_cmpyacc_tot_detail (softid, sheet_no, voucher_no, flow_id, sheet_amt, pay_amt) 
                                                            VALUES (@softid,@sheet_no,@voucher_no,@flow_id,@sheet_amt,@pay_amt)";
            SqlParameter[] pars = {
                new SqlParameter("@softid",SqlDbType.Int,4),
                new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
                new SqlParameter("@voucher_no",SqlDbType.VarChar,30),
                new SqlParameter("@flow_id",SqlDbType.Int,4),
                new SqlParameter("@sheet_amt",SqlDbType.Decimal,13),                
                new SqlParameter("@pay_amt",SqlDbType.Decimal,13)
            };
            pars[0].Value = detail.softid;
            pars[1].Value = sheet_no;
            pars[2].Value = detail.voucher_no;
            pars[3].Value = detail.flow_id;
            pars[4].Value = detail.sheet_amt;            
            pars[5].Value = detail.pay_amt;            
            return new CommandInfo(sql, pars);
        }
        public string Delete(int softid, string sheet_no)
        {
            // The subquery matches only masters whose approve_flag is not '1', so the details of
            // an approved sheet are left in place. A master with a NULL approve_flag also fails
            // the test, since a comparison with NULL is not true. Quotes in sheet_no are doubled
            // before the number is placed in the text.
            return $@"delete from rp_cmpyacc_tot_detail  where softid={softid} 
                                and sheet_no=(select sheet_no from rp_cmpyacc_tot_master where softid={softid} and sheet_no='{sheet_no?.Replace("'", "''")}' and approve_flag!='1') ";
        }


        public List<rp_cmpyacc_tot_detail> Get(BookkeepingParam condition)
        {
            // The inner join to pos_cmpy_flow on voucher_no drops any detail whose voucher has no
            // flow row, and it adds the flow's cmpy_man to each detail.
            string sql = @"select b.*,c.cmpy_man from rp_cmpyacc_tot_master a,rp_cmpyacc_tot_detail b,pos_cmpy_flow c
                                 where a.softid = b.softid and a.sheet_no = b.sheet_no and b.softid=c.softid and b.voucher_no=c.sheet_no";
            StringBuilder sb = new StringBuilder();
            List<SqlParameter> pars = new List<SqlParameter>();
            sb.AppendFormat(" and a.softid={0}", condition.softid);
            // A given sheet_no is the only filter; cmpy_no, approval state and the date range
            // apply only when it is empty.
            if (!string.IsNullOrEmpty(condition.sheet_no))
            {
                sb.Append(" and a.sheet_no = @sheet_no");
                pars.Add(new SqlParameter("@sheet_no", condition.sheet_no));
            }
            else
            {
                if (!string.IsNullOrEmpty(condition.cmpy_no))
                {
                    // The IN list holds one parameter, so it matches a cmpy_no equal to the whole
                    // string: "A1,A2" matches neither A1 nor A2.
                    sb.Append(" and a.cmpy_no in(@cmpy_no)");
                    pars.Add(new SqlParameter("@cmpy_no", condition.cmpy_no));
                }
                if (!string.IsNullOrEmpty(condition.ApproveType))
                {
                    // A master with no approve_flag counts as '0' for this filter.
                    sb.Append(" and ISNULL(a.approve_flag,'0') = @approve_flag");
                    pars.Add(new SqlParameter("@approve_flag", condition.ApproveType));
                }
                // The upper bound is the start of the day after end_date and exclusive, so all of
                // end_date is included.
                sb.AppendFormat(" and a.approve_date >= '{0}' and a.approve_date < '{1}'", condition.begin_date.ToString("yyyy-MM-dd 00:00:00"), condition.end_date.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            }
            sql += Utils.ToStringEx(sb);
            var result = new DbHelper(condition.softid).QueryTable(sql, pars.ToArray());
            return ToModel(result);
        }

        public List<string> Update(rp_cmpyacc_tot_detail item)
        {
            StringBuilder sql = new StringBuilder();
            List<string> Cmds = new List<string>();
            sql.AppendFormat("update {0} set ","rp_cmpyacc_tot_detail");
            // pay_amt is formatted through GetSQLValue, like the other columns.
            sql.AppendFormat("pay_amt={0},", item.pay_amt.GetSQLValue());
            sql.AppendFormat("sheet_amt={0}", item.sheet_amt.GetSQLValue());
            // Rows are matched by softid and flow_id, not by sheet_no.
            sql.AppendFormat(" where softid ={0}", item.softid.GetSQLValue());
            sql.AppendFormat(" and flow_id ={0}", item.flow_id.GetSQLValue());
            Cmds.Add(Utils.ToStringEx(sql));
            // Each call also queues a statement that sets pay_amt to zero on every row of the
            // softid where it is null, not only on this item's row.
            string sql2 = $"update  {"rp_cmpyacc_tot_detail"} set pay_amt='{"0.00000000"}' WHERE softid={item.softid} and pay_amt is null";
            Cmds.Add(sql2);
            return Cmds;
        }
    }
}
