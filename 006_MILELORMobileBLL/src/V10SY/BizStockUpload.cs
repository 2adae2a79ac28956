/*
 * Turns uploaded sheets into database rows: price-adjustment sheets, stock transfer sheets and
 * other in/out sheets, with a price lookup for the last kind. PmAdd, KcdbAdd and QtcrkAdd each
 * walk their list of models. For every model they check the master record and its sheet number
 * through the shared qtup helper, then queue parameterized INSERT commands for the master row, its
 * detail rows and any linked rows. Nothing is written until every model has passed; the whole list
 * then goes to DbHelperSQL.ExecuteSqlTranByUp in one call. Only after that call reports a positive
 * count are sheets flagged with is_approve "1" passed to the matching Approve method, which
 * rechecks the stored rows and hands the sheet to qtup.CheckAllOrder. SelectOOprice prices its
 * input without writing, and the remaining overrides throw.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Web;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 库存上传
    /// </summary>
    public class BizStockUpload: IStockUpload
    {
        /// <summary>
        /// Helper shared by the three upload methods and the three approve methods: its
        /// ChkIsSheetNo result gates each upload, and its CheckAllOrder result becomes each
        /// approval's answer. One instance is created per BizStockUpload and reused across calls.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 综合调价单

        /// <summary>  
        ///  综合调价单上传
        /// </summary>  
        public override Result PmAdd(List<pmUpdata> models)
        {
            // Starts as a failure. Once a sheet-number check runs, this variable holds the object
            // ChkIsSheetNo returned, so the Result finally returned is usually that helper's
            // instance, with errMsg and bResult rewritten below.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Holds every INSERT for every model so that all of them reach the database together
            // at the end. Any early return drops this list unexecuted, so one bad model anywhere
            // in the batch means nothing from the batch is written.
            List<CommandInfo> lstStr = new List<CommandInfo>();
            string l_strBranchNo;
            foreach (pmUpdata param in models)
            {
                // Each master must be present and carry softid -2. A null master or any other
                // value stops the whole batch here, returning this message with bResult false.
                if (param.master == null || param.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The log entry is written before the sheet check, so rejected sheets still leave
                // a trace with their number.
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + param.master.softid + ",单号：" + param.master.sheet_no);

                // The sheet number is checked against pm_t_flow_main together with oper_date
                // rendered as yyyy-MM-dd HH:mm:ss. A false result is returned unchanged, so the
                // helper's own errMsg reaches the caller.
                result = qtup.ChkIsSheetNo(null, param.master.sheet_no, "pm_t_flow_main", Convert.ToDateTime(param.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                else
                {
                    // The check passed, but bResult is put back to false so that the final outcome
                    // depends only on the database write further down.
                    result.bResult = false;
                }

                // Kept for the master row; the detail rows below take their branch from their own
                // objects instead.
                l_strBranchNo = param.master.branch_no;

                //保存综合调价单主表
                strSql = new StringBuilder();
                // The master row is always stored unapproved (approve_flag "0"), with num1 to num3
                // fixed at 0 in the SQL text. Approval happens only later, through ApprovePm, and
                // only for sheets flagged by the uploader.
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
						new SqlParameter("@price_type", SqlDbType.VarChar, 1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
						new SqlParameter("@approve_flag", SqlDbType.VarChar, 1),
						new SqlParameter("@memo", SqlDbType.VarChar, 60),
						new SqlParameter("@deal_man", SqlDbType.VarChar, 4),
						new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
						new SqlParameter("@approve_man", SqlDbType.VarChar, 4),
                        new SqlParameter("@valid_flag", SqlDbType.VarChar, 1),
                        new SqlParameter("@valid_date", SqlDbType.DateTime)};
                parameters[0].Value = param.master.sheet_no;
                parameters[1].Value = param.master.price_type;
                parameters[2].Value = param.master.oper_date;
                parameters[3].Value = param.master.oper_id;
                parameters[4].Value = "0";
                parameters[5].Value = param.master.memo;
                parameters[6].Value = param.master.deal_man;
                parameters[7].Value = l_strBranchNo;
                // A blank or whitespace-only approve_man is stored as "0" rather than as an empty
                // string. valid_flag below gets the same fallback.
                parameters[8].Value = string.IsNullOrWhiteSpace(param.master.approve_man) ? "0" : param.master.approve_man;
                //标记有效状态
                parameters[9].Value = string.IsNullOrWhiteSpace(param.master.valid_flag) ? "0" : param.master.valid_flag;
                parameters[10].Value = param.master.valid_date;

                // The command is only queued here; no SQL runs until every model in the list has
                // been processed.
                lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                // The log records the SQL text, sheet number and branch, not the full parameter
                // list.
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + l_strBranchNo + " ；SQL语句：" + strSql.ToString());

                // Each detail row takes sheet_no and branch_no from the detail object itself, not
                // from the master. ApprovePm later finds details by sheet_no, so a detail whose
                // sheet_no differs from the master's is not counted as part of that sheet.
                foreach (pm_t_price_flow_detial detail in param.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    // num1 to num3 and, at the end, zk_prc, limit_type, base_num and object_type
                    // are written as literal zeros. The nine old/new price pairs, other1 and
                    // stock_qty come straight from the upload.
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,"); 
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
						new SqlParameter("@item_no", SqlDbType.VarChar, 13),
						new SqlParameter("@price_type", SqlDbType.VarChar, 1),
						new SqlParameter("@old_price", SqlDbType.Decimal,9),
						new SqlParameter("@new_price", SqlDbType.Decimal,9),
						new SqlParameter("@old_price2", SqlDbType.Decimal,9),
						new SqlParameter("@new_price2", SqlDbType.Decimal,9),
						new SqlParameter("@other1", SqlDbType.VarChar, 60),
						new SqlParameter("@old_price3", SqlDbType.Decimal,9),
						new SqlParameter("@new_price3", SqlDbType.Decimal,9),
						new SqlParameter("@old_price4", SqlDbType.Decimal,9),
						new SqlParameter("@new_price4", SqlDbType.Decimal,9),
						new SqlParameter("@old_price5", SqlDbType.Decimal,9),
						new SqlParameter("@new_price5", SqlDbType.Decimal,9),
						new SqlParameter("@old_price6", SqlDbType.Decimal,9),
						new SqlParameter("@new_price6", SqlDbType.Decimal,9),
						new SqlParameter("@old_price7", SqlDbType.Decimal,9),
						new SqlParameter("@new_price7", SqlDbType.Decimal,9),
						new SqlParameter("@old_price8", SqlDbType.Decimal,9),
						new SqlParameter("@new_price8", SqlDbType.Decimal,9),
						new SqlParameter("@old_price9", SqlDbType.Decimal,9),
                        new SqlParameter("@new_price9", SqlDbType.Decimal,9),
						new SqlParameter("@old_priceA", SqlDbType.Decimal,9),
                        new SqlParameter("@new_priceA", SqlDbType.Decimal,9),
                        new SqlParameter("@stock_qty", SqlDbType.Decimal,9),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
                    };

                    // The values are assigned by position, so these indexes must stay in the same
                    // order as the SqlParameter array above.
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = detail.item_no;
                    parameters[2].Value = detail.price_type;
                    parameters[3].Value = detail.old_price;
                    parameters[4].Value = detail.new_price;
                    parameters[5].Value = detail.old_price2;
                    parameters[6].Value = detail.new_price2;
                    parameters[7].Value = detail.other1;
                    parameters[8].Value = detail.old_price3;
                    parameters[9].Value = detail.new_price3;
                    parameters[10].Value = detail.old_price4;
                    parameters[11].Value = detail.new_price4;
                    parameters[12].Value = detail.old_price5;
                    parameters[13].Value = detail.new_price5;
                    parameters[14].Value = detail.old_price6;
                    parameters[15].Value = detail.new_price6;
                    parameters[16].Value = detail.old_price7;
                    parameters[17].Value = detail.new_price7;
                    parameters[18].Value = detail.old_price8;
                    parameters[19].Value = detail.new_price8;
                    parameters[20].Value = detail.old_price9;
                    parameters[21].Value = detail.new_price9;
                    parameters[22].Value = detail.old_priceA;
                    parameters[23].Value = detail.new_priceA;
                    parameters[24].Value = detail.stock_qty;
                    parameters[25].Value = detail.branch_no;

                    
                    lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + detail.sheet_no + ",item_id " + detail.item_no + " ；SQL语句：" + strSql.ToString());
                }

                //多门店同时上传综合调价单，如果是多门店，则生成多门店表数据
                if (param.master.branch_no.ToLower() == "f")
                {
                    // A master branch_no of "f" or "F" marks a sheet meant for several branches.
                    // One pm_t_sheet_branch row is queued per entry in branch_nos, so three codes
                    // give three rows sharing the same sheet_no, and an empty branch_nos gives
                    // none. Because ToLower is called on branch_no, that value must not be null.
                    foreach (string branchno in param.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");
                        parameters = new SqlParameter[]{
				        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                        // Every branch row reuses the master's sheet_no, which links the branches
                        // to the single pm_t_flow_main row.
                        parameters[0].Value = param.master.sheet_no;
                        parameters[1].Value = branchno;
                        lstStr.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    // Any other branch_no links the sheet to that one branch with a single row.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]{
				                new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                                new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                    parameters[0].Value = param.master.sheet_no;
                    parameters[1].Value = param.master.branch_no;
                    lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                }

            }
            // Runs every queued command in one call. The returned value is converted with ToIntEx,
            // and only a count above zero counts as success; zero or a negative value reports
            // failure.
            int lint = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstStr));
            if (lint > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval starts only after the write succeeded and handles one sheet at a time.
                // A failed approval does not turn the upload into a failure: its message goes into
                // approveErr, and when several sheets fail, only the last message remains.
                foreach (pmUpdata item in models)//修改审核
                {
                    if (item.is_approve == "1")//1审核
                    {
                        SaveReturnResult approvePmRes = ApprovePm(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!approvePmRes.boolReturn)
                        {
                            result.approveErr = approvePmRes.errmessage;
                        }
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }

            // bResult is true here whenever the write succeeded, whatever the approvals returned.
            return result;
        }
        /// <summary>
        /// 审核综合调价单
        /// </summary>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string operId)
        {
            // Assumes failure with a generic message; each guard below returns early with a more
            // specific one.
            SaveReturnResult approvePmRes = new SaveReturnResult();
            approvePmRes.boolReturn = false;
            approvePmRes.errmessage = "单据审核失败！";
            Log.WriteDebug("审核综合调价单 branchNo：" + branchNo + "，sheetNo" + sheetNo);
            try
            {
                // The sheet number is embedded in the WHERE text after SqlText doubles its single
                // quotes, so a number such as AB'1 is searched as 'AB''1'.
                if (DbHelperSQL.GetCount("pm_t_flow_main", String.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return approvePmRes;
                }
                // A NULL approve_flag is treated as empty, so only a stored '1' counts as
                // approved. Finding no unapproved row for an existing sheet means it was already
                // approved.
                if (DbHelperSQL.GetCount("pm_t_flow_main", String.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return approvePmRes;
                }
                // Any detail row with this sheet_no is enough. Quantities are not checked here,
                // unlike in ApproveIo and ApproveQtcrk.
                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", String.Format(" sheet_no='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return approvePmRes;
                }
                // The helper's SaveReturnResult replaces the default and becomes this method's
                // answer. The price procedure below runs only when that result reports success.
                approvePmRes = qtup.CheckAllOrder("TZ", sheetNo, "pm_t_flow_main", operId, "综合调价单");
                if (approvePmRes.boolReturn)
                {
                    List<string> strSql = new List<string>();
                    StringBuilder strSql1 = new StringBuilder();
                    // pm_pr_price_flow_effect is executed with no arguments. Its outcome goes only
                    // to the debug log through messageOut, so approvePmRes still reflects
                    // CheckAllOrder alone.
                    strSql1.Append("execute pm_pr_price_flow_effect");
                    strSql.Add(strSql1.ToString());
                    string messageOut = string.Empty;
                    DbHelperSQL.ExecuteSqlTran(strSql, ref messageOut);
                    Log.WriteDebug("审核综合调价单 审核完毕 调价：" + messageOut);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                // Any exception is turned into a failed result carrying the exception's message
                // rather than thrown to the caller.
                approvePmRes.errmessage = ex.Message;
            }
            // On every path this returns either a guard's failure, the helper's result or the
            // exception's message.
            return approvePmRes;
        }

        #endregion

        #region 库存调拨单
        /// <summary>
        ///  库存调拨单上传
        /// </summary>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // Uses the same build-then-write pattern as PmAdd. Commands are queued, and they run
            // only after every model and every goods lookup has passed.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lstStr = new List<CommandInfo>();
            bi_t_item_infoResult lmodel = null;
            foreach (kcUpdata data in param)
            {
                // Uses the same softid -2 rule as PmAdd; a failure here returns before any SQL
                // runs.
                if (data.master == null || data.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);

                // Checked against ic_t_inout_store_master, the same table QtcrkAdd writes, so
                // transfer sheets and other in/out sheets go through the same sheet-number check.
                result = qtup.ChkIsSheetNo(null, data.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                else
                {
                    result.bResult = false;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,deal_man,approve_man,sale_no,approveed_id,tax_amount)");
                strSql.Append("values(");
                // trans_no and db_no are fixed to 'G2' and '+' in the SQL text itself.
                // approve_flag "0", display_flag "1" and sale_no "A" are set through the
                // parameters below, so uploaded values for those fields are ignored.
                strSql.Append("@sheet_no,'G2','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@d_branch_no", SqlDbType.VarChar, 6), 
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
						new SqlParameter("@coin_no", SqlDbType.VarChar,3),
						new SqlParameter("@pay_date", SqlDbType.DateTime),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
						new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@deal_man", SqlDbType.VarChar, 4),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                        new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                        new SqlParameter("@approveed_id", SqlDbType.VarChar,4),
                        new SqlParameter("@tax_amount", SqlDbType.Decimal,9)
                    };
                // branch_no is the sending branch and d_branch_no the receiving one. Both are
                // copied unchanged from the upload.
                parameters[0].Value = data.master.sheet_no;
                parameters[1].Value = data.master.branch_no;
                parameters[2].Value = data.master.d_branch_no;//调入门店
                parameters[3].Value = data.master.total_amount;
                parameters[4].Value = data.master.inout_amount;
                parameters[5].Value = data.master.coin_no;
                parameters[6].Value = data.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = data.master.oper_date;
                parameters[9].Value = data.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = data.master.other1;
                parameters[12].Value = data.master.deal_man;
                parameters[13].Value = data.master.approve_man;
                parameters[14].Value = "A";
                parameters[15].Value = data.master.approveed_id;
                parameters[16].Value = data.master.tax_amount;
                lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                // Index 12 logged here as branch_jg holds deal_man.
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_inout_store_detail detail in data.detail)
                {
                    // Each line's item is looked up through BizGoods.GetInfo, with a new BizGoods
                    // for every line. A missing record, or one whose item_subno is null, aborts
                    // the whole upload, and the message names both the sheet and the item.
                    lmodel = new BizGoods().GetInfo(detail.item_no);
                    if (lmodel == null || lmodel.item_subno == null)
                    {
                        result.errMsg = "库存调拨单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date,valid_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date,@valid_date)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
						new SqlParameter("@item_no", SqlDbType.VarChar, 13),
						new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty", SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,9),
						new SqlParameter("@valid_price", SqlDbType.Decimal,9),
						new SqlParameter("@sub_amount", SqlDbType.Decimal,9),
						new SqlParameter("@tax", SqlDbType.Decimal,5),
                        new SqlParameter("@other1", SqlDbType.VarChar, 60), 
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@spec_flag", SqlDbType.VarChar,1),
                        new SqlParameter("@real_nprice", SqlDbType.Decimal,13),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,13), 
						new SqlParameter("@sub_namt", SqlDbType.Decimal,13),
						new SqlParameter("@approve_date", SqlDbType.DateTime),
                        new SqlParameter("@valid_date",SqlDbType.DateTime)
                    };
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode come from the goods record, not from the upload, so the
                    // stored line follows the goods master data.
                    parameters[1].Value = lmodel.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.in_qty;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.valid_price;
                    parameters[7].Value = detail.sub_amount;
                    parameters[8].Value = detail.tax;
                    parameters[9].Value = detail.other1;
                    parameters[10].Value = lmodel.barcode;
                    parameters[11].Value = detail.sheet_sort;
                    parameters[12].Value = '0';
                    parameters[13].Value = detail.real_nprice;
                    parameters[14].Value = detail.tax_amt;
                    // sub_namt receives the uploaded sub_amount, so the two columns hold the same
                    // value; tax_amt, real_nprice and the dates are copied as given.
                    parameters[15].Value = detail.sub_amount;
                    parameters[16].Value = detail.approve_date;
                    parameters[17].Value = detail.valid_date;
                    lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // Same single write call and the same positive-count rule as in PmAdd.
            int lint = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstStr));
            if (lint > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Flagged sheets are approved one at a time. A successful upload stays successful,
                // and approveErr keeps the last approval failure message.
                foreach (kcUpdata item in param)//修改审核
                {
                    if (item.is_approve == "1")//1审核
                    {
                        SaveReturnResult approveIoRes = ApproveIo(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!approveIoRes.boolReturn)
                            result.approveErr = approveIoRes.errmessage;
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>审核库存调拨单
        /// 
        /// </summary>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string operId)
        {
            // Applies the same three guards as ApprovePm, here against the stock master and detail
            // tables, then calls CheckAllOrder with "IO". Unlike ApprovePm, no procedure runs
            // afterwards.
            SaveReturnResult approvePmRes = new SaveReturnResult();
            approvePmRes.boolReturn = false;
            approvePmRes.errmessage = "单据审核失败！";
            Log.WriteDebug("审核库存调拨单 branchNo：" + branchNo + "，sheetNo" + sheetNo);

            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return approvePmRes;
                }
                // As in ApprovePm, a NULL approve_flag counts as not yet approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return approvePmRes;
                }
                // Needs at least one detail line with in_qty above zero, with NULL counting as 0.
                // A sheet whose lines all have zero or negative quantity is reported as having no
                // detail.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", String.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return approvePmRes;
                }

                // The helper's result is returned unchanged whenever no exception occurs.
                approvePmRes = qtup.CheckAllOrder("IO", sheetNo, "ic_t_inout_store_master", operId, "库存调拨单");
            }
            catch (Exception ex)
            {
                // As in ApprovePm, an exception becomes a failed result carrying the exception's
                // message instead of reaching the caller.
                Log.WriteLog(typeof(BizStockUpload), ex);
                approvePmRes.errmessage = ex.Message;
            }
            return approvePmRes;
        }
        #endregion

        #region   其他出入库单
        /// <summary>
        ///  其他出入库单上传
        /// </summary>
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // Mirrors KcdbAdd, but takes trans_no, the db_no direction and supcust_no from the
            // upload and also stores old_no.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lstStr = new List<CommandInfo>();
            bi_t_item_infoResult lmodel = null;
            foreach (kcUpdata data in param)
            {
                // Same softid -2 rule; a failure here discards every command queued so far.
                if (data.master == null || data.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);

                // Shares the ic_t_inout_store_master sheet-number check with KcdbAdd.
                result = qtup.ChkIsSheetNo(null, data.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(data.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                else
                {
                    result.bResult = false;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                strSql.Append("other1,old_no,deal_man,approve_man,sale_no,tax_amount,num1,num2,num3,trans_no,db_no,supcust_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // num1 to num3 are literal zeros in the SQL text.
                strSql.Append("@other1,@old_no,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no)");
                parameters = new SqlParameter[]
					{
                        new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@d_branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
						new SqlParameter("@coin_no", SqlDbType.VarChar,3),
						new SqlParameter("@pay_date", SqlDbType.DateTime),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
						new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@old_no", SqlDbType.VarChar,25),
						new SqlParameter("@deal_man", SqlDbType.VarChar, 4),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                        new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                        new SqlParameter("@tax_amount", SqlDbType.VarChar,4),
                        new SqlParameter("@trans_no", SqlDbType.VarChar,2),
                        new SqlParameter("@db_no", SqlDbType.VarChar,1),
                        new SqlParameter("@supcust_no",SqlDbType.Char,8)
                    };
                parameters[0].Value = data.master.sheet_no;
                parameters[1].Value = data.master.branch_no;
                parameters[2].Value = data.master.d_branch_no;//调入门店
                parameters[3].Value = data.master.total_amount;
                parameters[4].Value = data.master.inout_amount;
                parameters[5].Value = data.master.coin_no;
                parameters[6].Value = data.master.pay_date;
                // As in KcdbAdd, the master is stored with approve_flag "0", display_flag "1" and
                // sale_no "A", whatever was uploaded.
                parameters[7].Value = "0";
                parameters[8].Value = data.master.oper_date;
                parameters[9].Value = data.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = data.master.other1;
                parameters[12].Value = data.master.old_no;
                parameters[13].Value = data.master.deal_man;
                parameters[14].Value = data.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is always written as 0, regardless of the upload.
                parameters[16].Value = 0;
                parameters[17].Value = data.master.trans_no;
                // db_no is derived from the upload: "2" becomes "+", and any other value, null
                // included, becomes "-".
                parameters[18].Value = data.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = data.master.supcust_no;
                lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
               
                foreach (ic_t_inout_store_detail detail in data.detail)
                {
                    // Each line's goods record is looked up the same way as in KcdbAdd, and a
                    // missing item aborts the whole batch.
                    lmodel = new BizGoods().GetInfo(detail.item_no);
                    if (lmodel == null || lmodel.item_subno == null)
                    {
                        result.errMsg = "其他出入库单号[" + data.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,spec_flag,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // Columns not bound to parameters get literals: tax 0, is_tax '0', num1 to
                    // num3 0, ret_qnty 0, discount 1, spec_flag '0' and tax_amt 0.
                    strSql.Append("@valid_price,@sub_amount,0, '0',0, 0, 0,0,1,@source_price,@order_freeqty,'0',@real_nprice,0,@sub_namt,@approve_date)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
						new SqlParameter("@item_no", SqlDbType.VarChar, 13),
						new SqlParameter("@unit_no", SqlDbType.VarChar, 10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty", SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,9),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@other1", SqlDbType.VarChar, 60), 
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
                        new SqlParameter("@valid_price", SqlDbType.Decimal,14),
                        new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
                        new SqlParameter("@source_price",SqlDbType.Decimal,14),
                        new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice",SqlDbType.Decimal,14),
                        new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                        new SqlParameter("@approve_date",SqlDbType.DateTime)
                    };
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode again come from the goods record rather than the upload.
                    parameters[1].Value = lmodel.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.in_qty;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.valid_date;
                    parameters[7].Value = detail.other1;
                    parameters[8].Value = lmodel.barcode;
                    parameters[9].Value = detail.sheet_sort;
                    parameters[10].Value = detail.valid_price;
                    parameters[11].Value = detail.sub_amount;
                    parameters[12].Value = detail.source_price;
                    parameters[13].Value = detail.order_freeqty;
                    // real_nprice and sub_namt repeat valid_price and sub_amount, and approve_date
                    // takes the master's oper_date rather than a value from the line.
                    parameters[14].Value = detail.valid_price;
                    parameters[15].Value = detail.sub_amount;
                    parameters[16].Value = data.master.oper_date;
                    lstStr.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // One write call for every queued command; only a positive count is treated as
            // success.
            int lint = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstStr));
            if (lint > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Flagged sheets go to ApproveQtcrk after the write. A failed approval leaves
                // bResult true and stores its message in approveErr.
                foreach (kcUpdata item in param)//修改审核
                {
                    if (item.is_approve == "1")//1审核
                    {
                        SaveReturnResult approveQtcrkRes = ApproveQtcrk(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!approveQtcrkRes.boolReturn)
                            result.approveErr = approveQtcrkRes.errmessage;
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>审核其他出入库单
        /// 
        /// </summary>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId)
        {
            // Runs the same checks as ApproveIo on the same tables; only the code "OO" and the
            // label passed to CheckAllOrder differ.
            SaveReturnResult approvePmRes = new SaveReturnResult();
            approvePmRes.boolReturn = false;
            approvePmRes.errmessage = "单据审核失败！";
            Log.WriteDebug("审核其他出入库单 branchNo：" + branchNo + "，sheetNo" + sheetNo);

            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return approvePmRes;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return approvePmRes;
                }
                // Lines with NULL or non-positive in_qty do not count toward the detail check.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", String.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    approvePmRes.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return approvePmRes;
                }

                // The helper decides the final approval outcome whenever the guards pass.
                approvePmRes = qtup.CheckAllOrder("OO", sheetNo, "ic_t_inout_store_master", operId, "其他出入库单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                approvePmRes.errmessage = ex.Message;
            }
            return approvePmRes;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example X'Y becomes X''Y; null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 平级调拨单

        /// <summary>
        /// Not supported here: every call throws a plain Exception instead of returning a Result,
        /// so callers must catch it.
        /// </summary>
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            throw new Exception("不存在此接口");
        }

        #endregion

        #region 其他出入库单价格查询
        /// <summary>
        /// 其他出入库单商品价格查询
        /// </summary>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Prices other in/out sheet lines without writing anything. Each detail gets its price
            // from Pr_GetTransPrice, and the modified models are sent back as JSON.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (kcUpdata param in models)
            {
                // Same softid -2 rule. Models before the failing one have already had their prices
                // changed in memory, but only the error message is returned.
                if (param.master == null || param.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Debug entries here are logged under BizCaiGouGuanLi and, further down,
                // BizPiFaXiaoShou rather than this class, so trace price lookups under those
                // names.
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + param.master.softid + ",单号：" + param.master.sheet_no);

                //第一步：foreach 订单明细 获取进项价格，把各种价格赋值给订单明细,更新主表
                decimal lParamTotalAmt = 0;
                // The master's branch is passed to the price procedure for every line of that
                // sheet.
                string l_branch = param.master.branch_no;
                foreach (ic_t_inout_store_detail detail in param.detail)
                {
                    // A new BizGoods looks up each line; a missing item or a null item_subno ends
                    // the whole call with this message.
                    bi_t_item_infoResult lModelitem = new BizGoods().GetInfo(detail.item_no);
                    if (lModelitem == null || lModelitem.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    // These are the inputs to Pr_GetTransPrice: the transaction code "OO", the
                    // master's branch and supcust_no, the goods record's item_no, and the line's
                    // unit_factor and discount, with "/1" as ac_otherarg.
                    parameters = new SqlParameter[]{
                         new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                         new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                         new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                         new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                         new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                         new SqlParameter("@an_discount", SqlDbType.Decimal, 18),
                         new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)
                        };
                    // The values are positional and must follow the order of the parameter array
                    // above.
                    parameters[0].Value = "OO";
                    parameters[1].Value = l_branch;
                    parameters[2].Value = param.master.supcust_no;
                    parameters[3].Value = lModelitem.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_no + "; detail.real_prc =" + detail.valid_price);
                    // When the procedure returns no table or no row, the line keeps its uploaded
                    // price and adds nothing to the total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable l_DetailRes = ds.Tables[0];
                        // Column index 1 of the first row is taken as the price, so the
                        // procedure's column order matters here.
                        detail.valid_price = UtilityHandler.ToDecimalEx(l_DetailRes.Rows[0][1]);
                        // sub_amount is recomputed as price times in_qty: a price of 2.50 with
                        // in_qty 4 gives 10.00, and that amount is added to the running total.
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.valid_price) * UtilityHandler.ToDecimalEx(detail.in_qty);
                        lParamTotalAmt = lParamTotalAmt + UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }
                // The master's inout_amount is overwritten with the sum of the priced lines only.
                // Lines of 10.00 and 7.50 plus one unpriced line give 17.50, and a sheet with no
                // details gets 0.
                param.master.inout_amount = lParamTotalAmt;

            }
            //最后返回
            result.oResult = JsonHelp.ToString(models);

            // The whole input list, with its new prices and totals, is returned in oResult.
            // bResult is true, while sErrCode carries ErrorCode.imcomplete as its integer value in
            // text.
            result.errMsg = "上传成功！";
            result.sErrCode = ((int)ErrorCode.imcomplete).ToString();
            result.bResult = true;
            return result;
        }
        #endregion

        #region IStockUpload接口方法

        #region 成本变价
        /// <summary>
        /// 成本变价
        /// </summary>
        /// <param name="param">成本变价数据参数</param>
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            // Always throws; this class accepts no cost-change data.
            throw new Exception("不存在此接口");
        }
        #endregion

        #region 快捷盘点
        /// <summary>
        /// 快捷盘点上传
        /// </summary>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            // Always throws with its own message; quick stock-count uploads are not handled by
            // this class.
            throw new Exception("无此接口");
        }
        #endregion
        #endregion

    }
}
