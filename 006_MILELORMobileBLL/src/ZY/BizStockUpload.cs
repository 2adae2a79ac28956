/*
 * Stores documents uploaded from mobile clients (price adjustments, priced and flat-price stock
 * transfers, other in/out sheets, cost changes and quick stocktakes), then approves those whose
 * is_approve is "1". Each upload method validates every document, skips or rejects sheet numbers
 * already stored, queues parameterized INSERTs as CommandInfo objects and hands the whole list to
 * DbHelperSQL.ExecuteSqlTranByUp at most once, at the end. Approval starts only after that call
 * returns a value above zero, because the approval checks read the rows just written. The qtup
 * field does the approving, lsup stores signature pictures, and SelectOOprice only prices lines
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 库存单据上传业务类
    /// </summary>
    public class BizStockUpload : IStockUpload
    {
        /// <summary>
        /// Its UpPic stores a signature picture; a failed one is reported through the upload
        /// result's approveErr.
        /// </summary>
        private BizPosOrderInfo lsup = new BizPosOrderInfo(); //流水
        /// <summary>
        /// Does the approving for every document type in this class. The per-type Approve methods
        /// call its CheckAllOrder, and the upload methods call its CheckOrderByAll when the
        /// pr_sheet_appr_pb procedure exists. One instance is created per BizStockUpload and shared
        /// by all calls.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan(); //钱台
        /// <summary>
        /// Holds the error code last set by QuickInventoryAdd, the only method that assigns it; its
        /// int value is copied into Result.sErrCode as a string. Because it is an instance field it
        /// keeps its value between calls, so it describes only the return that set it.
        /// </summary>
        ErrorCode errorEr = ErrorCode.OK;

        /// <summary>
        /// Doubles each single quote so a value can sit between quotes in the hand-built filter
        /// strings given to GetCount and GetSingle; for example AB'C becomes AB''C. A null input
        /// comes back as null, and concatenating null into a filter yields an empty literal. The
        /// INSERT statements do not need this helper because their values travel as SqlParameters.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 综合调价单上传数据
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // The result starts as a failure and stays one unless the batch is executed. Commands
            // for all documents are gathered in cmdList, so nothing is written until every
            // document has passed validation.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            // A null or empty list is rejected before any database access, with bResult still
            // false.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "综合调价单 上传数据为0";
                return result;
            }
            foreach (pmUpdata param in models)
            {
                // Every document needs a master whose softid equals -7. One failing document ends
                // the whole call and drops the commands already queued for earlier documents,
                // because cmdList is executed only after the loop.
                if (param.master == null || param.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + param.master.softid + ",单号：" + param.master.sheet_no);

                // A sheet number already present in pm_t_flow_main is skipped without an error,
                // and no rows are queued for it. The document stays in models, so the approval
                // loop further down still sees it and may try to approve the stored sheet.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + EscapeSql(param.master.sheet_no) + "'") > 0)
                {
                    continue;
                }
                String branch_no = param.master.branch_no;

                strSql = new StringBuilder();
                // The master row gets num1, num2 and num3 as literal zeros in the SQL text. The
                // other twelve columns come from the parameter array below, in the same order as
                // the placeholders.
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date,create_branch");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date,@create_branch)");
                parameters = new SqlParameter[]{
						    new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@price_type",			    SqlDbType.VarChar,		 1),
					        new SqlParameter("@oper_date",			    SqlDbType.DateTime),
					        new SqlParameter("@oper_id",				SqlDbType.VarChar,    	 4),	         
					        new SqlParameter("@approve_flag",   	 	SqlDbType.VarChar,       1),					   					
					        new SqlParameter("@memo",				    SqlDbType.VarChar,      60),
					        new SqlParameter("@deal_man",				SqlDbType.VarChar,       4),
					        new SqlParameter("@branch_no",				SqlDbType.VarChar,       6),
					        new SqlParameter("@approve_man",		 	SqlDbType.VarChar,       4),	    
					        new SqlParameter("@valid_flag",			    SqlDbType.VarChar,       1),					
		                    new SqlParameter("@valid_date",			    SqlDbType.DateTime),
					        new SqlParameter("@create_branch",			SqlDbType.VarChar,       6) };
                parameters[0].Value = param.master.sheet_no;
                parameters[1].Value = param.master.price_type;
                parameters[2].Value = param.master.oper_date;
                parameters[3].Value = param.master.oper_id;
                // The sheet is stored unapproved whatever the client sent. A freshly uploaded
                // sheet therefore passes ApprovePm's not-yet-approved check.
                parameters[4].Value = "0";
                parameters[5].Value = param.master.memo;
                parameters[6].Value = param.master.deal_man;
                parameters[7].Value = branch_no;
                // A blank or whitespace approve_man, and likewise valid_flag, is stored as "0"
                // rather than empty or null. create_branch is filled from the master's cm_branch
                // field.
                parameters[8].Value = (string.IsNullOrWhiteSpace(param.master.approve_man)) ? "0" : param.master.approve_man;
                parameters[9].Value = string.IsNullOrWhiteSpace(param.master.valid_flag) ? "0" : param.master.valid_flag;
                parameters[10].Value = param.master.valid_date;
                parameters[11].Value = param.master.cm_branch;

                // The master insert is queued before its detail, log and branch rows, so each
                // document's commands sit together in the queue in that order.
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增" + " 参数：sheet_no " + parameters[0].Value + ",branch_no " + branch_no + " ；SQL语句：" + strSql.ToString());

                //明细表
                foreach (pm_t_price_flow_detial detailInfo in param.detail)
                {
                    strSql = new StringBuilder();
                    // Besides num1 to num3, the columns zk_prc, limit_type, base_num and
                    // object_type are literal zeros in the VALUES list. That leaves 26
                    // placeholders, which match the 26 entries of the parameter array by position.
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");

                    parameters = new SqlParameter[] {
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@item_no",				SqlDbType.VarChar,		13),
					        new SqlParameter("@price_type",			    SqlDbType.VarChar,		1),
					        new SqlParameter("@old_price",				SqlDbType.Decimal,     	9),
                            new SqlParameter("@new_price",				SqlDbType.Decimal,     	9),
                            new SqlParameter("@old_price2",				SqlDbType.Decimal,     	9),
                            new SqlParameter("@new_price2",				SqlDbType.Decimal,     	9),
                            new SqlParameter("@other1",				    SqlDbType.VarChar,      60),
                            
                            new SqlParameter("@old_price3",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price3",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price4",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price4",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price5",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price5",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price6",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price6",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price7",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price7",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price8",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price8",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_price9",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_price9",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@old_priceA",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@new_priceA",		 	    SqlDbType.Decimal,	    9),
					        new SqlParameter("@stock_qty",			    SqlDbType.Decimal,		9),
					        new SqlParameter("@branch_no",				SqlDbType.VarChar,		6)}; 

                    // The detail's own sheet_no and branch_no are stored, not the master's. The
                    // client must send matching values, because the code does not compare them
                    // with the master.
                    parameters[0].Value = detailInfo.sheet_no;
                    parameters[1].Value = detailInfo.item_no;
                    parameters[2].Value = detailInfo.price_type;
                    parameters[3].Value = detailInfo.old_price;
                    parameters[4].Value = detailInfo.new_price;
                    parameters[5].Value = detailInfo.old_price2;
                    parameters[6].Value = detailInfo.new_price2;
                    parameters[7].Value = detailInfo.other1;

                    parameters[8].Value = detailInfo.old_price3;
                    parameters[9].Value = detailInfo.new_price3;
                    parameters[10].Value = detailInfo.old_price4;
                    parameters[11].Value = detailInfo.new_price4;
                    parameters[12].Value = detailInfo.old_price5;
                    parameters[13].Value = detailInfo.new_price5;
                    parameters[14].Value = detailInfo.old_price6;
                    parameters[15].Value = detailInfo.new_price6;
                    parameters[16].Value = detailInfo.old_price7;
                    parameters[17].Value = detailInfo.new_price7;
                    parameters[18].Value = detailInfo.old_price8;
                    parameters[19].Value = detailInfo.new_price8;
                    parameters[20].Value = detailInfo.old_price9;
                    parameters[21].Value = detailInfo.new_price9;
                    parameters[22].Value = detailInfo.old_priceA;
                    parameters[23].Value = detailInfo.new_priceA;
                    parameters[24].Value = detailInfo.stock_qty;
                    parameters[25].Value = detailInfo.branch_no;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增" + " 参数：sheet_no " + detailInfo.sheet_no + ",item_id " + detailInfo.item_no + " ；SQL语句：" + strSql.ToString());
                }

                //记录日志
                strSql = new StringBuilder();
                // Each stored document also gets one operator-log row. oper_date comes from the
                // database's getdate(), module_name is an empty string, and memo holds the word
                // for "added".
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");
                parameters = new SqlParameter[]{
						new SqlParameter("@oper_id",		SqlDbType.VarChar,		4),
						new SqlParameter("@computer_name",	SqlDbType.VarChar,		20),
						new SqlParameter("@description",	SqlDbType.Text),
						new SqlParameter("@memo",			SqlDbType.VarChar,		60),
                        new SqlParameter("@branch_no",      SqlDbType.VarChar,      6)};
                parameters[0].Value = param.master.oper_id;
                // Dns.GetHostName returns the name of the machine running this code, not that of
                // the uploading device.
                parameters[1].Value = Dns.GetHostName();
                // The description names the table and the sheet: the text "pm_t_flow_main sheet_no
                // " followed by the sheet number.
                parameters[2].Value = "pm_t_flow_main sheet_no " + param.master.sheet_no;
                parameters[3].Value = "新增";
                parameters[4].Value = param.master.branch_no;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增" + " 参数 ");

                // A branch_no of "f" in either case means the sheet applies to a list of branches,
                // and one pm_t_sheet_branch row is queued per entry in branch_nos. Otherwise
                // exactly one row links the sheet to branch_no itself. Example: branch_no "F" with
                // branch_nos ["01","02"] gives rows (sheet,"01") and (sheet,"02"), while branch_no
                // "01" gives (sheet,"01"). A null branch_no throws at ToLower, and in the list
                // case the master row keeps "F" as its branch_no.
                if (param.master.branch_no.ToLower() == "f")
                {
                    foreach (string item in param.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");

                        parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no",			SqlDbType.VarChar,		14),
					        new SqlParameter("@branch_no",			SqlDbType.VarChar,		6)};
                        parameters[0].Value = param.master.sheet_no;
                        parameters[1].Value = item;

                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增" + "  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    // Single-branch case: the same INSERT as the list case, with the master's
                    // branch_no as the only linked branch.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");

                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no",			SqlDbType.VarChar,		14),
					        new SqlParameter("@branch_no",			SqlDbType.VarChar,		6)};
                    parameters[0].Value = param.master.sheet_no;
                    parameters[1].Value = param.master.branch_no;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增" + "  ；SQL语句：" + strSql.ToString());
                }
            }

            // The whole queue is handed over in one call. Its return value, converted with
            // ToIntEx, must be above zero for the upload to count as successful, and approval is
            // attempted only on that path.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 审核
                // Approval runs for every document in models, including those skipped above as
                // already stored. It goes straight to ApprovePm, with no GetCheckRecord step and
                // no pr_sheet_appr_pb test. A failed approval leaves bResult true and only writes
                // approveErr, so when several fail, the last message is the one kept.
                foreach (pmUpdata param in models)
                {
                    if (param.is_approve == "1")
                    {
                        SaveReturnResult srr = ApprovePm(param.master.branch_no, param.master.sheet_no, param.master.oper_id);
                        if (!srr.boolReturn)
                        {
                            result.approveErr = srr.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // The batch is reported as not stored, and no approval is attempted.
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// Approves one stored price-adjustment sheet. Three count queries check that it exists, is
        /// not yet approved and has details. qtup.CheckAllOrder with type "TZ" then decides the
        /// result, and on success the pm_pr_price_flow_effect procedure is run.
        /// </summary>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string operId)
        {
            // Starting from a failure with a generic message means each early return below reports
            // failure with its own, more specific message.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核综合调价单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The sheet number is escaped before being placed in the quoted filter; the
                // message shown to the caller uses the raw value.
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Counts this sheet's rows whose approve_flag is not '1', reading NULL as ''.
                // Example: approve_flag '1' gives 0 and the sheet is reported as already approved;
                // '0' or NULL gives 1 and approval continues.
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {

                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // A sheet with no rows in pm_t_price_flow_detial is refused. Any number of rows is
                // enough, and their values are not checked.
                if (!(DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // The returned object replaces result entirely, so CheckAllOrder's boolReturn and
                // errmessage become this method's answer.
                result = qtup.CheckAllOrder("TZ", sheetNo, "pm_t_flow_main", branchNo, operId,"综合调价单");
                if (result.boolReturn)
                { 
                    //副参数调价生效
                    List<string> sqlList = new List<string>();
                    StringBuilder sqlSb = new StringBuilder();
                    // The procedure is executed with no arguments through ExecuteSqlTran. Its
                    // outcome message arrives in opres and is only logged, so result still
                    // reflects CheckAllOrder alone.
                    sqlSb.Append("execute pm_pr_price_flow_effect");
                    sqlList.Add(sqlSb.ToString());
                    string opres = string.Empty;
                    DbHelperSQL.ExecuteSqlTran(sqlList, ref opres);
                    Log.WriteDebug("审核综合调价单 审核完毕 调价：" + opres);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message becomes errmessage; it is not rethrown
                // to the caller.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 库存调拨单上传数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // Same flow as PmAdd, applied to priced stock transfers: validate, skip stored sheets,
            // queue master and detail inserts, execute once, then approve. There is no separate
            // empty-list test; an empty list leaves cmdList empty, and a null list throws at the
            // foreach.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (kcUpdata cb in param)
            {
                // As in PmAdd, a missing master or a softid other than -7 ends the whole call
                // before anything is executed.
                if (cb.master == null || cb.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + cb.master.softid + ",单号：" + cb.master.sheet_no);

                // A stored sheet is skipped only if it has the same number and trans_no 'G'. The
                // same sheet number stored under another trans_no does not stop the insert.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + EscapeSql(cb.master.sheet_no) + "' and trans_no='G'") > 0)
                {
                    continue;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no 'G' and db_no '+' are literals in the SQL, so every sheet stored by
                // this method gets them regardless of the upload.
                strSql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                parameters = new SqlParameter[] {
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@branch_no",			    SqlDbType.VarChar,		6),
					        new SqlParameter("@d_branch_no",			SqlDbType.VarChar,      6),
					        new SqlParameter("@total_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@inout_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@coin_no",			    SqlDbType.VarChar,		3),
					        new SqlParameter("@pay_date",			    SqlDbType.DateTime),
					        new SqlParameter("@approve_flag",			SqlDbType.VarChar,		1),
					        new SqlParameter("@oper_date",			    SqlDbType.DateTime),
					        new SqlParameter("@oper_id",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@display_flag",			SqlDbType.VarChar,      1),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,     60),
					        new SqlParameter("@create_branch",			SqlDbType.VarChar,      2),
					        new SqlParameter("@deal_man",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@approve_man",			SqlDbType.VarChar,      4),
					        new SqlParameter("@sale_no",			    SqlDbType.VarChar,      1),
					        new SqlParameter("@approveed_id",			SqlDbType.VarChar,      4),
					        new SqlParameter("@tax_amount",			    SqlDbType.Decimal,      9),
                            new SqlParameter("@ystype_no",              SqlDbType.VarChar,       4) };
                parameters[0].Value = cb.master.sheet_no;
                parameters[1].Value = cb.master.branch_no;
                parameters[2].Value = cb.master.d_branch_no;
                parameters[3].Value = cb.master.total_amount;
                parameters[4].Value = cb.master.inout_amount;
                parameters[5].Value = cb.master.coin_no;
                parameters[6].Value = cb.master.pay_date;
                // Fixed values: approve_flag "0" (stored unapproved), display_flag "1" and sale_no
                // "A". create_branch is filled from branch_jg, which is also the branch handed to
                // CheckOrderByAll later.
                parameters[7].Value = "0";
                parameters[8].Value = cb.master.oper_date;
                parameters[9].Value = cb.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = cb.master.other1;
                parameters[12].Value = cb.master.branch_jg;
                parameters[13].Value = cb.master.deal_man;
                parameters[14].Value = cb.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = cb.master.approveed_id;
                parameters[17].Value = cb.master.tax_amount;
                parameters[18].Value = cb.master.ystype_no;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "ZY [ic_t_inout_store_master表]新增" + " 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());

                //单据明细表				
                foreach (ic_t_inout_store_detail detailInfo in cb.detail)
                {
                    // Each detail line needs an item found by BizGoods.GetInfo with a non-null
                    // item_subno. A missing item ends the call with an error naming the sheet and
                    // the item, and nothing from the batch is executed. A new BizGoods is created
                    // for each line.
                    bi_t_item_infoResult iInfo = new BizGoods().GetInfo(detailInfo.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "库存调拨单号[" + cb.master.sheet_no + "] 与其关联的商品ID:" + detailInfo.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date)");

                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@item_no",				SqlDbType.VarChar,		13),
					        new SqlParameter("@unit_no",				SqlDbType.VarChar,		10),
					        new SqlParameter("@unit_factor",			SqlDbType.Decimal,	    9),
					        new SqlParameter("@in_qty",				    SqlDbType.Decimal,	    9),
					        new SqlParameter("@orgi_price",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@valid_price",			SqlDbType.Decimal,	    9),
					        new SqlParameter("@sub_amount",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@tax",				    SqlDbType.Decimal,	    5),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,	    60),
					        new SqlParameter("@barcode",			    SqlDbType.VarChar,	    25),
					        new SqlParameter("@sheet_sort",			    SqlDbType.Int,		    4),
                            new SqlParameter("@spec_flag",              SqlDbType.VarChar,      1),
                            new SqlParameter("@real_nprice",			SqlDbType.Decimal,		13),
					        new SqlParameter("@tax_amt",				SqlDbType.Decimal,		13),
					        new SqlParameter("@sub_namt",				SqlDbType.Decimal,	    13),
                            new SqlParameter("@approve_date",			SqlDbType.DateTime)};

                    parameters[0].Value = detailInfo.sheet_no;
                    // item_no and barcode are written from the looked-up item record rather than
                    // from the uploaded line.
                    parameters[1].Value = iInfo.item_no;
                    parameters[2].Value = detailInfo.unit_no;
                    parameters[3].Value = detailInfo.unit_factor;
                    parameters[4].Value = detailInfo.in_qty;
                    parameters[5].Value = detailInfo.orgi_price;
                    parameters[6].Value = detailInfo.valid_price;
                    parameters[7].Value = detailInfo.sub_amount;
                    parameters[8].Value = detailInfo.tax;
                    parameters[9].Value = detailInfo.other1;
                    parameters[10].Value = iInfo.barcode;
                    parameters[11].Value = detailInfo.sheet_sort;
                    parameters[12].Value = '0';
                    parameters[13].Value = detailInfo.real_nprice;
                    parameters[14].Value = detailInfo.tax_amt;
                    // The sub_namt column receives the uploaded sub_amount, so both columns hold
                    // the same figure.
                    parameters[15].Value = detailInfo.sub_amount;
                    parameters[16].Value = detailInfo.approve_date;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "ZY [ic_t_inout_store_detail表]新增" + " 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",in_qty " + parameters[4].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 审核
                foreach (kcUpdata cb in param)
                {
                    if (cb.is_approve == "1")
                    {
                        // GetCheckRecord is given the first two characters of the sheet number as
                        // the sheet type; a sheet number shorter than two characters makes
                        // Substring throw. Only a key of "0" lets approval proceed, and any other
                        // key puts rrr.errMsg into approveErr.
                        Result rrr = new BizRule().GetCheckRecord(cb.master.sheet_no.Substring(0, 2), cb.master.sheet_no);
                        if (rrr.key == "0")
                        {
                            //判断是否调用旧审核,因为默认库中没有此单据的存储过程,避免报错
                            SaveReturnResult srr = new SaveReturnResult();
                            // A count above zero in sysobjects means the pr_sheet_appr_pb
                            // procedure exists, which selects CheckOrderByAll with type "IO";
                            // otherwise ApproveIo runs. On the CheckOrderByAll path a failure ends
                            // the loop with break, so later documents are neither approved nor
                            // have their signatures stored. On the ApproveIo path a failure only
                            // records its message, and the loop goes on.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                srr = qtup.CheckOrderByAll("IO", cb.master.sheet_no,
                                    "ic_t_inout_store_master", "approve_flag", cb.master.oper_id,
                                    cb.master.branch_jg, cb.master.computer_name, "库存调拨单(异价调拨单)", cb.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    break;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                srr = ApproveIo(cb.master.branch_no, cb.master.sheet_no, cb.master.d_branch_no, cb.master.oper_id);
                                if (!srr.boolReturn) result.approveErr = srr.errmessage;
                            }
                            // The signature is stored whenever a non-blank picture is present,
                            // even after a failed ApproveIo. It uses the message and message2
                            // values of whichever approval ran.
                            if (cb.signature != null && !string.IsNullOrWhiteSpace(cb.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(cb.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = picRes.errMsg;
                            } 
                        }
                        else
                        {
                            result.approveErr = rrr.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        
        /// <summary>
        /// Fallback approval for a priced stock transfer. It runs the same three guard queries as
        /// ApprovePm against ic_t_inout_store_master and ic_t_inout_store_detail, then calls
        /// qtup.CheckAllOrder with type "IO".
        /// </summary>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string d_branch_no, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核库存调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // A NULL approve_flag counts as not approved, the same as '0'.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {

                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // The detail check counts only lines whose in_qty, with NULL read as 0, is above
                // zero. Example: a sheet whose lines all have in_qty 0 is refused as having no
                // details.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                // CheckAllOrder's result replaces the default failure. No price-effect step
                // follows, unlike in ApprovePm.
                result = qtup.CheckAllOrder("IO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "库存调拨单(异价调拨单)"); 
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into errmessage instead of propagating.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 上传平价调拨数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            // Flat-price transfer upload, following the same flow as KcdbAdd. Sheets are stored
            // with trans_no 'G2', the master amounts and most line prices are forced to zero, and
            // the detail also carries valid_date.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (kcUpdata cb in param)
            {
                if (cb.master == null || cb.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "平价调拨单[ic_t_inout_store_master表] 企业ID：" + cb.master.softid + ",单号：" + cb.master.sheet_no);

                // Only a sheet number already stored with trans_no 'G2' is skipped.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + EscapeSql(cb.master.sheet_no) + "' and trans_no='G2'") > 0)
                {
                    continue;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,'G2','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                parameters = new SqlParameter[] {
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@branch_no",			    SqlDbType.VarChar,		6),
					        new SqlParameter("@d_branch_no",			SqlDbType.VarChar,      6),
					        new SqlParameter("@total_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@inout_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@coin_no",			    SqlDbType.VarChar,		3),
					        new SqlParameter("@pay_date",			    SqlDbType.DateTime),
					        new SqlParameter("@approve_flag",			SqlDbType.VarChar,		1),
					        new SqlParameter("@oper_date",			    SqlDbType.DateTime),
					        new SqlParameter("@oper_id",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@display_flag",			SqlDbType.VarChar,      1),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,     60),
					        new SqlParameter("@create_branch",			SqlDbType.VarChar,      2),
					        new SqlParameter("@deal_man",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@approve_man",			SqlDbType.VarChar,      4),
					        new SqlParameter("@sale_no",			    SqlDbType.VarChar,      1),
					        new SqlParameter("@approveed_id",			SqlDbType.VarChar,      4),
					        new SqlParameter("@tax_amount",			    SqlDbType.Decimal,      9),
                            new SqlParameter("@ystype_no",              SqlDbType.VarChar,       4) };
                parameters[0].Value = cb.master.sheet_no;
                parameters[1].Value = cb.master.branch_no;
                parameters[2].Value = cb.master.d_branch_no;
                // total_amount and inout_amount are stored as 0 whatever the client sent;
                // tax_amount is still taken from the upload.
                parameters[3].Value = 0;
                parameters[4].Value = 0;
                parameters[5].Value = cb.master.coin_no;
                parameters[6].Value = cb.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = cb.master.oper_date;
                parameters[9].Value = cb.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = cb.master.other1;
                parameters[12].Value = cb.master.branch_jg;
                parameters[13].Value = cb.master.deal_man;
                parameters[14].Value = cb.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = cb.master.approveed_id;
                parameters[17].Value = cb.master.tax_amount;
                parameters[18].Value = cb.master.ystype_no;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_master表]新增" + " 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());

                //单据明细表				
                foreach (ic_t_inout_store_detail detailInfo in cb.detail)
                {
                    // As in KcdbAdd, an unknown item or one with a null item_subno ends the whole
                    // call before anything is written, and item_no and barcode come from the
                    // looked-up record.
                    bi_t_item_infoResult iInfo = new BizGoods().GetInfo(detailInfo.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "平价调拨单单号[" + cb.master.sheet_no + "] 与其关联的商品ID:" + detailInfo.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date,valid_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date,@valid_date)");

                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@item_no",				SqlDbType.VarChar,		13),
					        new SqlParameter("@unit_no",				SqlDbType.VarChar,		10),
					        new SqlParameter("@unit_factor",			SqlDbType.Decimal,	    9),
					        new SqlParameter("@in_qty",				    SqlDbType.Decimal,	    9),
					        new SqlParameter("@orgi_price",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@valid_price",			SqlDbType.Decimal,	    9),
					        new SqlParameter("@sub_amount",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@tax",				    SqlDbType.Decimal,	    5),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,	    60),
					        new SqlParameter("@barcode",			    SqlDbType.VarChar,	    25),
					        new SqlParameter("@sheet_sort",			    SqlDbType.Int,		    4),
                            new SqlParameter("@spec_flag",              SqlDbType.VarChar,      1),
                            new SqlParameter("@real_nprice",			SqlDbType.Decimal,		13),
					        new SqlParameter("@tax_amt",				SqlDbType.Decimal,		13),
					        new SqlParameter("@sub_namt",				SqlDbType.Decimal,	    13),
                            new SqlParameter("@approve_date",			SqlDbType.DateTime),
                            new SqlParameter("@valid_date",             SqlDbType.DateTime)};
                    
                    parameters[0].Value = detailInfo.sheet_no;
                    parameters[1].Value = iInfo.item_no;
                    parameters[2].Value = detailInfo.unit_no;
                    parameters[3].Value = detailInfo.unit_factor;
                    parameters[4].Value = detailInfo.in_qty;
                    parameters[5].Value = detailInfo.orgi_price;
                    // valid_price, sub_amount, real_nprice and sub_namt are forced to 0 on every
                    // line. orgi_price, tax and tax_amt keep the uploaded values.
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = detailInfo.tax; 
                    parameters[9].Value = detailInfo.other1;
                    parameters[10].Value = iInfo.barcode;
                    parameters[11].Value = detailInfo.sheet_sort;
                    parameters[12].Value = '0';
                    parameters[13].Value = 0;
                    parameters[14].Value = detailInfo.tax_amt;
                    parameters[15].Value = 0;
                    parameters[16].Value = detailInfo.approve_date;
                    // valid_date is the one detail column this method writes that KcdbAdd does
                    // not.
                    parameters[17].Value = detailInfo.valid_date;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_detail表]新增" + " 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 审核
                foreach (kcUpdata cb in param)
                {
                    if (cb.is_approve == "1")
                    {
                        // Approval follows the same rules as in KcdbAdd, with type "IG" on both
                        // paths. GetCheckRecord must return key "0", the presence of
                        // pr_sheet_appr_pb selects CheckOrderByAll, and a failure there breaks out
                        // of the loop.
                        Result rrr = new BizRule().GetCheckRecord(cb.master.sheet_no.Substring(0, 2), cb.master.sheet_no);
                        if (rrr.key == "0")
                        {
                            //判断是否调用旧审核,因为默认库中没有此单据的存储过程,避免报错
                            SaveReturnResult srr = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                srr = qtup.CheckOrderByAll("IG", cb.master.sheet_no,
                                    "ic_t_inout_store_master", "approve_flag", cb.master.oper_id,
                                    cb.master.branch_jg, cb.master.computer_name, "平价调拨单", cb.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    break;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                srr = ApproveIg(cb.master.branch_no, cb.master.sheet_no, cb.master.d_branch_no, cb.master.oper_id);
                                if (!srr.boolReturn) result.approveErr = srr.errmessage;
                            }
                            if (cb.signature != null && !string.IsNullOrWhiteSpace(cb.signature.picture))
                            {
                                // The signature call receives the message values from whichever
                                // approval ran, including a failed ApproveIg.
                                Result picRes = lsup.UpPic(cb.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = picRes.errMsg;
                            } 
                        }
                        else
                        {
                            result.approveErr=rrr.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// Fallback approval for flat-price transfers. Its checks are the same as ApproveIo's; it
        /// differs only in CheckAllOrder's type "IG" and the document name passed with it.
        /// </summary>
        public SaveReturnResult ApproveIg(string branchNo, string sheetNo, string d_branch_no, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核平价调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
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

                // As in ApproveIo, a sheet whose lines all have zero or NULL in_qty is refused.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                result = qtup.CheckAllOrder("IG", sheetNo, "ic_t_inout_store_master", branchNo, operId, "平价调拨单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 其他出入库上传数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // Other in/out upload. Unlike the two transfer uploads, trans_no and the direction
            // come from the client, the duplicate test ignores trans_no, and many detail columns
            // are fixed in the SQL text.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (kcUpdata cb in param)
            {
                if (cb.master == null || cb.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + cb.master.softid + ",单号：" + cb.master.sheet_no);

                // Any stored row with this sheet number, whatever its trans_no, causes the
                // document to be skipped.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + EscapeSql(cb.master.sheet_no) + "'") > 0)
                {
                    continue;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                strSql.Append("other1,create_branch,deal_man,approve_man,sale_no,tax_amount,num1,num2,num3,trans_no,db_no,supcust_no,old_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // create_branch is filled through the @cm_branch parameter, and num1 to num3 are
                // literal zeros.
                strSql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");
                parameters = new SqlParameter[] {
					        new SqlParameter("@sheet_no",			    SqlDbType.VarChar,	    14),
					        new SqlParameter("@branch_no",				SqlDbType.VarChar,		6),
					        new SqlParameter("@d_branch_no",			SqlDbType.VarChar,      6),
					        new SqlParameter("@total_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@inout_amount",			SqlDbType.Decimal,     	9),
					        new SqlParameter("@coin_no",			    SqlDbType.VarChar,		3),
					        new SqlParameter("@pay_date",			    SqlDbType.DateTime),
					        new SqlParameter("@approve_flag",			SqlDbType.VarChar,		1),
					        new SqlParameter("@oper_date",			    SqlDbType.DateTime),
					        new SqlParameter("@oper_id",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@display_flag",			SqlDbType.VarChar,      1),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,     60),
					        new SqlParameter("@cm_branch",              SqlDbType.VarChar,      2),
					        new SqlParameter("@deal_man",			    SqlDbType.VarChar,      4),
					        new SqlParameter("@approve_man",			SqlDbType.VarChar,      4),
					        new SqlParameter("@sale_no",			    SqlDbType.VarChar,      1),
                            new SqlParameter("@tax_amount",             SqlDbType.VarChar,      4),
                            new SqlParameter("@trans_no",               SqlDbType.VarChar,      2),
                            new SqlParameter("@db_no",                  SqlDbType.VarChar,      1),
                            new SqlParameter("@supcust_no",             SqlDbType.Char,       8),
                            new SqlParameter("@old_no",                SqlDbType.VarChar,      25)};
                parameters[0].Value = cb.master.sheet_no;
                parameters[1].Value = cb.master.branch_no;
                parameters[2].Value = cb.master.d_branch_no;
                parameters[3].Value = cb.master.total_amount;
                parameters[4].Value = cb.master.inout_amount;
                parameters[5].Value = cb.master.coin_no;
                parameters[6].Value = cb.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = cb.master.oper_date;
                parameters[9].Value = cb.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = cb.master.other1;
                parameters[12].Value = cb.master.cm_branch;
                parameters[13].Value = cb.master.deal_man;
                parameters[14].Value = cb.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is stored as 0 regardless of the upload.
                parameters[16].Value = 0;
                parameters[17].Value = cb.master.trans_no;
                // db_no "2" stores '+', and any other value, including null, stores '-'. Example:
                // db_no "1" gives '-'.
                parameters[18].Value = cb.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = cb.master.supcust_no;
                parameters[20].Value = cb.master.old_no;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增" + " 参数：sheet_no " + parameters[1].Value + ",branch_no " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                //单据明细表				
                foreach (ic_t_inout_store_detail detailInfo in cb.detail)
                {
                    bi_t_item_infoResult iInfo = new BizGoods().GetInfo(detailInfo.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "其他出入库单号[" + cb.master.sheet_no + "] 与其关联的商品ID:" + detailInfo.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,spec_flag,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // In the detail VALUES list, tax, num1 to num3, ret_qnty and tax_amt are
                    // literal 0, is_tax and spec_flag are '0', and discount is 1. That leaves
                    // seventeen placeholders, which match the seventeen parameters by position.
                    strSql.Append("@valid_price,@sub_amount,0, '0',  0, 0, 0,0,1,@source_price,@order_freeqty,'0', @real_nprice, 0, @sub_namt, @approve_date)");

                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					        new SqlParameter("@item_no",				SqlDbType.VarChar,		13),
					        new SqlParameter("@unit_no",				SqlDbType.VarChar,		10),
					        new SqlParameter("@unit_factor",			SqlDbType.Decimal,	    9),
					        new SqlParameter("@in_qty",				    SqlDbType.Decimal,	    9),
					        new SqlParameter("@orgi_price",			    SqlDbType.Decimal,	    9),
					        new SqlParameter("@valid_date",			    SqlDbType.DateTime),
					        new SqlParameter("@other1",				    SqlDbType.VarChar,	    60),
					        new SqlParameter("@barcode",			    SqlDbType.VarChar,	    25),
					        new SqlParameter("@sheet_sort",			    SqlDbType.Int,		    4),
						    new SqlParameter("@valid_price",            SqlDbType.Decimal,	    14),
					        new SqlParameter("@sub_amount",           SqlDbType.Decimal,	    14),
                            new SqlParameter("@source_price",           SqlDbType.Decimal,	    14),
					        new SqlParameter("@order_freeqty",		    SqlDbType.Decimal,		14),
                            new SqlParameter("@real_nprice",            SqlDbType.Decimal,      14),
                            new SqlParameter("@sub_namt",            SqlDbType.Decimal,     14),
                            new SqlParameter("@approve_date",			SqlDbType.DateTime)};
                    parameters[0].Value = detailInfo.sheet_no;
                    parameters[1].Value = iInfo.item_no;
                    parameters[2].Value = detailInfo.unit_no;
                    parameters[3].Value = detailInfo.unit_factor;
                    parameters[4].Value = detailInfo.in_qty;
                    parameters[5].Value = detailInfo.orgi_price;
                    parameters[6].Value = detailInfo.valid_date;
                    parameters[7].Value = detailInfo.other1;
                    parameters[8].Value = iInfo.barcode;
                    parameters[9].Value = detailInfo.sheet_sort;
                    parameters[10].Value = detailInfo.valid_price;
                    parameters[11].Value = detailInfo.sub_amount;
                    parameters[12].Value = detailInfo.source_price;
                    parameters[13].Value = detailInfo.order_freeqty;
                    // real_nprice repeats valid_price and sub_namt repeats sub_amount.
                    // approve_date is taken from the master's oper_date rather than from the line.
                    parameters[14].Value = detailInfo.valid_price;
                    parameters[15].Value = detailInfo.sub_amount;
                    parameters[16].Value = cb.master.oper_date;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增" + " 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 审核
                foreach (kcUpdata cb in param)
                {
                    if (cb.is_approve == "1")
                    {
                        // Approval uses type "OO" and passes cm_branch, where the transfer uploads
                        // pass branch_jg; otherwise the rules match KcdbAdd, including the break
                        // on a CheckOrderByAll failure.
                        Result rrr = new BizRule().GetCheckRecord(cb.master.sheet_no.Substring(0, 2), cb.master.sheet_no);
                        if (rrr.key == "0")
                        {
                            SaveReturnResult srr = new SaveReturnResult();
                            //判断是否调用旧审核,因为默认库中没有此单据的存储过程,避免报错
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                srr = qtup.CheckOrderByAll("OO", cb.master.sheet_no,
                                    "ic_t_inout_store_master", "approve_flag", cb.master.oper_id,
                                    cb.master.cm_branch, cb.master.computer_name, "其他出入库单", cb.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    break;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                srr = ApproveQtcrk(cb.master.branch_no, cb.master.sheet_no, cb.master.oper_id);
                                if (!srr.boolReturn) result.approveErr = srr.errmessage;
                            }
                            if (cb.signature != null && !string.IsNullOrWhiteSpace(cb.signature.picture))
                            {
                                Result picRes = lsup.UpPic(cb.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = picRes.errMsg;
                            } 
                        }
                        else
                        {
                            result.approveErr = rrr.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }

            return result;
        }
        
        /// <summary>
        /// Fallback approval for other in/out sheets. It uses the same three guards as ApproveIo
        /// and calls CheckAllOrder with type "OO".
        /// </summary>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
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

                // A sheet is accepted if at least one line has in_qty above zero. Only that column
                // is tested, so a sheet whose lines carry only zero or negative in_qty is refused.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                result = qtup.CheckAllOrder("OO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "其他出入库单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 其他出入单查询价格
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Prices other in/out lines without writing to any table. For each document it asks
            // the Pr_GetTransPrice procedure for each line's price, updates the line and the
            // master total in place, and returns the whole list as JSON.
            Result result = new Result();
            SqlParameter[] sqlParams = null;
            foreach (kcUpdata param in models)
            {
                // As in the uploads, a document without a master or with a softid other than -7
                // ends the call with an error and no JSON.
                if (param.master == null || param.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + param.master.softid + ",单号：" + param.master.sheet_no);
                // The total restarts at 0 for each document, so each master receives only the sum
                // of its own lines.
                decimal Totalamount = 0;
                string strbranch_no = param.master.branch_no;
                foreach (ic_t_inout_store_detail detail in param.detail)
                {
                    // Every line's item must resolve through GetInfo with a non-null item_subno;
                    // the first one that does not ends the call, leaving earlier documents priced
                    // in memory but not returned.
                    bi_t_item_infoResult iInfo = new BizGoods().GetInfo(detail.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    sqlParams = new SqlParameter[]{
					        new SqlParameter("@ac_trans_no",				SqlDbType.VarChar,		30),
					        new SqlParameter("@ac_branch_no",				SqlDbType.VarChar,		4),
					        new SqlParameter("@ac_supcustbranch",			SqlDbType.VarChar,		10),
					        new SqlParameter("@ac_item_no",				SqlDbType.VarChar,		13),
					        new SqlParameter("@an_unit_factor",			    SqlDbType.Decimal,		8),
					        new SqlParameter("@an_discount",			    SqlDbType.Decimal,	    18),
					        new SqlParameter("@ac_otherarg",			    SqlDbType.VarChar,		100)};
                    // The procedure is asked for the "OO" price of the looked-up item at the
                    // master's branch and supplier, using the line's unit_factor and discount;
                    // ac_otherarg is the literal "/1".
                    sqlParams[0].Value = "OO";
                    sqlParams[1].Value = strbranch_no;
                    sqlParams[2].Value = param.master.supcust_no;
                    sqlParams[3].Value = iInfo.item_no;
                    sqlParams[4].Value = detail.unit_factor;
                    sqlParams[5].Value = detail.discount;
                    sqlParams[6].Value = "/1";
                    DataSet dsData = DbHelperSQL.RunProcedure("Pr_GetTransPrice", sqlParams, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_no + "; detail.real_prc =" + detail.valid_price);
                    // If the procedure returns no table or no row, the line keeps the prices it
                    // was sent with and adds nothing to the total.
                    if (dsData != null && dsData.Tables != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = dsData.Tables[0];
                        // The price is read from column index 1 of the first row, and sub_amount
                        // is that price times in_qty. Example: price 2.5 and in_qty 4 give 10;
                        // with a second line of 6, the master's inout_amount becomes 16.
                        detail.valid_price = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.valid_price) * UtilityHandler.ToDecimalEx(detail.in_qty);//销售金额
                        Totalamount += UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price
                        + "; detail.valid_price =" + detail.valid_price);
                }
                // inout_amount is overwritten even when no line was priced, in which case it
                // becomes 0.
                param.master.inout_amount = Totalamount;
            }
            // The detail and master objects are changed through the loop variables, so they are
            // reference types, and the caller's models now hold the new prices. That same list is
            // serialized into oResult, and sErrCode is set to "1000".
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.sErrCode = 1000.ToString();
            result.bResult = true;
            return result;
        }

        #region 成本变更单

        /// <summary>
        /// 成本变更单上传数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            // Cost-change upload into the same pm_t_flow_main and pm_t_price_flow_detial tables as
            // PmAdd, approved as type "TC".
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (tcUpdata tc in param)
            {
                if (tc.master == null || tc.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + tc.master.softid + ",单号：" + tc.master.sheet_no);

                // The duplicate test looks at pm_t_flow_main by sheet number alone. A stored price
                // adjustment with the same number therefore also causes this document to be
                // skipped.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + EscapeSql(tc.master.sheet_no) + "'") > 0)
                {
                    continue;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into pm_t_flow_main(");
                strSql.Append("sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag,memo,other1,deal_man,approve_man,approve_date,chg_costamt,change_rpamt,create_branch,chgcost_flag)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@other1,@deal_man,@approve_man,@approve_date,@chg_costamt,@change_rpamt,@create_branch,@chgcost_flag)");
                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					    new SqlParameter("@branch_no",				SqlDbType.VarChar,		6),
					    new SqlParameter("@price_type",				SqlDbType.VarChar,		1),
					    new SqlParameter("@oper_date",				SqlDbType.DateTime),
					    new SqlParameter("@oper_id",			    SqlDbType.VarChar,		4),
					    new SqlParameter("@approve_flag",			SqlDbType.VarChar,		1),
					    new SqlParameter("@memo",				    SqlDbType.VarChar,     60),
					    new SqlParameter("@other1",				    SqlDbType.VarChar,     60),
					    new SqlParameter("@deal_man",			    SqlDbType.VarChar,      4),
					    new SqlParameter("@approve_man",			SqlDbType.VarChar,      4),
					    new SqlParameter("@approve_date",			SqlDbType.DateTime),
					    new SqlParameter("@chg_costamt",			SqlDbType.VarChar,      1),
					    new SqlParameter("@change_rpamt",			SqlDbType.VarChar,      1),
					    new SqlParameter("@create_branch",			SqlDbType.VarChar,      6),
                        new SqlParameter("@chgcost_flag",			SqlDbType.Char,       1)};
                parameters[0].Value = tc.master.sheet_no;
                parameters[1].Value = tc.master.branch_no;
                // A blank price_type is stored as "B". Unlike in PmAdd, approve_flag is written as
                // the client sent it, so a sheet uploaded with "1" would be reported as already
                // approved by ApproveCostChanges.
                parameters[2].Value = string.IsNullOrWhiteSpace(tc.master.price_type) ? "B" : tc.master.price_type;
                parameters[3].Value = tc.master.oper_date;
                parameters[4].Value = tc.master.oper_id;
                parameters[5].Value = tc.master.approve_flag;
                parameters[6].Value = tc.master.memo;
                parameters[7].Value = tc.master.other1;
                parameters[8].Value = tc.master.deal_man;
                parameters[9].Value = tc.master.approve_man;
                parameters[10].Value = tc.master.approve_date;
                parameters[11].Value = tc.master.chg_costamt;
                parameters[12].Value = tc.master.change_rpamt;
                parameters[13].Value = tc.master.create_branch;
                parameters[14].Value = tc.master.chgcost_flag;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增" + " 参数：sheet_no " + parameters[1].Value + ",branch_no " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                //单据明细表
                foreach (pm_t_price_flow_detialResult detailInfo in tc.detail)
                {
                    // The item must exist with a non-null item_subno, but item_no is stored from
                    // the uploaded line, not from the lookup.
                    bi_t_item_infoResult iInfo = new BizGoods().GetInfo(detailInfo.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "成本变更单号[" + tc.master.sheet_no + "] 与其关联的商品ID:" + detailInfo.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_price_flow_detial(");
                    strSql.Append("sheet_no,item_no,price_type,old_price,new_price,discount,buy_qnty,other1,stock_qty,branch_no,voucher_no,appoint_type,appoint_pact,appoint_no,appoint_sort,appoint_dsort,appoint_qty,appoint_tkey)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@discount,@buy_qnty,@other1,@stock_qty,@branch_no,@voucher_no,@appoint_type,@appoint_pact,@appoint_no,@appoint_sort,@appoint_dsort,@appoint_qty,@appoint_tkey)");

                    parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
					    new SqlParameter("@item_no",				SqlDbType.VarChar,		13),
					    new SqlParameter("@price_type",				SqlDbType.VarChar,		1),
					    new SqlParameter("@old_price",				SqlDbType.Decimal,     	9),
                        new SqlParameter("@new_price",				SqlDbType.Decimal,     	9),
                        new SqlParameter("@discount",				SqlDbType.Decimal,     	9),
                        new SqlParameter("@buy_qnty",				SqlDbType.Decimal,     	9),
                        new SqlParameter("@other1",				    SqlDbType.VarChar,      60),
                        new SqlParameter("@stock_qty",              SqlDbType.Decimal,      9),
                        new SqlParameter("@branch_no",			    SqlDbType.VarChar,      6),

                        new SqlParameter("@voucher_no",			    SqlDbType.VarChar,	    14),
					    new SqlParameter("@appoint_type",			SqlDbType.VarChar,	    50),
					    new SqlParameter("@appoint_pact",			SqlDbType.VarChar,	    20),
					    new SqlParameter("@appoint_no",				SqlDbType.VarChar,	    20),
					    new SqlParameter("@appoint_sort",		 	SqlDbType.Int,		    4),
					    new SqlParameter("@appoint_dsort",		 	SqlDbType.Int,		    4),
					    new SqlParameter("@appoint_qty",		 	SqlDbType.Decimal,	    13),
					    new SqlParameter("@appoint_tkey",		 	SqlDbType.Int,		    4)};
                    // All eighteen detail values, including voucher_no and the appoint fields, are
                    // taken unchanged from the uploaded line.
                    parameters[0].Value = detailInfo.sheet_no;
                    parameters[1].Value = detailInfo.item_no;
                    parameters[2].Value = detailInfo.price_type;
                    parameters[3].Value = detailInfo.old_price;
                    parameters[4].Value = detailInfo.new_price;
                    parameters[5].Value = detailInfo.discount;
                    parameters[6].Value = detailInfo.buy_qnty;
                    parameters[7].Value = detailInfo.other1;
                    parameters[8].Value = detailInfo.stock_qty;
                    parameters[9].Value = detailInfo.branch_no;
                    parameters[10].Value = detailInfo.voucher_no;
                    parameters[11].Value = detailInfo.appoint_type;
                    parameters[12].Value = detailInfo.appoint_pact;
                    parameters[13].Value = detailInfo.appoint_no;
                    parameters[14].Value = detailInfo.appoint_sort;
                    parameters[15].Value = detailInfo.appoint_dsort;
                    parameters[16].Value = detailInfo.appoint_qty;
                    parameters[17].Value = detailInfo.appoint_tkey;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增" + " 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 审核
                foreach (tcUpdata tc in param)
                {
                    if (tc.is_approve == "1")
                    {
                        // Approval needs key "0" from GetCheckRecord. CheckOrderByAll gets type
                        // "TC", table pm_t_flow_main and create_branch, and ApproveCostChanges is
                        // the fallback when pr_sheet_appr_pb is absent.
                        Result rr = new BizRule().GetCheckRecord(tc.master.sheet_no.Substring(0, 2), tc.master.sheet_no);
                        if (rr.key == "0")
                        {
                            //判断是否调用旧审核,因为默认库中没有此单据的存储过程,避免报错
                            SaveReturnResult srr = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                srr = qtup.CheckOrderByAll("TC", tc.master.sheet_no,
                                    "pm_t_flow_main", "approve_flag", tc.master.oper_id,
                                    tc.master.create_branch,
                                    tc.master.computer_name,
                                    "成本变更单",
                                    tc.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    break;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                srr = ApproveCostChanges(tc.master.branch_no, tc.master.sheet_no, tc.master.oper_id);
                                if (!srr.boolReturn) result.approveErr = srr.errmessage;
                            }
                            if (tc.signature != null && !string.IsNullOrWhiteSpace(tc.signature.picture))
                            {
                                Result picRes = lsup.UpPic(tc.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = picRes.errMsg;
                            } 
                        }
                        else
                        {
                            result.approveErr = rr.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// Fallback approval for cost changes. As in ApprovePm, any detail row counts, but no
        /// price-effect procedure runs after CheckAllOrder with type "TC".
        /// </summary>
        public SaveReturnResult ApproveCostChanges(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核成本变更单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (!(DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no ='{0}'  ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                result = qtup.CheckAllOrder("TC", sheetNo, "pm_t_flow_main", branchNo, operId, "成本变更单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }
        #endregion

        #region 快速盘点
        /// <summary>
        /// 快速盘点单上传数据
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            // Quick stocktake upload. Unlike the other uploads, a stored sheet number is an error
            // rather than a skip, an unfinished stocktake on the same branch blocks the upload,
            // and each line is checked against item status and unsettled sales.
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (QuickInventoryUpdata param in models)
            {
                if (param.master == null || param.master.softid != (-7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheet = param.master.sheet_no;

                // If the sheet number exists, a second count decides which error to return. The
                // same branch means the same sheet was sent again (DuplicateSheet); another branch
                // means the number clashes and must be changed (DuplicateSheetForBranch). Both
                // cases return at once, set errorEr and put its int value in sErrCode.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("ic_t_check_init", " sheet_no='" + EscapeSql(sheet) + "' ")) > 0)
                {
                    int num = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("ic_t_check_init", " sheet_no='" + EscapeSql(sheet) + "' and branch_no='" + EscapeSql(param.master.branch_no) + "'"));
                    if (num > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        this.errorEr = ErrorCode.DuplicateSheet;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheet);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        this.errorEr = ErrorCode.DuplicateSheetForBranch;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheet);
                        return result;
                    }

                }

                //如果该仓库下存在未结束的盘点单，则不可进行快速盘点
                string unCheckSheet = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 sheet_no  from ic_t_check_init where branch_no='" + EscapeSql(param.master.branch_no) + "' and check_status in ('0','1') and pd_type<>'7'  and pd_flag = '0'"));
                if (!string.IsNullOrWhiteSpace(unCheckSheet))
                {
                    result.bResult = false;
                    result.errMsg = "该仓库存在未结束的盘点单，单号为： " + unCheckSheet + " ，不能进行快速盘点！";
                    this.errorEr = ErrorCode.Sheet_Not_Finish;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "已存在未审核单号，不能再进行快速盘点：" + sheet);
                    return result;
                }
                

                sb = new StringBuilder();
                sb.Append("insert into ic_t_check_init(");
                sb.Append("sheet_no,branch_no,oper_id,approve_flag,check_status,begin_date,end_date,memo,cm_branch,approve_man,approve_date,pd_type,create_branch,pd_flag)");
                sb.Append(" values (");
                sb.Append("@sheet_no,@branch_no,@oper_id,@approve_flag,@check_status,@begin_date,@end_date,@memo,@cm_branch,@approve_man,@approve_date,@pd_type,@create_branch,@pd_flag)");

                parameters = new SqlParameter[] {
			        new SqlParameter("@sheet_no",				SqlDbType.VarChar,		14),
			        new SqlParameter("@branch_no",				SqlDbType.VarChar,		100),
			        new SqlParameter("@oper_id",				SqlDbType.VarChar,		4),
			        new SqlParameter("@approve_flag",			SqlDbType.VarChar,		1),
			        new SqlParameter("@check_status",			SqlDbType.VarChar,		1),
			        new SqlParameter("@begin_date",			    SqlDbType.DateTime),
			        new SqlParameter("@end_date",			    SqlDbType.DateTime),
			        new SqlParameter("@memo",				    SqlDbType.VarChar,      60),
			        new SqlParameter("@cm_branch",			    SqlDbType.VarChar,      2),
			        new SqlParameter("@approve_man",			SqlDbType.VarChar,      4),
			        new SqlParameter("@approve_date",			SqlDbType.DateTime),
			        new SqlParameter("@pd_type",			    SqlDbType.VarChar,      1),
			        new SqlParameter("@create_branch",			SqlDbType.VarChar,      6),
                    new SqlParameter("@pd_flag",			SqlDbType.VarChar,      1)};
                // All fourteen master values, including approve_flag, check_status, pd_type and
                // pd_flag, are stored as the client sent them.
                parameters[0].Value = param.master.sheet_no;
                parameters[1].Value = param.master.branch_no;
                parameters[2].Value = param.master.oper_id;
                parameters[3].Value = param.master.approve_flag;
                parameters[4].Value = param.master.check_status;
                parameters[5].Value = param.master.begin_date;
                parameters[6].Value = param.master.end_date;
                parameters[7].Value = param.master.memo;
                parameters[8].Value = param.master.cm_branch;
                parameters[9].Value = param.master.approve_man;
                parameters[10].Value = param.master.approve_date;
                parameters[11].Value = param.master.pd_type;
                parameters[12].Value = param.master.create_branch;
                parameters[13].Value = param.master.pd_flag;
                cmdList.Add(new CommandInfo(sb.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ic_t_check_init表] 企业ID：" + param.master.softid + ",单号：" + param.master.sheet_no);

                //单据明细表
                foreach (ic_t_check_finish detailInfo in param.detail)
                {
                    // Lines are checked with GetItemOtherInfo, which must yield an item with a
                    // non-null item_subno. A display_flag of "0" (item stopped) or a have_stock of
                    // "0" (stock not kept) also ends the call, naming the item.
                    bi_t_item_infoResult iInfo = new BizGoods().GetItemOtherInfo(detailInfo.item_no);
                    if (iInfo == null || iInfo.item_subno == null)
                    {
                        result.errMsg = "快速盘点单号[" + param.master.sheet_no + "] 与其关联的商品ID:[" + detailInfo.item_no + "] 不存在!";
                        return result;
                    }
                    if (iInfo.display_flag == "0")
                    {
                        result.errMsg = iInfo.item_name + "已停用，不允许盘点！";
                        return result;
                    }
                    if (iInfo.have_stock == "0")
                    {
                        result.errMsg = iInfo.item_name + "不管理库存，不允许盘点！";
                        return result;
                    }
                    // The filter looks for unapproved pos_t_saleflow rows of this branch and item
                    // dated before the current server time, written as yyyy-MM-dd HH:mm:ss. Any
                    // such row means sales that are not yet day-closed, and the upload is refused.
                    sb = new StringBuilder();
                    sb.Append("   approve_flag = '0' ");
                    sb.AppendFormat(" And branch_no = '{0}' ", EscapeSql(param.master.branch_no));
                    sb.AppendFormat(" And item_no = '{0}' ", EscapeSql(detailInfo.item_no));
                    sb.AppendFormat("  And oper_date <'{0}'  ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_saleflow", UtilityHandler.ToStringEx(sb))) > 0)
                    {
                        result.errMsg = iInfo.item_name + "存在未日结数据，需要日结后才能保存，不允许盘点！";
                        return result;
                    }

                    sb = new StringBuilder();
                    sb.Append("insert into ic_t_check_finish(");
                    sb.Append("sheet_no,item_no,branch_no,stock_qty,real_qty,in_price,sale_price,memo,sheet_sort,batch_no,color_no,cm_no)");
                    sb.Append(" values (");
                    sb.Append("@sheet_no,@item_no,@branch_no,@stock_qty,@real_qty,@in_price,@sale_price,@memo,@sheet_sort,@batch_no,@color_no,@cm_no)");

                    parameters = new SqlParameter[] {
							new SqlParameter("@sheet_no",		SqlDbType.VarChar,		14),
							new SqlParameter("@item_no",		SqlDbType.VarChar,		13),
							new SqlParameter("@branch_no",		SqlDbType.VarChar,		6),
							new SqlParameter("@stock_qty",		SqlDbType.Decimal,		9),
							new SqlParameter("@real_qty",		SqlDbType.Decimal,		9),
							new SqlParameter("@in_price",		SqlDbType.Decimal,		9),
							new SqlParameter("@sale_price",		SqlDbType.Decimal,		9),
							new SqlParameter("@memo",			SqlDbType.VarChar,		60),
                            new SqlParameter("@sheet_sort",		SqlDbType.Int,      	4),
                            new SqlParameter("@batch_no",		SqlDbType.VarChar,		30),
                            new SqlParameter("@color_no",		SqlDbType.VarChar,		6),
                            new SqlParameter("@cm_no",			SqlDbType.VarChar,		6)};

                    // Detail values, including branch_no, come from the line itself; the master's
                    // branch is used only for the checks above.
                    parameters[0].Value = detailInfo.sheet_no;
                    parameters[1].Value = detailInfo.item_no;
                    parameters[2].Value = detailInfo.branch_no;
                    parameters[3].Value = detailInfo.stock_qty;
                    parameters[4].Value = detailInfo.real_qty;
                    parameters[5].Value = detailInfo.in_price;
                    parameters[6].Value = detailInfo.sale_price;
                    parameters[7].Value = detailInfo.memo;
                    parameters[8].Value = detailInfo.sheet_sort;
                    parameters[9].Value = detailInfo.batch_no;
                    parameters[10].Value = detailInfo.color_no;
                    parameters[11].Value = detailInfo.cm_no;

                    cmdList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ic_t_check_finish表]新增" + " 参数：item_no " + parameters[1].Value + " ；SQL语句：" + sb.ToString());
                }
            }

            // cmdList is empty only when models is empty, because every document that gets this
            // far queues its master row. That case is reported as success without touching the
            // database.
            if (cmdList != null && cmdList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;

                    #region 审核
                    foreach (QuickInventoryUpdata param in models)
                    {
                        if (param.is_approve == "1")
                        {
                            // Approval follows the same rules as the other uploads, with type
                            // "PC", table ic_t_check_init and cm_branch; ApproveQuickInventory is
                            // the fallback.
                            Result rr = new BizRule().GetCheckRecord(param.master.sheet_no.Substring(0, 2), param.master.sheet_no);
                            if (rr.key == "0")
                            {
                                SaveReturnResult srr = new SaveReturnResult();
                                //判断是否调用旧审核,因为默认库中没有此单据的存储过程,避免报错
                                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                                {
                                    Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                    srr = qtup.CheckOrderByAll("PC", param.master.sheet_no,
                                        "ic_t_check_init", "approve_flag", param.master.oper_id,
                                        param.master.cm_branch,
                                        param.master.computer_name,
                                        "快速盘点单",
                                        param.master.appr_text);
                                    if (!srr.boolReturn)
                                    {
                                        result.approveErr = srr.errmessage;
                                        break;
                                    }
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                    srr = ApproveQuickInventory(param.master.branch_no, param.master.sheet_no, param.master.oper_id);
                                    if (!srr.boolReturn) result.approveErr = srr.errmessage;
                                }
                                if (param.signature != null && !string.IsNullOrWhiteSpace(param.signature.picture))
                                { 
                                    Result picRes = lsup.UpPic(param.signature, srr.message, srr.message2);
                                    if (picRes != null && !picRes.bResult)
                                        result.approveErr = picRes.errMsg;
                                } 
                            }
                            else
                            {
                                result.approveErr = rr.errMsg;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }

            return result;
        }

        /// <summary>
        /// Approves a quick stocktake of type "PC". The detail check needs at least one row in
        /// ic_t_check_finish; a counted quantity of zero is allowed.
        /// </summary>
        public SaveReturnResult ApproveQuickInventory(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_check_init", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // As in the other approvals, a NULL approve_flag counts as not approved, so only
                // '1' blocks.
                if (!(DbHelperSQL.GetCount("ic_t_check_init", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {

                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                if (!(DbHelperSQL.GetCount("ic_t_check_finish", string.Format(" sheet_no ='{0}' ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                result = qtup.CheckAllOrder("PC", sheetNo, "ic_t_check_init", branchNo, operId, "快速盘点单");
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported through errmessage, leaving the returned
                // object as the default failure unless CheckAllOrder had already replaced it.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }
        #endregion
    }
}
