/*
 * Writes three kinds of uploaded sheets into SQL Server tables and can then approve each one:
 * wholesale order sheets, wholesale sales sheets and customer return sheets. Each Add method walks
 * the uploaded sheets and checks the company marker, the sheet number and every goods ID. It also
 * compares the sum of the line amounts with the sheet total, then queues parameterized INSERT
 * commands for the master row, each detail row and an optional print job. Nothing is executed
 * until every sheet in the batch has passed; the whole queue then goes to
 * DbHelperSQL.ExecuteSqlTranByUp in one call. Only after that call returns a positive count are
 * sheets with is_approve "1" passed to the matching Approve method, which formats quote-escaped
 * values into literal SQL and runs it through DbHelperSQL.ExecuteSqlTran; three further overrides
 * only throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// V6批发销售单上传
    /// 业务类
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {

        /// <summary>
        /// One shared BizQianTaiShangChuan instance, used by all three Add methods for the
        /// sheet-number check through ChkIsSheetNo; the Approve methods create a new instance of
        /// their own for CheckAllOrder.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit between quotes in a SQL literal,
            // e.g. O'Brien becomes O''Brien; null is passed through unchanged. The Approve methods
            // use it for the sheet number and branch number they format into their WHERE and SET
            // clauses.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 批发进货单

        /// <summary>
        /// 批发进货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SsAdd(List<ssUpdata> models)
        {
            // Validates every uploaded order sheet and queues its INSERT commands. The first
            // failing sheet returns at once with bResult false, and because the queue only runs
            // after the loop, no sheet of that batch is written. result starts as a fresh Result
            // but is replaced on each pass by the object ChkIsSheetNo returns.
            Result result = new Result();
            StringBuilder sbSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            // Holds the commands of every sheet in the batch. It is executed once, after the loop,
            // so a later failing sheet also discards the commands already queued for earlier
            // sheets.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (ssUpdata item in models)
            {
                //检查是否为空或者是否合法
                if (item.master == null || item.master.softid != -3)
                {
                    // A missing master, or a softid other than -3, rejects the whole batch; -3 is
                    // the only value accepted here and in the other two Add methods.
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string sSheetNo = item.master.sheet_no;
                // The sheet number is checked against co_t_order_main through ChkIsSheetNo. The
                // operation date is passed as yyyy-MM-dd HH:mm:ss, or as an empty string when
                // oper_date is null, and the returned Result becomes this method's result.
                result = qtup.ChkIsSheetNo(null, sSheetNo, "co_t_order_main", item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                } 
                // ChkIsSheetNo left bResult true, so it is reset here; without this, an early
                // return further down would report success for a rejected sheet.
                result.bResult = false;

                // Running sum of the detail lines' sub_amt, compared with the master's sheet_amt
                // once all lines of the sheet are queued.
                decimal dAmt = 0;

                string strBranchNo = item.master.branch_no;

                //批发进货单主表
                sbSql = new StringBuilder();
                // Fixed values in the statement are p_sheet_no empty, paid_amount 0, trans_no 'S',
                // order_status '0', sale_way 'A', approve_man '0', num1 to num3 0 and discount 1.
                // The twelve parameters fill the remaining columns in the order of the array
                // below.
                sbSql.Append("INSERT INTO co_t_order_main (p_sheet_no,");
                sbSql.Append("sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,");
                sbSql.Append("coin_code,branch_no,sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,send_addr");
                sbSql.Append(")VALUES(");
                sbSql.Append(" '',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                sbSql.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@send_addr)");

                parameters = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
								new SqlParameter("@sup_no",SqlDbType.VarChar,8),
								new SqlParameter("@order_man",SqlDbType.VarChar,4),
								new SqlParameter("@oper_id",SqlDbType.VarChar,4),
								new SqlParameter("@valid_date",SqlDbType.DateTime),
								new SqlParameter("@oper_date",SqlDbType.DateTime),
								new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                                new SqlParameter("@coin_code",SqlDbType.VarChar,3),
								new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                                new SqlParameter("@memo",SqlDbType.VarChar,60), 
                                new SqlParameter("@send_addr",SqlDbType.VarChar,254)};
                parameters[0].Value = item.master.sheet_no;                          //单号
                // sup_no is filled from the customer number and order_man from deal_man.
                parameters[1].Value = item.master.cust_no;                            //客户ID
                parameters[2].Value = item.master.deal_man;   //业务员
                parameters[3].Value = item.master.oper_id;                      //操作员
                // valid_date is read from the first detail line, so an empty or null detail list
                // makes this line throw before anything is executed.
                parameters[4].Value = item.detail[0].valid_date;          //预计到期日期
                parameters[5].Value = item.master.oper_date;              //单据日期
                // total_amount takes the uploaded sheet total. Unlike the other two approvals,
                // ApproveSs does not recompute it from the detail rows.
                parameters[6].Value = item.master.sheet_amt;            //实销金额，
                // A null, empty or blank coin code is stored as "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(item.master.coin_code) ? "RMB" : item.master.coin_code;      //币种代码
                parameters[8].Value = strBranchNo;                  //机构代码
                // Every new order sheet is stored unapproved with approve_flag "0"; only ApproveSs
                // sets it to '1'.
                parameters[9].Value = "0";       //1:转换成配送单;为空
                parameters[10].Value = item.master.m_memo;//备注
                parameters[11].Value = item.master.send_addr;

                // The command and its parameter array are only queued here; they run with the rest
                // of the batch after the loop.
                cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value
                    );



                foreach (var me in item.detail)
                {
                    // Each line's item_id is looked up through BizGoods.GetInfo, and the stored
                    // item_no and barcode come from that record rather than from the upload.
                    var model = new BizGoods().GetInfo(me.item_id);

                    //检查商品表是否存在
                    if (model == null || model.item_subno == null)
                    {
                        // A goods record that is missing, or that has a null item_subno, rejects
                        // the whole batch with the sheet number and item ID in the message.
                        result.errMsg = "批发订货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + me.item_id + " 不存在!";
                        return result;
                    }

                    // ToDecimalEx converts sub_amt only for the running total; the raw sub_amt is
                    // what goes into sub_amount below.
                    dAmt += UtilityHandler.ToDecimalEx(me.sub_amt);

                    //批发进货单明细
                    sbSql = new StringBuilder();
                    // tax_rate and num1 to num3 are written as 0, and the other columns take the
                    // parameters below in array order.
                    sbSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    sbSql.Append("order_qnty,sub_amount,real_qty,tax_rate,other1,num1,num2,num3,barcode,sheet_sort,discount");
                    sbSql.Append(" )VALUES(");
                    sbSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    sbSql.Append("@order_qnty,@sub_amount,@real_qty,0,@other1,0,0,0,@barcode,@sheet_sort,@discount )");
                    parameters = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
								new SqlParameter("@item_no",SqlDbType.VarChar,13),
								new SqlParameter("@unit_no",SqlDbType.VarChar,10),
								new SqlParameter("@unit_factor",SqlDbType.Decimal,14), 
								new SqlParameter("@source_price",SqlDbType.Decimal,14),
								new SqlParameter("@in_price",SqlDbType.Decimal,14),
								new SqlParameter("@order_qnty",SqlDbType.Decimal,14),
								new SqlParameter("@sub_amount",SqlDbType.Decimal,14), 
								new SqlParameter("@real_qty",SqlDbType.Decimal,14), 
								new SqlParameter("@other1",SqlDbType.VarChar,60), 
								new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                new SqlParameter("@sheet_sort",SqlDbType.Int),  
                                new SqlParameter("@discount",SqlDbType.Decimal,14)};
                    // Each line writes its own sheet_no, not the master's, and the two are not
                    // compared here.
                    parameters[0].Value = me.sheet_no;                       //单号
                    parameters[1].Value = model.item_no;                      // 商品ID
                    parameters[2].Value = me.unit_no;    //单位
                    parameters[3].Value = me.max_pack;              //单位数量   ，
                    parameters[4].Value = me.org_prc;              //零售价      ，
                    parameters[5].Value = me.real_prc;         //批发价
                    parameters[6].Value = me.sub_qty;             //批发数量
                    parameters[7].Value = me.sub_amt;           //批发金额
                    // real_qty takes so_qty, while order_qnty takes sub_qty; ApproveSs later needs
                    // at least one line with order_qnty above 0.
                    parameters[8].Value = me.so_qty;                       //实售数量
                    parameters[9].Value = me.m_memo;                    //备注
                    parameters[10].Value = model.barcode;  //条码
                    parameters[11].Value = me.sheet_sort;  //序号
                    parameters[12].Value = me.zk_rate;//折扣

                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value);
                }



                //总金额判断相等
                if (dAmt != item.master.sheet_amt)
                {
                    // The comparison is exact decimal equality. Lines of 10.50 and 4.25 give
                    // 14.75, which passes only against a sheet_amt of 14.75, so 14.74 rejects the
                    // batch. The sheet's commands are already queued, but they never run because
                    // this return comes before execution.
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dAmt + "," + item.master.sheet_amt;
                    return result;
                }


                // A print job is queued only when print_flag is exactly "0"; any other value, null
                // included, skips it. The job row stores print_flag "0" and the database's current
                // time.
                if (item.print_flag == "0")
                {
                    //需要打印
                    sbSql = new StringBuilder();
                    sbSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    sbSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[2];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 16);
                    parameters[1] = new SqlParameter("@print_flag", SqlDbType.VarChar, 1);
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = "0";

                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + item.master.sheet_no);
                }
            }



            // All queued commands of all sheets go to ExecuteSqlTranByUp in one call. Its return,
            // converted by ToIntEx, counts as success only when it is greater than 0.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核处理
                foreach (var item in models)
                {
                    // Approval runs only after a successful upload and only for sheets with
                    // is_approve "1". A failed approval leaves bResult true and is reported in
                    // approveErr, where each failure overwrites the previous one, so only the last
                    // message remains.
                    if (item.is_approve == "1")
                    {
                        //审核单据
                        string tmpno = item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no;
                        var resultSs = ApproveSs(tmpno, item.master.sheet_no, item.master.oper_id);
                        if (!resultSs.boolReturn)
                        {
                            result.approveErr = resultSs.errmessage;
                        }
                    }
                }
            }
            else
            {

                // No sheet is approved on this path, including those with is_approve "1".
                result.errMsg = "上传失败！";
            }
            return result;
        }



        /// <summary>
        /// 审核批发进货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSs(string branchNo, string sheetNo, string operId)
        {
            //验证数据有效性
            var result = new SaveReturnResult();
            // Starts as a failure. Every check that fails returns with its own message, and only a
            // positive result from the update turns it into success.
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Both values are quote-escaped because the checks and the update below place them
                // inside quoted literals rather than SQL parameters.
                string safeSheetNo = EscapeSql(sheetNo);
                string safeBranchNo = EscapeSql(branchNo);

                //判断单据是否存在

                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // Zero rows with this sheet_no in co_t_order_main means the sheet was never
                    // uploaded.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断是否已经审核
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    // This count keeps only rows whose approve_flag, with NULL read as empty, is
                    // not '1'; zero means the sheet is already approved.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    // Approval needs at least one detail row with order_qnty above 0, with NULL
                    // counted as 0, so a sheet whose lines all have zero quantity is refused.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                //step 02 更新审核状态
                string sqlUpdate = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(), oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", safeBranchNo, safeSheetNo);
                // This is the only statement. It sets approve_flag to '1', sets the approve and
                // operation dates to the database's current time and sets cm_branch to the trimmed
                // branch number. The repeated approve_flag condition stops an already approved row
                // from being changed again.
                List<string> sqllists = new List<string>(){
                  sqlUpdate  
                };

                // A positive return from ExecuteSqlTran counts as success; only then is
                // CheckAllOrder called with the sheet number, the operator and the order-sheet
                // label.
                bool bSuc = DbHelperSQL.ExecuteSqlTran(sqllists) > 0;
                if (bSuc)
                {
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "批发订货单");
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
                // Exceptions from the checks, the update or CheckAllOrder all end here with
                // boolReturn false. If CheckAllOrder throws, the update has already run, so the
                // sheet stays approved even though failure is reported.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);

                // The exception's message is returned as the message.
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 批发销售单

        /// <summary>
        /// 批发销售单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SoAdd(List<soUpdata> models)
        {
            // Follows the same flow as SsAdd for wholesale sales sheets. Each sheet is validated
            // and queued, any failure returns before anything is executed, and ApproveSo runs only
            // after a successful upload.
            Result result = new Result();
            StringBuilder sbSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (soUpdata item in models)
            {
                if (item.master == null || item.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);

                string sSheetNo = item.master.sheet_no;
                // The sheet number is checked against sm_t_salesheet. Here oper_date is converted
                // directly, with no fallback to an empty string.
                result = qtup.ChkIsSheetNo(null, sSheetNo, "sm_t_salesheet", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // As in SsAdd, this reset makes later early returns report failure.
                result.bResult = false;

                decimal dAmt = 0;

                string strBranchNo = item.master.branch_no;

                //批发销售单主表
                sbSql = new StringBuilder();
                // Fixed values are pay_way 'A', discount 1, paid_amount 0, approve_man '0' and
                // num1 to num3 0. Sixteen parameters fill the other columns in array order.
                sbSql.Append("INSERT INTO sm_t_salesheet (sheet_no,voucher_no,branch_no,cust_no,");
                sbSql.Append("pay_way,real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                sbSql.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,jh,ystype_no,send_addr) ");
                sbSql.Append("VALUES (");
                sbSql.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,");
                sbSql.Append("'A',@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");


                sbSql.Append("@coin_no,1,0,'0',0,0,0,@other1,@jh,@ystype_no,@send_addr )");


                parameters = new SqlParameter[]{
								new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                                new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
                                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                new SqlParameter("@cust_no", SqlDbType.VarChar,8),
								new SqlParameter("@real_amount",SqlDbType.Decimal,9),
								new SqlParameter("@total_amount",SqlDbType.Decimal,9),
                              
								new SqlParameter("@approve_flag",SqlDbType.VarChar,1),                               
								new SqlParameter("@oper_id",SqlDbType.VarChar,4),
								new SqlParameter("@sale_man",SqlDbType.VarChar,4),								
								new SqlParameter("@oper_date",SqlDbType.DateTime),
								new SqlParameter("@pay_date",SqlDbType.DateTime),
								
                                new SqlParameter("@coin_no",SqlDbType.VarChar,3),  
                                new SqlParameter("@other1",SqlDbType.VarChar,60),
                                new SqlParameter("@jh",SqlDbType.VarChar,40),
                                new SqlParameter("@ystype_no",SqlDbType.VarChar,4),
                                new SqlParameter("@send_addr",SqlDbType.VarChar,254)
                                };
                parameters[0].Value = item.master.sheet_no;                          //单号
                // The master's voucher_no comes from the first detail line, so an empty detail
                // list throws here.
                parameters[1].Value = item.detail[0].voucher_no;                          //单号
                parameters[2].Value = strBranchNo;                   //部门ID
                parameters[3].Value = item.master.cust_no;    //客户ID
                // real_amount takes the uploaded sheet total and total_amount is written as 0;
                // ApproveSo recomputes both from the detail rows.
                parameters[4].Value = item.master.sheet_amt;              //实售金额
                parameters[5].Value = 0;            //批发金额
                // Every new sales sheet is stored unapproved; ApproveSo sets the flag to '1'.
                parameters[6].Value = "0";      //审核标志
                parameters[7].Value = item.master.oper_id;  //操作员                                                                   
                // sale_man is filled from deal_man.
                parameters[8].Value = item.master.deal_man;                       //买单用户，
                parameters[9].Value = item.master.oper_date;        //业务日期
                parameters[10].Value = item.master.pay_date;         //业务日期
                // A blank coin_no is stored as "RMB".
                parameters[11].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;      //币种代码
                parameters[12].Value = item.master.m_memo;  //备注
                parameters[13].Value = item.master.jh;  //进货号
                parameters[14].Value = item.master.ystype_no;
                parameters[15].Value = item.master.send_addr;
                cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value
                + " ；SQL语句：" + sbSql.ToString());



                foreach (var me in item.detail)
                {
                    // As in SsAdd, item_no and barcode are taken from the goods record, and a
                    // missing record or null item_subno rejects the batch.
                    var model = new BizGoods().GetInfo(me.item_id);

                    //检查商品表是否存在
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "批发销售单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + me.item_id + " 不存在!";
                        return result;
                    }

                    dAmt += UtilityHandler.ToDecimalEx(me.sub_amt);

                    //批发销售单明细
                    sbSql = new StringBuilder();
                    // sale_tax and num1 to num3 are written as 0 and sale_flag as '0'. Some
                    // parameter names differ from their columns: @gif_qty fills pd_free_qty from
                    // give_qty, and @ret_qnty fills ret_qnty from ro_qty.
                    sbSql.Append("INSERT INTO sm_t_salesheet_detail(sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,");
                    sbSql.Append("cost_price,sale_qnty,sale_money, sale_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    sbSql.Append("discount,sale_flag,voucher_no,valid_date,voucher_sheet_sort,pd_free_qty,order_freeqty,oper_date,new_sale_price) ");
                    sbSql.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,");
                    sbSql.Append("@cost_price,@sale_qnty,@sale_money,0,@other1,0,0,0,@barcode,@sheet_sort, @ret_qnty,");
                    sbSql.Append("@discount,'0',@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@order_freeqty,@oper_date,@new_sale_price)");
                    parameters = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
								new SqlParameter("@item_no",SqlDbType.VarChar,13),
								new SqlParameter("@unit_no",SqlDbType.VarChar,10),
								new SqlParameter("@unit_factor",SqlDbType.Decimal,9), 
								new SqlParameter("@sale_price",SqlDbType.Decimal,9),
								new SqlParameter("@real_price",SqlDbType.Decimal,9),
								new SqlParameter("@cost_price",SqlDbType.Decimal,9),
								new SqlParameter("@sale_qnty",SqlDbType.Decimal,9),
								new SqlParameter("@sale_money",SqlDbType.Decimal,9), 
								new SqlParameter("@other1",SqlDbType.VarChar,60), 
								new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                new SqlParameter("@sheet_sort",SqlDbType.Int,4),  
                                new SqlParameter("@ret_qnty",SqlDbType.Decimal,9),  
                                new SqlParameter("@discount",SqlDbType.Decimal,9),
                               
                                new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                new SqlParameter("@valid_date",SqlDbType.DateTime),
                                new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,4),
                                new SqlParameter("@gif_qty",SqlDbType.Decimal,9),
								new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                                new SqlParameter("@oper_date",SqlDbType.DateTime),
                                new SqlParameter("@new_sale_price",SqlDbType.Decimal,9)
                                };
                    parameters[0].Value = me.sheet_no;                       //单号
                    parameters[1].Value = model.item_no;                      // 商品ID
                    parameters[2].Value = me.unit_no;    //单位
                    parameters[3].Value = me.max_pack;              //单位数量   ，
                    parameters[4].Value = me.org_prc;              //零售价      ，
                    parameters[5].Value = me.real_prc;         //批发价
                    parameters[6].Value = me.cost_prc;             //成本价
                    // sale_qnty takes sub_qty. ApproveSo needs at least one line with sale_qnty
                    // above 0 and recomputes sale_money from real_price times this quantity.
                    parameters[7].Value = me.sub_qty;           //批发数量
                    parameters[8].Value = me.sub_amt;                       //批发金额
                    parameters[9].Value = me.m_memo;                    //备注
                    parameters[10].Value = model.barcode;  //条码
                    parameters[11].Value = me.sheet_sort; //序号
                    parameters[12].Value = me.ro_qty; //退货数量
                    parameters[13].Value = me.zk_rate;//折扣
                    parameters[14].Value = me.voucher_no;
                    parameters[15].Value = me.valid_date;
                    parameters[16].Value = me.voucher_sort;
                    parameters[17].Value = me.give_qty;
                    parameters[18].Value = me.order_freeqty;//赠送数量;
                    // Each detail row carries the master's operation date rather than a date of
                    // its own.
                    parameters[19].Value = item.master.oper_date;
                    parameters[20].Value = me.new_sale_price;//最新零售单价;
                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value
                        + " ；SQL语句：" + sbSql.ToString());
                }



                //总金额判断相等
                if (dAmt != item.master.sheet_amt)
                {
                    // As in SsAdd, an exact mismatch between the line sum and sheet_amt rejects
                    // the whole batch before execution.
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dAmt + "," + item.master.sheet_amt;
                    return result;
                }

                // A print job is queued only for print_flag "0".
                if (item.print_flag == "0")
                {
                    //需要打印
                    sbSql = new StringBuilder();
                    sbSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    sbSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[2];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 16);
                    parameters[1] = new SqlParameter("@print_flag", SqlDbType.VarChar, 1);
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = "0";

                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + item.master.sheet_no);
                }
            }

            // Success again means a positive converted return from the single ExecuteSqlTranByUp
            // call.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核处理
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        //审核单据
                        string tmpno = item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no;
                        var resultSo = ApproveSo(tmpno, item.master.sheet_no, item.master.oper_id);
                        if (!resultSo.boolReturn)
                        {
                            // Only the last failed approval message survives in approveErr.
                            result.approveErr = resultSo.errmessage;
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
        /// 审核批发销售单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSo(string branchNo, string sheetNo, string operId)
        {
            //验证数据有效性
            var result = new SaveReturnResult();
            // Starts as a failure and returns early on the first check that fails.
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The escaped values are formatted into every quoted literal below.
                string safeSheetNo = EscapeSql(sheetNo);
                string safeBranchNo = EscapeSql(branchNo);

                //判断单据是否存在

                if (DbHelperSQL.GetCount("sm_t_salesheet", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // Zero matching rows in sm_t_salesheet means the sheet does not exist.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断是否已经审核
                if (DbHelperSQL.GetCount("sm_t_salesheet", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    // Zero unapproved rows means approve_flag is already '1'.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (DbHelperSQL.GetCount("sm_t_salesheet_detail", string.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    // At least one detail row must have sale_qnty above 0, with NULL counted as 0.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                //step 01 更新总价计算
                StringBuilder sbSql = new StringBuilder();
                // Step 01 rewrites sale_money as real_price times sale_qnty only where the stored
                // value is off by more than 0.05, and only while the master is unapproved.
                // real_price 3.30 and quantity 3 give 9.90, so a stored 9.80 (off by 0.10) is
                // replaced while 9.87 (off by 0.03) is kept.
                sbSql.AppendFormat("update b SET b.sale_money=b.real_price*sale_qnty FROM sm_t_salesheet a,sm_t_salesheet_detail b WHERE a.sheet_no=b.sheet_no AND abs(b.sale_money- b.real_price*sale_qnty)> 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ", safeSheetNo);
                string sqlCalSaleMoney = sbSql.ToString();

                sbSql = new StringBuilder();
                // The master's real_amount becomes the sum of the corrected sale_money values, and
                // total_amount the sum of sale_price times sale_qnty with each product rounded to
                // 4 places. Lines of 2 × 1.23456 and 1 × 5.5 give 2.4691 + 5.5 = 7.9691.
                sbSql.AppendFormat("update a SET a.real_amount=(SELECT sum(b.sale_money) FROM sm_t_salesheet_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount=(SELECT sum(round(b.sale_price*b.sale_qnty,4)) FROM sm_t_salesheet_detail b WHERE b.sheet_no =a.sheet_no) FROM sm_t_salesheet a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", safeSheetNo);
                string sqlCalMaster = sbSql.ToString();

                //step 02 更新审核状态
                string sqlUpdate = string.Format("update sm_t_salesheet set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", safeBranchNo, safeSheetNo);


                // The order of the three statements matters. Each one filters on approve_flag not
                // being '1', so the flag must be set last or the recalculations would find no row,
                // and the master totals need the detail amounts corrected by the first statement.
                List<string> sqllists = new List<string>(){
                  sqlCalSaleMoney, sqlCalMaster,  sqlUpdate  
                };

                // A positive return counts as success; only then is CheckAllOrder called with the
                // sales-sheet label.
                bool bSuc = DbHelperSQL.ExecuteSqlTran(sqllists) > 0;
                if (bSuc)
                {
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "批发销售单");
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
                // Exceptions from any step are logged here with boolReturn false. If CheckAllOrder
                // throws, the sheet stays approved even though failure is reported.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);

                result.errmessage = ex.Message;
            }
            return result;
        }


        #endregion

        #region 客户退货单

        /// <summary>
        /// 客户退货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RiAdd(List<riUpdata> models)
        {
            // Follows the same flow as SsAdd for customer return sheets, writing to
            // ic_t_inout_store_master and ic_t_inout_store_detail and approving through ApproveRi
            // after a successful upload.
            Result result = new Result();
            StringBuilder sbSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (riUpdata item in models)
            {
                if (item.master == null || item.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);

                string sSheetNo = item.master.sheet_no;
                // The sheet number is checked against ic_t_inout_store_master, with the same
                // empty-string fallback for a null oper_date as in SsAdd.
                result = qtup.ChkIsSheetNo(null, sSheetNo, "ic_t_inout_store_master", item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // The reset keeps later early returns from reporting success.
                result.bResult = false;

                decimal dAmt = 0;

                string strBranchNo = item.master.branch_no;

                //客户退货单主表
                sbSql = new StringBuilder();
                // Fixed values are trans_no 'D', db_no '+', pay_way 'A', approve_flag '0',
                // display_flag '1', tax_amount 0, discount 1, approve_man '0' and num1 to num3 0.
                // The other2 column receives the memo through @other1.
                sbSql.Append("INSERT INTO ic_t_inout_store_master (");
                sbSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                sbSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,jh,send_addr,coin_no ");
                sbSql.Append(")VALUES(");
                sbSql.Append("@sheet_no,@voucher_no,'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                sbSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@jh,@send_addr ,@coin_no )");


                parameters = new SqlParameter[]{
								new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                                new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
                                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                new SqlParameter("@cust_no", SqlDbType.VarChar,8),
								new SqlParameter("@real_amount",SqlDbType.Decimal,14),
								new SqlParameter("@total_amount",SqlDbType.Decimal,14), 
								new SqlParameter("@oper_id",SqlDbType.VarChar,4),
								new SqlParameter("@sale_man",SqlDbType.VarChar,4),								
								new SqlParameter("@oper_date",SqlDbType.DateTime),
								new SqlParameter("@pay_date",SqlDbType.DateTime),
								
                                new SqlParameter("@other1",SqlDbType.VarChar,60),  
                                new SqlParameter("@jh",SqlDbType.VarChar,40),
                                new SqlParameter("@send_addr",SqlDbType.VarChar,254),new SqlParameter("@coin_no",SqlDbType.VarChar,3)};

                parameters[0].Value = item.master.sheet_no;                          //单号
                // Unlike SoAdd, voucher_no comes from the master here, so the master insert does
                // not read the first detail line.
                parameters[1].Value = item.master.voucher_no;                          //单号
                parameters[2].Value = strBranchNo;                   //部门ID
                parameters[3].Value = item.master.cust_no;    //客户ID
                // Both inout_amount and total_amount take the uploaded sheet total; ApproveRi
                // later sets both to the sum of the detail sub_amount values.
                parameters[4].Value = item.master.sheet_amt;             
                parameters[5].Value = item.master.sheet_amt;           
                parameters[6].Value = item.master.oper_id;  //操作员                                                                   
                parameters[7].Value = item.master.deal_man;                       //买单用户，
                parameters[8].Value = item.master.oper_date;        //业务日期
                parameters[9].Value = item.master.pay_date;         //业务日期

                parameters[10].Value = item.master.m_memo;  //备注
                parameters[11].Value = item.master.jh;  //进货号
                parameters[12].Value = item.master.send_addr;
                // A blank coin_no is stored as "RMB".
                parameters[13].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;      //币种代码

                cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value
                + " ；SQL语句：" + sbSql.ToString());



                foreach (var me in item.detail)
                {
                    // Each line's goods record supplies item_no and barcode; a missing record or
                    // null item_subno rejects the batch.
                    var model = new BizGoods().GetInfo(me.item_id);

                    //检查商品表是否存在
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "客户退货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + me.item_id + " 不存在!";
                        return result;
                    }

                    dAmt += UtilityHandler.ToDecimalEx(me.sub_amt);

                    //客户退货单明细
                    sbSql = new StringBuilder();
                    // source_price takes org_prc, valid_price takes real_prc and sub_amount takes
                    // sub_amt. tax, is_tax, num1 to num3 and order_freeqty are written as 0 or
                    // '0'.
                    sbSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    sbSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    sbSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty");
                    sbSql.Append(")VALUES (");
                    sbSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    sbSql.Append("@cost_price,@sale_qnty,@sale_money,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    sbSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0)");

                    parameters = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
								new SqlParameter("@item_no",SqlDbType.VarChar,13),
								new SqlParameter("@unit_no",SqlDbType.VarChar,10),
								new SqlParameter("@unit_factor",SqlDbType.Decimal,14), 
								new SqlParameter("@org_prc",SqlDbType.Decimal,14),
                                new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
								new SqlParameter("@real_price",SqlDbType.Decimal,14),
								new SqlParameter("@cost_price",SqlDbType.Decimal,14),
								new SqlParameter("@sale_qnty",SqlDbType.Decimal,14),
								new SqlParameter("@sale_money",SqlDbType.Decimal,14), 
								new SqlParameter("@other1",SqlDbType.VarChar,60), 
								new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                new SqlParameter("@sheet_sort",SqlDbType.Int),  
                                new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),  
                                new SqlParameter("@discount",SqlDbType.Decimal,14),
                               
                                new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                new SqlParameter("@voucher_sheet_sort",SqlDbType.Int)
                                };
                    parameters[0].Value = me.sheet_no;                       //单号
                    parameters[1].Value = model.item_no;                      // 商品ID
                    parameters[2].Value = me.unit_no;    //单位
                    parameters[3].Value = me.max_pack;              //单位数量   ，
                    parameters[4].Value = me.org_prc;              //零售价      ，
                    parameters[5].Value = me.orgi_price;         //批发价
                    parameters[6].Value = me.real_prc;         //批发价
                    parameters[7].Value = me.cost_prc;             //成本价
                    parameters[8].Value = me.sub_qty;           //退货数量
                    parameters[9].Value = me.sub_amt;                       //退货金额
                    parameters[10].Value = me.m_memo;                    //备注
                    parameters[11].Value = model.barcode;  //条码
                    parameters[12].Value = me.sheet_sort; //序号
                    // sub_qty fills both in_qty and ret_qnty, so both hold the returned quantity;
                    // ApproveRi checks and multiplies in_qty.
                    parameters[13].Value = me.sub_qty; //退货数量
                    parameters[14].Value = me.zk_rate;//折扣
                    parameters[15].Value = me.voucher_no;
                    parameters[16].Value = me.voucher_sort;
                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value
                        + " ；SQL语句：" + sbSql.ToString());
                }



                //总金额判断相等
                if (dAmt != item.master.sheet_amt)
                {
                    // An exact mismatch between the line sum and sheet_amt rejects the whole
                    // batch.
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dAmt + "," + item.master.sheet_amt;
                    return result;
                }

                // A print job is queued only for print_flag "0".
                if (item.print_flag == "0")
                {
                    //需要打印
                    sbSql = new StringBuilder();
                    sbSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    sbSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[2];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 16);
                    parameters[1] = new SqlParameter("@print_flag", SqlDbType.VarChar, 1);
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = "0";

                    cmdList.Add(new CommandInfo(sbSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + item.master.sheet_no);
                }
            }

            // All return sheets of the batch run in the single ExecuteSqlTranByUp call, and only a
            // positive converted return counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                //审核处理
                foreach (var item in models)
                {
                    if (item.is_approve == "1")
                    {
                        //审核单据
                        string tmpno = item.master.branch_no.Length > 2 ? item.master.branch_no.Substring(0, item.master.branch_no.Length - 2) : item.master.branch_no;
                        // The trimmed branch number, shortened by two characters when it is longer
                        // than two, is what ApproveRi stores in cm_branch.
                        var resultRi = ApproveRi(tmpno, item.master.sheet_no, item.master.oper_id);
                        if (!resultRi.boolReturn)
                        {
                            result.approveErr = resultRi.errmessage;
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
        /// 审核客户退货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRi(string branchNo, string sheetNo, string operId)
        {
            //验证数据有效性
            var result = new SaveReturnResult();
            // Starts as a failure and returns early on the first check that fails.
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                string safeSheetNo = EscapeSql(sheetNo);
                string safeBranchNo = EscapeSql(branchNo);

                //判断单据是否存在

                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // Zero matching master rows means the return sheet does not exist.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //判断是否已经审核
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    // Zero unapproved rows means the sheet is already approved.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    // At least one detail row must have in_qty above 0, with NULL counted as 0.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                //step 01 更新总价计算
                StringBuilder sbSql = new StringBuilder();
                // Step 01 rewrites sub_amount as valid_price times in_qty only where the stored
                // value is off by more than 0.05. valid_price 12.00 and quantity 2 give 24.00, so
                // a stored 23.90 is replaced while 23.98 is kept.
                sbSql.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount-b.valid_price *b.in_qty)> 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", safeSheetNo);
                string sqlCalSaleMoney = sbSql.ToString();

                sbSql = new StringBuilder();
                // Both inout_amount and total_amount are set to the same sum of the corrected
                // sub_amount values.
                sbSql.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", safeSheetNo);
                string sqlCalMaster = sbSql.ToString();

                //step 02 更新审核状态
                string sqlUpdate = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no= '{1}' and IsNull(approve_flag,'')!= '1'", safeBranchNo, safeSheetNo);


                // As in ApproveSo, the approval flag is set last because the two recalculations
                // only touch rows whose approve_flag is not '1'.
                List<string> sqllists = new List<string>(){
                  sqlCalSaleMoney, sqlCalMaster,  sqlUpdate  
                };

                // A positive return counts as success; only then is CheckAllOrder called with the
                // customer-return label.
                bool bSuc = DbHelperSQL.ExecuteSqlTran(sqllists) > 0;
                if (bSuc)
                {
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "客户退货单");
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
                // Exceptions from any step are logged here with boolReturn false. If CheckAllOrder
                // throws, the sheet stays approved even though failure is reported.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);

                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 以下V6SY版不支持

        /// <summary>
        /// SoQuickSet, PfAdd and PfCustNotSaleAdd only throw NotSupportedException with a fixed
        /// message, so callers get an exception instead of a Result.
        /// </summary>
        public override Result SoQuickSet(QuickSetParam param)
        {
            throw new NotSupportedException("该版本无此功能");
        }
        public override MILELOR.Mobile.Model.Result PfAdd(List<pfUpdata> models)
        {
            throw new NotSupportedException("该版本无此功能");
        }

        public override MILELOR.Mobile.Model.Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            throw new NotSupportedException("该版本无此功能");
        }



        #endregion
    }

}
