/*
 * Loads, archives, queries and updates point-of-sale sheets: the master row, detail lines, tastes,
 * payments, desk state and deposit amounts, mostly through Manager.* helpers and DBHelperMySQL.
 * GetSale(softid, sheetNo) builds one PosSaleParam from several managers. ReturnDeskSale reuses
 * that object to cancel a sale. It and the update methods gather CommandInfo objects into a list
 * and submit the list in a single ExecuteSqlTran or NewExecuteSqlTran call. DeleteSaleBak removes
 * old backup and print rows in batches of ten sheets. GetMasterLst pages the live master table and
 * reruns the same query on the backup table when the live one returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL.PosSale
{

    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 加载主副表

        /// <summary>
        /// 获取销售头信息
        /// 根据表号区分，是历史表还是正常表
        /// </summary>
        /// <param name="softid">接口</param>
        /// <param name="sheetNo">单号</param>
        /// <returns></returns>
        public PosSaleParam GetSale(int softid, string sheetNo)
        {
            // The result object is never null. Each part is loaded separately, so details, tastes,
            // pays, desk and desk status are still queried when no master row is found.
            PosSaleParam saleDal = new PosSaleParam();

            ///消费单
            saleDal.master = Manager.MasterManager.Get(softid, sheetNo);
            // The deposit lookups need the master's sheet_no, so they run only when a master
            // exists.
            if (saleDal.master != null)
            {
                // Each deposit lookup has its own try block. A failure is logged and loading goes
                // on, and depositamt keeps whatever value the master was loaded with.
                try
                {
                    List<BaseAmt> depositAmtlis = Manager.PosDeposit.GetDepositAmt(softid, saleDal.master.sheet_no);
                    if (depositAmtlis?.Count > 0)
                    {
                        foreach (BaseAmt item in depositAmtlis)
                        {
                            // When several rows come back, each one overwrites the last, so the
                            // final row's amount is kept. A null amt makes .Value throw, and that
                            // exception ends up in the catch below.
                            saleDal.master.depositamt = item.amt.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
                try
                {
                    // Same pattern as the block above, but it fills olddepositamt from the
                    // old-deposit lookup.
                    List<BaseAmt> depositAmtlis = Manager.PosDeposit.GetOldDepositAmt(softid, saleDal.master.sheet_no);
                    if (depositAmtlis?.Count > 0)
                    {
                        foreach (BaseAmt item in depositAmtlis)
                        {
                            saleDal.master.olddepositamt = item.amt.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
            }
            ///消费单明细
            saleDal.details = Manager.DetailManager.Get(softid, sheetNo);

            ///消费口味
            saleDal.posTastes = Manager.DetailtasteManager.GetOrderTastes(softid, sheetNo);
            ///消费付款方式
            saleDal.posPays = Manager.PosPayManager.GetPayInfo(softid, sheetNo);
            ///区域桌台信息
            saleDal.saleDesk = Manager.SaleDeskManager.Get(softid, sheetNo);

            // Desk status is looked up by sheet number, not by the master's dr_no.
            saleDal.deskStatus = Manager.DeskRoomStatusManager.GetDeskRoomState(softid, sheetNo);
            // The online-order payment is fetched only when the master has a non-blank order_no.
            if (saleDal.master != null && !string.IsNullOrWhiteSpace(saleDal.master.order_no))
            {
                saleDal.order_payment = Manager.WXOrderManager.Getpayment(softid, saleDal.master.order_no);
                if (saleDal.order_payment != null)
                {
                    // The payment record's sheet_no is set to the requested sheet number, which
                    // ties it to this sale for the caller.
                    saleDal.order_payment.sheet_no = sheetNo;
                }
            }
            return saleDal;
        }
        #endregion
        #region 历史备份

        /// <summary>
        /// 删除历史表
        /// </summary>
        /// <param name="softid">接口</param>
        public void DeleteSaleBak(int softid)
        {
            // Two cutoffs are used: order backups older than one month and print rows older than
            // seven days. Both are formatted to day precision with yyyy-MM-dd, so the time of day
            // is dropped from the comparison.
            var dateMon = DateTime.Now.AddMonths(-1);
            var datePrint = DateTime.Now.AddDays(-7);
            try
            {
                //删除订单备份
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select sheet_no from pos_master_bak where softid={0} and settle_date<'{1}'", softid, dateMon.ToString("yyyy-MM-dd")));
                // sheetnoV holds OR-joined clauses of at most ten sheet numbers each, so every
                // later DELETE names no more than ten sheets.
                List<string> sheetnoV = new List<string>();
                var sheetnos = "";
                int count = 0;
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every sheet number goes through MySqlHelper.EscapeString before it is
                        // put inside the quotes.
                        if (string.IsNullOrEmpty(sheetnos))
                        {
                            sheetnos = " sheet_no='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["sheet_no"])) + "' ";
                        }
                        else
                        {
                            sheetnos += " or sheet_no='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["sheet_no"])) + "' ";
                        }
                        count++;
                        // Worked example: 23 rows give chunks of 10 and 10 here, and the last 3
                        // are added after the loop.
                        if (count == 10)
                        {
                            sheetnoV.Add(sheetnos);
                            sheetnos = string.Empty;
                            count = 0;
                        }
                    }
                    // Adds the final partial chunk. Without this step, the last one to nine sheets
                    // would keep their detail, taste and pay backup rows.
                    if (!string.IsNullOrEmpty(sheetnos))
                    {
                        sheetnoV.Add(sheetnos);
                    }
                }
                // The master backup rows are deleted by the same date condition the select used.
                // The child tables are then deleted by the sheet chunks gathered before that. Each
                // statement is a separate ExecuteSql call rather than one batch, so statements
                // that ran before a failure stay applied.
                if (sheetnoV.Count > 0)
                {
                    DBHelperMySQL.ExecuteSql(string.Format("delete from pos_master_bak where softid={0} and settle_date<'{1}'", softid, dateMon.ToString("yyyy-MM-dd")));
                    foreach (string str in sheetnoV)
                    {
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_detail_bak where softid={0} and ({1})", softid, str));
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_detailcs_bak where softid={0} and ({1})", softid, str));
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_detailtaste_bak where softid={0} and ({1})", softid, str));
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_pay_bak where softid={0} and ({1})", softid, str));
                    }
                }
                ///删除印打备份
                string sql_printInfo = string.Format("select DISTINCT sheet_no,print_id from pos_printdetail where softid={0} and print_date<'{1}' ", softid, datePrint.ToString("yyyy-MM-dd"));
                dt = DBHelperMySQL.QueryTable(sql_printInfo);
                // The buffers are reset before reuse. sheetnoV must be cleared because it still
                // holds the order chunks, which would otherwise be run against the print tables.
                sheetnos = "";
                sheetnoV.Clear();
                count = 0;
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (string.IsNullOrEmpty(sheetnos))
                        {
                            // Each clause matches sheet_no and print_id together, so only the
                            // print jobs found older than the cutoff are removed, not every print
                            // of that sheet.
                            sheetnos = " (sheet_no='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["sheet_no"])) + "' and print_id='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["print_id"])) + "') ";
                        }
                        else
                        {
                            sheetnos += " or (sheet_no='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["sheet_no"])) + "' and print_id='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(dr["print_id"])) + "' )";
                        }
                        count++;
                        if (count == 10)
                        {
                            sheetnoV.Add(sheetnos);
                            sheetnos = string.Empty;
                            count = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(sheetnos))
                    {
                        sheetnoV.Add(sheetnos);
                    }
                }
                if (sheetnoV.Count > 0)
                {
                    foreach (string str in sheetnoV)
                    {
                        // There is no date filter on these deletes. The pairs already come from
                        // pos_printdetail rows older than seven days, and the master, detail and
                        // detailcs print rows are all removed by those pairs.
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_printmaster where softid={0} and ({1})", softid, str));
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_printdetail where softid={0} and ({1})", softid, str));
                        DBHelperMySQL.ExecuteSql(string.Format("delete from pos_printdetailcs where softid={0} and ({1})", softid, str));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller, and deletes that have already run are not rolled
                // back here.
                throw ex;
            }
        }
        #endregion

        #region 报表查询用

        /// <summary>
        /// 获取销售信息-导出Excel
        /// 区分是历史表还是正常表
        /// </summary>
        /// <param name="softid">接口</param>
        /// <param name="date">开始日期</param>
        /// <returns></returns>
        public PosSaleAll GetSale(int softid, DateTime date)
        {
            // 消费单
            PosSaleAll saleDal = new PosSaleAll();
            // Export path: loads the masters for the date, then attaches deposit amounts to each
            // master by matching sheet numbers.
            saleDal.Listmaster = Manager.MasterManager.GetList(softid, date);
            if (saleDal.Listmaster?.Count > 0)
            {
                // Joins the sheet numbers with ',' between them, so S1 and S2 become S1','S2. The
                // deposit lookups receive that one string.
                string sheetnos = string.Join("','", saleDal.Listmaster.Select(p => p.sheet_no));
                try
                {
                    List<BaseAmt> depositAmtlis = Manager.PosDeposit.GetDepositAmt(softid, sheetnos);
                    if (depositAmtlis?.Count > 0)
                    {
                        foreach (BaseAmt item in depositAmtlis)
                        {
                            // Each deposit row is matched to its master by sheet_no, and rows with
                            // no matching master are skipped. Find scans the list, so the cost
                            // grows with deposits times masters.
                            pos_master drow = saleDal.Listmaster.Find(p => p.sheet_no == item.sheet_no);
                            if (drow != null)
                            {
                                drow.depositamt = item.amt.Value;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
                try
                {
                    List<BaseAmt> depositAmtlis = Manager.PosDeposit.GetOldDepositAmt(softid, sheetnos);
                    if (depositAmtlis?.Count > 0)
                    {
                        foreach (BaseAmt item in depositAmtlis)
                        {
                            pos_master drow = saleDal.Listmaster.Find(p => p.sheet_no == item.sheet_no);
                            if (drow != null)
                            {
                                drow.olddepositamt = item.amt.Value;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
            }
            ///删除7天之前的HC
            DeleteHCInfo(new MILELOR.Food.Model.HCModel.pos_hcflow()
            {
                updatetime = "7",
                softid = softid
            });
            // Details are fetched only when masters exist; otherwise Listdetails is set to an
            // empty list, so it is never null. The HC cleanup just above runs on every call, even
            // when no masters were found.
            if (saleDal.Listmaster?.Count > 0)
            {
                // 消费单明细
                saleDal.Listdetails = Manager.DetailManager.Get(softid, saleDal.Listmaster.Select(p => p.sheet_no).ToList());
            }
            else
            {
                saleDal.Listdetails = new List<pos_detail>();
            }
            return saleDal;
        }

        /// <summary>
        /// 获取销售信息-一次性加载数据（已设置最大数据）
        /// 区分是历史表还是正常表
        /// </summary>
        /// <param name="softid">接口</param>
        /// <param name="date">开始日期</param>
        /// <returns></returns>
        public PosSaleAll GetSaleFromOpenDate(int softid, DateTime date)
        {
            // 消费单
            PosSaleAll saleDal = new PosSaleAll();
            // Only the master list is filled. No deposit amounts are attached and Listdetails is
            // not set here.
            saleDal.Listmaster = Manager.MasterManager.GetListFromOpenDate(softid, date);
            return saleDal;
        }
        #endregion
        #region 条件查询用

        /// <summary>
        /// 获取销售信息-明细
        /// </summary>
        /// <param name="softid">接口</param>
        /// <param name="sheet_no">单号</param>
        /// <returns></returns>
        public List<pos_detail> GetSaleDetailList(int softid, string sheet_no)
        {
            // Passes straight to DetailManager.GetList for the single sheet number.
            return Manager.DetailManager.GetList(softid, sheet_no);
        }

        /// <summary>
        /// 获取销售信息-明细(按单号模糊查找)
        /// </summary>
        /// <param name="softid">接口</param>
        /// <param name="sheet_nos">单号集合</param>
        /// <returns></returns>
        public List<pos_detail> GetSaleDetail(int softid, string sheet_nos)
        {
            // 消费单明细
            return Manager.DetailManager.Get(softid, sheet_nos.Split(',').ToList());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<pos_master> GetMasterLst(PosSaleParam condition, out int iPageSize)
        {
            // The page size stays -1 and the method returns null when neither the live table nor
            // the backup table returns any rows.
            iPageSize = -1;
            PageQueryParam paramPage = new PageQueryParam();
            DataTable dtsumdata = new DataTable();
            StringBuilder strWhere = new StringBuilder();
            try
            {
                paramPage.iPageIndex = condition.iPageIndex;
                paramPage.iPageSize = condition.iPageSize;
                // The field list holds correlated subqueries for the desk name and the section
                // name that refer to alias a. The desk name is matched on the first four
                // characters of dr_no. sTableName must therefore keep the alias a.
                paramPage.sFiled = @"  softid, sheet_no, sheet_type, branch_jg, oper_date, oper_txt, deal_no, oper_id, jh_no, vip_no, org_amt, real_amt, 
                pay_amt, ml_amt, ret_flag, appr_flag, pos_memo, dr_no,(select dr_name from bi_deskroom where softid=a.softid 
                and branch_jg=a.branch_jg and dr_no=substring(a.dr_no,1,4)) dr_name, cust_name, cust_tel, cust_addr, sect_no,
                (select sect_name from bi_sect where softid=a.softid and sect_no=a.sect_no) sect_name, sale_type, pay_status,
                service_amt, service_man, zk_man, order_no, order_amt, free_amt, drsheet_no,pos_frm,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no ";
                paramPage.sTableName = "pos_master a";

                // Each condition starts with " and ". softid is an int and is formatted directly,
                // while string values are escaped.
                strWhere.AppendFormat(" and softid={0}", condition.softid);
                // The branch is matched on the first four characters of branch_jg only.
                strWhere.AppendFormat(" and LEFT(branch_jg,4)='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(condition.BranchNo)));
                if (!string.IsNullOrWhiteSpace(condition.sheetNo))
                {
                    // The sheet number and, below, the tablet number are substring LIKE matches.
                    // sheet_type and pay_status must match exactly.
                    strWhere.AppendFormat(" and sheet_no like '%{0}%'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(condition.sheet_type))
                {
                    strWhere.AppendFormat(" and sheet_type = '{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.sheet_type));
                }
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.pay_status))
                {
                    strWhere.AppendFormat(" and pay_status = '{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.master.pay_status));
                }
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.tablet_no))
                {
                    strWhere.AppendFormat(" and tablet_no like '%{0}%'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.master.tablet_no));
                }
                // The oper_txt condition is always added, whether or not operDate was supplied.
                strWhere.AppendFormat(" and (oper_txt='{0}')", MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(condition.operDate)));
                // Paging uses sheet_no both as the key and as the sort order.
                paramPage.sOverKey = "sheet_no";
                paramPage.sOrderBy = "sheet_no";
                paramPage.softid = condition.softid;
                paramPage.sWhere = Utils.ToStringEx(strWhere);
                //遍历表
                //获取记录   
                PageQueryResult pageResult = DalCommand.MySqlGetPageData(paramPage);
                if (pageResult != null && pageResult.dts?.Rows?.Count > 0)
                {
                    iPageSize = pageResult.iPageSize;
                    var dt = pageResult.dts;
                    // Column headings are translated twice, once with the master field map and
                    // once with the detail field map.
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.master_main);
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.detail_detail);
                    return ToMasterModels(dt);
                }
                // The same paramPage is reused with the backup table, so filters, fields and
                // paging stay the same. This query runs only when the live table returned no rows.
                paramPage.sTableName = "pos_master_bak a";
                PageQueryResult pageResultbak = DalCommand.MySqlGetPageData(paramPage);
                if (pageResultbak != null && pageResultbak.dts?.Rows?.Count > 0)
                {
                    iPageSize = pageResultbak.iPageSize;
                    var dt = pageResultbak.dts;
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.master_main);
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.detail_detail);
                    return ToMasterModels(dt);
                }

                return null;
            }
            catch (Exception ex)
            {
                // Errors from query building or paging reach the caller unchanged.
                throw ex;
            }
        }
        #endregion

        #region 2017-03-07 修改

        /// <summary>
        /// 修改销售标记
        /// </summary>
        /// <param name="details"></param>
        public void SaleStateEdit(List<pos_detail> details)
        {
            // One command is built per detail line, and all of them are submitted together in a
            // single ExecuteSqlTran call. A null details list throws before anything runs.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (pos_detail item in details)
            {
                cmdList.Add(Manager.DetailManager.UpdateSaleMan(item));
            }
            DBHelperMySQL.ExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// 更新抹数信息
        /// </summary>
        /// <param name="posSaleParam"></param>
        public bool UpdateDisPrc(PosSaleParam posSaleParam)
        {

            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo commandInfo = null;

            // The detail objects in posSaleParam.details are changed in place, and the caller sees
            // the adjusted prices afterwards.
            foreach (pos_detail details in posSaleParam.details)
            {

                if (details.posDetails?.Count > 0)
                {
                    // The summed diffprc of the sub-lines is added to the unit prices, and the
                    // amount is scaled by quantity; e.g. diffprc 0.3 and sub_qty 2 add 0.6 to
                    // org_amt. real_amt is scaled the same way. sub_qty.Value throws when
                    // sub_qty is null.
                    decimal disprc = details.posDetails.Sum(p => p.diffprc);
                    details.org_prc += disprc;
                    details.org_amt += disprc * details.sub_qty.Value;
                    details.real_prc += disprc;
                    details.real_amt += disprc * details.sub_qty.Value;
                }
                // The command is built after any price adjustment, so the stored row gets the new
                // values.
                commandInfo = Manager.DetailManager.Update(details, false);
                cmdList.Add(commandInfo);
            }
            // The caller's master object has pos_memo overwritten with "-1" before its update
            // command is built.
            posSaleParam.master.pos_memo = "-1";
            commandInfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
            cmdList.Add(commandInfo);
            // This method updates desk status from saleDesk, whereas UpdateBanqueDisPrc uses
            // master together with deskStatus.
            commandInfo = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            cmdList.Add(commandInfo);
            // Commands are submitted in this order: all details, then the master, then the desk.
            // The method returns whatever NewExecuteSqlTran reports.
            return DBHelperMySQL.NewExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// 更新不抹零的包厢金额
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public bool UpdateBanqueDisPrc(PosSaleParam posSaleParam)
        {

            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo commandInfo = null;

            // Unlike UpdateDisPrc, nothing is recalculated here. The passed detail, sub-line,
            // master and taste values are written exactly as received.
            foreach (pos_detail details in posSaleParam.details)
            {
                commandInfo = Manager.DetailManager.UpdateDisPrc(details);
                cmdList.Add(commandInfo);
                //如果实时点菜子表有则修改实时点菜子表
                if (details.posDetails != null && details.posDetails.Count > 0)
                {
                    foreach (pos_detailcs item in details.posDetails)
                    {
                        cmdList.Add(Manager.DetailcsManager.Update(item));
                    }
                }
            }
            cmdList.Add(Manager.MasterManager.UpdateDisPrc(posSaleParam.master));
            cmdList.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master, posSaleParam.deskStatus));
            // posTastes must not be null; a null list throws before any command is submitted.
            foreach (pos_detailtaste item in posSaleParam.posTastes)
            {
                cmdList.Add(Manager.DetailtasteManager.UpdateAmt(item));
            }
            return DBHelperMySQL.NewExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// 取消消费
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BizResult RetSale(pos_master master)
        {
            // The public entry point; all of the cancel logic is in ReturnDeskSale.
            return ReturnDeskSale(master);
        }

        /// <summary>
        /// 断线取消消费
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        private BizResult ReturnDeskSale(pos_master master)
        {
            StringBuilder strSql = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo commandInfo = null;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;
            BizResult result = new BizResult();
            // One timestamp is shared by every back-dish command in this cancellation.
            DateTime opetatime = DateTime.Now;
            int softid = master.softid;
            string branchNo = master.branch_jg;
            string sheetNo = master.sheet_no;
            string retmemo = master.ret_memo;
            //1、获取消费单信息
            PosSaleParam saleDal = GetSale(softid, sheetNo);
            DalKitchenPrint dalPrint = new DalKitchenPrint();
            try
            {
                //3、只有存在正常单时才做相关业务
                if (saleDal.master != null)
                {
                    string tmp_dr_no_qry = string.Empty;
                    // First checks the desk state, then compares the desk number it returns with
                    // the caller's dr_no. Either mismatch returns the same message before any
                    // command is built.
                    if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(saleDal.master.softid, saleDal.master.sheet_no, saleDal.master.dr_no, out tmp_dr_no_qry))
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }
                    if (tmp_dr_no_qry != master.dr_no)
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }
                }
                else
                {
                    // When no master exists, only the check's boolean is used; the desk number it
                    // returns is ignored.
                    string mdrno = string.Empty;
                    if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(softid, master.sheet_no, master.dr_no, out mdrno))
                    {
                        result.bResult = false;
                        result.errMsg = "单号和桌号不匹配,请刷新数据重试，或者重启系统!";
                        return result;
                    }
                }
                //4、不存在单走取消功能
                if (saleDal != null && saleDal.master != null)
                {
                    // The master cancel command is built from the caller's master object, which
                    // carries ret_memo and the other values passed in, not from the loaded copy.
                    commandInfo = Manager.MasterManager.ReturnDeskSale(master);
                    cmdList.Add(commandInfo);
                }
                //6、清空桌台状态(此处根据桌台状态在退出销售销售单时的处理)
                bi_deskroom_statusParam delDesk = new bi_deskroom_statusParam
                {
                    softid = softid,
                    branch_jg = branchNo,
                    dr_no = master.dr_no
                };
                // Delete fills strSql and parameters through ref. A command is added only when
                // parameters came back set.
                Manager.DeskRoomStatusManager.Delete(delDesk, ref strSql, ref parameters);
                if (parameters != null)
                {
                    cmdList.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                }
                // 明细退菜
                if (saleDal != null && saleDal.details != null && saleDal.details.Count > 0)
                {
                    foreach (pos_detail detail in saleDal.details)
                    {
                        // Only lines with quantity left (sub_qty minus ret_qty above zero) are
                        // backed out. For example, sub_qty 3 with ret_qty 3 is skipped. The memo
                        // is also written onto the in-memory detail before saleDal is passed to
                        // GetReturnPrint below.
                        if (Utils.ToDecimal(detail.sub_qty) - detail.ret_qty > 0)
                        {
                            cmdList.Add(Manager.DetailManager.Back(detail.softid, detail.sheet_no, detail.sheet_sort, opetatime, retmemo)); //退菜
                            detail.ret_memo = retmemo;
                        }
                    }
                }//给借用桌清除占用状态
                // Neither desk call adds anything to cmdList, so their effects are outside the
                // batch submitted below.
                if (Manager.DeskRoomStatus.IsUnionRetaindesk(delDesk))
                {
                    string msg;
                    Manager.Desk.SplitDesk(new DeskParam { maindr = delDesk, softid = delDesk.softid, branch_jg = delDesk.branch_jg }, out msg);
                }
                else
                {
                    Manager.DeskRoomStatus.ClearUnionbak(softid, branchNo, master.sheet_no);
                }
                //更新外卖单状态
                if (saleDal != null && saleDal.master != null && !string.IsNullOrEmpty(saleDal.master.order_no))
                {
                    // Adds the order-state update, carrying the caller's dr_no, to the batch.
                    cmdList.Add(Manager.WXOrderManager.UpdateOrderState(saleDal.master.softid, branchNo, saleDal.master.order_no, master.dr_no, "3"));
                }
                if (saleDal != null && saleDal.details != null && saleDal.details.Count > 0)
                {
                    foreach (pos_detail item in saleDal.details)
                    {
                        //如果是要销售一切原料的堂食下单，退单客户未上餐直接退单扣减估清数量
                        if (item.isNew && saleDal.IsSave)
                            cmdList.Add(Manager.SellClearManager.ItemNothing(item.softid, saleDal.master.branch_jg, item.item_id, -Math.Abs(item.sub_qty.Value)));
                    }
                }

                // Return-print commands are built from the loaded sale and join the same batch.
                PosSaleParam saleDal_print = GetReturnPrint(saleDal, true);
                cmdList.AddRange(Manager.KitchenPrint.GetPrintCook(saleDal_print, PrintType.retSale, false));
                //5、将本单HC设置为退单状态
                if (saleDal != null && saleDal.master != null)
                {
                    cmdList.Add(Sheet_NoHC(saleDal.master.softid, saleDal.master.sheet_no, saleDal.master.oper_id));
                }
                #region 删除未审核的临时押金
                // Temporary deposits are counted first, and the delete command is added only when
                // at least one exists.
                if (saleDal.master != null && Manager.PosDepositTmp.GetCount(saleDal.master.softid, saleDal.master.sheet_no) > 0)
                {
                    cmdList.Add(Manager.PosDepositTmp.DeleteCommand(new pos_deposit()
                    {
                        softid = saleDal.master.softid,
                        sheet_no = saleDal.master.sheet_no,
                    }));
                }
                #endregion

                // Success means ExecuteSqlTran reported more than zero; a result of zero yields
                // false without an error message.
                result.bResult = DBHelperMySQL.ExecuteSqlTran(cmdList) > 0;
                // 更新外卖单状态

                if (saleDal != null && saleDal.master != null)
                {
                    // After the batch, the order number is read again and a second state update is
                    // issued directly, outside cmdList. This runs even when bResult is false, and
                    // its outcome is not checked.
                    string ordeno = Manager.MasterManager.GetOrderNo(saleDal.master.softid, saleDal.master.branch_jg, saleDal.master.sheet_no);
                    if (!string.IsNullOrEmpty(ordeno))
                    {
                        Manager.WXOrderManager.UpdateOrderState(saleDal.master.softid, saleDal.master.branch_jg, ordeno, "2");
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is logged and returned as a failed result
                // carrying the exception message.
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(DalPosSale), ex);
            }
            return result;
        }
        #endregion

        #region 2017-05-05 更新单头

        /// <summary>
        /// 更新单头
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void UpdateSale(PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo commandInfo = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // The vip-number command is always included. The memo command is added only when
            // IsSetDetailMemo is set and details exist, and it targets only the first detail's
            // sheet_sort, using the master's pos_memo as the text.
            commandInfo = Manager.MasterManager.SetVipNo(posSaleParam.master);
            cmdList.Add(commandInfo);
            if (posSaleParam.IsSetDetailMemo && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                commandInfo = Manager.DetailManager.SetMemo(posSaleParam.details[0].softid, posSaleParam.details[0].sheet_no, posSaleParam.details[0].sheet_sort, posSaleParam.master.pos_memo);
                cmdList.Add(commandInfo);
            }
            // The result of NewExecuteSqlTran is discarded, so the caller gets no success or
            // failure signal.
            DBHelperMySQL.NewExecuteSqlTran(cmdList);
        }
        #endregion
    }
}
