/*
 * Validates batches of uploaded wholesale documents and writes them to SQL Server. The documents
 * are order, sales, return and pick sheets, plus a per-customer list of items not to be sold;
 * there is also a quick-settlement call for one sales sheet. Each upload method walks its models
 * and stops the whole batch at the first bad sheet: a wrong softid, a sheet number rejected by
 * qtup.ChkIsSheetNo, an unknown item, or detail amounts that don't add up to the header amount.
 * Otherwise it queues parameterized INSERT or UPDATE commands in one CommandInfo list, and a
 * single ExecuteSqlTranByUp call runs them. No row is written until every sheet in the batch has
 * passed. After that call succeeds, sheets flagged with is_approve "1" are approved, by one of two
 * paths chosen by whether the procedure pr_sheet_appr_pb exists, and a signature picture may then
 * be uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Apart from the two helper instances below, the class keeps no state between calls. Each
    /// method builds its own command list, so concurrent or repeated calls never share queued work.
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {
        /// <summary>
        /// Used only to upload a signature picture after a sheet is approved. It is passed the
        /// approval result's message and message2, so the picture can only be sent once approval
        /// has produced them.
        /// </summary>
        private BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// Shared helper used for the sheet-number check before queuing and for every approval call
        /// after the commit. PfAdd makes its own instance for its check but still approves through
        /// this one.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Doubles each single quote so a value can be placed inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null comes back as null, which string concatenation later renders as an
        /// empty string. It is applied only where SQL text is built by formatting rather than
        /// through SqlParameter.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 批发订货单上传
        /// <summary>
        /// Uploads order sheets into co_t_order_main and co_t_order_child and returns a Result
        /// whose bResult is true only when the batch was written. Any validation failure returns at
        /// once with errMsg set and nothing executed. Approval problems after the write go to
        /// approveErr while bResult stays true, because the rows are already stored.
        /// </summary>
        public override Result SsAdd(List<ssUpdata> models)
        {
            Result r = new Result();
            var BizGoods = new BizGoods();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;

            //事物中使用.
            List<CommandInfo> ListCmd = new List<CommandInfo>();

            // Reads the configured validity period in days from sys_t_system. A converted value of
            // 0 falls back to 14 on the next line, so a zero setting can never make valid_date
            // equal oper_date.
            var salesheet_valid_day = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("SELECT sys_var_value FROM sys_t_system Where sys_var_id= 'order_valid_day'"));
            if (salesheet_valid_day == 0) salesheet_valid_day = 14;

            //循环处理co_t_order_main和co_t_order_child
            foreach (ssUpdata data in models)
            {
                // The whole batch is rejected if any sheet has no master or a softid other than
                // -4. Commands queued for earlier sheets are simply dropped with the list, since
                // nothing has been executed yet.
                if (data.master == null || data.master.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                // r is replaced by the check's own Result, so on a duplicate or invalid sheet
                // number the caller sees that method's errMsg. The date is passed as yyyy-MM-dd
                // HH:mm:ss text, or as an empty string when oper_date has no value.
                r = qtup.ChkIsSheetNo(null, data.master.sheet_no, "co_t_order_main", data.master.oper_date.HasValue ? Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!r.bResult)
                {
                    return r;
                }

                // Reset because the passing check left bResult true; every later early return in
                // this iteration must report failure.
                r.bResult = false;
                // Running sum of the detail rows' sub_amt, compared with the header's sheet_amt
                // once the detail loop ends.
                decimal tMoney = 0;
                var branch_no = data.master.branch_no;
                strSql = new StringBuilder();
                // Several columns are fixed literals rather than parameters: p_sheet_no is an
                // empty string, paid_amount and num1 to num3 are 0, discount is 1, and trans_no,
                // order_status, sale_way and approve_man are constants. Only the @ values come
                // from the upload.
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,");
                strSql.Append("sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,create_branch,send_addr,send_date");
                strSql.Append(")VALUES(");
                strSql.Append("'',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                strSql.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@create_branch,@send_addr,@send_date)");

                parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),//单号
					new SqlParameter("@sup_no", SqlDbType.VarChar, 8),//客户编码
					new SqlParameter("@order_man", SqlDbType.VarChar, 4),//送货员
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),//操作员
					new SqlParameter("@valid_date", SqlDbType.DateTime),//有效期
					new SqlParameter("@oper_date", SqlDbType.DateTime),//日期 
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),//合计数 
					new SqlParameter("@coin_code", SqlDbType.VarChar,3),//币别 
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),//机构编码
                    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),//代写单
                    new SqlParameter("@memo", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),//创建机构
                    new SqlParameter("@send_addr", SqlDbType.VarChar,254),//送货地址
                    new SqlParameter("@send_date", SqlDbType.DateTime)//送货时间
                }; parameters[0].Value = data.master.sheet_no;
                parameters[1].Value = data.master.cust_no;
                parameters[2].Value = data.master.deal_man;
                parameters[3].Value = data.master.oper_id;
                // valid_date is oper_date plus the configured days, e.g. an order at 09:30 with
                // the default of 14 gets a valid_date 14 days later at 09:30. Without oper_date,
                // the first detail row's valid_date is used instead, so that case needs at least
                // one detail row.
                parameters[4].Value = data.master.oper_date.HasValue ? Convert.ToDateTime(data.master.oper_date).AddDays(salesheet_valid_day) : data.detail[0].valid_date;
                parameters[5].Value = data.master.oper_date;
                parameters[6].Value = data.master.sheet_amt;
                // A null, empty or whitespace coin_code defaults to RMB.
                parameters[7].Value = string.IsNullOrWhiteSpace(data.master.coin_code) ? "RMB" : data.master.coin_code;
                parameters[8].Value = branch_no;
                // approve_flag is always stored as 0 here. Approval happens only after the commit,
                // and only for sheets with is_approve "1".
                parameters[9].Value = "0";
                parameters[10].Value = data.master.m_memo;
                // create_branch is the first two characters of branch_no, e.g. 010203 gives 01,
                // while a code of one or two characters is kept whole. A null branch_no throws at
                // this line.
                parameters[11].Value = branch_no.Length > 2 ? branch_no.Substring(0, 2) : branch_no;
                parameters[12].Value = data.master.send_addr;
                parameters[13].Value = data.master.send_date;

                // The header command is queued before its detail rows, and the list is executed in
                // queue order.
                ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                // Each detail row is checked and queued in turn, and one bad item ends the whole
                // batch before anything runs.
                foreach (ss_detail od in data.detail)
                {
                    // Looks up the item by its uploaded ID. The stored item_no and barcode come
                    // from this record, not from the upload.
                    var x = BizGoods.GetInfo(od.item_id);
                    // An item that isn't found, or whose record has no item_subno, aborts the
                    // whole batch with an error naming the sheet and the item ID.
                    if (x == null || x.item_subno == null)
                    {
                        r.errMsg = "批发订货单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + od.item_id + " 不存在!";
                        return r;
                    }
                    // ToDecimalEx converts sub_amt only for the running total; the raw sub_amt is
                    // what goes into the sub_amount parameter below.
                    tMoney += UtilityHandler.ToDecimalEx(od.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,");
                    strSql.Append("sheet_sort,discount,real_nprice,sub_namt,valid_date,approve_date,tax_amt,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    // real_qty and num1 to num3 are written as 0 on every child row.
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,");
                    strSql.Append("@discount,@real_nprice,@sub_namt,@valid_date,@approve_date,@tax_amt,@tax_rate)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),   //单号
					new SqlParameter("@item_no", SqlDbType.VarChar,13),   //商品编码
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),   //单位编码
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),   //之
					new SqlParameter("@source_price", SqlDbType.Decimal,14),   //零售价
					new SqlParameter("@in_price", SqlDbType.Decimal,14),  //成本价
					new SqlParameter("@order_qnty", SqlDbType.Decimal,14),  //数量
					new SqlParameter("@sub_amount", SqlDbType.Decimal,14),  //金额
					new SqlParameter("@other1", SqlDbType.VarChar,60),     //备注
					new SqlParameter("@barcode", SqlDbType.VarChar,25),   //条码
					new SqlParameter("@sheet_sort", SqlDbType.Int),     //明细顺序
                    new SqlParameter("@discount", SqlDbType.Decimal,14), 
                    new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
                    new SqlParameter("@sub_namt", SqlDbType.Decimal,24), 
                    new SqlParameter("@valid_date", SqlDbType.DateTime), 
                    new SqlParameter("@approve_date", SqlDbType.DateTime), 
                    new SqlParameter("@tax_amt", SqlDbType.Decimal,24), 
                    new SqlParameter("@tax_rate", SqlDbType.Decimal,8)
                    
        };      parameters[0].Value = od.sheet_no;
                    parameters[1].Value = x.item_no;
                    parameters[2].Value = od.unit_no;
                    parameters[3].Value = od.max_pack;
                    parameters[4].Value = od.org_prc;
                    parameters[5].Value = od.real_prc;
                    parameters[6].Value = od.sub_qty;
                    parameters[7].Value = od.sub_amt;
                    parameters[8].Value = od.m_memo;
                    parameters[9].Value = x.barcode;
                    parameters[10].Value = od.sheet_sort;
                    parameters[11].Value = od.zk_rate;
                    parameters[12].Value = od.real_nprice;
                    parameters[13].Value = od.sub_namt;
                    parameters[14].Value = od.valid_date;
                    // Every child row takes the header's approve_date rather than a per-line
                    // value.
                    parameters[15].Value = data.master.approve_date;
                    parameters[16].Value = od.tax_amt;
                    parameters[17].Value = od.tax_rate;

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",real_nprice:" + parameters[12].Value +
                        ",sub_namt:" + od.sub_namt + ",tax_amt:" + od.tax_amt + ",tax_rate:" + od.tax_rate +
                        " ；SQL语句：" + strSql.ToString());
                }
                // The totals are compared exactly. Details summing to 100.00 against a sheet_amt
                // of 100.01 reject the batch, and a sheet with no detail rows passes only when
                // sheet_amt equals 0.
                if (tMoney != data.master.sheet_amt)
                {
                    r.errMsg = "上传单号[" + data.master.sheet_no + "] 金额不相等 " + tMoney + "," + data.master.sheet_amt;
                    return r;
                }
                // A print job is queued only when print_flag is exactly "0"; any other value,
                // including null, skips it. getdate() stamps the job with the database server's
                // time.
                if (data.print_flag == "0")
                {
                    //增加打印
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 16),  
					new SqlParameter("@print_flag", SqlDbType.VarChar, 1)
                };  parameters[0].Value = data.master.sheet_no;
                    parameters[1].Value = "0";

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + data.master.sheet_no);
                }
            }

            // The commands for every sheet in the batch run in this one call, and the result
            // converted to an int must be positive for the upload to count as written. Approval
            // follows only after that, so it works on committed rows.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (ssUpdata data in models)
                {
                    // Only sheets whose is_approve is exactly "1" are approved, and they are
                    // processed in list order.
                    if (data.is_approve == "1")
                    {
                        SaveReturnResult appr = new SaveReturnResult();
                        // The approval path is chosen for each sheet by whether a pr_sheet_appr_pb
                        // entry exists in sysobjects.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // Older path, with a filter on positive order_qnty passed along. A
                            // failure is recorded in approveErr and the loop continues, so a later
                            // failure overwrites an earlier message.
                            appr = qtup.CheckAllOrderL("SS", data.master.sheet_no, "co_t_order_main", "co_t_order_child", "And IsNull(order_qnty,0) > 0 ", data.master.cm_branch, data.master.oper_id, "批发订货单", null);
                            if (!appr.boolReturn)
                            {
                                r.approveErr = appr.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Newer path. A failure returns at once with bResult still true, so
                            // any later sheets in the batch are left unapproved.
                            appr = qtup.CheckOrderByAll("SS", data.master.sheet_no, "co_t_order_main", "approve_flag", data.master.oper_id, data.master.cm_branch, data.master.computer_name, "批发订货单", data.master.appr_text);
                            if (!appr.boolReturn)
                            {
                                r.approveErr = appr.errmessage;
                                return r;
                            }
                        }
                        // The picture is uploaded only when a non-blank one is supplied. This runs
                        // after either approval path, including an older-path approval that
                        // failed.
                        if (data.signature != null && !string.IsNullOrWhiteSpace(data.signature.picture))
                        {
                            // A failed picture upload is added to approveErr and leaves r as it is.
                            Result picRes = lsup.UpPic(data.signature, appr.message, appr.message2);
                            if (picRes != null && !picRes.bResult)
                            {
                                r.approveErr = string.IsNullOrEmpty(r.approveErr) ? picRes.errMsg : r.approveErr + ";" + picRes.errMsg;
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the write failed here. Validation failures returned earlier with their own
                // messages.
                r.errMsg = "上传失败！";
            }
            return r;
        }
        #endregion
        #region 批发销售上传
        /// <summary>
        /// Uploads sales sheets into sm_t_salesheet and sm_t_salesheet_detail with the same
        /// validate, queue, execute and approve flow as SsAdd. It adds two steps: a pay date
        /// recomputed from the customer's settlement rule, and a check-record test that must pass
        /// before each sheet is approved.
        /// </summary>
        public override Result SoAdd(List<soUpdata> models)
        {
            Result r = new Result();
            var BizGoods = new BizGoods();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;

            //事物中使用.
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            //循环处理批发销售
            foreach (soUpdata data in models)
            {

                if (data.master == null || data.master.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                // The sheet-number check receives oper_date formatted as yyyy-MM-dd HH:mm:ss text.
                r = qtup.ChkIsSheetNo(null, data.master.sheet_no, "sm_t_salesheet", Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!r.bResult)
                {
                    return r;
                }
                r.bResult = false;

                // These out values receive the customer's settlement data. This branch_no belongs
                // to the customer and is used only for the pay-date rule; the header row uses
                // branch_no2 below.
                var branch_no = string.Empty;
                var checkmethod = string.Empty;
                var supmethod = string.Empty;
                // Looks up the customer with type C. When the lookup fails, the uploaded pay_date
                // is kept unchanged.
                var r2 = new BizCaiGouUpload().GetSupCustInfo(data.master.cust_no, "C", out branch_no, out checkmethod, out supmethod);
                if (r2.bResult)
                {
                    DateTime d1 = DateTime.Now;
                    // The DateTime.Now value is overwritten at once; oper_date is the base date
                    // for the rule.
                    d1 = Convert.ToDateTime(data.master.oper_date);
                    Log.WriteDebug(GetType(), "付款日期1：" + data.master.pay_date);
                    // Replaces the uploaded pay_date with one derived from oper_date and the
                    // customer's checkmethod and supmethod, both converted with ToIntEx. The value
                    // before and after is logged so changes can be traced.
                    data.master.pay_date = new BizRule().SupCustDateRule(branch_no, UtilityHandler.ToIntEx(checkmethod), UtilityHandler.ToIntEx(supmethod), d1);
                    Log.WriteDebug(GetType(), "付款日期2：" + data.master.pay_date);
                }

                decimal tMoney = 0;
                var branch_no2 = data.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO sm_t_salesheet(sheet_no,voucher_no,branch_no,cust_no,pay_way,");
                strSql.Append("real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                strSql.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,create_branch,jh,local_date,ystype_no,send_addr) ");
                strSql.Append("VALUES(");
                // pay_way is fixed to A, discount to 1, paid_amount and num1 to num3 to 0, and
                // approve_man to '0'.
                strSql.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,'A',");
                strSql.Append("@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                strSql.Append("@coin_no,1,0,'0',0,0,0,@other1,@create_branch,@jh,@local_date,@ystype_no,@send_addr)");

                parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),//单号
					new SqlParameter("@voucher_no", SqlDbType.VarChar, 14),//原始单号
					new SqlParameter("@branch_no", SqlDbType.VarChar, 6),//分区代码
					new SqlParameter("@cust_no", SqlDbType.VarChar,8),//客户代码
					new SqlParameter("@real_amount", SqlDbType.Decimal,9),//实收金额
					new SqlParameter("@total_amount", SqlDbType.Decimal,9),//合计
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),//强制审核
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),//操作员
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),//业务员
					new SqlParameter("@oper_date", SqlDbType.DateTime),//日期
					new SqlParameter("@pay_date", SqlDbType.DateTime),//付款日期
					new SqlParameter("@coin_no", SqlDbType.VarChar,3),//币种
					new SqlParameter("@other1", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6), //创建机构
                    new SqlParameter("@jh", SqlDbType.VarChar,40),//轿号
                    new SqlParameter("@local_date", SqlDbType.DateTime),
                    new SqlParameter("@ystype_no", SqlDbType.VarChar,4),//验收方式0电子 1门店验 2配送总部验
                    new SqlParameter("@send_addr", SqlDbType.VarChar,254)//送货地点
                                          
					};         parameters[0].Value = data.master.sheet_no;
                parameters[1].Value = data.master.order_sheet;
                parameters[2].Value = branch_no2;
                parameters[3].Value = data.master.cust_no;        
                // real_amount carries the sheet amount; total_amount is stored as zero.
                parameters[4].Value = data.master.sheet_amt;
                parameters[5].Value = 0;
                // approve_flag is written as 0; approval only follows the commit.
                parameters[6].Value = "0";
                parameters[7].Value = data.master.oper_id;
                parameters[8].Value = data.master.deal_man;   
                parameters[9].Value = data.master.oper_date;
                parameters[10].Value = data.master.pay_date;  
                parameters[11].Value = string.IsNullOrWhiteSpace(data.master.coin_no) ? "RMB" : data.master.coin_no; 
                parameters[12].Value = data.master.m_memo;
                parameters[13].Value = branch_no2.Length > 2 ? branch_no2.Substring(0, 2) : branch_no2;//创建机构
                parameters[14].Value = data.master.jh;
                // local_date repeats oper_date.
                parameters[15].Value = data.master.oper_date;
                parameters[16].Value = data.master.ystype_no;
                parameters[17].Value = data.master.send_addr;

                ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (so_detail sd in data.detail)
                {
                    // Each detail item is resolved by item_id, and its stored item_no and barcode
                    // replace the uploaded values.
                    var x = BizGoods.GetInfo(sd.item_id);
                    if (x == null || x.item_subno == null)
                    {
                        r.errMsg = "批发销售单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + sd.item_id + " 不存在!";
                        return r;
                    }
                    // Adds the converted line amount to the running total checked after the loop.
                    tMoney += UtilityHandler.ToDecimalEx(sd.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sm_t_salesheet_detail (sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,cost_price,");
                    strSql.Append("sale_qnty,sale_money,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,sale_flag,");
                    strSql.Append("real_nprice,sub_namt,voucher_no,valid_date,voucher_sheet_sort,gif_qty,order_freeqty,approve_date,tax_amt,sale_tax) ");
                    strSql.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,@cost_price,");
                    // sale_flag is fixed to '0' and num1 to num3 to 0 on every detail row.
                    strSql.Append("@sale_qnty,@sale_money,@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',");
                    strSql.Append("@real_nprice,@sub_namt,@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@order_freeqty,@approve_date,@tax_amt,@sale_tax)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),   //单号
					new SqlParameter("@item_no", SqlDbType.VarChar,13),   //商品编码
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),   //单位编码
					new SqlParameter("@unit_factor", SqlDbType.Decimal,9),   //之
					new SqlParameter("@sale_price", SqlDbType.Decimal,9),   //零售价
					new SqlParameter("@real_price", SqlDbType.Decimal,9),   //成本价
					new SqlParameter("@cost_price", SqlDbType.Decimal,9),   //录入价
					new SqlParameter("@sale_qnty", SqlDbType.Decimal,9),   //数量
					new SqlParameter("@sale_money", SqlDbType.Decimal,9),  //金额
					new SqlParameter("@other1", SqlDbType.VarChar,60),     //备注
					new SqlParameter("@barcode", SqlDbType.VarChar,25),   //条码
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),     //明细顺序
					new SqlParameter("@ret_qnty", SqlDbType.Decimal,9),     //已退数量
					new SqlParameter("@discount", SqlDbType.Decimal,9),   
                    new SqlParameter("@real_nprice", SqlDbType.Decimal,13),
					new SqlParameter("@sub_namt", SqlDbType.Decimal,13),    
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,14),                                      
					new SqlParameter("@valid_date", SqlDbType.DateTime),      
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,4),     
					new SqlParameter("@gif_qty", SqlDbType.Decimal,9),    
                    new SqlParameter("@order_freeqty", SqlDbType.Decimal,14), 
                    new SqlParameter("@approve_date", SqlDbType.DateTime), 
                    new SqlParameter("@tax_amt", SqlDbType.Decimal,24), 
                    new SqlParameter("@sale_tax", SqlDbType.Decimal,8)

                    };             parameters[0].Value = sd.sheet_no;
                    parameters[1].Value = x.item_no;
                    parameters[2].Value = sd.unit_no;
                    parameters[3].Value = sd.max_pack;
                    parameters[4].Value = sd.org_prc;
                    parameters[5].Value = sd.real_prc;
                    parameters[6].Value = sd.cost_prc;
                    parameters[7].Value = sd.sub_qty;
                    parameters[8].Value = sd.sub_amt;
                    parameters[9].Value = sd.m_memo;
                    parameters[10].Value = x.barcode;
                    parameters[11].Value = sd.sheet_sort;
                    // ret_qnty takes the uploaded ro_qty; further down, gif_qty takes give_qty and
                    // voucher_sheet_sort takes voucher_sort.
                    parameters[12].Value = sd.ro_qty;
                    parameters[13].Value = sd.zk_rate;
                    parameters[14].Value = sd.real_nprice;    
                    parameters[15].Value = sd.sub_namt;
                    parameters[16].Value = sd.voucher_no;    
                    parameters[17].Value = sd.valid_date;      
                    parameters[18].Value = sd.voucher_sort;
                    parameters[19].Value = sd.give_qty;
                    parameters[20].Value = sd.order_freeqty;
                    // Each line's approve_date is the header's oper_date.
                    parameters[21].Value = data.master.oper_date; 
                    parameters[22].Value = sd.tax_amt;
                    parameters[23].Value = sd.sale_tax; 
                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value +
                        ",,real_nprice:" + parameters[14].Value + ",sub_namt:" + sd.sub_namt + ",tax_amt:" + sd.tax_amt + ",sale_tax:" + sd.sale_tax +
                        " ；SQL语句：" + strSql.ToString());
                }
                // Exact comparison of the summed line amounts with sheet_amt; any difference
                // rejects the batch before execution.
                if (tMoney != data.master.sheet_amt)
                {
                    r.errMsg = "上传单号[" + data.master.sheet_no + "] 金额不相等 " + tMoney + "," + data.master.sheet_amt;
                    return r;
                }
                // The print job is queued only for a print_flag of exactly "0".
                if (data.print_flag == "0")
                {
                    //增加打印
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 16),  
					new SqlParameter("@print_flag", SqlDbType.VarChar, 1)
                };  parameters[0].Value = data.master.sheet_no;
                    parameters[1].Value = "0";

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + data.master.sheet_no);
                }
            }

            // A single execution for the whole batch; a positive result is required before any
            // approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (soUpdata data in models)
                {
                    if (data.is_approve == "1")
                    {
                        // Asks BizRule for a check record keyed by the sheet number's first two
                        // characters. A sheet number shorter than two characters throws here,
                        // after the rows have already been written.
                        var c = new BizRule().GetCheckRecord(data.master.sheet_no.Substring(0, 2), data.master.sheet_no);
                        // Only a key of "0" lets approval go ahead. Any other key puts the
                        // record's errMsg into approveErr and skips both approval and the
                        // signature upload for that sheet.
                        if (c.key == "0")
                        {
                            SaveReturnResult appr = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Older path, with a filter on positive sale_qnty. A failure is
                                // recorded and the loop moves on to the next sheet.
                                appr = qtup.CheckAllOrderL("SO", data.master.sheet_no, "sm_t_salesheet", "sm_t_salesheet_detail", "And IsNull(sale_qnty,0) > 0 ", data.master.cm_branch, data.master.oper_id, "批发销售", null);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Newer path. A failure returns immediately with bResult still
                                // true, leaving later sheets unapproved.
                                appr = qtup.CheckOrderByAll("SO", data.master.sheet_no, "sm_t_salesheet", "approve_flag", data.master.oper_id, data.master.cm_branch, data.master.computer_name, "批发销售", data.master.appr_text);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                    return r;
                                }
                            }
                            // The signature is uploaded only when a non-blank picture is present,
                            // using the approval result's message and message2.
                            if (data.signature != null && !string.IsNullOrWhiteSpace(data.signature.picture))
                            {
                                Result picRes = lsup.UpPic(data.signature, appr.message, appr.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    r.approveErr = string.IsNullOrEmpty(r.approveErr) ? picRes.errMsg : r.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            r.approveErr = c.errMsg;
                        }
                    }
                }
            }
            else
            {
                r.errMsg = "上传失败！";
            }
            return r;
        }
        #endregion
        #region 批发退货
        /// <summary>
        /// Uploads return sheets into ic_t_inout_store_master and ic_t_inout_store_detail with the
        /// same flow as SoAdd, but without the pay-date rule, so pay_date is stored as uploaded.
        /// </summary>
        public override Result RiAdd(List<riUpdata> models)
        {
            Result r = new Result();
            var BizGoods = new BizGoods();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;
            //事物中使用.
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            //循环处理ic_t_inout_store_master和ic_t_inout_store_detail
            foreach (riUpdata data in models)
            {
                if (data.master == null || data.master.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                // The duplicate-number check uses formatted oper_date, or an empty string when it
                // has no value.
                r = qtup.ChkIsSheetNo(null, data.master.sheet_no, "ic_t_inout_store_master", data.master.oper_date.HasValue ? Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!r.bResult)
                {
                    return r;
                }

                r.bResult = false;
                decimal tMoney = 0;
                var branch_no = data.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,");
                strSql.Append("pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,");
                strSql.Append("display_flag,tax_amount,discount,approve_man,num1,num2,num3,create_branch,jh,local_date,send_addr,coin_no");
                strSql.Append(")VALUES(@sheet_no,@voucher_no,");
                // trans_no, db_no, pay_way, approve_flag, display_flag, tax_amount, discount,
                // approve_man and num1 to num3 are fixed literals; only the @ values vary.
                strSql.Append("'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@create_branch,@jh,@local_date,@send_addr,@coin_no)");

                parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),//单号
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),//原始单号
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),//退货机构编码
					new SqlParameter("@cust_no", SqlDbType.VarChar, 8),//客户编码
					new SqlParameter("@real_amount", SqlDbType.Decimal,14),//实收金额
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),//合计
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),//操作员
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),//业务员
					new SqlParameter("@oper_date", SqlDbType.DateTime),//日期
					new SqlParameter("@pay_date", SqlDbType.DateTime),//付款日期
					new SqlParameter("@other1", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6), //创建机构
                    new SqlParameter("@jh", SqlDbType.VarChar,40),//轿号
                    new SqlParameter("@local_date", SqlDbType.DateTime),
                    new SqlParameter("@send_addr", SqlDbType.VarChar,254),//送货地点 
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3)//币种   
                                             
					}; parameters[0].Value = data.master.sheet_no;
                parameters[1].Value = data.master.voucher_no;
                parameters[2].Value = branch_no;
                parameters[3].Value = data.master.cust_no;        
                // Both inout_amount, through @real_amount, and total_amount receive sheet_amt.
                parameters[4].Value = data.master.sheet_amt;
                parameters[5].Value = data.master.sheet_amt;
                parameters[6].Value = data.master.oper_id;
                parameters[7].Value = data.master.deal_man;   
                parameters[8].Value = data.master.oper_date;
                parameters[9].Value = data.master.pay_date;   
                parameters[10].Value = data.master.m_memo;    
                parameters[11].Value = branch_no.Length > 2 ? branch_no.Substring(0, 2) : branch_no; //创建机构
                parameters[12].Value = data.master.jh;
                parameters[13].Value = data.master.oper_date; 
                parameters[14].Value = data.master.send_addr; 
                parameters[15].Value = string.IsNullOrWhiteSpace(data.master.coin_no) ? "RMB" : data.master.coin_no; 

                ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ri_detail rd in data.detail)
                {
                    var x = BizGoods.GetInfo(rd.item_id);
                    if (x == null || x.item_subno == null)
                    {
                        r.errMsg = "客户退货单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + rd.item_id + " 不存在!";
                        return r;
                    }
                    tMoney += UtilityHandler.ToDecimalEx(rd.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,spec_flag,real_nprice,sub_namt,voucher_no,voucher_sheet_sort,order_freeqty,approve_date,valid_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    // in_qty is filled through the @sale_qnty parameter, and sub_amount through
                    // @sale_money. is_tax and spec_flag are fixed to '0' and order_freeqty to 0.
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,'0',@real_nprice,@sub_namt,@voucher_no,@voucher_sheet_sort,0,@approve_date,@valid_date,@tax,@tax_amt)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),   //单号
					new SqlParameter("@item_no", SqlDbType.VarChar,13),   //商品编码
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),   //单位编码
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),   //之
					new SqlParameter("@org_prc", SqlDbType.Decimal,14),   //零售价
					new SqlParameter("@orgi_price", SqlDbType.Decimal,14),   //零售价
					new SqlParameter("@real_price", SqlDbType.Decimal,14),   //成本价
					new SqlParameter("@cost_price", SqlDbType.Decimal,14),   //录入价
					new SqlParameter("@sale_qnty", SqlDbType.Decimal,14),   //数量
					new SqlParameter("@sale_money", SqlDbType.Decimal,14),  //金额
					new SqlParameter("@other1", SqlDbType.VarChar,60),     //备注
					new SqlParameter("@barcode", SqlDbType.VarChar,25),   //条码
					new SqlParameter("@sheet_sort", SqlDbType.Int),     //明细顺序
					new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),     //已退数量
					new SqlParameter("@discount", SqlDbType.Decimal,14),
                    new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),     
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),                                      
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),     
                    new SqlParameter("@approve_date", SqlDbType.DateTime), 
                    new SqlParameter("@valid_date", SqlDbType.DateTime), 
                    new SqlParameter("@tax", SqlDbType.Decimal,8), 
                    new SqlParameter("@tax_amt", SqlDbType.Decimal,24)

                    };           
                    parameters[0].Value = rd.sheet_no;
                    parameters[1].Value = x.item_no;
                    parameters[2].Value = rd.unit_no;
                    parameters[3].Value = rd.max_pack;
                    parameters[4].Value = rd.org_prc;
                    parameters[5].Value = rd.orgi_price;
                    parameters[6].Value = rd.real_prc;
                    parameters[7].Value = rd.cost_prc;
                    parameters[8].Value = rd.sub_qty;
                    parameters[9].Value = rd.sub_amt;
                    parameters[10].Value = rd.m_memo;
                    parameters[11].Value = x.barcode;
                    parameters[12].Value = rd.sheet_sort;
                    // ret_qnty is also set from sub_qty, so each line's recorded returned quantity
                    // equals its uploaded quantity.
                    parameters[13].Value = rd.sub_qty;
                    parameters[14].Value = rd.zk_rate;
                    parameters[15].Value = rd.real_nprice;
                    parameters[16].Value = rd.sub_namt;
                    parameters[17].Value = rd.voucher_no;
                    parameters[18].Value = rd.voucher_sort;
                    // Each line's approve_date is the header's oper_date.
                    parameters[19].Value = data.master.oper_date;
                    parameters[20].Value = rd.valid_date;
                    parameters[21].Value = rd.tax;
                    parameters[22].Value = rd.tax_amt;
                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",real_nprice:" + parameters[15].Value +
                        ",sub_namt:" + rd.sub_namt + ",tax_amt:" + rd.tax_amt + ",tax:" + rd.tax +
                        " ；SQL语句：" + strSql.ToString());

                }
                // The summed line amounts must equal sheet_amt exactly, or the batch is rejected
                // before anything runs.
                if (tMoney != data.master.sheet_amt)
                {
                    r.errMsg = "上传单号[" + data.master.sheet_no + "] 金额不相等 " + tMoney + "," + data.master.sheet_amt;
                    return r;
                }
                if (data.print_flag == "0")
                {
                    //增加打印
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 16),  
					new SqlParameter("@print_flag", SqlDbType.VarChar, 1)
                };      parameters[0].Value = data.master.sheet_no;
                    parameters[1].Value = "0";

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]新增 参数：sheet_no " + data.master.sheet_no);
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (riUpdata data in models)
                {
                    if (data.is_approve == "1")
                    {
                        // Approval needs a check record with key "0", looked up by the first two
                        // characters of the sheet number.
                        var c = new BizRule().GetCheckRecord(data.master.sheet_no.Substring(0, 2), data.master.sheet_no);
                        if (c.key == "0")
                        {
                            SaveReturnResult appr = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Older path, with a filter on positive in_qty. A failure is
                                // recorded and the loop continues.
                                appr = qtup.CheckAllOrderL("RI", data.master.sheet_no, "ic_t_inout_store_master", "ic_t_inout_store_detail", "And IsNull(in_qty,0) > 0 ", data.master.cm_branch, data.master.oper_id, "批发退货单", null);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Newer path. A failure returns immediately, with the upload
                                // itself already reported as successful.
                                appr = qtup.CheckOrderByAll("RI", data.master.sheet_no, "ic_t_inout_store_master", "approve_flag", data.master.oper_id, data.master.cm_branch, data.master.computer_name, "批发退货单", data.master.appr_text);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                    return r;
                                }
                            }
                            if (data.signature != null && !string.IsNullOrWhiteSpace(data.signature.picture))
                            {
                                Result picRes = lsup.UpPic(data.signature, appr.message, appr.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    r.approveErr = string.IsNullOrEmpty(r.approveErr) ? picRes.errMsg : r.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            r.approveErr = c.errMsg;
                        }
                    }
                }
            }
            else
            {
                r.errMsg = "上传失败！";
            }
            return r;
        }

        #endregion
        #region 批发销售快速结算
        /// <summary>
        /// Settles one sales sheet by calling pr_sheet_pf_quick_settle. It first checks the softid
        /// and that the procedure exists. A missing procedure returns with the UC_SHOUYIN_DBERR
        /// code; on success the code is S_SUCCESS.
        /// </summary>
        public override Result SoQuickSet(QuickSetParam param)
        {
            Result r = new Result();
            r.bResult = false;
            if (param == null || param.softid != -4)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            // Looks the procedure up by name in sysobjects, so an older database gets a clear
            // message instead of a failed exec.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_pf_quick_settle'") <= 0)
            {
                r.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.UC_SHOUYIN_DBERR);
                return r;
            }
            var msg = string.Empty;
            // The call is built as SQL text. String values go through EscapeSql inside single
            // quotes, so a null sheet_no becomes '' and a quote in a memo is doubled. total_amt
            // and free_money are inserted in their default string form without quotes.
            var sql = "exec pr_sheet_pf_quick_settle '" + EscapeSql(param.sheet_no) + "','" + EscapeSql(param.pay_way) + "'," + param.total_amt + "," + param.free_money + ",'" + EscapeSql(param.settle_memo)
                        + "','" + EscapeSql(param.sk_memo) + "'";
            Log.WriteDebug("批发销售快速结算:" + sql);
            // msg receives any error text from the execution. A non-positive result that comes
            // with a message is returned as the error text.
            int bO = DbHelperSQL.ExecuteSqlTranUnCommit(new List<string> { sql }, ref msg);
            if (bO <= 0)
            {
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    r.errMsg = msg;
                    return r;
                }
            }
            r.bResult = true;
            r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.S_SUCCESS);
            return r;
        }

        #endregion

        #region 批发拣货单上传
        /// <summary>
        /// Uploads pick sheets into pf_t_pick_out_master and pf_t_pick_out_detail. Unlike the sales
        /// uploads, it checks no amounts and queues no print job. It links the sheet to cust_no in
        /// pm_t_sheet_branch, and on the older approval path it approves through ApprovePf.
        /// </summary>
        public override Result PfAdd(List<pfUpdata> models)
        {
            Result r = new Result();
            var bi_goods = new BizGoods();
            // A separate helper instance used only for the sheet-number check; approval still goes
            // through qtup.
            var bizCheck = new BizQianTaiShangChuan();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;

            //事物中使用.
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            //循环处理批发拣货单
            foreach (pfUpdata data in models)
            {

                if (data.master == null || data.master.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);

                r = bizCheck.ChkIsSheetNo(null, data.master.sheet_no, "pf_t_pick_out_master", data.master.oper_date.HasValue ? Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!r.bResult)
                {
                    return r;
                }
                r.bResult = false;
               
                var branch_no = data.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO  pf_t_pick_out_master(");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@pick_man,@pick2_man,@oper_id,@oper_date");
                strSql.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");

                parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),//拣货单号	pk
					new SqlParameter("@pick_type", SqlDbType.VarChar, 2),//拣货类型  pk
					new SqlParameter("@branch_no", SqlDbType.VarChar,15),//机构代码 
					new SqlParameter("@to_sheet", SqlDbType.VarChar,3000),//发往单	
					new SqlParameter("@pick_man", SqlDbType.VarChar,12),//拣货组员1	
					new SqlParameter("@pick2_man", SqlDbType.VarChar,12),//拣货组员2	
					new SqlParameter("@oper_id", SqlDbType.VarChar, 12),//操作员
					new SqlParameter("@oper_date", SqlDbType.DateTime),//日期
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),//审核	
					new SqlParameter("@approve_man", SqlDbType.VarChar,2),//审核人	
					new SqlParameter("@approve_date", SqlDbType.DateTime),//审核日期	
					new SqlParameter("@memo", SqlDbType.VarChar,255),//备注	
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6), //创建机构
                    new SqlParameter("@local_date", SqlDbType.DateTime)
					}; 
                parameters[0].Value = data.master.sheet_no;
                // pick_type is always SZ, the same code later passed to CheckAllOrder and
                // CheckOrderByAll.
                parameters[1].Value = "SZ";   
                parameters[2].Value = branch_no;
                parameters[3].Value = data.master.to_sheet;
                parameters[4].Value = data.master.pick_man;
                parameters[5].Value = data.master.pick2_man;
                parameters[6].Value = data.master.oper_id;
                parameters[7].Value = data.master.oper_date;         
                // approve_flag, approve_man and approve_date come from the upload here. The other
                // uploads always store approve_flag as 0.
                parameters[8].Value = data.master.approve_flag;
                parameters[9].Value = data.master.approve_man;
                parameters[10].Value = data.master.approve_date;
                parameters[11].Value = data.master.memo;
                // create_branch is taken straight from the upload rather than cut from branch_no,
                // and the same value is the branch passed to approval.
                parameters[12].Value = data.master.create_branch;
                parameters[13].Value = data.master.oper_date;
                ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value);

                foreach (pf_t_pick_out_detail sd in data.detail)
                {
                    // Items are looked up by item_no here rather than by an item_id field.
                    var x = bi_goods.GetInfo(sd.item_no);
                    if (x == null || x.item_subno == null)
                    {
                        r.errMsg = "批发拣货单单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + sd.item_no + " 不存在!";
                        return r;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pf_t_pick_out_detail(sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strSql.Append(",real_qty,barcode,sheet_sort,cust_no,voucher_no,voucher_sort");
                    strSql.Append(",color_no,cm_no,batch_no,old_gif,real_gif,chest_no,valid_date,factory_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strSql.Append(",@barcode,@sheet_sort,@cust_no,@voucher_no,@voucher_sheet_sort");
                    strSql.Append(",@color_no,@cm_no,@batch_no,@old_gif,@real_gif,@chest_no,@valid_date,@factory_date)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),   //单号
					new SqlParameter("@item_no", SqlDbType.VarChar,13),   //商品编码
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),   //单位编码
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),   //之
					new SqlParameter("@old_qty", SqlDbType.Decimal,24),   //系统数量
					new SqlParameter("@real_qty", SqlDbType.Decimal,24),  //实际数量
					new SqlParameter("@barcode", SqlDbType.VarChar,30),     //条码
					new SqlParameter("@sheet_sort", SqlDbType.Int),   //明细顺序
					new SqlParameter("@cust_no", SqlDbType.VarChar,15),     //客户编码
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20),     //原单号
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),   //原单序
					new SqlParameter("@color_no", SqlDbType.VarChar,6),     //颜色编码
					new SqlParameter("@cm_no", SqlDbType.VarChar,6),     //尺码
					new SqlParameter("@batch_no", SqlDbType.VarChar,30),     //批次号
					new SqlParameter("@old_gif", SqlDbType.Decimal,24),     //系统赠品数
					new SqlParameter("@real_gif", SqlDbType.Decimal,24),     //实际赠品数
					new SqlParameter("@chest_no", SqlDbType.VarChar,20),     //箱号
					new SqlParameter("@valid_date", SqlDbType.DateTime),   //有效期至
					new SqlParameter("@factory_date", SqlDbType.DateTime)
					}; 
                    parameters[0].Value = sd.sheet_no;
                    parameters[1].Value = x.item_no;
                    parameters[2].Value = sd.unit_no;
                    parameters[3].Value = sd.unit_factor;
                    parameters[4].Value = sd.old_qty;
                    parameters[5].Value = sd.real_qty;
                    parameters[6].Value = x.barcode;
                    parameters[7].Value = sd.sheet_sort;
                    parameters[8].Value = sd.cust_no;
                    parameters[9].Value = sd.voucher_no;
                    parameters[10].Value = sd.voucher_sort;
                    parameters[11].Value = sd.color_no;
                    parameters[12].Value = sd.cm_no;
                    parameters[13].Value = sd.batch_no;
                    parameters[14].Value = sd.old_gif;
                    parameters[15].Value = sd.real_gif;
                    parameters[16].Value = sd.chest_no;
                    parameters[17].Value = sd.valid_date;
                    parameters[18].Value = sd.factory_date;
                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",  real_qty " + sd.real_qty);
                }
                // When cust_no is non-blank, the sheet is linked to it in pm_t_sheet_branch, with
                // cust_no stored in the branch_no column.
                if (!string.IsNullOrWhiteSpace(data.master.cust_no))//关联机构
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");

                    parameters = new[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),   //单号
					new SqlParameter("@branch_no", SqlDbType.VarChar,10)
                                          
					};
                    parameters[0].Value = data.master.sheet_no;
                    parameters[1].Value = data.master.cust_no;

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + parameters[0].Value + ",cust_no " + parameters[1].Value);
                }
            }

            // One execution for all queued pick sheets, details and links; approval waits for a
            // positive result.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (pfUpdata data in models)
                {
                    if (data.is_approve == "1")
                    {
                        // The check record must have key "0", or its errMsg is reported and the
                        // sheet is skipped.
                        var c = new BizRule().GetCheckRecord(data.master.sheet_no.Substring(0, 2), data.master.sheet_no);
                        if (c.key == "0")
                        {
                            SaveReturnResult appr = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Older path through ApprovePf, which rejects missing or
                                // already-approved sheets before calling CheckAllOrder. Failures
                                // are recorded and the loop continues.
                                appr = this.ApprovePf(data.master.create_branch, data.master.sheet_no, data.master.oper_id);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Newer path, passing create_branch as the branch. A failure
                                // returns at once and leaves later sheets unapproved.
                                appr = qtup.CheckOrderByAll("SZ", data.master.sheet_no, "pf_t_pick_out_master", "approve_flag", data.master.oper_id, data.master.create_branch, data.master.computer_name, "批发拣货单", data.master.appr_text);
                                if (!appr.boolReturn)
                                {
                                    r.approveErr = appr.errmessage;
                                    return r;
                                }
                            }
                        }
                        else
                        {
                            r.approveErr = c.errMsg;
                        }
                    }
                }
            }
            else
            {
                r.errMsg = "上传失败！";
            }
            return r;
        }

        /// <summary>
        /// Approves one pick sheet and reports the outcome in a SaveReturnResult whose boolReturn
        /// starts false with a generic failure message. It first confirms the sheet exists, then
        /// that its approve_flag is not '1'. Only then does it hand off to qtup.CheckAllOrder and
        /// return that result as is.
        /// </summary>
        public SaveReturnResult ApprovePf(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult sbReturn = new SaveReturnResult();
            sbReturn.boolReturn = false;
            sbReturn.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // sheetNo is escaped because the filter is formatted into SQL text rather than
                // passed as a parameter.
                if (DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    sbReturn.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return sbReturn;
                }
                // Counts this sheet's rows whose approve_flag, read as '' when null, differs from
                // '1'. A count of zero means the sheet is already approved, and a null flag counts
                // as unapproved.
                if (DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    sbReturn.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return sbReturn;
                }

                sbReturn = qtup.CheckAllOrder("SZ", sheetNo, "pf_t_pick_out_master", branchNo, operId, "批发拣货单");
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. If CheckAllOrder throws, boolReturn is
                // still false from the initial setup.
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                // The exception's message becomes the error message.
                sbReturn.errmessage = ex.Message;
            }
            return sbReturn;
        }
        #endregion

        #region 批发指定不给客户销售商品上传
        /// <summary>
        /// Inserts or updates rows of bi_t_cust_not_sale, keyed by cust_id and item_no. Every item
        /// is validated first, and all changes are written in one ExecuteSqlTranByUp call. There is
        /// no approval step and no amount check.
        /// </summary>
        public override Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            Result r = new Result();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            var bi_goods = new BizGoods();

            //循环处理指定不给客户销售的商品
            foreach (custNotSaleUpdata data in models)
            {

                // softid is read from the upload itself, since these models have no master. Any
                // value other than -4 rejects the whole batch.
                if (data.softid != -4)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }

                r.bResult = false;
                foreach (bi_t_cust_not_sale x in data.detail)
                {
                    // An unknown item, or one without item_subno, aborts the batch before any
                    // command runs.
                    var xG = bi_goods.GetInfo(x.item_no);
                    if (xG == null || xG.item_subno == null)
                    {
                        r.errMsg = "批发指定不给客户销售商品ID:" + x.item_no + " 不存在!";
                        return r;
                    }
                    // Chooses update or insert by counting existing rows for the pair in the
                    // database while the list is built. The queued list is not consulted, so two
                    // entries with the same new pair in one batch are both queued as inserts.
                    if (DbHelperSQL.GetCount("bi_t_cust_not_sale", string.Format("  cust_id ='{0}' and   item_no='{1}' ", EscapeSql(x.cust_id), EscapeSql(x.item_no))) > 0)
                    {
                        //更新
                        strSql = new StringBuilder();
                        strSql.Append("update bi_t_cust_not_sale set ");
                        strSql.Append("oper_date=@oper_date,");
                        strSql.Append("oper_id=@oper_id,");
                        strSql.Append("other1=@other1,");
                        strSql.Append("cust_barcode=@cust_barcode");
                        // An update changes only oper_date, oper_id, other1 and cust_barcode; all
                        // other columns keep their stored values.
                        strSql.Append(" where cust_id=@cust_id and item_no=@item_no ");
                        parameters = new[]{
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@cust_barcode", SqlDbType.VarChar,30),
					        new SqlParameter("@cust_id", SqlDbType.VarChar,8),   //客户ID
					        new SqlParameter("@item_no", SqlDbType.VarChar,13)   //商品编码
           
					}; parameters[0].Value = x.oper_date;
                        parameters[1].Value = x.oper_id;
                        parameters[2].Value = x.other1;
                        parameters[3].Value = x.cust_barcode;
                        parameters[4].Value = x.cust_id;
                        parameters[5].Value = x.item_no;
                        Log.WriteDebug(typeof(BizGoods), "批发指定不给客户销售商品bi_t_cust_not_sale：" + x.cust_id + "," + x.item_no);
                        ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        //新增
                        strSql = new StringBuilder();
                        strSql.Append("insert into bi_t_cust_not_sale(");
                        strSql.Append("cust_id,item_no,oper_date,oper_id,other1,other2,other3,num1,num2,num3,cust_barcode,local_change,local_date,remote_flag,cm_branch,old_change)");
                        strSql.Append(" values (");
                        strSql.Append("@cust_id,@item_no,@oper_date,@oper_id,@other1,@other2,@other3,@num1,@num2,@num3,@cust_barcode,@local_change,@local_date,@remote_flag,@cm_branch,@old_change)");

                        parameters = new[]{
					new SqlParameter("@cust_id", SqlDbType.VarChar,8),   //客户ID
					new SqlParameter("@item_no", SqlDbType.VarChar,13),   //商品编码
					new SqlParameter("@oper_date", SqlDbType.DateTime),   //日期
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),   //操作员
					new SqlParameter("@other1", SqlDbType.VarChar,60),   //备注
					new SqlParameter("@other2", SqlDbType.VarChar,60),   //备注
					new SqlParameter("@other3", SqlDbType.VarChar, 60),  //备注
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@cust_barcode", SqlDbType.VarChar,30),     //客户条码
					new SqlParameter("@local_change",SqlDbType.Decimal,13),                                      
					new SqlParameter("@local_date", SqlDbType.DateTime),      
					new SqlParameter("@remote_flag", SqlDbType.VarChar,1),      
                    new SqlParameter("@cm_branch",SqlDbType.VarChar,15), 
                    new SqlParameter("@old_change",SqlDbType.Decimal,13)
                                                     
					}; 
                        // On insert, every column comes from the upload, including num1 to num3,
                        // local_change, remote_flag, cm_branch and old_change.
                        parameters[0].Value = x.cust_id;
                        parameters[1].Value = x.item_no;
                        parameters[2].Value = x.oper_date;
                        parameters[3].Value = x.oper_id;
                        parameters[4].Value = x.other1;
                        parameters[5].Value = x.other2;
                        parameters[6].Value = x.other3;
                        parameters[7].Value = x.num1;
                        parameters[8].Value = x.num2;
                        parameters[9].Value = x.num3;
                        parameters[10].Value = x.cust_barcode;
                        parameters[11].Value = x.local_change;
                        parameters[12].Value = x.local_date;
                        parameters[13].Value = x.remote_flag;
                        parameters[14].Value = x.cm_branch;
                        parameters[15].Value = x.old_change;
                        ListCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "批发指定不给客户销售商品bi_t_cust_not_sale新增 参数：cust_id " + parameters[0].Value + ",item_id " + parameters[1].Value);
                    }


                }
            }

            // Success needs a positive result from the single execution of the queued updates and
            // inserts.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                r.errMsg = "上传成功！";
                r.bResult = true;
            }
            else
            {
                r.errMsg = "上传失败！";
            }
            return r;
        }
        #endregion
    }
}
