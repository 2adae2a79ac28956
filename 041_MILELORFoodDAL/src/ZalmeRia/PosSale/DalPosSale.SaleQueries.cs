/*
 * Reads sale bills with their detail lines and deposit amounts, lists bill headers page by page,
 * purges old kitchen-print rows, and writes discounts, whole-bill returns, member and memo
 * changes, quick-pay posting and bill resets. Reads go through the Manager sub-managers, and
 * deposit figures are attached to the loaded master records by matching sheet_no. Most write
 * methods only collect CommandInfo objects from those sub-managers into one list. They then pass
 * that whole list to a DbHelper built for the bill's softid in a single transaction call, so
 * nothing in the list reaches the database before that call.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 销售资料数据处理
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// 根据日期获取销售单(主+从)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public PosSaleAll GetSale(int softid, DateTime date)
        {
            // Listmaster comes straight from the master manager, while Listdetails is set on both
            // branches below, so callers always get a non-null detail list.
            PosSaleAll rt = new PosSaleAll();

            rt.Listmaster = Manager.MasterManager.GetList(softid, date);
            if (rt.Listmaster != null && rt.Listmaster.Count > 0)
            {
                // Joins the sheet numbers with "','" and no outer quotes. For bills A1 and A2 this
                // gives A1','A2, and both deposit queries below receive that same string.
                string sheet_noLst = string.Join("','", rt.Listmaster.Select(p => p.sheet_no));

                #region  押金部分
                // A failure while loading deposits is logged and swallowed. The bills are still
                // returned, just without depositamt filled in.
                try
                {
                    List<BaseAmt> depositamtlst = Manager.PosDeposit.GetDepositAmt(softid, sheet_noLst);
                    if (depositamtlst != null && depositamtlst.Count > 0)
                    {
                        foreach (var item in depositamtlst)
                        {
                            // Find returns the first master whose sheet_no matches, and deposit
                            // rows for unknown sheets are skipped. If several rows share one
                            // sheet_no, the last one processed wins.
                            pos_master pos_master = rt.Listmaster.Find(p => p.sheet_no == item.sheet_no);
                            if (pos_master != null)
                            {
                                // amt is nullable, so a null amt throws here. The catch below logs
                                // it, and any remaining rows in this list are left unassigned.
                                pos_master.depositamt = item.amt.Value;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    Log.WriteLog(this.GetType(), ex);
                }

                #endregion 




                #region 帐后押金=单实收金额-收款已收押金计算金额
                // Kept in its own try block so that a failure in the first deposit lookup does not
                // prevent this one, and the reverse.
                try
                {
                    List<BaseAmt> olddepositamtlst = Manager.PosDeposit.GetOldDepositAmt(softid, sheet_noLst);
                    if (olddepositamtlst != null && olddepositamtlst.Count > 0)
                    {
                        foreach (var item in olddepositamtlst)
                        {
                            pos_master dr = rt.Listmaster.Find(p => p.sheet_no == item.sheet_no);
                            if (dr != null)
                            {
                                // Same matching rule as above: first master with the sheet_no,
                                // last row wins, and a null amt aborts the rest through the catch.
                                dr.olddepositamt = item.amt.Value;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
                #endregion




            }

            // Runs on every call, even when no bills were found, and before the detail lines are
            // loaded.
            Manager.HCManager.DeleteHCInfo(new pos_hcflow()
            {
                updatetime = "7",
                softid = softid
            });

            // Details are requested for every bill's number.
            if (rt.Listmaster != null && rt.Listmaster.Count > 0)
                rt.Listdetails = Manager.DetailManager.Get(softid, rt.Listmaster.Select(p => p.sheet_no).ToList());
            else
                rt.Listdetails = new List<pos_detail>();

            // Listmaster may still be null here if the master manager returned null; only
            // Listdetails is guaranteed.
            return rt;
        }


        #region 营业数据（联网）
        /// <summary>
        /// 根据开台日期获取销售单(主+从)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public PosSaleAll GetSaleFromOpenDate(int softid, DateTime date)
        {
            PosSaleAll rt = new PosSaleAll();

            rt.Listmaster = Manager.MasterManager.GetListFromOpenDate(softid, date);
            // Issues one detail request per bill rather than one batched request, as GetSale does.
            // A null result for any bill becomes an empty list, so SelectMany never sees null.
            if (rt.Listmaster != null && rt.Listmaster.Count > 0)
                rt.Listdetails = rt.Listmaster.SelectMany(p => Manager.DetailManager.GetList(softid, p.sheet_no) ?? new List<pos_detail>()).ToList();
            else
                rt.Listdetails = new List<pos_detail>();

            return rt;
        }


        #endregion

        /// <summary>
        /// 根据单号获取销售单从档
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public List<pos_detail> GetSaleDetailList(int softid, string sheet_no)
        {
            #region 优化
            // Single-sheet lookup; what comes back, null or empty, is whatever the detail manager
            // returns.
            return Manager.DetailManager.GetList(softid, sheet_no);

            #endregion
        }

        /// <summary>
        /// sheet_nos is split on commas with no trimming, so "A1, A2" passes " A2" with its leading
        /// space. An empty string passes a list holding one empty string, and null throws
        /// NullReferenceException.
        /// </summary>
        public List<pos_detail> GetSaleDetail(int softid, string sheet_nos)
        {
            return Manager.DetailManager.Get(softid, sheet_nos.Split(',').ToList());

        }


        /// <summary>
        /// 删除7天以前的厨打数据
        /// </summary>
        /// <param name="softid"></param> 
        public void DeleteSaleBak(int softid)
        {
            //保留最近7天时间
            DateTime delDate = DateTime.Now.AddDays(-7);
            try
            {
                // One DbHelper for the tenant is reused for the select and all delete statements.
                DbHelper dbHelp = new DbHelper(softid);
                // TempSheet accumulates OR-joined (sheet_no, print_id) conditions, i counts the
                // pairs in the current batch, and DelTab collects the finished batches.
                string TempSheet = string.Empty;
                List<string> DelTab = new List<string>();
                int i = 0;
                // The cutoff is formatted as a date only, so time of day is dropped. Run on the
                // 10th, it matches rows with print_date before midnight at the start of the 3rd.
                string sqlStr = string.Format("select DISTINCT sheet_no,print_id from pos_printdetail where softid={0} and print_date<'{1}' ", softid, delDate.ToString("yyyy-MM-dd"));
                DataTable dt = dbHelp.QueryTable(sqlStr);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The first pair of a batch has no leading "or" and each later pair is
                        // prefixed with one. Single quotes in both values are doubled before being
                        // placed inside the literals.
                        if (string.IsNullOrEmpty(TempSheet))
                            TempSheet = " (sheet_no='" + Utils.ToStringEx(dr["sheet_no"]).Replace("'", "''") + "' and print_id='" + Utils.ToStringEx(dr["print_id"]).Replace("'", "''") + "') ";
                        else
                            TempSheet += " or (sheet_no='" + Utils.ToStringEx(dr["sheet_no"]).Replace("'", "''") + "' and print_id='" + Utils.ToStringEx(dr["print_id"]).Replace("'", "''") + "' )";

                        i++;
                        // Batches hold ten pairs each; for example, 23 distinct pairs give batches
                        // of 10, 10 and the leftover 3 added after the loop.
                        if (i == 10)
                        {
                            DelTab.Add(TempSheet);
                            TempSheet = string.Empty;
                            i = 0;
                        }
                    }
                    // Adds the final partial batch, which would otherwise be lost when the pair
                    // count is not a multiple of ten.
                    if (!string.IsNullOrEmpty(TempSheet))
                        DelTab.Add(TempSheet);
                }
                if (DelTab.Count > 0)
                {
                    // Each batch deletes from pos_printmaster, pos_printdetail and
                    // pos_printdetailcs with the same condition, each statement in its own
                    // ExecuteSql call. An exception stops the loop and propagates to the caller.
                    foreach (var tmp in DelTab)
                    {
                        sqlStr = string.Format("delete from pos_printmaster where softid={0} and ({1})", softid, tmp);
                        dbHelp.ExecuteSql(sqlStr);
                        sqlStr = string.Format("delete from pos_printdetail where softid={0} and ({1})", softid, tmp);
                        dbHelp.ExecuteSql(sqlStr);
                        sqlStr = string.Format("delete from pos_printdetailcs where softid={0} and ({1})", softid, tmp);
                        dbHelp.ExecuteSql(sqlStr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #region 分页读取销售主档数据 GetMasterLst
        /// <summary>
        /// 分页读取销售主档数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<pos_master> GetMasterLst(PosSaleParam condition, out int iPageSize)
        {
            // Stays -1 when the query returns no rows or throws, matching the null return below.
            iPageSize = -1;

            PageQueryParam param = new PageQueryParam();
            DataTable dt = new DataTable();
            StringBuilder strWhere = new StringBuilder(); ;

            try
            {

                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;

                // Besides plain columns, dr_name is looked up by matching the first four
                // characters of dr_no in bi_deskroom for the same softid and branch. sect_name is
                // looked up from bi_sect.
                param.sFiled = @"  softid, sheet_no, sheet_type, branch_jg, oper_date, oper_txt, deal_no, oper_id, jh_no, vip_no, org_amt, real_amt, 
                pay_amt, ml_amt, ret_flag, appr_flag, pos_memo, dr_no,(select dr_name from bi_deskroom where softid=a.softid 
                and branch_jg=a.branch_jg and dr_no=substring(a.dr_no,1,4)) dr_name, cust_name, cust_tel, cust_addr, sect_no,
                (select sect_name from bi_sect where softid=a.softid and sect_no=a.sect_no) sect_name, sale_type, pay_status,
                service_amt, service_man, zk_man, order_no, order_amt, free_amt, drsheet_no,pos_frm,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no ";
                param.sTableName = "pos_master a";
                // Every filter fragment begins with " and " and is appended in turn; the combined
                // text becomes sWhere.
                strWhere.AppendFormat(" and softid={0}", condition.softid);
                // Branch filtering compares only the first four characters of branch_jg, so every
                // sub-branch sharing that prefix is included.
                strWhere.AppendFormat(" and LEFT(branch_jg,4)='{0}'", Utils.ToStringEx(condition.BranchNo).Replace("'", "''"));
                if (!string.IsNullOrWhiteSpace(condition.sheetNo))
                {
                    // Sheet number and tablet number filters are substring matches, while
                    // sheet_type and pay_status require exact equality.
                    strWhere.AppendFormat(" and sheet_no like '%{0}%'", condition.sheetNo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(condition.sheet_type))
                {
                    strWhere.AppendFormat(" and sheet_type = '{0}'", condition.sheet_type.Replace("'", "''"));
                }
                // Both master-based filters are skipped when condition.master is null.
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.pay_status))
                {
                    strWhere.AppendFormat(" and pay_status = '{0}'", condition.master.pay_status.Replace("'", "''"));
                }
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.tablet_no))
                {
                    strWhere.AppendFormat(" and tablet_no like '%{0}%'", condition.master.tablet_no.Replace("'", "''"));
                }
                // This filter is always applied, so when operDate converts to an empty string the
                // query only matches rows with an empty oper_txt.
                strWhere.AppendFormat(" and (oper_txt='{0}')", Utils.ToStringEx(condition.operDate).Replace("'", "''")); //日结了仍然允许操作
                // Pages are keyed and ordered by sheet_no.
                param.sOverKey = "sheet_no";
                param.sOrderBy = "sheet_no";
                param.softid = condition.softid;
                param.sWhere = strWhere.ToStringEx();

                PageQueryResult r = DalCommand.GetPageData(param, false);
                if (r != null && r.dts != null && r.dts.Rows != null && r.dts.Rows.Count > 0)
                {
                    // The size reported back is the one from the paging result, not the size
                    // requested in the condition.
                    iPageSize = r.iPageSize;
                    dt = r.dts;
                    // Both column-name mappings are applied to the page before it is turned into
                    // models.
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.pos_master_order);
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.pos_detail_cood);

                    return ToMasterModels(dt);
                }

                // Returns null, not an empty list, when the page has no rows.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        #endregion 分页读取销售主档数据 GetMasterLst


        /// <summary>
        /// 更新服员/ 分单 转单标记
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public void SaleStateEdit(List<pos_detail> details)
        {
            // A null or empty list is a no-op, which also protects the FirstOrDefault call below
            // from yielding null.
            if (details == null || details.Count <= 0) return;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var model in details)
            {
                cmdlist.Add(Manager.DetailManager.UpdateSaleMan(model));
            }
            // The softid of the first detail picks the database for the whole batch. All salesman
            // updates run in one ExecuteSqlTran call, and its result is discarded.
            new DbHelper(details.FirstOrDefault().softid).ExecuteSqlTran(cmdlist);
        }

        /// <summary>
        /// 修改菜品按折率打折
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public bool UpdateDisPrc(PosSaleParam posSaleParam)
        {
            StringBuilder sbSql = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo cmdInfo = null;


            // details must be non-null, since there is no guard here.
            foreach (var item in posSaleParam.details)
            {
                if (item.posDetails != null && item.posDetails.Count > 0)
                {
                    // The price differences of the attached sub-items are summed and added to the
                    // parent line. For example, org_prc 20 with sub-item diffprc 3 and 2 and
                    // sub_qty 2 becomes org_prc 25, and org_amt rises by 10; real_prc and real_amt
                    // move the same way.
                    decimal diffprc = item.posDetails.Sum(p => p.diffprc);
                    item.org_prc = item.org_prc + diffprc;
                    // sub_qty.Value throws when sub_qty is null, before any command has been sent.
                    item.org_amt = item.org_amt + diffprc * item.sub_qty.Value;


                    item.real_prc = item.real_prc + diffprc;
                    item.real_amt = item.real_amt + diffprc * item.sub_qty.Value;
                }


                // Lines without sub-items are still updated, unchanged.
                cmdInfo = Manager.DetailManager.Update(item, false);
                cmdList.Add(cmdInfo);



            }
            // The master is always written with pos_memo "-1", replacing whatever the caller set.
            posSaleParam.master.pos_memo = "-1";
            cmdInfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
            cmdList.Add(cmdInfo);

            cmdInfo = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            cmdList.Add(cmdInfo);

            // Detail, master and desk-status updates go in one transaction call whose boolean
            // result is returned.
            return new DbHelper(posSaleParam.master.softid).NewExecuteSqlTran(cmdList);



        }


        /// <summary>
        /// Unlike UpdateDisPrc, prices are not recalculated here. Each line gets its discount
        /// update, followed by one update for each of its sub-items. Then the master, the desk
        /// status and every taste row are updated, all in one transaction call. details and
        /// posTastes must be non-null.
        /// </summary>
        public bool UpdateBanqueDisPrc(PosSaleParam posSaleParam)
        {
            List<CommandInfo> cmdList = new List<CommandInfo>();


            foreach (var item in posSaleParam.details)
            {

                cmdList.Add(Manager.DetailManager.UpdateDisPrc(item));
                if (item.posDetails != null && item.posDetails.Count > 0)
                {
                    foreach (var cs in item.posDetails)
                    {
                        cmdList.Add(Manager.DetailcsManager.Update(cs));
                    }
                }

            }
            cmdList.Add(Manager.MasterManager.UpdateDisPrc(posSaleParam.master));


            cmdList.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master, posSaleParam.deskStatus));

            // 更新 pos_detailtaste 从表的 amt
            foreach (var item in posSaleParam.posTastes)
            {
                cmdList.Add(Manager.DetailtasteManager.UpdateAmt(item));
            }

            return new DbHelper(posSaleParam.master.softid).NewExecuteSqlTran(cmdList);



        }

        /// <summary>
        /// 整单取消
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BizResult RetSale(pos_master master)
        {
            // Whole-bill cancellation is handled entirely by ReturnDeskSale.
            return ReturnDeskSale(master);
        }


        /// <summary>
        /// 退单处理(过程中有 厨打处理)
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        private BizResult ReturnDeskSale(pos_master master)
        {
            StringBuilder sbSql = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo cmdInfo = null;
            SqlParameter[] parms = null;
            BizResult result = new BizResult();
            DateTime dtNow = DateTime.Now;
            int softid = master.softid;
            DbHelper dbHelp = new DbHelper(softid);
            string branch_jg = master.branch_jg;
            string sheet_no = master.sheet_no;
            // ret_memo from the caller is written onto each backed-up detail line as its return
            // memo.
            string dr = master.ret_memo;

            // 获取整单
            PosSaleParam posSaleParam = GetSale(softid, sheet_no);

            DalKitchenPrint dalPrint = new DalKitchenPrint();

            try
            {
                string dr_no = string.Empty;
                // When the stored bill exists, its own sheet_no and dr_no are checked against the
                // desk-room state. The desk number that check reports must also equal the caller's
                // dr_no. Without a stored bill, the caller's values are checked instead. Every
                // mismatch returns the same error before any command is built.
                if (posSaleParam.master != null)
                {
                    if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out dr_no))
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }

                    // Rejects a request whose table number differs from the one the stored bill is
                    // currently bound to.
                    if (dr_no != master.dr_no)
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }
                }
                else
                {
                    if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(softid, master.sheet_no, master.dr_no, out dr_no))
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }
                }

                // 主档落单 退单======================================================================================================
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // The master return command is queued only when the stored bill was found.
                    cmdInfo = Manager.MasterManager.ReturnDeskSale(master);
                    cmdList.Add(cmdInfo);
                }
                #region 退桌
                var model = new bi_deskroom_statusParam() { softid = softid, branch_jg = branch_jg, dr_no = master.dr_no };
                // Delete fills sbSql and parms by reference, and the desk-release command is
                // queued only when parameters were produced.
                Manager.DeskRoomStatusManager.Delete(model,ref sbSql,ref parms);
                if (parms != null)
                {
                    cmdList.Add(new CommandInfo(sbSql.ToStringEx(),parms));
                }
                

                // SplitDesk and ClearUnionbak are called directly rather than added to cmdList.
                // SplitDesk also overwrites dr_no through its out parameter.
                if (Manager.DeskRoomStatus.IsUnionRetaindesk(model))
                {

                    Manager.Desk.SplitDesk(new DeskParam() { maindr = model, softid = model.softid, branch_jg=model.branch_jg }, out dr_no) ;
                }
                else
                {
                    Manager.DeskRoomStatus.ClearUnionbak(softid, branch_jg, master.sheet_no);
                }
                #endregion


                // 销售数据备份:从档======================================================================================================
                if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
                {
                    foreach (var item in posSaleParam.details)
                    {
                        // Only lines with quantity left after earlier returns are backed up. For
                        // example, sub_qty 3 with ret_qty 3 is skipped, while sub_qty 3 with
                        // ret_qty 1 is backed up.
                        if (item.sub_qty.ToDecimal() - item.ret_qty > decimal.Zero)
                        {
                            cmdList.Add(Manager.DetailManager.Back(item.softid, item.sheet_no, item.sheet_sort, dtNow, dr));
                            item.ret_memo = dr;
                        }
                    }
                }

                // 更新微信订单状态为 退回状态
                if (posSaleParam != null && posSaleParam.master != null && !string.IsNullOrEmpty(posSaleParam.master.order_no))
                {
                    // Queued inside the transaction, using the caller's dr_no. A second
                    // order-state change runs after the transaction below.
                    cmdList.Add(Manager.WXOrderManager.UpdateOrderState(posSaleParam.master.softid, branch_jg, posSaleParam.master.order_no, master.dr_no, "3"));
                }


                if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
                {
                    foreach (var item in posSaleParam.details)
                    {
                        if (item.isNew && posSaleParam.IsSave)
                        {
                            // For lines flagged new while IsSave is set, the item's sell-clear
                            // quantity gets the negative absolute sub_qty, so sub_qty 2 and
                            // sub_qty -2 both pass -2.
                            cmdList.Add(Manager.SellClearManager.ItemNothing(item.softid, posSaleParam.master.branch_jg, item.item_id, -Math.Abs(item.sub_qty.Value)));
                        }
                    }
                }

                #region 厨打
                // Return kitchen-print commands are built from the stored bill and joined to the
                // same transaction.
                PosSaleParam printParam = GetReturnPrint(posSaleParam, true);
                var liscmd = Manager.KitchenPrint.GetPrintCook(printParam, PrintType.RetSale, false);
                cmdList.AddRange(liscmd);
                #endregion 

                // 外卖 虚拟桌号发送消息
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    cmdList.Add(Sheet_NoHC(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.oper_id));
                }

                // 押金处理部分
                if (posSaleParam.master != null && Manager.PosDepositTmp.GetCount(posSaleParam.master.softid, posSaleParam.master.sheet_no) > 0)
                {
                    // Temporary deposit rows are deleted only when GetCount reports at least one
                    // for the sheet.
                    cmdList.Add(Manager.PosDepositTmp.DeleteCommand(new pos_deposit() { softid = posSaleParam.master.softid, sheet_no = posSaleParam.master.sheet_no }));
                }

                // Success means the transaction call returned a count greater than zero.
                result.bResult = dbHelp.ExecuteSqlTran(cmdList) > 0;

                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // Runs after the transaction and even when it reported failure. It re-reads
                    // order_no from the database, updates the order state to "2" outside the
                    // transaction, and ignores that call's result.
                    string order_no = Manager.MasterManager.GetOrderNo(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no);
                    if (!string.IsNullOrEmpty(order_no))
                    {
                        Manager.WXOrderManager.UpdateOrderState(posSaleParam.master.softid, posSaleParam.master.branch_jg, order_no, "2");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the post-transaction steps, yields a failed
                // result carrying the message. It is logged and not rethrown.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalPosSale), ex);
            }
            
            return result;
        }

        /// <summary>
        /// 根据单号更新订单会员号和备注
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void UpdateSale(PosSaleParam posSaleParam)
        {
            StringBuilder sbSql = new StringBuilder();
            CommandInfo cmdInfo = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();


            // tag，更新有会员功能の话。
            cmdInfo = Manager.MasterManager.SetVipNo(posSaleParam.master);

            //主档列表
            cmdList.Add(cmdInfo);



            if (posSaleParam.IsSetDetailMemo && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                // Only the first detail line receives the memo, and the text used is the master's
                // pos_memo.
                cmdInfo = Manager.DetailManager.SetMemo(posSaleParam.details[0].softid, posSaleParam.details[0].sheet_no, posSaleParam.details[0].sheet_sort, posSaleParam.master.pos_memo);
                cmdList.Add(cmdInfo);

            }



            // Master and optional memo updates run in one transaction call whose result is
            // discarded.
            new DbHelper(posSaleParam.master.softid).NewExecuteSqlTran(cmdList);
        }


        /// <summary>
        /// 快捷支付, 单据由备单变为已支付
        /// </summary>
        /// <param name="posSaleParam"></param>
        public bool QuickPay(PosSaleParam posSaleParam)
        {
            StringBuilder sbSql = new StringBuilder();
            CommandInfo cmdInfo = null;
            PrintType type = PrintType.QuickPayBill;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            DalKitchenPrint dalPrint = new DalKitchenPrint();
            DbHelper dbHelp = new DbHelper(posSaleParam.master.softid);
            #region 当前营业店实际系统时间
            DateTime dtNow = DateTime.Now;
            #endregion

            List<pos_detailtaste> lstDetailTaste = new List<pos_detailtaste>();
            // 明细列表
            foreach (var item in posSaleParam.details)
            {

                // Every line, new or old, is stamped with the same dtNow.
                item.oper_date = dtNow;
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + item.isNew + "," + posSaleParam.IsSave + "," + item.sell_way);
                // Only lines flagged new while IsSave is set are inserted here; other lines get no
                // command at all.
                if (item.isNew && posSaleParam.IsSave)
                {
                    // 需根据桌，厨单号生成
                    string s_operdate = DateTime.Now.ToString("yyyyMMdd");
                    string dr_no = string.Empty;
                    // s_operdate starts as today's yyyyMMdd, and GetOperDate may replace it and
                    // dr_no by reference with values from the stored bill.
                    Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref s_operdate, ref dr_no);

                    // A fresh sheet_sort is taken for each new line from the branch and operating
                    // date, and its children and tastes are renumbered from it.
                    int sheet_sort = Manager.DetailManager.GetsheetSort(posSaleParam.master.softid, posSaleParam.master.branch_jg, s_operdate);
                    cmdInfo = Manager.DetailManager.Add(item, sheet_sort);
                    if (cmdInfo != null)
                    {
                        cmdList.Add(cmdInfo);
                    }



                    #region 顺带的子菜
                    if (item.posDetails != null && item.posDetails.Count > 0)
                    {

                        int detailcsSort = 1;
                        Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + item.posDetails.Count);
                        foreach (var posdetailcs in item.posDetails)
                        {
                            int child_sort = sheet_sort;//pos_detailcs的child_sort 指向pos_detail的sheet_sort 
                            // Children are numbered from their parent's sheet_sort: with
                            // sheet_sort 5, the first three children get 5*Sort+1, 5*Sort+2 and
                            // 5*Sort+3.
                            child_sort = child_sort * StaticModel.Sort + detailcsSort;
                            detailcsSort = detailcsSort + 1;
                            cmdInfo = Manager.DetailcsManager.Add(posdetailcs, sheet_sort, child_sort);
                            if (cmdInfo != null)
                            {
                                cmdList.Add(cmdInfo);
                            }

                            #region 顺带的做法

                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (var tasteitem in posSaleParam.posTastes)
                                {
                                    //该条数据是子菜的
                                    if (posdetailcs.sheet_no == tasteitem.sheet_no && posdetailcs.child_sort == tasteitem.sheet_sort)
                                    {
                                        //注意做法从档的sheet_sort 要等于  子菜child_sort
                                        pos_detailtaste newData = new pos_detailtaste();
                                        // The new instance is replaced at once by the caller's
                                        // taste object, so lstDetailTaste holds those objects with
                                        // their sheet_sort rewritten in place.
                                        newData = tasteitem;
                                        newData.sheet_sort = child_sort;
                                        lstDetailTaste.Add(newData);

                                    }
                                }

                            }
                            #endregion

                            posdetailcs.sheet_sort = sheet_sort;
                            posdetailcs.child_sort = child_sort;
                        }
                    }
                    #endregion 顺带的子菜

                    #region 针对单点菜品的做法
                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                    {
                        foreach (var tasteitem in posSaleParam.posTastes)
                        {
                            //该条数据是单点菜品的
                            if (item.sheet_no == tasteitem.sheet_no && item.sheet_sort == tasteitem.sheet_sort)
                            {
                                pos_detailtaste newData = new pos_detailtaste();
                                newData = tasteitem;
                                newData.sheet_sort = sheet_sort;
                                lstDetailTaste.Add(newData);

                            }
                        }

                    }

                    #endregion


                    // Writing the new sheet_sort back keeps the in-memory bill in step with the
                    // inserted rows for the print steps later on.
                    item.sheet_sort = sheet_sort;
                }
            }


            #region  加入 pos_detailtaste 信息

            // Taste inserts are queued after all detail and child inserts, so they sit behind the
            // rows they refer to in the transaction.
            if (lstDetailTaste != null && lstDetailTaste.Count > 0)
            {

                foreach (var item in lstDetailTaste)
                {
                    cmdInfo = Manager.DetailtasteManager.Add(item);
                    if (cmdInfo != null)
                    {
                        cmdList.Add(cmdInfo);
                    }
                }

            }
            #endregion  加入 pos_detailtaste 信息
            //记账的真正日期（避免重复日结,先简单处理）
            posSaleParam.master.oper_txt = dtNow.ToString("yyyyMMdd");
            // settle_date is set only when the bill carries payments.
            if (posSaleParam.posPays != null && posSaleParam.posPays.Count > 0)
            {
                posSaleParam.master.settle_date = dtNow;
            }
            // 主档不存在，添加主档
            if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                // Inserts the master when none is stored for this sheet, and otherwise updates the
                // existing one.
                cmdInfo = Manager.MasterManager.Add(posSaleParam.master, dtNow);
                if (cmdInfo != null)
                {
                    cmdList.Add(cmdInfo);
                }
            }
            else
            {
                cmdInfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (cmdInfo != null)
                {
                    cmdList.Add(cmdInfo);
                }
            }

            if (posSaleParam.posPays != null && posSaleParam.posPays.Count > 0)
            {
                foreach (var item in posSaleParam.posPays)
                {
                    // A payment is queued only when it is flagged new and no row exists yet for
                    // its softid, sheet_no and sheet_sort. This keeps a repeated call from adding
                    // the same payment twice.
                    if (item.isNew && !Manager.PosPayManager.Exists(item.softid, item.sheet_no, item.sheet_sort))
                    {
                        cmdList.Add(Manager.PosPayManager.Add(item, dtNow));  //[pos_pay]
                    }
                }
            }

            //桌下单：[p os_saledesk]
            if (!Manager.SaleDeskManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                // A desk record is created only when none exists for the sheet: status "FC", one
                // guest, all amounts zero, and desk_date set to dtNow.
                pos_saledesk model = new pos_saledesk();
                model.softid = posSaleParam.master.softid;
                model.sheet_no = posSaleParam.master.sheet_no;
                model.dr_no = posSaleParam.master.dr_no;
                model.man_nums = 1;
                model.desk_status = "FC";
                model.cash_total = 0;
                model.service_amt = 0;
                model.mincons_amt = 0;
                model.cover_amt = 0;
                model.main_flag = "0";
                model.olddr_no = string.Empty;
                model.tmpdr_name = string.Empty;
                model.desk_date = dtNow;
                model.service_pirce = 0;
                model.cover_pirce = 0;
                model.overmoney_amt = 0;
                model.overmoney_org_amt = 0;
                model.service_org_amt = 0;
                model.mincons_org_amt = 0;
                model.cover_org_amt = 0;
                cmdList.Add(Manager.SaleDeskManager.Add(model, "FC"));
            }
            // Bills of sheet_type "31" skip both kitchen-print steps.
            if (posSaleParam.master.sheet_type != "31")
            {
                #region 厨打总单
                cmdList.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.QuickPrint));

                #endregion

                #region 厨打分单
                // GetCDJQ splits the bill into separate print groups, and only groups whose Ttype
                // is "1" produce print commands.
                List<PosSaleParam> lsdetail = GetCDJQ(posSaleParam);
                if (lsdetail.Count > 0)
                {
                    for (int i = 0; i < lsdetail.Count; i++)
                    {
                        if (lsdetail[i].Ttype == "1")
                        {
                            cmdList.AddRange(Manager.KitchenPrint.GetPrintCook(lsdetail[i], type, false));
                        }

                    }
                }

                #endregion
            }



            // Every queued insert, update and print command succeeds or fails together through
            // this one call.
            return dbHelp.NewExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// 快捷支付，重置已支付状态为备单状态（重开单）
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void Delete(PosSaleParam posSaleParam)
        {




            // The reset commands come from DeleteSheetNo and run in one transaction call. The
            // connection uses posSaleParam.softid rather than the master's, and the result is
            // discarded.
            new DbHelper(posSaleParam.softid).ExecuteSqlTran(DeleteSheetNo(posSaleParam));


        }
    }
}
