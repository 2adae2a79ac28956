/*
 * Stores point-of-sale receipts and applies their effects on member cards. Add first checks each
 * sale with ChkSheetNo, which decides whether to skip it or give it a "C"-prefixed number. It then
 * queues parameterized inserts for the sale's master, line, add-on, payment, taste, table, fee and
 * deposit rows, plus one pos_sheetno counter command, and hands the whole list to ExecuteSqlTran
 * in one call. VipPayAmt queues points, stored-balance and spend-total changes for a sale's member
 * and its paying cards, runs them the same way, then sends SMS and WeChat notices on a background
 * task. Both return a SaveReturnResult, and a caught exception puts an ErrorCode number in
 * errmessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.BLL.Command;
using MILELOR.Food.BLL.VipInfo;
using MILELOR.Food.BLL.ItemInfo;

namespace MILELOR.Food.BLL.QianTai
{
    /// <summary>
    /// Only errorEr is kept between calls. Every other value, including each command list, is local
    /// to the method that builds it, so Add, VipPayAmt and ChkSheetNo need no call order on one
    /// instance.
    /// </summary>
    public class QianTaiXiaoShouBLL
    {
        /// <summary>
        /// Written only in the catch blocks of Add and VipPayAmt and read right away to fill
        /// errmessage with the ErrorCode as an integer string. The last value stays on the instance
        /// after the call returns and is not reset when a later call succeeds.
        /// </summary>
        private MILELOR.Food.Model.ErrorCode errorEr;
        /// <summary>
        /// 新增销售单
        /// </summary>
        /// <param name="saleUpdatas"></param>
        /// <returns></returns>
        public SaveReturnResult Add(List<MILELOR.Food.Model.saleUpdata> saleUpdatas)
        {
            // The result starts as a failure. It becomes success only when the batch runs and
            // returns above zero, or for a while when a sale is found already stored. errmessage
            // stays empty unless an exception is caught.
            SaveReturnResult save = new SaveReturnResult();
            save.boolReturn = false;
            save.errmessage = "";
            save.message = "失败";
            // These three hold the values of the sale being processed and outlive the loop. softid
            // later picks the DbHelper for the final batch, branch_no feeds the fee rows of the
            // current sale, and all three are written to the log when an exception is caught.
            string branch_no = string.Empty;
            int softid = 0;
            string strSheetNo = string.Empty;

            //新增数据
            List<CommandInfo> listCom = new List<CommandInfo>();
            // cmdm is reassigned to a new CommandInfo before every use, so each queued command
            // keeps its own text and parameter array even though the variable is shared.
            CommandInfo cmdm = new CommandInfo();
            StringBuilder strSql = new StringBuilder();

            //更新流水号
            MILELOR.Food.Model.pos_master pos_sheetno_obj = new MILELOR.Food.Model.pos_master();
            // Tracks the sale being processed so the catch blocks can log it as JSON. The batch
            // runs only after the loop, so a failure there logs the last sale in the list, which
            // need not be the sale whose row was refused.
            MILELOR.Food.Model.saleUpdata objsale = null;
            try
            {
                // A null list makes this foreach throw a NullReferenceException, which ends in the
                // general catch with ServerError. Each sale is handled in turn, and its commands
                // are appended to the one shared list in the order they are built.
                foreach (MILELOR.Food.Model.saleUpdata item in saleUpdatas)
                {
                    objsale = item;
                    // strSheetNo starts as the sale's own number and may gain a "C" prefix below.
                    // Every row queued for this sale uses it, except deposits, which carry their
                    // own sheet_no.
                    strSheetNo = item.master.sheet_no;
                    softid = item.master.softid;
                    DateTime? oper_date = item.master.oper_date;
                    branch_no = item.master.branch_jg;
                    // ChkSheetNo turns the stored procedure's answer into 0, 1 or 2. Only 1 and 2
                    // change what happens next. With 0 the sale is stored under its own number.
                    int chk = ChkSheetNo(softid, strSheetNo, oper_date, item.master.pay_amt);

                    //已存在新单号
                    if (chk == 1)
                    {
                        // The sale is stored under a new number with "C" in front, so "A0100123"
                        // becomes "CA0100123". Master, line, add-on, payment, taste and table rows
                        // all take this prefixed value, while the pos_sheetno counter later reads
                        // the unprefixed master number.
                        strSheetNo = "C" + item.master.sheet_no;
                    }//已上传
                    else if (chk == 2)
                    {
                        // A sale reported as already stored is logged and skipped, and none of its
                        // rows are queued. The true set here holds only if no batch runs
                        // afterwards. When the batch runs, its outcome replaces it, and message
                        // stays "失败" until then.
                        Log.WriteLog(typeof(QianTaiXiaoShouBLL), "单号已经上传:" + strSheetNo + ":" + JsonHelp.ToString(item.master));
                        save.boolReturn = true;
                        continue;
                    }


                    // A fresh builder per sale. strSql is reused for several kinds of row, and
                    // each CommandInfo keeps the finished text produced by ToString, so reusing
                    // the variable does not alter commands already queued.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_master(");
                    // The 40 column names here, the 40 placeholders on the values line and the 40
                    // parameters below must stay in the same order. Values are assigned by array
                    // index, not by name, so a column added in one place must be added at the same
                    // position in all three.
                    strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,settle_date,discount,order_type,tablet_no)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@drsheet_no,@pos_ver,@ret_memo,@pos_frm,@jxc_date,@jxc_time,@settle_date,@discount,@order_type,@tablet_no)");
                    // Each SqlParameter fixes the SQL type and name. The array index used below is
                    // the only link between a parameter and the model field that fills it.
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
                                new SqlParameter("@ret_memo", SqlDbType.VarChar, 100),
                                new SqlParameter("@pos_frm", SqlDbType.VarChar, 50),
                                new SqlParameter("@jxc_date", SqlDbType.VarChar, 20),
                                new SqlParameter("@jxc_time", SqlDbType.VarChar, 20),
                                new SqlParameter("@settle_date", SqlDbType.VarChar, 20),
                                new SqlParameter("@discount", SqlDbType.Decimal,13),
                                new SqlParameter("@order_type", SqlDbType.Char, 1),
                                new SqlParameter("@tablet_no", SqlDbType.VarChar, 5)};
                    // Index 0 is @softid and index 39 is @tablet_no. Each assignment below follows
                    // the order of the array above.
                    parameters[0].Value = item.master.softid;
                    // Uses strSheetNo, not item.master.sheet_no, so a renamed sale is stored under
                    // its "C" number.
                    parameters[1].Value = strSheetNo;
                    parameters[2].Value = item.master.sheet_type;
                    parameters[3].Value = item.master.branch_jg;
                    parameters[4].Value = item.master.oper_date;
                    parameters[5].Value = item.master.oper_txt;
                    parameters[6].Value = item.master.deal_no;
                    parameters[7].Value = item.master.oper_id;
                    parameters[8].Value = item.master.jh_no;
                    parameters[9].Value = item.master.vip_no;
                    // For sheet_type "21" the three money totals are forced negative whatever sign
                    // the terminal sent, so org_amt 50 and org_amt -50 both store -50. Every other
                    // sheet type stores them as sent, after Utils.ToDecimal conversion.
                    if (item.master.sheet_type == "21")
                    {
                        parameters[10].Value = -Math.Abs(Utils.ToDecimal(item.master.org_amt));
                        parameters[11].Value = -Math.Abs(Utils.ToDecimal(item.master.real_amt));
                        parameters[12].Value = -Math.Abs(Utils.ToDecimal(item.master.pay_amt));
                    }
                    else
                    {
                        parameters[10].Value = Utils.ToDecimal(item.master.org_amt);
                        parameters[11].Value = Utils.ToDecimal(item.master.real_amt);
                        parameters[12].Value = Utils.ToDecimal(item.master.pay_amt);
                    }
                    // From here on the master fields are passed through unchanged, including
                    // ml_amt, service_amt, order_amt and free_amt, which get no sign handling for
                    // sheet_type "21".
                    parameters[13].Value = item.master.ml_amt;
                    parameters[14].Value = item.master.ret_flag;
                    parameters[15].Value = item.master.appr_flag;
                    parameters[16].Value = item.master.pos_memo;
                    parameters[17].Value = item.master.dr_no;
                    parameters[18].Value = item.master.cust_name;
                    parameters[19].Value = item.master.cust_tel;
                    parameters[20].Value = item.master.cust_addr;
                    parameters[21].Value = item.master.sect_no;
                    parameters[22].Value = item.master.sale_type;
                    parameters[23].Value = item.master.pay_status;
                    parameters[24].Value = item.master.service_amt;
                    parameters[25].Value = item.master.service_man;
                    parameters[26].Value = item.master.zk_man;
                    parameters[27].Value = item.master.order_no;
                    parameters[28].Value = item.master.order_amt;
                    parameters[29].Value = item.master.free_amt;
                    parameters[30].Value = item.master.drsheet_no;
                    parameters[31].Value = item.master.pos_ver;
                    parameters[32].Value = item.master.ret_memo;
                    parameters[33].Value = item.master.pos_frm;
                    // jxc_date is parsed and sent again as text with the time replaced by
                    // 00:00:00, so a value at 14:30 on some day is stored as that day at midnight.
                    // Convert.ToDateTime turns null into DateTime.MinValue, and text it cannot
                    // parse throws a FormatException that ends as ServerError.
                    parameters[34].Value = Convert.ToDateTime(item.master.jxc_date).ToString("yyyy-MM-dd 00:00:00");
                    parameters[35].Value = item.master.jxc_time;
                    parameters[36].Value = item.master.settle_date;
                    parameters[37].Value = item.master.discount;
                    parameters[38].Value = item.master.order_type;
                    parameters[39].Value = item.master.tablet_no;

                    // The master insert is queued before any child row of the sale, so within the
                    // batch each sale's master row comes first and its children follow.
                    cmdm = new CommandInfo();
                    cmdm.CommandText = strSql.ToString();
                    cmdm.Parameters = parameters;
                    listCom.Add(cmdm);

                    //明细表
                    #region 明细表
                    int sheetsort = 1;
                    // item.detail is iterated without a null check, unlike tastes, saledesk and
                    // deposit further down, so a null list throws and ends as ServerError. Each
                    // line row is followed at once by its own add-on rows.
                    foreach (MILELOR.Food.Model.pos_detail detail in item.detail)
                    {
                        // A new builder per line keeps each queued command's text separate from
                        // the next.
                        StringBuilder strSqldetail = new StringBuilder();
                        strSqldetail.Append("insert into pos_detail(");
                        strSqldetail.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,org_prc,real_prc,");
                        // The line insert lists 54 columns ending with discount. The fee rows
                        // built for tables further down use a shorter list of 48 that stops at
                        // branch_no, so give_flag, order_man, selforder_flag, order_time, order_jh
                        // and discount get no value there.
                        strSqldetail.Append("sub_qty,org_amt,real_amt,ml_amt,cost_amt,cost_prc,spec_type,spec_sheet,vip_integral,sale_man,power_id,sale_memo,is_itemcs,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount)");
                        strSqldetail.Append(" values (");
                        strSqldetail.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@org_prc,@real_prc,");
                        strSqldetail.Append("@sub_qty,@org_amt,@real_amt,@ml_amt,@cost_amt,@cost_prc,@spec_type,@spec_sheet,@vip_integral,@sale_man,@power_id,@sale_memo,@is_itemcs,@is_print,@add_amt,@dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,@branch_no,@give_flag,@order_man,@selforder_flag,@order_time,@order_jh,@discount)");
                        // 54 parameters, indices 0 to 53, in the same order as the 54 columns
                        // above.
                        SqlParameter[] parametersdetail = {
					                new SqlParameter("@softid", SqlDbType.Int,4),
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					                new SqlParameter("@oper_date", SqlDbType.DateTime),
					                new SqlParameter("@item_id", SqlDbType.Int,4),
					                new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					                new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					                new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					                new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					                new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					                new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					                new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					                new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					                new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					                new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					                new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					                new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					                new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					                new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					                new SqlParameter("@power_id", SqlDbType.VarChar,4),
					                new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					                new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					                new SqlParameter("@is_print", SqlDbType.VarChar,1),
					                new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					                new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					                new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					                new SqlParameter("@send_time", SqlDbType.DateTime),
					                new SqlParameter("@send_man", SqlDbType.VarChar,4),
					                new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					                new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					                new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					                new SqlParameter("@hasten_time", SqlDbType.DateTime),
					                new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					                new SqlParameter("@post_time", SqlDbType.DateTime),
					                new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					                new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					                new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					                new SqlParameter("@item_size", SqlDbType.VarChar,30),
					                new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					                new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					                new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					                new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                                    new SqlParameter("@give_flag", SqlDbType.VarChar, 1),
                                    new SqlParameter("@order_man", SqlDbType.VarChar, 4),
                                    new SqlParameter("@selforder_flag", SqlDbType.VarChar, 1),
                                    new SqlParameter("@order_time", SqlDbType.DateTime),
                                    new SqlParameter("@order_jh", SqlDbType.VarChar, 2),
                                    new SqlParameter("@discount", SqlDbType.Decimal,13)};
                        // Line rows take softid from the line object itself, while the fee rows
                        // below take it from the master.
                        parametersdetail[0].Value = detail.softid;
                        // Every line row carries the sale's possibly prefixed number, the same
                        // value the master row was stored under.
                        parametersdetail[1].Value = strSheetNo;
                        parametersdetail[2].Value = detail.sheet_sort;
                        // The operation date of each line is the master's, not a date held on the
                        // line.
                        parametersdetail[3].Value = item.master.oper_date;
                        parametersdetail[4].Value = detail.item_id;
                        parametersdetail[5].Value = detail.input_bar;
                        parametersdetail[6].Value = detail.sell_way;
                        parametersdetail[7].Value = detail.unit_type;
                        parametersdetail[8].Value = detail.unit_no;
                        parametersdetail[9].Value = detail.unit_pack;
                        // Unit prices are converted but keep their sign for every sheet type. Only
                        // quantity and amounts react to sheet_type "21".
                        parametersdetail[10].Value = Utils.ToDecimal(detail.org_prc);
                        parametersdetail[11].Value = Utils.ToDecimal(detail.real_prc);
                        // For sheet_type "21" quantity and both amounts become negative, ml_amt
                        // has its sign flipped, and cost_amt becomes positive. For example,
                        // sub_qty 2, real_amt 30, ml_amt 12 and cost_amt -18 store as -2, -30, -12
                        // and 18, and an ml_amt of -12 would store as 12.
                        if (item.master.sheet_type == "21")
                        {
                            parametersdetail[12].Value = -Math.Abs(Utils.ToDecimal(detail.sub_qty));
                            parametersdetail[13].Value = -Math.Abs(Utils.ToDecimal(detail.org_amt));
                            parametersdetail[14].Value = -Math.Abs(Utils.ToDecimal(detail.real_amt));
                            parametersdetail[15].Value = -Utils.ToDecimal(detail.ml_amt);
                            parametersdetail[16].Value = Math.Abs(Utils.ToDecimal(detail.cost_amt));
                        }
                        else
                        {
                            parametersdetail[12].Value = Utils.ToDecimal(detail.sub_qty);
                            parametersdetail[13].Value = Utils.ToDecimal(detail.org_amt);
                            parametersdetail[14].Value = Utils.ToDecimal(detail.real_amt);
                            parametersdetail[15].Value = Utils.ToDecimal(detail.ml_amt);
                            parametersdetail[16].Value = Utils.ToDecimal(detail.cost_amt);
                        }

                        // cost_prc and the remaining line fields are passed through unchanged for
                        // every sheet type.
                        parametersdetail[17].Value = detail.cost_prc;
                        parametersdetail[18].Value = detail.spec_type;
                        parametersdetail[19].Value = detail.spec_sheet;
                        // Points on the line go through Utils.ToDecimal with no sign change,
                        // whatever the sheet type. VipPayAmt later sums their magnitudes.
                        parametersdetail[20].Value = Utils.ToDecimal(detail.vip_integral);
                        parametersdetail[21].Value = detail.sale_man;
                        parametersdetail[22].Value = detail.power_id;
                        parametersdetail[23].Value = detail.sale_memo;
                        parametersdetail[24].Value = detail.is_itemcs;
                        parametersdetail[25].Value = detail.is_print;
                        parametersdetail[26].Value = detail.add_amt;
                        parametersdetail[27].Value = detail.dr_no;
                        parametersdetail[28].Value = detail.send_flag;
                        parametersdetail[29].Value = detail.send_time;
                        parametersdetail[30].Value = detail.send_man;
                        parametersdetail[31].Value = detail.cook_man;
                        parametersdetail[32].Value = detail.cookprn_flag;
                        parametersdetail[33].Value = detail.hasten_nums;
                        parametersdetail[34].Value = detail.hasten_time;
                        parametersdetail[35].Value = detail.post_flag;
                        parametersdetail[36].Value = detail.post_time;
                        parametersdetail[37].Value = detail.tmpitem_flag;
                        parametersdetail[38].Value = detail.tmpitem_name;
                        parametersdetail[39].Value = detail.give_qty;
                        parametersdetail[40].Value = detail.orgsale_qty;
                        parametersdetail[41].Value = detail.ret_qty;
                        parametersdetail[42].Value = detail.org_sort;
                        parametersdetail[43].Value = detail.item_size;
                        parametersdetail[44].Value = detail.give_memo;
                        parametersdetail[45].Value = detail.dis_memo;
                        parametersdetail[46].Value = detail.ret_memo;
                        parametersdetail[47].Value = detail.branch_no;
                        parametersdetail[48].Value = detail.give_flag;
                        parametersdetail[49].Value = detail.order_man;
                        parametersdetail[50].Value = detail.selforder_flag;
                        parametersdetail[51].Value = detail.order_time;
                        parametersdetail[52].Value = detail.order_jh;
                        // discount is stored per line as sent, apart from the master's own
                        // discount field.
                        parametersdetail[53].Value = detail.discount;

                        CommandInfo cmddetail = new CommandInfo();
                        cmddetail.CommandText = strSqldetail.ToString();
                        cmddetail.Parameters = parametersdetail;
                        listCom.Add(cmddetail);

                        //加料
                        if (detail.posDetails != null && detail.posDetails.Count > 0)
                        {
                            foreach (MILELOR.Food.Model.pos_detailcs detailcs in detail.posDetails)
                            {
                                // strSql and parameters are reassigned, not changed in place, so
                                // the master command queued earlier keeps its own text and array.
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_detailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range)");
                                parameters = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@child_id", SqlDbType.Int,4),
					new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@child_sort", SqlDbType.Int,4),
					new SqlParameter("@org_range", SqlDbType.Decimal,13)};
                                parameters[0].Value = detailcs.softid;
                                // The add-on row also takes strSheetNo, so it stays under the same
                                // number as a renamed sale.
                                parameters[1].Value = strSheetNo;
                                parameters[2].Value = detailcs.sheet_sort;
                                parameters[3].Value = detailcs.child_id;
                                parameters[4].Value = detailcs.cs_qty;
                                parameters[5].Value = detailcs.cost_prc;
                                parameters[6].Value = detailcs.add_range;
                                parameters[7].Value = detailcs.child_sort;
                                parameters[8].Value = detailcs.org_range;

                                cmdm = new CommandInfo();
                                cmdm.CommandText = strSql.ToString();
                                cmdm.Parameters = parameters;
                                listCom.Add(cmdm);
                            }
                        }

                        sheetsort++;
                    }
                    #endregion

                    //付款明细
                    #region
                    foreach (MILELOR.Food.Model.pos_pay pay in item.pay)
                    {
                        // item.pay is iterated without a null check, so a sale with no payment
                        // list throws and ends in the ServerError catch. One payment row is queued
                        // per entry.
                        StringBuilder strSqlPay = new StringBuilder();
                        strSqlPay.Append("insert into pos_pay(");
                        strSqlPay.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                        strSqlPay.Append(" values (");
                        // These placeholders carry a p3_ prefix except trade_no. What matters is
                        // that each placeholder matches the name of its parameter below.
                        strSqlPay.Append("@p3_softid,@p3_sheet_no,@p3_sheet_sort,@p3_oper_date,@p3_pay_type,@p3_pay_way,@p3_card_no,@p3_pay_amt,@p3_pay_memo,@trade_no)");

                        SqlParameter[] parmpay = {
					                            new SqlParameter("@p3_softid", SqlDbType.Int,11)	,				
					                            new SqlParameter("@p3_sheet_no", SqlDbType.VarChar,20)	,				
					                            new SqlParameter("@p3_sheet_sort", SqlDbType.Int,11)	,				
					                            new SqlParameter("@p3_oper_date", SqlDbType.DateTime)	,				
					                            new SqlParameter("@p3_pay_type", SqlDbType.VarChar,2)	,				
					                            new SqlParameter("@p3_pay_way", SqlDbType.VarChar,3)	,				
					                            new SqlParameter("@p3_card_no", SqlDbType.VarChar,100)	,				
					                            new SqlParameter("@p3_pay_amt", SqlDbType.Decimal,24)	,				
					                            new SqlParameter("@p3_pay_memo", SqlDbType.VarChar,100)	,
                                                new SqlParameter("@trade_no", SqlDbType.VarChar, 50)};		           


                        parmpay[0].Value = pay.softid;
                        parmpay[1].Value = strSheetNo;
                        parmpay[2].Value = pay.sheet_sort;
                        // Payment rows keep their own oper_date, unlike line rows, which copy the
                        // master's.
                        parmpay[3].Value = pay.oper_date;
                        parmpay[4].Value = pay.pay_type;
                        parmpay[5].Value = pay.pay_way;
                        parmpay[6].Value = pay.card_no;
                        // pay_amt is stored exactly as sent. Unlike the master and line amounts,
                        // it gets no sign change for sheet_type "21".
                        parmpay[7].Value = pay.pay_amt;
                        parmpay[8].Value = pay.pay_memo;
                        parmpay[9].Value = pay.trade_no;
                        CommandInfo cmdPay = new CommandInfo();
                        cmdPay.CommandText = strSqlPay.ToString();
                        cmdPay.Parameters = parmpay;
                        listCom.Add(cmdPay);
                    }
                    #endregion

                    //口味
                    if (item.tastes != null && item.tastes.Count > 0)
                    {
                        foreach (MILELOR.Food.Model.pos_detailtaste detailtaste in item.tastes)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range)");
                            parameters = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@taste_no", SqlDbType.VarChar,3),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@org_range", SqlDbType.Decimal,13)};
                            parameters[0].Value = detailtaste.softid;
                            // Taste rows also use strSheetNo, so they follow a "C" renamed sale.
                            parameters[1].Value = strSheetNo;
                            parameters[2].Value = detailtaste.sheet_sort;
                            parameters[3].Value = detailtaste.taste_no;
                            parameters[4].Value = detailtaste.item_id;
                            parameters[5].Value = detailtaste.teste_txt;
                            parameters[6].Value = detailtaste.add_range;
                            parameters[7].Value = detailtaste.org_range;

                            cmdm = new CommandInfo();
                            cmdm.CommandText = strSql.ToString();
                            cmdm.Parameters = parameters;
                            listCom.Add(cmdm);

                        }
                    }

                    //saleDesk
                    if (item.saledesk != null && item.saledesk.Count > 0)
                    {
                        // Each table entry yields one pos_saledesk row plus up to four extra
                        // pos_detail rows, one for each of service_amt, cover_amt, mincons_amt and
                        // overmoney_amt that is non-zero.
                        foreach (MILELOR.Food.Model.pos_saledesk saledesk in item.saledesk)
                        {
                            // detailsheetsort holds the fixed negative code of the fee row being
                            // built: -1 service, -2 cover, -3 minimum charge, -4 overtime. It is
                            // written to both sheet_sort and item_id of that row, and it starts
                            // again at 0 for each table entry.
                            int detailsheetsort = 0;

                            //插入桌台数据
                            strSql = new StringBuilder();
                            strSql.Append("  insert into pos_saledesk ( ");
                            strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,overmoney_amt,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,@service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
                            parameters = new SqlParameter[] {
					            new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@man_nums", SqlDbType.Int,4),
					            new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					            new SqlParameter("@cash_total", SqlDbType.Decimal,13),
					            new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@olddr_no", SqlDbType.VarChar,4),
					            new SqlParameter("@tmpdr_name", SqlDbType.VarChar,50),
					            new SqlParameter("@overmoney_amt", SqlDbType.Decimal,13),
                                new SqlParameter("@overmoney_org_amt", SqlDbType.Decimal,13),
                                new SqlParameter("@service_org_amt", SqlDbType.Decimal,13),
                                new SqlParameter("@mincons_org_amt", SqlDbType.Decimal,13),
                                new SqlParameter("@cover_org_amt", SqlDbType.Decimal,13)};
                            // The table row is stored as sent, including all four fee amounts. The
                            // fee rows below repeat those amounts as pos_detail rows of the same
                            // sale.
                            parameters[0].Value = saledesk.softid;
                            parameters[1].Value = strSheetNo;
                            parameters[2].Value = saledesk.dr_no;
                            parameters[3].Value = saledesk.man_nums;
                            parameters[4].Value = saledesk.desk_status;
                            parameters[5].Value = saledesk.cash_total;
                            parameters[6].Value = saledesk.service_amt;
                            parameters[7].Value = saledesk.mincons_amt;
                            parameters[8].Value = saledesk.cover_amt;
                            parameters[9].Value = saledesk.main_flag;
                            parameters[10].Value = saledesk.olddr_no;
                            parameters[11].Value = saledesk.tmpdr_name;
                            parameters[12].Value = saledesk.overmoney_amt;
                            parameters[13].Value = saledesk.overmoney_org_amt;
                            parameters[14].Value = saledesk.service_org_amt;
                            parameters[15].Value = saledesk.mincons_org_amt;
                            parameters[16].Value = saledesk.cover_org_amt;					            


                            cmdm = new CommandInfo();
                            cmdm.CommandText = strSql.ToString();
                            cmdm.Parameters = parameters;
                            listCom.Add(cmdm);

                            //服务费
                            if (Math.Abs(Utils.ToDecimal(saledesk.service_amt)) > 0)
                            {
                                detailsheetsort = -1;
                                StringBuilder strSql1 = new StringBuilder();
                                strSql1.Append("insert into pos_detail(");
                                strSql1.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,org_prc,real_prc,");
                                strSql1.Append("sub_qty,org_amt,real_amt,ml_amt,cost_amt,cost_prc,spec_type,spec_sheet,vip_integral,sale_man,power_id,sale_memo,is_itemcs,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no)");
                                strSql1.Append(" values (");
                                strSql1.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@org_prc,@real_prc,");
                                strSql1.Append("@sub_qty,@org_amt,@real_amt,@ml_amt,@cost_amt,@cost_prc,@spec_type,@spec_sheet,@vip_integral,@sale_man,@power_id,@sale_memo,@is_itemcs,@is_print,@add_amt,@dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,@branch_no)");
                                SqlParameter[] parameters1 = {new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@item_id", SqlDbType.Int,4),
					            new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					            new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					            new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					            new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					            new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					            new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					            new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					            new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					            new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					            new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					            new SqlParameter("@is_print", SqlDbType.VarChar,1),
					            new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@send_time", SqlDbType.DateTime),
					            new SqlParameter("@send_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					            new SqlParameter("@hasten_time", SqlDbType.DateTime),
					            new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@post_time", SqlDbType.DateTime),
					            new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					            new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					            new SqlParameter("@item_size", SqlDbType.VarChar,30),
					            new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};
                                // Fee rows take softid from the softid local, which holds the
                                // current sale master's softid, not the table entry's.
                                parameters1[0].Value = softid;
                                parameters1[1].Value = strSheetNo;
                                parameters1[2].Value = detailsheetsort;
                                parameters1[3].Value = item.master.oper_date;
                                // item_id repeats the negative code, so the service row has both
                                // sheet_sort and item_id -1.
                                parameters1[4].Value = detailsheetsort;
                                parameters1[5].Value = "";
                                // sell_way and unit_type are both the fixed code "A" on every fee
                                // row, and unit_pack is 1.
                                parameters1[6].Value = "A";
                                parameters1[7].Value = "A";
                                parameters1[8].Value = "";
                                parameters1[9].Value = 1;
                                #region
                                // Prices are magnitudes and the sign goes into sub_qty. For
                                // example, service_amt -10 with service_org_amt -12 stores org_prc
                                // 12, real_prc 10, sub_qty -1, org_amt -12 and real_amt -10.
                                // Service_amt 10 gives sub_qty 1.
                                parameters1[10].Value = Math.Abs(Utils.ToDecimal(saledesk.service_org_amt));
                                parameters1[11].Value = Math.Abs(Utils.ToDecimal(saledesk.service_amt));
                                parameters1[12].Value = Utils.ToDecimal(saledesk.service_amt) > 0 ? 1 : -1;
                                parameters1[13].Value = Utils.ToDecimal(saledesk.service_org_amt);
                                parameters1[14].Value = Utils.ToDecimal(saledesk.service_amt);
                                // Margin, cost and cost price are zero on fee rows, and so are the
                                // points.
                                parameters1[15].Value = 0;
                                parameters1[16].Value = 0;
                                parameters1[17].Value = 0;
                                parameters1[18].Value = "";
                                parameters1[19].Value = "";
                                parameters1[20].Value = 0;
                                parameters1[21].Value = "";
                                parameters1[22].Value = "";
                                #endregion
                                // sale_memo carries the fixed text 服务费 for this row. The other
                                // three fee rows use 茶位费, 最低消费 and 超时费.
                                parameters1[23].Value = "服务费";
                                // is_itemcs and is_print are the text "0", and add_amt is 0.
                                parameters1[24].Value = "0";
                                parameters1[25].Value = "0";
                                parameters1[26].Value = 0;
                                #region
                                // The fields from dr_no through tmpitem_name, and the three memo
                                // fields further on, are set to null.
                                parameters1[27].Value = null;
                                parameters1[28].Value = null;
                                parameters1[29].Value = null;
                                parameters1[30].Value = null;
                                parameters1[31].Value = null;
                                parameters1[32].Value = null;
                                parameters1[33].Value = null;
                                parameters1[34].Value = null;
                                parameters1[35].Value = null;
                                parameters1[36].Value = null;
                                parameters1[37].Value = null;
                                parameters1[38].Value = null;
                                // give_qty, orgsale_qty, ret_qty and org_sort are 0, and item_size
                                // is empty.
                                parameters1[39].Value = 0;
                                parameters1[40].Value = 0;
                                parameters1[41].Value = 0;
                                parameters1[42].Value = 0;
                                parameters1[43].Value = "";
                                parameters1[44].Value = null;
                                parameters1[45].Value = null;
                                parameters1[46].Value = null;                                
                                #endregion
                                // branch_no is the sale's branch_jg with "01" appended, so "0012"
                                // becomes "001201". Ordinary line rows take branch_no from their
                                // own line object instead.
                                parameters1[47].Value = branch_no + "01";

                                CommandInfo cmd1 = new CommandInfo();
                                cmd1.CommandText = strSql1.ToString();
                                cmd1.Parameters = parameters1;
                                listCom.Add(cmd1);
                                sheetsort++;
                            }

                            //茶位费
                            if (Math.Abs(Utils.ToDecimal(saledesk.cover_amt)) > 0)
                            {
                                detailsheetsort = -2;
                                StringBuilder strSql1 = new StringBuilder();
                                strSql1.Append("insert into pos_detail(");
                                strSql1.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,org_prc,real_prc,");
                                strSql1.Append("sub_qty,org_amt,real_amt,ml_amt,cost_amt,cost_prc,spec_type,spec_sheet,vip_integral,sale_man,power_id,sale_memo,is_itemcs,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no)");
                                strSql1.Append(" values (");
                                strSql1.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@org_prc,@real_prc,");
                                strSql1.Append("@sub_qty,@org_amt,@real_amt,@ml_amt,@cost_amt,@cost_prc,@spec_type,@spec_sheet,@vip_integral,@sale_man,@power_id,@sale_memo,@is_itemcs,@is_print,@add_amt,@dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,@branch_no)");
                                SqlParameter[] parameters1 = {new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@item_id", SqlDbType.Int,4),
					            new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					            new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					            new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					            new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					            new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					            new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					            new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					            new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					            new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					            new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					            new SqlParameter("@is_print", SqlDbType.VarChar,1),
					            new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@send_time", SqlDbType.DateTime),
					            new SqlParameter("@send_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					            new SqlParameter("@hasten_time", SqlDbType.DateTime),
					            new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@post_time", SqlDbType.DateTime),
					            new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					            new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					            new SqlParameter("@item_size", SqlDbType.VarChar,30),
					            new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};
                                parameters1[0].Value = softid;
                                parameters1[1].Value = strSheetNo;
                                parameters1[2].Value = detailsheetsort;
                                parameters1[3].Value = item.master.oper_date;
                                parameters1[4].Value = detailsheetsort;
                                parameters1[5].Value = "";
                                parameters1[6].Value = "A";
                                parameters1[7].Value = "A";
                                parameters1[8].Value = "";
                                parameters1[9].Value = 1;
                                #region
                                parameters1[10].Value = Math.Abs(Utils.ToDecimal(saledesk.cover_org_amt));
                                parameters1[11].Value = Math.Abs(Utils.ToDecimal(saledesk.cover_amt));
                                // As with the service row, a negative cover_amt gives sub_qty -1
                                // and positive prices.
                                parameters1[12].Value = Utils.ToDecimal(saledesk.cover_amt) > 0 ? 1 : -1;
                                parameters1[13].Value = Utils.ToDecimal(saledesk.cover_org_amt);
                                parameters1[14].Value = Utils.ToDecimal(saledesk.cover_amt);
                                parameters1[15].Value = 0;
                                parameters1[16].Value = 0;
                                parameters1[17].Value = 0;
                                parameters1[18].Value = "";
                                parameters1[19].Value = "";
                                parameters1[20].Value = 0;
                                parameters1[21].Value = "";
                                parameters1[22].Value = "";
                                #endregion
                                // The same memo approach applies, with this row's fixed text.
                                parameters1[23].Value = "茶位费";
                                parameters1[24].Value = "0";
                                parameters1[25].Value = "0";
                                parameters1[26].Value = 0;
                                #region
                                parameters1[27].Value = null;
                                parameters1[28].Value = null;
                                parameters1[29].Value = null;
                                parameters1[30].Value = null;
                                parameters1[31].Value = null;
                                parameters1[32].Value = null;
                                parameters1[33].Value = null;
                                parameters1[34].Value = null;
                                parameters1[35].Value = null;
                                parameters1[36].Value = null;
                                parameters1[37].Value = null;
                                parameters1[38].Value = null;
                                parameters1[39].Value = 0;
                                parameters1[40].Value = 0;
                                parameters1[41].Value = 0;
                                parameters1[42].Value = 0;
                                parameters1[43].Value = "";
                                parameters1[44].Value = null;
                                parameters1[45].Value = null;
                                parameters1[46].Value = null;
                                #endregion
                                parameters1[47].Value = branch_no + "01";

                                CommandInfo cmd1 = new CommandInfo();
                                cmd1.CommandText = strSql1.ToString();
                                cmd1.Parameters = parameters1;
                                listCom.Add(cmd1);
                                sheetsort++;
                            }

                            //最底消费
                            if (Math.Abs(Utils.ToDecimal(saledesk.mincons_amt)) > 0)
                            {
                                detailsheetsort = -3;
                                StringBuilder strSql1 = new StringBuilder();
                                strSql1.Append("insert into pos_detail(");
                                strSql1.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,org_prc,real_prc,");
                                strSql1.Append("sub_qty,org_amt,real_amt,ml_amt,cost_amt,cost_prc,spec_type,spec_sheet,vip_integral,sale_man,power_id,sale_memo,is_itemcs,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no)");
                                strSql1.Append(" values (");
                                strSql1.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@org_prc,@real_prc,");
                                strSql1.Append("@sub_qty,@org_amt,@real_amt,@ml_amt,@cost_amt,@cost_prc,@spec_type,@spec_sheet,@vip_integral,@sale_man,@power_id,@sale_memo,@is_itemcs,@is_print,@add_amt,@dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,@branch_no)");
                                SqlParameter[] parameters1 = {new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@item_id", SqlDbType.Int,4),
					            new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					            new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					            new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					            new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					            new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					            new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					            new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					            new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					            new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					            new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					            new SqlParameter("@is_print", SqlDbType.VarChar,1),
					            new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@send_time", SqlDbType.DateTime),
					            new SqlParameter("@send_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					            new SqlParameter("@hasten_time", SqlDbType.DateTime),
					            new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@post_time", SqlDbType.DateTime),
					            new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					            new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					            new SqlParameter("@item_size", SqlDbType.VarChar,30),
					            new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};
                                parameters1[0].Value = softid;
                                parameters1[1].Value = strSheetNo;
                                parameters1[2].Value = detailsheetsort;
                                parameters1[3].Value = item.master.oper_date;
                                parameters1[4].Value = detailsheetsort;
                                parameters1[5].Value = "";
                                parameters1[6].Value = "A";
                                parameters1[7].Value = "A";
                                parameters1[8].Value = "";
                                parameters1[9].Value = 1;
                                #region
                                // For example, mincons_amt 20 and mincons_org_amt 25 store org_prc
                                // 25, real_prc 20, sub_qty 1, org_amt 25 and real_amt 20.
                                parameters1[10].Value = Math.Abs(Utils.ToDecimal(saledesk.mincons_org_amt));
                                parameters1[11].Value = Math.Abs(Utils.ToDecimal(saledesk.mincons_amt));
                                parameters1[12].Value = Utils.ToDecimal(saledesk.mincons_amt) > 0 ? 1 : -1;
                                parameters1[13].Value = Utils.ToDecimal(saledesk.mincons_org_amt);
                                parameters1[14].Value = Utils.ToDecimal(saledesk.mincons_amt);
                                parameters1[15].Value = 0;
                                parameters1[16].Value = 0;
                                parameters1[17].Value = 0;
                                parameters1[18].Value = "";
                                parameters1[19].Value = "";
                                parameters1[20].Value = 0;
                                parameters1[21].Value = "";
                                parameters1[22].Value = "";
                                #endregion
                                parameters1[23].Value = "最低消费";
                                parameters1[24].Value = "0";
                                parameters1[25].Value = "0";
                                parameters1[26].Value = 0;
                                #region
                                parameters1[27].Value = null;
                                parameters1[28].Value = null;
                                parameters1[29].Value = null;
                                parameters1[30].Value = null;
                                parameters1[31].Value = null;
                                parameters1[32].Value = null;
                                parameters1[33].Value = null;
                                parameters1[34].Value = null;
                                parameters1[35].Value = null;
                                parameters1[36].Value = null;
                                parameters1[37].Value = null;
                                parameters1[38].Value = null;
                                parameters1[39].Value = 0;
                                parameters1[40].Value = 0;
                                parameters1[41].Value = 0;
                                parameters1[42].Value = 0;
                                parameters1[43].Value = "";
                                parameters1[44].Value = null;
                                parameters1[45].Value = null;
                                parameters1[46].Value = null;
                                #endregion
                                parameters1[47].Value = branch_no + "01";

                                CommandInfo cmd1 = new CommandInfo();
                                cmd1.CommandText = strSql1.ToString();
                                cmd1.Parameters = parameters1;
                                listCom.Add(cmd1);
                                sheetsort++;
                            }
                            // The fourth fee row uses code -4 and takes its values from
                            // overmoney_amt and overmoney_org_amt, in the same shape as the
                            // others.
                            if (Math.Abs(Utils.ToDecimal(saledesk.overmoney_amt)) > 0)
                            {
                                detailsheetsort = -4;
                                StringBuilder strSql1 = new StringBuilder();
                                strSql1.Append("insert into pos_detail(");
                                strSql1.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,org_prc,real_prc,");
                                strSql1.Append("sub_qty,org_amt,real_amt,ml_amt,cost_amt,cost_prc,spec_type,spec_sheet,vip_integral,sale_man,power_id,sale_memo,is_itemcs,is_print,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no)");
                                strSql1.Append(" values (");
                                strSql1.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@org_prc,@real_prc,");
                                strSql1.Append("@sub_qty,@org_amt,@real_amt,@ml_amt,@cost_amt,@cost_prc,@spec_type,@spec_sheet,@vip_integral,@sale_man,@power_id,@sale_memo,@is_itemcs,@is_print,@add_amt,@dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,@branch_no)");
                                SqlParameter[] parameters1 = {new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@item_id", SqlDbType.Int,4),
					            new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					            new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					            new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					            new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					            new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					            new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					            new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					            new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					            new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					            new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					            new SqlParameter("@is_print", SqlDbType.VarChar,1),
					            new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@send_time", SqlDbType.DateTime),
					            new SqlParameter("@send_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					            new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					            new SqlParameter("@hasten_time", SqlDbType.DateTime),
					            new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@post_time", SqlDbType.DateTime),
					            new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					            new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					            new SqlParameter("@item_size", SqlDbType.VarChar,30),
					            new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					            new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};
                                parameters1[0].Value = softid;
                                parameters1[1].Value = strSheetNo;
                                parameters1[2].Value = detailsheetsort;
                                parameters1[3].Value = item.master.oper_date;
                                parameters1[4].Value = detailsheetsort;
                                parameters1[5].Value = "";
                                parameters1[6].Value = "A";
                                parameters1[7].Value = "A";
                                parameters1[8].Value = "";
                                parameters1[9].Value = 1;
                                #region
                                parameters1[10].Value = Math.Abs(Utils.ToDecimal(saledesk.overmoney_org_amt));
                                parameters1[11].Value = Math.Abs(Utils.ToDecimal(saledesk.overmoney_amt));
                                // Here too only the sign of overmoney_amt decides sub_qty.
                                // overmoney_org_amt affects only org_prc and org_amt.
                                parameters1[12].Value = Utils.ToDecimal(saledesk.overmoney_amt) > 0 ? 1 : -1;
                                parameters1[13].Value = Utils.ToDecimal(saledesk.overmoney_org_amt);
                                parameters1[14].Value = Utils.ToDecimal(saledesk.overmoney_amt);
                                parameters1[15].Value = 0;
                                parameters1[16].Value = 0;
                                parameters1[17].Value = 0;
                                parameters1[18].Value = "";
                                parameters1[19].Value = "";
                                parameters1[20].Value = 0;
                                parameters1[21].Value = "";
                                parameters1[22].Value = "";
                                #endregion
                                parameters1[23].Value = "超时费";
                                parameters1[24].Value = "0";
                                parameters1[25].Value = "0";
                                parameters1[26].Value = 0;
                                #region
                                parameters1[27].Value = null;
                                parameters1[28].Value = null;
                                parameters1[29].Value = null;
                                parameters1[30].Value = null;
                                parameters1[31].Value = null;
                                parameters1[32].Value = null;
                                parameters1[33].Value = null;
                                parameters1[34].Value = null;
                                parameters1[35].Value = null;
                                parameters1[36].Value = null;
                                parameters1[37].Value = null;
                                parameters1[38].Value = null;
                                parameters1[39].Value = 0;
                                parameters1[40].Value = 0;
                                parameters1[41].Value = 0;
                                parameters1[42].Value = 0;
                                parameters1[43].Value = "";
                                parameters1[44].Value = null;
                                parameters1[45].Value = null;
                                parameters1[46].Value = null;
                                #endregion
                                // This uses the same branch_no rule as the other fee rows, built
                                // from the current sale's branch_jg.
                                parameters1[47].Value = branch_no + "01";

                                CommandInfo cmd1 = new CommandInfo();
                                cmd1.CommandText = strSql1.ToString();
                                cmd1.Parameters = parameters1;
                                listCom.Add(cmd1);
                                sheetsort++;
                            }
                        }
                    }

                    //押金
                    if (item.deposit != null && item.deposit.Count > 0)
                    {
                        foreach (MILELOR.Food.Model.pos_deposit deposit in item.deposit)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_deposit( ");
                            strSql.Append("softid, dr_no, sheet_no, sheet_sort, deposit_type, pay_way, deposit_amt, oper_id, oper_date, print_time, pay_sheet_no, approve_flag, approve_date, rever_pay_flag,code_value ) ");
                            strSql.Append(" values ( ");
                            strSql.Append("@softid, @dr_no, @sheet_no, @sheet_sort, @deposit_type, @pay_way, @deposit_amt, @oper_id, @oper_date, @print_time, @pay_sheet_no, @approve_flag, @approve_date, @rever_pay_flag,@code_value ) ");
                            parameters = new SqlParameter[] {
                                new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@deposit_type", SqlDbType.VarChar,4),
					            new SqlParameter("@pay_way", SqlDbType.VarChar,4),
					            new SqlParameter("@deposit_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@print_time", SqlDbType.Int,4),
					            new SqlParameter("@pay_sheet_no", SqlDbType.VarChar,50),
					            new SqlParameter("@approve_flag", SqlDbType.VarChar,4),
					            new SqlParameter("@approve_date", SqlDbType.DateTime),
					            new SqlParameter("@rever_pay_flag", SqlDbType.VarChar,4),
                                new SqlParameter("@code_value", SqlDbType.VarChar, 30)};
                            parameters[0].Value = deposit.softid;
                            parameters[1].Value = deposit.dr_no;
                            // Deposits use deposit.sheet_no, not strSheetNo, so a sale renamed
                            // with "C" keeps whatever number the deposit object carries.
                            parameters[2].Value = deposit.sheet_no;
                            parameters[3].Value = deposit.sheet_sort;
                            parameters[4].Value = deposit.deposit_type;
                            parameters[5].Value = deposit.pay_way;
                            parameters[6].Value = deposit.deposit_amt;
                            parameters[7].Value = deposit.oper_id;
                            // oper_date, approve_date and print_time all come from the deposit
                            // itself.
                            parameters[8].Value = deposit.oper_date;
                            parameters[9].Value = deposit.print_time;
                            parameters[10].Value = deposit.pay_sheet_no;
                            parameters[11].Value = deposit.approve_flag;
                            parameters[12].Value = deposit.approve_date;
                            parameters[13].Value = deposit.rever_pay_flag;
                            parameters[14].Value = deposit.code_value;

                            cmdm = new CommandInfo();
                            cmdm.CommandText = strSql.ToString();
                            cmdm.Parameters = parameters;
                            listCom.Add(cmdm);
                        }
                    }
                }

                //更新流水号
                if (saleUpdatas != null && saleUpdatas.Count > 0)
                {
                    // Picks the sale with the greatest sheet_no by the default string comparison.
                    // For numbers of equal length and prefix this is the highest flow: "A0100123"
                    // wins over "A0100099". "9" would beat "10". Sales skipped as already stored
                    // are included in this choice.
                    saleUpdata upobj = saleUpdatas.OrderByDescending(x => x.sheet_no).FirstOrDefault();

                    // The fields copied come from the chosen entry's master, although the sort
                    // used the entry's own sheet_no.
                    if (upobj != null && upobj.sheet_no != null)
                    {

                        pos_sheetno_obj.softid = upobj.master.softid;
                        pos_sheetno_obj.branch_jg = upobj.master.branch_jg;
                        pos_sheetno_obj.jh_no = upobj.master.jh_no;
                        pos_sheetno_obj.oper_txt = upobj.master.oper_txt;
                        // This is the master number without any "C" prefix added in the loop, so
                        // the flow counter reads the terminal's own number.
                        pos_sheetno_obj.sheet_no = upobj.master.sheet_no;
                        // softid is reassigned to the chosen sale's softid, and both the count
                        // query and the batch use a DbHelper built from it.
                        softid = upobj.master.softid;
                    }
                }


                //新增
                if (pos_sheetno_obj != null && pos_sheetno_obj.softid > 0 && pos_sheetno_obj.branch_jg != null)
                {
                    // Looks for an existing counter row for this softid, branch (the first four
                    // characters of branch_jg), jh_no and oper_txt. The text values are formatted
                    // into the where text, so SqlEscape doubles their quotes first. A branch_jg
                    // shorter than four characters throws here.
                    int count = new DbHelper(softid).GetCount(pos_sheetno_obj.softid, "pos_sheetno", string.Format("softid={0} and branch_no='{1}' and jh_no='{2}' and oper_date='{3}'", pos_sheetno_obj.softid, SqlEscape(pos_sheetno_obj.branch_jg.Substring(0, 4)), SqlEscape(pos_sheetno_obj.jh_no), SqlEscape(pos_sheetno_obj.oper_txt)));

                    // Declared without a value. Each branch below fills it before the shared
                    // queueing step.
                    SqlParameter[] parameters;
                    // A positive count chooses the update. Otherwise a new counter row is
                    // inserted.
                    if (count > 0)
                    {
                        #region
                        strSql = new StringBuilder();
                        strSql.Append("update pos_sheetno set ");
                        strSql.Append("max_flow=@max_flow");
                        // The extra max_flow<@max_flow condition means the counter only moves up,
                        // so a stored 150 is left alone when this upload's number ends in 00123.
                        strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date and max_flow<@max_flow");
                        parameters = new SqlParameter[] {
					                new SqlParameter("@max_flow", SqlDbType.Int,11)	,
					                new SqlParameter("@softid", SqlDbType.Int,11)	,
					                new SqlParameter("@branch_no", SqlDbType.VarChar,6)	,
					                new SqlParameter("@jh_no", SqlDbType.VarChar,2)	,
                                    new SqlParameter("@oper_date", SqlDbType.VarChar,10)				};
                        // Debug output only. It logs strSheetNo from the last processed sale with
                        // every C removed, plus its character codes, and this can differ from the
                        // number actually written below.
                        Log.WriteDebug(typeof(QianTaiXiaoShouBLL), string.Format("sheet_no:{0},length:{1}，ascii:{2}", strSheetNo.Replace("C", ""), strSheetNo.Replace("C", "").Length, ToAscii(strSheetNo.Replace("C", ""))));
                        // The update takes its number from the top-sorted receipt, like the
                        // insert branch. The last five characters become the flow number.
                        // "A0100123" gives "00123", then max_flow 123. Fewer than five
                        // characters throws.
                        parameters[0].Value = pos_sheetno_obj.sheet_no.Substring(pos_sheetno_obj.sheet_no.Length - 5, 5);
                        parameters[1].Value = pos_sheetno_obj.softid;
                        Log.WriteDebug(typeof(QianTaiXiaoShouBLL), string.Format("branch_jg:{0},length:{1}，ascii:{2}", pos_sheetno_obj.branch_jg, pos_sheetno_obj.branch_jg.Length, ToAscii(pos_sheetno_obj.branch_jg)));
                        // Only the first four characters of branch_jg form the branch_no key, here
                        // and in the count query above.
                        parameters[2].Value = pos_sheetno_obj.branch_jg.Substring(0, 4);
                        parameters[3].Value = pos_sheetno_obj.jh_no;
                        // oper_txt fills the oper_date column and is sent as VarChar.
                        parameters[4].Value = pos_sheetno_obj.oper_txt;
                        #endregion
                    }
                    else//insert
                    {
                        #region
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_sheetno(");
                        strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
                        parameters = new SqlParameter[] {
					                new SqlParameter("@softid", SqlDbType.Int,11)	,
					                new SqlParameter("@branch_no", SqlDbType.VarChar,6)	,
					                new SqlParameter("@jh_no", SqlDbType.VarChar,2)	,
					                new SqlParameter("@oper_date", SqlDbType.VarChar,10)	,
					                new SqlParameter("@max_flow", SqlDbType.Int,11)				};
                        parameters[0].Value = pos_sheetno_obj.softid;
                        Log.WriteDebug(typeof(QianTaiXiaoShouBLL), string.Format("branch_jg:{0},length:{1}，ascii:{2}", pos_sheetno_obj.branch_jg, pos_sheetno_obj.branch_jg.Length, ToAscii(pos_sheetno_obj.branch_jg)));
                        // The insert uses the same four-character branch key as the count query,
                        // so a later upload finds this row.
                        parameters[1].Value = pos_sheetno_obj.branch_jg.Substring(0,4);
                        parameters[2].Value = pos_sheetno_obj.jh_no;
                        parameters[3].Value = pos_sheetno_obj.oper_txt;
                        Log.WriteDebug(typeof(QianTaiXiaoShouBLL), string.Format("pos_sheetno_obj.sheet_no:{0},length:{1}，ascii:{2}", pos_sheetno_obj.sheet_no, pos_sheetno_obj.sheet_no.Length, ToAscii(pos_sheetno_obj.sheet_no)));
                        // The new counter row starts at the same five-character value the update
                        // would use. The chosen number comes from the master, so a "C" added in
                        // the loop never reaches it.
                        parameters[4].Value = pos_sheetno_obj.sheet_no.Substring(pos_sheetno_obj.sheet_no.Length - 5, 5);
                        #endregion
                    }

                    // The counter command is the last item in the list, after every sale's rows.
                    cmdm = new CommandInfo();
                    cmdm.CommandText = strSql.ToString();
                    cmdm.Parameters = parameters;
                    listCom.Add(cmdm);
                }



                // Nothing runs when no command was queued, and save keeps what was set so far.
                if (listCom.Count > 0)
                {
                    // All sales and the counter go to ExecuteSqlTran in one call. A result above
                    // zero counts as success, and anything else as failure with no per-sale
                    // detail.
                    if (new DbHelper(softid).ExecuteSqlTran(listCom) > 0)
                    {
                        // Runs only after success, over every entry of saleUpdatas, including
                        // sales skipped as already stored.
                        foreach (saleUpdata item in saleUpdatas)
                        {
                            //将最后消费时间更新
                            if (!string.IsNullOrWhiteSpace(item.master.vip_no))
                            {
                                // Called outside the batch for each sale with a non-blank vip_no,
                                // with the first four characters of branch_jg. If it throws, the
                                // catch turns the result into failure even though the batch has
                                // already been written, because success is only set after this
                                // loop.
                                MILELOR.Food.BLL.Command.DBCommonBLL.SetVipUpdate(item.master.softid, item.master.vip_no, item.master.branch_jg.Substring(0, 4), item.master.oper_id);
                            }
                        }

                        // Success is set only once every member update above has returned.
                        save.boolReturn = true;
                        save.message = "成功";
                    }
                    else
                    {
                        save.boolReturn = false;
                        save.message = "失败";
                    }
                }
            }
            catch (SqlException sex)
            {
                // objsale is null only when no sale was reached, for example with a null or empty
                // list.
                if (objsale != null)
                {
                    Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息-参数:" + JsonHelp.ToString(objsale));
                }
                // Logs branch_no, strSheetNo and softid as they stood when the exception was
                // raised. After the loop, softid holds the value of the sale chosen for the
                // counter.
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + branch_no + ":" + strSheetNo + ":" + softid.ToString());
                // pos_sheetno_obj is created before the try, so this line can run even when it was
                // never filled. The softid and branch_jg it logs are then just the new object's
                // values.
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + pos_sheetno_obj.branch_jg + ":" + pos_sheetno_obj.sheet_no + ":" + pos_sheetno_obj.softid.ToString());
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + sex.ToString() + "       " + sex.Message);
                // A SqlException is reported as DatabaseOpError, and errmessage gets the enum's
                // integer as text.
                errorEr = Model.ErrorCode.DatabaseOpError;
                save.boolReturn = false;
                save.errmessage = Utils.ToStringEx((int)errorEr);
            }
            catch (Exception ex)
            {
                if (objsale != null)
                {
                    Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息-参数:" + JsonHelp.ToString(objsale));
                }
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + branch_no + ":" + strSheetNo + ":" + softid.ToString());
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + pos_sheetno_obj.branch_jg + ":" + pos_sheetno_obj.sheet_no + ":" + pos_sheetno_obj.softid.ToString());
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "销售上传错误信息:" + ex.ToString() + "       " + ex.Message);
                // Any other exception becomes ServerError, including one from a null model list, a
                // short branch_jg or sheet_no, or a date that cannot be parsed while commands are
                // built.
                errorEr = Model.ErrorCode.ServerError;
                save.boolReturn = false;
                save.errmessage = Utils.ToStringEx((int)errorEr);
            }

            return save;
        }


        /// <summary>
        /// Doubles each single quote so a value can sit inside quotes in the count query, so "a'b"
        /// becomes "a''b". Null comes back as null, and string.Format writes it as nothing.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a string into its ASCII byte codes for the debug log, each code preceded by a
        /// space, so "A01" gives " 65 48 49". Encoding.ASCII writes a character outside ASCII as
        /// 63, the code of '?'. A null argument throws.
        /// </summary>
        private string ToAscii(string param)
        {
            string result = string.Empty;
            byte[] array = Encoding.ASCII.GetBytes(param);
            if (array != null)
            {
                foreach (byte code in array)
                {
                    result += " " + (int)code;
                }
            }
            return result;
        }
        /// <summary>
        /// 会员金额
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public SaveReturnResult VipPayAmt(MILELOR.Food.Model.PosSaleParam condition)
        {
            // Starts as a failure. It becomes success only when at least one command was queued
            // and the batch returned above zero. Sheet types other than "11" and "31", and a null
            // condition or master, fall through to this failure without touching the database.
            SaveReturnResult save = new SaveReturnResult();
            save.boolReturn = false;
            save.errmessage = "";
            save.message = "失败";
            try
            {
                List<CommandInfo> listCom = new List<CommandInfo>();
                // cmd, sbSql and parameters are reassigned for each command, so queued commands do
                // not share text or arrays.
                CommandInfo cmd = new CommandInfo();
                StringBuilder sbSql = new StringBuilder();
                SqlParameter[] parameters = null; ;

                // Notices are collected here while commands are built and sent only after the
                // batch succeeds. An early return drops them along with the queued commands.
                List<SendMsg> sendMsgs = new List<SendMsg>();
                List<SendWXMsg> sendWxMsgs = new List<SendWXMsg>();

                BizVipInfo vipInfoService = new BizVipInfo();
                if (condition != null && condition.master != null)
                {
                    // Only these two sheet types are processed. "11" adds to the member's points,
                    // spend total and sale count, and charges paying cards. "31" takes points and
                    // spend away and puts money back on the cards.
                    if (condition.master.sheet_type == "11" || condition.master.sheet_type == "31")
                    {
                        //会员卡支付储值（金额）
                        int sale_nums = 0;
                        // Looks up the sale's own member by vip_no and the first four characters
                        // of branch_jg. A null or invalid member skips the points and notice
                        // section but not the card payment section. A short branch_jg throws and
                        // ends as ServerError.
                        var VipInfo = vipInfoService.GetVipInfo(condition.master.softid, condition.master.branch_jg.Substring(0, 4), condition.master.vip_no);
                        if (VipInfo != null && VipInfo.is_valid)
                        {
                            // sale_nums is read from the member, and a null value throws. It is
                            // raised by one only for sheet_type "11" and written back later with
                            // the spend total.
                            sale_nums = VipInfo.sale_nums.Value;
                            if (condition.master.sheet_type == "11")
                            {
                                sale_nums++;
                            }
                            if (VipInfo.is_integral == "1")//积分
                            {
                                #region 会员积分
                                // vip_integral is the points earned or returned on this sale, and
                                // spare_cash is the member's points balance after it.
                                decimal vip_integral = 0;
                                decimal spare_cash = 0;
                                // condition.details must be non-null here. Points are summed as
                                // magnitudes over every line except spec_type "40", so a line sent
                                // with -5 points counts as 5.
                                foreach (MILELOR.Food.Model.pos_detail detail in condition.details)
                                {
                                    if (detail.spec_type != "40")
                                    {
                                        vip_integral += Math.Abs(Utils.ToDecimal(detail.vip_integral));
                                    }
                                }
                                // New points balance: for "11" stored points plus earned, for "31"
                                // stored minus returned, never below zero. For example, 100 stored
                                // and 30 on the sale gives 130 or 70, and 20 stored with 30
                                // returned gives 0.
                                if (condition.master.sheet_type == "11")//销售
                                {
                                    spare_cash = VipInfo.vip_integral.Value + vip_integral;
                                }
                                else//退货
                                {
                                    spare_cash = VipInfo.vip_integral.Value - vip_integral;
                                    spare_cash = spare_cash < 0 ? 0 : spare_cash;
                                }
                                // With no points on the sale, neither the flow row nor the balance
                                // update is queued, but notices can still be.
                                if (vip_integral > 0)
                                {
                                    //更新会员积分
                                    sbSql = new StringBuilder();
                                    sbSql.Append("insert into vip_flow(");
                                    sbSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt)");
                                    sbSql.Append(" values (");
                                    sbSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt)");
                                    parameters = new SqlParameter[] {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@flow_id", SqlDbType.Int),
                                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                                        new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
                                        new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
                                        new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
                                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                        new SqlParameter("@oper_txt",SqlDbType.VarChar,200)};
                                    parameters[0].Value = condition.master.softid;
                                    // flow_id is fetched at build time, before the batch runs.
                                    parameters[1].Value = DBCommonBLL.GetFreeNOFromTable(condition.master.softid, "vip_flow", "flow_id");
                                    parameters[2].Value = condition.master.vip_no;
                                    parameters[3].Value = condition.master.branch_jg.Substring(0, 4);
                                    parameters[4].Value = condition.master.jh_no;
                                    parameters[5].Value = DateTime.Now;
                                    parameters[6].Value = condition.master.oper_id;
                                    // oper_type is "10" for "11" and "20" for "31".
                                    parameters[7].Value = condition.master.sheet_type == "11" ? "10" : "20";
                                    parameters[8].Value = vip_integral;
                                    // vip_amt records the sale's pay_amt, and a null pay_amt
                                    // throws. spare_cash is 0 on this points row.
                                    parameters[9].Value = condition.master.pay_amt.Value;
                                    parameters[10].Value = 0;
                                    parameters[11].Value = condition.master.sheet_no;
                                    // oper_txt is a fixed Chinese text, with the sheet number
                                    // appended for "31".
                                    parameters[12].Value = condition.master.sheet_type == "11" ? "购买商品增加积分" : "退货商品减少积分,销售单号为:" + condition.master.sheet_no;
                                    cmd = new CommandInfo();
                                    cmd.CommandText = sbSql.ToString();
                                    cmd.Parameters = parameters;
                                    listCom.Add(cmd);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 增加会员流水SQL" + sbSql.ToString());

                                    //更新会员积分
                                    sbSql = new StringBuilder();
                                    // Writes the computed balance rather than an increment, so the
                                    // stored value is the balance read before the batch plus or
                                    // minus this sale's points.
                                    sbSql.Append("update vip_info set  vip_integral=@vip_integral where vip_no=@vip_no and softid=@softid");
                                    parameters = new SqlParameter[] { 
                                        new SqlParameter("@vip_integral",SqlDbType.Decimal,24),
                                        new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                        new SqlParameter("@softid", SqlDbType.Int, 4)};
                                    parameters[0].Value = spare_cash;
                                    parameters[1].Value = condition.master.vip_no;
                                    parameters[2].Value = condition.master.softid;

                                    cmd = new CommandInfo();
                                    cmd.CommandText = sbSql.ToString();
                                    cmd.Parameters = parameters;
                                    listCom.Add(cmd);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), "更新会员积分SQL" + sbSql.ToString());
                                }

                                //会员短信
                                if (VipInfo.is_spare != "1"
                                    && SmsBLL.GetSysValueBySysID(condition.master.softid, condition.master.branch_jg.Substring(0, 4), "IsVipInteSendSms") == "1"
                                    || VipInfo.is_spare == "1")//积分
                                {
                                    // The notice condition reads as (is_spare not "1" and setting
                                    // IsVipInteSendSms "1") or is_spare "1", because && binds
                                    // tighter than ||. The setting is fetched only when is_spare
                                    // is not "1". vip_amt sums the payments whose card_no equals
                                    // the member's own number, and a null pay_amt among them
                                    // throws.
                                    decimal vip_amt = condition.posPays.FindAll(p => p.card_no == VipInfo.vip_no).Select(p => p.pay_amt.Value).Sum();

                                    // spare_amt on the notice is the stored balance plus the gift
                                    // balance as read before this sale. spare_cash is the new
                                    // points balance.
                                    sendMsgs.Add(new SendMsg()
                                    {
                                        vip_no = VipInfo.vip_no,
                                        vip_name = VipInfo.vip_name,
                                        oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        vip_integral = condition.master.sheet_type == "11" ? vip_integral : -vip_integral,
                                        spare_cash = spare_cash,
                                        spare_amt = Convert.ToDecimal(VipInfo.spare_amt) + Convert.ToDecimal(VipInfo.give_amt),
                                        vip_mobile = VipInfo.vip_mobile,
                                        vip_tel = VipInfo.vip_tel,
                                        vip_amt = vip_amt,
                                        pay_amt = Utils.ToDecimal(condition.master.pay_amt)
                                    });


                                }
                                //会员微信发送消费通知
                                if (!string.IsNullOrEmpty(VipInfo.wx_openid) && VipInfo.wx_openid.Trim() != "")
                                {
                                    // Builds a short product list: the first two item names joined
                                    // by the full-width comma, then "..." when there are more.
                                    // Items A, B and C give "A，B，...", and A and B give "A，B".
                                    string item_name = "";
                                    int item_count = 0;

                                    BizItemInfo itemServices = new BizItemInfo();
                                    foreach (MILELOR.Food.Model.pos_detail item in condition.details)
                                    {
                                        if (item_count > 1)
                                        {
                                            item_name.TrimEnd('，');
                                            item_name += "...";
                                            break;
                                        }
                                        string itemName = "";
                                        itemName = item.item_name;

                                        item_name += itemName + "，";
                                        item_count++;
                                    }
                                    item_name = item_name.TrimEnd('，');

                                    // Two WeChat messages go to the same openid: this Payment
                                    // message with vip_amt 0, and a Consumption message below with
                                    // the card payment total and the branch name.
                                    sendWxMsgs.Add(new SendWXMsg()
                                    {
                                        msg_type = WXMsgType.Payment,
                                        wx_openid = VipInfo.wx_openid,
                                        vip_no = VipInfo.vip_no,
                                        vip_name = VipInfo.vip_name,
                                        oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        vip_integral = condition.master.sheet_type == "11"? vip_integral : -vip_integral,
                                        spare_cash = spare_cash,
                                        spare_amt = Convert.ToDecimal(VipInfo.spare_amt) + Convert.ToDecimal(VipInfo.give_amt),
                                        vip_mobile = VipInfo.vip_mobile,
                                        vip_tel = VipInfo.vip_tel,
                                        vip_amt = 0,
                                        pay_amt = Utils.ToDecimal(condition.master.pay_amt)
                                    });
                                    decimal vip_amt = condition.posPays.FindAll(p => p.card_no == VipInfo.vip_no).Select(p => p.pay_amt.Value).Sum();
                                    Log.WriteDebug("softid:" + condition.master.softid + ";branch_jg:" + condition.master.branch_jg);
                                    // branch_name comes from DalBranch.GetBranchName with the full
                                    // branch_jg, unlike the four-character code used for the
                                    // member lookups.
                                    sendWxMsgs.Add(new SendWXMsg()
                                    {
                                        msg_type = WXMsgType.Consumption,
                                        wx_openid = VipInfo.wx_openid,
                                        item_name = item_name,
                                        oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        vip_name = VipInfo.vip_name,
                                        branch_name = new MILELOR.Food.DAL.ZalmeRia.DalBranch().GetBranchName(condition.master.softid, condition.master.branch_jg),
                                        vip_no = VipInfo.vip_no,
                                        vip_integral = condition.master.sheet_type == "11" ? vip_integral : -vip_integral,
                                        spare_cash = spare_cash,
                                        spare_amt = Convert.ToDecimal(VipInfo.spare_amt) + Convert.ToDecimal(VipInfo.give_amt),
                                        vip_mobile = VipInfo.vip_mobile,
                                        vip_tel = VipInfo.vip_tel,
                                        vip_amt = vip_amt,
                                        pay_amt = Utils.ToDecimal(condition.master.pay_amt)
                                    });
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), "微信发送消费通知:" + JsonHelp.ToString(sendWxMsgs));
                                }
                                #endregion
                            }
                        }


                        //会员卡支付储值（金额）
                        string trade_no = string.Empty;
                        // These carry values across payments. vipSaleAmt, realSpare, oldSpare and
                        // payVipInfo are not reset per row, and vipNos lists the cards already
                        // charged, so a card used in several rows is charged once.
                        decimal vipSaleAmt = 0;
                        decimal realSpare = 0;
                        decimal oldSpare = 0;
                        MILELOR.Food.Model.vip_infoParam payVipInfo = null;
                        List<string> vipNos = new List<string>();
                        // Payments other than pay_way "107", grouped by card_no with their amounts
                        // summed. A null amount adds nothing to the sum. The query is lazy and
                        // runs again on each pass of the inner loop.
                        var payGroups = condition.posPays.FindAll(p => p.pay_way != "107").GroupBy(x => new { x.card_no}).Select(t => new { card_no = t.Key.card_no, pay_amt = t.Sum(s => s.pay_amt) });
                        // condition.posPays must be non-null, and a null pay_way throws at Trim.
                        // Only pay_way "103" rows lead to a charge.
                        foreach (var x in condition.posPays)
                        {
                            // A payment's trade_no is taken as the card to charge. Only when it is
                            // blank does the card number take its place. The member of that card
                            // is then looked up and oldSpare set.
                            trade_no = x.trade_no;
                            if (x.pay_way.Trim() == "103")
                            {
                                if (string.IsNullOrWhiteSpace(trade_no))
                                {
                                    trade_no = x.card_no;
                                }
                                // When trade_no is not blank, a null result stops the call at the
                                // check further down. Until then, oldSpare keeps the previous
                                // card's value.
                                payVipInfo = vipInfoService.GetVipInfo(condition.master.softid, condition.master.branch_jg.Substring(0, 4), trade_no);
                                if (payVipInfo != null)
                                {
                                    // oldSpare is the stored balance only, without gift money.
                                    oldSpare = Convert.ToDecimal(payVipInfo.spare_amt);
                                }

                                // A card already charged is skipped. For example, two rows of 30
                                // and 20 on card K form one group of 50, so the first row charges
                                // 50 and adds K, and the second is skipped here.
                                if (vipNos.Contains(trade_no))
                                {
                                    continue;
                                }
                            }

                            if (x.pay_way.Trim() == "103" && !string.IsNullOrWhiteSpace(trade_no))
                            {
                                
                                // vipSaleAmt is set only when a group's card_no equals trade_no.
                                // When trade_no differs from every card_no, it keeps the amount
                                // from an earlier payment, or 0.
                                foreach (var t in payGroups)
                                {
                                    if (Utils.ToStringEx(t.card_no) == trade_no)
                                    {
                                        vipSaleAmt = Math.Abs(Utils.ToDecimal(t.pay_amt));
                                    }
                                }

                                // An unknown card stops the whole call with a message and nothing
                                // written, including any points commands already queued.
                                if (payVipInfo == null)
                                {
                                    return new SaveReturnResult()
                                    {
                                        boolReturn = false,
                                        message = string.Format("会员支付，无法获取[{0}]会员信息。", trade_no)
                                    };
                                }
                                // The same two-name summary as above, used as item_name on the
                                // Recharge message. A null details list leaves it empty.
                                string itemNames = "";
                                int item_count = 0;
                                if (condition.details != null)
                                {
                                    foreach (MILELOR.Food.Model.pos_detail item in condition.details)
                                    {
                                        if (item_count > 1)
                                        {
                                            itemNames.TrimEnd('，');
                                            itemNames += "...";
                                            break;
                                        }
                                        string itemName = "";
                                        itemName = item.item_name;
                                        itemNames += itemName + "，";
                                        item_count++;
                                    }
                                    itemNames = itemNames.TrimEnd('，');
                                }

                                // A zero total for this card queues nothing and leaves it out of
                                // vipNos, so a later row with the same card is processed again.
                                if (vipSaleAmt > 0)
                                {
                                    // The card is recorded before the balance checks, but a failed
                                    // check returns at once, so the list is not used again.
                                    vipNos.Add(trade_no);
                                    if (condition.master.sheet_type == "11")////付款
                                    {
                                        // For "11" the stored plus gift balance must cover the
                                        // charge and still leave least_amt. For example, with
                                        // spare 50, gift 20 and least 10, a charge of 60 passes
                                        // (70-60-10=0) and leaves realSpare 10. A charge of 65 is
                                        // refused with a message and nothing written.
                                        if ((Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt)) - vipSaleAmt - Utils.ToDecimal(payVipInfo.least_amt) < 0)
                                        {
                                            save = new SaveReturnResult();
                                            save.boolReturn = false;
                                            return save = new SaveReturnResult()
                                            {
                                                boolReturn = false,
                                                message = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} ,保底金额为{2}付款金额为{3}", payVipInfo.vip_no, payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt), payVipInfo.least_amt, vipSaleAmt)
                                            };
                                        }
                                        realSpare = Utils.ToDecimal(payVipInfo.spare_amt) + Utils.ToDecimal(payVipInfo.totalgive_amt) - vipSaleAmt;
                                        if (realSpare < 0)
                                        {
                                            return new SaveReturnResult()
                                            {
                                                boolReturn = false,
                                                message = string.Format("{0}会员卡付款金额不足本次付款，会员卡余额为{1} 付款金额为{2}", payVipInfo.vip_no, payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt), vipSaleAmt)
                                           };
                                        }
                                    }
                                    else//退货
                                    {
                                        // For "31" the charge is added back, so spare 50, gift 20
                                        // and 30 returned give realSpare 100.
                                        realSpare = Convert.ToDecimal(payVipInfo.spare_amt + Convert.ToDecimal(payVipInfo.totalgive_amt)) + vipSaleAmt;
                                    }


                                    //更新积分储值流水表
                                    sbSql = new StringBuilder();
                                    sbSql.Append("insert into vip_flow(");
                                    // This money flow row has give_cash, which the points row
                                    // lacks, to record the gift share of the charge.
                                    sbSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,give_cash)");
                                    sbSql.Append(" values (");
                                    sbSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@give_cash)");
                                    parameters = new SqlParameter[] {
                                        new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@flow_id", SqlDbType.Int),
                                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                                        new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
                                        new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
                                        new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
                                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                        new SqlParameter("@oper_txt",SqlDbType.VarChar,200),
                                        new SqlParameter("@give_cash",SqlDbType.Decimal,8)};
                                    parameters[0].Value = condition.master.softid;
                                    parameters[1].Value = DBCommonBLL.GetFreeNOFromTable(condition.master.softid, "vip_flow", "flow_id");
                                    // vip_no on the flow row is trade_no, the card charged, which
                                    // need not be the sale's own member.
                                    parameters[2].Value = trade_no;
                                    parameters[3].Value = condition.master.branch_jg.Substring(0, 4);
                                    parameters[4].Value = condition.master.jh_no;
                                    parameters[5].Value = DateTime.Now;
                                    parameters[6].Value = condition.master.oper_id;
                                    // oper_type is "40" for "11" and "50" for "31", and
                                    // vip_integral is 0 on this money row.
                                    parameters[7].Value = condition.master.sheet_type == "11" ? "40" : "50";
                                    parameters[8].Value = 0;
                                    // The charge is split into stored money and gift money using
                                    // oldSpare. With oldSpare 80 and a charge of 95, vip_amt is 80
                                    // and give_cash is 15. oldSpare is the stored balance of the
                                    // card being charged.
                                    parameters[9].Value = vipSaleAmt < oldSpare ? vipSaleAmt : oldSpare;
                                    // spare_cash records the charged amount, not the resulting
                                    // balance.
                                    parameters[10].Value = vipSaleAmt;
                                    parameters[11].Value = condition.master.sheet_no;
                                    parameters[12].Value = condition.master.sheet_type == "11" ? "购买商品减少储值" : "退货商品增加储值,销售单号为:" + condition.master.sheet_no;
                                    parameters[13].Value = vipSaleAmt < oldSpare ? 0 : vipSaleAmt - oldSpare;
                                    cmd = new CommandInfo();
                                    cmd.CommandText = sbSql.ToString();
                                    cmd.Parameters = parameters;
                                    listCom.Add(cmd);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 增加会员流水SQL" + sbSql.ToString());

                                    //更新会员卡余额
                                    sbSql = new StringBuilder();
                                    // Stored and gift balances are merged: spare_amt gets the
                                    // combined result and totalgive_amt is set to 0. Both arms
                                    // below work out spare plus gift, minus or plus the charge,
                                    // which is realSpare, so the stored value equals realSpare.
                                    // With spare 50, gift 20 and a charge of 60, that is 10.
                                    sbSql.Append("update vip_info set  spare_amt=@spare_amt,totalgive_amt = @totalgive_amt where vip_no=@vip_no and softid=@softid");
                                    parameters = new SqlParameter[] { 
                                        new SqlParameter("@spare_amt",SqlDbType.Decimal,24),
                                        new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                        new SqlParameter("@softid", SqlDbType.Int, 4),
                                        new SqlParameter("@totalgive_amt", SqlDbType.Decimal, 24)};
                                    if (condition.master.sheet_type == "11")
                                    {//付款
                                        parameters[0].Value = realSpare > 0 ? realSpare : Convert.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt) - vipSaleAmt;
                                    }
                                    else
                                    {
                                        parameters[0].Value = realSpare > 0 ? realSpare : Convert.ToDecimal(payVipInfo.spare_amt) + Convert.ToDecimal(payVipInfo.totalgive_amt) + vipSaleAmt;
                                    }
                                    // The row is keyed by trade_no, the card charged.
                                    parameters[1].Value = trade_no;
                                    parameters[2].Value = condition.master.softid;
                                    parameters[3].Value = 0;

                                    cmd = new CommandInfo();
                                    cmd.CommandText = sbSql.ToString();
                                    cmd.Parameters = parameters;
                                    listCom.Add(cmd);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 增加储值SQL" + sbSql.ToString());

                                    //会员短信
                                    if (payVipInfo != null)
                                    {
                                        // One SMS per member. A new entry is added when this
                                        // card's member has none yet. Otherwise the queued
                                        // messages are updated instead.
                                        if (!sendMsgs.Exists(p => p.vip_no == payVipInfo.vip_no))
                                        {
                                            // spare_cash on this SMS is the member's points
                                            // balance as read, and spare_amt is the new combined
                                            // card balance.
                                            sendMsgs.Add(new SendMsg()
                                            {
                                                vip_no = payVipInfo.vip_no,
                                                vip_name = payVipInfo.vip_name,
                                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                vip_integral = 0,
                                                spare_cash = Utils.ToDecimal(payVipInfo.vip_integral),
                                                vip_amt = vipSaleAmt,
                                                spare_amt = realSpare,
                                                vip_mobile = payVipInfo.vip_mobile,
                                                vip_tel = payVipInfo.vip_tel,
                                                pay_amt = Utils.ToDecimal(condition.master.pay_amt)
                                            });
                                        }
                                        else
                                        {
                                            // The loop breaks after index 0, so the card amounts
                                            // land on the first queued message, whichever member
                                            // it belongs to.
                                            for (int j = 0; j < sendMsgs.Count; j++)
                                            {
                                                sendMsgs[j].vip_amt = vipSaleAmt;
                                                sendMsgs[j].spare_amt = realSpare;
                                                sendMsgs[j].pay_amt = Utils.ToDecimal(condition.master.pay_amt);
                                                break;
                                            }
                                        }

                                    }
                                    if (payVipInfo != null)
                                    {
                                        // A member without a WeChat openid gets no WeChat message
                                        // for the card charge, only the SMS handled above.
                                        if (payVipInfo != null && !string.IsNullOrEmpty(payVipInfo.wx_openid) && payVipInfo.wx_openid.Trim() != "")
                                        {
                                            Log.WriteDebug("softid:" + condition.master.softid + ";branch_jg:" + condition.master.branch_jg);

                                            // The Recharge message is added only when none is
                                            // queued for this member. Its oper_money is pay_amt
                                            // formatted with two decimals, and a null pay_amt
                                            // throws.
                                            if (!sendWxMsgs.Exists(p => p.vip_no == payVipInfo.vip_no))
                                            {
                                                sendWxMsgs.Add(new SendWXMsg()
                                                {
                                                    msg_type = WXMsgType.Recharge,
                                                    wx_openid = payVipInfo.wx_openid,
                                                    item_name = itemNames,
                                                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    vip_name = payVipInfo.vip_name,
                                                    branch_name = new MILELOR.Food.DAL.ZalmeRia.DalBranch().GetBranchName(condition.master.softid, condition.master.branch_jg),
                                                    vip_no = payVipInfo.vip_no,
                                                    oper_money = condition.master.pay_amt.Value.ToString("0.00"),
                                                    pay_amt = Utils.ToDecimal(condition.master.pay_amt),
                                                    vip_mobile = payVipInfo.vip_mobile,
                                                    vip_tel = payVipInfo.vip_tel,
                                                    sale_amt = vipSaleAmt,
                                                    spare_amt = realSpare
                                                });
                                            }
                                            else
                                            {
                                                // As with the SMS, only the first queued WeChat
                                                // message is updated before the break.
                                                for (int j = 0; j < sendWxMsgs.Count; j++)
                                                {
                                                    sendWxMsgs[j].vip_amt = vipSaleAmt;
                                                    sendWxMsgs[j].spare_amt = realSpare;
                                                    sendWxMsgs[j].pay_amt = Utils.ToDecimal(condition.master.pay_amt);
                                                    break;
                                                }
                                            }

                                            Log.WriteDebug(typeof(QianTaiXiaoShouBLL), "微信发送储值付款消费通知:" + JsonHelp.ToString(sendWxMsgs));
                                        }
                                    }
                                }
                            }
                        }

                        #region 更新会员消费次数及累计消费金额
                        // Spend total and sale count are updated only for a sale with a vip_no.
                        // The lookup at the top of the method decides what happens.
                        if (!string.IsNullOrWhiteSpace(condition.master.vip_no))
                        {
                            if (VipInfo != null)
                            {
                                if (VipInfo.is_valid)
                                {
                                    sbSql = new StringBuilder();
                                    // For "11" the total grows by the magnitude of pay_amt, and
                                    // for "31" it shrinks, floored at zero. For example, 500
                                    // stored and 80 paid give 580 or 420. A null vip_totamt or
                                    // pay_amt throws.
                                    decimal vip_totamt = condition.master.sheet_type == "11" ? VipInfo.vip_totamt.Value + Math.Abs(condition.master.pay_amt.Value) : VipInfo.vip_totamt.Value - Math.Abs(condition.master.pay_amt.Value);
                                    if (vip_totamt < 0)
                                        vip_totamt = 0;
                                    sbSql.Append("update vip_info set vip_totamt=@vip_totamt,sale_nums=@sale_nums where vip_no=@vip_no and softid=@softid");
                                    parameters = new SqlParameter[] { 
                                        new SqlParameter("@vip_totamt",SqlDbType.Decimal,24),
                                        new SqlParameter("@sale_nums",SqlDbType.Int),
                                        new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                        new SqlParameter("@softid", SqlDbType.Int, 4)};
                                    parameters[0].Value = vip_totamt;
                                    // sale_nums is the value computed near the top, already raised
                                    // by one for "11".
                                    parameters[1].Value = sale_nums;
                                    parameters[2].Value = condition.master.vip_no;
                                    parameters[3].Value = condition.master.softid;
                                    cmd = new CommandInfo();
                                    cmd.CommandText = sbSql.ToString();
                                    cmd.Parameters = parameters;
                                    listCom.Add(cmd);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 更新会员累计消费额SQL" + sbSql.ToString());
                                }
                            }
                            else//会员ID找不到有效会员记录
                            {
                                // A vip_no with no member record is blanked on the caller's
                                // object, and nothing is queued for it.
                                condition.master.vip_no = string.Empty;
                            }
                        }
                        #endregion
                        // When nothing was queued, for example with no points, no card charges and
                        // no valid member, the result stays the initial failure.
                        if (listCom.Count > 0)
                        {
                            // All member commands run in one ExecuteSqlTran call. Notices are sent
                            // only when it returns above zero.
                            if (new DbHelper(condition.master.softid).ExecuteSqlTran(listCom) > 0)
                            {
                                //新建线程发短信
                                Task.Factory.StartNew(() =>
                                {
                                    // The task is started and not awaited, so the result returns
                                    // before messages go out, and exceptions inside it never reach
                                    // the catch blocks below. It reads condition, sendMsgs and
                                    // sendWxMsgs when it runs.
                                    SmsBLL smsBLL = new SmsBLL();
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 会员发送短信");
                                    // realSpare passed here is the new balance of the last card
                                    // charged, or 0 when none was.
                                    smsBLL.SendSms(condition.master.softid, sendMsgs, condition.master.branch_jg.Substring(0, 4), condition.master.oper_id, realSpare);
                                    Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 会员发送公众号");
                                    smsBLL.SendWXSms(condition.master.softid, sendWxMsgs, condition.master.branch_jg.Substring(0, 4), condition.master.oper_id);
                                });

                                save.boolReturn = true;
                                save.message = "成功";
                            }
                            else
                            {
                                save.boolReturn = false;
                                save.message = "失败";
                            }
                        }
                    }
                }
            }
            catch (SqlException sex)
            {
                // As in Add, a SqlException maps to DatabaseOpError and anything else to
                // ServerError. The full exception text is logged.
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "会员逻辑处理失败：" + sex);
                errorEr = Model.ErrorCode.DatabaseOpError;
                save.boolReturn = false;
                save.errmessage = Utils.ToStringEx((int)errorEr);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(QianTaiXiaoShouBLL), "会员逻辑处理失败：" + ex);
                errorEr = Model.ErrorCode.ServerError;
                save.boolReturn = false;
                save.errmessage = Utils.ToStringEx((int)errorEr);
            }

            // Reached after a successful batch, a failed batch, a sheet type that is not
            // processed, or a caught exception. The early returns in the card section leave before
            // this point.
            return save;

        }

        /// <summary>
        /// 检查品牌和门店是否有这个单据
        /// </summary>
        /// <param name="softid">品牌ID</param>
        /// <param name="sheet_no">单号</param>
        /// <param name="oper_date">营业日期</param>
        /// <returns>0：没重复 1：已存在新单号 2已上传</returns>
        public int ChkSheetNo(int softid, string sheet_no, DateTime? oper_date, decimal? pay_amt)
        {
            // count holds the stored procedure's answer, and ret the code returned to the caller,
            // which starts at 0.
            int count = 0;
            int ret = 0;
            // The helper is built from softid, the same value that goes in as @BandId.
            DbHelper dbhelp = new DbHelper(softid);

            SqlParameter[] parameters ={
                                       new SqlParameter("@BandId",SqlDbType.Int,4),
                                       new SqlParameter("@SheetNo",SqlDbType.VarChar,20),
                                       new SqlParameter("@OperDate",SqlDbType.DateTime)
                                       };
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            // A null oper_date is sent as the parameter value as it stands.
            parameters[2].Value = oper_date;
            // The number comes back through RunProcedureGetReturn and is converted with
            // Utils.ToInt32 before the comparison.
            count = Utils.ToInt32(dbhelp.RunProcedureGetReturn("dbp_checksheetno", parameters));
            // An answer of exactly 1 gives 2, which Add treats as already stored. Any answer above
            // 1 gives 1, which Add treats as a clash that needs the "C" number. Zero, negative or
            // anything else leaves 0.
            if (count == 1)
            {
                ret = 2;
            }
            else if (count > 1)
            {
                ret = 1;
            }
            return ret;
        }
    }
}
