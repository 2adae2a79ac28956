/*
 * Reads and writes point-of-sale shift records in a local SQLite database. These are the pos_deal
 * rows that open and close a shift, the pos_dealflow settlement rows written when a shift is
 * handed over, and the sales, payment and member-card totals reported for a shift. Each method
 * builds its SQL in a StringBuilder, binds named SQLiteParameter values and runs the statement
 * through its own DbHelperSQLite, opened in Write mode inside a using block, so no connection or
 * state is kept between calls. A shift counts as open while its end_date is null or empty. AddDeal
 * creates the row, Exists, GetDealNow and GetNoDealNow find open rows, and ChangeDeal sets
 * end_date and writes every flow row in one transaction. The report queries key on softid and
 * deal_no, and GetDealFlow returns the rows that ChangeDeal inserted.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;

using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    ///  班次表操作 
    /// </summary>
    public class DalDeal
    {
        #region 班次表操作
        /// <summary>
        /// Returns the oper_id of the pos_deal row with the latest start_date for this terminal and
        /// branch, whether that shift is open or closed, since no end_date filter is applied. The
        /// descending order puts the newest row first, and limit 0,1 (offset 0, count 1) keeps only
        /// that row.
        /// </summary>
        public string GetLastDealUser(string softid, string branchNo)
        {
            string dealUser = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select oper_id from pos_deal ");
                strSql.Append(" where softid=@softid and branch_no=@branch_no order by start_date desc  limit 0,1 ");

                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.String,30),
					new SQLiteParameter("@branch_no", DbType.String,20)};
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;

                // The helper exists only for this call and is disposed when the using block ends,
                // right after the single value has been read and converted.
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
                {
                    dealUser = db.GetSingle(strSql.ToString(), parameters).ToStringEx();
                }
            }
            catch (Exception excep)
            {
                // Any failure in building or running the query propagates to the caller without
                // being logged here, unlike DeleteDeal and ChangeDeal.
                throw excep;
            }
            return dealUser;
        }

        /// <summary>
        /// 增加班次信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddDeal(pos_deal model)
        {
            // Inserts one pos_deal row from model and returns true when the insert reports at
            // least one affected row. A row whose end_date is null or empty is an open shift for
            // Exists, GetDealNow and GetNoDealNow, and it stays that way until ChangeDeal writes a
            // non-empty end time.
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {

                try
                {
                    strSql.Append("insert into pos_deal(");
                    strSql.Append("softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@deal_no,@jh_no,@branch_no,@oper_id,@start_date,@work_amt,@end_date,@appr_flag,@appr_date)");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.String,30),
					new SQLiteParameter("@deal_no", DbType.String,20),
					new SQLiteParameter("@jh_no", DbType.String,2),
					new SQLiteParameter("@branch_no", DbType.String,20),
					new SQLiteParameter("@oper_id", DbType.String,4),
					new SQLiteParameter("@start_date", DbType.DateTime),
					new SQLiteParameter("@work_amt", DbType.Decimal,8),
					new SQLiteParameter("@end_date", DbType.DateTime),
					new SQLiteParameter("@appr_flag", DbType.String,2),
					new SQLiteParameter("@appr_date", DbType.DateTime)};


                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.deal_no;
                    parameters[2].Value = model.jh_no;
                    parameters[3].Value = model.branch_no;
                    parameters[4].Value = model.oper_id;
                    // start_date is stamped with the current time from DateTimeEx.GetNowLongDate,
                    // and no start value is taken from the model. As a result, GetLastDealUser and
                    // Exists order rows by the moment each one was inserted.
                    parameters[5].Value = DateTimeEx.GetNowLongDate;
                    parameters[6].Value = model.work_amt;
                    // end_date comes straight from the model, so leaving it null or empty is what
                    // makes the new row an open shift.
                    parameters[7].Value = model.end_date;
                    parameters[8].Value = model.appr_flag;
                    parameters[9].Value = model.appr_date;

                    // The affected-row count is converted with ToIntEx, so a count of 0 gives
                    // false rather than an exception.
                    result = db.ExecuteNonQuery(strSql.ToString(), parameters).ToIntEx() > 0;
                }
                catch (Exception excep)
                {
                    throw excep;
                }
            }
            return result;
        }

        /// <summary>
        /// 插入交班班次支付流水
        /// </summary>
        /// <returns></returns>
        public bool ChangeDeal(int softId, string dealNo, List<vip_infoResult> flowlist, decimal giveAmt, out decimal PayAmt, List<pos_payorderResult> tempList = null
            , string DealEndTime = ""
            , List<vip_infoResult> vippay = null
            , List<vip_infoResult> vipnopay = null)
        {

            // Closes shift dealNo and writes its settlement rows to pos_dealflow inside one
            // transaction. The rows are sale payment totals per pay_way, entries from the caller's
            // lists, a gift-return amount and member top-up totals, each tagged with its own
            // deal_type code and up_amt 0. PayAmt receives the pay_way "100" total from the first
            // sale query. Either every step commits and true is returned, or the transaction is
            // rolled back and the error is logged and rethrown.
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            DataTable dt = null;
            DataTable dt2 = null;
            SQLiteParameter[] parameters = null;
            // An out parameter must be assigned before the method can exit. PayAmt therefore
            // starts at 0 and stays 0 when the deal has no pay_way "100" total.
            PayAmt = 0;

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {

                try
                {
                    // Every read and write below runs on this transaction, so the totals read here
                    // and the flow rows written from them commit or roll back together with the
                    // end_date update.
                    db.BeginTransaction();

                    strSql = new StringBuilder();
                    // Sums pay_amt per pay_way over every pay row of this deal's sheets, joining
                    // master and pay rows on both sheet_no and softid. The sum is returned as text
                    // and turned back into a decimal with ToDecimal when it is inserted. Example:
                    // two sheets paid 30 and 20 with pay_way "100" give one row with pay_way "100"
                    // and pay_amt 50.
                    strSql.Append(" select cast(sum(b.pay_amt) as varchar(100)) as pay_amt, ");
                    strSql.Append(" deal_no, ");
                    strSql.Append(" a.softid , ");
                    strSql.Append(" b.pay_way as pay_way ");
                    strSql.Append(" from pos_v_master a,pos_v_pay b   ");
                    strSql.Append(" where a.sheet_no=b.sheet_no   ");
                    strSql.Append(" and a.softid=b.softid ");

                    strSql.Append(" and a.deal_no=@deal_no   ");
                    // softId is an int written directly into the SQL text, while deal_no is bound
                    // as a named parameter.
                    strSql.AppendFormat(@" and a.softid={0}", softId);


                    // Pay rows with pay_type 04, 05 or 06 are left out here. The 04 and 05 rows
                    // are totalled separately in the second query, and 06 rows appear in neither
                    // sale query.
                    strSql.Append(" and b.pay_type!='04' and b.pay_type!='05' and b.pay_type!='06'");
                    strSql.Append(" group by  deal_no,a.softid,b.pay_way; ");

                    parameters = new SQLiteParameter[]{
					new SQLiteParameter("@deal_no", DbType.String,50)};
                    parameters[0].Value = dealNo;

                    dt = db.ExecuteDataTable(strSql.ToStringEx(), parameters);

                    #region 更新班次结束日期



                    // end_date is set to DealEndTime exactly as passed. With the default empty
                    // string the row keeps end_date = '', which Exists, GetNoDealNow and
                    // GetDealNow still treat as open and GetDealOffList and GetDealOff leave out.
                    strSql = new StringBuilder();
                    strSql.Append("update pos_deal set ");
                    strSql.Append(" end_date=@end_date");
                    // Only deal_no is matched, not softid, so every pos_deal row carrying this
                    // number receives the same end_date.
                    strSql.Append(" where deal_no=@deal_no  ");

                    parameters = new SQLiteParameter[]{
					new SQLiteParameter("@end_date", DbType.DateTime),
					new SQLiteParameter("@deal_no", DbType.String,50)
                      
					};
                    parameters[0].Value = DealEndTime;

                    parameters[1].Value = dealNo;

                    db.ExecuteNonQuery(strSql.ToString(), parameters);

                    #endregion



                    // Writes one pos_dealflow row per pay_way total from the first query, tagged
                    // deal_type "01". Nothing in this method deletes earlier pos_dealflow rows for
                    // dealNo, so a second call for the same deal adds another full set alongside
                    // the first.
                    foreach (DataRow rows in dt.Rows)
                    {
                        #region 重新插入班次支付流水记录
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_dealflow(");
                        strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                        parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,11),
					new SQLiteParameter("@deal_no", DbType.String,20),
					new SQLiteParameter("@deal_type", DbType.String,2),
					new SQLiteParameter("@pay_way", DbType.String,3),
					new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                        parameters[0].Value = softId;
                        parameters[1].Value = dealNo;
                        parameters[2].Value = "01";
                        parameters[3].Value = rows["pay_way"].ToStringEx();
                        parameters[4].Value = rows["pay_amt"].ToDecimal();
                        // up_amt is written as 0 in every row this method inserts, in every block
                        // below as well.
                        parameters[5].Value = 0;
                        db.ExecuteNonQuery(strSql.ToString(), parameters);
                        //增加应收款
                        if (rows["pay_way"].ToStringEx() == "100")
                        {
                            // The query groups by pay_way for one deal and softid, so at most one
                            // row has pay_way "100" and this assignment happens at most once.
                            PayAmt = rows["pay_amt"].ToDecimal();
                        }
                        #endregion

                    }

                    #region 第一种保存方式
                    // Uses the same join as the first query but keeps only pay_type 04 and 05, and
                    // each pay_way total becomes a deal_type "04" row. GetMLAmt sums these same
                    // pay rows without splitting them by pay_way.
                    strSql = new StringBuilder();
                    strSql.Append(" select cast(sum(b.pay_amt) as varchar(100)) as pay_amt, ");
                    strSql.Append(" deal_no, ");
                    strSql.Append(" a.softid , ");
                    strSql.Append(" b.pay_way as pay_way ");
                    strSql.Append(" from pos_v_master a,pos_v_pay b   ");
                    strSql.Append(" where a.sheet_no=b.sheet_no   ");
                    strSql.Append(" and a.softid=b.softid ");

                    strSql.Append(" and a.deal_no=@deal_no   ");
                    strSql.AppendFormat(@" and a.softid={0}", softId);

                    strSql.Append(" and b.pay_type in('04','05')");
                    strSql.Append(" group by  deal_no,a.softid,b.pay_way; ");

                    parameters = new SQLiteParameter[]{
					new SQLiteParameter("@deal_no", DbType.String,50)};
                    parameters[0].Value = dealNo;

                    // dt2 is reused later for the member top-up query. This table is fully
                    // consumed by the loop below before that reassignment.
                    dt2 = db.ExecuteDataTable(strSql.ToStringEx(), parameters);

                    foreach (DataRow rows in dt2.Rows)
                    {
                        #region 重新插入班次支付流水记录
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_dealflow(");
                        strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                        parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,11),
					new SQLiteParameter("@deal_no", DbType.String,20),
					new SQLiteParameter("@deal_type", DbType.String,2),
					new SQLiteParameter("@pay_way", DbType.String,3),
					new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                        parameters[0].Value = softId;
                        parameters[1].Value = dealNo;
                        parameters[2].Value = "04";
                        parameters[3].Value = rows["pay_way"].ToStringEx();
                        parameters[4].Value = rows["pay_amt"].ToDecimal();
                        parameters[5].Value = 0;
                        db.ExecuteNonQuery(strSql.ToString(), parameters);
                        #endregion

                    }
                    #endregion

                    #region 插入破零付
                    // tempList entries are copied as given with deal_type "06", with pay_way
                    // passed through ToStringEx and pay_amt through ToDecimal. A null or empty
                    // list writes nothing.
                    if (tempList != null && tempList.Count > 0)
                    {
                        foreach (var rows in tempList)
                        {
                            #region 重新插入班次支付流水记录
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_dealflow(");
                            strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                            parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                            parameters[0].Value = softId;
                            parameters[1].Value = dealNo;
                            parameters[2].Value = "06";
                            parameters[3].Value = rows.pay_way.ToStringEx();
                            parameters[4].Value = rows.pay_amt.ToDecimal();
                            parameters[5].Value = 0;
                            db.ExecuteNonQuery(strSql.ToString(), parameters);
                            #endregion

                        }
                    }
                    #endregion
                    #region 储值卡充值
                    // vippay?.Count yields null for a null list, and null > 0 is false, so a null
                    // list skips the block just like an empty one. Each entry becomes a deal_type
                    // "08" row built from its pay_way and spare_cash.
                    if (vippay?.Count > 0)
                    {
                        foreach (var rows in vippay)
                        {
                            #region 重新插入班次支付流水记录
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_dealflow(");
                            strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                            parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                            parameters[0].Value = softId;
                            parameters[1].Value = dealNo;
                            parameters[2].Value = "08";
                            // Unlike the tempList block, pay_way and spare_cash are assigned
                            // without conversion, so the parameters receive the values in their
                            // own types.
                            parameters[3].Value = rows.pay_way;
                            parameters[4].Value = rows.spare_cash;
                            parameters[5].Value = 0;
                            db.ExecuteNonQuery(strSql.ToString(), parameters);
                            #endregion

                        }
                    }
                    #endregion
                    #region 销卡退卡
                    // Follows the same pattern as the vippay block but uses deal_type "09". A null
                    // or empty vipnopay writes nothing.
                    if (vipnopay?.Count > 0)
                    {
                        foreach (var rows in vipnopay)
                        {
                            #region 重新插入班次支付流水记录
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_dealflow(");
                            strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                            parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                            parameters[0].Value = softId;
                            parameters[1].Value = dealNo;
                            parameters[2].Value = "09";
                            parameters[3].Value = rows.pay_way;
                            parameters[4].Value = rows.spare_cash;
                            parameters[5].Value = 0;
                            db.ExecuteNonQuery(strSql.ToString(), parameters);
                            #endregion

                        }
                    }
                    #endregion

                    #region 备用金
                    // flowlist entries become deal_type "02" rows built from pay_way and
                    // spare_cash. The list is checked for null first, so passing null is accepted.
                    if (flowlist != null && flowlist.Count > 0)
                    {
                        foreach (var rows in flowlist)
                        {
                            #region 重新插入班次支付流水记录
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_dealflow(");
                            strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                            parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                            parameters[0].Value = softId;
                            parameters[1].Value = dealNo;
                            parameters[2].Value = "02";
                            parameters[3].Value = rows.pay_way;
                            parameters[4].Value = rows.spare_cash;
                            parameters[5].Value = 0;
                            db.ExecuteNonQuery(strSql.ToString(), parameters);
                            #endregion

                        }
                    }
                    #endregion
                    #region 赠送返还


                    // Writes a single deal_type "03" row with an empty pay_way carrying giveAmt. A
                    // zero or negative amount writes no row at all.
                    if (giveAmt > 0)//如果有赠送存储卡，存在金额返还
                    {
                        #region 重新插入班次支付流水记录
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_dealflow(");
                        strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                        parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                        parameters[0].Value = softId;
                        parameters[1].Value = dealNo;
                        parameters[2].Value = "03";
                        parameters[3].Value = "";
                        parameters[4].Value = giveAmt;
                        parameters[5].Value = 0;
                        db.ExecuteNonQuery(strSql.ToString(), parameters);
                        #endregion


                    }

                    #endregion
                    #region 会员充值


                    // Sums pos_t_vip_pay amounts with pay_type '03' per pay_way for this deal and
                    // softid, and each total becomes a deal_type "07" row. This is the same table
                    // that GetVipPayFlow, GetVipFullAmt and GetVipGiveAmt read.
                    strSql = new StringBuilder();
                    strSql.Append(" select cast(sum(pay_amt) as varchar(100)) as pay_amt, ");
                    strSql.Append(" deal_no,  pay_way ");
                    strSql.Append(" from pos_t_vip_pay ");
                    strSql.Append(" where deal_no=@deal_no ");
                    strSql.AppendFormat(" and softid={0}", softId);
                    strSql.Append(" and pay_type ='03'");
                    strSql.Append(" group by  deal_no,softid,pay_way; ");

                    parameters = new SQLiteParameter[]{
					new SQLiteParameter("@deal_no", DbType.String,50)};
                    parameters[0].Value = dealNo;

                    dt2 = db.ExecuteDataTable(strSql.ToStringEx(), parameters);

                    foreach (DataRow rows in dt2.Rows)
                    {
                        #region 重新插入班次支付流水记录
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_dealflow(");
                        strSql.Append("softid,deal_no,deal_type,pay_way,pay_amt,up_amt)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@deal_no,@deal_type,@pay_way,@pay_amt,@up_amt)");
                        parameters = new SQLiteParameter[]{
					        new SQLiteParameter("@softid", DbType.Int32,11),
					        new SQLiteParameter("@deal_no", DbType.String,20),
					        new SQLiteParameter("@deal_type", DbType.String,2),
					        new SQLiteParameter("@pay_way", DbType.String,3),
					        new SQLiteParameter("@pay_amt", DbType.Decimal,24),
					        new SQLiteParameter("@up_amt", DbType.Decimal,24)};
                        parameters[0].Value = softId;
                        parameters[1].Value = dealNo;
                        parameters[2].Value = "07";
                        parameters[3].Value = rows["pay_way"].ToStringEx();
                        parameters[4].Value = rows["pay_amt"].ToDecimal();
                        parameters[5].Value = 0;
                        db.ExecuteNonQuery(strSql.ToString(), parameters);
                        #endregion

                    }
                    #endregion
                    // The commit is reached only after every statement above has succeeded. If any
                    // one throws, control jumps to the catch and nothing from this call persists,
                    // including the end_date update.
                    db.CommitTransaction();
                    result = true;
                }
                catch (Exception excep)
                {
                    result = false;
                    // The rollback runs before logging and rethrowing, so the caller receives the
                    // exception only after the database is back in its earlier state.
                    db.RollbackTransaction(); Log.WriteLog(typeof(DalDeal), excep); throw excep;

                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the shift row that matches all four keys. Failures are logged and then
        /// rethrown to the caller. pos_dealflow rows are left in place.
        /// </summary>
        public void DeleteDeal(int softid, string jh_no, string branch_no, string dealNo)
        {
            try
            {
                // All four keys must match for a row to be deleted. When none does, the statement
                // affects no rows, and nothing signals this because the affected count is
                // discarded.
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
                {
                    strSql.Append(" delete from pos_deal ");
                    strSql.Append(" where softid=@softid and jh_no=@jh_no and branch_no=@branch_no and deal_no=@deal_no ");

                    SQLiteParameter[] parameters ={
					new SQLiteParameter("@softid", DbType.String,30),
					new SQLiteParameter("@jh_no", DbType.String,2),
					new SQLiteParameter("@branch_no", DbType.String,20),
					new SQLiteParameter("@deal_no", DbType.String,20)};

                    parameters[0].Value = softid;
                    parameters[1].Value = jh_no;
                    parameters[2].Value = branch_no;
                    parameters[3].Value = dealNo;

                    db.ExecuteNonQuery(strSql.ToStringEx(), parameters);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(GetType(), exp);
                // throw; rethrows the caught exception with its original stack trace after it has
                // been logged.
                throw;
            }
        }
        #endregion

        #region 班次状态查询
        /// <summary>
        /// 查询是否有当前班次
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="jh_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public string Exists(string softid, string jh_no, string branch_no, string operId = "")
        {
            // Returns the deal_no of an open pos_deal row (end_date null or empty) for this
            // terminal number and branch, optionally limited to one operator. Ascending start_date
            // puts the earliest-started open row first, so that is the row the single-value read
            // sees when several shifts are open.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select deal_no from pos_deal");
                strSql.Append(" where softid=@softid   and jh_no=@jh_no and branch_no=@branch_no  and (end_date='' or end_date is null) ");
                // The oper_id clause is appended only when operId is non-empty. @operId is still
                // bound below and is simply not referenced by the SQL in that case.
                if (!string.IsNullOrEmpty(operId))
                {
                    strSql.Append(" and oper_id=@operId ");
                }
                strSql.Append(" order by start_date");

                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.String,30),
					new SQLiteParameter("@jh_no", DbType.String,2),
					new SQLiteParameter("@branch_no", DbType.String,20),
                    new SQLiteParameter("@operId", DbType.String,4)};
                parameters[0].Value = softid;
                parameters[1].Value = jh_no;
                parameters[2].Value = branch_no;
                parameters[3].Value = operId;
                // The value is converted inside the using block, so it is read before the helper
                // is disposed.
                return db.GetSingle(strSql.ToStringEx(), parameters).ToStringEx();
            }
        }


        /// <summary>
        /// Lists every open pos_deal row for softid across all terminal numbers and branches,
        /// oldest and newest alike, in no particular order. softid is formatted into the SQL text.
        /// </summary>
        public DataTable GetNoDealNow(int softid, string operId)
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select deal_no,jh_no,branch_no,oper_id,start_date,work_amt from pos_deal ");
                strSql.Append(string.Format(" where softid={0} and (end_date='' or end_date is null)", softid));
                return db.ExecuteDataTable(strSql.ToStringEx());
            }
        }

        /// <summary>
        /// Returns at most one row (limit 0,1): the pos_deal row for dealNo while it is still open.
        /// Once end_date holds a non-empty value, no row comes back.
        /// </summary>
        public DataTable GetDealNow(int softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select deal_no,jh_no,branch_no,oper_id,start_date,work_amt from pos_deal ");
                strSql.Append(" where softid=@softid   and deal_no=@deal_no and (end_date='' or end_date is null)  limit 0,1");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// 已关闭的班次 of this terminal, latest first (042 FrmDealOffList)
        /// </summary>
        public DataTable GetDealOffList(int softid)
        {
            // end_date<>'' evaluates to NULL rather than true when end_date is null, so rows with
            // a null end_date are excluded along with empty ones. Only rows with a non-empty
            // end_date, such as those ChangeDeal writes when given an end time, are listed, newest
            // end_date first.
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                string strSql = "select * from pos_deal where softid=@softid and (end_date<>'') order by end_date desc";
                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30)
                    };
                parameters[0].Value = softid;
                return db.ExecuteDataTable(strSql, parameters);
            }
        }

        //获取关闭的班次
        public DataTable GetDealOff(int softid, string dealNo)
        {
            // Applies the same closed-row test as GetDealOffList, but for a single dealNo, so an
            // open deal yields no rows. select * returns every pos_deal column, unlike the fixed
            // column list in GetDealNow.
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select *  from pos_deal ");
                strSql.Append(" where softid=@softid   and deal_no=@deal_no and (end_date<>'')");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }


        #endregion


        #region 获取班次交易数据

        /// <summary>
        /// Reads back the pos_dealflow rows that ChangeDeal wrote for this deal, and deal_type
        /// identifies which of its blocks produced each row. Amounts are cast to text in SQL, so
        /// callers convert pay_amt and up_amt from strings, and up_amt is always 0 for rows written
        /// by ChangeDeal.
        /// </summary>
        public DataTable GetDealFlow(int softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select softid,deal_no,deal_type,pay_way,cast(pay_amt as varchar(100)) as pay_amt,cast(up_amt as varchar(100)) as up_amt from pos_dealflow ");
                strSql.Append(" where softid=@softid and deal_no=@deal_no ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.Int32,4),
					    new SQLiteParameter("@deal_no", DbType.String,20)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }

        /// <summary>
        /// Reads per-deal totals from the pos_v_deal_sum view: real and original amounts by pay_way
        /// and sheet_type, with all three returned as text. Parameters are bound by name, so their
        /// order in the array, deal_no first here, does not matter.
        /// </summary>
        public DataTable GetDealOffSum(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(realamt as varchar(100)) as realamt,cast(orgamt as varchar(100)) as orgamt,cast(pay_way as varchar(100)) as pay_way,sheet_type  from  pos_v_deal_sum ");
                strSql.Append(" where  deal_no=@deal_no");
                strSql.Append(" and  softid=@softid");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// Uses the same filter as GetDealOffSum but reads pos_v_dealdetail_sum. pay_way is not
        /// selected, so the rows carry only the amounts and sheet_type.
        /// </summary>
        public DataTable GetDealOffDetailSum(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(realamt as varchar(100)) as realamt,cast(orgamt as varchar(100)) as orgamt,sheet_type  from  pos_v_dealdetail_sum ");
                strSql.Append(" where  deal_no=@deal_no");
                strSql.Append(" and  softid=@softid");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// Payment-side totals from pos_v_dealpay_sum: payamt by pay_way and sheet_type, with
        /// payamt returned as text.
        /// </summary>
        public DataTable GetDealOffPaySum(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(payamt as varchar(100)) as payamt,pay_way,sheet_type  from  pos_v_dealpay_sum ");
                strSql.Append(" where  deal_no=@deal_no");
                strSql.Append(" and  softid=@softid");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }

        /// <summary>
        /// 小清单-商品明细
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public DataTable GetDealOffItemSum(int softId, string dealNo, string cls_no = "", bool IsGiveItemOnlyRow = false)
        {
            // Builds per-item sale totals for the deal over sheet types 11 and 31. The inner query
            // sums real_amt and sub_qty per item, and also per sell_way when IsGiveItemOnlyRow is
            // true. The outer join back to pos_v_detail on softid and item_id repeats each
            // aggregate once per matching detail line, and distinct collapses those copies back to
            // one row.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {

                // With this flag set, sell_way is part of the grouping and the output, so an item
                // sold two ways yields two rows with separate totals.
                if (IsGiveItemOnlyRow)//如果赠品只显示一条数据
                {
                    strSql.Append(" select distinct aa.softid, cast(pay_amt as varchar(100)) as pay_amt,aa.item_id,aa.sell_way,cast( aa.sub_qty as varchar(100)) as sub_qty from ");
                    strSql.Append("   ( select  c.softid,sum(c.real_amt) as pay_amt,c.item_id, c.sell_way,sum(c.sub_qty)as sub_qty");
                    strSql.Append(" from pos_v_master a,pos_v_detail c  ");
                    strSql.Append(" where    a.softid=c.softid and    a.sheet_no=c.sheet_no ");
                    strSql.Append(" and a.softid=@softid and deal_no=@deal_no  and a.sheet_type in('11','31') ");
                    if (!string.IsNullOrWhiteSpace(cls_no))
                    {
                        #region
                        // The cls_no filter depends on a global print setting. When the
                        // small-class option is on, cls_no must match exactly, and otherwise only
                        // the first two characters of the detail's class are compared. Example:
                        // cls_no "01" matches detail classes "0101" and "0199" under the prefix
                        // rule, but only "01" itself under the exact rule.
                        if (SysPara.Instance.setupPrintPageSet.IsDealOffShowSmallCls)
                        {
                            strSql.Append(" and c.cls_no=@cls_no");
                        }
                        else
                        {
                            strSql.Append(" and substr(c.cls_no,1,2)=@cls_no");
                        }
                        #endregion
                    }

                    // The outer join is not limited to this deal, but it only duplicates rows. The
                    // aggregate values stay unchanged and distinct removes the duplicates.
                    strSql.Append(" group by  c.softid, c.item_id, c.sell_way )aa  ,pos_v_detail cc where  aa.softid=cc.softid and  aa.item_id=cc.item_id");
                }
                else
                {
                    // Without the flag the grouping is by item only, so sales of one item under
                    // different sell_way values are summed into a single row.
                    strSql.Append(" select distinct aa.softid, cast(pay_amt as varchar(100)) as pay_amt,aa.item_id,cast( aa.sub_qty as varchar(100)) as sub_qty from ");
                    strSql.Append("   ( select  c.softid,sum(c.real_amt) as pay_amt,c.item_id,sum(c.sub_qty)as sub_qty");
                    strSql.Append(" from pos_v_master a,pos_v_detail c  ");
                    strSql.Append(" where    a.softid=c.softid and    a.sheet_no=c.sheet_no ");
                    strSql.Append(" and a.softid=@softid and deal_no=@deal_no  and a.sheet_type in('11','31') ");
                    if (!string.IsNullOrWhiteSpace(cls_no))
                    {
                        #region
                        if (SysPara.Instance.setupPrintPageSet.IsDealOffShowSmallCls)
                        {
                            strSql.Append(" and c.cls_no=@cls_no");
                        }
                        else
                        {
                            strSql.Append(" and substr(c.cls_no,1,2)=@cls_no");
                        }
                        #endregion
                    }

                    strSql.Append(" group by  c.softid, c.item_id )aa  ,pos_v_detail cc where  aa.softid=cc.softid and  aa.item_id=cc.item_id");
                }
                // @cls_no is bound whether or not a cls_no clause was appended above. With an
                // empty cls_no no clause exists, and every class is included.
                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32),
                        new SQLiteParameter("@cls_no", DbType.String)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softId;
                parameters[2].Value = cls_no;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// Totals real_amt and sub_qty per goods class for the deal's type 11 and 31 sheets, with
        /// the level chosen by the small-class setting. When the option is on, rows are per full
        /// cls_no, and when it is off, cls_no is replaced by its two-character prefix. Example:
        /// details in class "0101" (amount 10) and "0102" (amount 5) give one row "01" with 15 when
        /// the option is off, and two rows when it is on.
        /// </summary>
        public DataTable GetDealOffClsNoSum(int softId, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {

                strSql.Append("  select distinct cast(sum(c.real_amt) as varchar(100)) as pay_amt,");
                if (SysPara.Instance.setupPrintPageSet.IsDealOffShowSmallCls)
                {
                    strSql.Append("cls_no,");
                }
                else
                {
                    strSql.Append("substr(c.cls_no,1,2) as cls_no,");
                }

                strSql.Append("cast(sum(c.sub_qty) as varchar(100))as sub_qty ");
                strSql.Append("  from pos_v_master a,pos_v_detail c");
                strSql.Append("  where a.softid=c.softid and a.sheet_no=c.sheet_no  ");
                strSql.Append("  and a.softid=@softid and deal_no=@deal_no  and a.sheet_type in('11','31') ");
                if (SysPara.Instance.setupPrintPageSet.IsDealOffShowSmallCls)
                {
                    // Grouping by the prefix as well as the full cls_no produces the same groups
                    // as cls_no alone, since equal cls_no values always share a prefix.
                    strSql.Append("  group by substr(c.cls_no,1,2),c.cls_no ");
                }
                else
                {
                    strSql.Append("  group by substr(c.cls_no,1,2) ");

                }
                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softId;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// Produces per-salesperson totals for the deal's type 11 and 31 sheets. A null sale_man is
        /// folded into '' by ifnull in both the grouping and the join back, so unassigned lines
        /// form one group. sub_count is count(a.sheet_no) over the joined detail lines, so a sheet
        /// with three lines for the same person adds 3, not 1.
        /// </summary>
        public DataTable GetDealOffSaleSum(int softId, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {

                strSql.Append(" select distinct aa.softid, cast(pay_amt as varchar(100)) as pay_amt,aa.sale_man,cast( aa.sub_qty as varchar(100)) as sub_qty,cast( aa.sub_count as varchar(100)) as sub_count from ");
                strSql.Append("   ( select  c.softid,sum(c.real_amt) as pay_amt,ifnull(sale_man,'') as sale_man,sum(c.sub_qty) as sub_qty,count(a.sheet_no) as sub_count");
                strSql.Append(" from pos_v_master a,pos_v_detail c  ");
                strSql.Append(" where    a.softid=c.softid and    a.sheet_no=c.sheet_no  ");
                strSql.Append(" and a.softid=@softid and deal_no=@deal_no  and a.sheet_type in('11','31') ");
                // The join back to pos_v_detail cc only duplicates each aggregate row, and
                // distinct removes those duplicates without changing any total.
                strSql.Append(" group by  c.softid, ifnull(c.sale_man,''))aa  ,pos_v_detail cc where  aa.softid=cc.softid and  aa.sale_man=ifnull(cc.sale_man,'')");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softId;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }

        /// <summary>
        /// Counts the distinct sale sheets of the deal (types 11 and 31) that have at least one
        /// detail line for sale_man. Because sheet_no is in the inner grouping, the inner query
        /// yields one row per sheet, and count(1) counts those rows. Example: sheet A with two
        /// lines and sheet B with one line for the same person give 2. Passing '' counts sheets
        /// whose lines have a null or empty sale_man.
        /// </summary>
        public int GetSaleTotalBySaleMan(int softid, string dealNo, string sale_man)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select count(1) from (");
                strSql.Append("select distinct  a.sheet_no from pos_v_master a , pos_v_detail c where a.softid=c.softid and    a.sheet_no=c.sheet_no   ");
                strSql.Append(" and a.softid=@softid and deal_no=@dealNo  and a.sheet_type in('11','31') and ifnull(c.sale_man,'')=@sale_man");
                strSql.Append(" group by  c.softid, ifnull(c.sale_man,'') ,a.sheet_no ) aa");
                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@dealNo", DbType.String,50),
                        new SQLiteParameter("@sale_man", DbType.String,50)
                    };
                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                parameters[2].Value = sale_man;
                return db.GetSingle(strSql.ToStringEx(), parameters).ToIntEx();
            }
        }
        /// <summary>
        /// Counts the deal's master sheets of type 11 or 31 and returns the helper's raw value,
        /// leaving conversion to the caller.
        /// </summary>
        public object GetSaleTotal(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select count(1) as total from  pos_v_master ");
                strSql.Append(" where  softid=@softid   and deal_no=@deal_no and sheet_type in('11','31') ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.GetSingle(strSql.ToStringEx(), parameters);
            }
        }

        /// <summary>
        /// Sums pay_amt over the deal's pay rows with pay_type 04 or 05, the same rows ChangeDeal
        /// totals per pay_way into deal_type "04" flow rows. SQL SUM over no rows is NULL, so when
        /// no such payments exist the returned object holds no number.
        /// </summary>
        public object GetMLAmt(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(sum(a.pay_amt) as varchar(100)) as  pay_amt from pos_v_pay a,pos_v_master b  ");
                strSql.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no and b.softid=@softid and b.deal_no=@deal_no and (a.pay_type='04' or a.pay_type='05') ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.GetSingle(strSql.ToStringEx(), parameters);

            }
        }
        /// <summary>
        /// 获取输入支付
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public DataTable GetDealOffyfPaySum(string softid, string dealNo)
        {
            // Uses the same filter and columns as GetDealOffPaySum but reads the
            // pos_v_dealyfpay_sum view.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(payamt as varchar(100)) as payamt,pay_way,sheet_type  from  pos_v_dealyfpay_sum ");
                strSql.Append(" where  deal_no=@deal_no");
                strSql.Append(" and  softid=@softid");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@softid", DbType.Int32)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        //会员充值
        public DataTable GetVipRePayFlow(string softid, string dealNo, string pay_type = "01")
        {
            // Lists the pos_t_vip_repay rows for the deal with the given pay_type (default "01")
            // without aggregating them. Unlike most queries here, pay_amt is returned uncast.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select  pay_name,pay_way, pay_amt ");
                strSql.Append(" from pos_t_vip_repay where softid=@softid  and deal_no=@deal_no  and pay_type = @pay_type ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
					    new SQLiteParameter("@softid", DbType.Int32),
                        new SQLiteParameter("@pay_type", DbType.String)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                parameters[2].Value = pay_type;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }
        //储值卡销售
        public DataTable GetVipPayFlow(string softid, string dealNo, string pay_type = "01")
        {
            // Works like GetVipRePayFlow but reads pos_t_vip_pay, the table whose pay_type '03'
            // rows ChangeDeal totals into deal_type "07" flow rows.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select  pay_name,pay_way, pay_amt ");
                strSql.Append(" from pos_t_vip_pay where softid=@softid  and deal_no=@deal_no  and pay_type = @pay_type ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50),
					    new SQLiteParameter("@softid", DbType.Int32),
                        new SQLiteParameter("@pay_type", DbType.String)
                    };

                parameters[0].Value = dealNo;
                parameters[1].Value = softid;
                parameters[2].Value = pay_type;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }

        //付款金额vip_amt
        public object GetVipFullAmt(string softid, string dealNo, string pay_type = "01")
        {
            // Sums pos_t_vip_pay amounts for one pay_type (default "01") and casts the result to
            // text. When no row matches, the sum is NULL.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(sum(pay_amt) as varchar(100)) as  pay_amt from pos_t_vip_pay ");
                strSql.Append(" where softid=@softid and deal_no=@deal_no and  pay_type =@pay_type ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
                        new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@pay_type", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                parameters[2].Value = pay_type;
                return db.GetSingle(strSql.ToStringEx(), parameters);
            }
        }

        //赠送金额
        public object GetVipGiveAmt(string softid, string dealNo)
        {
            // Computes the same sum as GetVipFullAmt, with pay_type fixed to '02' in the SQL
            // instead of being passed as a parameter.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(sum(pay_amt) as varchar(100)) as  pay_amt from pos_t_vip_pay ");
                strSql.Append(" where softid=@softid and deal_no=@deal_no and pay_type='02' ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.GetSingle(strSql.ToStringEx(), parameters);
            }
        }

        /// <summary>
        /// Sums the stored pay_count column rather than counting rows, so each matching row
        /// contributes its own recorded count.
        /// </summary>
        public object GetVipFlowCount(string softid, string dealNo, string pay_type = "01")
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select cast(sum(pay_count) as varchar(100)) as  pay_count from pos_t_vip_pay ");
                strSql.Append(" where softid=@softid and deal_no=@deal_no and pay_type =@pay_type");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
                        new SQLiteParameter("@deal_no", DbType.String,50),
                        new SQLiteParameter("@pay_type", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                parameters[2].Value = pay_type;
                return db.GetSingle(strSql.ToStringEx(), parameters);
            }
        }
        /// <summary>
        /// Groups the deal's detail lines by item and by the discount ratio real_amt/org_amt.
        /// Multiplying by 1.0 forces real division, because in SQLite two integers divide to an
        /// integer. Example: real 8 against org 10 gives zk_rate 0.8, and sum_qty adds
        /// unit_pack*sub_qty. Grouping uses the unrounded ratio, so ratios 0.801 and 0.804 form two
        /// rows that both show 0.8. A line with org_amt 0 divides by zero, which SQLite evaluates
        /// to NULL.
        /// </summary>
        public DataTable GetZkSales(string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select item_name,round((real_amt*1.0/org_amt),2) as zk_rate,sum(real_amt*1.00) as sum_amt,item_id,sum(unit_pack*sub_qty) as sum_qty ");
                // Sheets are selected by deal_no alone, with no softid or sheet_type condition,
                // unlike the other sale queries in this class.
                strSql.Append("from pos_v_detail where sheet_no in (SELECT sheet_no from pos_v_master where deal_no=@deal_no) ");
                strSql.Append("GROUP BY item_id,(real_amt*1.0/org_amt) ORDER BY (real_amt*1.0/org_amt);");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = dealNo;
                return db.ExecuteDataTable(strSql.ToStringEx(), parameters);
            }
        }

        public object GetSaleSumTotal(string softid, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Write))
            {
                strSql.Append("select  SUM(sub_qty) total from pos_v_detail  where softid=@softid  and sheet_no in ( select sheet_no from  pos_v_master ");
                strSql.Append(" where  softid=@softid   and deal_no=@deal_no and sheet_type in('11','31')) ");

                SQLiteParameter[] parameters = {
					    new SQLiteParameter("@softid", DbType.String,30),
					    new SQLiteParameter("@deal_no", DbType.String,50)
                    };

                parameters[0].Value = softid;
                parameters[1].Value = dealNo;
                return db.GetSingle(strSql.ToStringEx(), parameters);
            }
        }
        #endregion
    }
}
