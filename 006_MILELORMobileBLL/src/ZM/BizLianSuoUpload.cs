/*
 * Saves uploaded business sheets into their master and detail tables: requisitions, direct
 * deliveries, distribution receipts and dispatches, shipping notices, label print requests, pick
 * lists, returns and return requests. Most upload methods work in two phases. First, every sheet
 * in the list is checked and its parameterised insert commands are queued in one local list. The
 * whole list is then run in a single call to DbHelperSQL.ExecuteSqlTranByUp. Only after that call
 * succeeds are the sheets flagged for approval approved one by one, through the shared
 * BizQianTaiShangChuan helper or the Approve* methods at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.ServiceProcess;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Each override takes a list of uploaded sheets and returns a Result. bResult reports whether
    /// the inserts ran, errMsg carries the upload message and approveErr carries approval or
    /// signature problems. A true bResult can come back together with a non-empty approveErr,
    /// because approval runs only after the write has already succeeded.
    /// </summary>
    public class BizLianSuoUpload : ILianSuoUpload
    {
        /// <summary>
        /// One helper instance is shared by every method of this object for sheet-number checks and
        /// for both approval routes. LsAdd creates its own instance for the sheet-number check but
        /// still uses this field for approval.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal built with
        /// string.Format. For example, AB'1 becomes AB''1. A null input returns null. Only the
        /// Approve* methods use it, for their GetCount filter strings; the upload inserts use
        /// SqlParameter binding instead.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请单保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<bnUpdata> models)
        {
            // The requisition upload follows the two phases. Each sheet is validated and queues
            // one co_t_order_main insert plus one co_t_order_child insert per detail line. Any
            // failed check returns at once. Because sqlList is local and is executed only after
            // the loop, an early return leaves none of the queued inserts run, including those of
            // earlier sheets that passed. An empty models list skips the loop, so the result then
            // depends only on what ExecuteSqlTranByUp returns for an empty list.
            Result retu = new Result();
            StringBuilder strSql = null;
            retu.bResult = false;
            SqlParameter[] cmdParms = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal subTotal;
            DateTime validDate;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (bnUpdata model in models)
            {
                // Only sheets whose master has softid -4 are accepted. A null master is rejected
                // by the same test before any of its fields are read.
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                // The checker receives the sheet number, the target table and oper_date formatted
                // as yyyy-MM-dd HH:mm:ss, or an empty string when oper_date is null. Its Result
                // replaces retu entirely, so a failure is returned with the checker's own errMsg.
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                // retu now holds the checker's success Result. It is set back to false so that the
                // later early returns (unknown goods, amount mismatch) report failure, and so that
                // the final outcome is decided only by the batch execution.
                retu.bResult = false;

                // The valid date is 14 days after oper_date, or 14 days after the current time
                // when oper_date is null. It is bound to the valid_date column of the master row.
                subTotal = 0; validDate = DateTime.Now;
                if (model.master.oper_date != null)
                {
                    validDate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                // d_branch is bound through @d_branch_no to the sup_no column of co_t_order_main,
                // not to a branch column.
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,approve_flag,order_status,memo,sale_way,cycle,local_change,cm_branch,discount,create_branch,valid_date,send_date,coin_code)");
                strSql.Append("values(");
                // Several columns are written as literals and not as parameters: trans_no 'N',
                // approve_man '0', sale_way 'A', and cycle and local_change 0. Parameters are
                // matched by name, so the array below must declare every @name used here.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,@order_flag,@m_memo,'A',0,0,@cm_branch,@discount,@create_branch,@valid_date,@send_date,@coin_code)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@send_date",SqlDbType.DateTime),
                    new SqlParameter("@coin_code",SqlDbType.VarChar,3)
			    };
                // The index assignments below follow the order in which the array declares its
                // parameters. Inserting a parameter in the middle of the array shifts every later
                // index and silently binds values to the wrong names.
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.sheet_amt;
                cmdParms[4].Value = model.master.oper_id;
                cmdParms[5].Value = model.master.deal_man;
                cmdParms[6].Value = model.master.oper_date;
                // approve_date is stamped with the current time from DateTimeEx.GetNowLongDate
                // when the command is queued, even though approve_flag is written as "0".
                cmdParms[7].Value = DateTimeEx.GetNowLongDate;
                cmdParms[8].Value = "0";
                // Only the second character of order_flag is stored. For example, "01" gives "1".
                // A flag shorter than two characters makes Substring throw, and there is no try
                // block here, so the exception leaves the method.
                cmdParms[9].Value = model.master.order_flag.Substring(1, 1);
                cmdParms[10].Value = model.master.m_memo;
                cmdParms[11].Value = null;
                // The master discount is copied from the first detail line's zk_rate. A sheet with
                // no detail lines makes this index throw before any detail is processed.
                cmdParms[12].Value = model.detail[0].zk_rate;
                // create_branch is branch_no without its last two characters. For example,
                // "000101" becomes "0001". A branch_no shorter than two characters makes Substring
                // throw.
                cmdParms[13].Value = branch.Substring(0, branch.Length - 2);
                cmdParms[14].Value = validDate;
                cmdParms[15].Value = model.master.send_date;
                // A null, empty or whitespace coin_code is stored as "RMB"; any other value is
                // stored as sent.
                cmdParms[16].Value = String.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;

                // The command is only queued here. It runs later together with every other queued
                // command, or not at all if a later check returns early.
                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (bn_detail modelChild in model.detail)
                {
                    // Each detail line is looked up in the goods catalogue by item_id. A null
                    // result, or a result whose item_subno is null, aborts the whole upload with a
                    // message that names the sheet and the item, and every command queued so far
                    // is dropped.
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_id + " 不存在!";
                        return retu;
                    }
                    // The running total adds sub_amt after ToDecimalEx conversion. It is compared
                    // with the master amount once all detail lines have been queued.
                    subTotal += modelChild.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,valid_date,other1,approve_date,discount)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@real_prc,@sub_amt,@valid_date,@m_memo,@approve_date,@discount)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@item_id", SqlDbType.VarChar,13),
                        new SqlParameter("@input_bar", SqlDbType.VarChar,30),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
                        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@mo_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@real_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
                        new SqlParameter("@approve_date", SqlDbType.DateTime),
                        new SqlParameter("@discount", SqlDbType.Decimal,8)
			            };
                    // item_no and barcode come from the catalogue record found above, not from the
                    // uploaded line. The stored item number is therefore the catalogue's, even if
                    // the client sent a different identifier in item_id.
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.max_pack;
                    cmdParms[6].Value = modelChild.sub_qty;
                    // out_qty starts at 0, and unit_factor is taken from the line's max_pack.
                    cmdParms[7].Value = 0;
                    cmdParms[8].Value = modelChild.real_prc;
                    cmdParms[9].Value = modelChild.sub_amt;
                    cmdParms[10].Value = modelChild.valid_date;
                    cmdParms[11].Value = modelChild.m_memo;
                    // Each detail row's approve_date is the master's oper_date, not the current
                    // time used on the master row.
                    cmdParms[12].Value = model.master.oper_date;
                    cmdParms[13].Value = modelChild.zk_rate;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + modelChild.sheet_no + ",sheet_sort " + modelChild.sheet_sort + ",item_id " + goodsInfo.item_no + " ；SQL语句：" + strSql.ToString());
                }

                // The comparison is exact decimal equality. Decimal equality ignores trailing
                // zeros, so lines of 12.50 and 7.5 give 20.00, which equals a master amount of 20.
                // A total of 19.999 against 20 fails, and so does any rounding difference. The
                // check runs after the goods lookups, so an unknown item is reported before a
                // mismatch.
                if (subTotal != model.master.sheet_amt)
                {
                    retu.errMsg = "上传单号["+model.master.sheet_no+"] 金额不相等 "+subTotal+","+model.master.sheet_amt;
                    return retu;
                }

            }
            // All commands of all sheets are executed in one call. The upload counts as successful
            // only when the return, converted by ToIntEx, is greater than zero. Otherwise errMsg
            // reports failure and no approval is attempted.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                // The approval pass walks the same models again. It only runs after the batch
                // write has succeeded, so it always works on rows that were just inserted.
                foreach (bnUpdata model in models)
                {
                    // Only an is_approve value of exactly "1" triggers approval. Other sheets stay
                    // saved but unapproved.
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult rt = new SaveReturnResult();
                        // The approval route depends on whether the stored procedure
                        // pr_sheet_appr_pb exists in sysobjects. A count of zero or less selects
                        // CheckAllOrderL; otherwise CheckOrderByAll is used. The lookup is
                        // repeated for every sheet being approved.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // The CheckAllOrderL route is given the type code "BN", the master and
                            // child tables, and a filter that limits it to lines with a positive
                            // order_qnty (null counts as 0).
                            rt = qtup.CheckAllOrderL("BN", model.master.sheet_no, "co_t_order_main", "co_t_order_child", "And IsNull(order_qnty,0) > 0", model.master.cm_branch, model.master.oper_id, "要货申请单", null);
                            // In this method a failed approval on either route returns at once.
                            // bResult is still true and errMsg still says the upload succeeded,
                            // but approveErr holds the failure and any later flagged sheets are
                            // left unapproved.
                            if (!rt.boolReturn)
                            { 
                                retu.approveErr = rt.errmessage; 
                                return retu; 
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // The CheckOrderByAll route is given the name of the approve_flag
                            // column, the client's computer_name and appr_text in place of the
                            // child table and line filter.
                            rt = qtup.CheckOrderByAll("BN", model.master.sheet_no, "co_t_order_main", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "要货申请单", model.master.appr_text);
                            if (!rt.boolReturn)
                            { 
                                retu.approveErr = rt.errmessage;
                                return retu;
                            }
                        }
                        if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                        {
                            // A failed picture upload is added to approveErr and leaves the upload result
                            // as it is.
                            Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                            if (picRes != null && !picRes.bResult)
                                retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            // The same retu reaches the caller on every path after the batch call, carrying the
            // upload message, the bResult and any approveErr.
            return retu;
        }

        /// <summary>
        /// 直配单保存
        /// ic_t_dist_inout_master  ic_t_dist_inout_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icUpdata> models)
        {
            // The direct delivery upload writes ic_t_dist_inout_master and ic_t_dist_inout_detail
            // with trans_no 'ZP'. It has the same validation and batch phases as BnAdd, but it
            // computes no valid date and reads the discount from the master itself. Approval is
            // also gated by a rule lookup before either approval route runs.
            Result retu = new Result();
            StringBuilder strSql = null;
            retu.bResult = false;
            SqlParameter[] cmdParms = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal subTotal;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (icUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                subTotal = 0;
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch");
                strSql.Append(")values(");
                // The literals written here are trans_no 'ZP', tax_amount 0, num1 to num3 as 0 and
                // an empty dhsheet_no.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_flag,@m_memo,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@total_amount",SqlDbType.Decimal,8),
					new SqlParameter("@startpick_flag", SqlDbType.VarChar,1),
					new SqlParameter("@create_branch",SqlDbType.VarChar,6)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.voucher_no;
                cmdParms[4].Value = model.master.oper_id;
                cmdParms[5].Value = model.master.deal_man;
                cmdParms[6].Value = model.master.oper_date;
                // approve_flag and startpick_flag are both written as "0". create_branch, set just
                // below, is the full branch_no; BnAdd and MoAdd shorten it by two characters
                // instead.
                cmdParms[7].Value = "0";
                cmdParms[8].Value = model.master.order_status;
                cmdParms[9].Value = model.master.other1;
                cmdParms[10].Value = model.master.discount;
                cmdParms[11].Value = model.master.total_amount;
                cmdParms[12].Value = "0";
                cmdParms[13].Value = branch;

                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (ic_t_dist_inout_detail modelChild in model.detail)
                {
                    // Detail lines of this type are identified by item_no, and that key is used
                    // for the catalogue lookup.
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_no + " 不存在!";
                        return retu;
                    }
                    subTotal += modelChild.sub_amount.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,valid_date,birth_date)");
                    strSql.Append("values(");
                    // real_qty, tax and cost_price are written as literal 0 for every detail row.
                    // The client's in_price and out_price are stored as sent.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,");
                    strSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@valid_date,@birth_date)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@item_id", SqlDbType.VarChar,13),
                        new SqlParameter("@input_bar", SqlDbType.VarChar,30),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,30),//商品规格
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14),//商品换算系统
					    new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					    new SqlParameter("@in_price", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					    new SqlParameter("@discount", SqlDbType.Decimal,8),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,60),
					    new SqlParameter("@chest_no", SqlDbType.VarChar,60),
					    new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@out_price", SqlDbType.Decimal,8),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@birth_date",SqlDbType.DateTime)
			            };

                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.unit_factor;
                    cmdParms[6].Value = modelChild.inout_qty;
                    cmdParms[7].Value = modelChild.order_freeqty;
                    cmdParms[8].Value = modelChild.in_price;
                    cmdParms[9].Value = modelChild.sub_amount;
                    cmdParms[10].Value = modelChild.other1;
                    cmdParms[11].Value = modelChild.discount;
                    cmdParms[12].Value = modelChild.voucher_no;
                    cmdParms[13].Value = modelChild.chest_no;
                    cmdParms[14].Value = modelChild.voucher_sheet_sort;
                    cmdParms[15].Value = modelChild.out_price;
                    cmdParms[16].Value = modelChild.valid_date;
                    cmdParms[17].Value = modelChild.birth_date;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + " ；SQL语句：" + strSql.ToString());
                }

                // The detail subtotal is compared with the master's total_amount. A sheet with no
                // detail lines passes this check only when total_amount is 0.
                if (subTotal != model.master.total_amount)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.total_amount;
                    return retu;
                }

            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (icUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // The rule lookup is keyed by the first two characters of the sheet
                        // number; for example, "ZP0001" gives "ZP". A sheet number shorter than
                        // two characters makes Substring throw. A key of "0" lets approval
                        // proceed; any other key stores the lookup's errMsg in approveErr and
                        // skips this sheet.
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();//检查是否是之前的方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Here a failure on the old route only records approveErr and the
                                // loop moves on, so a later failing sheet overwrites the earlier
                                // message. A failure on the new route returns at once.
                                rt = qtup.CheckAllOrderL("ZP", model.master.sheet_no, "ic_t_dist_inout_master", "ic_t_dist_inout_detail", "", model.master.cm_branch, model.master.oper_id, "直配单", null);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("ZP", model.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "直配单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                            // The signature picture is uploaded only after an approval attempt,
                            // using message and message2 from that approval result. On the old
                            // route this happens even when the approval has just failed.
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                                if (picRes != null && !picRes.bResult)
                                    retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }

        /// <summary>
        /// 配送入库保存
        /// ic_t_dist_inout_master  ic_t_dist_inout_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miUpdata> models)
        {
            // The distribution receipt upload writes ic_t_dist_inout_master and
            // ic_t_dist_inout_detail with trans_no 'MI'. Unlike most methods here, it rejects a
            // null or empty list before anything else. Both approval routes receive branch_no
            // rather than cm_branch.
            Result retu = new Result();
            StringBuilder strSql = null;
            SqlParameter[] cmdParms = null;
            retu.bResult = false;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            if (models == null || models.Count <= 0)
            {
                retu.errMsg = "配送入库上传数据为0";
                return retu;
            }
            decimal subTotal;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (miUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                subTotal = 0;
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,order_status,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                // The column mapping differs from the placeholder names. @mo_sheet fills
                // voucher_no, @pay_date fills valid_date, and order_status is the literal '0'.
                // other3 gets a fixed text literal and local_change gets 0.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@mo_sheet", SqlDbType.VarChar,18),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
                    new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch",SqlDbType.VarChar,6),
			        new SqlParameter("@local_date",SqlDbType.DateTime)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.mo_sheet;
                cmdParms[4].Value = model.master.sheet_amt;
                cmdParms[5].Value = model.master.oper_id;
                cmdParms[6].Value = model.master.deal_man;
                cmdParms[7].Value = model.master.oper_date;
                cmdParms[8].Value = DateTimeEx.GetNowLongDate;
                cmdParms[9].Value = model.master.pay_date;
                cmdParms[10].Value = "0";
                cmdParms[11].Value = model.master.m_memo;
                cmdParms[12].Value = model.detail[0].zk_rate;
                // create_branch is d_branch_no, not branch_no, without its last two characters.
                // For example, "000102" becomes "0001". A value shorter than two characters makes
                // Substring throw.
                cmdParms[13].Value = d_branch.Substring(0, d_branch.Length - 2);
                // local_date repeats oper_date rather than using the time of upload.
                cmdParms[14].Value = model.master.oper_date;

                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (mi_detail modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_id + " 不存在!";
                        return retu;
                    }
                    subTotal += modelChild.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,sub_namt,real_nprice,num3)");
                    strSql.Append("values(");
                    // Some placeholders are used twice. @sub_amt fills both sub_amount and
                    // sub_namt, and @real_prc fills both out_price and real_nprice, so each pair
                    // receives one value. in_price comes from org_prc and tax_amt is the literal
                    // 0.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,@voucher_no,@voucher_sort,@approve_date,@discount,0,@sub_amt,@real_prc,@num3)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
                        new SqlParameter("@item_id", SqlDbType.VarChar,13),
                        new SqlParameter("@input_bar", SqlDbType.VarChar,26),//商品条码
                        new SqlParameter("@unit_no", SqlDbType.VarChar,30),//商品规格
					    new SqlParameter("@curr_pack", SqlDbType.Decimal,14),//商品换算系统
					    new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@mo_qty", SqlDbType.Decimal,14), //包装箱实际数量
					    new SqlParameter("@org_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@real_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@valid_date", SqlDbType.DateTime),
					    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					    new SqlParameter("@voucher_sort", SqlDbType.Int,11),
                        new SqlParameter("@approve_date", SqlDbType.DateTime),
					    new SqlParameter("@discount", SqlDbType.Decimal,8),
					    new SqlParameter("@num3", SqlDbType.Decimal,14) 
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.max_pack;
                    cmdParms[6].Value = modelChild.sub_qty;
                    // @mo_qty, which fills real_qty, is set to 0. The client's mo_qty is stored in
                    // num3 through index 17 instead.
                    cmdParms[7].Value = 0;
                    cmdParms[8].Value = modelChild.org_prc;
                    cmdParms[9].Value = modelChild.real_prc;
                    cmdParms[10].Value = modelChild.sub_amt;
                    cmdParms[11].Value = modelChild.valid_date;
                    cmdParms[12].Value = modelChild.m_memo;
                    cmdParms[13].Value = modelChild.voucher_no;
                    cmdParms[14].Value = modelChild.voucher_sort;
                    cmdParms[15].Value = model.master.oper_date;
                    cmdParms[16].Value = modelChild.zk_rate;
                    cmdParms[17].Value = modelChild.mo_qty;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + ",num3: " + cmdParms[17].Value + "," + modelChild.mo_qty + " ；SQL语句：" + strSql.ToString());
                }

                if (subTotal != model.master.sheet_amt)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.sheet_amt;
                    return retu;
                }

            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (miUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The old approval route receives an empty child table name and an
                                // empty filter, so no per-line condition is passed for this sheet
                                // type.
                                rt = qtup.CheckAllOrderL("MI", model.master.sheet_no, "ic_t_dist_inout_master", "", "", model.master.branch_no, model.master.oper_id, "配送入库单", null);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("MI", model.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", model.master.oper_id, model.master.branch_no, model.master.computer_name, "配送入库单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                                if (picRes != null && !picRes.bResult)
                                    retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }

        /// <summary>
        /// 配送出库保存
        /// ic_t_dist_inout_master  ic_t_dist_inout_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moUpdata> models)
        {
            // The distribution dispatch upload writes ic_t_dist_inout_master and
            // ic_t_dist_inout_detail with trans_no 'MO'. The flow matches MiAdd, but there is no
            // empty-list guard, order_status comes from mi_flag, and create_branch is derived from
            // branch_no.
            Result retu = new Result();
            StringBuilder strSql;
            retu.bResult = false;
            SqlParameter[] cmdParms;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            decimal subTotal;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (moUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                subTotal = 0;
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                // The literals written here are approve_man '0', the fixed text in other3 and
                // local_change 0. @bn_sheet fills voucher_no and @pay_date fills valid_date.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@bn_sheet", SqlDbType.VarChar,20),
                    new SqlParameter("@mi_flag", SqlDbType.VarChar,2),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,24),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
                    new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@local_date",SqlDbType.DateTime)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.bn_sheet;
                // Only the second character of mi_flag becomes order_status. For example, "01"
                // gives "1". A flag shorter than two characters makes Substring throw.
                cmdParms[4].Value = model.master.mi_flag.Substring(1, 1);
                cmdParms[5].Value = model.master.sheet_amt;
                cmdParms[6].Value = model.master.oper_id;
                cmdParms[7].Value = model.master.deal_man;
                cmdParms[8].Value = model.master.oper_date;
                cmdParms[9].Value = DateTimeEx.GetNowLongDate;
                cmdParms[10].Value = model.master.pay_date;
                cmdParms[11].Value = "0";
                cmdParms[12].Value = model.master.m_memo;
                cmdParms[13].Value = model.detail[0].zk_rate;
                // create_branch is branch_no without its last two characters, as in BnAdd.
                cmdParms[14].Value = branch.Substring(0, branch.Length - 2);
                cmdParms[15].Value = model.master.oper_date;

                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (mo_detail modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_id + " 不存在!";
                        return retu;
                    }
                    subTotal += modelChild.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,sub_namt,real_nprice,discount)");
                    strSql.Append("values(");
                    // real_qty is the literal 0, and @mi_qty fills order_freeqty. As in MiAdd,
                    // @sub_amt and @real_prc each fill two columns, and tax_amt is 0.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,0,@mi_qty,@voucher_no,@voucher_sort,@approve_date,0,@sub_amt,@real_prc,@discount)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
                        new SqlParameter("@item_id", SqlDbType.VarChar,13),
                        new SqlParameter("@input_bar", SqlDbType.VarChar,25),//商品条码
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),//商品规格
					    new SqlParameter("@curr_pack", SqlDbType.Decimal,14),//商品换算系统
					    new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@org_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@real_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@valid_date", SqlDbType.DateTime),
					    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
                        new SqlParameter("@mi_qty", SqlDbType.Decimal,14),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					    new SqlParameter("@voucher_sort", SqlDbType.Int,11),
					    new SqlParameter("@approve_date", SqlDbType.DateTime),
	                    new SqlParameter("@discount", SqlDbType.Decimal,8)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.max_pack;
                    cmdParms[6].Value = modelChild.sub_qty;
                    cmdParms[7].Value = modelChild.org_prc;
                    cmdParms[8].Value = modelChild.real_prc;
                    cmdParms[9].Value = modelChild.sub_amt;
                    cmdParms[10].Value = modelChild.valid_date;
                    cmdParms[11].Value = modelChild.m_memo;
                    cmdParms[12].Value = modelChild.mi_qty;
                    cmdParms[13].Value = modelChild.voucher_no;
                    cmdParms[14].Value = modelChild.voucher_sort;
                    cmdParms[15].Value = model.master.oper_date;
                    cmdParms[16].Value = modelChild.zk_rate;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + " ；SQL语句：" + strSql.ToString());
                }

                if (subTotal != model.master.sheet_amt)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.sheet_amt;
                    return retu;
                }
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (moUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A null child table name and an empty filter are passed on the
                                // old route for dispatch sheets.
                                rt = qtup.CheckAllOrderL("MO", model.master.sheet_no, "ic_t_dist_inout_master", null, "", model.master.cm_branch, model.master.oper_id, "配送出库单", null);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("MO", model.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "配送出库单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                                if (picRes != null && !picRes.bResult)
                                    retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }

        /// <summary>
        /// 发货通知单保存
        /// tz_t_master  tz_t_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhUpdata> models)
        {
            // The shipping notice upload writes tz_t_master and tz_t_detail with trans_no 'FH'. It
            // is the only upload here that requires softid -5 instead of -4.
            Result retu = new Result();
            StringBuilder strSql = null;
            retu.bResult = false;

            SqlParameter[] cmdParms = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            decimal subTotal;
            DateTime validDate;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (fhUpdata model in models)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                // The softid and sheet number are logged before the duplicate-sheet check, so
                // every sheet that passes the softid test leaves a trace even when the check
                // rejects it.
                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "tz_t_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                // The date 14 days after oper_date (or after now) is bound to parameter index 9,
                // named @send_date.
                subTotal = 0; validDate = DateTime.Now;
                if (model.master.oper_date != null)
                {
                    validDate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,cm_branch,voucher_no)");
                strSql.Append("values(");
                // The literals written here are trans_no 'FH', approve_man '0', and num1 to num3
                // as 0. @d_branch_no again fills sup_no.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@m_memo,0,0,0,@cm_branch,@voucher_no)");
                cmdParms = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
					new SqlParameter("@send_date", SqlDbType.DateTime),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.oper_id;
                cmdParms[4].Value = model.master.deal_man;
                cmdParms[5].Value = model.master.oper_date;
                cmdParms[6].Value = "0";
                cmdParms[7].Value = model.master.m_memo;
                cmdParms[8].Value = model.master.cm_branch;
                cmdParms[9].Value = validDate;
                cmdParms[10].Value = model.master.voucher_no;
                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (fh_detail modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_id);
                    // This lookup accepts any record with a non-null item_no, while the other
                    // uploads require a non-null item_subno.
                    if (goodsInfo == null || goodsInfo.item_no == null)
                    {
                        retu.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_id + " 不存在!";
                        return retu;
                    }
                    subTotal += modelChild.sub_amt.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@real_prc,@sub_amt,@m_memo,0,0,0,");
                    // tax and tax_amt are written as literal 0 for every notice line.
                    strSql.Append("@real_nprice,@sub_namt,0,0,@voucher_no)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@item_id", SqlDbType.VarChar,13),
                        new SqlParameter("@input_bar", SqlDbType.VarChar,30),//商品条码
                        new SqlParameter("@unit_no", SqlDbType.VarChar,30),//商品规格
					    new SqlParameter("@curr_pack", SqlDbType.Decimal,14),//商品换算系统
					    new SqlParameter("@org_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@org_time", SqlDbType.DateTime),
					    new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@real_time", SqlDbType.DateTime),
					    new SqlParameter("@ok_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@real_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					    new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                        new SqlParameter("@voucher_no",SqlDbType.VarChar,20)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    // Here the unit factor comes from curr_pack, not max_pack. in_price is bound
                    // twice, to @real_prc and @real_nprice, and sub_amt is bound twice, to
                    // @sub_amt and @sub_namt.
                    cmdParms[5].Value = modelChild.curr_pack;
                    cmdParms[6].Value = modelChild.org_qty;
                    cmdParms[7].Value = modelChild.org_time;
                    cmdParms[8].Value = modelChild.real_qty;
                    cmdParms[9].Value = modelChild.real_time;
                    cmdParms[10].Value = modelChild.ok_qty;
                    cmdParms[11].Value = modelChild.in_price;
                    cmdParms[12].Value = modelChild.sub_amt;
                    cmdParms[13].Value = modelChild.m_memo;
                    cmdParms[14].Value = modelChild.in_price;
                    cmdParms[15].Value = modelChild.sub_amt;
                    cmdParms[16].Value = modelChild.voucher_no;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + " ；SQL语句：" + strSql.ToString());
                }

                if (subTotal != model.master.sheet_amt)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.sheet_amt;
                    return retu;
                }
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (fhUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult rt = new SaveReturnResult();//检查是否是之前的方式
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // The old route limits approval to lines whose real_qty is positive,
                            // with null treated as 0.
                            rt = qtup.CheckAllOrderL("FH", model.master.sheet_no, "tz_t_master", "tz_t_detail", "And isNull(real_qty,0) > 0", model.master.cm_branch, model.master.oper_id, "发货通知单", null);
                            if (!rt.boolReturn) { retu.approveErr = rt.errmessage; }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            rt = qtup.CheckOrderByAll("FH", model.master.sheet_no, "tz_t_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "发货通知单", model.master.appr_text);
                            if (!rt.boolReturn) { retu.approveErr = rt.errmessage; return retu; }
                        }
                        if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                        {
                            Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                            if (picRes != null && !picRes.bResult)
                                retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }

        /// <summary>
        /// 条码标签打印申请保存
        /// ic_t_barcode_print_master  ic_t_branch_print_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TmAdd(List<tmHXUpdata> models)
        {
            // The label print request upload writes ic_t_barcode_print_master and
            // ic_t_branch_print_detail. It has no amount check. Approval goes straight to
            // ApproveTm, with no rule lookup, no choice between routes and no signature upload. A
            // null or empty list is rejected first.
            Result retu = new Result();
            StringBuilder strSql = null;
            SqlParameter[] cmdParms = null;
            retu.bResult = false;

            List<CommandInfo> sqlList = new List<CommandInfo>();

            if (models == null || models.Count <= 0)
            {
                retu.errMsg = "条码标签打印申请上传数据为0";
                return retu;
            }
            bi_t_item_infoResult goodsInfo;
            foreach (tmHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_barcode_print_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_barcode_print_master(");
                strSql.Append(" sheet_no,branch_no,d_branch_no,print_price,total_amount,oper_id,oper_date,");
                strSql.Append("deal_man,other1, num1, num2, num3, create_branch)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@print_price,@total_amount,@oper_id,@oper_date,");
                strSql.Append("@deal_man,@other1,0,0,0,@create_branch )");
                cmdParms = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@print_price",SqlDbType.Decimal,14),
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = model.master.branch_no;
                cmdParms[2].Value = model.master.d_branch_no;
                cmdParms[3].Value = model.master.print_price;
                cmdParms[4].Value = model.master.total_amount;
                cmdParms[5].Value = model.master.oper_id;
                cmdParms[6].Value = model.master.oper_date;
                cmdParms[7].Value = model.master.deal_man;
                cmdParms[8].Value = model.master.other1;
                // create_branch is taken from the upload as it is, not derived from branch_no.
                cmdParms[9].Value = model.master.create_branch;
                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_barcode_print_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_branch_print_detail modelChild in model.detail)
                {
                    // The catalogue lookup only confirms that the item exists. The detail row
                    // stores the client's own item_no and barcode, not the catalogue values.
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "条码标签打印申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_no + " 不存在!";
                        return retu;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_branch_print_detail(");
                    strSql.Append(" sheet_no, item_no, barcode, print_qty, memo)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@item_no,@barcode,@print_qty,@memo)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@barcode", SqlDbType.VarChar,25),
					    new SqlParameter("@print_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@memo", SqlDbType.VarChar,60)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.item_no;
                    cmdParms[2].Value = modelChild.barcode;
                    cmdParms[3].Value = modelChild.print_qty;
                    cmdParms[4].Value = modelChild.memo;

                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_branch_print_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",item_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (tmHXUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Each flagged sheet is approved under its branch_no and oper_id. A
                        // failure overwrites approveErr and the loop continues with the next
                        // sheet.
                        SaveReturnResult rt = ApproveTm(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!rt.boolReturn)
                        {
                            retu.approveErr = rt.errmessage;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }
        /// <summary>
        /// Approves one label print request. It fails with a message when the sheet is missing or
        /// already approved. Any exception is logged and its message returned, never rethrown.
        /// </summary>
        public SaveReturnResult ApproveTm(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a failure with a generic message. Every early return, and any
            // exception thrown before the final assignment, therefore reports failure without
            // further setup.
            SaveReturnResult retu = new SaveReturnResult();
            retu.boolReturn = false;
            retu.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("条码标签打印申请审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first count checks that the sheet exists at all. The sheet number is escaped
                // for the quoted literal, but the message repeats it unescaped.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retu;
                }
                // This count looks for rows of the sheet whose approve_flag is not '1', with null
                // treated as ''. Zero such rows means the sheet is already approved.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retu;
                }
                // Once both checks pass, the result is whatever CheckAllOrder returns for type
                // "TM", and it replaces retu completely.
                retu = qtup.CheckAllOrder("TM", sheetNo, "ic_t_barcode_print_master", branchNo, operId, "条码标签打印申请");
            }
            catch (Exception ex)
            {
                // The exception is logged and its message becomes errmessage. boolReturn keeps its
                // initial false unless CheckAllOrder had already returned a result before the
                // throw.
                Log.WriteLog(typeof(BizLianSuoUpload), ex);
                retu.errmessage = ex.Message;
            }
            return retu;
        }

        /// <summary>
        /// 配送拣货单保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LsAdd(List<lsUpdata> models)
        {
            // The pick list upload writes ls_t_pick_out_master and ls_t_pick_out_detail. It has no
            // amount check. It can queue an extra pm_t_sheet_branch row per sheet. The old
            // approval route goes through ApproveLs, and no signature picture is uploaded.
            Result retu = new Result();
            StringBuilder strSql = null;
            SqlParameter[] cmdParms = null;
            retu.bResult = false;

            List<CommandInfo> sqlList = new List<CommandInfo>();
            string branch;
            bi_t_item_infoResult goodsInfo;

            foreach (lsUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A new BizQianTaiShangChuan is created for this check instead of using qtup. The
                // arguments and the handling of its Result are the same as elsewhere.
                retu = new BizQianTaiShangChuan().ChkIsSheetNo(null, model.master.sheet_no, "ls_t_pick_out_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                branch = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO  ls_t_pick_out_master (");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,ps_transtype,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@ps_transtype,@pick_man,@pick2_man,@oper_id,@oper_date");
                // The literals written here are num1 and num2 as 0, local_change 0, remote_flag
                // '0' and old_change 0. local_date is bound to oper_date.
                strSql.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");
                cmdParms = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@pick_type",SqlDbType.VarChar,2),
					new SqlParameter("@branch_no",SqlDbType.VarChar,15),
					new SqlParameter("@to_sheet",SqlDbType.VarChar,3000),
					new SqlParameter("@ps_transtype",SqlDbType.VarChar,30),
					new SqlParameter("@pick_man",SqlDbType.VarChar,12),
					new SqlParameter("@pick2_man",SqlDbType.VarChar,12),
					new SqlParameter("@oper_id",SqlDbType.VarChar,12),
					new SqlParameter("@oper_date",SqlDbType.DateTime),
					new SqlParameter("@approve_flag",SqlDbType.VarChar,2),
					new SqlParameter("@approve_man",SqlDbType.VarChar,2),
					new SqlParameter("@approve_date",SqlDbType.DateTime),
					new SqlParameter("@memo",SqlDbType.VarChar,255),
                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@local_date",SqlDbType.DateTime)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                // pick_type is fixed to "BZ" and ps_transtype to "MO" whatever the client sends.
                // approve_flag, approve_man and approve_date come from the upload.
                cmdParms[1].Value = "BZ";
                cmdParms[2].Value = branch;
                cmdParms[3].Value = model.master.to_sheet;
                cmdParms[4].Value = "MO";
                cmdParms[5].Value = model.master.pick_man;
                cmdParms[6].Value = model.master.pick2_man;
                cmdParms[7].Value = model.master.oper_id;
                cmdParms[8].Value = model.master.oper_date;
                cmdParms[9].Value = model.master.approve_flag;
                cmdParms[10].Value = model.master.approve_man;
                cmdParms[11].Value = model.master.approve_date;
                cmdParms[12].Value = model.master.memo;
                cmdParms[13].Value = model.master.create_branch;
                cmdParms[14].Value = model.master.oper_date;
                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表]新增 参数：softid " + cmdParms[0].Value + ",sheet_no " + cmdParms[1].Value + ",branch_no " + cmdParms[2].Value);
                foreach (ls_t_pick_out_detail modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "配送拣货单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_no + " 不存在!";
                        return retu;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ls_t_pick_out_detail (sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strSql.Append(",real_qty,barcode,sheet_sort,voucher_type,voucher_no,voucher_sort");
                    strSql.Append(",tobranch_no,color_no,cm_no,batch_no,chest_no,valid_date,factory_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strSql.Append(",@barcode,@sheet_sort,@voucher_type,@voucher_no,@voucher_sheet_sort");
                    strSql.Append(",@tobranch_no,@color_no,@cm_no,@batch_no,@chest_no,@valid_date,@factory_date)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
					    new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
					    new SqlParameter("@old_qty",SqlDbType.Decimal,24),
					    new SqlParameter("@real_qty",SqlDbType.Decimal,24),
					    new SqlParameter("@barcode",SqlDbType.VarChar,30),
					    new SqlParameter("@sheet_sort",SqlDbType.Int),
					    new SqlParameter("@voucher_type",SqlDbType.VarChar,30),
					    new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
					    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
					    new SqlParameter("@tobranch_no", SqlDbType.VarChar,15),
					    new SqlParameter("@color_no", SqlDbType.VarChar,6),
					    new SqlParameter("@cm_no", SqlDbType.VarChar,6),
					    new SqlParameter("@batch_no", SqlDbType.VarChar,30),
					    new SqlParameter("@chest_no", SqlDbType.VarChar,20),
					    new SqlParameter("@valid_date",SqlDbType.DateTime),
					    new SqlParameter("@factory_date",SqlDbType.DateTime)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    // item_no and barcode come from the catalogue record. The remaining fields,
                    // such as batch, colour, size and chest, are stored as uploaded.
                    cmdParms[1].Value = goodsInfo.item_no;
                    cmdParms[2].Value = modelChild.unit_no;
                    cmdParms[3].Value = modelChild.unit_factor;
                    cmdParms[4].Value = modelChild.old_qty;//拣货单拣货配送数量
                    cmdParms[5].Value = modelChild.real_qty;
                    cmdParms[6].Value = goodsInfo.barcode;
                    cmdParms[7].Value = modelChild.sheet_sort;
                    cmdParms[8].Value = modelChild.voucher_type;
                    cmdParms[9].Value = modelChild.voucher_no;
                    cmdParms[10].Value = modelChild.voucher_sort;
                    cmdParms[11].Value = modelChild.tobranch_no;
                    cmdParms[12].Value = modelChild.color_no;
                    cmdParms[13].Value = modelChild.cm_no;
                    cmdParms[14].Value = modelChild.batch_no;
                    cmdParms[15].Value = modelChild.chest_no;
                    cmdParms[16].Value = modelChild.valid_date;
                    cmdParms[17].Value = modelChild.factory_date;
                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",item_id " + cmdParms[1].Value + ",  real_qty " + modelChild.real_qty);
                }
                // When the master names a target branch, a row linking the sheet to that branch is
                // queued in the same batch. A blank or null tobranch_no queues nothing extra.
                if (!String.IsNullOrWhiteSpace(model.master.tobranch_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
					    new SqlParameter("@branch_no",SqlDbType.VarChar,10),
			            };
                    cmdParms[0].Value = model.master.sheet_no;
                    cmdParms[1].Value = model.master.tobranch_no;
                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + cmdParms[0].Value + ",tobranch_no " + cmdParms[1].Value);
                }
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (lsUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // As with the other sheet types, approval needs the rule lookup for the
                        // first two characters of the sheet number to return key "0".
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();//检查是否是之前的方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The old route approves through ApproveLs using create_branch,
                                // not branch_no.
                                rt = ApproveLs(model.master.create_branch, model.master.sheet_no, model.master.oper_id);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("BZ", model.master.sheet_no, "ls_t_pick_out_master", "approve_flag", model.master.oper_id, model.master.create_branch, model.master.computer_name, "配送拣货单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }
        /// <summary>
        /// Approves one pick list. It fails with a message when the sheet is missing or already
        /// approved, then hands over to CheckAllOrder with type "BZ". Exceptions are logged and
        /// returned as the message.
        /// </summary>
        public SaveReturnResult ApproveLs(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult retu = new SaveReturnResult();
            retu.boolReturn = false;
            retu.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核配送拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retu;
                }
                // Already-approved means no row of the sheet has an approve_flag other than '1',
                // with null treated as ''.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retu;
                }
                retu= qtup.CheckAllOrder("BZ", sheetNo, "ls_t_pick_out_master", branchNo, operId, "配送拣货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                retu.errmessage = ex.Message;
            }
            return retu;
        }

        /// <summary>
        /// 退仓单保存
        /// ic_t_dist_inout_master  ic_t_dist_inout_detail
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TQAdd(List<icUpdata> models)
        {
            // The return upload writes ic_t_dist_inout_master and ic_t_dist_inout_detail with
            // trans_no 'TQ'. The flow matches IcAdd, but it also stores tax fields. create_branch
            // comes from cm_branch, approve_date repeats oper_date, and the old approval route
            // goes through ApproveTQ.
            Result retu = new Result();
            StringBuilder strSql = null;
            retu.bResult = false;
            SqlParameter[] cmdParms = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal subTotal;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (icUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", (model.master.oper_date != null) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                subTotal = 0;
                branch = model.master.branch_no; d_branch = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,create_branch,approve_date,tax_amount");
                strSql.Append(")values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'TQ',@voucher_no,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@create_branch,@approve_date,@tax_amount)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_status", SqlDbType.VarChar,1),
					new SqlParameter("@other1", SqlDbType.VarChar,255),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@total_amount",SqlDbType.Decimal,14),
					new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@tax_amount", SqlDbType.Decimal,8)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = branch;
                cmdParms[2].Value = d_branch;
                cmdParms[3].Value = model.master.voucher_no;
                cmdParms[4].Value = model.master.oper_id;
                cmdParms[5].Value = model.master.deal_man;
                cmdParms[6].Value = model.master.oper_date;
                cmdParms[7].Value = "0";
                cmdParms[8].Value = model.master.order_status;
                cmdParms[9].Value = model.master.other1;
                cmdParms[10].Value = model.master.discount;
                cmdParms[11].Value = model.master.total_amount;
                cmdParms[12].Value = model.master.cm_branch;
                cmdParms[13].Value = model.master.oper_date;
                cmdParms[14].Value = model.master.tax_amount;

                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (ic_t_dist_inout_detail modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "退仓单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_no + " 不存在!";
                        return retu;
                    }
                    subTotal += modelChild.sub_amount.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,tax_amt ,sub_namt ,real_nprice ,approve_date)");
                    strSql.Append("values(");
                    // valid_date is written as a literal null for every return line. Tax, tax_amt,
                    // sub_namt and real_nprice come from the upload.
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,@real_qty,@in_price,@sub_amt,@tax,null,");
                    strSql.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@tax_amt , @sub_namt , @real_nprice ,@approve_date)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					    new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					    new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@in_price", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@tax", SqlDbType.Decimal,8),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@discount", SqlDbType.Decimal,8),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					    new SqlParameter("@chest_no", SqlDbType.VarChar,20),
					    new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@out_price", SqlDbType.Decimal,14),
                        new SqlParameter("@tax_amt", SqlDbType.Decimal,14),
                        new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
                        new SqlParameter("@approve_date", SqlDbType.DateTime)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.unit_factor;
                    cmdParms[6].Value = modelChild.inout_qty;
                    cmdParms[7].Value = modelChild.order_freeqty;
                    cmdParms[8].Value = modelChild.real_qty;
                    cmdParms[9].Value = modelChild.in_price;
                    cmdParms[10].Value = modelChild.sub_amount;
                    cmdParms[11].Value = modelChild.tax;
                    cmdParms[12].Value = modelChild.other1;
                    cmdParms[13].Value = modelChild.discount;
                    cmdParms[14].Value = modelChild.voucher_no;
                    cmdParms[15].Value = modelChild.chest_no;
                    cmdParms[16].Value = modelChild.voucher_sheet_sort;
                    cmdParms[17].Value = modelChild.out_price;
                    cmdParms[18].Value = modelChild.tax_amt;
                    cmdParms[19].Value = modelChild.sub_namt;
                    cmdParms[20].Value = modelChild.real_nprice;
                    cmdParms[21].Value = model.master.oper_date;
                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + " ；SQL语句：" + strSql.ToString());
                }

                if (subTotal != model.master.total_amount)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.total_amount;
                    return retu;
                }

            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (icUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();//检查是否是之前的方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The old route approves through ApproveTQ under the master's
                                // branch_no. The new route below uses cm_branch instead.
                                rt = ApproveTQ(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("TQ", model.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "退仓单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                                if (picRes != null && !picRes.bResult)
                                    retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }
        /// <summary>
        /// Approves one return sheet. It fails with a message when the sheet is missing or not
        /// pending, then delegates to CheckAllOrder with type "TQ". Exceptions are logged and
        /// returned as the message.
        /// </summary>
        public SaveReturnResult ApproveTQ(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult retu = new SaveReturnResult();
            retu.boolReturn = false;
            retu.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核退仓单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retu;
                }
                // This check joins the master with its detail rows and needs at least one pair
                // whose approve_flag is null or '0'. A sheet with any other flag, or with no
                // detail rows, gets the already-approved message.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retu;
                }
                // The label passed to CheckAllOrder for return sheets is "申请单".
                retu =  qtup.CheckAllOrder("TQ", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "申请单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);
                retu.errmessage = ex.Message;
            }
            return retu;
        }

        /// <summary>
        /// 退仓申请保存
        /// co_t_order_main  co_t_order_child
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BTAdd(List<btUpdata> models)
        {
            // The return request upload writes co_t_order_main and co_t_order_child with trans_no
            // 'BT'. The counterpart number comes from sup_no, and valid_date, coin_code, sale_way
            // and create_branch come straight from the upload. The old approval route goes through
            // ApproveBT.
            Result retu = new Result();
            StringBuilder strSql = null;
            retu.bResult = false;
            SqlParameter[] cmdParms = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal subTotal;
            string branch, d_branch;
            bi_t_item_infoResult goodsInfo;
            foreach (btUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    retu.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retu;
                }
                // Unlike the other methods, oper_date is passed to Convert.ToDateTime with no null
                // test. For a null reference, Convert.ToDateTime returns the minimum DateTime, and
                // that value is what gets formatted here.
                retu = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!retu.bResult)
                {
                    return retu;
                }
                retu.bResult = false;

                subTotal = 0;
                // d_branch holds sup_no, not d_branch_no. It is bound to @sup_no, and branch is
                // bound to @branch_no.
                branch = model.master.branch_no; d_branch = model.master.sup_no;
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,p_sheet_no,sup_no,branch_no,order_man,oper_id,valid_date,oper_date,trans_no,approve_flag,order_status,");
                strSql.Append("coin_code,sale_way,memo,discount,total_amount,other2,approve_man,num1,num2,num3,co_sheetno,create_branch");
                strSql.Append(")values(");
                // The literals written here are an empty p_sheet_no, trans_no 'BT', and num1 to
                // num3 as 0. approve_flag is set to "0" below; approve_man comes from the upload.
                strSql.Append("@sheet_no,'',@sup_no,@branch_no,@order_man,@oper_id,@valid_date,@oper_date,'BT',@approve_flag,@order_status,");
                strSql.Append("@coin_code,@sale_way,@memo,@discount,@total_amount,@other2,@approve_man,0,0,0,@co_sheetno,@create_branch)");
                cmdParms = new SqlParameter[]{
				    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_status", SqlDbType.VarChar,14),
					new SqlParameter("@coin_code", SqlDbType.VarChar,3),
					new SqlParameter("@sale_way", SqlDbType.VarChar,2),
					new SqlParameter("@memo", SqlDbType.VarChar,255),
					new SqlParameter("@discount",SqlDbType.Decimal,8),
					new SqlParameter("@total_amount",SqlDbType.Decimal,8),					
					new SqlParameter("@other2",SqlDbType.VarChar,255),							
					new SqlParameter("@approve_man",SqlDbType.VarChar,4),
					new SqlParameter("@co_sheetno",SqlDbType.VarChar,14),
					new SqlParameter("@create_branch",SqlDbType.VarChar,6)
			    };
                cmdParms[0].Value = model.master.sheet_no;
                cmdParms[1].Value = d_branch;
                cmdParms[2].Value = branch;
                cmdParms[3].Value = model.master.order_man;
                cmdParms[4].Value = model.master.oper_id;
                cmdParms[5].Value = model.master.valid_date;
                cmdParms[6].Value = model.master.oper_date;
                cmdParms[7].Value = "0";
                cmdParms[8].Value = model.master.order_status;
                cmdParms[9].Value = model.master.coin_code;
                cmdParms[10].Value = model.master.sale_way;
                cmdParms[11].Value = model.master.memo;
                cmdParms[12].Value = model.master.discount;
                cmdParms[13].Value = model.master.total_amount;
                cmdParms[14].Value = model.master.other2;
                cmdParms[15].Value = model.master.approve_man;
                cmdParms[16].Value = model.master.co_sheetno;
                cmdParms[17].Value = model.master.create_branch;
                sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (co_t_order_child modelChild in model.detail)
                {
                    goodsInfo = new BizGoods().GetInfo(modelChild.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        retu.errMsg = "退仓申请单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + modelChild.item_no + " 不存在!";
                        return retu;
                    }
                    // Return request lines carry their amount in sub_amount, and that is what
                    // feeds the subtotal compared with total_amount.
                    subTotal += modelChild.sub_amount.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,source_price,in_price,discount,order_qnty,sub_amount,other1,");
                    strSql.Append(" tax_rate,tax_amt,sub_namt,real_nprice)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@source_price,@in_price,@discount,@order_qnty,@sub_amount,@other1,");
                    strSql.Append("@tax_rate,@tax_amt,@sub_namt,@real_nprice)");
                    cmdParms = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@barcode", SqlDbType.VarChar,25),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					    new SqlParameter("@source_price", SqlDbType.Decimal,14),
					    new SqlParameter("@in_price", SqlDbType.Decimal,14),
					    new SqlParameter("@discount", SqlDbType.Decimal,8),
					    new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
                        new SqlParameter("@tax_rate",SqlDbType.Decimal,8),
					    new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
					    new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
					    new SqlParameter("@real_nprice", SqlDbType.Decimal,24)
			            };
                    cmdParms[0].Value = modelChild.sheet_no;
                    cmdParms[1].Value = modelChild.sheet_sort;
                    // As elsewhere, item_no and barcode are replaced by the catalogue values.
                    // Prices, discount, quantity and tax fields are stored as uploaded.
                    cmdParms[2].Value = goodsInfo.item_no;
                    cmdParms[3].Value = goodsInfo.barcode;
                    cmdParms[4].Value = modelChild.unit_no;
                    cmdParms[5].Value = modelChild.unit_factor;
                    cmdParms[6].Value = modelChild.source_price;
                    cmdParms[7].Value = modelChild.in_price;
                    cmdParms[8].Value = modelChild.discount;
                    cmdParms[9].Value = modelChild.order_qnty;
                    cmdParms[10].Value = modelChild.sub_amount;
                    cmdParms[11].Value = modelChild.other1;
                    cmdParms[12].Value = modelChild.tax_rate;
                    cmdParms[13].Value = modelChild.tax_amt;
                    cmdParms[14].Value = modelChild.sub_namt;
                    cmdParms[15].Value = modelChild.real_nprice;
                    sqlList.Add(new CommandInfo(strSql.ToString(), cmdParms));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + cmdParms[0].Value + ",sheet_sort " + cmdParms[1].Value + ",item_id " + cmdParms[2].Value + " ；SQL语句：" + strSql.ToString());
                }

                if (subTotal != model.master.total_amount)
                {
                    retu.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + subTotal + "," + model.master.total_amount;
                    return retu;
                }

            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() > 0)
            {
                retu.errMsg = "上传成功！";
                retu.bResult = true;
                foreach (btUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        Result rto = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);//检查是否有审核规则
                        if (rto.key == "0")
                        {
                            SaveReturnResult rt = new SaveReturnResult();//检查是否是之前的方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The old route approves through ApproveBT under branch_no. The
                                // new route passes cm_branch.
                                rt = ApproveBT(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                rt = qtup.CheckOrderByAll("BT", model.master.sheet_no, "co_t_order_main", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "退仓申请单", model.master.appr_text);
                                if (!rt.boolReturn)
                                { retu.approveErr = rt.errmessage; return retu; }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(model.signature, rt.message, rt.message2);
                                if (picRes != null && !picRes.bResult)
                                    retu.approveErr = string.IsNullOrEmpty(retu.approveErr) ? picRes.errMsg : retu.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            retu.approveErr = rto.errMsg;
                        }
                    }
                }
            }
            else
            {
                retu.errMsg = "上传失败！";
            }
            return retu;
        }
        /// <summary>
        /// Approves one return request. It fails with a message when the sheet is missing or not
        /// pending, then delegates to CheckAllOrder with type "BT". Exceptions are logged and
        /// returned as the message.
        /// </summary>
        public SaveReturnResult ApproveBT(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult retu = new SaveReturnResult();
            retu.boolReturn = false;
            retu.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核退仓申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retu;
                }
                // As in ApproveTQ, the sheet counts as pending only if it has at least one detail
                // row and its approve_flag is null or '0'.
                if (DbHelperSQL.GetCount(" co_t_order_main a,co_t_order_child b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                {
                    retu.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retu;
                }
                retu = qtup.CheckAllOrder("BT", sheetNo, "co_t_order_main", branchNo, operId, "退仓申请单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);
                retu.errmessage = ex.Message;
            }
            return retu;
        }
    }
}
