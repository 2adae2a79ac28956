/*
 * Takes batches of purchasing documents uploaded from a client and writes them to the database:
 * purchase plans, purchase orders, purchase receipts and purchase returns. Each Add method runs in
 * two stages. First it checks every uploaded sheet and its goods, and queues one parameterised
 * insert for the master row and one for each detail row. Then it passes the whole batch to
 * DbHelperSQL.ExecuteSqlTranByUp in one call. If that succeeds, it approves the sheets flagged
 * with is_approve "1". It picks one of two approval routines depending on whether a database
 * object named pr_sheet_appr_pb exists, and can attach an uploaded signature picture afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Overrides the upload members of ICaiGouUpload. PlAdd-style members that this class does not
    /// serve sit in the last region and throw NotSupportedException. One instance holds the two
    /// helper objects below, and every method shares them.
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// 采购单
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 零售单
        /// </summary>
        private BizPosOrderInfo lsup = new BizPosOrderInfo();

        /// <summary>
        /// 采购计划新增
        /// </summary>
        /// <param name="models"></param>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // The returned object is replaced by each ChkIsSheetNo call below. On success it is
            // therefore the Result from the last model's sheet-number check, with bResult, errMsg
            // and approveErr set afterwards.
            Result rs = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            rs.bResult = false;
            // Commands for all models are collected here and run only once, after every model has
            // passed validation. Any early return inside the loop leaves the database untouched
            // for the whole batch.
            List<CommandInfo> sqlAndFlag = new List<CommandInfo>();
            foreach (jhHXUpdata jmd in models)
            {
                #region 判断企业id
                // Each uploaded model must carry a master whose softid is exactly -8. The first
                // model that fails this check stops the whole batch with this message.
                if (jmd.master == null || jmd.master.softid != -8)
                {
                    rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rs;
                }
                #endregion

                #region 单号验证
                // Checks the plan sheet number against cg_t_plan_master, passing the operation
                // date as text in the form yyyy-MM-dd HH:mm:ss. A failed check is returned
                // unchanged to the caller.
                rs = qtup.ChkIsSheetNo(null, jmd.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(jmd.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!rs.bResult)
                    return rs;
                #endregion
                // ChkIsSheetNo left bResult true. It is reset so that every later early return in
                // this iteration reports failure.
                rs.bResult = false;

                strSql = new StringBuilder();
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch");
                strSql.Append(")");
                strSql.Append(" values (");
                // trans_no is written as the literal 'JH' rather than taken from the upload. The
                // approval call on the second path later passes the same code.
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch");
                strSql.Append(")");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_Date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@approve_man", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
                    new SqlParameter("@valid_day", SqlDbType.Decimal,9),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6)};
                parameters[0].Value = jmd.master.sheet_no;
                parameters[1].Value = jmd.master.branch_no;
                parameters[2].Value = jmd.master.deal_man;
                parameters[3].Value = jmd.master.oper_id;
                parameters[4].Value = jmd.master.oper_Date;
                // New plans are always stored unapproved (approve_flag "0"). Approval, if
                // requested, happens only after the batch has been written.
                parameters[5].Value = "0";
                parameters[6].Value = jmd.master.approve_man;
                parameters[7].Value = jmd.master.other1;
                parameters[8].Value = jmd.master.other3;
                // Missing num1–num3 values are stored as 0 instead of NULL. For example, a null
                // num2 becomes 0.
                parameters[9].Value = jmd.master.num1.HasValue ? jmd.master.num1 : 0;
                parameters[10].Value = jmd.master.num2.HasValue ? jmd.master.num2 : 0;
                parameters[11].Value = jmd.master.num3.HasValue ? jmd.master.num3 : 0;
                // A plan uploaded without valid_day gets 10.
                parameters[12].Value = jmd.master.valid_day.HasValue ? jmd.master.valid_day : 10;
                // create_branch comes from cm_branch here. The other Add methods instead derive
                // create_branch from the first two characters of branch_no.
                parameters[13].Value = jmd.master.cm_branch;
                sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句："+ strSql.ToString());


                // The detail list must not be null. An empty list still queues the master insert,
                // but the first approval path then rejects the sheet because it finds no detail
                // row with a positive quantity.
                foreach (cg_t_plan_detail jmb in jmd.detail)
                {
                    // Each item is looked up by its uploaded item_no. An unknown item, or one
                    // whose item_subno is null, aborts the whole batch before anything is
                    // executed.
                    bi_t_item_infoResult bmsi = new BizGoods().GetInfo(jmb.item_no);

                    if (bmsi == null || bmsi.item_subno == null)
                    {
                        rs.errMsg = "采购计划单号[" + jmd.master.sheet_no + "] 与其关联的商品ID:" + jmb.item_no + " 不存在!";
                        return rs;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no,sup_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no,@sup_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@plan_qty", SqlDbType.Decimal,9),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@color_no", SqlDbType.VarChar,6),
					new SqlParameter("@cm_no", SqlDbType.VarChar,6),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sup_no", SqlDbType.VarChar,10)};

                    // The detail row's sheet_no is taken from the detail record itself, not from
                    // the master, so the client must fill it in.
                    parameters[0].Value = jmb.sheet_no;
                    parameters[1].Value = jmb.item_no;
                    parameters[2].Value = jmb.plan_qty;//商品数量/对应数量
                    // Precision 9 and scale 4 allow up to five integer digits and four decimals.
                    // For example, 12345.6789 fits, while 123456.1 does not.
                    parameters[2].Precision = 9;
                    parameters[2].Scale = 4;
                    parameters[3].Value = jmb.other1;
                    parameters[4].Value = jmb.unit_factor;//商品扩展数/对应数量
                    parameters[5].Value = jmb.barcode;
                    parameters[6].Value = jmb.color_no;
                    parameters[7].Value = jmb.cm_no;
                    parameters[8].Value = jmb.unit_no;
                    parameters[9].Value = jmb.sup_no;
                    sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",plan_qty:" + parameters[2].Value + "," + jmb.plan_qty + " ；SQL语句："+ strSql.ToString());
                }
            }

            // Runs every queued master and detail insert for every model in one call. The upload
            // counts as successful only when the returned value, converted by ToIntEx, is above
            // zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlAndFlag)) > 0)
            {
                rs.errMsg = "上传成功！";
                rs.bResult = true;

                // Approval runs after the data is written, so an approval failure never undoes the
                // upload. bResult stays true and the reason is reported in approveErr.
                foreach (jhHXUpdata jsm in models)
                {
                    if (jsm.is_approve == "1")
                    {
                        SaveReturnResult sr = new SaveReturnResult();
                        // Checks whether sysobjects contains an object named pr_sheet_appr_pb. If
                        // none exists, the older ApproveJH routine is used. Otherwise
                        // CheckOrderByAll is used with the table and flag column names.
                        if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // On this path a failed approval only overwrites approveErr and the
                            // loop moves on. So when several sheets fail, only the last message is
                            // kept.
                            sr = ApproveJH(jsm.master.branch_no, jsm.master.sheet_no, jsm.master.oper_id);
                            if (!sr.boolReturn)
                            {
                                rs.approveErr = sr.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Passes the document code "JH", the master table and approve_flag
                            // column, the operator, cm_branch, the client computer name and the
                            // approval text.
                            sr = qtup.CheckOrderByAll("JH",
                            jsm.master.sheet_no,
                            "cg_t_plan_master",
                            "approve_flag",
                            jsm.master.oper_id,
                            jsm.master.cm_branch,
                            jsm.master.computer_name,
                            "采购订货单",
                            jsm.master.appr_text);
                            if (!sr.boolReturn)
                            {
                                rs.approveErr = sr.errmessage;
                                // On this path the first failed approval ends the method at once,
                                // and later flagged sheets in the batch are not approved.
                                return rs;
                            }

                            // The signature is attached only on this path, using the two values
                            // CheckOrderByAll returned. A failed picture upload is added to
                            // approveErr and leaves rs as it is.
                            if (jsm.signature != null && !string.IsNullOrWhiteSpace(jsm.signature.picture))
                            {
                                Result picRes = lsup.UpPic(jsm.signature, sr.message, sr.message2);
                                if (picRes != null && !picRes.bResult)
                                    rs.approveErr = string.IsNullOrEmpty(rs.approveErr) ? picRes.errMsg : rs.approveErr + ";" + picRes.errMsg;
                            }
                        }
                    }
                }
            }
            else
            {
                rs.errMsg = "上传失败！";
            }
            return rs;
        }

        /// <summary>
        /// 采购计划审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message. Every early return and the exception
            // handler leave boolReturn false, and only CheckAllOrder's result can report success.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(
                string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo)
                );
            try
            {
                // The three checks run in this order, each a COUNT through GetCount with the sheet
                // number quote-escaped. First the sheet must exist, then it must not already be
                // approved, then it must have a usable detail line.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";

                    return result;
                }
                // IsNull maps a NULL approve_flag to an empty string, so both NULL and "0" count
                // as not yet approved. Only "1" is rejected.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";

                    return result;
                }
                // At least one detail row must have a plan_qty above zero. A sheet whose detail
                // rows all have zero or NULL quantities is reported as having no detail.
                if (!(DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";

                    return result;
                }

                // Only now does approval proceed, using the plan document code and the plan master
                // table. Whatever CheckAllOrder returns becomes the result.
                result = qtup.CheckAllOrder("JH", sheetNo, "cg_t_plan_master", branchNo, operId, "采购计划单");
            }
            catch (Exception e)
            {
                // An exception from any check or from CheckAllOrder is logged. Its message
                // replaces the generic one, and the failure result is returned.
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                result.errmessage = e.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 采购订单
        /// </summary>
        /// <param name="models"></param>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Follows the same two-stage pattern as JhAdd. Before queueing the order, it also
            // recomputes the pay date from the supplier's settlement terms, and it checks that the
            // detail amounts add up to the master amount.
            Result rs = new Result();
            StringBuilder strSql = null;
            rs.bResult = false;
            SqlParameter[] parameters = null;

            List<CommandInfo> sqlAndFlag = new List<CommandInfo>();
            foreach (poUpdata poHXUpdata in models)
            {
                #region 判断企业id
                if (poHXUpdata.master == null || poHXUpdata.master.softid != -8)
                {
                    rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rs;
                }
                #endregion

                #region 单号验证
                // When the order has no oper_date, an empty string is passed as the date text
                // instead of a formatted date.
                rs = qtup.ChkIsSheetNo(null, poHXUpdata.master.sheet_no, "co_t_order_main", poHXUpdata.master.oper_date.HasValue ? Convert.ToDateTime(poHXUpdata.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!rs.bResult)
                    return rs;
                #endregion

                #region 供应商信息
                rs.bResult = false;
                string check_out_flag = string.Empty;
                string check_out_day = string.Empty;
                string check_out_date = string.Empty;
                // Looks up the supplier (flag "S") by sup_no. If no row matches, bResult is false
                // and the uploaded pay_date is stored unchanged.
                Result rsA = GetSupCustInfo(poHXUpdata.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (rsA.bResult)
                {
                    // The pay date is calculated from the order's oper_date when present, and
                    // otherwise from the current server time.
                    DateTime d = DateTime.Now;

                    if (poHXUpdata.master.oper_date.HasValue)
                    {
                        d = (DateTime)poHXUpdata.master.oper_date;
                    }

                    Log.WriteDebug(this.GetType(),"付款日期1："+ poHXUpdata.master.pay_date);
                    // The uploaded pay_date is overwritten with the value from SupCustDateRule.
                    // The settlement day and date arrive as strings and are converted with ToIntEx
                    // first.
                    poHXUpdata.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, UtilityHandler.ToIntEx(check_out_day), UtilityHandler.ToIntEx(check_out_date), d);
                    Log.WriteDebug(this.GetType(), "付款日期2：" + poHXUpdata.master.pay_date);
                }
                #endregion

                // Running total of the detail sub_amt values for this order only. It is reset for
                // each model.
                decimal summoney = 0;

                string branch_no = poHXUpdata.master.branch_no;

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,");
                strSql.Append("total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,");
                strSql.Append("approve_man,num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch,pay_date ");
                // Several columns are fixed in the SQL: p_sheet_no empty, paid_amount 0, trans_no
                // 'P', order_status '0', sale_way 'A', discount 1, and approveed_id and del_flag
                // '0'. approve_man is '0' and num1–num3 are 0.
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,");
                strSql.Append("@total_amount,0,'P','0',@coin_code,@branch_no,'A',");
                strSql.Append("'0',0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch,@pay_date )");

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
					new SqlParameter("@memo", SqlDbType.VarChar,60),//备注
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@pay_date", SqlDbType.DateTime)
                                        };
                parameters[0].Value = poHXUpdata.master.sheet_no;
                parameters[1].Value = poHXUpdata.master.sup_no;
                parameters[2].Value = poHXUpdata.master.deal_man;
                parameters[3].Value = poHXUpdata.master.oper_id;
                // An order without valid_date is given one 15 days after the current server time.
                parameters[4].Value = poHXUpdata.master.valid_date == null ? DateTime.Now.AddDays(15) : poHXUpdata.master.valid_date;
                parameters[5].Value = poHXUpdata.master.oper_date;
                parameters[6].Value = poHXUpdata.master.sheet_amt;
                // A missing or blank currency code is stored as "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(poHXUpdata.master.coin_code) ? "RMB" : poHXUpdata.master.coin_code;
                parameters[8].Value = branch_no;
                parameters[9].Value = "0";
                parameters[10].Value = poHXUpdata.master.m_memo;
                // create_branch is the first two characters of branch_no. For example, "010305"
                // gives "01", and a code of two characters or fewer is used whole. branch_no must
                // not be null here because its Length is read.
                parameters[11].Value = branch_no.Length > 2 ? branch_no.Substring(0, 2) : branch_no;
                parameters[12].Value = poHXUpdata.master.pay_date;//添加付款日期
                sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",sup_no " + parameters[1].Value + " ；SQL语句："+ strSql.ToString());
                // The detail list must not be null. Each line is validated against the goods table
                // as in JhAdd.
                foreach (po_detail pod in poHXUpdata.detail)
                {
                    bi_t_item_infoResult bmsi = new BizGoods().GetInfo(pod.item_id);

                    if (bmsi == null || bmsi.item_subno == null)
                    {
                        rs.errMsg = "采购订货单号[" + poHXUpdata.master.sheet_no + "] 与其关联的商品ID:" + pod.item_id + " 不存在!";
                        return rs;
                    }
                    // A unit factor of exactly 1 on an item whose id starts with "PK" is replaced
                    // by the value from GetItemUnit. For example, item "PK0012" with max_pack 1
                    // gets its stored unit factor, while "AB0012" keeps 1.
                    if (pod.max_pack == 1&&pod.max_pack!=null)
                    {
                        if (pod.item_id.Length >= 2 && pod.item_id.Substring(0, 2) == "PK")
                        {
                            pod.max_pack = new BizGoods().GetItemUnit(pod.item_id);//商品扩展数
                        }
                    }

                    // sub_amt is converted with ToDecimalEx before it is added, and the sum is
                    // compared with sheet_amt after the loop.
                    summoney += pod.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor, source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt,tax_rate,tax_amt"); 
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt,@tax_rate,@tax_amt)");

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
					new SqlParameter("@discount", SqlDbType.Decimal,14),
					new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
					new SqlParameter("@tax_rate", SqlDbType.Decimal,8),
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24)
                    };

                    parameters[0].Value = pod.sheet_no;
                    // item_no and barcode in the stored row come from the goods record found
                    // above, not from the upload.
                    parameters[1].Value = bmsi.item_no;
                    parameters[2].Value = pod.unit_no;
                    parameters[3].Value = pod.max_pack;
                    parameters[4].Value = pod.org_prc;//订货价/购进价 
                    parameters[5].Value = pod.real_prc;//库价

                    parameters[6].Value = pod.sub_qty;
                    // Sets order_qnty to precision 18 and scale 4, so quantities are kept to four
                    // decimals.
                    parameters[6].Precision = 18;
                    parameters[6].Scale = 4;
                    parameters[7].Value = pod.sub_amt;
                    parameters[8].Value = pod.m_memo;
                    parameters[9].Value = bmsi.barcode;
                    parameters[10].Value = pod.sheet_sort;
                    parameters[11].Value = pod.zk_rate;
                    parameters[12].Value = pod.real_nprice;
                    parameters[13].Value = pod.sub_namt;
                    parameters[14].Value = pod.tax_rate;
                    parameters[15].Value = pod.tax_amt;
                    sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句："+ strSql.ToString());
                }
                // The sum must equal sheet_amt exactly. For example, lines of 10.50 and 4.50 give
                // 15.00, which matches a sheet_amt of 15, but a sheet_amt of 15.01 rejects the
                // whole batch before anything is executed.
                if (summoney != poHXUpdata.master.sheet_amt)
                {
                    rs.errMsg = "上传单号[" + poHXUpdata.master.sheet_no + "] 金额不相等 " + summoney + "," + poHXUpdata.master.sheet_amt;
                    return rs;
                }
            }

            // Same single execution of all queued commands as in JhAdd. Approval follows only on
            // success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlAndFlag)) > 0)
            {
                rs.errMsg = "上传成功！";
                rs.bResult = true;
                foreach (poUpdata piHXUpdata in models)
                {
                    if (piHXUpdata.is_approve == "1")
                    {
                        SaveReturnResult result = new SaveReturnResult();
                        // Chooses between ApprovePo and CheckOrderByAll using the same
                        // pr_sheet_appr_pb test as JhAdd.
                        if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // A failure here only sets approveErr and the loop continues. Because
                            // result.boolReturn stays false, the signature step below is skipped
                            // for this sheet.
                            result = ApprovePo(piHXUpdata.master.branch_no, piHXUpdata.master.sheet_no, piHXUpdata.master.oper_id);
                            if (!result.boolReturn)
                            {
                                rs.approveErr = result.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            result = qtup.CheckOrderByAll("PO",
                            piHXUpdata.master.sheet_no,
                            "co_t_order_main",
                            "approve_flag",
                            piHXUpdata.master.oper_id,
                            piHXUpdata.master.cm_branch,
                            piHXUpdata.master.computer_name,
                            "采购订货单",
                            piHXUpdata.master.appr_text);
                            if (!result.boolReturn)
                            {
                                rs.approveErr = result.errmessage;
                                // The first failure on this path returns at once, and no later
                                // sheet is approved.
                                return rs;
                            }
                        }

                        // Unlike JhAdd, the signature is attached after either approval path once it
                        // succeeds; a failed picture upload is added to approveErr.
                        if (result.boolReturn && piHXUpdata.signature != null && !string.IsNullOrWhiteSpace(piHXUpdata.signature.picture))
                        {
                            Result picRes = lsup.UpPic(piHXUpdata.signature, result.message, result.message2);
                            if (picRes != null && !picRes.bResult)
                                rs.approveErr = string.IsNullOrEmpty(rs.approveErr) ? picRes.errMsg : rs.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }
            }
            else
            {
                rs.errMsg = "上传失败！";
            }
            return rs;
        }

        /// <summary>
        /// 采购订单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {

            // Same structure as ApproveJH, applied to co_t_order_main and co_t_order_child. It
            // starts from a failure result, runs three ordered checks, then calls CheckAllOrder.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(
                string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo)
                );
            try
            {
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";

                    return result;
                }
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";

                    return result;
                }
                // At least one co_t_order_child row must have order_qnty above zero.
                if (!(DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";

                    return result;
                }

                // The "PO" code and co_t_order_main table match what PoAdd wrote. The result of
                // CheckAllOrder is returned as is.
                result = qtup.CheckAllOrder("PO", sheetNo, "co_t_order_main", branchNo, operId, "采购订货单");
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                result.errmessage = e.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 采购验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Writes purchase receipts as ic_t_inout_store_master rows with trans_no 'A' and db_no
            // '+', plus their detail rows. It uses the same supplier pay-date rule and amount
            // check as PoAdd. Before approving, it also consults GetCheckRecord.
            Result rs = new Result();
            StringBuilder strSql = null;
            rs.bResult = false;
            SqlParameter[] parameters = null;

            List<CommandInfo> sqlAndFlag = new List<CommandInfo>();
            foreach (piUpdata piHXUpdata in models)
            {
                #region 判断企业id
                if (piHXUpdata.master == null || piHXUpdata.master.softid != -8)
                {
                    rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rs;
                }
                #endregion

                #region 单号验证
                // Receipts are checked against ic_t_inout_store_master, the same table RoAdd uses.
                // Returns and receipts are told apart only by trans_no.
                rs = qtup.ChkIsSheetNo(null, piHXUpdata.master.sheet_no, "ic_t_inout_store_master", piHXUpdata.master.oper_date.HasValue ? Convert.ToDateTime(piHXUpdata.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!rs.bResult)
                    return rs;
                #endregion

                #region 供应商信息
                rs.bResult = false;
                string check_out_flag = string.Empty;
                string check_out_day = string.Empty;
                string check_out_date = string.Empty;
                // The same settlement-term lookup as in PoAdd. Without a matching supplier row,
                // the uploaded pay_date is kept.
                Result rsA = GetSupCustInfo(piHXUpdata.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (rsA.bResult)
                {
                    DateTime d = DateTime.Now;

                    if (piHXUpdata.master.oper_date.HasValue)
                    {
                        d = (DateTime)piHXUpdata.master.oper_date;
                    }
                    Log.WriteDebug(this.GetType(), "付款日期1：" + piHXUpdata.master.pay_date);
                    piHXUpdata.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, UtilityHandler.ToIntEx(check_out_day), UtilityHandler.ToIntEx(check_out_date), d);
                    Log.WriteDebug(this.GetType(), "付款日期2：" + piHXUpdata.master.pay_date);
                }
                #endregion

                decimal summoney = 0;

                string branch_no = piHXUpdata.master.branch_no;

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                strSql.Append("other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Fixed values include trans_no 'A', db_no '+', an empty pay_way, approve_flag
                // '0', display_flag '1', tax_amount 0 and discount 1.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no,@coin_no)");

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
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@local_date", SqlDbType.DateTime),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                                            };
                parameters[0].Value = piHXUpdata.master.sheet_no;
                parameters[1].Value = piHXUpdata.master.voucher_no;
                parameters[2].Value = branch_no;
                parameters[3].Value = piHXUpdata.master.sup_no;
                parameters[4].Value = piHXUpdata.master.sheet_amt;
                // Both inout_amount and total_amount receive sheet_amt, so the two columns always
                // match on insert.
                parameters[5].Value = piHXUpdata.master.sheet_amt;
                parameters[6].Value = piHXUpdata.master.oper_id;
                parameters[7].Value = piHXUpdata.master.deal_man;
                parameters[8].Value = piHXUpdata.master.oper_date;
                parameters[9].Value = piHXUpdata.master.pay_date;
                parameters[10].Value = piHXUpdata.master.m_memo;
                parameters[11].Value = "";
                // create_branch is the first two characters of branch_no, as in PoAdd. branch_no
                // must not be null.
                parameters[12].Value = branch_no.Length > 2 ? branch_no.Substring(0, 2) : branch_no;
                // local_date repeats oper_date, so it is NULL whenever oper_date is missing.
                parameters[13].Value = piHXUpdata.master.oper_date;
                // sale_no defaults to "A" and coin_no to "RMB" when blank. The sale_no parameter
                // holds only one character.
                parameters[14].Value = string.IsNullOrWhiteSpace(piHXUpdata.master.sale_no) ? "A" : piHXUpdata.master.sale_no;
                parameters[15].Value = string.IsNullOrWhiteSpace(piHXUpdata.master.coin_no) ? "RMB" : piHXUpdata.master.coin_no;
                sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句："+ strSql.ToString());
                foreach (pi_detail pid in piHXUpdata.detail)
                {
                    bi_t_item_infoResult bmsi = new BizGoods().GetInfo(pid.item_id);

                    if (bmsi == null || bmsi.item_subno == null)
                    {
                        rs.errMsg = "入库验收单号[" + piHXUpdata.master.sheet_no + "] 与其关联的商品ID:" + pid.item_id + " 不存在!";
                        return rs;
                    }
                    // The same "PK" unit-factor replacement as in PoAdd. It applies only when the
                    // uploaded factor is exactly 1.
                    if (pid.max_pack == 1 && pid.max_pack != null)
                    {
                        if (pid.item_id.Length >= 2 && pid.item_id.Substring(0, 2) == "PK")
                        {
                            pid.max_pack = new BizGoods().GetItemUnit(pid.item_id);
                        }
                    }
                    // The receipt total is built from the converted sub_amt of each line. It must
                    // match sheet_amt exactly.
                    summoney += pid.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,valid_date,birth_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,@cost_price,");
                    strSql.Append("@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,@voucher_no,");
                    strSql.Append("@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@valid_date,@birth_date,@tax,@tax_amt)");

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
					new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),
					new SqlParameter("@discount", SqlDbType.Decimal,14),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
					new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
                    new SqlParameter("@birth_date", SqlDbType.DateTime),
					new SqlParameter("@tax", SqlDbType.Decimal,8),
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24)
                    };

                    parameters[0].Value = pid.sheet_no;
                    parameters[1].Value = bmsi.item_no;
                    parameters[2].Value = pid.unit_no;
                    parameters[3].Value = pid.max_pack;
                    parameters[4].Value = pid.org_prc;
                    parameters[5].Value = pid.orgi_price;
                    parameters[6].Value = pid.real_prc;
                    parameters[7].Value = pid.cost_prc;
                    // The uploaded sub_qty goes into the in_qty column at precision 18 and scale
                    // 4. ApprovePi later requires at least one row with in_qty above zero.
                    parameters[8].Value = pid.sub_qty;
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    parameters[9].Value = pid.sub_amt;
                    parameters[10].Value = pid.m_memo;
                    parameters[11].Value = bmsi.barcode;
                    parameters[12].Value = pid.sheet_sort;
                    // ret_qnty receives the uploaded in_qty field, which is a different value from
                    // the sub_qty written to the in_qty column.
                    parameters[13].Value = pid.in_qty;
                    parameters[14].Value = pid.zk_rate;
                    parameters[15].Value = pid.voucher_no;
                    parameters[16].Value = pid.voucher_sort;
                    parameters[17].Value = pid.order_freeqty;
                    parameters[18].Value = pid.real_nprice;
                    parameters[19].Value = pid.sub_namt;
                    // Every detail row gets the master's approve_date, not a per-line value.
                    parameters[20].Value = piHXUpdata.master.approve_date;
                    parameters[21].Value = pid.valid_date;
                    // The birth_date column is filled from the uploaded begin_date.
                    parameters[22].Value = pid.begin_date;
                    parameters[23].Value = pid.tax;
                    parameters[24].Value = pid.tax_amt;
                    sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // A mismatch between the line sum and sheet_amt rejects the batch before any
                // command is executed.
                if (summoney != piHXUpdata.master.sheet_amt)
                {
                    rs.errMsg = "上传单号[" + piHXUpdata.master.sheet_no + "] 金额不相等 " + summoney + "," + piHXUpdata.master.sheet_amt;
                    return rs;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlAndFlag)) > 0)
            {
                rs.errMsg = "上传成功！";
                rs.bResult = true;
                foreach (piUpdata piHXUpdata in models)
                {
                    if (piHXUpdata.is_approve == "1")
                    {
                        // Passes the first two characters of the sheet number as the document
                        // type, so sheet_no must be at least two characters long.
                        Result rs1 = new BizRule().GetCheckRecord(piHXUpdata.master.sheet_no.Substring(0, 2), piHXUpdata.master.sheet_no);
                        // Approval is attempted only when GetCheckRecord reports key "0". Any
                        // other key puts its errMsg into approveErr and leaves the sheet
                        // unapproved.
                        if (rs1.key == "0")
                        {
                            SaveReturnResult result = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A failure from ApprovePi only sets approveErr and processing
                                // continues with the next flagged receipt.
                                result = ApprovePi(piHXUpdata.master.branch_no, piHXUpdata.master.sheet_no, piHXUpdata.master.oper_id);
                                if (!result.boolReturn)
                                {
                                    rs.approveErr = result.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                result = qtup.CheckOrderByAll("PI",
                                piHXUpdata.master.sheet_no,
                                "ic_t_inout_store_master",
                                "approve_flag",
                                piHXUpdata.master.oper_id,
                                piHXUpdata.master.cm_branch,
                                piHXUpdata.master.computer_name,
                                "采购入库验收单",
                                piHXUpdata.master.appr_text);
                                if (!result.boolReturn)
                                {
                                    rs.approveErr = result.errmessage;
                                    return rs;
                                }
                            }

                            // The signature is uploaded only after a successful approval on either
                            // path.
                            if (result.boolReturn && piHXUpdata.signature != null && !string.IsNullOrWhiteSpace(piHXUpdata.signature.picture))
                            {
                                Result picRes = lsup.UpPic(piHXUpdata.signature, result.message, result.message2);
                                if (picRes != null && !picRes.bResult)
                                    rs.approveErr = string.IsNullOrEmpty(rs.approveErr) ? picRes.errMsg : rs.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // Replaces any earlier approveErr with the GetCheckRecord message.
                            rs.approveErr = rs1.errMsg;
                        }
                    }
                }
            }
            else
            {
                rs.errMsg = "上传失败！";
            }
            return rs;
        }

        /// <summary>
        /// 采购验收审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {

            // Same three checks as the other Approve methods, against the receipt master and
            // detail tables, with the document code "PI".
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(
                string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo)
                );
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";

                    return result;
                }
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";

                    return result;
                }
                // This check reads in_qty, which PiAdd filled from sub_qty. A receipt whose lines
                // all have a zero sub_qty therefore fails here.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";

                    return result;
                }

                result = qtup.CheckAllOrder("PI", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购入库验收单");


            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                result.errmessage = e.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Writes purchase returns into the same inout tables as receipts, with trans_no 'F'.
            // Unlike PiAdd, it does not recompute pay_date from supplier terms.
            Result rs = new Result();
            StringBuilder strSql = null;
            rs.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlAndFlag = new List<CommandInfo>();
            foreach (roUpdata piHXUpdata in models)
            {
                #region 判断企业id
                if (piHXUpdata.master == null || piHXUpdata.master.softid != -8)
                {
                    rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rs;
                }
                #endregion

                #region 单号验证
                rs = qtup.ChkIsSheetNo(null, piHXUpdata.master.sheet_no, "ic_t_inout_store_master", piHXUpdata.master.oper_date.HasValue ? Convert.ToDateTime(piHXUpdata.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!rs.bResult)
                    return rs;
                #endregion

                // There is no supplier lookup here, so pay_date is stored exactly as uploaded.
                rs.bResult = false;

                decimal summoney = 0;

                string branch_no = piHXUpdata.master.branch_no;

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Returns use trans_no 'F' with db_no '+'. Unlike PiAdd, the columns local_date
                // and approveed_id are not written.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no,@coin_no)");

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
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                                            };
                parameters[0].Value = piHXUpdata.master.sheet_no;
                parameters[1].Value = piHXUpdata.master.voucher_no;
                parameters[2].Value = branch_no;
                parameters[3].Value = piHXUpdata.master.sup_no;
                parameters[4].Value = piHXUpdata.master.sheet_amt;
                parameters[5].Value = piHXUpdata.master.sheet_amt;
                parameters[6].Value = piHXUpdata.master.oper_id;
                parameters[7].Value = piHXUpdata.master.deal_man;
                parameters[8].Value = piHXUpdata.master.oper_date;
                parameters[9].Value = piHXUpdata.master.pay_date;
                parameters[10].Value = piHXUpdata.master.m_memo;
                parameters[11].Value = "";
                // create_branch is the first two characters of branch_no, as in the other Add
                // methods.
                parameters[12].Value = branch_no.Length > 2 ? branch_no.Substring(0, 2) : branch_no;
                parameters[13].Value = string.IsNullOrWhiteSpace(piHXUpdata.master.sale_no) ? "A" : piHXUpdata.master.sale_no;
                parameters[14].Value = string.IsNullOrWhiteSpace(piHXUpdata.master.coin_no) ? "RMB" : piHXUpdata.master.coin_no;
                sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句："+ strSql.ToString());
                foreach (ro_detail pid in piHXUpdata.detail)
                {
                    bi_t_item_infoResult bmsi = new BizGoods().GetInfo(pid.item_id);

                    if (bmsi == null || bmsi.item_subno == null)
                    {
                        rs.errMsg = "采购退货单号[" + piHXUpdata.master.sheet_no + "] 与其关联的商品ID:" + pid.item_id + " 不存在!";
                        return rs;
                    }

                    if (pid.max_pack == 1 && pid.max_pack != null)
                    {
                        if (pid.item_id.Length >= 2 && pid.item_id.Substring(0, 2) == "PK")
                        {
                            pid.max_pack = new BizGoods().GetItemUnit(pid.item_id);
                        }
                    }

                    summoney += pid.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");

                    strSql.Append(",approve_date,appoint_qty,appoint_tkey,appoint_pact,valid_date,tax,tax_amt,appoint_type,appoint_dsort)");                    

                    strSql.Append("VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    // order_freeqty is a literal 0 here, where PiAdd takes it from the upload.
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");

                    strSql.Append(",@approve_date,@appoint_qty,@appoint_tkey,@appoint_pact,@valid_date,@tax,@tax_amt,@appoint_type,@appoint_dsort )");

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
					new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),
					new SqlParameter("@discount", SqlDbType.Decimal,14),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
					new SqlParameter("@appoint_no", SqlDbType.VarChar,14),
					new SqlParameter("@appoint_sort", SqlDbType.Int),
					new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@appoint_qty", SqlDbType.Int),
					new SqlParameter("@appoint_tkey", SqlDbType.Int),
					new SqlParameter("@appoint_pact", SqlDbType.VarChar,8),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@tax", SqlDbType.Decimal,8),
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24),
					new SqlParameter("@appoint_type", SqlDbType.VarChar,50),
					new SqlParameter("@appoint_dsort", SqlDbType.Int)
                    };

                    parameters[0].Value = pid.sheet_no;
                    parameters[1].Value = bmsi.item_no;
                    parameters[2].Value = pid.unit_no;
                    parameters[3].Value = pid.max_pack;
                    parameters[4].Value = pid.org_prc;
                    parameters[5].Value = pid.orgi_price;
                    parameters[6].Value = pid.real_prc;
                    parameters[7].Value = pid.cost_prc;
                    // sub_qty fills in_qty, ret_qnty and appoint_qty alike. No precision or scale
                    // is set on these parameters, unlike the quantity in PiAdd.
                    parameters[8].Value = pid.sub_qty;
                    parameters[9].Value = pid.sub_amt;
                    parameters[10].Value = pid.m_memo;
                    parameters[11].Value = bmsi.barcode;
                    parameters[12].Value = pid.sheet_sort;
                    parameters[13].Value = pid.sub_qty;
                    parameters[14].Value = pid.zk_rate;
                    parameters[15].Value = pid.voucher_no;
                    parameters[16].Value = pid.voucher_sort;
                    // appoint_no and appoint_sort repeat voucher_no and voucher_sort, linking each
                    // return line to the referenced source sheet and line.
                    parameters[17].Value = pid.voucher_no;
                    parameters[18].Value = pid.voucher_sort;
                    parameters[19].Value = pid.real_nprice;
                    parameters[20].Value = pid.sub_namt;

                    parameters[21].Value = piHXUpdata.master.approve_date;
                    parameters[22].Value = pid.sub_qty;
                    parameters[23].Value = pid.appoint_tkey;
                    // appoint_pact takes the master's supplier number.
                    parameters[24].Value = piHXUpdata.master.sup_no;
                    parameters[25].Value = pid.valid_date;
                    parameters[26].Value = pid.tax;
                    parameters[27].Value = pid.tax_amt;

                    parameters[28].Value = pid.appoint_type;
                    // appoint_dsort also repeats voucher_sort.
                    parameters[29].Value = pid.voucher_sort;


                    sqlAndFlag.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句："+ strSql.ToString());
                }
                // The same exact line-sum check as in PoAdd and PiAdd, applied to each return.
                if (summoney != piHXUpdata.master.sheet_amt)
                {
                    rs.errMsg = "上传单号[" + piHXUpdata.master.sheet_no + "] 金额不相等 " + summoney + "," + piHXUpdata.master.sheet_amt;
                    return rs;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlAndFlag)) > 0)
            {
                rs.errMsg = "上传成功！";
                rs.bResult = true;
                foreach (roUpdata piHXUpdata in models)
                {
                    if (piHXUpdata.is_approve == "1")
                    {
                        // As in PiAdd, GetCheckRecord uses the first two characters of the sheet
                        // number and must return key "0" before approval.
                        Result rs1 = new BizRule().GetCheckRecord(piHXUpdata.master.sheet_no.Substring(0, 2), piHXUpdata.master.sheet_no);
                        if (rs1.key == "0")
                        {
                            SaveReturnResult result = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                result = ApproveRo(piHXUpdata.master.branch_no, piHXUpdata.master.sheet_no, piHXUpdata.master.oper_id);
                                if (!result.boolReturn)
                                {
                                    rs.approveErr = result.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                result = qtup.CheckOrderByAll("RO",
                                piHXUpdata.master.sheet_no,
                                "ic_t_inout_store_master",
                                "approve_flag",
                                piHXUpdata.master.oper_id,
                                piHXUpdata.master.cm_branch,
                                piHXUpdata.master.computer_name,
                                "采购退货单",
                                piHXUpdata.master.appr_text);
                                if (!result.boolReturn)
                                {
                                    rs.approveErr = result.errmessage;
                                    return rs;
                                }
                            }

                            // This signature step does not test result.boolReturn. After a failed
                            // ApproveRo on the first path, the picture is still sent, using the
                            // message values of that failed result.
                            if (piHXUpdata.signature != null && !string.IsNullOrWhiteSpace(piHXUpdata.signature.picture))
                            {
                                Result picRes = lsup.UpPic(piHXUpdata.signature, result.message, result.message2);
                                if (picRes != null && !picRes.bResult)
                                    rs.approveErr = string.IsNullOrEmpty(rs.approveErr) ? picRes.errMsg : rs.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            rs.approveErr = rs1.errMsg;
                        }
                    }
                }
            }
            else
            {
                rs.errMsg = "上传失败！";
            }
            return rs;
        }

        /// <summary>
        /// 采购退货审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {

            // Applies the three ordered checks to ic_t_inout_store_master and
            // ic_t_inout_store_detail, then calls CheckAllOrder with the "RO" code.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(
                string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo)
                );
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";

                    return result;
                }
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";

                    return result;
                }
                // Requires a detail row with in_qty above zero. RoAdd fills in_qty from sub_qty,
                // so a return with all-zero quantities fails here.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0)> 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";

                    return result;
                }

                result = qtup.CheckAllOrder("RO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购退货单");

            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), e);
                result.errmessage = e.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        ///获取供应商客户信息
        /// </summary>
        /// <param name="supNo">供应商编码</param>
        /// <param name="flag">标识（S:供应商，C:客户）</param>
        /// <param name="check_out_flag">结算标志</param>
        /// <param name="check_out_day">结算日</param>
        /// <param name="check_out_date">结算后第几日</param>
        /// <returns></returns>
        public Result GetSupCustInfo(string supNo, string flag, out string check_out_flag, out string check_out_day, out string check_out_date)
        {
            // Out values start empty and bResult false, so callers get empty strings, which
            // ToIntEx then converts, when no matching row exists.
            Result rs = new Result();
            rs.bResult = false;
            check_out_flag = string.Empty;
            check_out_day = string.Empty;
            check_out_date = string.Empty;

            // Leading and trailing spaces on the stored supcust_no are trimmed before comparison,
            // so a padded code still matches the trimmed input. Both inputs have single quotes
            // doubled before formatting.
            DataTable dt = DbHelperSQL.QueryTable(
                string.Format(
                "SELECT check_out_flag,check_out_day,check_out_date FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = '{1}' ", EscapeSql(supNo), EscapeSql(flag)));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // If several rows match, each one overwrites the out values, so the last row
                // returned wins.
                foreach (DataRow dr in dt.Rows)
                {
                    check_out_flag = UtilityHandler.ToStringEx(dr["check_out_flag"]);
                    check_out_day = UtilityHandler.ToStringEx(dr["check_out_day"]);
                    check_out_date = UtilityHandler.ToStringEx(dr["check_out_date"]);
                    rs.bResult = true;
                }

            }
            return rs;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil. A null input returns null, which string.Format then
            // inserts as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 不存在的接口
        /// <summary>
        /// These overrides exist only to satisfy ICaiGouUpload. Each of them throws
        /// NotSupportedException immediately without reading its argument.
        /// </summary>
        public override Result TzAdd(List<piUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        public override Result GspAdd(List<piUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        public override Result JaAdd(List<JaUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        #endregion
    }
}
