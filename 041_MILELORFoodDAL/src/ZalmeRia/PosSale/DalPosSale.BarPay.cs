/*
 * Writes bar-side payment data for a sale sheet through DbHelper, with every statement keyed by
 * softid and sheet number. BarPay stages the new payment rows in pos_pay_temp, together with a
 * deposit entry, after clearing any rows already staged for the sheet. All of these commands are
 * sent in one NewExecuteSqlTran call. BarSavePay first requires a matching desk status row. It
 * then sends one batch that clears desk status, inserts new pos_pay rows, inserts the desk record
 * if absent, adds or updates pos_master and adds table charges to its totals. After that batch
 * succeeds it clears staged rows, sets a linked order's status and releases order locks.
 * UpdateSalePay marks one qualifying payment row as refunded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;


namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public partial class DalPosSale : PosSaleCommon, MILELOR.Food.DAL.Interface.IDalPosSale
    {

        /// <summary>
        /// 保存数据到临时表
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult BarPay(PosSaleParam posSaleParam)
        {
            // Commands are only collected here. Nothing is written until the whole list is handed
            // to NewExecuteSqlTran at the end, so the delete, the inserts and the deposit commands
            // go to the database in one call.
            List<CommandInfo> SqlList = new List<CommandInfo>();
            BizResult r_result = new BizResult();

            SqlParameter[] parameters = null;

            StringBuilder strSql = new StringBuilder();

            DbHelper dbhelper = new DbHelper(posSaleParam.master.softid);
            // Formatting the clock as text to whole seconds before converting it drops the
            // sub-second part. Every pay row inserted in this call shares this one oper_date
            // value.
            DateTime? opttime = Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            #region  新增时 先删除对应的数据 后插入数据 并判断数据是否需要插入
            //先判断是否存在数据

            strSql.Append("select * from pos_pay_temp where sheet_no=@sheet_no and softid=@softid");
            // This array keys the lookup on master.sheet_no and master.softid. The DELETE queued
            // below is given the same array, so it matches exactly the rows this query found.
            parameters = new SqlParameter[]{ 
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = posSaleParam.master.sheet_no;
            parameters[1].Value = posSaleParam.master.softid;
            // The existence query runs at once, outside the batch. The DELETE is queued only when
            // staged rows already exist, so a first call for a sheet goes straight to the inserts.
            DataTable dtTemp = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                strSql.Clear();
                strSql.Append("DELETE from pos_pay_temp where sheet_no=@sheet_no and softid=@softid");
                SqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
            }

            // Only pays flagged isNew are staged; others are skipped. Because the old staged rows
            // are deleted first in the same batch, pos_pay_temp then holds just this call's new
            // pays for the sheet.
            foreach (pos_pay dr in posSaleParam.posPays)
            {
                if (dr.isNew)
                {
                    // A fresh parameter array is built for every pay, so each queued CommandInfo
                    // gets its own values rather than sharing one array across rows.
                    strSql.Clear();
                    strSql.Append("insert into pos_pay_temp(");
                    strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@trade_no", SqlDbType.VarChar,50)};
                    // softid and sheet_no for the inserted row come from each pay, not from
                    // master. The lookup and delete above used master's values, so the two need to
                    // agree for old staged rows to be replaced.
                    parameters[0].Value = dr.softid;

                    parameters[1].Value = dr.sheet_no;
                    parameters[2].Value = dr.sheet_sort;
                    // oper_date is the shared call time computed above, not a time carried on the
                    // pay.
                    parameters[3].Value = opttime;
                    parameters[4].Value = dr.pay_type;
                    parameters[5].Value = dr.pay_way;
                    parameters[6].Value = dr.card_no;
                    parameters[7].Value = dr.pay_amt;
                    parameters[8].Value = dr.pay_memo;
                    parameters[9].Value = dr.trade_no;
                    SqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                }
            }

            if (posSaleParam != null && posSaleParam.master != null)
            {
                // The deposit's pay_way is "100" when no pays were passed. Otherwise it is the
                // first pay's pay_way, whether or not that pay is new. For example, if the first
                // pay has "104", the deposit gets "104".
                string dt = "100";
                if (posSaleParam.posPays?.Count > 0)
                {
                    dt = posSaleParam.posPays.FirstOrDefault()?.pay_way;
                }
                // ToDeposit returns a list of commands, which joins the same batch as the staged
                // pays. Its softid is posSaleParam.softid, while the staged rows use each pay's
                // softid.
                SqlList.AddRange(Manager.PosDepositTmp.ToDeposit(new pos_deposit { softid = posSaleParam.softid, sheet_no = posSaleParam.master.sheet_no, pay_way =dt, print_time = 0, pay_sheet_no = string.Empty, code_value = string.Empty }));

            }
            // bResult reflects only whether the batch call succeeded; this method does not set
            // sErrMsg.
            if (!dbhelper.NewExecuteSqlTran(SqlList))
            {
                r_result.bResult = false;
            }
            else
            {
                r_result.bResult = true;
            }
            return r_result;       
            #endregion

        }

        /// <summary>
        /// Returns false without writing anything when no bi_deskroom_status row matches the sheet
        /// and desk. Otherwise the result is whether the main batch succeeded. The cleanup, order
        /// status update and lock release that run after the batch do not change the returned
        /// value.
        /// </summary>
        public bool BarSavePay(PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;          
            List<CommandInfo> SqlList = new List<CommandInfo>();
            DbHelper dbhelper = new DbHelper(posSaleParam.master.softid);

            //判断桌台状态
            string selsql = "  select * from bi_deskroom_status where sheet_no=@sheet_no and dr_no=@dr_no and softid=" + posSaleParam.master.softid;
            SqlParameter[] selparameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10)};
            selparameters[0].Value = (object)posSaleParam.master.sheet_no ?? string.Empty;
            selparameters[1].Value = (object)posSaleParam.master.dr_no ?? string.Empty;

            DataTable dt = dbhelper.QueryTable(selsql, selparameters);

            if (dt == null || dt.Rows.Count <= 0)
            {
                return false;
            }

            bi_deskroom_statusParam dsgnparam = new bi_deskroom_statusParam()
            {
                softid = posSaleParam.master.softid,
                branch_jg = posSaleParam.master.branch_jg,
                dr_no = posSaleParam.master.dr_no
            };

            // Delete does not run anything here. It fills strSql and parameters by ref, keyed on
            // softid, branch_jg and dr_no. The command is queued only when parameters came back
            // set.
            Manager.DeskRoomStatusManager.Delete(dsgnparam, ref strSql, ref parameters);
            if (parameters != null)
            {
                SqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
            }

            // Same whole-second timestamp as in BarPay, shared by every pos_pay row inserted
            // below.
            DateTime? opttime = Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            #region  如果是新增 那就往数据库中插入数据 则不管新增还是修改都直接插作 如果修改那么就直接修改数据

      

            foreach (pos_pay payinfo in posSaleParam.posPays)
            {
                if (payinfo.isNew)
                {
                    // Exists queries the database at once. A pay whose softid, sheet_no and
                    // sheet_sort are already in pos_pay is skipped, so saving the same sheet again
                    // does not insert that pay twice.
                    if (Manager.PosPayManager.Exists(payinfo.softid, payinfo.sheet_no, payinfo.sheet_sort))
                    {
                        continue;
                    }


                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_pay(");
                    strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@trade_no", SqlDbType.VarChar,50)};
                    parameters[0].Value = payinfo.softid;
                    parameters[1].Value = payinfo.sheet_no;
                    parameters[2].Value = payinfo.sheet_sort;
                    parameters[3].Value = opttime;
                    parameters[4].Value = payinfo.pay_type;
                    parameters[5].Value = payinfo.pay_way;
                    parameters[6].Value = payinfo.card_no;
                    parameters[7].Value = payinfo.pay_amt;
                    parameters[8].Value = payinfo.pay_memo;
                    parameters[9].Value = payinfo.trade_no;
                    SqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                }
            }
            #endregion

            #region 写入已点内容内容

            // The desk record is only ever inserted, never updated. If pos_saledesk already has a
            // row for the sheet, the saleDesk values passed in are not written at all.
            if (posSaleParam != null && posSaleParam.saleDesk != null)
            {
                #region 写入已点内容内容
                //先判断是否存在数据
                SqlParameter[] countparameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                // The count uses posSaleParam.sheetNo and posSaleParam.softid, while the insert
                // takes its keys from saleDesk. Both must name the same sheet, or a row could be
                // inserted beside an existing one.
                countparameters[0].Value = (object)posSaleParam.sheetNo ?? string.Empty;
                int tem_count = Utils.ToIntEx(dbhelper.GetSingle(string.Format("select Count(1) from pos_saledesk where softid={0} and sheet_no=@sheet_no", posSaleParam.softid), countparameters));

                //点菜不存在的情况才插入
                if (tem_count == 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_saledesk(");
                    strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,");
                    strSql.Append("mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt");
                    strSql.Append(",overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,");
                    strSql.Append("@service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,");
                    strSql.Append("@service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@man_nums", SqlDbType.Int),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@cash_total", SqlDbType.Decimal,13),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					new SqlParameter("@olddr_no", SqlDbType.VarChar,10),
					new SqlParameter("@tmpdr_name", SqlDbType.VarChar,50),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
					new SqlParameter("@service_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@cover_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@overmoney_amt", SqlDbType.Decimal,13),
					new SqlParameter("@overmoney_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_org_amt", SqlDbType.Decimal,13)};
                    parameters[0].Value = posSaleParam.saleDesk.softid;
                    parameters[1].Value = posSaleParam.saleDesk.sheet_no;
                    parameters[2].Value = posSaleParam.saleDesk.dr_no;
                    parameters[3].Value = posSaleParam.saleDesk.man_nums;
                    // desk_status is always written as the fixed code "FC", whatever value
                    // saleDesk carries.
                    parameters[4].Value = "FC";
                    parameters[5].Value = posSaleParam.saleDesk.cash_total;
                    parameters[6].Value = posSaleParam.saleDesk.service_amt;
                    parameters[7].Value = posSaleParam.saleDesk.mincons_amt;
                    parameters[8].Value = posSaleParam.saleDesk.cover_amt;
                    parameters[9].Value = posSaleParam.saleDesk.main_flag;
                    parameters[10].Value = posSaleParam.saleDesk.olddr_no;
                    parameters[11].Value = posSaleParam.saleDesk.tmpdr_name;
                    parameters[12].Value = posSaleParam.saleDesk.desk_date;
                    parameters[13].Value = posSaleParam.saleDesk.service_pirce;
                    parameters[14].Value = posSaleParam.saleDesk.cover_pirce;
                    parameters[15].Value = posSaleParam.saleDesk.overmoney_amt;
                    parameters[16].Value = posSaleParam.saleDesk.overmoney_org_amt;
                    parameters[17].Value = posSaleParam.saleDesk.service_org_amt;
                    parameters[18].Value = posSaleParam.saleDesk.mincons_org_amt;
                    parameters[19].Value = posSaleParam.saleDesk.cover_org_amt;
                    SqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                }
                #endregion

          

            }
            #endregion

            // Holds whichever master command Add or Update builds. A null result is simply not
            // queued.
            CommandInfo myCommandInfo = null;

            #region 刷新主表数据

            if (posSaleParam != null && posSaleParam.master != null)
            {
                //先判断是否存在数据
                SqlParameter[] masterparameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                masterparameters[0].Value = (object)posSaleParam.master.sheet_no ?? string.Empty;
                // A count of zero means the master row is new, so it is added and stamped with the
                // current time. Otherwise the existing row is updated through
                // MasterManager.Update.
                if (Utils.ToIntEx(dbhelper.GetSingle(string.Format("select Count(1) from pos_master where softid={0} and sheet_no=@sheet_no", posSaleParam.master.softid), masterparameters)) <= 0)
                {
                    myCommandInfo = Manager.MasterManager.Add(posSaleParam.master, DateTime.Now);
                    if (myCommandInfo != null)
                    {
                        SqlList.Add(myCommandInfo);
                    }
                }
                else
                {
                    myCommandInfo = Manager.MasterManager.Update(posSaleParam.master, true, false);
                    if (myCommandInfo != null)
                    {
                        SqlList.Add(myCommandInfo);
                    }
                }

                #region 重新刷新主单据中的相关汇总信息

                string comm = string.Empty;

                // Table charges are service + minimum-consumption top-up + cover + overmoney. For
                // example, 10 + 0 + 6 + 4 gives 20 added to real_amt. A null term, or missing desk
                // data, counts as zero.
                decimal? total_cover_amt = (posSaleParam.saleDesk?.service_amt ?? 0) + (posSaleParam.saleDesk?.mincons_amt ?? 0) + (posSaleParam.saleDesk?.cover_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_amt ?? 0);

                // Original-price charges are summed the same way from the four *_org_amt fields
                // and are added to org_amt.
                decimal? total_cover_org_amt = (posSaleParam.saleDesk?.service_org_amt ?? 0) + (posSaleParam.saleDesk?.mincons_org_amt ?? 0) + (posSaleParam.saleDesk?.cover_org_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_org_amt ?? 0);
                // The statement adds to the stored totals instead of setting them. It is queued
                // after the master add or update, so in list order it applies to a row that
                // already exists. For example, stored org_amt 100 and real_amt 90 with charges 12
                // and 20 become 112 and 110. Each successful run adds the charges again.
                comm = "update pos_master set org_amt=org_amt+@total_cover_org_amt ,real_amt=real_amt+@total_cover_amt where softid=" + posSaleParam.master.softid + " and sheet_no=@sheet_no";
                SqlParameter[] updateparameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@total_cover_org_amt", SqlDbType.Decimal),
                    new SqlParameter("@total_cover_amt", SqlDbType.Decimal)};
                updateparameters[0].Value = (object)posSaleParam.master.sheet_no ?? string.Empty;
                // Every term of both sums already falls back to 0, so the sums are not null; the
                // ?? 0m keeps a plain decimal in the parameter.
                updateparameters[1].Value = total_cover_org_amt ?? 0m;
                updateparameters[2].Value = total_cover_amt ?? 0m;
                myCommandInfo = new CommandInfo(comm, updateparameters);
                SqlList.Add(myCommandInfo);
                #endregion
                            

            }

            #endregion

            bool b_result = false;

            // Everything inside this branch runs only after the batch succeeds. Each step executes
            // as its own immediate statement, outside that batch.
            if (dbhelper.NewExecuteSqlTran(SqlList))
            {
                #region 如果都写入导数据库成功了 那么就删除临时表的数据
                // The staged-row lookup uses the same sheet_no and softid key as BarPay. The
                // DELETE reuses its parameter array, so it removes the rows that were staged for
                // this sheet.
                strSql.Clear();
                strSql.Append("select * from pos_pay_temp where sheet_no=@sheet_no and softid=@softid");
                parameters = new SqlParameter[]{ 
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)};
                parameters[0].Value = posSaleParam.master.sheet_no;
                parameters[1].Value = posSaleParam.master.softid;
                if (dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters) != null && dt.Rows.Count > 0)
                {
                    strSql.Clear();
                    strSql.Append("DELETE from pos_pay_temp where sheet_no=@sheet_no and softid=@softid");
                    dbhelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);

                }
                #endregion

                // Success is fixed at this point. The order status update and lock release below
                // do not affect the return value.
                b_result = true;

                #region  判断是否存在外卖的订单 如果有那么就修改已收款
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // Reads back the now committed master row to find a linked order_no. If no row
                    // is found or order_no is empty, the order update is skipped.
                    selsql = "select * from pos_master where softid=" + posSaleParam.master.softid + " and  branch_jg=@branch_jg and sheet_no=@sheet_no";
                    selparameters = new SqlParameter[]{
                        new SqlParameter("@branch_jg", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                    selparameters[0].Value = (object)posSaleParam.master.branch_jg ?? string.Empty;
                    selparameters[1].Value = (object)posSaleParam.master.sheet_no ?? string.Empty;
                    DataTable dt2 = dbhelper.QueryTable(selsql, selparameters);

                    string order_no = string.Empty;
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        order_no = Utils.ToStringEx(dt2.Rows[0]["order_no"]);
                    }
                    if (!string.IsNullOrEmpty(order_no))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("update wshop_t_order set order_status=@order_status where order_no=@order_no and softid=@softid");
                        parameters = new SqlParameter[]{
				     new SqlParameter("@order_no", SqlDbType.VarChar,50),
					new SqlParameter("@order_status", SqlDbType.VarChar,1), 
                    new SqlParameter("@softid", SqlDbType.Int)}; 
			            parameters[0].Value = order_no;
                        parameters[1].Value = "2"; //订单已付款
                        parameters[2].Value = posSaleParam.master.softid;
                        dbhelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);

                    }
                }
                #endregion
                //保存成功 那么就删除对应的临时锁

                string msg = "";
                // Releases the order locks for this sheet, keyed by posSaleParam.softid, BranchNo
                // and sheetNo, once the save has gone through.
                Manager.OrderLockManager.OrderLock_DelAll(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.sheetNo, ref msg);
            }
            else
            {
                b_result = false;
            }

            return b_result;
        }

        /// <summary>
        /// 适用于外卖订单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult UpdateSalePay(PosSaleParam posSaleParam)
        {
            // The result starts as failure with a default message, so every early return below
            // reports failure unless a later step changes it.
            BizResult myResult = new BizResult();
            myResult.bResult = false;
            myResult.sErrMsg = "更新付款PosPay信息失败";
            // A null parameter, a null pay list or an empty pay list fails at once.
            if (posSaleParam == null || posSaleParam.posPays == null || posSaleParam.posPays.Count <= 0)
            {
                return myResult;
            }

            // Find returns only the first pay whose pay_way is "106" or "104" and whose
            // refund_flag is "0". Any later matching pays are ignored.
            pos_pay pth_pay = posSaleParam.posPays.Find(x => (x.pay_way == "106" || x.pay_way == "104") && x.refund_flag == "0");

            if (pth_pay == null)
            {
                myResult.sErrMsg = "传入威支付付款信息为空";
                return myResult;

            }

            // The check and the update both put softid, sheet_sort and pay_way into the text and
            // pass sheet_no as a parameter. The same parameters array serves both statements.
            string strSql = string.Format("select  count(1) from pos_pay  where softid ={0} and sheet_no =@sheet_no and sheet_sort = {1}  and pay_way = '{2}' ", pth_pay.softid, pth_pay.sheet_sort, pth_pay.pay_way);
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = (object)pth_pay.sheet_no ?? string.Empty;

            // The helper is built from the selected pay's softid rather than from master.
            DbHelper dbhelper = new DbHelper(pth_pay.softid);
            // The existence check ignores refund_flag. The update then changes only rows that are
            // still at "0", so a row already at "1" counts as existing but is left unchanged.
            if (dbhelper.Exists(strSql.ToString(), parameters))
            {
                string strUpdateSql = string.Format(" update pos_pay set refund_flag = '1'  where softid ={0} and sheet_no =@sheet_no and sheet_sort = {1}  and pay_way = '{2}' and refund_flag = '0'  ", pth_pay.softid, pth_pay.sheet_sort, pth_pay.pay_way);
                // Success requires at least one changed row. If every matching row is already
                // refunded, bResult stays false and the default failure message is kept.
                if (dbhelper.ExecuteSqlCount(strUpdateSql, parameters) > 0)
                {
                    myResult.bResult = true;
                    myResult.sErrMsg = "更新付款PosPay信息成功";
                }

            }
            else
            {
                // When no matching row exists at all, the call still reports success, with a
                // not-found message. Callers therefore see true when there was nothing to mark.
                myResult.bResult = true;
                myResult.sErrMsg = "查找PosPay为空";
            }
            return myResult;

        }

    }
}
