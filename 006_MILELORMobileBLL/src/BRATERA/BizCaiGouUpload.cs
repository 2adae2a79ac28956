/*
 * Turns lists of uploaded purchasing documents (purchase plans, purchase orders, goods receipts
 * and purchase returns) into parameterised INSERT commands, one for each master row and one for
 * each detail row, and sends each list in a single call to DbHelperSQL.ExecuteSqlTranByUp. Before
 * any command is sent, each *Add method checks every document in its list: the master must be
 * present, softid must equal -3, the shared qtup checker must accept the sheet number, and each
 * detail item must be found through BizGoods. For orders, receipts and returns, the detail amounts
 * must also add up to the master amount. The method returns on the first failure. Only after the
 * commit succeeds does it walk the list again and call the matching Approve* method for documents
 * whose is_approve is "1". Each Approve* method rechecks the sheet with count queries and then
 * runs UPDATE statements built with string.Format, passing each value through SqlText. The
 * remaining interface members throw NotSupportedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceProcess;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 添加采购的单据信息
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// 前台上传
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b. A null value comes back as null, and string.Format then writes it as
            // an empty string between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 订货上传
        /// <summary>
        /// 计划订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // The method replaces this object with the Result returned by ChkIsSheetNo for each
            // document. An early return therefore hands back whichever Result object is current at
            // that point, including any message the checker set.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            // Master and detail commands for the whole list collect here and are sent together
            // only after the loop. Every early return happens before that call, so one invalid
            // document means no document in the list is written.
            List<CommandInfo> cmdMasterAndDetailList = new List<CommandInfo>();
            decimal dec = 0;
            // Holds the goods record looked up for each detail row. It is reassigned on every row
            // and only used to test that the item exists.
            bi_t_item_infoResult info;
            //遍历插入主表和明细
            foreach (jhHXUpdata model in models)
            {         
                // Only a master whose softid is exactly -3 passes. A null master or any other
                // softid stops the whole list with the enterprise-ID message and bResult false.
                if (model.master == null || model.master.softid != (decimal)-3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //验证单据编号
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(model.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));

                // ChkIsSheetNo is given the plan master table and oper_Date formatted as
                // yyyy-MM-dd HH:mm:ss. When its bResult is false, that Result is returned
                // unchanged, message included, and nothing from the list is written.
                if (!result.bResult)
                {
                    return result;
                }
                // Needed because the Result now comes from the checker and reports success.
                // Without this reset, a later missing item would return an error message with
                // bResult still true.
                result.bResult = false;

                dec = 0;

                //主表数据
                strSql = new StringBuilder();
                // trans_no is written as the literal 'JH' inside the SQL text rather than passed
                // as a parameter. So are the other fixed values in this insert.
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other3,num1,num2,num3,valid_day)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other3,@num1,@num2,@num3,@valid_day)");
                parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_Date", SqlDbType.DateTime),
					        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@approve_man", SqlDbType.VarChar,4),
					        new SqlParameter("@other3", SqlDbType.VarChar,60),
					        new SqlParameter("@num1", SqlDbType.Decimal,9),
					        new SqlParameter("@num2", SqlDbType.Decimal,9),
					        new SqlParameter("@num3", SqlDbType.Decimal,9),
					        new SqlParameter("@valid_day", SqlDbType.Decimal,9)};
                // Parameter values are set by position, so the order of this array must match the
                // order of the SqlParameter declarations above.
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_Date;
                // Every uploaded plan is stored with approve_flag "0". It becomes approved only
                // through ApproveJH, after the whole list has been committed.
                parameters[5].Value = "0";
                parameters[6].Value = model.master.approve_man;
                parameters[7].Value = model.master.other3;
                // A missing num1, num2 or num3 is stored as 0, and a missing valid_day below as
                // 10. These columns therefore get a fixed default from this path instead of
                // whatever the upload left empty.
                parameters[8].Value = (model.master.num1 != null) ? model.master.num1 : 0;
                parameters[9].Value = (model.master.num2 != null) ? model.master.num2 : 0;
                parameters[10].Value = (model.master.num3 != null) ? model.master.num3 : 0;
                parameters[11].Value = (model.master.valid_day != null) ? model.master.valid_day : 10;
                // Each command keeps the parameter array it was built with. Because parameters is
                // given a new array for every row, commands queued earlier keep their own values.
                cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());
                // model.detail has to be a non-null list. A plan with an empty detail list still
                // queues its master insert here, and it is only rejected later if approval is
                // asked for.
                foreach (cg_t_plan_detail plan in model.detail)
                {
                    // Each detail's item_no is looked up through a new BizGoods instance. A
                    // missing record, or one whose item_subno is null, rejects the entire list
                    // with a message naming the sheet and the item.
                    info = new BizGoods().GetInfo(plan.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + plan.item_no + " 不存在!";
                        return result;
                    }

                    //明细数据
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,unit_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@unit_no)");
                    parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@plan_qty", SqlDbType.Decimal,9),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,10)};
                    // The plan detail stores the uploaded item_no and barcode as sent. Here the
                    // goods record serves only as an existence check, unlike the order, receipt
                    // and return uploads, which write values taken from that record.
                    parameters[0].Value = plan.sheet_no;
                    parameters[1].Value = plan.item_no;
                    parameters[2].Value = plan.plan_qty;
                    // Declares plan_qty with precision 14 and scale 4, so the quantity goes to the
                    // server with up to four decimal places.
                    parameters[2].Precision = 14;
                    parameters[2].Scale = 4;
                    parameters[3].Value = plan.other1;
                    parameters[4].Value = plan.unit_factor;
                    parameters[5].Value = plan.barcode;
                    parameters[6].Value = plan.unit_no;
                    cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            // The transaction result is converted with ToIntEx and must be greater than zero to
            // count as success. Any other value reports 上传失败 and no approval is attempted for any
            // document.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdMasterAndDetailList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核单据
                foreach (var model in models)
                {
                    // Approval runs per document after the commit and outside it. A failed
                    // approval leaves the uploaded plan stored and bResult true, and approveErr
                    // ends up holding only the message of the last document whose approval failed.
                    if (model.is_approve == "1")
                    {
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                        // Plans are approved with master.cm_branch used as given and approve_man
                        // passed as the operator. The order, receipt and return uploads instead
                        // trim branch_no and pass oper_id.
                        var retModel = ApproveJH(model.master.cm_branch, model.master.sheet_no, model.master.approve_man);
                        if (!retModel.boolReturn)
                        {
                            result.approveErr = retModel.errmessage;
                        }
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 计划订货审核
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            // The Approve* methods return a SaveReturnResult that starts as failed. Each step that
            // returns early sets a specific message, and any exception is logged and its message
            // returned instead of being thrown.
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}",branchNo,sheetNo));

            try
            {
                //判断预定单是否存在
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    // First of three checks that run in order: the sheet must exist in the plan
                    // master table. The sheet number is passed through SqlText before it goes into
                    // the filter text.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断预定单是否已经审核过，审核过返回false
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    // The count includes the sheet only while approve_flag, read through IsNull,
                    // is not '1'. A count of zero therefore means the sheet is already approved,
                    // and NULL or any other flag counts as not yet approved.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //判断预定单是否有明细数据，没有明细数据返回错误
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    // Only detail rows with plan_qty above zero count, and NULL is treated as 0. A
                    // plan whose lines are all zero or empty is reported as having no details and
                    // stays unapproved.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }


                // The update sets the flag, cm_branch and approve_man, and stamps approve_date
                // with getdate(). It rebuilds oper_date by joining the stored day (convert style
                // 102) with the current time of day (style 114), so the day stays while the time
                // changes.
                var sbSql = new StringBuilder();
                sbSql.AppendFormat(
                    "update cg_t_plan_master set approve_flag = '1', cm_branch = '{0}', approve_man = '{1}', oper_date =  convert(datetime, convert(varchar, oper_date, 102) + ' ' + convert(varchar, getdate(), 114)) ,approve_date =  getdate()  where sheet_no = '{2}' And isnull(approve_flag,'') <> '1'  ",
                        SqlText(branchNo),
                        SqlText(operId),
                        SqlText(sheetNo));
                // The approve_flag condition repeats the earlier check inside the statement
                // itself. If the row was approved in between, the update touches nothing.
                var updateSql = sbSql.ToString();


                var lstSql = new List<string> { updateSql };
                // The statement runs as a one-item list through ExecuteSqlTran. A result of zero,
                // such as when the guard matched no row, ends in 审核失败 instead of success.
                var isSuccess = DbHelperSQL.ExecuteSqlTran(lstSql) > 0;

                if (isSuccess)
                {
                    // CheckAllOrder is reached only after the update succeeded. It receives the
                    // sheet, the operator and a label naming the document type.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购计划单");

                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }

            // Returns the result in every case: success, each failed check, or the message of a
            // caught exception.
            return result;
        }

        #endregion

        #region 采购订货上传
        /// <summary>
        /// 采购订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Follows the same check-everything-then-commit flow as JhAdd. It adds a check that
            // each order's detail amounts add up to its master amount.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdMasterAndDetailList = new List<CommandInfo>();
            // dec accumulates the detail sub_amt values of one document. It is reset to 0 at the
            // start of each document, so totals never carry over between sheets.
            decimal dec = 0;
            string branchNo = "";
            bi_t_item_infoResult info;
            // Declared once and reused for every document approved after the commit.
            SaveReturnResult retModel;
            //遍历插入主表和明细
            foreach (poUpdata model in models)
            {
                if (model.master == null || model.master.softid != (decimal)-3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                //验证单据编号
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                // For orders, an oper_date with no value is passed to ChkIsSheetNo as an empty
                // string instead of a formatted date. Whatever the checker returns decides whether
                // the upload continues.
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                dec = 0;
                // branchNo keeps the full uploaded branch_no for the insert. The same variable is
                // later overwritten with the trimmed value used for approval.
                branchNo = model.master.branch_no;

                //主表数据
                strSql = new StringBuilder();
                // p_sheet_no is an empty string. paid_amount, trans_no 'P', order_status,
                // sale_way, invoice_flag, num1..num3, discount 1 and approveed_id are literals in
                // the SQL text, so only the eleven declared parameters carry uploaded values.
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,");
                strSql.Append("branch_no,sale_way,invoice_flag,num1,num2,num3,discount,approveed_id,approve_flag,memo");
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,");
                strSql.Append("@valid_date,@oper_date,@total_amount,0,'P','0',@coin_code,");
                strSql.Append("@branch_no,'A','0',0,0,0,1,'0',@approve_flag,@memo)");
                parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					        new SqlParameter("@order_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@valid_date", SqlDbType.DateTime),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@coin_code", SqlDbType.VarChar,3),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                            new SqlParameter("@memo",SqlDbType.VarChar,60)
                        };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.sup_no;
                // The master's deal_man is stored in the order_man column.
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                // A missing valid_date defaults to fifteen days after the server's current time at
                // upload.
                parameters[4].Value = model.master.valid_date == null ? DateTime.Now.AddDays(15) : model.master.valid_date;
                parameters[5].Value = model.master.oper_date;
                // total_amount takes the uploaded sheet_amt unchanged. The detail loop below
                // requires that value to equal the sum of the detail amounts.
                parameters[6].Value = model.master.sheet_amt;
                // A blank or whitespace-only coin_code is stored as "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                parameters[8].Value = branchNo;
                parameters[9].Value = "0";
                parameters[10].Value = model.master.m_memo;
                cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (po_detail detail in model.detail)
                {
                    // Details are looked up by item_id. The order detail then writes the goods
                    // record's own item_no and barcode rather than anything sent with the line.
                    info = new BizGoods().GetInfo(detail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts each sub_amt before adding it. For example, details
                    // with sub_amt 12.5 and 7.5 bring dec to 20, which must match a sheet_amt of
                    // 20 once all details are read.
                    dec += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    //明细数据
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@tax_rate)");
                    parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					        new SqlParameter("@source_price", SqlDbType.Decimal,14),
					        new SqlParameter("@in_price", SqlDbType.Decimal,14),
					        new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
					        new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
                            new SqlParameter("@barcode", SqlDbType.VarChar,25),
                            new SqlParameter("@sheet_sort",SqlDbType.Int),
                            new SqlParameter("@discount", SqlDbType.Decimal,14),
                            new SqlParameter("@tax_rate", SqlDbType.Decimal,8)};
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = detail.unit_no;
                    // The line's max_pack is stored as unit_factor, org_prc as source_price,
                    // real_prc as in_price and zk_rate as discount.
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    parameters[6].Value = detail.sub_qty;
                    parameters[6].Precision = 18; //将精度设置为18位
                    parameters[6].Scale = 4; //小数位设置为4位
                    parameters[7].Value = detail.sub_amt;
                    parameters[8].Value = detail.m_memo;
                    parameters[9].Value = info.barcode;
                    parameters[10].Value = detail.sheet_sort;
                    parameters[11].Value = detail.zk_rate;
                    parameters[12].Value = detail.tax_rate;
                    cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
          
                }
                // Exact decimal equality, checked after all of the sheet's detail commands are
                // queued. A difference of 0.01 rejects the whole list. Because decimal equality
                // ignores trailing zeros, 20.00 and 20 match.
                if (dec != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dec + "," + model.master.sheet_amt;
                    return result;
                }
            }

            // Same commit rule as plans: the converted result must be above zero, or the list
            // reports 上传失败 and no order is approved.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdMasterAndDetailList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核单据
                foreach (poUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        //审核门店去掉最后两位
                        branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        // When branch_no is longer than two characters, the branch passed to
                        // ApprovePo drops its last two: 010201 becomes 0102, while a two-character
                        // 01 is passed unchanged. branch_no has to be non-null here because its
                        // Length is read.
                        retModel = ApprovePo(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!retModel.boolReturn)
                        {
                            // Approval failures do not change bResult. Each failure replaces the
                            // previous approveErr, so only the last one remains.
                            result.approveErr = retModel.errmessage;
                        }
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 采购订货审核
        /// </summary>
        /// <param name="branchNo">门店号（已经处理，去掉了后两位）</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {
            // Same result pattern as ApproveJH: the result starts as failed, each check sets its
            // own message, and exceptions are logged and returned as text.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                //判断预定单是否存在
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    // The order must exist in co_t_order_main. The two checks that follow require
                    // it to be unapproved and to have at least one co_t_order_child row with
                    // order_qnty above zero.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断预定单是否已经审核过，审核过返回false
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //判断预定单是否有明细数据，没有明细数据返回错误
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    // An order whose lines all have zero or NULL order_qnty is reported as having
                    // no details.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // Sets approve_date and oper_date to getdate() and writes only the flag and
                // cm_branch. operId is not stored here and is used only by CheckAllOrder. The
                // approve_flag guard makes a second approval affect no row.
                var updateMasterSql = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlText(branchNo), SqlText(sheetNo));

                var lstSql = new List<string> { updateMasterSql };
                // A result of zero from the single-statement transaction is reported as 审核失败.
                var isSuccess = DbHelperSQL.ExecuteSqlTran(lstSql) > 0;
                if (isSuccess)
                {
                    // Runs only after the order update reported success, with the operator and the
                    // order's type label.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购订货单");
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }
        #endregion

        #region 采购收货上传
        /// <summary>
        /// 采购收货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Same check-then-commit flow, writing receipts into ic_t_inout_store_master and
            // ic_t_inout_store_detail. The sheet-number check runs against the same master table.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdMasterAndDetailList = new List<CommandInfo>();
            decimal dec = 0;
            string branchNo = "";
            bi_t_item_infoResult info;
            SaveReturnResult retModel;
            //遍历插入主表和明细
            foreach (piUpdata model in models)
            {
                if (model.master == null || model.master.softid != (decimal)-3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                //验证单据编号
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                // A rejected sheet number returns the checker's Result as is. A null oper_date is
                // sent to the checker as an empty string.
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                dec = 0;
                branchNo = model.master.branch_no;

                //主表数据
                strSql = new StringBuilder();
                // Fixed values live in the SQL text: trans_no 'A', db_no '+', pay_way 'A',
                // approve_flag '0', display_flag '1', discount 1, tax and num columns 0, send_addr
                // empty and invoice_flag '0'.
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,invoice_flag,sale_no,coin_no ");
                strSql.Append( ")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@sale_no,@coin_no)");
                parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					        new SqlParameter("@real_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@pay_date", SqlDbType.DateTime),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
					        new SqlParameter("@jh", SqlDbType.VarChar,40),
                            new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                            new SqlParameter("@coin_no", SqlDbType.VarChar,3)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                // sheet_amt fills both inout_amount and total_amount. ApprovePi later recomputes
                // both from the detail rows.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                // The master's deal_man goes into deal_man through the @sale_man parameter, and
                // sup_no into supcust_no through @cust_no.
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                // The master memo is stored in other1, and jh is always an empty string.
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = "";
                // A blank sale_no becomes "A" and a blank coin_no becomes "RMB".
                parameters[12].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (pi_detail detail in model.detail)
                {
                    info = new BizGoods().GetInfo(detail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // Adds each line's converted sub_amt. The total is compared with the master's
                    // sheet_amt after the last line.
                    dec += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    //明细数据
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,order_qty,vip_price,valid_date,begin_date,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@in_qty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,@order_freeqty,@order_qty,@vip_price,@valid_date,@begin_date,@tax )");
                    parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					        new SqlParameter("@source_price", SqlDbType.Decimal,14),
					        new SqlParameter("@orgi_price", SqlDbType.Decimal,14),
					        new SqlParameter("@real_price", SqlDbType.Decimal,14),
					        new SqlParameter("@cost_price", SqlDbType.Decimal,14),
					        new SqlParameter("@in_qty", SqlDbType.Decimal,14),
					        new SqlParameter("@sale_money", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                            new SqlParameter("@sheet_sort",SqlDbType.Int),
                            new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),
                            new SqlParameter("@discount", SqlDbType.Decimal,14),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                            new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
                            new SqlParameter("@order_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@vip_price", SqlDbType.Decimal,18),
                            new SqlParameter("@valid_date", SqlDbType.DateTime),   
                            new SqlParameter("@begin_date", SqlDbType.DateTime),   
                            new SqlParameter("@tax", SqlDbType.Decimal,8)           
                        };
                    parameters[0].Value = detail.sheet_no;
                    // item_no, barcode and vip_price come from the goods record found for item_id.
                    // The other values come from the uploaded line.
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    // The line's org_prc goes to source_price, orgi_price to orgi_price, real_prc
                    // to valid_price and cost_prc to cost_price. valid_price times in_qty is what
                    // ApprovePi checks sub_amount against.
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.real_prc;
                    parameters[7].Value = detail.cost_prc;
                    // The stored in_qty is the line's sub_qty, while ret_qnty below takes the
                    // line's own in_qty field. The two quantities can therefore differ.
                    parameters[8].Value = detail.sub_qty;
                    parameters[8].Precision = 18; //将精度设置为18位
                    parameters[8].Scale = 4; //小数位设置为4位
                    parameters[9].Value = detail.sub_amt;
                    parameters[10].Value = detail.m_memo;
                    parameters[11].Value = info.barcode;
                    parameters[12].Value = detail.sheet_sort;
                    parameters[13].Value = detail.in_qty;
                    parameters[14].Value = detail.zk_rate;
                    // voucher_no and voucher_sort link the line to a source document, with
                    // voucher_sort stored as voucher_sheet_sort.
                    parameters[15].Value = detail.voucher_no;
                    parameters[16].Value = detail.voucher_sort;
                    parameters[17].Value = detail.order_freeqty;
                    parameters[18].Value = detail.order_qty;
                    parameters[19].Value = info.vip_price;
                    parameters[20].Value = detail.valid_date;
                    parameters[21].Value = detail.begin_date;
                    parameters[22].Value = detail.tax;

                    cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                }
                // Same exact-equality rule as orders. Any mismatch rejects every document in the
                // list before anything is written.
                if (dec != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dec + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdMasterAndDetailList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核单据
                foreach (piUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        //审核门店去掉最后两位
                        branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        // The same two-character trim is applied before ApprovePi: 010201 is
                        // approved as branch 0102.
                        retModel = ApprovePi(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!retModel.boolReturn)
                        {
                            result.approveErr = retModel.errmessage;
                        }
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 采购收货审核
        /// </summary>
        /// <param name="branchNo">门店号（已经处理，去掉了后两位）</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // Approves a receipt with three statements in one transaction: fix detail amounts,
            // recompute master totals from them, then set the flag.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                //判断预定单是否存在
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断预定单是否已经审核过，审核过返回false
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //判断预定单是否有明细数据，没有明细数据返回错误
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    // Requires at least one detail row with in_qty above zero, with NULL counted
                    // as 0.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }


                // Rewrites a detail's sub_amount as valid_price * in_qty only when the two differ
                // by more than 0.05. With valid_price 3.33 and in_qty 3, a stored 9.99 or 10.03 is
                // left alone, while 11.00 (off by 1.01) becomes 9.99.
                var sbUpdateDetail = new StringBuilder();
                sbUpdateDetail.AppendFormat(
                    "update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ",
                    SqlText(sheetNo));
                var updateDetailSql = sbUpdateDetail.ToString();

                //解决当前单条最小值，合计金额不相等导致的单据不能正常审核问题
                var sbUpdateMaster = new StringBuilder();
                // Sets inout_amount and total_amount to the sum of the sheet's detail sub_amount
                // values. This runs after the detail fix, so the master follows the corrected
                // lines.
                sbUpdateMaster.AppendFormat(
                    "update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no ),a.total_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ",
                    SqlText(sheetNo));
                var updateMasterInountAmount = sbUpdateMaster.ToString();

                // The flag is set last because the first two statements filter on approve_flag not
                // being '1'. Setting it earlier would make them skip this sheet.
                var updateStoreMasterSql = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                // The three statements run in this order inside one ExecuteSqlTran call. Success
                // means its result is above zero.
                var lstSql = new List<string> { updateDetailSql, updateMasterInountAmount, updateStoreMasterSql };
                var isSuccess = DbHelperSQL.ExecuteSqlTran(lstSql) > 0;
                if (isSuccess)
                {
                    // Runs only after the three statements succeeded, labelled as a receipt.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购入库验收单");

                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }
        #endregion

        #region 采购退货上传
        /// <summary>
        /// 采购退货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Same flow as PiAdd, and returns are written to the same master and detail tables.
            // trans_no 'F' is what sets them apart from receipts.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdMasterAndDetailList = new List<CommandInfo>();
            decimal dec = 0;
            string branchNo = "";
            bi_t_item_infoResult info;
            SaveReturnResult retModel;
            //遍历插入主表和明细
            foreach (roUpdata model in models)
            {
                if (model.master == null || model.master.softid != (decimal)-3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //验证单据编号
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                // The sheet number is checked against ic_t_inout_store_master, the same table
                // receipts use, so the checker covers both kinds of sheet.
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                dec = 0;
                branchNo = model.master.branch_no;

                //主表数据
                strSql = new StringBuilder();
                // Differs from the receipt master: the memo goes into other2, and approveed_id '0'
                // is written where receipts write invoice_flag.
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,sale_no,coin_no");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@sale_no,@coin_no)");
                parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					        new SqlParameter("@real_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@pay_date", SqlDbType.DateTime),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
					        new SqlParameter("@jh", SqlDbType.VarChar,40),
                            new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                        new SqlParameter("@coin_no", SqlDbType.VarChar,3)

                        };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.m_memo;
                // jh is an empty string, as for receipts. sale_no and coin_no fall back to "A" and
                // "RMB" below.
                parameters[11].Value = "";
                parameters[12].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;

                cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ro_detail detail in model.detail)
                {
                    info = new BizGoods().GetInfo(detail.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // The per-document total that must equal sheet_amt once all lines are read.
                    dec += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    //明细数据
                    strSql = new StringBuilder();
                    // The return detail has no order_qty, vip_price or begin_date columns, and
                    // order_freeqty is the literal 0.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,valid_date,tax");
                    strSql.Append( ")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@valid_date,@tax)");
                    parameters = new[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@item_no", SqlDbType.VarChar,13),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					        new SqlParameter("@org_prc", SqlDbType.Decimal,14),
					        new SqlParameter("@orgi_price", SqlDbType.Decimal,14),
					        new SqlParameter("@real_price", SqlDbType.Decimal,14),
					        new SqlParameter("@cost_price", SqlDbType.Decimal,14),
					        new SqlParameter("@sale_qnty", SqlDbType.Decimal,14),
					        new SqlParameter("@sale_money", SqlDbType.Decimal,14),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                            new SqlParameter("@sheet_sort",SqlDbType.Int),
                            new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),
                            new SqlParameter("@discount", SqlDbType.Decimal,14),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                            new SqlParameter("@valid_date", SqlDbType.DateTime),
                            new SqlParameter("@tax", SqlDbType.Decimal,8)
                        };
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.real_prc;
                    parameters[7].Value = detail.cost_prc;
                    // sub_qty fills both in_qty and ret_qnty. The quantity keeps the declared
                    // parameter settings, with no precision or scale override as in receipts.
                    parameters[8].Value = detail.sub_qty;
                    parameters[9].Value = detail.sub_amt;
                    parameters[10].Value = detail.m_memo;
                    // barcode comes from the goods record rather than from the uploaded line, as
                    // with item_no above.
                    parameters[11].Value = info.barcode;
                    parameters[12].Value = detail.sheet_sort;
                    parameters[13].Value = detail.sub_qty;
                    parameters[14].Value = detail.zk_rate;
                    parameters[15].Value = detail.voucher_no;
                    parameters[16].Value = detail.voucher_sort;
                    parameters[17].Value = detail.valid_date;
                    parameters[18].Value = detail.tax;

                    cmdMasterAndDetailList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                }
                // Exact comparison of the detail sum with sheet_amt. A mismatch returns before the
                // list is committed.
                if (dec != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dec + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdMasterAndDetailList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核单据
                foreach (roUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        //审核门店去掉最后两位
                        branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        // The branch is trimmed by two characters when longer than two, then
                        // passed to ApproveRo with oper_id as the operator.
                        retModel = ApproveRo(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!retModel.boolReturn)
                        {
                            // Only the latest approval failure message is kept. The upload itself
                            // still reports success.
                            result.approveErr = retModel.errmessage;
                        }
                    }
                }

            }
            else
            {
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 采购退货审核
        /// </summary>
        /// <param name="branchNo">门店号（已经处理，去掉了后两位）</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Runs the same checks and the same three statements as ApprovePi on the same tables.
            // It differs only in the logged text and the CheckAllOrder label.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                //判断预定单是否存在
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断预定单是否已经审核过，审核过返回false
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //判断预定单是否有明细数据，没有明细数据返回错误
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    // A return with no detail row whose in_qty is above zero stays unapproved.
                    // in_qty on returns holds the uploaded sub_qty.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // Corrects any line whose sub_amount differs from valid_price * in_qty by more
                // than 0.05, as for receipts.
                var sbUpdateDetail = new StringBuilder();
                sbUpdateDetail.AppendFormat(
                    "update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)>0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ",
                    SqlText(sheetNo));
                var updateDetailSql = sbUpdateDetail.ToString();

                //解决当前单条最小值，合计金额不相等导致的单据不能正常审核问题
                var sbUpdateMaster = new StringBuilder();
                // Master totals are rebuilt from the corrected detail sums before the flag
                // changes.
                sbUpdateMaster.AppendFormat(
                    "update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ",
                    SqlText(sheetNo));
                var updateMasterInoutAmount = sbUpdateMaster.ToString();

                // Approving last keeps the two earlier statements matching this sheet. Its guard
                // leaves an already approved sheet untouched.
                var updateStore = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date =getdate() ,cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                var lstSql = new List<string> { updateDetailSql, updateMasterInoutAmount, updateStore };

                // The three statements share one transaction. A result of zero ends in 审核失败.
                var isSuccess = DbHelperSQL.ExecuteSqlTran(lstSql) > 0;
                if (isSuccess)
                {
                    // Runs only after a successful approval, labelled as a purchase return.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购退货单");

                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }
        #endregion
        #region 采购调整上传
        /// <summary>
        /// 采购调整上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TzAdd(List<piUpdata> models)
        {
            // Not supported here: calling it throws NotSupportedException rather than returning a
            // failed Result, so callers must not route adjustment uploads to this class.
            throw new NotSupportedException("不存在此接口");
        }
        #endregion
        #region 配货收货上传
        /// <summary>
        /// 配货收货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result GspAdd(List<piUpdata> models)
        {
            // Throws in the same way as TzAdd and never returns a Result.
            throw new NotSupportedException("不存在此接口");
        }
        #endregion

        #region 盘点
        /// <summary>
        /// 库存盘点上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JaAdd(List<JaUpdata> models)
        {
            // Stock-count uploads are not handled by this class. The call always ends in
            // NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }
        #endregion

        #region 调拨

        /// <summary>
        /// 兑码期转暂
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            // Throws NotSupportedException. No command is built and nothing is written.
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// 调价保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            // Price-adjustment saves are rejected with NotSupportedException instead of a failed
            // Result.
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// 零售保存提交
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            // Retail saves are rejected the same way. Every call throws NotSupportedException
            // before the list is read.
            throw new NotSupportedException("不存在此接口");
        }
        #endregion

    }
}
