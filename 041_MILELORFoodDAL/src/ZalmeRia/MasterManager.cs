/*
 * Reads and writes pos_master sale-sheet header rows, always scoped by softid and mostly also by
 * sheet_no. Most write methods only build a CommandInfo holding SQL text and parameters for the
 * caller to execute later. UpdatePayAmt, UpdateFreeAmt, UpdateReturn and the readers instead run
 * at once through a DbHelper created from softid. Add(master, time), Update and UpdateDisPrc
 * compute header amounts inside SQL from the pos_detail rows present when the command executes.
 * sign_time works as a version stamp: Add(master, time), Back, Update, UpdateDisPrc and
 * UpdateFreeAmt write a fresh JsonHelp.GetTimeStamp value, and Update and UpdateDisPrc only change
 * the row whose stored sign_time still equals the one the caller read, for example through
 * Getsign_time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Implements IMasterManager and IDisposable on top of PosMasterCommon and declares no fields
    /// of its own; each method that touches the database builds its own DbHelper, so calls share no
    /// state through this class.
    /// </summary>
    public class MasterManager : PosMasterCommon, IMasterManager, IDisposable
    {
        /// <summary>
        /// Lowers pay_amt by amt on the matching sheet and returns true whenever the statement runs
        /// without throwing, so a sheet_no that matches no row still returns true. Example: stored
        /// pay_amt 100 and amt 30 leave 70; a negative amt raises the value instead.
        /// </summary>
        public bool UpdatePayAmt(int softid, string sheetNo, decimal amt)
        {
            bool Success = false;
            try
            {
                // amt and softid are formatted straight into the SQL text; only sheet_no travels
                // as a parameter. The subtraction is done by the database against whatever value
                // is stored when the statement runs.
                string sql = string.Format(" update pos_master set pay_amt=pay_amt-{0} where softid={1} and sheet_no=@sheet_no",
                    amt,
                    softid);
                // A new DbHelper is created from softid for this one statement, as in every method
                // here that executes directly.
                DbHelper dbHelper = new DbHelper(softid);
                // A null sheetNo is sent as an empty string instead of a null parameter value.
                dbHelper.ExecuteSql(sql, new SqlParameter("@sheet_no", sheetNo ?? string.Empty));
                Success = true;
            }
            catch (Exception exception)
            {
                // Errors are not handled here; they reach the caller, so the method never returns
                // false.
                throw exception;
            }
            return Success;
        }
        /// <summary>
        /// Builds the insert for a new sheet header stamped with the given time. org_amt, real_amt
        /// and ml_amt are not taken from master but computed by subqueries over pos_detail when the
        /// command executes, so the sheet's detail lines must be written earlier in the same batch
        /// for the totals to include them.
        /// </summary>
        public CommandInfo Add(pos_master master, DateTime time)
        {
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;


            // org_amt is the sum of org_amt over chargeable lines (sub_qty > 0, give_flag '0')
            // plus taste and pos_detailcs surcharges. A taste whose bi_taste.qty_dou is '1' costs
            // org_range × cs_qty (1 without a pos_detailcs row) × sub_qty; other tastes cost
            // org_range once per joined row. The pos_detailcs part, org_range × sub_qty, spans
            // every line without the chargeable filter. Example: line org_amt 20, sub_qty 2, taste
            // org_range 3 with qty_dou '1', no pos_detailcs row: 20 + 3×1×2 + 0 = 26.
            string sql = @" (select isnull(sum(org_amt),0)+(select isnull(sum(taste)+(SELECT sum(isnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where
                                                    a.softid=@softid and a.sheet_no=@sheet_no ),0) from(
                                                    select 
                                                    case
                                                    when d.qty_dou='1'
                                                    then isnull(c.org_range,0)*isnull(b.cs_qty,1)*a.sub_qty
                                                    else isnull(c.org_range,0) end as taste, 
                                                    c.* 
                                                    from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort
                                                    left join pos_detailtaste c
                                                    on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)
                                                    left join bi_taste d 
                                                    on a.softid=d.softid and c.taste_no=d.taste_no
                                                    where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  
            from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";


            // real_amt is the sum of real_amt plus the sum of add_amt over the same chargeable
            // lines; each sum is wrapped in isnull, so a sheet without such lines yields 0.
            string sql2 = @" (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0) 
            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";

            // ml_amt sums ml_amt of the chargeable lines and is 0 when there are none.
            string sql3 = @" (select isnull(sum(ml_amt),0) 
            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";


            strSql.Append("insert into pos_master(");
            strSql.Append(@"softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,
                                        oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,
                                        pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,
                                        service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,
                                        jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no)");
            // INSERT … SELECT without a FROM clause produces exactly one row carrying the
            // parameters and the three computed amounts.
            strSql.Append(" select ");
            strSql.Append(@"@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,
                                        @oper_id,@jh_no,@vip_no," + sql + "," + sql2 +
                                                      ",@pay_amt," + sql3 +
                                                      ",@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@settle_date,@discount,@order_type,@tablet_no,@kc_dr_no ");

            // Values below are assigned by array index, so adding or moving an entry here means
            // renumbering every assignment that follows it.
            parameters = new[] {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ret_flag", SqlDbType.VarChar,1),
					new SqlParameter("@appr_flag", SqlDbType.VarChar,1),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@cust_name", SqlDbType.VarChar,100),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,100),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@sale_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@zk_man", SqlDbType.VarChar,4),
					new SqlParameter("@order_no", SqlDbType.VarChar,20),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pos_frm", SqlDbType.VarChar,30),
					new SqlParameter("@jxc_date", SqlDbType.DateTime),
					new SqlParameter("@jxc_time", SqlDbType.VarChar,20),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@settle_date", SqlDbType.DateTime),
					new SqlParameter("@discount", SqlDbType.Decimal,13),
					new SqlParameter("@order_type", SqlDbType.VarChar,1),
					new SqlParameter("@tablet_no", SqlDbType.VarChar,5),
					new SqlParameter("@kc_dr_no", SqlDbType.VarChar,10)};


            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.sheet_type;
            parameters[3].Value = master.branch_jg;
            // oper_date comes from the time argument, not from master.oper_date, and oper_txt on
            // the next line is the same moment in yyyyMMdd form.
            parameters[4].Value = time;
            parameters[5].Value = time.ToString("yyyyMMdd");
            parameters[6].Value = master.deal_no;
            parameters[7].Value = master.oper_id;
            parameters[8].Value = master.jh_no;
            // A vip_no of "-1" is stored as an empty string; Update treats the same "-1" as "leave
            // vip_no unchanged".
            parameters[9].Value = master.vip_no == "-1" ? string.Empty : master.vip_no;
            parameters[10].Value = 0;
            parameters[11].Value = 0;
            parameters[12].Value = master.pay_amt;
            parameters[13].Value = master.ml_amt;
            parameters[14].Value = master.ret_flag;
            parameters[15].Value = master.appr_flag;
            parameters[16].Value = master.pos_memo;
            parameters[17].Value = master.dr_no;
            parameters[18].Value = master.cust_name;
            parameters[19].Value = master.cust_tel;
            parameters[20].Value = master.cust_addr;
            parameters[21].Value = master.sect_no;
            parameters[22].Value = master.sale_type;
            parameters[23].Value = master.pay_status;
            parameters[24].Value = master.service_amt;
            parameters[25].Value = master.service_man;
            parameters[26].Value = master.zk_man;
            parameters[27].Value = master.order_no;
            parameters[28].Value = master.order_amt;
            // free_amt goes through ToDecimal before binding, unlike the other amount fields.
            parameters[29].Value = master.free_amt.ToDecimal();
            parameters[30].Value = master.pos_frm;
            // jxc_date is the business day from GetJxcDate, which moves times earlier than the
            // section start back to the previous day; that call runs a section-time lookup while
            // the command is being built.
            parameters[31].Value = GetJxcDate(master.softid, time);
            // jxc_time keeps only the HH:mm:ss half of the formatted timestamp.
            parameters[32].Value = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            // sign_time starts as a fresh JsonHelp.GetTimeStamp value, which later Update and
            // UpdateDisPrc calls must present to match the row.
            parameters[33].Value = JsonHelp.GetTimeStamp();
            parameters[34].Value = master.settle_date;
            parameters[35].Value = master.discount;
            parameters[36].Value = master.order_type;
            parameters[37].Value = master.tablet_no;
            parameters[38].Value = master.kc_dr_no;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Plain insert taking every value, amounts, oper_txt, jxc_date and sign_time included,
        /// from master as given. Unlike Add(master, time), it writes no settle_date, tablet_no or
        /// kc_dr_no. AddOrUpdatePayDeskAmt falls back to it when the sheet does not exist yet.
        /// </summary>
        public CommandInfo Add1(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_master(");
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time,sign_time,discount,order_type)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@discount,@order_type)");
            // The array order must line up with the index-based assignments below; @jxc_date is
            // VarChar here, so master.jxc_date is sent as text rather than as a DateTime.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ret_flag", SqlDbType.VarChar,1),
					new SqlParameter("@appr_flag", SqlDbType.VarChar,1),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@cust_name", SqlDbType.VarChar,100),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,100),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@sale_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@zk_man", SqlDbType.VarChar,4),
					new SqlParameter("@order_no", SqlDbType.VarChar,20),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pos_frm", SqlDbType.VarChar,30),
					new SqlParameter("@jxc_date", SqlDbType.VarChar,20),
					new SqlParameter("@jxc_time", SqlDbType.VarChar,20),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@discount", SqlDbType.Decimal,13),
					new SqlParameter("@order_type", SqlDbType.VarChar,1)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.sheet_type;
            parameters[3].Value = master.branch_jg;
            parameters[4].Value = master.oper_date;
            parameters[5].Value = master.oper_txt;
            parameters[6].Value = master.deal_no;
            parameters[7].Value = master.oper_id;
            parameters[8].Value = master.jh_no;
            parameters[9].Value = master.vip_no;
            parameters[10].Value = master.org_amt;
            parameters[11].Value = master.real_amt;
            parameters[12].Value = master.pay_amt;
            parameters[13].Value = master.ml_amt;
            parameters[14].Value = master.ret_flag;
            parameters[15].Value = master.appr_flag;
            parameters[16].Value = master.pos_memo;
            parameters[17].Value = master.dr_no;
            parameters[18].Value = master.cust_name;
            parameters[19].Value = master.cust_tel;
            parameters[20].Value = master.cust_addr;
            parameters[21].Value = master.sect_no;
            parameters[22].Value = master.sale_type;
            parameters[23].Value = master.pay_status;
            parameters[24].Value = master.service_amt;
            parameters[25].Value = master.service_man;
            parameters[26].Value = master.zk_man;
            parameters[27].Value = master.order_no;
            parameters[28].Value = master.order_amt;
            parameters[29].Value = master.free_amt;
            parameters[30].Value = master.pos_frm;
            parameters[31].Value = master.jxc_date;
            parameters[32].Value = master.jxc_time;
            // sign_time is copied from master rather than generated, so the stamp the caller
            // supplies becomes the value that later guarded updates must match.
            parameters[33].Value = master.sign_time;
            parameters[34].Value = master.discount;
            parameters[35].Value = master.order_type;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Shortest insert variant: 33 columns copied from master by position. sign_time, discount,
        /// order_type and settle_date are not part of this statement.
        /// </summary>
        public CommandInfo Add(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_master(");
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time)");
            // Indexes 0 to 32 in the assignments below follow this array order exactly.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ret_flag", SqlDbType.VarChar,1),
					new SqlParameter("@appr_flag", SqlDbType.VarChar,1),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@cust_name", SqlDbType.VarChar,100),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,100),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@sale_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@zk_man", SqlDbType.VarChar,4),
					new SqlParameter("@order_no", SqlDbType.VarChar,20),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pos_frm", SqlDbType.VarChar,30),
					new SqlParameter("@jxc_date", SqlDbType.VarChar,20),
					new SqlParameter("@jxc_time", SqlDbType.VarChar,20)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.sheet_type;
            parameters[3].Value = master.branch_jg;
            parameters[4].Value = master.oper_date;
            parameters[5].Value = master.oper_txt;
            parameters[6].Value = master.deal_no;
            parameters[7].Value = master.oper_id;
            parameters[8].Value = master.jh_no;
            parameters[9].Value = master.vip_no;
            parameters[10].Value = master.org_amt;
            parameters[11].Value = master.real_amt;
            parameters[12].Value = master.pay_amt;
            parameters[13].Value = master.ml_amt;
            parameters[14].Value = master.ret_flag;
            parameters[15].Value = master.appr_flag;
            parameters[16].Value = master.pos_memo;
            parameters[17].Value = master.dr_no;
            parameters[18].Value = master.cust_name;
            parameters[19].Value = master.cust_tel;
            parameters[20].Value = master.cust_addr;
            parameters[21].Value = master.sect_no;
            parameters[22].Value = master.sale_type;
            parameters[23].Value = master.pay_status;
            parameters[24].Value = master.service_amt;
            parameters[25].Value = master.service_man;
            parameters[26].Value = master.zk_man;
            parameters[27].Value = master.order_no;
            parameters[28].Value = master.order_amt;
            parameters[29].Value = master.free_amt;
            parameters[30].Value = master.pos_frm;
            parameters[31].Value = master.jxc_date;
            parameters[32].Value = master.jxc_time;
            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Recomputes org_amt, real_amt and ml_amt from pos_detail with the same subqueries as
        /// Add(master, time), and writes discount and a new sign_time. vip_no, pos_memo, settlement
        /// fields and order_no are written only when their conditions hold. The where clause
        /// requires the stored sign_time to equal master.sign_time, so if another writer refreshed
        /// the stamp after it was read, the command changes no row rather than overwriting that
        /// change.
        /// </summary>
        public CommandInfo Update(pos_master master, bool Find = false, bool isWXOrder = false)
        {
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            // Same formula as the org_amt subquery in Add(master, time). Tastes are joined when
            // their sheet_sort equals the line's sheet_sort or a pos_detailcs child_sort of that
            // line. Inserted and updated totals only agree while both copies stay identical.
            string sql = @" (select isnull(sum(org_amt),0)+(select isnull(sum(taste)+(SELECT sum(isnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where
                                                    a.softid=@softid and a.sheet_no=@sheet_no ),0) from(
                                                    select 
                                                    case
                                                    when d.qty_dou='1'
                                                    then isnull(c.org_range,0)*isnull(b.cs_qty,1)*a.sub_qty
                                                    else isnull(c.org_range,0) end as taste, 
                                                    c.* 
                                                    from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort
                                                    left join pos_detailtaste c
                                                    on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)
                                                    left join bi_taste d 
                                                    on a.softid=d.softid and c.taste_no=d.taste_no
                                                    where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  
            from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";


            // The real_amt and ml_amt formulas also repeat those in Add(master, time), with the
            // same chargeable-line filter.
            string sql2 = @" (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0) 
            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";

            string sql3 = @" (select isnull(sum(ml_amt),0) 
            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";

            strSql.Append("update pos_master set");

            // vip_no and pos_memo use "-1" as a keep-current-value marker: a column joins the SET
            // list only when its value differs from it.
            if (master.vip_no != "-1")
            {
                strSql.Append("  vip_no=@vip_no,");
            }
            if (master.pos_memo != "-1")
            {
                strSql.Append("  pos_memo=@pos_memo,");
            }
            // Every assignment up to sign_time ends with a comma and sign_time ends without one,
            // so each optional block after it must begin with its own leading comma, as the Find
            // and isWXOrder blocks do.
            strSql.Append(" org_amt=" + sql + ",");
            strSql.Append(" real_amt=" + sql2 + "," + "  ml_amt=" + sql3 + ",discount=@discount,");
            strSql.Append("  sign_time=@Newsign_time "); //发送sql后需要更新sign_time，防止超时后不能保存
            // Find adds settlement fields: settle_date, pay_amt, service_amt and deal_no come from
            // master, while pay_status is forced to "02" at index 7, the value GetPayup_paystatus
            // looks for.
            if (Find)
            {
                strSql.Append(",settle_date=@settle_date,");
                strSql.Append("pay_amt=@pay_amt,");
                strSql.Append("pay_status=@pay_status,");
                strSql.Append("service_amt=@service_amt,");
                strSql.Append("deal_no=@deal_no ");
            }
            if (isWXOrder)
            {
                strSql.Append(",order_no=@order_no");
            }
            // sign_time=@sign_time is an optimistic check: with a stale master.sign_time no row
            // matches and nothing changes.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sign_time=@sign_time");

            parameters = new[] {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@sign_time", SqlDbType.VarChar,13),
                    new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
                    new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@pay_status", SqlDbType.VarChar,2),
                    new SqlParameter("@service_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@service_man", SqlDbType.VarChar,4),
                    new SqlParameter("@free_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@order_no", SqlDbType.VarChar,20),
                    new SqlParameter("@settle_date", SqlDbType.DateTime),
                    new SqlParameter("@discount", SqlDbType.Decimal,13)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.vip_no;
            parameters[3].Value = master.pos_memo;
            parameters[4].Value = master.sign_time;
            // @Newsign_time is generated here, so the row ends up with a stamp different from
            // master.sign_time. A caller that wants to update again must read the new value back,
            // for example with Getsign_time.
            parameters[5].Value = JsonHelp.GetTimeStamp();
            parameters[6].Value = master.pay_amt;
            parameters[7].Value = "02";
            parameters[8].Value = master.service_amt;
            parameters[9].Value = master.service_man;
            parameters[10].Value = master.free_amt;
            parameters[11].Value = master.deal_no;
            parameters[12].Value = master.order_no;
            parameters[13].Value = master.settle_date;
            parameters[14].Value = master.discount;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }
        //添加或更改点菜记录
        public CommandInfo AddOrUpdatePayDeskAmt(pos_master master)
        {
            // Picks update or insert by calling Exist now, while the returned command runs later,
            // so the choice reflects the table at build time. An existing sheet gets its amounts,
            // free_amt and pos_memo replaced with master's values without touching sign_time; a
            // missing one is inserted through Add1.
            if (Exist(master.softid, master.sheet_no))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update pos_master set ");
                strSql.Append("org_amt=@org_amt,");
                strSql.Append("real_amt=@real_amt,");
                strSql.Append("pay_amt=@pay_amt,");
                strSql.Append("ml_amt=@ml_amt,");
                strSql.Append("free_amt=@free_amt,");
                strSql.Append("pos_memo=@pos_memo ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SqlParameter[] parameters = {
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@free_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                parameters[0].Value = master.org_amt;
                parameters[1].Value = master.real_amt;
                parameters[2].Value = master.pay_amt;
                parameters[3].Value = master.ml_amt;
                parameters[4].Value = master.free_amt;
                parameters[5].Value = master.pos_memo;
                parameters[6].Value = master.softid;
                parameters[7].Value = master.sheet_no;

                return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
            }
            else
            {
                return Add1(master);
            }
        }

        /// <summary>
        /// Overwrites vip_no, the amounts, pay_status, service_amt and free_amt with master's
        /// values for one sheet, without any sign_time check and without changing sign_time.
        /// </summary>
        public CommandInfo UpdateAmt(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master set ");
            strSql.Append("vip_no=@vip_no,");
            strSql.Append("org_amt=@org_amt,");
            strSql.Append("real_amt=@real_amt,");
            strSql.Append("pay_amt=@pay_amt,");
            strSql.Append("ml_amt=@ml_amt,");
            strSql.Append("pay_status=@pay_status,");
            strSql.Append("service_amt=@service_amt,");
            strSql.Append("free_amt=@free_amt ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					   new SqlParameter("@service_man", SqlDbType.VarChar,4),
                       new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = master.vip_no;
            parameters[1].Value = master.org_amt;
            parameters[2].Value = master.real_amt;
            parameters[3].Value = master.pay_amt;
            parameters[4].Value = master.ml_amt;
            parameters[5].Value = master.pay_status;
            parameters[6].Value = master.service_amt;
            parameters[7].Value = master.service_man;
            parameters[8].Value = master.free_amt;
            parameters[9].Value = master.softid;
            parameters[10].Value = master.sheet_no;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Adds deltas to org_amt and real_amt instead of replacing them; a null delta counts as 0.
        /// Example: stored org_amt 50 and real_amt 45 with org_dec 5 and dec null become 55 and 45.
        /// Both deltas and softid are concatenated into the SQL text; only sheet_no is a parameter.
        /// </summary>
        public CommandInfo UpdateAmt(int softid, string sheet_no, decimal? org_dec, decimal? dec)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = sheet_no ?? string.Empty;

            string sql = "update pos_master set org_amt=org_amt+" + (org_dec ?? 0) + " ,real_amt=real_amt+" + (dec ?? 0) +
                         " where softid=" + softid + " and sheet_no=@sheet_no";
            return new CommandInfo(sql, parameters);
        }

        /// <summary>
        /// softid and sheetNo come from the arguments, not from master; only org_amt, real_amt,
        /// pay_amt and pos_memo are taken from master.
        /// </summary>
        public CommandInfo UpdateAmt(int softid, string sheetNo, pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            strSql.Append(" set org_amt=@org_amt,real_amt=@real_amt,pay_amt=@pay_amt,pos_memo=@pos_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100)
                    };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = master.org_amt;
            parameters[3].Value = master.real_amt;
            parameters[4].Value = master.pay_amt;
            parameters[5].Value = master.pos_memo;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }
        /// <summary>
        /// Runs immediately and also writes a new sign_time, so a sign_time read before this call
        /// no longer matches. A later Update or UpdateDisPrc built with that older stamp changes no
        /// row. FreeAmt and softid go into the text, and the result is whatever ExecuteSql reports.
        /// </summary>
        public bool UpdateFreeAmt(int softid, string sheet_no, decimal FreeAmt)
        {
            string sql = "update pos_master set free_amt=" + FreeAmt + ",sign_time='" + JsonHelp.GetTimeStamp() + "' where softid="
                + softid + " and sheet_no=@sheet_no";
            return new DbHelper(softid).ExecuteSql(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }
        /// <summary>
        /// Recomputes the totals like Update does, but from every line of the sheet: there is no
        /// sub_qty or give_flag filter. isnull keeps org_amt and real_amt at 0 when a sum is NULL;
        /// a sheet with no lines gets a NULL ml_amt. Here
        /// org_amt includes add_amt and has no taste or detailcs surcharges.
        /// </summary>
        public CommandInfo UpdateDisPrc(pos_master pos_Master)
        {
            string sql = " (select isnull(sum(org_amt),0)+isnull(sum(add_amt),0)  from pos_detail  where sheet_no=@sheet_no and softid=@softid) ";
            string sql2 = " (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid) ";
            string sql3 = " (select sum(ml_amt) from pos_detail where sheet_no=@sheet_no and softid=@softid) ";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master set");

            // Unlike Update, vip_no is skipped on null rather than on "-1", so a "-1" reaching
            // this method is written as an ordinary value.
            if (pos_Master.vip_no != null)
            {
                strSql.Append(" vip_no=@vip_no,");
            }
            // org_amt is assigned last, after sign_time, so the SET list never ends in a comma
            // whichever way the vip_no branch went.
            strSql.Append(" real_amt=" + sql2 + ",ml_amt=" + sql3 + ",sign_time=@Newsign_time" + ",org_amt=" + sql);
            // Same sign_time guard as Update: a stale stamp matches no row.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sign_time= @sign_time");
            var parameters = new[]
            {
                new SqlParameter("@softid", SqlDbType.Int, 4),
                new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
                new SqlParameter("@vip_no", SqlDbType.VarChar, 30),
                new SqlParameter("@sign_time", SqlDbType.VarChar, 13),
                new SqlParameter("@Newsign_time", SqlDbType.VarChar, 13)
            };
            parameters[0].Value = pos_Master.softid;
            parameters[1].Value = pos_Master.sheet_no;
            parameters[2].Value = pos_Master.vip_no;
            parameters[3].Value = pos_Master.sign_time;
            parameters[4].Value = JsonHelp.GetTimeStamp();
            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }
        /// <summary>
        /// Marks the sheet as returned: ret_flag becomes '1', org_amt, pay_amt and ml_amt become 0,
        /// and oper_date and oper_id are replaced. pos_memo receives master.ret_memo, not
        /// master.pos_memo, and real_amt, service_amt and free_amt keep their values. The where
        /// clause also requires branch_jg to match.
        /// </summary>
        public CommandInfo ReturnDeskSale(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            strSql.Append(
                " set oper_date=@oper_date,ret_flag='1', org_amt=0,pay_amt=0,ml_amt=0,pos_memo=@pos_memo,oper_id = @oper_id ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,10)
                    };
            parameters[0].Value = master.softid;
            parameters[1].Value = master.branch_jg;
            parameters[2].Value = master.sheet_no;
            parameters[3].Value = master.oper_date;
            parameters[4].Value = master.ret_memo;
            parameters[5].Value = master.oper_id;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }
        /// <summary>
        /// Returns the business date as yyyy-MM-dd. When the time of day is earlier than the
        /// section start time from Manager.SectInfo.GetSectTime, the date rolls back one day.
        /// Example: 02:15:00 against a section start of 05:00:00 compares 2 &lt; 5 and yields the
        /// previous day, while exactly 05:00:00 keeps the same day. A blank section time, or one
        /// without three colon-separated parts, leaves the calendar date.
        /// </summary>
        public string GetJxcDate(int softid, DateTime time)
        {
            // This is the moment's time of day as HH:mm:ss, which always has three parts, so only
            // the shape of the section time decides whether the comparison runs.
            string sect_time = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            string sectTime = Manager.SectInfo.GetSectTime(softid);
            if (!string.IsNullOrWhiteSpace(sectTime))
            {
                string[] temparrary1 = sect_time.Split(':');
                string[] temparrary2 = sectTime.Split(':');
                if (temparrary1.Length >= 3 && temparrary2.Length >= 3)
                {
                    int temp1 = temparrary1[0].ToIntEx();
                    int temp2 = temparrary1[1].ToIntEx();
                    int temp3 = temparrary1[2].ToIntEx();
                    int temp4 = temparrary2[0].ToIntEx();
                    int temp5 = temparrary2[1].ToIntEx();
                    int temp6 = temparrary2[2].ToIntEx();
                    // Hours are compared first, then minutes, then seconds, so 04:59:59 counts as
                    // earlier than 05:00:00 and 05:00:01 does not.
                    if (temp1 < temp4)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (temp1 == temp4 && temp2 < temp5)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (temp1 == temp4 && temp2 == temp5 && temp3 < temp6)
                    {
                        time = time.AddDays(-1);
                    }
                }
            }
            // Only the date half of the formatted value is returned, so the time of day is dropped
            // after any roll-back.
            return time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
        }

        /// <summary>
        /// Returns the sheet's current sign_time, or an empty string when the sheet is missing;
        /// this is the value Update and UpdateDisPrc need in master.sign_time.
        /// </summary>
        public string Getsign_time(string sheet_no, int softid)
        {
            var result = string.Empty;
            string sql = "select sign_time from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dt = new DbHelper(softid).QueryTable(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["sign_time"].ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// Reads the stored discount; a missing sheet gives 0.
        /// </summary>
        public decimal GetDiscount(string sheet_no, int softid)
        {
            var result = new decimal();
            string sql = "select discount from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dt = new DbHelper(softid).QueryTable(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["discount"].ToDecimal();
            }
            return result;
        }

        /// <summary>
        /// Reads vip_no as text; a missing sheet gives an empty string.
        /// </summary>
        public string GetVip_No(string sheet_no, int softid)
        {
            var result = string.Empty;
            string sql = "select vip_no from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dt = new DbHelper(softid).QueryTable(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["vip_no"].ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// Fills oper_txt and oper_date from the sheet and returns true when the row exists. Each
        /// ref argument is overwritten only when the stored value converts to non-empty text, so
        /// the caller's prior values survive empty columns. softid must have a value, because
        /// .Value on a null int? throws InvalidOperationException.
        /// </summary>
        public bool GetOperDate(int? softid, string sheet_no, ref string oper_txt, ref string oper_date)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            string sql = "  select oper_txt,oper_date from pos_master where sheet_no=@sheet_no and softid=" + softid.Value;
            DataTable dt = new DbHelper(softid.Value).QueryTable(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
            if (dt != null && dt.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dt.Rows[0][0].ToStringEx()))
                {
                    oper_txt = dt.Rows[0][0].ToStringEx();
                }
                if (!string.IsNullOrEmpty(dt.Rows[0][1].ToStringEx()))
                {
                    oper_date = dt.Rows[0][1].ToStringEx();
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// True when at least one pos_master row has this softid and sheet_no; a null softid throws
        /// at .Value after the debug line has been written.
        /// </summary>
        public bool Exist(int? softid, string sheetNo)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            return new DbHelper(softid.Value).GetSingle("select Count(1) from pos_master where softid=" + softid.Value + " and sheet_no=@sheet_no", new SqlParameter("@sheet_no", sheetNo ?? string.Empty)).ToIntEx() > 0;
        }

        /// <summary>
        /// Checks for a sheet by order_no within a branch through DbHelper.Exists, with all three
        /// values bound as parameters.
        /// </summary>
        public bool Exists(int softid, string branch_jg, string order_no)
        {
            Log.WriteDebug(GetType(), "softid:" + softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from pos_master ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and order_no=@order_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@order_no", SqlDbType.VarChar),
					new SqlParameter("@branch_jg", SqlDbType.VarChar),
					new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = order_no;
            parameters[1].Value = branch_jg;
            parameters[2].Value = softid;
            return new DbHelper(softid).Exists(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Builds an update of sheet_type, defaulting to "11"; GetSettledate only reads settle_date
        /// from sheets of type "11".
        /// </summary>
        public CommandInfo Update_sheetType(int softid, string sheet_no, string sheet_type = "11")
        {
            string tab_name = "pos_master";
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + tab_name + " set ");
            strSql.Append("sheet_type=@sheet_type ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                    };
            parameters[0].Value = softid;
            parameters[1].Value = sheet_type;
            parameters[2].Value = sheet_no;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Builds an update of pay_status, defaulting to "01"; Update with Find sets "02", the
        /// value GetPayup_paystatus looks for.
        /// </summary>
        public CommandInfo Update_PayState(int softid, string branch_jg, string sheet_no, string state = "01")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master set ");
            strSql.Append("pay_status=@pay_status");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = state;
            parameters[1].Value = softid;
            parameters[2].Value = branch_jg;
            parameters[3].Value = sheet_no;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Sets ret_flag immediately and returns true only when at least one row changed, so a
        /// missing sheet gives false; database errors propagate to the caller.
        /// </summary>
        public bool UpdateReturn(int softid, string sheet_no, string ret_flag)
        {
            StringBuilder strSql = new StringBuilder();
            Log.WriteDebug(GetType(), "softid:" + softid);
            strSql.Append("update pos_master set ");
            strSql.Append("ret_flag=@ret_flag");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@ret_flag", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = ret_flag;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;

            try
            {
                return new DbHelper(softid).ExecuteSqlCount(strSql.ToString().ToStringEx(), parameters) > 0;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// Returns every pos_master column of the sheet, filtered by both branch_jg and sheet_no;
        /// null branch or sheet values are sent as empty strings.
        /// </summary>
        private DataTable Getpos_master(int softid, string branch_jg, string sheet_no)
        {
            string sql = "select * from pos_master where softid=" + softid + " and  branch_jg=@branch_jg and sheet_no=@sheet_no";
            return new DbHelper(softid).QueryTable(sql,
                new SqlParameter("@branch_jg", branch_jg ?? string.Empty),
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }
        /// <summary>
        /// The result carries only pos_master columns, unlike GetList, which also selects dr_name
        /// and sect_name through joins.
        /// </summary>
        public List<pos_master> Get(int softid, string branch_jg, string sheet_no)
        {
            return MasterToModel(Getpos_master(softid, branch_jg, sheet_no));
        }
        /// <summary>
        /// Builds the insert of a reversal sheet under sheetNoRet with sheet_type "21", every
        /// amount field negated, and oper_date, oper_txt, jxc_date, jxc_time and settle_date taken
        /// from operDate. Example: an original org_amt 120 and pay_amt 100 become -120 and -100.
        /// Other values, ret_flag and pay_status included, are copied from pos_Master unchanged.
        /// </summary>
        public CommandInfo Back(pos_master pos_Master, string sheetNoRet, DateTime operDate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_master(");
            strSql.Append(
                "softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no)");
            strSql.Append(" values (");
            strSql.Append(
                "@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@drsheet_no,@pos_ver,@ret_memo,@pos_frm,@jxc_date,@jxc_time,@sign_time,@settle_date,@discount,@order_type,@tablet_no)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,10),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ret_flag", SqlDbType.VarChar,1),
					new SqlParameter("@appr_flag", SqlDbType.VarChar,1),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@cust_name", SqlDbType.VarChar,100),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,100),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@sale_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@zk_man", SqlDbType.VarChar,4),
					new SqlParameter("@order_no", SqlDbType.VarChar,20),
					new SqlParameter("@order_amt", SqlDbType.Decimal,13),
					new SqlParameter("@free_amt", SqlDbType.Decimal,13),
					new SqlParameter("@drsheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@pos_ver", SqlDbType.Int,4),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@pos_frm", SqlDbType.VarChar,50),
					new SqlParameter("@jxc_date", SqlDbType.DateTime),
					new SqlParameter("@jxc_time", SqlDbType.VarChar,20),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@settle_date", SqlDbType.DateTime),
					new SqlParameter("@discount", SqlDbType.Decimal,13),
					new SqlParameter("@order_type", SqlDbType.VarChar,1),
					new SqlParameter("@tablet_no", SqlDbType.VarChar,5)};
            parameters[0].Value = pos_Master.softid;
            // sheetNoRet is written both as sheet_no and, at index 30, as drsheet_no.
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = "21";
            parameters[3].Value = pos_Master.branch_jg;
            parameters[4].Value = operDate;
            parameters[5].Value = operDate.ToString("yyyyMMdd");
            parameters[6].Value = pos_Master.deal_no;
            parameters[7].Value = pos_Master.oper_id;
            parameters[8].Value = pos_Master.jh_no;
            parameters[9].Value = pos_Master.vip_no;
            parameters[10].Value = -pos_Master.org_amt;
            parameters[11].Value = -pos_Master.real_amt;
            parameters[12].Value = -pos_Master.pay_amt;
            parameters[13].Value = -pos_Master.ml_amt;
            parameters[14].Value = pos_Master.ret_flag;
            parameters[15].Value = pos_Master.appr_flag;
            parameters[16].Value = pos_Master.pos_memo;
            parameters[17].Value = pos_Master.dr_no;
            parameters[18].Value = pos_Master.cust_name;
            parameters[19].Value = pos_Master.cust_tel;
            parameters[20].Value = pos_Master.cust_addr;
            parameters[21].Value = pos_Master.sect_no;
            parameters[22].Value = pos_Master.sale_type;
            parameters[23].Value = pos_Master.pay_status;
            parameters[24].Value = -pos_Master.service_amt;
            parameters[25].Value = pos_Master.service_man;
            parameters[26].Value = pos_Master.zk_man;
            parameters[27].Value = pos_Master.order_no;
            parameters[28].Value = -pos_Master.order_amt;
            parameters[29].Value = -pos_Master.free_amt;
            parameters[30].Value = sheetNoRet;
            parameters[31].Value = pos_Master.pos_ver;
            parameters[32].Value = pos_Master.ret_memo;
            parameters[33].Value = pos_Master.pos_frm;
            // jxc_date here is operDate's calendar date; the section-time roll-back of GetJxcDate
            // is not applied.
            parameters[34].Value = operDate.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
            parameters[35].Value = operDate.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            // The reversal gets its own fresh sign_time.
            parameters[36].Value = JsonHelp.GetTimeStamp();
            parameters[37].Value = operDate;
            parameters[38].Value = pos_Master.discount;
            parameters[39].Value = pos_Master.order_type;
            parameters[40].Value = pos_Master.tablet_no;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        #region 桌台购物车
        /// <summary>
        /// Loads header rows joined to bi_deskroom for dr_name, for one sheet, or for every sheet
        /// of the softid when sheetNo is null or empty. A branch matches when the first four
        /// characters of branch_jg equal the desk row's branch_jg or that row's branch_jg is '*'. A
        /// header that matches several bi_deskroom rows appears once per match.
        /// </summary>
        private DataTable GetSaleMasterTable(int softid, string sheetNo)
        {
            DbHelper dbHelper = new DbHelper(softid);
            string sql1 = @"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,
                    ml_amt,ret_flag,appr_flag,pos_memo,a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where softid = a.softid
                    and sect_no = a.sect_no) sect_name,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,
                    pos_frm,b.dr_name,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no,a.kc_dr_no,a.jxc_date,a.jxc_time ";
            string sql2 = @"  where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*')  and (a.dr_no=b.dr_no or a.newdr_no=b.dr_no) ";
            string sql21 = "";

            // The same softid and sheet filter goes both inside the derived table (sql21) and into
            // the outer where clause (sql2), so pos_master is narrowed before the join.
            if (string.IsNullOrEmpty(sheetNo))
            {
                sql2 += " and a.softid=@softid ";
                sql21 = "  and softid=@softid ";
            }
            else
            {
                sql2 += " and a.softid=@softid and a.sheet_no=@sheet_no ";
                sql21 = "   and softid=@softid and sheet_no=@sheet_no  ";
            }
            // newdr_no cuts dr_no at its first underscore, so a dr_no with a suffix still joins
            // the bi_deskroom row of its prefix. Example: "A01_2" has '_' at position 4, so
            // substring(dr_no,1,3) gives "A01". A dr_no without '_' makes charindex return 0, and
            // dr_no is used as is.
            string sql3 = " from (select *,case charindex('_',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('_',dr_no)-1) end as newdr_no from pos_master where 1=1 " + sql21
                        + ") a,bi_deskroom b ";
            var sql = sql1 + sql3 + sql2;
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
             new SqlParameter("@oper_txt", SqlDbType.VarChar,20)};

            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            try
            {
                return dbHelper.QueryTable(sql, parameters);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns the first row from GetList, or null when nothing is found; with an empty sheetNo
        /// this is whichever sheet comes first, since the query has no ORDER BY.
        /// </summary>
        public pos_master Get(int softid, string sheetNo)
        {
            List<pos_master> list = GetList(softid, sheetNo);
            if (list == null || list.Count <= 0) return null;
            return list.FirstOrDefault();
        }

        /// <summary>
        /// Passes the joined table through ToFieldCHNName twice, with the two pubQueryModel
        /// settings, before MasterToModel maps it to models.
        /// </summary>
        public List<pos_master> GetList(int softid, string sheetNo)
        {
            DataTable dt = GetSaleMasterTable(softid, sheetNo);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡使用明细表列名);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡售卡明细);
            return MasterToModel(dt);
        }

        /// <summary>
        /// Selects headers that are unsettled (settle_date NULL or '') or settled in the half-open
        /// window from date to date plus one day. Example: with date at midnight, a sheet settled
        /// at 23:59 that day is included and one settled at the next midnight is not. A time part
        /// in date shifts the whole window by the same amount.
        /// </summary>
        private DataTable GetSaleMasterTable(int softid, DateTime date)
        {
            DbHelper dbHelper = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                           oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                           a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                           softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                           service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                           a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo,a.jxc_date,a.jxc_time   ");
            // The settle_date filter is applied inside the derived table and repeated in the outer
            // where clause.
            strSql.AppendFormat(" from (select *,case charindex('{0}',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('{0}',dr_no)-1) end as newdr_no from pos_master where 1=1 {1} ) a,bi_deskroom b ", "_", " and softid=@softid and (settle_date is null or settle_date='' or (settle_date>=@beginsettle_date and settle_date<@endsettle_date) )  ");
            strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql.Append(" and (a.dr_no=b.dr_no or a.newdr_no=b.dr_no)");
            strSql.Append(" and a.softid=@softid and (settle_date is null or settle_date='' or (settle_date>=@beginsettle_date and settle_date<@endsettle_date) )  ");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@beginsettle_date", SqlDbType.DateTime),
                     new SqlParameter("@endsettle_date", SqlDbType.DateTime)
                    };

            parameters[0].Value = softid;
            parameters[1].Value = date;
            // The upper bound is exactly one day after date and compared with <, so consecutive
            // dates give windows that do not overlap.
            parameters[2].Value = date.AddDays(1);
            try
            {
                return dbHelper.QueryTable(strSql.ToString().ToStringEx(), parameters);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// First row of GetList(softid, date), or null when the list is empty; without an ORDER BY,
        /// the query does not define which row comes first.
        /// </summary>
        public pos_master Get(int softid, DateTime date)
        {
            List<pos_master> list = GetList(softid, date);
            if (list == null || list.Count <= 0) return null;
            return list.FirstOrDefault();
        }

        /// <summary>
        /// Uses the same ToFieldCHNName passes and MasterToModel mapping as GetList(softid,
        /// sheetNo).
        /// </summary>
        public List<pos_master> GetList(int softid, DateTime date)
        {
            DataTable dt = GetSaleMasterTable(softid, date);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡使用明细表列名);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡售卡明细);

            List<pos_master> list = MasterToModel(dt);
            if (list == null) return null;
            return list;
        }

        /// <summary>
        /// Selects headers opened in the same one-day window by oper_date. The derived table still
        /// carries the settle_date condition, so a sheet must also be unsettled or settled within
        /// that window: a sheet opened that day but settled the next day is left out. The select
        /// list omits jxc_date and jxc_time, which the settle-date variant includes.
        /// </summary>
        private DataTable GetSaleMasterTableFromOpenDate(int softid, DateTime date)
        {
            DbHelper dbHelper = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                           oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                           a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                           softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                           service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                           a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no  ");
            strSql.AppendFormat(" from (select *,case charindex('{0}',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('{0}',dr_no)-1) end as newdr_no from pos_master where 1=1 {1} ) a,bi_deskroom b ", "_", " and softid=@softid and (settle_date is null or settle_date='' or (settle_date>=@beginsettle_date and settle_date<@endsettle_date) )  ");
            strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql.Append(" and (a.dr_no=b.dr_no or a.newdr_no=b.dr_no)");
            // The outer filter switches to oper_date with the same half-open bounds taken from
            // @beginsettle_date and @endsettle_date.
            strSql.Append(" and a.softid=@softid and (oper_date>=@beginsettle_date and oper_date<@endsettle_date)  ");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@beginsettle_date", SqlDbType.DateTime),
                     new SqlParameter("@endsettle_date", SqlDbType.DateTime)
                    };

            parameters[0].Value = softid;
            parameters[1].Value = date;
            parameters[2].Value = date.AddDays(1);
            try
            {
                return dbHelper.QueryTable(strSql.ToString().ToStringEx(), parameters);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Maps the open-date rows the same way GetList(softid, date) maps the settle-date rows.
        /// </summary>
        public List<pos_master> GetListFromOpenDate(int softid, DateTime date)
        {
            DataTable dt = GetSaleMasterTableFromOpenDate(softid, date);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡使用明细表列名);
            dt = dt.ToFieldCHNName(softid, pubQueryModel.会员储值卡售卡明细);

            List<pos_master> list = MasterToModel(dt);
            if (list == null) return null;
            return list;
        }
        #endregion

        /// <summary>
        /// Builds a delete of every pos_master row with this softid and sheet_no; softid is
        /// formatted into the text, and a null sheetNo is sent as an empty string.
        /// </summary>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = sheetNo ?? string.Empty;
            return new CommandInfo(string.Format("delete from pos_master where softid={0} and sheet_no=@sheet_no", softid), parameters);
        }

        /// <summary>
        /// Returns settle_date as text for a sheet of type '11', or an empty string when no such
        /// row exists; sheets of any other type always give an empty string.
        /// </summary>
        public string GetSettledate(int softid, string sheetNo)
        {
            Log.WriteDebug(this.GetType(), "softid" + softid);
            string sql = @"SELECT
	                            settle_date 
                            from pos_master where sheet_type='11' and sheet_no=@sheet_no
                            and softid=@softid ";
            try
            {
                SqlParameter[] parameters ={
                new SqlParameter ("@sheet_no" ,SqlDbType.VarChar,20),
                new SqlParameter ("@softid" ,SqlDbType.Int,4)
            };
                parameters[0].Value = sheetNo;
                parameters[1].Value = softid;
                DataTable dt = new DbHelper(softid).QueryTable(sql, parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first matching row is read.
                    return dt.Rows[0]["settle_date"].ToStringEx();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }


        /// <summary>
        /// 单号是否已经结算过了
        /// </summary>
        public bool IspayUp_Settledate(int softid, string sheetNo)
        {
            // Returns true when GetSettledate returns non-blank text. Errors are logged here and
            // rethrown with throw;, which keeps the original stack trace.
            var retu = false;
            try
            {
                string result = GetSettledate(softid, sheetNo);
                // The IsNullOrEmpty test plus the Trim check means whitespace-only text also
                // counts as not settled.
                if (string.IsNullOrEmpty(result) || result.Trim() == "")
                {
                    retu = false;
                }
                else
                {
                    retu = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return retu;
        }

        /// <summary>
        /// 获取结算标志
        /// </summary>
        public string GetPayup_paystatus(int softid, string sheetNo, out string outsql)
        {
            // Returns "02" when the sheet exists with pay_status '02'; Convert.ToString turns a
            // null result into an empty string. outsql hands back the SQL text, with softid
            // already in it, so the caller can log it.
            Log.WriteDebug(this.GetType(), "softid" + softid);
            string sql = "select pay_status from pos_master where sheet_no=@sheet_no" +
                         " and pay_status='02'" + " and softid=" + softid;
            outsql = sql;
            try
            {
                return Convert.ToString(new DbHelper(softid).GetSingle(sql, new SqlParameter("@sheet_no", sheetNo ?? string.Empty)));
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 单号是否已经结算过了
        /// </summary>
        public bool IsPayup_paystatus(int softid, string sheetNo, out string outsql)
        {
            // Returns true exactly when GetPayup_paystatus returns non-blank text, that is, when
            // the sheet's pay_status is '02'; errors are logged and rethrown.
            var retu = false;
            outsql = string.Empty;
            try
            {
                string result = GetPayup_paystatus(softid, sheetNo, out outsql);
                if (string.IsNullOrEmpty(result) || result.Trim() == "")
                {
                    retu = false;
                }
                else
                {
                    retu = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return retu;
        }

        /// <summary>
        /// Reads order_no for the sheet within the given branch; returns an empty string when no
        /// row matches.
        /// </summary>
        public string GetOrderNo(int softid, string branch_jg, string sheetNo)
        {
            string result = string.Empty;
            string sql = "select order_no from pos_master where softid=" + softid + " and  branch_jg=@branch_jg and sheet_no=@sheet_no";
            try
            {
                DataTable dt = new DbHelper(softid).QueryTable(sql,
                    new SqlParameter("@branch_jg", branch_jg ?? string.Empty),
                    new SqlParameter("@sheet_no", sheetNo ?? string.Empty));
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = dt.Rows[0]["order_no"].ToStringEx();

                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return result;
        }

        /// <summary>
        /// Builds an update that changes only vip_no and pos_memo of the sheet, with no sign_time
        /// check and no change to sign_time.
        /// </summary>
        public CommandInfo SetVipNo(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            strSql.Append(" set vip_no=@vip_no,pos_memo=@pos_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pos_memo", SqlDbType.VarChar,100)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.vip_no;
            parameters[3].Value = master.org_amt;
            parameters[4].Value = master.real_amt;
            parameters[5].Value = master.pay_amt;
            parameters[6].Value = master.pos_memo;

            return new CommandInfo(strSql.ToString().ToStringEx(), parameters);
        }

        /// <summary>
        /// Finds the largest sheet-number tail for a branch. SUBSTRING starts at len(sheet_no) − 10
        /// and asks for 12 characters, which runs past the end, so it yields the last 11
        /// characters: a 16-character sheet_no contributes characters 6 to 16. MAX compares these
        /// tails as strings.
        /// </summary>
        public bool GetMaxSheetNo(int softid, string branch_jg, out string sheetNo)
        {
            sheetNo = string.Empty;
            string sql =
                string.Format("select max(SUBSTRING(sheet_no,len(sheet_no)- 10,12)) as MaxSheet_no from pos_master " +
                              " where softid={0} and branch_jg=@branch_jg", softid);
            DataTable dt = new DbHelper(softid).QueryTable(sql, new SqlParameter("@branch_jg", branch_jg ?? string.Empty));

            // An aggregate without GROUP BY returns one row even when no sheet matches, so the
            // method returns true whenever the query hands back its table. With no matching sheets
            // the value is NULL, and Convert.ToString turns it into an empty sheetNo.
            if (dt != null && dt.Rows.Count > 0)
            {
                 sheetNo = Convert.ToString(dt.Rows[0][0]);
                 return true;
            }
            return false;
        }
    }
}
