/*
 * Turns uploaded purchasing documents into SQL Server rows and can approve each one afterwards.
 * The documents are purchase plans, purchase orders, receipt notes, quality-check notes, stock-in
 * acceptance notes and purchase returns. Each upload method walks its list of sheets, validates
 * the master, checks the sheet number through the shared qtup helper, and queues parameterized
 * INSERT commands for the master and every detail line (plans and orders also get a
 * sys_t_sheet_change row). The whole list goes to DbHelperSQL.ExecuteSqlTranByUp in one call only
 * after every sheet in the batch has passed its checks, so a failed check returns before anything
 * is written. Sheets whose is_approve is "1" then go to the matching Approve method, which
 * re-checks the sheet in the database, runs its update statements through
 * DbHelperSQL.ExecuteSqlTran and calls CheckAllOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 上传采购相关业务
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// Shared helper used only for the ChkIsSheetNo checks during upload. Its returned Result
        /// replaces the upload method's working Result, which is why each upload method resets
        /// bResult afterwards. The approval methods create their own BizQianTaiShangChuan for
        /// CheckAllOrder instead of using this field.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 采购计划处理

        /// <summary>
        /// 【采购计划单上传】
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // jr is the object returned on every path. It starts as a failure and becomes true
            // only after the batch write reports more than zero.
            Result jr = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            jr.bResult = false;
            // cmdlist collects the commands of every plan in models in order: master insert, that
            // plan's detail inserts, then its sys_t_sheet_change insert, repeated plan by plan.
            var cmdlist = new List<CommandInfo>();

            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master, or any softid other than -32, stops the whole batch. Plans
                // earlier in the list are not written either, because their commands are still
                // only queued.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // ChkIsSheetNo receives the sheet number, the target master table and oper_Date
                // formatted as "yyyy-MM-dd HH:mm:ss". When its bResult is false, its Result is
                // returned unchanged so the caller sees its message.
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "cg_t_plan_master",
                    Convert.ToDateTime(item.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // The successful check left bResult true, so it is set back to false here.
                // Otherwise a later early return, such as for an unknown product, would report
                // success.
                jr.bResult = false;

                //单据的合计金额
                decimal sumTotalAmt = 0;

                #region 提取cg_t_plan_master的保存SQL

                // The plan master insert fixes trans_no to the literal 'JH'; every other column is
                // filled from a parameter.
                strSql = new StringBuilder();
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other3,num1,num2,num3,valid_day)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other3,@num1,@num2,@num3,@valid_day)");
                parameters = new SqlParameter[]{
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
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.branch_no;
                parameters[2].Value = item.master.deal_man;
                parameters[3].Value = item.master.oper_id;
                parameters[4].Value = item.master.oper_Date;

                // approve_flag is always written as "0", so an uploaded plan starts unapproved
                // whatever the client sends. Only ApproveJH later sets it to '1'.
                parameters[5].Value = "0";
                // A null, empty or whitespace-only approve_man is stored as "0"; for example "  "
                // becomes "0", while "1001" is kept as is.
                parameters[6].Value = string.IsNullOrWhiteSpace(item.master.approve_man) ? "0" : item.master.approve_man;
                parameters[7].Value = item.master.other3;
                // Missing num1, num2 and num3 become 0 and a missing valid_day becomes 10, so each
                // of these parameters carries a value.
                parameters[8].Value = item.master.num1 == null ? 0 : item.master.num1;
                parameters[9].Value = item.master.num2 == null ? 0 : item.master.num2;
                parameters[10].Value = item.master.num3 == null ? 0 : item.master.num3;
                parameters[11].Value = item.master.valid_day == null ? 10 : item.master.valid_day;
                // A new SqlParameter array is built for every command, so reassigning the
                // parameters variable for the next command never changes one already queued.
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                // The debug line is written when the command is queued, before execution, so a
                // logged insert does not prove that the row reached the database.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历采购计划单明细

                // Each detail line is validated while the commands are built. One unknown product
                // anywhere in the batch ends the method before execution.
                foreach (var info in item.detail)
                {
                    // GetInfo is called once per line with the uploaded item_no. A record whose
                    // item_subno is null is treated the same as no record at all.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_no);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "采购计划单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_no + " 不存在!";
                        return jr;
                    }

                    #region 提取cg_t_plan_detail的保存SQL

                    // Plan details store item_no and barcode exactly as uploaded. The other upload
                    // methods instead take these from the product record that GetInfo returns.
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,unit_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@unit_no)");
                    parameters = new SqlParameter[]{
							new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
							new SqlParameter("@item_no", SqlDbType.VarChar,13),
							new SqlParameter("@plan_qty", SqlDbType.Decimal,9),
							new SqlParameter("@other1", SqlDbType.VarChar,60),
							new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
							new SqlParameter("@barcode", SqlDbType.VarChar,25),
                            new SqlParameter("@unit_no", SqlDbType.VarChar,10)};

                    // The detail's sheet_no comes from the detail record itself, not from the
                    // master. It joins its master only when the client sends the same number in
                    // both.
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = info.plan_qty;
                    // Precision 14 and scale 4 declare plan_qty as decimal(14,4), which allows
                    // fractional quantities with up to four decimal places, such as 2.5000.
                    parameters[2].Precision = 14;
                    parameters[2].Scale = 4;
                    parameters[3].Value = info.other1;
                    parameters[4].Value = info.unit_factor;
                    parameters[5].Value = info.barcode;
                    parameters[6].Value = info.unit_no;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion

                //插入变更表
                #region 提取sys_t_sheet_change保存SQL
                strSql = new StringBuilder();
                // The change-log row takes the plan's oper_Date as crt_date and oper_id as
                // crt_man. ApproveJH later updates this same row, matched by sheet_no.
                strSql.Append("insert into sys_t_sheet_change(");
                strSql.Append("sheet_no , crt_date , crt_man)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@crt_date,@crt_man)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@crt_date", SqlDbType.DateTime),
					new SqlParameter("@crt_man", SqlDbType.VarChar,4)};
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.oper_Date;
                parameters[2].Value = item.master.oper_id;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[sys_t_sheet_change表]新增 参数：sheet_no " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
            }

            // All queued commands of all plans go in one call. ToIntEx converts the returned
            // value, and only a result above zero counts as success. On any other result errMsg
            // gets the failure text and no plan is approved.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;

                #region 遍历审核
                // Approval runs plan by plan only after the batch write succeeded, so a failed
                // approval does not undo the upload. bResult stays true and only approveErr is
                // set; each later failure overwrites it, so it holds the last message.
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                        // Plans pass the uploaded cm_branch unchanged as the branch. The other
                        // document types derive the branch by trimming branch_no. approve_man,
                        // oper_id and computer_name come from the same master.
                        SaveReturnResult sr1 = ApproveJH(item.master.cm_branch, item.master.sheet_no, item.master.approve_man, item.master.oper_id, item.master.computer_name);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 采购计划审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string approveMan, string operId, string computerName)
        {
            // Mod starts as a failure. Each exit path sets its own errmessage, and boolReturn
            // becomes true only after the approval statements report affected rows.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the plan must exist in cg_t_plan_master. sheetNo passes through
                // SqlEscape because the condition is spliced into SQL text; for example a'b is
                // written as 'a''b'.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // Second check: at least one row must have a null approve_flag or one other than
                // '1'. A zero count means the plan is already approved.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // Third check: at least one detail line must have plan_qty above zero. Lines with
                // a null or zero quantity are not counted, so a plan made up only of zero
                // quantities is rejected as having no details.
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!";

                    return Mod;
                }
                StringBuilder strSql = new StringBuilder();

                // The update sets the approval flag, branch and approver. It rebuilds oper_date
                // from its own date part (style 102, yyyy.mm.dd) joined with the database's
                // current time of day (style 114, hh:mi:ss:mmm). The repeated approve_flag filter
                // means that if the plan was approved after the checks above, this statement
                // changes no row.
                strSql.AppendFormat("update cg_t_plan_master set approve_flag = '1', cm_branch = '{0}', approve_man = '{1}', oper_date =  convert(datetime, convert(varchar, oper_date, 102) + ' ' + convert(varchar, getdate(), 114)) ,approve_date =  getdate()  where sheet_no = '{2}' And isnull(approve_flag,'') <> '1'  ",
                    SqlEscape(branchNo), SqlEscape(approveMan), SqlEscape(sheetNo));
                string strSql1 = strSql.ToString();//更新单据

                // slist holds three statements in this order: the master update, the operator-log
                // insert, then the change-log update. All three go to ExecuteSqlTran together.
                List<string> slist = new List<string>();
                slist.Add(strSql1);

                strSql = new System.Text.StringBuilder();
                // The log row stores approveMan as oper_id, along with computerName, a fixed
                // module name and the sheet number inside the description text.
                strSql.AppendFormat("INSERT INTO sys_t_operator_log(oper_date,oper_id,computer_name,module_name,description,memo)VALUES (");
                strSql.AppendFormat("getdate(),'{0}','{1}','采购计划单','审核单据[{2}]成功！' ,'审核') ", SqlEscape(approveMan), SqlEscape(computerName), SqlEscape(sheetNo));
                slist.Add(strSql.ToString());//插入日志表

                //插入变更表
                strSql = new StringBuilder();
                // app_man is set from approveMan and last_man from operId, while both times come
                // from the database clock.
                strSql.AppendFormat("update sys_t_sheet_change SET app_date=Getdate(),last_date=Getdate(), ");
                strSql.AppendFormat("app_man='{0}' ,last_man='{1}' WHERE sheet_no ='{2}'  ", SqlEscape(approveMan), SqlEscape(operId), SqlEscape(sheetNo));
                slist.Add(strSql.ToString());

                // Any count above zero is taken as success, so this result does not show that each
                // of the three statements affected a row.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    // CheckAllOrder runs only after a successful write and still inside the try.
                    // If it throws, the approval is already stored but the catch leaves boolReturn
                    // false.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, approveMan, "采购计划单");
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from a count query, the write or CheckAllOrder, is logged
                // with this class as its source before its message is returned.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                // The exception's message is returned as the error message.
                Mod.errmessage = e.Message;
            }
            return Mod;
        }
        #endregion

        #region 采购订货处理

        /// <summary>
        /// 【采购订单上传】
        /// </summary>
        /// <returns></returns>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Follows the same flow as JhAdd for purchase orders. It also requires the line
            // amounts of each order to add up to the order's sheet_amt.
            Result jr = new Result();
            StringBuilder strSql = null;
            jr.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master or a softid other than -32 rejects the whole batch before anything
                // is executed.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // The softid and sheet number are logged before the sheet-number check, so
                // rejected orders also leave a trace in the debug log.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // A null oper_date is passed to ChkIsSheetNo as an empty string; otherwise it is
                // formatted as "yyyy-MM-dd HH:mm:ss".
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "co_t_order_main",
                    (item.master.oper_date == null ? "" : Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // Reset after the successful check, so later early returns for unknown products or
                // unequal amounts report failure.
                jr.bResult = false;

                // sumTotalAmt adds up the line amounts of this order only. It starts at zero for
                // each order and is compared with sheet_amt after the line loop.
                decimal sumTotalAmt = 0;

                // branch_no is stored on the order master unchanged. The trimmed form is used only
                // when calling ApprovePo.
                string mDept = item.master.branch_no;

                #region 提取co_t_order_main保存SQL
                strSql = new StringBuilder();
                // The VALUES list mixes parameters with literals: p_sheet_no '', paid_amount 0,
                // trans_no 'P', order_status '0', sale_way 'A', invoice_flag '0', num1 to num3 0,
                // discount 1 and approveed_id '0'.
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,");
                strSql.Append("branch_no,sale_way,invoice_flag,num1,num2,num3,discount,approveed_id,approve_flag,memo,voucher_no");
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,");
                strSql.Append("@valid_date,@oper_date,@total_amount,0,'P','0',@coin_code,");
                strSql.Append("@branch_no,'A','0',0,0,0,1,'0',@approve_flag,@memo,@voucher_no)");
                parameters = new SqlParameter[]{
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
					new SqlParameter("@memo", SqlDbType.VarChar,60),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14)
                    };
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.sup_no;
                // order_man is filled from the master's deal_man field.
                parameters[2].Value = item.master.deal_man;
                parameters[3].Value = item.master.oper_id;
                // A missing valid_date defaults to the web server's current local time plus
                // fifteen days. For example, an order uploaded at 09:30 is valid until 09:30
                // fifteen days later.
                parameters[4].Value = item.master.valid_date == null ? System.DateTime.Now.AddDays(15) : item.master.valid_date;

                parameters[5].Value = item.master.oper_date;

                // total_amount takes the client's sheet_amt as sent. The line loop below must
                // reproduce exactly this figure, or the batch is rejected.
                parameters[6].Value = item.master.sheet_amt; //单据金额
                // A null, empty or whitespace-only coin_code is stored as "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(item.master.coin_code) ? "RMB" : item.master.coin_code;
                parameters[8].Value = mDept;
                // approve_flag is always "0" on upload; only ApprovePo sets it to '1'.
                parameters[9].Value = "0";
                parameters[10].Value = item.master.m_memo;
                parameters[11].Value = item.master.voucher_no;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历采购单明细单
                foreach (var info in item.detail)
                {
                    // Lines are looked up by item_id. The stored item_no and barcode then come
                    // from the product record returned by GetInfo, not from the upload.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_id);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "采购订货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_id + " 不存在!";
                        return jr;
                    }

                    // ToDecimalEx converts sub_amt before it is added to the total, while the same
                    // sub_amt is sent as is for the sub_amount column.
                    sumTotalAmt = sumTotalAmt + UtilityHandler.ToDecimalEx(info.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    // real_qty and num1 to num3 are written as literal zeros; the other line
                    // columns come from parameters.
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@tax_rate)");
                    parameters = new SqlParameter[]{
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
                        new SqlParameter("@sheet_sort", SqlDbType.Int),
                        new SqlParameter("@discount",SqlDbType.Decimal,14),
                        new SqlParameter("@tax_rate",SqlDbType.Decimal,8),
                        };
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = barinfo.item_no;
                    parameters[2].Value = info.unit_no;
                    // unit_factor takes max_pack, source_price takes org_prc and in_price takes
                    // real_prc.
                    parameters[3].Value = info.max_pack;
                    parameters[4].Value = info.org_prc;
                    parameters[5].Value = info.real_prc;
                    //2014-6-14 在这些金额计算中，最好不要有临时变量。不然很容易产生不精确。
                    parameters[6].Value = info.sub_qty;
                    // Precision 18 and scale 4 declare order_qnty as decimal(18,4), so quantities
                    // keep up to four decimal places.
                    parameters[6].Precision = 18;
                    parameters[6].Scale = 4;
                    parameters[7].Value = info.sub_amt;
                    parameters[8].Value = info.m_memo;
                    parameters[9].Value = barinfo.barcode;
                    // sheet_sort keeps the line position as sent, and discount is filled from
                    // zk_rate.
                    parameters[10].Value = info.sheet_sort;
                    parameters[11].Value = info.zk_rate;
                    parameters[12].Value = info.tax_rate;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                //插入变更表
                #region 提取sys_t_sheet_change保存SQL
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_sheet_change(");
                strSql.Append("sheet_no , crt_date , crt_man)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@crt_date,@crt_man)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@crt_date", SqlDbType.DateTime),
					new SqlParameter("@crt_man", SqlDbType.VarChar,4)};
                // The order's change-log row records oper_date and oper_id; ApprovePo later
                // updates it by sheet_no.
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.oper_date;
                parameters[2].Value = item.master.oper_id;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[sys_t_sheet_change表]新增 参数：sheet_no " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                // This is an exact decimal comparison. Lines of 10.00 and 5.50 add up to 15.50,
                // which equals a sheet_amt of 15.5 because decimal equality ignores trailing
                // zeros; a sheet_amt of 15.49 is rejected. The order's commands are already
                // queued, but the early return means no command of the batch is executed.
                if (sumTotalAmt != item.master.sheet_amt)
                {
                    jr.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + sumTotalAmt + "," + item.master.sheet_amt;
                    return jr;
                }
            }

            // The whole batch is written in one call, and only a converted result above zero
            // counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;

                #region 遍历审核
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // The branch passed to approval drops the last two characters of branch_no
                        // when it is longer than two. For example, "000101" becomes "0001", while
                        // "01" is kept as "01".
                        string mBranch = (item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no);
                        // ApprovePo uses the order's oper_id both for the log and for the
                        // change-log approver, together with the uploaded computer_name.
                        SaveReturnResult sr1 = ApprovePo(mBranch, item.master.sheet_no, item.master.oper_id, item.master.computer_name);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 采购订货审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId, string computerName)
        {
            // Mod reports failure unless the checks pass and ExecuteSqlTran returns a count above
            // zero.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The order must exist in co_t_order_main; the escaped sheet number is spliced
                // into the condition text.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // A zero count of rows whose approve_flag is null or other than '1' means the
                // order was already approved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // The order needs at least one line with order_qnty above zero; null quantities
                // count as zero.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Mod;
                }
                // approve_date and oper_date both take the database's current time, and cm_branch
                // gets the passed branch. The approve_flag filter makes the update change nothing
                // if the order was approved in the meantime.
                string strSql = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> slist = new List<string>();
                slist.Add(strSql);

                StringBuilder spSql = new System.Text.StringBuilder();
                spSql.AppendFormat("INSERT INTO sys_t_operator_log(oper_date,oper_id,computer_name,module_name,description,memo)VALUES (");
                // The operator log stores operId as oper_id, along with computerName and the sheet
                // number in the description.
                spSql.AppendFormat("getdate(),'{0}','{1}','采购订货单','审核单据[{2}]成功！' ,'审核') ", SqlEscape(operId), SqlEscape(computerName), SqlEscape(sheetNo));
                slist.Add(spSql.ToString());

                //插入变更表
                spSql = new StringBuilder();
                spSql.AppendFormat("update sys_t_sheet_change SET app_date=Getdate(),last_date=Getdate(), ");
                // Both app_man and last_man are set to operId, because this method receives no
                // separate approver.
                spSql.AppendFormat("app_man='{0}' ,last_man='{1}' WHERE sheet_no ='{2}'  ", SqlEscape(operId), SqlEscape(operId), SqlEscape(sheetNo));
                slist.Add(spSql.ToString());

                // Master update, log insert and change-log update go together in this order, and a
                // count above zero counts as success.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    // The order-completion check runs after the write and inside the try, so an
                    // exception there turns the returned result into a failure.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购订货单");
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // The exception is logged with this class as its source, and its message becomes
                // errmessage.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                Mod.errmessage = e.Message;
            }
            return Mod;
        }
        #endregion

        #region 收货单上传

        /// <summary>
        /// 【收货单上传】
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TzAdd(List<piUpdata> models)
        {
            // Receipt notes follow the same queue-then-write flow as PoAdd, with the same amount
            // check per sheet.
            Result jr = new Result();
            StringBuilder strSql = null;
            jr.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master or a softid other than -32 rejects the batch before any command
                // runs.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // Logs softid and sheet number before the sheet-number check runs.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // ChkIsSheetNo gets an empty string for a null oper_date, otherwise the formatted
                // date and time.
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    (item.master.oper_date == null ? "" : Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // Reset so that any later early return in this iteration reports failure.
                jr.bResult = false;

                // Per-sheet running total of line amounts, compared with sheet_amt after the line
                // loop.
                decimal sumTotalAmt = 0;

                // branch_no is stored unchanged; only the approval call uses the trimmed form.
                string mDept = item.master.branch_no;

                #region 提取tz_t_master保存SQL

                strSql = new StringBuilder();
                // The literal values are trans_no 'A', db_no '+', pay_way 'A', approve_flag '0',
                // display_flag '1', coin_no 'RMB', tax_amount 0, discount 1, approve_man '0', num1
                // to num3 0, send_addr '' and invoice_flag '0'.
                strSql.Append("INSERT INTO tz_t_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,invoice_flag,sale_no ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1','RMB',0,1,'0',0,0,0,'',@jh,'0',@sale_no)");
                parameters = new SqlParameter[]{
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
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1)};
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.voucher_no;
                parameters[2].Value = mDept;
                // supcust_no is filled from the master's sup_no through the @cust_no parameter.
                parameters[3].Value = item.master.sup_no;
                // inout_amount and total_amount both start as the client's sheet_amt. ApproveTz
                // later recomputes both from the detail lines.
                parameters[4].Value = item.master.sheet_amt;
                parameters[5].Value = item.master.sheet_amt;
                parameters[6].Value = item.master.oper_id;
                // deal_man fills the @sale_man parameter, which is stored in the deal_man column.
                parameters[7].Value = item.master.deal_man;
                parameters[8].Value = item.master.oper_date;
                parameters[9].Value = item.master.pay_date;
                parameters[10].Value = item.master.m_memo;
                // jh is always written as an empty string.
                parameters[11].Value = "";
                // A blank sale_no becomes "A"; the parameter is declared with a length of one
                // character.
                parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[tz_t_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历采购收货明细单
                foreach (var info in item.detail)
                {
                    // Looks up each line's product by item_id. A null record or a null item_subno
                    // rejects the whole batch.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_id);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_id + " 不存在!";
                        return jr;
                    }

                    // Adds the converted line amount to this sheet's total for the check after the
                    // loop.
                    sumTotalAmt = sumTotalAmt + UtilityHandler.ToDecimalEx(info.sub_amt);

                    #region 提取tz_t_detail 保存SQL

                    strSql = new StringBuilder();
                    // is_tax is fixed to '0' and num1 to num3 to 0; the other line columns come
                    // from parameters.
                    strSql.Append("INSERT INTO tz_t_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,order_qty,vip_price,valid_date,begin_date,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@in_qty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,@order_freeqty,@order_qty,@vip_price,@valid_date,@begin_date,@tax )");
                    parameters = new SqlParameter[]{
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
					new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),//退货数量
					new SqlParameter("@discount", SqlDbType.Decimal,14),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14), //凭证号
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int), //凭证行
					new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					new SqlParameter("@order_qty", SqlDbType.Decimal, 14),//订货数量
					new SqlParameter("@vip_price", SqlDbType.Decimal,18),//零售价
                    new SqlParameter("@valid_date", SqlDbType.DateTime), //有效期至
					new SqlParameter("@begin_date", SqlDbType.DateTime), //有效期起
					new SqlParameter("@tax",SqlDbType.Decimal,8)
                    };
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = barinfo.item_no;
                    parameters[2].Value = info.unit_no;
                    // unit_factor takes max_pack, source_price takes org_prc, orgi_price takes
                    // orgi_price, valid_price takes real_prc and cost_price takes cost_prc.
                    parameters[3].Value = info.max_pack;
                    parameters[4].Value = info.org_prc;
                    parameters[5].Value = info.orgi_price;
                    parameters[6].Value = info.real_prc;
                    parameters[7].Value = info.cost_prc;
                    //2014-6-14 在这些金额计算中，最好不要有临时变量。不然很容易产生不精确。
                    parameters[8].Value = info.sub_qty;
                    // Precision 18 and scale 4 declare the in_qty column value, taken from
                    // sub_qty, as decimal(18,4).
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    // sub_amount takes sub_amt here. During approval it is replaced by valid_price
                    // times in_qty when the two differ by more than 0.05.
                    parameters[9].Value = info.sub_amt;
                    parameters[10].Value = info.m_memo;
                    parameters[11].Value = barinfo.barcode;
                    parameters[12].Value = info.sheet_sort;
                    //  已到货数量（用于退货计算退货计划）和订货数量（用于退货计算退货计划）
                    parameters[13].Value = info.in_qty;
                    parameters[14].Value = info.zk_rate;

                    parameters[15].Value = info.voucher_no;
                    // voucher_sort fills voucher_sheet_sort, tying the line to a line of the
                    // voucher named by voucher_no.
                    parameters[16].Value = info.voucher_sort;
                    parameters[17].Value = info.order_freeqty;
                    parameters[18].Value = info.order_qty;
                    // The retail vip_price comes from the product record, not from the upload.
                    parameters[19].Value = barinfo.vip_price;
                    // The valid_date and begin_date of the line are stored as sent.
                    parameters[20].Value = info.valid_date;
                    parameters[21].Value = info.begin_date;
                    parameters[22].Value = info.tax;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion

                // The per-sheet amount check must match exactly; any difference rejects the whole
                // batch before execution.
                if (sumTotalAmt != item.master.sheet_amt)
                {
                    jr.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + sumTotalAmt + "," + item.master.sheet_amt;
                    return jr;
                }
            }
            // Writes all receipt commands in one call and approves flagged sheets only when the
            // result is above zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;
                #region 遍历审核
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Drops the last two characters of branch_no when it is longer than two;
                        // for example, "000202" becomes "0002".
                        string mBranch = (item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no);
                        // ApproveTz takes no computer name because it writes no operator-log row.
                        SaveReturnResult sr1 = ApproveTz(mBranch, item.master.sheet_no, item.master.oper_id);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 收货单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveTz(string branchNo, string sheetNo, string operId)
        {
            // Mod holds the outcome; boolReturn is true only when the three statements report a
            // count above zero.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核收货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The receipt must exist in tz_t_master.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // A zero count of not-yet-approved rows means the receipt was already approved.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // The receipt must have at least one detail line with in_qty above zero.
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Mod;
                }

                StringBuilder strSql = new StringBuilder();
                //保证 inout_amount 金额与明细一致
                strSql.AppendFormat(" update b SET b.sub_amount=b.valid_price*b.in_qty FROM tz_t_master a,tz_t_detail b ");
                strSql.AppendFormat(" WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 ");
                strSql.AppendFormat(" AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql1 = strSql.ToString();

                strSql = new StringBuilder();
                // Sets inout_amount and total_amount to the sum of the line amounts. This runs
                // after the first statement, so it sums the corrected values. The checks above
                // ensure there is at least one line, so the SUM has rows to add.
                strSql.AppendFormat(" update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM tz_t_detail b WHERE b.sheet_no=a.sheet_no ),");
                strSql.AppendFormat(" a.total_amount=( SELECT sum(b.sub_amount) FROM tz_t_detail b WHERE b.sheet_no =a.sheet_no)");
                strSql.AppendFormat(" FROM tz_t_master a  ");
                strSql.AppendFormat(" WHERE isnull(a.approve_flag,'')<> '1' ");
                strSql.AppendFormat(" AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql2 = strSql.ToString();

                // The flag update must come last. The two statements before it only match rows
                // whose approve_flag is not '1', so they would change nothing once the flag is
                // set.
                string strSql3 = string.Format("update tz_t_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> slist = new List<string>();
                slist.Add(strSql1);
                slist.Add(strSql2);
                slist.Add(strSql3);

                // The three statements run in list order, and a count above zero is taken as
                // success.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    //2014-5-15 在后台决定订单完成度 他们把逻辑搞错了，需要重新计算订单的完成度。
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "收货单");
                    // boolReturn is set only after CheckAllOrder returns, so an exception there
                    // leaves the result as a failure.
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Logs the exception with this class as source, then returns its message.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                Mod.errmessage = e.Message;
            }
            return Mod;
        }
        #endregion

        #region 采购-质量验收单上传

        /// <summary>
        /// 【采购-质量验收单上传】
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result GspAdd(List<piUpdata> models)
        {
            // Quality-check notes use the receipt-note layout, written to the gsp_t_check tables,
            // with the same batch-level checks.
            Result jr = new Result();
            StringBuilder strSql = null;
            jr.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master or a softid other than -32 ends the upload before any write.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // Debug trace of softid and sheet number, written before the duplicate check.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // The date part sent to ChkIsSheetNo is empty when oper_date is null.
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    (item.master.oper_date == null ? "" : Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // Clears the success flag left by the sheet-number check.
                jr.bResult = false;

                // The running line total for this sheet alone.
                decimal sumTotalAmt = 0;

                // The master keeps the full branch_no; the trimmed value is only for approval.
                string mDept = item.master.branch_no;

                #region 提取gsp_t_check_master保存SQL

                strSql = new StringBuilder();
                // Uses the same fixed literals as the receipt master, including approve_flag '0'
                // and coin_no 'RMB'.
                strSql.Append("INSERT INTO gsp_t_check_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,invoice_flag,sale_no ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1','RMB',0,1,'0',0,0,0,'',@jh,'0',@sale_no)");
                parameters = new SqlParameter[]{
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
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1)};
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.voucher_no;
                parameters[2].Value = mDept;
                parameters[3].Value = item.master.sup_no;
                // Both stored totals start from sheet_amt until ApproveGsp recalculates them from
                // the lines.
                parameters[4].Value = item.master.sheet_amt;
                parameters[5].Value = item.master.sheet_amt;
                parameters[6].Value = item.master.oper_id;
                parameters[7].Value = item.master.deal_man;
                parameters[8].Value = item.master.oper_date;
                parameters[9].Value = item.master.pay_date;
                parameters[10].Value = item.master.m_memo;
                // jh is always written as an empty string.
                parameters[11].Value = "";
                // A blank sale_no becomes "A".
                parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[gsp_t_check_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历质量验收明细单
                foreach (var info in item.detail)
                {
                    // The product lookup is by item_id; a missing product ends the upload with
                    // this sheet number in the message.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_id);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_id + " 不存在!";
                        return jr;
                    }

                    // Adds the converted line amount to the running total.
                    sumTotalAmt = sumTotalAmt + UtilityHandler.ToDecimalEx(info.sub_amt);

                    #region 提取gsp_t_check_detail 保存SQL

                    strSql = new StringBuilder();
                    // Same line columns as the receipt detail; is_tax is fixed to '0' and num1 to
                    // num3 to 0.
                    strSql.Append("INSERT INTO gsp_t_check_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,order_qty,vip_price,valid_date,begin_date,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@in_qty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,@order_freeqty,@order_qty,@vip_price,@valid_date,@begin_date,@tax )");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),//退货数量
                    new SqlParameter("@discount", SqlDbType.Decimal,14),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14), //凭证号
                    new SqlParameter("@voucher_sheet_sort", SqlDbType.Int), //凭证行
                    new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
                    new SqlParameter("@order_qty", SqlDbType.Decimal, 14),//订货数量
                    new SqlParameter("@vip_price", SqlDbType.Decimal,18),//零售价
                    new SqlParameter("@valid_date", SqlDbType.DateTime), //有效期至
                    new SqlParameter("@begin_date", SqlDbType.DateTime), //有效期起
                    new SqlParameter("@tax",SqlDbType.Decimal,8)
                    };
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = barinfo.item_no;
                    parameters[2].Value = info.unit_no;
                    parameters[3].Value = info.max_pack;
                    parameters[4].Value = info.org_prc;
                    parameters[5].Value = info.orgi_price;
                    parameters[6].Value = info.real_prc;
                    parameters[7].Value = info.cost_prc;
                    parameters[8].Value = info.sub_qty;
                    // Precision 18 and scale 4 give in_qty four decimal places.
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    // sub_amount as uploaded; ApproveGsp corrects it when it differs from
                    // valid_price times in_qty by more than 0.05.
                    parameters[9].Value = info.sub_amt;
                    parameters[10].Value = info.m_memo;
                    parameters[11].Value = barinfo.barcode;
                    parameters[12].Value = info.sheet_sort;
                    // ret_qnty is filled from the line's in_qty value, while the in_qty column
                    // takes sub_qty.
                    parameters[13].Value = info.in_qty;
                    parameters[14].Value = info.zk_rate;
                    parameters[15].Value = info.voucher_no;
                    parameters[16].Value = info.voucher_sort;
                    parameters[17].Value = info.order_freeqty;
                    parameters[18].Value = info.order_qty;
                    // The retail price is taken from the product record returned by GetInfo.
                    parameters[19].Value = barinfo.vip_price;
                    parameters[20].Value = info.valid_date;
                    parameters[21].Value = info.begin_date;
                    parameters[22].Value = info.tax;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[gsp_t_check_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion

                // Any mismatch between the line total and sheet_amt rejects the whole batch.
                if (sumTotalAmt != item.master.sheet_amt)
                {
                    jr.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + sumTotalAmt + "," + item.master.sheet_amt;
                    return jr;
                }
            }
            // One call writes the whole batch; approval follows only on a result above zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;
                #region 遍历审核
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // The approval branch is branch_no without its last two characters when it
                        // is longer than two.
                        string mBranch = (item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no);
                        // ApproveGsp runs per flagged sheet, and each failure overwrites
                        // approveErr.
                        SaveReturnResult sr1 = ApproveGsp(mBranch, item.master.sheet_no, item.master.oper_id);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 采购-质量验收单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveGsp(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure; each exit path replaces errmessage.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The quality-check note must exist in gsp_t_check_master.
                if (DbHelperSQL.GetCount("gsp_t_check_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // The note is rejected if no row with an unset or non-'1' approve_flag remains.
                if (DbHelperSQL.GetCount("gsp_t_check_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // The note needs a detail line with in_qty above zero.
                if (DbHelperSQL.GetCount("gsp_t_check_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Mod;
                }

                StringBuilder strSql = new StringBuilder();
                //保证 inout_amount 金额与明细一致
                strSql.AppendFormat(" update b SET b.sub_amount=b.valid_price*b.in_qty FROM gsp_t_check_master a,gsp_t_check_detail b ");
                strSql.AppendFormat(" WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 ");
                strSql.AppendFormat(" AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql1 = strSql.ToString();

                strSql = new StringBuilder();
                // Recomputes both master totals from the possibly corrected line amounts.
                strSql.AppendFormat(" update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM gsp_t_check_detail b WHERE b.sheet_no=a.sheet_no ),");
                strSql.AppendFormat(" a.total_amount=( SELECT sum(b.sub_amount) FROM gsp_t_check_detail b WHERE b.sheet_no =a.sheet_no)");
                strSql.AppendFormat(" FROM gsp_t_check_master a  ");
                strSql.AppendFormat(" WHERE isnull(a.approve_flag,'')<> '1' ");
                strSql.AppendFormat(" AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql2 = strSql.ToString();

                // Sets the approval flag last, because the earlier statements filter on the flag
                // not being '1'.
                string strSql3 = string.Format("update gsp_t_check_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> slist = new List<string>();
                slist.Add(strSql1);
                slist.Add(strSql2);
                slist.Add(strSql3);

                // A count above zero from the three statements counts as success.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    //2014-5-15 在后台决定订单完成度 他们把逻辑搞错了，需要重新计算订单的完成度。
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "质量验收单");
                    // Success is recorded only after CheckAllOrder returns without throwing.
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Logs the exception, and its message becomes errmessage.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                Mod.errmessage = e.Message;
            }
            return Mod;
        }
        #endregion

        #region 采购-入库验收单上传

        /// <summary>
        /// 【采购-入库验收单上传】
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Stock-in acceptance notes go into ic_t_inout_store_master and
            // ic_t_inout_store_detail, with the same checks and batch write as the other upload
            // methods.
            Result jr = new Result();
            StringBuilder strSql = null;
            jr.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master or a softid other than -32 rejects the batch before execution.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // Records softid and sheet number before the duplicate check.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // A null oper_date becomes an empty string for ChkIsSheetNo.
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    (item.master.oper_date == null ? "" : Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // Makes later early returns in this iteration report failure.
                jr.bResult = false;

                // Running total of this sheet's line amounts.
                decimal sumTotalAmt = 0;

                // branch_no is stored unchanged; the approval call trims it.
                string mDept = item.master.branch_no;

                #region 提取ic_t_inout_storePO保存SQL

                strSql = new StringBuilder();
                // Unlike the receipt master, this insert also writes other2, gsp_no and
                // invoice_flag from the upload, and coin_no from a parameter.
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,sale_no,other2,gsp_no,invoice_flag,coin_no ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@sale_no,@other2,@gsp_no,@invoice_flag,@coin_no)");
                parameters = new SqlParameter[]{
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
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                    new SqlParameter("@other2", SqlDbType.VarChar,60),
                    new SqlParameter("@gsp_no", SqlDbType.VarChar,20),
                    new SqlParameter("@invoice_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                };
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.voucher_no;
                parameters[2].Value = mDept;
                parameters[3].Value = item.master.sup_no;
                // inout_amount and total_amount both start as sheet_amt until ApprovePi sums the
                // lines.
                parameters[4].Value = item.master.sheet_amt;
                parameters[5].Value = item.master.sheet_amt;
                parameters[6].Value = item.master.oper_id;
                parameters[7].Value = item.master.deal_man;
                parameters[8].Value = item.master.oper_date;
                parameters[9].Value = item.master.pay_date;
                parameters[10].Value = item.master.m_memo;
                // jh is always an empty string.
                parameters[11].Value = "";
                // A blank sale_no is stored as "A".
                parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no;
                parameters[13].Value = item.master.other2;
                parameters[14].Value = item.master.gsp_no;
                // invoice_flag is stored as sent, with no default.
                parameters[15].Value = item.master.invoice_flag;
                // A blank coin_no is stored as "RMB".
                parameters[16].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历入库验收明细单
                foreach (var info in item.detail)
                {
                    // Looks up the product by item_id; item_no, barcode and vip_price are later
                    // taken from the record returned here.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_id);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_id + " 不存在!";
                        return jr;
                    }

                    // Adds the converted line amount for the per-sheet check.
                    sumTotalAmt = sumTotalAmt + UtilityHandler.ToDecimalEx(info.sub_amt);

                    #region 提取ic_t_inout_storePOD保存插入数据库的SQL

                    strSql = new StringBuilder();
                    // Besides the receipt columns, this insert writes batch_no, birth_date and
                    // detail_id.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,batch_no,vip_price,valid_date,birth_date,tax,detail_id");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@in_qty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,@order_freeqty,@batch_no,@vip_price,@valid_date,@birth_date,@tax,@detail_id )");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),//退货数量
                    new SqlParameter("@discount", SqlDbType.Decimal,14),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14), //凭证号
                    new SqlParameter("@voucher_sheet_sort", SqlDbType.Int), //凭证行
                    new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
                    new SqlParameter("@batch_no", SqlDbType.VarChar,20),
                    new SqlParameter("@vip_price", SqlDbType.Decimal,18),//零售价
                    new SqlParameter("@valid_date", SqlDbType.DateTime), //有效期至
                    new SqlParameter("@birth_date", SqlDbType.DateTime), //有效期起
                    new SqlParameter("@tax",SqlDbType.Decimal,8),
                    new SqlParameter("@detail_id", SqlDbType.Int)
                    };
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = barinfo.item_no;
                    parameters[2].Value = info.unit_no;
                    parameters[3].Value = info.max_pack;
                    parameters[4].Value = info.org_prc;
                    parameters[5].Value = info.orgi_price;
                    parameters[6].Value = info.real_prc;
                    parameters[7].Value = info.cost_prc;
                    //2014-6-14 在这些金额计算中，最好不要有临时变量。不然很容易产生不精确。
                    parameters[8].Value = info.sub_qty;
                    // Precision 18 and scale 4 declare the quantity as decimal(18,4).
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    // sub_amount as uploaded; ApprovePi may later replace it with valid_price
                    // times in_qty.
                    parameters[9].Value = info.sub_amt;
                    parameters[10].Value = info.m_memo;
                    parameters[11].Value = barinfo.barcode;
                    parameters[12].Value = info.sheet_sort;
                    //  已到货数量（用于退货计算退货计划）和订货数量（用于退货计算退货计划）
                    parameters[13].Value = info.in_qty;
                    parameters[14].Value = info.zk_rate;

                    parameters[15].Value = info.voucher_no;
                    parameters[16].Value = info.voucher_sort;
                    parameters[17].Value = info.order_freeqty;
                    // The line's batch_no is stored as sent.
                    parameters[18].Value = info.batch_no;
                    parameters[19].Value = barinfo.vip_price;
                    parameters[20].Value = info.valid_date;
                    // birth_date is filled from the line's begin_date.
                    parameters[21].Value = info.begin_date;
                    parameters[22].Value = info.tax;
                    // detail_id repeats sheet_sort, so both carry the same line position.
                    parameters[23].Value = info.sheet_sort;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion

                // The sum of the line amounts must equal sheet_amt exactly, or nothing in the
                // batch is written.
                if (sumTotalAmt != item.master.sheet_amt)
                {
                    jr.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + sumTotalAmt + "," + item.master.sheet_amt;
                    return jr;
                }
            }
            // A single call writes every queued command; flagged sheets are approved afterwards.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;
                #region 遍历审核
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // For example, "000303" is passed to approval as "0003"; values of two
                        // characters or fewer are passed unchanged.
                        string mBranch = (item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no);
                        // Calls ApprovePi for each flagged sheet and keeps only the last failure
                        // message.
                        SaveReturnResult sr1 = ApprovePi(mBranch, item.master.sheet_no, item.master.oper_id);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 采购-入库验收单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // Mod reports failure unless the three statements succeed.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The note must exist in ic_t_inout_store_master.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // A zero count of unapproved rows means the note was already approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // The note needs at least one detail line with in_qty above zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Mod;
                }

                StringBuilder strSql = new StringBuilder();
                //保证 inout_amount 金额与明细一致
                strSql.AppendFormat(" update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b ");
                strSql.AppendFormat(" WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 ");
                strSql.AppendFormat(" AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql1 = strSql.ToString();

                strSql = new StringBuilder();
                // Sets both master totals to the sum of the line amounts after the correction
                // above.
                strSql.AppendFormat(" update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no ),");
                strSql.AppendFormat(" a.total_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no)");
                strSql.AppendFormat(" FROM ic_t_inout_store_master a  ");
                strSql.AppendFormat(" WHERE isnull(a.approve_flag,'')<> '1' ");
                strSql.AppendFormat(" AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string strSql2 = strSql.ToString();

                // The approval flag is set last so the two earlier statements still match the
                // unapproved row.
                string strSql3 = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> slist = new List<string>();
                slist.Add(strSql1);
                slist.Add(strSql2);
                slist.Add(strSql3);

                // The three statements run in list order, and a count above zero is success.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    //2014-5-15 在后台决定订单完成度 他们把逻辑搞错了，需要重新计算订单的完成度。
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购入库验收单");
                    // Success is set only once CheckAllOrder has returned.
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Logs the exception with this class as source.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                // The exception's message is returned to the caller as the error message.
                Mod.errmessage = e.Message;
            }
            return Mod;
        }
        #endregion

        #region 采购-采购退货单上传

        /// <summary>
        /// 【采购-采购退货单上传】
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Purchase returns go into the same ic_t_inout_store tables as stock-in notes, but
            // with trans_no 'F' and their own column mapping.
            Result jr = new Result();
            StringBuilder strSql = null;
            jr.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            foreach (var item in models)
            {
                #region 检查单据是否上传过
                // A null master or a softid other than -32 stops the batch before execution.
                if (item.master == null || item.master.softid != -32)
                {
                    jr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return jr;
                }
                // The return is checked against ic_t_inout_store_master; a null oper_date is sent
                // as an empty string.
                jr = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    (item.master.oper_date == null ? "" : Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!jr.bResult)
                {
                    return jr;
                }
                #endregion

                // Clears the success flag from the sheet-number check.
                jr.bResult = false;

                // Running total for the per-return amount check.
                decimal sumTotalAmt = 0;

                // The master keeps branch_no unchanged; approval gets the trimmed value.
                string mDept = item.master.branch_no;

                #region 提取ic_t_inout_returnPO保存SQL

                strSql = new StringBuilder();
                // This column list writes other2 where the stock-in insert writes other1, and adds
                // approveed_id '0' and coin_no.
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,sale_no,coin_no");
                strSql.Append(")VALUES(");
                // trans_no 'F' distinguishes these rows from stock-in notes, which use 'A' in the
                // same table; db_no is still '+'.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@sale_no,@coin_no)");
                parameters = new SqlParameter[]{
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
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                };
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.voucher_no;
                parameters[2].Value = mDept;
                parameters[3].Value = item.master.sup_no;
                parameters[4].Value = item.master.sheet_amt;
                parameters[5].Value = item.master.sheet_amt;
                parameters[6].Value = item.master.oper_id;
                parameters[7].Value = item.master.deal_man;
                parameters[8].Value = item.master.oper_date;
                parameters[9].Value = item.master.pay_date;
                // m_memo is bound to @other1 but lands in the other2 column, because that is the
                // column in this position.
                parameters[10].Value = item.master.m_memo;
                parameters[11].Value = "";
                // A blank sale_no becomes "A".
                parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no;
                // A blank coin_no becomes "RMB".
                parameters[13].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;
                cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 遍历采购退货明细单
                foreach (var info in item.detail)
                {
                    // Each return line must name a product GetInfo can find, with a non-null
                    // item_subno.
                    bi_t_item_infoResult barinfo = new BizGoods().GetInfo(info.item_id);
                    if (barinfo == null || barinfo.item_subno == null)
                    {
                        jr.errMsg = "采购退货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + info.item_id + " 不存在!";
                        return jr;
                    }

                    // Adds the converted line amount to the return's total.
                    sumTotalAmt = sumTotalAmt + UtilityHandler.ToDecimalEx(info.sub_amt);

                    #region 提取ic_t_inout_returnPO保存数据库的SQL

                    // order_freeqty is written as a literal 0, and there are no batch, birth-date
                    // or detail-id columns for returns.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,valid_date,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@valid_date,@tax)");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),//退货数量
                    new SqlParameter("@discount", SqlDbType.Decimal,14),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14), //凭证号
                    new SqlParameter("@voucher_sheet_sort", SqlDbType.Int), //凭证行
                    new SqlParameter("@valid_date", SqlDbType.DateTime),
                    new SqlParameter("@tax",SqlDbType.Decimal,8)
                    };
                    parameters[0].Value = info.sheet_no;
                    parameters[1].Value = barinfo.item_no;
                    parameters[2].Value = info.unit_no;
                    parameters[3].Value = info.max_pack;
                    parameters[4].Value = info.org_prc;
                    parameters[5].Value = info.orgi_price;
                    parameters[6].Value = info.real_prc;
                    parameters[7].Value = info.cost_prc;
                    //2014-6-14 在这些金额计算中，最好不要有临时变量。不然很容易产生不精确。
                    parameters[8].Value = info.sub_qty;
                    // sub_amount as uploaded; ApproveRo may recalculate it.
                    parameters[9].Value = info.sub_amt;
                    parameters[10].Value = info.m_memo;
                    parameters[11].Value = barinfo.barcode;
                    parameters[12].Value = info.sheet_sort;
                    // 退货数量
                    parameters[13].Value = info.sub_qty;
                    // discount takes zk_rate.
                    parameters[14].Value = info.zk_rate;

                    parameters[15].Value = info.voucher_no;
                    parameters[16].Value = info.voucher_sort;
                    // Only valid_date is stored for returns; there is no begin date.
                    parameters[17].Value = info.valid_date;
                    parameters[18].Value = info.tax;
                    cmdlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion

                // Exact comparison of the line total with sheet_amt; a mismatch ends the upload
                // before any write.
                if (sumTotalAmt != item.master.sheet_amt)
                {
                    jr.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + sumTotalAmt + "," + item.master.sheet_amt;
                    return jr;
                }
            }

            // Writes every return in one call; approval only follows a result above zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdlist)) > 0)
            {
                jr.errMsg = "上传成功！";
                jr.bResult = true;
                #region 遍历审核
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // The approval branch drops the final two characters of a branch_no longer
                        // than two.
                        string mBranch = (item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no);
                        // Each flagged return is approved separately, and approveErr keeps the
                        // last failure.
                        SaveReturnResult sr1 = ApproveRo(mBranch, item.master.sheet_no, item.master.oper_id);
                        if (!sr1.boolReturn)
                        {
                            jr.approveErr = sr1.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                jr.errMsg = "上传失败！";
            }
            return jr;
        }

        /// <summary>
        /// 采购退单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure; only a positive write count sets boolReturn.
            SaveReturnResult Mod = new SaveReturnResult();
            Mod.boolReturn = false;
            Mod.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The return must exist in ic_t_inout_store_master; the sheet number alone is
                // matched, not trans_no.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return Mod;
                }
                // A zero count of unapproved rows means the return was already approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'"
                    , SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return Mod;
                }
                // A return needs a detail line with in_qty above zero; uploads store the returned
                // quantity in in_qty.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlEscape(sheetNo))) == 0)
                {
                    Mod.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Mod;
                }

                StringBuilder strSql = new StringBuilder();
                //保证 inout_amount 金额与明细一致
                strSql.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b ");
                strSql.AppendFormat("WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)>0.05 ");
                strSql.AppendFormat("AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ", SqlEscape(sheetNo));
                string strSql1 = strSql.ToString();

                strSql = new StringBuilder();
                // Sets both master totals to the sum of the line amounts, after the correction.
                strSql.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b ");
                strSql.AppendFormat("WHERE b.sheet_no=a.sheet_no),");
                strSql.AppendFormat("a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) ");
                strSql.AppendFormat(" FROM ic_t_inout_store_master a ");
                strSql.AppendFormat("WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", SqlEscape(sheetNo));
                string strSql2 = strSql.ToString();

                // The flag update must come last, or the two earlier statements would no longer
                // match the row.
                string strSql3 = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date =getdate() ,cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> slist = new List<string>();
                slist.Add(strSql1);
                slist.Add(strSql2);
                slist.Add(strSql3);

                // The three statements run in this order; a count above zero counts as success.
                bool b = DbHelperSQL.ExecuteSqlTran(slist) > 0;
                if (b)
                {
                    //2014-5-15 在后台决定订单完成度 他们把逻辑搞错了，需要重新计算订单的完成度。
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购退货单");
                    // Success is recorded only after CheckAllOrder returns.
                    Mod.boolReturn = true;
                    Mod.errmessage = "审核成功!";
                }
                else
                {
                    Mod.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // Logs the exception and returns its message to the caller.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                Mod.errmessage = e.Message;
            }
            return Mod;
        }

        #endregion

        #region 其他方法

        /// <summary>
        /// 不存在此方法 - 首要店铺低价格调价上传单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JaAdd(List<JaUpdata> models)
        {
            // Calling this always throws NotSupportedException; no upload happens for this
            // document type.
            throw new NotSupportedException("不存在此接口");
        }

        /// <summary>
        /// 不存在此方法 - 店铺直录
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }


        /// <summary>
        /// 不存在此方法 - 配送补仓单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }


        /// <summary>
        /// 不存在此方法 - 补仓单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException("不存在此接口");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal; for
            // example it's becomes it''s. Null is returned as null, which string.Format then
            // writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
