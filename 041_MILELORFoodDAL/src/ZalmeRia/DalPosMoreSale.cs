/*
 * Settles a group of desks that were joined into one combined table. It queues every database
 * change for the checkout into one list of commands and runs that list through a single
 * NewExecuteSqlTran call. Account first queues an update that clears the union link on all desk
 * status rows sharing the first desk's uniondeskdeskdrno. Then, for each desk in the list, it
 * queues the desk's payment inserts, the deletion of its status row, a pos_saledesk insert and,
 * when a master record is present, the master add or update followed by an amount update. Nothing
 * is written until the whole list is built, and the outcome is reported only through the returned
 * BizResult.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据库访问类:多桌号下单相关(多桌合买·结账)
    /// </summary>
    public class DalPosMoreSale : BaseCommon, IDalPosMoreSale
    {
        /// <summary>
        /// 结账（关闭联台虚拟桌台的处理）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Account(PosMoreSaleParam param)
        {
            // Returned on every path; the failed-transaction branch and the catch fill only
            // errMsg, and the success branch also puts the settle time in oResult.
            BizResult res = new BizResult();
            // Commands accumulate here in the order they must run: the union release first, then
            // each desk's rows in the order of Lst.
            List<CommandInfo> Sqllist = new List<CommandInfo>();
            CommandInfo curCmd;
            SqlParameter[] paramStocks;
            #region 1、声明变量

            StringBuilder strSql = new StringBuilder();

            PosSale.DalDeskRoomType dalDeskRoom = new PosSale.DalDeskRoomType();

            #endregion
            #region 2、更新桌台

            try
            {
                int softid = param.softid;
                string branch_jg = param.branch_jg;
                List<PosSaleParam> Lst = param.Lst;
                // The current time is formatted down to whole seconds before conversion, and this
                // one value is used for every pay row's oper_date, for the master's settle_date on
                // update, and as the returned oResult.
                DateTime? settle_time = MILELOR.Utility.Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Every desk in Lst is treated as sharing the first desk's union code, and only
                // that one value drives the release. With an empty Lst, FirstOrDefault yields null
                // and the property access throws; the catch then logs the error and returns its
                // message.
                string unionuniondeskdrno = Lst.FirstOrDefault().deskStatus.uniondeskdeskdrno;
                //
                // 1.1 解除联台
                //
                strSql.Append("update bi_deskroom_status set main_flag='0',unionsheetno=null,uniondeskdeskdrno=null,uniondeskdeskdrname=null where softid=@softid and branch_jg=@branch_jg and uniondeskdeskdrno=@uniondeskdeskdrno");
                // Parameters bind by name, so their order in this array need not follow their
                // order in the SQL text.
                paramStocks = new SqlParameter[]{
					new SqlParameter("@uniondeskdeskdrno", SqlDbType.VarChar,10),
                    new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,4) };
                paramStocks[0].Value = unionuniondeskdrno;
                // The softid and branch_jg for the release come from the first desk's status
                // record, not from param.softid or param.branch_jg, although param.softid still
                // selects the database for the transaction.
                paramStocks[1].Value = Lst.FirstOrDefault().deskStatus.softid;
                paramStocks[2].Value = Lst.FirstOrDefault().deskStatus.branch_jg;
                //
                // 1.2 将解除琐台的SQL加入集合
                //
                Sqllist.Add(new CommandInfo(MILELOR.Utility.Utils.ToStringEx(strSql), paramStocks));
                //
                // 2、每一个桌台的sql集合加入到totalSqllist
                //
                foreach (PosSaleParam item in Lst)
                {
                    // PAY
                    foreach (pos_pay cur in item.posPays)
                    {
                        // A fresh builder and a fresh parameter array are made for each queued
                        // command, so no array object is shared between two commands in Sqllist.
                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_pay(");
                        strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag)");
                        strSql.Append("values");
                        strSql.Append("(");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag);");
                        paramStocks = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
					new SqlParameter("@trade_no", SqlDbType.VarChar,50),
                    new SqlParameter("@refund_flag", SqlDbType.VarChar,50)};
                        // Each pay row keeps its own softid and sheet_no from the pay record; the
                        // code does not compare them with the desk's saleDesk sheet.
                        paramStocks[0].Value = cur.softid;
                        paramStocks[1].Value = cur.sheet_no;
                        paramStocks[2].Value = cur.sheet_sort;
                        // oper_date is the shared settle time rather than the pay record's own
                        // oper_date, so every pay of this checkout carries the same timestamp.
                        paramStocks[3].Value = settle_time;
                        paramStocks[4].Value = cur.pay_type;
                        paramStocks[5].Value = cur.pay_way;
                        paramStocks[6].Value = cur.card_no;
                        paramStocks[7].Value = cur.pay_amt;
                        paramStocks[8].Value = cur.pay_memo;
                        paramStocks[9].Value = cur.trade_no;
                        paramStocks[10].Value = cur.refund_flag;
                        Sqllist.Add(new CommandInfo(MILELOR.Utility.Utils.ToStringEx(strSql), paramStocks));
                    }
                    //
                    // DESK 删除桌台状态
                    //
                    strSql = new StringBuilder();
                    // The earlier release update unlinks every status row with the union code,
                    // including desks that are not in Lst; those rows stay, only unlinked, while
                    // each listed desk's row is deleted here.
                    strSql.Append("delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no");
                    paramStocks = new SqlParameter[]{
                                                        new SqlParameter("@softid", SqlDbType.Int,4),
                                                        new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
                                                        new SqlParameter("@dr_no", SqlDbType.VarChar,10)};
                    paramStocks[0].Value = item.deskStatus.softid;
                    paramStocks[1].Value = item.deskStatus.branch_jg;
                    paramStocks[2].Value = item.deskStatus.dr_no;
                    Sqllist.Add(new CommandInfo(MILELOR.Utility.Utils.ToStringEx(strSql), paramStocks));

                    //
                    // SaleDesk
                    //
                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_saledesk(");
                    strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
                    strSql.Append("values");
                    strSql.Append("(");
                    // desk_status is written as the literal 'FC' rather than taken from saleDesk;
                    // the other values map one to one onto the parameters below.
                    strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,'FC',@cash_total,@service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,@service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
                    paramStocks = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@man_nums", SqlDbType.Int,4),
					new SqlParameter("@cash_total", SqlDbType.Decimal,13),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					new SqlParameter("@olddr_no", SqlDbType.VarChar,10),
					new SqlParameter("@tmpdr_name", SqlDbType.VarChar,50),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
                    new SqlParameter("@service_pirce",SqlDbType.Decimal,13),
                    new SqlParameter("@cover_pirce",SqlDbType.Decimal,13),
                    new SqlParameter("@overmoney_amt",SqlDbType.Decimal,13),
                    new SqlParameter("@overmoney_org_amt",SqlDbType.Decimal,13),
                    new SqlParameter("@service_org_amt",SqlDbType.Decimal,13),
                    new SqlParameter("@mincons_org_amt",SqlDbType.Decimal,13),
                    new SqlParameter("@cover_org_amt",SqlDbType.Decimal,13)
                    };
                    paramStocks[0].Value = item.saleDesk.softid;
                    paramStocks[1].Value = item.saleDesk.sheet_no;
                    paramStocks[2].Value = item.saleDesk.dr_no;
                    paramStocks[3].Value = item.saleDesk.man_nums;
                    paramStocks[4].Value = item.saleDesk.cash_total;
                    paramStocks[5].Value = item.saleDesk.service_amt;
                    paramStocks[6].Value = item.saleDesk.mincons_amt;
                    paramStocks[7].Value = item.saleDesk.cover_amt;
                    paramStocks[8].Value = item.saleDesk.main_flag;
                    paramStocks[9].Value = item.saleDesk.olddr_no;
                    paramStocks[10].Value = item.saleDesk.tmpdr_name;
                    paramStocks[11].Value = item.saleDesk.desk_date;
                    paramStocks[12].Value = item.saleDesk.service_pirce;
                    paramStocks[13].Value = item.saleDesk.cover_pirce;
                    paramStocks[14].Value = item.saleDesk.overmoney_amt;
                    paramStocks[15].Value = item.saleDesk.overmoney_org_amt;
                    paramStocks[16].Value = item.saleDesk.service_org_amt;
                    paramStocks[17].Value = item.saleDesk.mincons_org_amt;
                    paramStocks[18].Value = item.saleDesk.cover_org_amt;
                    Sqllist.Add(new CommandInfo(MILELOR.Utility.Utils.ToStringEx(strSql), paramStocks));

                    //
                    // SALE
                    //
                    if (item.master != null)
                    {
                        // Exist is checked while the list is being built, before anything in the
                        // batch runs. Add and Update each return a command to queue, and a null
                        // return simply queues nothing.
                        if (!Manager.MasterManager.Exist(item.master.softid, item.master.sheet_no))
                        {
                            //新增
                            curCmd = Manager.MasterManager.Add(item.master, DateTime.Now);
                            if (curCmd != null)
                                Sqllist.Add(curCmd);
                        }
                        else
                        {
                            //更新
                            item.master.settle_date = settle_time;
                            // settle_date is set on the model before Update builds its command, so
                            // the queued update carries the shared settle time.
                            curCmd = Manager.MasterManager.Update(item.master, true, false);
                            if (curCmd != null)
                                Sqllist.Add(curCmd);
                        }
                        //更新主表金额
                        decimal? cashtotal, orgamttotal;
                        // The master amount is the sum of the desk's four extra-charge amounts:
                        // with service 10, mincons 0, cover 5 and overmoney 2, cashtotal is 17.
                        // These are nullable decimals, so if any part is null the lifted addition
                        // makes the whole total null.
                        cashtotal = item.saleDesk.service_amt + item.saleDesk.mincons_amt + item.saleDesk.cover_amt + item.saleDesk.overmoney_amt;
                        // orgamttotal adds the matching _org_ amounts in the same way, and it is
                        // passed before cashtotal in the UpdateAmt call.
                        orgamttotal = item.saleDesk.service_org_amt + item.saleDesk.mincons_org_amt + item.saleDesk.cover_org_amt + item.saleDesk.overmoney_org_amt;
                        // Queued after the add or update command, so in the batch the amount
                        // change runs once the master row has been added or updated.
                        Sqllist.Add(Manager.MasterManager.UpdateAmt(item.master.softid, item.master.sheet_no, orgamttotal, cashtotal));
                    }
                }
                //
                //3.事务处理
                //
                if (new DbHelper(softid).NewExecuteSqlTran(Sqllist))
                {
                    ((IResult)res).bResult = true;
                    // Reached only when NewExecuteSqlTran reports success for the whole list. A
                    // false result is reported to the user as desk data that has changed, asking
                    // them to check out again.
                    res.oResult = settle_time;
                }
                else
                {
                    ((IResult)res).errMsg = "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building the list or from the transaction call end here; they
                // are logged, and their message is returned in errMsg.
                Log.WriteLog(this.GetType(), ex);
                ((IResult)res).errMsg = ex.Message;
            }
            #endregion

            return res;
        }
    }
}
