/*
 * Settles a bar-counter sale by first requiring a status row for the table and bill, then queuing
 * writes into one list: delete the table status, insert new payments not yet stored, insert the
 * desk record if absent, add or update the bill header, and add desk charges to its totals. The
 * list is run in one call to NewExecuteSqlTran. If that call reports success, the method clears
 * temporary payments, marks a linked shop order, and releases order locks; these follow-up writes
 * run separately and their outcomes do not change the returned value. UpdateSalePay separately
 * sets the refund flag on one qualifying payment, searching the live payment table before the
 * backup table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;


namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// posorder	数据访问层
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 菜单点餐

        /// <summary>
        /// redis缓存数据
        /// </summary>
        private readonly LoadRedis redis = new LoadRedis();

        /// <summary>
        /// 吧台点餐保存结账
        /// </summary>
        /// <param name="posSaleParam">点菜数据</param>
        public bool BarSavePay(PosSaleParam posSaleParam)
        {
            //删除菜局状态
            StringBuilder builder = new StringBuilder();
            // Stays null until a manager or insert step fills it. The delete step below queues its
            // command only when Delete hands back non-null parameters.
            MySqlParameter[] mySqlParameters = null;
            // Every write queued here is executed together by NewExecuteSqlTran near the end.
            // Nothing is written to the database before that call.
            List<CommandInfo> commandInfoList = new List<CommandInfo>();

            // This is the precondition for the whole method. With no status row for this bill and
            // table, it returns false and nothing is queued or written. Null bill or table numbers
            // become empty strings, so the lookup simply finds no row.
            DataTable dt=DBHelperMySQL.QueryTable("  select * from bi_deskroom_status where sheet_no='"+ MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? "") + "' and dr_no='"+ MySqlHelper.EscapeString(posSaleParam.master.dr_no ?? "")+ "'");
            if (dt == null || dt.Rows.Count <= 0)
            {
                return false;
            }

            // The status delete is keyed by softid, branch and table number. The bill number is
            // not part of this key.
            bi_deskroom_statusParam pr = new bi_deskroom_statusParam();
            pr.softid = posSaleParam.master.softid;
            pr.branch_jg = posSaleParam.master.branch_jg;
            pr.dr_no = posSaleParam.master.dr_no;
            // Delete fills builder and mySqlParameters through ref. Their values after the call
            // decide what gets queued.
            Manager.DeskRoomStatusManager.Delete(pr, ref builder, ref mySqlParameters);
            if (mySqlParameters != null)
            {
                commandInfoList.Add(new CommandInfo(mySqlParameters, builder.ToStringEx()));
            }

            // Formatting to seconds and parsing back drops fractions of a second. Every payment
            // inserted below then shares one oper_date.
            DateTime? tmpdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").ToDateTimeEx();

            //付款信息(如果在pos_pay不存在则插入)
            foreach (pos_pay o in posSaleParam.posPays)
            {
                // Payments not flagged isNew are skipped without any database check.
                if (!o.isNew)
                {
                    continue;
                }

                // The existence check runs immediately against the database, keyed by softid,
                // sheet_no and sheet_sort. Payments queued earlier in this loop are not yet
                // written, so they are not seen by it.
                if (!  Manager.PosPayManager.Exists(o.softid,o.sheet_no,o.sheet_sort)  )
                {
                    // A new builder and a new parameter array are made for each payment. Each
                    // queued CommandInfo therefore keeps its own SQL and values.
                    builder = new StringBuilder();
                    builder.Append("insert into pos_pay(");
                    builder.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,oper_id)");
                    builder.Append(" values (");
                    builder.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@oper_id)");

                    mySqlParameters = new MySqlParameter[]
                    {
                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
                        new MySqlParameter("@oper_date", MySqlDbType.DateTime),
                        new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
                        new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
                        new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
                        new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
                        new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
                        new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)
                    };

                    // Values are assigned by array index, so their order must match the parameter
                    // declarations above.
                    mySqlParameters[0].Value = o.softid;
                    mySqlParameters[1].Value = o.sheet_no;
                    mySqlParameters[2].Value = o.sheet_sort;
                    mySqlParameters[3].Value = tmpdate;
                    mySqlParameters[4].Value = o.pay_type;
                    mySqlParameters[5].Value = o.pay_way;
                    mySqlParameters[6].Value = o.card_no;
                    mySqlParameters[7].Value = o.pay_amt;
                    mySqlParameters[8].Value = o.pay_memo;
                    mySqlParameters[9].Value = o.trade_no;
                    mySqlParameters[10].Value = o.oper_id;

                    commandInfoList.Add(new CommandInfo(mySqlParameters, builder.ToStringEx()));
                }
            }

            //插入pos_saledesk表
            if (posSaleParam !=null && posSaleParam.saleDesk != null)
            {
                // Uses the top-level softid and sheetNo, while the insert takes its values from
                // saleDesk. An existing desk row is left unchanged, and only a count of 0 inserts
                // one.
                int i = DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_saledesk where softid={0} and sheet_no='{1}'",posSaleParam.softid, MySqlHelper.EscapeString(posSaleParam.sheetNo ?? ""))).ToIntEx();
                if (i == 0)
                {
                    builder = new StringBuilder();
                    builder.Append("insert into pos_saledesk(");
                    builder.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,\r\n                    mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt\r\n                    ,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
                    builder.Append(" values (");
                    builder.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,\r\n                    @service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,\r\n                    @service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");

                    mySqlParameters = new MySqlParameter[]
                    {
                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                        new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                        new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
                        new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
                        new MySqlParameter("@cash_total", MySqlDbType.Decimal,13),
                        new MySqlParameter("@service_amt", MySqlDbType.Decimal,13),
						new MySqlParameter("@mincons_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@cover_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@main_flag", MySqlDbType.VarChar,1),
                        new MySqlParameter("@olddr_no", MySqlDbType.VarChar,10),
                        new MySqlParameter("@tmpdr_name", MySqlDbType.VarChar,50),
                        new MySqlParameter("@desk_date", MySqlDbType.DateTime),
                        new MySqlParameter("@service_pirce", MySqlDbType.Decimal,13),
                        new MySqlParameter("@cover_pirce", MySqlDbType.Decimal,13),
                        new MySqlParameter("@overmoney_amt", MySqlDbType.Decimal,13),
						new MySqlParameter("@overmoney_org_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@service_org_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@mincons_org_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@cover_org_amt", MySqlDbType.Decimal,13),
                    };
                    mySqlParameters[0].Value = posSaleParam.saleDesk.softid;
                    mySqlParameters[1].Value = posSaleParam.saleDesk.sheet_no;
                    mySqlParameters[2].Value = posSaleParam.saleDesk.dr_no;
                    mySqlParameters[3].Value = posSaleParam.saleDesk.man_nums;
                    // desk_status is always written as the fixed value "FC", whatever saleDesk
                    // holds.
                    mySqlParameters[4].Value = "FC";
                    mySqlParameters[5].Value = posSaleParam.saleDesk.cash_total;
                    mySqlParameters[6].Value = posSaleParam.saleDesk.service_amt;
                    mySqlParameters[7].Value = posSaleParam.saleDesk.mincons_amt;
                    mySqlParameters[8].Value = posSaleParam.saleDesk.cover_amt;
                    mySqlParameters[9].Value = posSaleParam.saleDesk.main_flag;
                    mySqlParameters[10].Value = posSaleParam.saleDesk.olddr_no;
                    mySqlParameters[11].Value = posSaleParam.saleDesk.tmpdr_name;
                    mySqlParameters[12].Value = posSaleParam.saleDesk.desk_date;
                    mySqlParameters[13].Value = posSaleParam.saleDesk.service_pirce;
                    mySqlParameters[14].Value = posSaleParam.saleDesk.cover_pirce;
                    mySqlParameters[15].Value = posSaleParam.saleDesk.overmoney_amt;
                    mySqlParameters[16].Value = posSaleParam.saleDesk.overmoney_org_amt;
                    mySqlParameters[17].Value = posSaleParam.saleDesk.service_org_amt;
                    mySqlParameters[18].Value = posSaleParam.saleDesk.mincons_org_amt;
                    mySqlParameters[19].Value = posSaleParam.saleDesk.cover_org_amt;

                    commandInfoList.Add(new CommandInfo(mySqlParameters, builder.ToStringEx()));
                }
            }


            #region 更新或插入pos_master(账单中单号不可能在pos_master表中存在)

            CommandInfo poCommandInfo = null;
            if (posSaleParam != null && posSaleParam.master != null)
            {
                // The row count selects between Add, which is stamped with DateTime.Now rather
                // than tmpdate, and Update. Either way the resulting command is queued only if it
                // is non-null.
                int i = DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_master where softid={0} and sheet_no='{1}'", posSaleParam.master.softid, MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? ""))).ToIntEx();
                if (i <= 0)
                {
                    poCommandInfo = Manager.MasterManager.Add(posSaleParam.master, DateTime.Now);
                    if (poCommandInfo != null)
                    {
                        commandInfoList.Add(poCommandInfo);
                    }
                }
                else
                {
                    poCommandInfo = Manager.MasterManager.Update(posSaleParam.master, true, false);
                    if (poCommandInfo != null)
                    {
                        commandInfoList.Add(poCommandInfo);
                    }
                }

                string strSql = string.Empty;
                // Desk charges are added on top of the existing totals. For example, service 10 +
                // minimum 0 + cover 6 + overmoney 4 adds 20 to real_amt. The *_org_amt fields feed
                // org_amt the same way. A null term, or missing desk data, counts as zero.
                decimal? allAmt = (posSaleParam.saleDesk?.service_amt ?? 0) + (posSaleParam.saleDesk?.mincons_amt ?? 0) + (posSaleParam.saleDesk?.cover_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_amt ?? 0);
                decimal? allOriginalAmt = (posSaleParam.saleDesk?.service_org_amt ?? 0) + (posSaleParam.saleDesk?.mincons_org_amt ?? 0) + (posSaleParam.saleDesk?.cover_org_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_org_amt ?? 0);

                // Queued after the add or update, so inside the batch the charges are added to the
                // totals that command just wrote. It is queued even without desk data, in which
                // case it adds 0 to both amounts.
                strSql = "update pos_master set org_amt=org_amt+" + allOriginalAmt + " ,real_amt=real_amt+" + allAmt + " where softid=" + posSaleParam.master.softid + " and sheet_no='" + MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? "") + "'";

                poCommandInfo = new CommandInfo(mySqlParameters, strSql);
                commandInfoList.Add(poCommandInfo);
            }

            #endregion

            bool bResult = false;

            // On failure the method returns false, and none of the cleanup, order or lock steps
            // run.
            if (DBHelperMySQL.NewExecuteSqlTran(commandInfoList))
            {
                // The builder is cleared and reused. The single sheet_no parameter array built
                // next serves both the select and the delete.
                builder.Clear();
                builder.Append("select * from pos_pay_temp where sheet_no=@sheet_no");
                mySqlParameters = new MySqlParameter[]
                {
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                };
                mySqlParameters[0].Value = posSaleParam.master.sheet_no;

                if (DBHelperMySQL.QueryTable(builder.ToStringEx(), mySqlParameters) != null && dt.Rows.Count > 0)
                {
                    builder.Clear();
                    builder.Append("DELETE from pos_pay_temp where sheet_no=@sheet_no");
                    // Temporary payments are deleted by bill number alone, without softid. The
                    // affected-row count is not checked.
                    DBHelperMySQL.ExecuteSql(builder.ToStringEx(), mySqlParameters);
                }

                // The result is fixed as true here. The later order update and lock release cannot
                // change it.
                bResult = true;

                //关闭手牌
                if(posSaleParam != null && posSaleParam.master != null)
                {
                    // The bill header is re-read after the batch to get its order_no.
                    global::System.Data.DataTable saleTable = DBHelperMySQL.QueryTable("select * from pos_master where softid=" + posSaleParam.master.softid.ToString() + 
                        " and  branch_jg='" + MySqlHelper.EscapeString(posSaleParam.master.branch_jg ?? "") + "' and sheet_no='" + MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? "") + "'");

                    string orderNo = string.Empty;
                    if (saleTable != null && saleTable.Rows.Count > 0)
                    {
                        orderNo = Utils.ToStringEx(saleTable.Rows[0]["order_no"]);
                    }

                    // A bill with no order_no leaves shop orders untouched.
                    if (!string.IsNullOrEmpty(orderNo))
                    {
                        builder = new StringBuilder();
                        builder.Append("update wshop_t_order set order_status=@order_status where order_no=@order_no");

                        mySqlParameters = new MySqlParameter[] 
                        {
                            new MySqlParameter("@order_no",MySqlDbType.VarChar,50),
                            new MySqlParameter("@order_status",MySqlDbType.VarChar,1)
                        };
                        mySqlParameters[0].Value = orderNo;
                        // The linked shop order's status is set to the fixed value "2".
                        mySqlParameters[1].Value = "2";
                        DBHelperMySQL.ExecuteSql(builder.ToStringEx(), mySqlParameters);              
                    }
                }

                string sErrMsg = "";
                // Locks are released using the top-level softid, BranchNo and sheetNo. Any error
                // message returned in sErrMsg is discarded.
                Manager.OrderLockManager.OrderLock_DelAll(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.sheetNo, ref sErrMsg);
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }


        /// <summary>
        /// 更新付款信息
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult UpdateSalePay(PosSaleParam posSaleParam)
        {
            // The default result is failure with a message. It is returned unchanged when posPays
            // is null or empty.
            BizResult bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.sErrMsg = "更新付款PosPay信息失败";
            if(posSaleParam == null || posSaleParam.posPays == null || posSaleParam.posPays.Count <= 0)
            {
                return bizResult;
            }

            // Find returns only the first payment whose pay_way is "106" or "104" and whose
            // refund_flag is "0". Any further matches are ignored.
            pos_pay pay = posSaleParam.posPays.Find(x => ((x.pay_way == "106") || (x.pay_way == "104")) && (x.refund_flag == "0"));
            if(pay == null)
            {
                bizResult.sErrMsg = "传入威支付付款信息为空";
                return bizResult;
            }

            string sheetNo = MySqlHelper.EscapeString(pay.sheet_no ?? "");

            // Both existence queries use the same key: softid, escaped sheet_no, sheet_sort and
            // pay_way.
            string sqlPayExists = string.Format("select  count(1) from pos_pay  where softid ={0} and sheet_no ='{1}' and sheet_sort = {2}  and pay_way = '{3}' ", pay.softid,sheetNo,pay.sheet_sort,pay.pay_way);

            string sqlPayBackExists = string.Format("select  count(1) from pos_pay_bak  where softid ={0} and sheet_no ='{1}' and sheet_sort = {2}  and pay_way = '{3}' ", pay.softid, sheetNo, pay.sheet_sort, pay.pay_way);

            // The live table wins. The backup table is consulted only when the live table has no
            // matching row.
            if (DBHelperMySQL.Exists(sqlPayExists.ToString()))
            {
                // Only rows still at refund_flag '0' are changed. If the row is already '1', zero
                // rows are affected and the failure result stays.
                if( DBHelperMySQL.ExecuteSql( string.Format(" update pos_pay set refund_flag = '1'  where softid ={0} and sheet_no ='{1}' and sheet_sort = {2}  and pay_way = '{3}' and refund_flag = '0'  ", pay.softid, sheetNo, pay.sheet_sort, pay.pay_way)) > 0)
                {
                    bizResult.bResult = true;
                    bizResult.sErrMsg = "更新付款PosPay信息成功";
                }
            }
            else if(DBHelperMySQL.Exists(sqlPayBackExists.ToString()))
            {

                if (DBHelperMySQL.ExecuteSql(string.Format(" update pos_pay_bak set refund_flag = '1'  where softid ={0} and sheet_no ='{1}' and sheet_sort = {2}  and pay_way = '{3}' and refund_flag = '0'  ", pay.softid, sheetNo, pay.sheet_sort, pay.pay_way)) > 0)
                {
                    bizResult.bResult = true;
                    bizResult.sErrMsg = "更新付款PosPay信息成功";
                }
            }
            else
            {
                // Finding no matching row in either table is still reported as success, with its
                // own message.
                bizResult.bResult = true;
                bizResult.sErrMsg = "查找PosPay为空";
            }


            return bizResult;
        }

        #endregion

    }
}
