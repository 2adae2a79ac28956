/*
 * Reads and writes sale header rows in the MySQL tables pos_master and pos_master_bak for a POS
 * sale sheet identified by softid and sheet_no. Most write methods only build SQL text plus
 * MySqlParameter arrays and return them as a CommandInfo, while UpdatePayAmt, UpdateFreeAmt and
 * UpdateReturn run their statement at once through DBHelperMySQL. Add and Update fill org_amt,
 * real_amt and ml_amt from pos_detail subqueries at execution time, so detail rows must be in
 * place before those commands run. Update and UpdateDisPrc only match a row whose sign_time equals
 * the caller's value and then store a fresh timestamp, so a stale sign_time updates nothing. Read
 * methods query the live table and the backup table and merge the two DataTables before mapping
 * rows to pos_master models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Linq;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:master
    /// </summary>
    public class MasterManager : ConvertToModel.PosMasterCommon, IMasterManager
    {
        /// <summary>
        /// 更新已付金额
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        public bool UpdatePayAmt(int softid, string sheetNo, decimal amt)
        {
            // Lowers the paid amount of one sheet by amt in both the live and the backup header
            // table and reports success with a bool.
            bool rResult = false;
            try
            {
                // amt and softid are written into the SQL text by string.Format, and only the
                // sheet number is bound as a parameter. For example, pay_amt 100 and amt 30 leave
                // 70, and a negative amt raises pay_amt instead.
                DBHelperMySQL.ExecuteSql(string.Format(" update pos_master set pay_amt=pay_amt-{0} where softid={1} and sheet_no=@sheet_no", amt, softid), new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) });
                // The same subtraction is applied to pos_master_bak, so a sheet that has already
                // been moved to the backup table still gets its paid amount reduced; a sheet
                // present in only one table changes there only.
                DBHelperMySQL.ExecuteSql(string.Format(" update pos_master_bak set pay_amt=pay_amt-{0} where softid={1} and sheet_no=@sheet_no", amt, softid), new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) });
                // This becomes true as soon as both calls return without throwing, whatever their
                // row counts, so a sheet found in neither table still yields true.
                rResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Any exception from either update is rethrown to the caller, so a false result is
            // never returned on the normal path.
            return rResult;
        }

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_master master, DateTime time)
        {
            // Builds an INSERT for a new sheet header whose amount columns are computed by the
            // database from the sheet's pos_detail lines rather than taken from the model; time
            // supplies the operating date, the text date, the business date and the time-of-day.
            var strSql = new StringBuilder();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // org_amt subquery: sums org_amt of detail lines with sub_qty>0 and give_flag='0',
            // then adds taste surcharges and pos_detailcs surcharges. A taste whose
            // bi_taste.qty_dou is '1' counts org_range*cs_qty*sub_qty, with cs_qty defaulting to
            // 1; any other taste counts org_range once. Example: lines of 20 and 30, plus one
            // per-quantity taste of 2 on a line with sub_qty 3 and no cs row, give 20+30+2*1*3 =
            // 56.
            string strorgAmt = " (select ifnull(sum(org_amt),0)+(select ifnull(sum(taste)+(SELECT sum(ifnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a\r\n                                                    left join pos_detailcs b\r\n                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where\r\n                                                    a.softid=@softid and a.sheet_no=@sheet_no ),0) from(\r\n                                                    select \r\n                                                    case\r\n                                                    when d.qty_dou='1'\r\n                                                    then ifnull(c.org_range,0)*ifnull(b.cs_qty,1)*a.sub_qty\r\n                                                    else ifnull(c.org_range,0) end as taste, \r\n                                                    c.* \r\n                                                    from pos_detail a\r\n                                                    left join pos_detailcs b\r\n                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort\r\n                                                    left join pos_detailtaste c\r\n                                                    on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)\r\n                                                    left join bi_taste d \r\n                                                    on a.softid=d.softid and c.taste_no=d.taste_no\r\n                                                    where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  \r\n            from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            string strRealAmt = " (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0) \r\n            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            // ml_amt is the plain sum of line ml_amt over billable lines, 0 when there are none.
            string strmlamt = " (select ifnull(sum(ml_amt),0) \r\n            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            strSql.Append("insert into pos_master(");
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,\r\n                                        oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,\r\n                                        pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,\r\n                                        service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,\r\n                                        jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model)");
            // INSERT ... SELECT lets the three amount subqueries run at the moment the command
            // executes, so pos_detail rows for this sheet must be written first; if they are
            // missing, the amounts come out as 0.
            strSql.Append(" select ");
            // Only pay_amt comes from the model here; org_amt, real_amt and ml_amt are the inline
            // subqueries, which reuse @softid and @sheet_no.
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,\r\n                                        @oper_id,@jh_no,@vip_no," + strorgAmt + "," + strRealAmt + ",@pay_amt," + strmlamt + ",@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@settle_date,@discount,@order_type,@tablet_no,@kc_dr_no,@model ");
            // Values are assigned by array index below, so inserting or removing a parameter here
            // means shifting every index that follows it.
            parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@deal_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ret_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@appr_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@cust_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_tel", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_addr", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@sale_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@zk_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@pos_frm", MySql.Data.MySqlClient.MySqlDbType.VarChar,30), 
					new MySql.Data.MySqlClient.MySqlParameter("@jxc_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                    new MySql.Data.MySqlClient.MySqlParameter("@jxc_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
					new MySql.Data.MySqlClient.MySqlParameter("@settle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
		              new MySql.Data.MySqlClient.MySqlParameter("@discount", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@order_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
                    new MySql.Data.MySqlClient.MySqlParameter("@tablet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,5), 
					new MySql.Data.MySqlClient.MySqlParameter("@kc_dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
                     new MySql.Data.MySqlClient.MySqlParameter("@model", MySql.Data.MySqlClient.MySqlDbType.VarChar,10) };
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.sheet_type;
            parameters[3].Value = master.branch_jg;
            // oper_date takes the full passed-in time, not master.oper_date, so all date fields in
            // this row derive from one clock value.
            parameters[4].Value = time;
            // oper_txt is the compact day form yyyyMMdd of the same time, for example 8 digits
            // with no separators.
            parameters[5].Value = time.ToString("yyyyMMdd");
            parameters[6].Value = master.deal_no;
            parameters[7].Value = master.oper_id;
            parameters[8].Value = master.jh_no;
            // A vip_no of "-1" is stored as an empty string; any other value, including null, is
            // passed through unchanged.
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
            parameters[29].Value = master.free_amt.ToDecimal();
            parameters[30].Value = master.pos_frm;
            // jxc_date is the business date from GetJxcDate, which moves the date back one day
            // when time falls before the section's start time.
            parameters[31].Value = GetJxcDate(master.softid, time);
            // jxc_time keeps only the HH:mm:ss part by formatting the time and taking the piece
            // after the space, e.g. 13:05:09.
            parameters[32].Value = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            // A new timestamp is stored as sign_time; Update and UpdateDisPrc later require the
            // caller to present this exact value.
            parameters[33].Value = JsonHelp.GetTimeStamp();
            parameters[34].Value = master.settle_date;
            parameters[35].Value = master.discount;
            parameters[36].Value = master.order_type;
            parameters[37].Value = master.tablet_no;
            parameters[38].Value = master.kc_dr_no;
            parameters[39].Value = master.model;

            // The statement is returned to the caller in a CommandInfo and not run here; only
            // GetJxcDate's section lookup touches the database during this call.
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add1(pos_master master)
        {
            // Builds a plain INSERT where every one of the 36 columns takes its value directly
            // from the model, with no pos_detail sums and no generated timestamps;
            // AddOrUpdatePayDeskAmt uses it when the sheet does not exist yet.
            var strSql = new StringBuilder();
            strSql.Append("insert into pos_master(");
            // settle_date, tablet_no, kc_dr_no and model are not in this column list, so they get
            // the table's defaults on insert.
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time,sign_time,discount,order_type)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@discount,@order_type)");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@deal_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ret_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@appr_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@cust_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_tel", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_addr", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@sale_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@zk_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@pos_frm", MySql.Data.MySqlClient.MySqlDbType.VarChar,30), 
				    new MySql.Data.MySqlClient.MySqlParameter("@jxc_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                    new MySql.Data.MySqlClient.MySqlParameter("@jxc_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
		              new MySql.Data.MySqlClient.MySqlParameter("@discount", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@order_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,1)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.sheet_type;
            parameters[3].Value = master.branch_jg;
            // oper_date and oper_txt are copied from the model as given, unlike Add(master, time),
            // which derives both from one time value.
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
            // jxc_date is bound as VarChar here, whereas Add(master, time) binds it as DateTime;
            // the value is whatever the model holds.
            parameters[31].Value = master.jxc_date;
            parameters[32].Value = master.jxc_time;
            // sign_time is copied from the model, so a later Update must match this stored value.
            parameters[33].Value = master.sign_time;
            parameters[34].Value = master.discount;
            parameters[35].Value = master.order_type;

            // Only builds the command; the caller executes it.
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_master master)
        {
            // Builds an INSERT of 33 model-supplied columns; sign_time, settle_date, discount and
            // order_type are left out, so those columns take the table defaults.
            var strSql = new StringBuilder();
            strSql.Append("insert into pos_master(");
            // Column order here must match both the VALUES list and the parameter indexes below
            // one for one.
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time)");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@deal_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ret_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@appr_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@cust_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_tel", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_addr", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@sale_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@zk_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@pos_frm", MySql.Data.MySqlClient.MySqlDbType.VarChar,30), 
				    new MySql.Data.MySqlClient.MySqlParameter("@jxc_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                    new MySql.Data.MySqlClient.MySqlParameter("@jxc_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)
            };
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

            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo Update(pos_master master, bool Find = false, bool isWXOrder = false)
        {
            // Builds an UPDATE that recomputes the sheet's amounts from pos_detail and rotates
            // sign_time. Optional flags add the settle fields (Find) and the order number
            // (isWXOrder).
            var strSql = new StringBuilder();
            // Same billable-line formulas as Add: org_amt with taste and pos_detailcs surcharges,
            // real_amt with add_amt, and ml_amt, all evaluated when the command runs.
            string strorgAmt = " (select ifnull(sum(org_amt),0)+(select ifnull(sum(taste)+(SELECT sum(ifnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a\r\n                                                    left join pos_detailcs b\r\n                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where\r\n                                                    a.softid=@softid and a.sheet_no=@sheet_no ),0) from(\r\n                                                    select \r\n                                                    case\r\n                                                    when d.qty_dou='1'\r\n                                                    then ifnull(c.org_range,0)*ifnull(b.cs_qty,1)*a.sub_qty\r\n                                                    else ifnull(c.org_range,0) end as taste, \r\n                                                    c.* \r\n                                                    from pos_detail a\r\n                                                    left join pos_detailcs b\r\n                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort\r\n                                                    left join pos_detailtaste c\r\n                                                    on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)\r\n                                                    left join bi_taste d \r\n                                                    on a.softid=d.softid and c.taste_no=d.taste_no\r\n                                                    where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  \r\n            from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";
            string strRealAmt = " (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0) \r\n            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            string strmlamt = " (select ifnull(sum(ml_amt),0) \r\n            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
            strSql.Append("update pos_master set");
            // The value "-1" leaves vip_no untouched; any other value, including an empty string,
            // overwrites it.
            if (master.vip_no != "-1")
            {
                strSql.Append("  vip_no=@vip_no,");
            }
            // pos_memo follows the same "-1" rule as vip_no.
            if (master.pos_memo != "-1")
            {
                strSql.Append("  pos_memo=@pos_memo,");
            }
            // Amount columns are always rewritten from the detail lines, so changes to pos_detail
            // made earlier in the same batch are reflected.
            strSql.Append(" org_amt=" + strorgAmt + ",");
            strSql.Append(" real_amt=" + strRealAmt + ",  ml_amt=" + strmlamt + ",discount=@discount,");
            // sign_time gets a fresh stamp while the WHERE clause below requires the old one, so
            // two writers holding the same old stamp cannot both succeed.
            strSql.Append("  sign_time=@Newsign_time ");
            // Each optional block starts with its own comma, and the fixed part ends without one,
            // so any combination of Find and isWXOrder yields valid SQL.
            if (Find)
            {
                strSql.Append(",settle_date=@settle_date,");
                strSql.Append("pay_amt=@pay_amt,");
                strSql.Append("pay_status=@pay_status,");
                strSql.Append("service_amt=@service_amt,");
                strSql.Append("deal_no=@deal_no ");
            }
            // order_no is only overwritten when isWXOrder is set; otherwise the stored order
            // number is kept.
            if (isWXOrder)
            {
                strSql.Append(",order_no=@order_no");
            }


            // If sign_time changed since the caller read it, for example via UpdateFreeAmt, this
            // matches no row and the update affects 0 rows without raising an error.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sign_time=@sign_time");

            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
					new MySql.Data.MySqlClient.MySqlParameter("@Newsign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@deal_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@settle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@discount", MySql.Data.MySqlClient.MySqlDbType.Decimal,13)
                                         };

            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.vip_no;
            parameters[3].Value = master.pos_memo;
            // @sign_time is the caller's last-read stamp, typically from Getsign_time, and
            // @Newsign_time is the replacement generated now.
            parameters[4].Value = master.sign_time;
            parameters[5].Value = JsonHelp.GetTimeStamp();
            parameters[6].Value = master.pay_amt;
            // When Find is set, pay_status is written as the fixed value "02" regardless of
            // master.pay_status.
            parameters[7].Value = "02";
            parameters[8].Value = master.service_amt;
            parameters[9].Value = master.service_man;
            parameters[10].Value = master.free_amt;
            parameters[11].Value = master.deal_no;
            parameters[12].Value = master.order_no;
            parameters[13].Value = master.settle_date;
            parameters[14].Value = master.discount;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo AddOrUpdatePayDeskAmt(pos_master master)
        {
            // Checks pos_master right now, while building the command, so the insert-or-update
            // choice reflects the table at call time, not at execution time; rows only in
            // pos_master_bak count as absent.
            if (ExistSheetNo(master.softid, master.sheet_no))
            {
                var strSql = new StringBuilder();
                strSql.Append("update pos_master set ");
                strSql.Append("org_amt=@org_amt,");
                strSql.Append("real_amt=@real_amt,");
                strSql.Append("pay_amt=@pay_amt,");
                strSql.Append("ml_amt=@ml_amt,");
                strSql.Append("free_amt=@free_amt,");
                strSql.Append("pos_memo=@pos_memo ");
                // Only the live table is updated, and no sign_time check is made.
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
                parameters[0].Value = master.org_amt;
                parameters[1].Value = master.real_amt;
                parameters[2].Value = master.pay_amt;
                parameters[3].Value = master.ml_amt;
                parameters[4].Value = master.free_amt;
                parameters[5].Value = master.pos_memo;
                parameters[6].Value = master.softid;
                parameters[7].Value = master.sheet_no;
                return new CommandInfo(parameters, strSql.ToStringEx());
            }
            else
            {
                // When no live row exists, falls back to Add1, which inserts every model column as
                // given.
                return this.Add1(master);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo UpdateAmt(pos_master master)
        {
            // Builds an UPDATE that overwrites vip_no, the amount columns, pay_status and free_amt
            // with the model's values; there is no sign_time condition, so it applies regardless
            // of concurrent edits.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master set ");

            strSql.Append("vip_no=@vip_no,");
            strSql.Append("org_amt=@org_amt,");
            strSql.Append("real_amt=@real_amt,");
            strSql.Append("pay_amt=@pay_amt,");
            strSql.Append("ml_amt=@ml_amt,");
            strSql.Append("pay_status=@pay_status,");
            strSql.Append("service_amt=@service_amt,");
            strSql.Append("free_amt=@free_amt ");
            // Matches the live table only, by softid and sheet_no.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
                    new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};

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
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo UpdateAmt(int softid, string sheet_no, decimal? org_dec, decimal? dec)
        {
            // Adds deltas to the current amounts instead of overwriting them; a null delta counts
            // as 0. Example: org_amt 100 and org_dec -15 give 85, while dec null leaves real_amt
            // unchanged.
            string SqlUpdate = "update pos_master set org_amt=org_amt+" + (org_dec ?? 0) + " ,real_amt=real_amt+" + (dec ?? 0) + " where softid=" + softid + " and sheet_no=@sheet_no";
            // The deltas and softid are part of the SQL text, and only sheet_no is a parameter.
            return new CommandInfo(new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) }, SqlUpdate);
        }

        /// <summary>
        /// 取消账单
        /// </summary>
        public CommandInfo UpdateAmt(int softid, string sheetNo, pos_master master)
        {
            // Overwrites org_amt, real_amt, pay_amt and pos_memo from the model for a bill
            // cancellation.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            strSql.Append(" set org_amt=@org_amt,real_amt=@real_amt,pay_amt=@pay_amt,pos_memo=@pos_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),//5
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20) };
            // The row is located by the softid and sheetNo arguments, not by master.softid or
            // master.sheet_no.
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = master.org_amt;
            parameters[3].Value = master.real_amt;
            parameters[4].Value = master.pay_amt;
            parameters[5].Value = master.pos_memo;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 整单折让
        /// </summary>
        public bool UpdateFreeAmt(int softid, string sheet_no, decimal FreeAmt)
        {
            // Runs immediately: it sets free_amt and a fresh sign_time without checking the old
            // one. A pending Update or UpdateDisPrc built with the previous stamp will then match
            // no row.
            string SqlUpdate = "update pos_master set free_amt=" + FreeAmt + ",sign_time='" + JsonHelp.GetTimeStamp() + "' where softid=" + softid + " and sheet_no=@sheet_no";
            // Returns true when at least one row was changed, false when the sheet is not in
            // pos_master.
            return DBHelperMySQL.ExecuteSql(SqlUpdate, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) }) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo UpdateDisPrc(pos_master pos_Master)
        {
            // Unlike Add and Update, these sums include every detail line regardless of sub_qty or
            // give_flag, leave out taste and pos_detailcs surcharges, and count a NULL sum as 0.
            // org_amt here adds add_amt.
            string strorgAmt = " (select ifnull(sum(org_amt),0)+ifnull(sum(add_amt),0)  from pos_detail  where sheet_no=@sheet_no and softid=@softid) ";
            string strRealAmt = " (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid) ";
            string strmlamt = " (select sum(ml_amt) from pos_detail where sheet_no=@sheet_no and softid=@softid) ";
            var strSql = new StringBuilder();

            strSql.Append("update pos_master set");
            // Here null, not "-1", means keep the current vip_no; an empty string still overwrites
            // it.
            if (pos_Master.vip_no != null)
            {
                strSql.Append(" vip_no=@vip_no,");
            }
            // Unlike Update, amounts are recomputed over all detail lines and discount is not
            // touched; sign_time rotates the same way.
            strSql.Append(" real_amt=" + strRealAmt + ",ml_amt=" + strmlamt + ",sign_time=@Newsign_time,org_amt=" + strorgAmt);
            // Requires the caller's current sign_time; a stale value updates 0 rows.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sign_time= @sign_time");

            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
					new MySql.Data.MySqlClient.MySqlParameter("@Newsign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13)
            };
            parameters[0].Value = pos_Master.softid;
            parameters[1].Value = pos_Master.sheet_no;
            parameters[2].Value = pos_Master.vip_no;
            parameters[3].Value = pos_Master.sign_time;
            // The new stamp is generated when the command is built, not when it runs.
            parameters[4].Value = JsonHelp.GetTimeStamp();
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 更新退单标记
        /// </summary>
        public bool UpdateReturn(int softid, string sheet_no, string ret_flag)
        {
            // Sets ret_flag on the live row and runs at once.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master set ");
            strSql.Append("ret_flag=@ret_flag");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{	
					new MySql.Data.MySqlClient.MySqlParameter("@ret_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
            parameters[0].Value = ret_flag;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;
            // True when a row matched; false when the sheet is not in pos_master.
            return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
        }

        /// <summary>
        /// 桌边退单
        /// </summary>
        public CommandInfo ReturnDeskSale(pos_master master)
        {
            // Builds an UPDATE that marks a table-side sheet as returned: ret_flag becomes '1' and
            // org_amt, pay_amt and ml_amt are set to 0.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            // oper_date and oper_id are replaced with the values of the return operation.
            strSql.Append(" set oper_date=@oper_date,ret_flag='1', org_amt=0,pay_amt=0,ml_amt=0,pos_memo=@pos_memo,oper_id = @oper_id ");
            // branch_jg is part of the match, so a wrong branch leaves the row unchanged.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = master.softid;
            parameters[1].Value = master.branch_jg;
            parameters[2].Value = master.sheet_no;
            parameters[3].Value = master.oper_date;
            // pos_memo receives master.ret_memo, the return note, rather than master.pos_memo.
            parameters[4].Value = master.ret_memo;
            parameters[5].Value = master.oper_id;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        #endregion  ExtensionMethod

        #region  得到营业日期
        /// <summary>
        /// 得到营业日期
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public string GetJxcDate(int softid, DateTime time)
        {
            // Takes the HH:mm:ss part of time for comparison with the section start time.
            string nowtime = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            //获取营业开始时间
            string stime = Manager.SectInfo.GetSectTime(softid);
            // With no start time configured, the calendar date of time is returned unchanged.
            if (!string.IsNullOrWhiteSpace(stime))
            {
                string[] nowtimearr = nowtime.Split(':');
                string[] stimearr = stime.Split(':');
                // Both strings need at least hour, minute and second parts; otherwise no shift is
                // applied.
                if (nowtimearr.Length >= 3 && stimearr.Length >= 3)
                {
                    int nh = nowtimearr[0].ToIntEx();
                    int ni = nowtimearr[1].ToIntEx();
                    int ns = nowtimearr[2].ToIntEx();
                    int sh = stimearr[0].ToIntEx();
                    int si = stimearr[1].ToIntEx();
                    int ss = stimearr[2].ToIntEx();
                    // Compares hour, then minute, then second, and steps back one day only when
                    // time is strictly earlier. Example: start 05:00:00 and time 03:20:00 give the
                    // previous day's date, while exactly 05:00:00 keeps the same day.
                    if (nh < sh)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (nh == sh && ni < si)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (nh == sh && ni == si && ns < ss)
                    {
                        time = time.AddDays(-1);
                    }
                }
            }
            //时间（时分秒）大于获取营业开始时间返回 format(now(),"yyyy_MM_dd") now的时间
            //时间（时分秒）小于获取营业开始时间返回 format(date_sub(now(),interval 1 day),"yyyy_MM_dd")
            return time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
        }
        #endregion

        #region 服务端对接小程序接口不可更改！
        /// <summary>
        /// 获取单据的时间戳
        /// </summary>
        /// <param name="sheet_no">单据编号</param>
        /// <returns>时间戳</returns>
        public string Getsign_time(string sheet_no, int softid)
        {
            // Reads sign_time of a live sheet; callers pass it to Update or UpdateDisPrc as the
            // expected stamp.
            string time = string.Empty;
            string sqlstr = "select sign_time from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dt = DBHelperMySQL.QueryTable(sqlstr, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) });
            // Returns an empty string when the sheet is not in pos_master; only the first row is
            // read.
            if (dt != null && dt.Rows.Count > 0)
            {
                time = dt.Rows[0]["sign_time"].ToStringEx();
            }
            return time;
        }

        /// <summary>
        /// 获取优惠金额
        /// </summary>
        public decimal GetDiscount(string sheet_no, int softid)
        {
            // Returns 0 when no live row is found.
            decimal discount = 0;
            string sqlstr = "select discount from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dataTable = DBHelperMySQL.QueryTable(sqlstr, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) });
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                discount = dataTable.Rows[0]["discount"].ToDecimal();
            }
            return discount;
        }

        /// <summary>
        /// 获取单据的会员号
        /// </summary>
        /// <param name="sheet_no">单据编号</param>
        /// <returns>会员号</returns>
        public string GetVip_No(string sheet_no, int softid)
        {
            // Returns an empty string when no live row is found.
            string vip_no = string.Empty;
            string sqlstr = "select vip_no from pos_master where sheet_no=@sheet_no and softid=" + softid;
            DataTable dt = DBHelperMySQL.QueryTable(sqlstr, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) });
            if (dt != null && dt.Rows.Count > 0)
            {
                vip_no = dt.Rows[0]["vip_no"].ToStringEx();
            }
            return vip_no;
        }

        /// <summary>
        /// 查询POS_Master,营业日期和营业值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        public bool GetOperDate(int? softid, string sheet_no, ref string oper_txt, ref string oper_date)
        {
            // softid is optional; when it is null, the sheet is matched by sheet_no alone across
            // all softid values.
            string sqlstr = "  select oper_txt,oper_date from pos_master where sheet_no=@sheet_no" + (softid.HasValue ? " and softid=@softid" : string.Empty);
            // @softid is bound even when the clause is absent; only the text decides whether it is
            // used.
            DataTable dt = DBHelperMySQL.QueryTable(sqlstr, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no), new MySql.Data.MySqlClient.MySqlParameter("@softid", softid) });
            if (dt != null && dt.Rows.Count > 0)
            {
                // The ref values are written only when the column is non-empty, so a caller's
                // defaults survive NULL or empty columns.
                if (!string.IsNullOrEmpty(Utils.ToStringEx(dt.Rows[0][0])))
                {
                    oper_txt = Utils.ToStringEx(dt.Rows[0][0]);
                }
                if (!string.IsNullOrEmpty(Utils.ToStringEx(dt.Rows[0][1])))
                {
                    oper_date = Utils.ToStringEx(dt.Rows[0][1]);
                }
                // True whenever a row exists, even if both columns were empty and nothing was
                // written.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否存在单据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private bool ExistSheetNo(int? softid, string sheetNo)
        {
            // softid.Value throws InvalidOperationException when softid is null, so callers must
            // pass a value; counts live rows only.
            return DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_master where softid={0} and sheet_no=@sheet_no", softid.Value), new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) }).ToIntEx() > 0;
        }

        /// <summary>
        /// 是否存在单据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private bool ExistSheetNobak(int? softid, string sheetNo)
        {
            // Same check against pos_master_bak.
            return DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_master_bak where softid={0} and sheet_no=@sheet_no", softid.Value), new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) }).ToIntEx() > 0;
        }

        /// <summary>
        /// 判断是否存在记录
        /// </summary>
        public bool Exist(int? softid, string sheetNo)
        {
            // Checks the live table first, and queries the backup table only when the sheet is not
            // there.
            if (ExistSheetNo(softid, sheetNo))
            {
                return true;
            }
            return ExistSheetNobak(softid, sheetNo);
        }

        /// <summary>
        /// 判断是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_jg, string order_no)
        {
            // Counts pos_master rows with the given order_no; the result is whatever
            // DBHelperMySQL.Exists reports for that count.
            var strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from pos_master ");
            strSql.Append(" where  order_no=@order_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                    };
            parameters[0].Value = order_no;

            return DBHelperMySQL.Exists(strSql.ToStringEx(), parameters);
        }
        /// <summary>
        /// 更新营业点开台模式
        /// </summary>
        /// <param name="sheet_type"></param>
        /// <returns></returns>
        public CommandInfo Update_sheetType(int softid, string sheet_no, string sheet_type = "11")
        {
            // The target table is chosen while building: pos_master if the sheet exists there,
            // otherwise pos_master_bak, even when the sheet is in neither, which then updates 0
            // rows.
            string tablename = "pos_master_bak";
            if (ExistSheetNo(softid, sheet_no))
            {
                tablename = "pos_master";
            }
            var strSql = new StringBuilder();
            strSql.Append("update " + tablename + " set ");
            strSql.Append("sheet_type=@sheet_type ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                                            new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					                        new MySql.Data.MySqlClient.MySqlParameter("@sheet_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
                                            new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_type;
            parameters[2].Value = sheet_no;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }


        /// <summary>
        /// 更新POS_MASTER预结状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public CommandInfo Update_PayState(int softid, string branch_jg, string sheet_no, string state = "01")
        {
            // Sets pay_status, with default "01", on the live row matched by softid, branch_jg and
            // sheet_no.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master set ");
            strSql.Append("pay_status=@pay_status");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                                            new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
                                            new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					                        new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
                                            new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)
                                            };
            parameters[0].Value = state;
            parameters[1].Value = softid;
            parameters[2].Value = branch_jg;
            parameters[3].Value = sheet_no;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 查询POS_MASTER记录
        /// </summary>
        /// <returns></returns>
        private DataTable Getpos_master(int softid, string branch_jg, string sheet_no)
        {
            // Live-table lookup only, with every column; there is no backup-table fallback or desk
            // join.
            string sql =
                "select * from pos_master where softid=" + softid + " and  branch_jg=@branch_jg and sheet_no=@sheet_no";
            return DBHelperMySQL.QueryTable(sql, new[] {
                new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", branch_jg),
                new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheet_no) });
        }
        /// <summary>
        /// 获取POS_MASTER记录
        /// </summary>
        /// <returns></returns>
        public List<pos_master> Get(int softid, string branch_jg, string sheet_no)
        {
            // Maps the raw rows through the inherited MasterToModel; an unknown sheet gives
            // whatever that mapping returns for an empty table.
            DataTable dt = Getpos_master(softid, branch_jg, sheet_no);
            return MasterToModel(dt);
        }

        /// <summary>
        /// 退单
        /// </summary>
        /// <param name="pos_Master"></param>
        /// <returns></returns>
        public CommandInfo Back(pos_master pos_Master, string sheetNoRet, DateTime operDate)
        {
            // Builds an INSERT for a return sheet that mirrors the original header under the new
            // number sheetNoRet, with the monetary totals negated.
            var strSql = new StringBuilder();

            strSql.Append("insert into pos_master(");
            strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@drsheet_no,@pos_ver,@ret_memo,@pos_frm,@jxc_date,@jxc_time,@sign_time,@settle_date,@discount,@order_type,@tablet_no)");

            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@deal_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ml_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@ret_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@appr_flag", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@cust_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_tel", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@cust_addr", MySql.Data.MySqlClient.MySqlDbType.VarChar,100), 
					new MySql.Data.MySqlClient.MySqlParameter("@sect_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@sale_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@pay_status", MySql.Data.MySqlClient.MySqlDbType.VarChar,2), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@service_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@zk_man", MySql.Data.MySqlClient.MySqlDbType.VarChar,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@order_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@order_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@free_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@drsheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20), 
					new MySql.Data.MySqlClient.MySqlParameter("@pos_ver", MySql.Data.MySqlClient.MySqlDbType.Int32,4), 
					new MySql.Data.MySqlClient.MySqlParameter("@ret_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@pos_frm", MySql.Data.MySqlClient.MySqlDbType.VarChar,50), 
					new MySql.Data.MySqlClient.MySqlParameter("@jxc_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@jxc_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sign_time", MySql.Data.MySqlClient.MySqlDbType.VarChar,13),
					new MySql.Data.MySqlClient.MySqlParameter("@settle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@discount", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@order_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,1),
                    new MySql.Data.MySqlClient.MySqlParameter("@tablet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,5)
                                         };
            parameters[0].Value = pos_Master.softid;
            // sheet_no becomes the return number, and sheet_type is fixed to "21" rather than
            // copied.
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = "21";
            parameters[3].Value = pos_Master.branch_jg;
            parameters[4].Value = operDate;
            parameters[5].Value = operDate.ToString("yyyyMMdd");
            parameters[6].Value = pos_Master.deal_no;
            parameters[7].Value = pos_Master.oper_id;
            parameters[8].Value = pos_Master.jh_no;
            parameters[9].Value = pos_Master.vip_no;
            // org_amt, real_amt, pay_amt, ml_amt, service_amt, order_amt and free_amt are negated,
            // so 120 becomes -120 and summing both sheets nets to 0.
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
            // jxc_date is the plain calendar date of operDate, without the section-start shift
            // that Add applies through GetJxcDate.
            parameters[34].Value = operDate.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
            parameters[35].Value = operDate.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            // The return sheet gets its own new sign_time.
            parameters[36].Value = JsonHelp.GetTimeStamp();
            parameters[37].Value = operDate;
            parameters[38].Value = pos_Master.discount;
            parameters[39].Value = pos_Master.order_type;
            parameters[40].Value = pos_Master.tablet_no;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        #endregion

        #region  统计营业额等信息

        /// <summary>
        /// 获取统计营业额等信息数据列表（已日结时间为条件）
        /// </summary>
        private DataTable GetSaleMasterTable(int softid, string sheetNo)
        {
            // Loads header rows joined to their desk-room names from the live and backup tables,
            // for one sheet or, with an empty sheetNo, for every sheet of the softid.
            var strSql = new StringBuilder();
            strSql.Append("select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,\r\n            ml_amt,ret_flag,appr_flag,pos_memo,a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where softid=a.softid \r\n            and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,\r\n            pos_frm,b.dr_name,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo,a.jxc_date,a.jxc_time ");
            strSql.Append(" from pos_master a,bi_deskroom b ");
            // A desk room matches when its branch_jg equals the first 4 characters of the sheet's
            // branch or is the wildcard '*'.
            strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            // dr_no matches exactly, or by the part before the first underscore: "A01_2" compares
            // as "A01". Without an underscore the prefix is empty, so only the exact match
            // applies.
            strSql.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");

            // An empty sheetNo drops the sheet filter; @sheet_no stays bound but unused.
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql.Append(" and a.softid=@softid ");
            }
            else
            {
                strSql.Append(" and a.softid=@softid and a.sheet_no=@sheet_no ");
            }
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{

					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
			        new MySql.Data.MySqlClient.MySqlParameter("@oper_txt", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)
                   };

            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;



            // Live rows; rows whose desk room has no bi_deskroom match are left out by the inner
            // join.
            DataTable table1 = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
            //营业机可能会将历史账单迁移到历史表
            var strSql1 = new StringBuilder();
            strSql1.Append("select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,\r\n            ml_amt,ret_flag,appr_flag,pos_memo,a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where softid=a.softid \r\n            and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,\r\n            pos_frm,b.dr_name,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo,a.jxc_date,a.jxc_time");
            strSql1.Append(" from pos_master_bak a,bi_deskroom b ");
            strSql1.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql1.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");

            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql1.Append(" and a.softid=@softid ");
            }
            else
            {
                strSql1.Append(" and a.softid=@softid and a.sheet_no=@sheet_no ");
            }


            // The same parameter array is reused for the backup-table query.
            DataTable table2 = DBHelperMySQL.QueryTable(strSql1.ToStringEx(), parameters);

            // When the backup query finds rows, the live rows are merged into that table and
            // returned with backup rows first; otherwise only the live table is returned.
            if (table2 != null && table2.Rows.Count > 0)
            {
                // AddWithKey adds any live-table columns missing from the backup table; a sheet
                // present in both tables can appear twice.
                table2.Merge(table1, false, MissingSchemaAction.AddWithKey);
                return table2;
            }
            else
            {
                return table1;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public pos_master Get(int softid, string sheetNo)
        {
            // Returns the first row of the merged list, which is a backup row when one exists, or
            // null when nothing matches.
            var list = this.GetList(softid, sheetNo);
            return list != null && list.Count > 0 ? list.FirstOrDefault() : null;
        }
        /// <summary>
        /// 获得数据列表（已日结时间为条件）
        /// </summary>
        public List<pos_master> GetList(int softid, string sheetNo)
        {
            // Rows pass through DalCommand.ToFieldCHNName twice, with two different pubQueryModel
            // settings, before the inherited MasterToModel builds the models.
            DataTable dt = GetSaleMasterTable(softid, sheetNo);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_Sheet);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_SaleData);
            return MasterToModel(dt);
        }


        /// <summary>
        /// 获取统计营业额等信息数据列表（已付款日期为条件）
        /// </summary>
        private DataTable GetSaleMasterTable(int softid, DateTime date)
        {
            // Loads headers settled within one day, plus all unsettled ones, from both tables with
            // desk-room names; totalPaymat is a constant 0 column.
            var strSql = new StringBuilder();
            strSql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                   oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                   a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                   softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                   service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                   a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo,a.jxc_date,a.jxc_time  ");

            strSql.Append(" from pos_master a,bi_deskroom b ");
            strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
            // Includes sheets with a NULL or empty settle_date, so open bills appear for every
            // requested date.
            strSql.Append(" and a.softid=@softid and (settle_date is null or settle_date='' or (settle_date>=@beginsettle_date and settle_date<@endsettle_date) )  ");

            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{

					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@beginsettle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@endsettle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                                            };

            parameters[0].Value = softid;
            // The window is [date, date+1 day). A midnight date covers that whole day, while a
            // date with a time part covers the 24 hours from that time.
            parameters[1].Value = date;
            parameters[2].Value = date.AddDays(1);



            DataTable table1 = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);

            var strSql1 = new StringBuilder();
            // The backup select has fewer columns than the live one (no trailing pos_memo,
            // jxc_date, jxc_time), so after Merge those columns are null in backup rows.
            strSql1.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                   oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                   a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                   softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                   service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                   a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no  ");

            strSql1.Append(" from pos_master_bak a,bi_deskroom b ");
            strSql1.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql1.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
            strSql1.Append(" and a.softid=@softid and (settle_date is null or settle_date='' or (settle_date>=@beginsettle_date and settle_date<@endsettle_date) )  ");

            DataTable table2 = DBHelperMySQL.QueryTable(strSql1.ToStringEx(), parameters);

            if (table2 != null && table2.Rows.Count > 0)
            {
                // Backup rows come first, followed by the live rows.
                table2.Merge(table1, false, MissingSchemaAction.AddWithKey);
                return table2;
            }
            else
            {
                return table1;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public pos_master Get(int softid, DateTime date)
        {
            // First row of the merged date list, or null when it is empty.
            List<pos_master> list = this.GetList(softid, date);
            return list != null && list.Count > 0 ? list.FirstOrDefault() : null;
        }
        /// <summary>
        /// 获得数据列表（已付款日期为条件）
        /// </summary>
        public List<pos_master> GetList(int softid, DateTime date)
        {
            // Same conversion and mapping path as the sheet-number GetList.
            DataTable dt = GetSaleMasterTable(softid, date);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_Sheet);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_SaleData);
            return MasterToModel(dt);
        }
        /// <summary>
        /// 获取统计营业额等信息数据列表（已开台日期为条件）
        /// </summary>
        private DataTable GetSaleMasterTableFromOpenDate(int softid, DateTime date)
        {
            // Like the settle-date query, but filters on oper_date, the opening time, and does not
            // add unsettled sheets.
            var strSql = new StringBuilder();
            strSql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                   oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                   a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                   softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                   service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                   a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no  ");

            strSql.Append(" from pos_master a,bi_deskroom b ");
            strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
            // oper_date must fall in [date, date+1 day); a sheet with NULL oper_date never
            // matches.
            strSql.Append(" and a.softid=@softid and (oper_date>=@beginsettle_date and oper_date<@endsettle_date)  ");

            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{

					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@beginsettle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@endsettle_date", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                                            };

            parameters[0].Value = softid;
            parameters[1].Value = date;
            parameters[2].Value = date.AddDays(1);

            DataTable table1 = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);

            var strSql1 = new StringBuilder();
            strSql1.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,
                   oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                   a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where 
                   softid=a.softid and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,
                   service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_frm,b.dr_name,
                   a.sign_time,a.settle_date,a.discount,(0) totalPaymat,a.order_type,a.tablet_no,a.kc_dr_no  ");

            strSql1.Append(" from pos_master_bak a,bi_deskroom b ");
            strSql1.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
            strSql1.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
            strSql1.Append(" and a.softid=@softid and (oper_date>=@beginsettle_date and oper_date<@endsettle_date)  ");

            DataTable table2 = DBHelperMySQL.QueryTable(strSql1.ToStringEx(), parameters);

            if (table2 != null && table2.Rows.Count > 0)
            {
                // Merge order and column handling are the same as in the other two loaders.
                table2.Merge(table1, false, MissingSchemaAction.AddWithKey);
                return table2;
            }
            else
            {
                return table1;
            }
        }

        /// <summary>
        /// 获得数据列表（已开台日期为条件）
        /// </summary>
        public List<pos_master> GetListFromOpenDate(int softid, DateTime date)
        {
            // Same conversion path as the other list methods, applied to the opening-date rows.
            DataTable dt = GetSaleMasterTableFromOpenDate(softid, date);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_Sheet);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.AccessBi_SaleData);
            return MasterToModel(dt);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            // Builds a delete for the live row only; a copy in pos_master_bak is not removed.
            string strSql = string.Format("delete from pos_master where softid={0} and sheet_no=@sheet_no", softid);
            return new CommandInfo(new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) }, strSql);
        }


        #endregion  统计营业额等信息

        #region 预结信息

        /// <summary>
        /// 获取单据的结算时间
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public string GetSettledate(int softid, string sheetNo)
        {
            // Writes softid to the debug log before querying.
            Log.WriteDebug(GetType(), ("softid" + softid));
            // Searches both tables for a sheet of type '11'. UNION drops duplicate settle_date
            // values, so the same date in both tables yields one row.
            string strSql = "SELECT  settle_date from pos_master where sheet_type='11' and sheet_no=@sheet_no union SELECT  settle_date from pos_master_bak where sheet_type='11' and sheet_no=@sheet_no";
            try
            {
                var parameters = new[]{

					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)
				};
                parameters[0].Value = sheetNo;

                DataTable dtResult = DBHelperMySQL.QueryTable(strSql, parameters);
                // Returns the first settle_date as a string, or empty when the sheet is absent, of
                // another type, or its settle_date is NULL.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0]["settle_date"].ToStringEx();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 根据预结状态判断单据是否预结及预结账单是否支付--->订单号  预结状态
        /// </summary>
        public bool IspayUp_Settledate(int softid, string sheetNo)
        {
            // True when the sheet has a non-blank settle_date; whitespace counts as blank.
            bool result = false;
            try
            {
                string paySettledate = GetSettledate(softid, sheetNo);
                if (string.IsNullOrEmpty(paySettledate) || paySettledate.Trim() == "")
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {

                // Failures are logged and the result stays false, so a database error looks like
                // an unsettled sheet.
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取单据的预结状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public string GetPayup_paystatus(int softid, string sheetNo, out string outsql)
        {
            // Returns a value only when the sheet has pay_status '02' in either table.
            string strSql =
                "select pay_status from pos_master where sheet_no=@sheet_no and pay_status='02' " +
                "union select pay_status from pos_master_bak where sheet_no=@sheet_no and pay_status='02'";
            // outsql is assigned before querying, so the caller receives the SQL text even if the
            // query throws.
            outsql = strSql;
            try
            {
                // GetSingle's first cell is converted with Convert.ToString; a null or DBNull
                // result becomes an empty string.
                return Convert.ToString(DBHelperMySQL.GetSingle(strSql, new[] { new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) }));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when GetPayup_paystatus finds a '02' row in either table; errors are logged and
        /// give false, and outsql still holds the SQL text.
        /// </summary>
        public bool IsPayup_paystatus(int softid, string sheetNo, out string outsql)
        {
            bool result = false;
            outsql = string.Empty;
            try
            {
                // The returned value is the pay status, reused in a variable named after settle
                // date; any non-blank value means true.
                string paySettledate = GetPayup_paystatus(softid, sheetNo, out outsql);
                if (string.IsNullOrEmpty(paySettledate) || paySettledate.Trim() == "")
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {

                // The exception is logged and not rethrown.
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取单据的订单号
        /// </summary>
        /// <returns></returns>
        public string GetOrderNo(int softid, string branch_jg, string sheetNo)
        {
            // Returns the live sheet's order_no, or an empty string when no row matches the
            // softid, branch and sheet.
            string outValue = string.Empty;
            string strsql = "select order_no from pos_master where softid=" + softid + " and  branch_jg=@branch_jg and sheet_no=@sheet_no";
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(strsql, new[] {
                    new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", branch_jg),
                    new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", sheetNo) });
                // Only the first matching row is read.
                if (dt != null && dt.Rows.Count > 0)
                {
                    outValue = Utils.ToStringEx(dt.Rows[0]["order_no"]);
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return outValue;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo SetVipNo(pos_master master)
        {
            // Builds an UPDATE that writes vip_no and pos_memo on the live row; amounts and
            // sign_time are not changed.
            var strSql = new StringBuilder();
            strSql.Append("update pos_master ");
            strSql.Append(" set vip_no=@vip_no,pos_memo=@pos_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
            var parameters = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@vip_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@pay_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13), 
					new MySql.Data.MySqlClient.MySqlParameter("@pos_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20) 
                                         };
            parameters[0].Value = master.softid;
            parameters[1].Value = master.sheet_no;
            parameters[2].Value = master.vip_no;
            parameters[3].Value = master.org_amt;
            parameters[4].Value = master.real_amt;//4
            parameters[5].Value = master.pay_amt;//5
            parameters[6].Value = master.pos_memo;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }


        /// <summary>
        /// 获取单据的号码
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool GetMaxSheetNo(int softid, string branch_jg, out string sheetNo)
        {
            // sheetNo is set to empty first, so it is defined on every return path.
            sheetNo = string.Empty;
            // Takes, from each sheet_no, the substring starting 10 characters before its last
            // character, which for numbers longer than 10 characters is the last 11, and returns
            // the string maximum across pos_master.
            DataTable dt = DBHelperMySQL.QueryTable("  select max(SUBSTRING(sheet_no,LENGTH(sheet_no)- 10,12)) as MaxSheet_no from pos_master ");
            if (dt != null && dt.Rows.Count > 0)
            {
                // MAX over an empty table still returns one row holding NULL, which becomes an
                // empty string, so the method returns true with an empty sheetNo.
                sheetNo = Convert.ToString(dt.Rows[0][0]);
                return true;
            }
            return false;
        }

        #endregion 预结信息
    }
}
