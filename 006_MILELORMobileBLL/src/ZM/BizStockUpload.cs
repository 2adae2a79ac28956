/*
 * Takes lists of uploaded sheets (price adjustment, stock transfer, equal-price transfer, other
 * in/out stock, cost change and quick stocktake) and turns each into parameterised INSERT commands
 * for one master row and its detail rows. Every upload method queues all commands for all models
 * in one list and runs them with a single DbHelperSQL.ExecuteSqlTranByUp call after the loop, so a
 * validation failure part way through returns before anything is written. Only when that call
 * returns a count above zero does a second pass approve the sheets whose is_approve is "1".
 * Approval uses BizQianTaiShangChuan's older routines, or its CheckOrderByAll when the database
 * holds a pr_sheet_appr_pb object, and then attaches any signature picture through
 * BizPosOrderInfo. Approval problems come back in approveErr while bResult stays true;
 * SelectOOprice writes nothing and only fills prices from a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Overrides the upload members of IStockUpload; each upload call builds its own command list,
    /// so calls share only the three fields below.
    /// </summary>
    public  class BizStockUpload : IStockUpload
   {
        /// <summary>
        /// Used only for UpPic, which uploads a signature picture after approval along with the
        /// message and message2 returned by the approval call.
        /// </summary>
        private BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// Does the approval work for every sheet type: CheckAllOrderL and CheckAllOrder on the
        /// older route, CheckOrderByAll when pr_sheet_appr_pb exists.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// Written only by QuickInventoryAdd when it refuses a sheet; the value stays on the
        /// instance between calls and is copied into sErrCode as its integer string.
        /// </summary>
        private ErrorCode errorEr = ErrorCode.Success_0; 

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null stays null. It is applied to every value spliced into WHERE text
            // for GetCount and GetSingle, while the INSERTs pass values through SqlParameter
            // instead.
            return value == null ? null : value.Replace("'", "''");
        }

       /// <summary>
       /// 价格单上传
       /// </summary>
       /// <param name="models"></param>
       /// <returns></returns>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // The result starts as a failure; bResult turns true only after the queued commands
            // report a positive count.
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            // Collects every INSERT for every model; nothing reaches the database until the single
            // ExecuteSqlTranByUp call after the loop, so each early return below leaves the tables
            // untouched.
            List<CommandInfo> dataAL = new List<CommandInfo>();
            #region 正常流程
            // Only this upload refuses a null or empty list up front; the other upload methods
            // iterate their list straight away.
            if (models == null || models.Count <= 0)
            {
                retModel.errMsg = "综合调价单 上传数据为0";
                return retModel;
            }
            string branch_no = "";

            foreach (pmUpdata model in models)
            {
                // A missing master or any softid other than -4 ends the whole call, including
                // models that already passed, because their commands have not been run yet.
                if (model.master == null || model.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                // The log line is written before the duplicate test, so skipped sheets are still
                // logged.
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID："+model.master .softid+",单号："+model.master.sheet_no);
                // A sheet_no already stored in pm_t_flow_main is skipped without error, so
                // resending a list adds nothing for it. The test reads stored rows only, so two
                // models with the same sheet_no in one list both pass it.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlText(model.master.sheet_no) + "'") > 0)
                {
                    continue;
                }

                // Reassigned for every model, so it always holds the current sheet's branch when
                // the master insert is built.
                branch_no = model.master.branch_no;

                #region[pm_t_flow_main] 
                strSql = new StringBuilder();
                // num1, num2 and num3 are written as literal zeros in the VALUES list rather than
                // as parameters.
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date,create_branch");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date,@create_branch)");
             // Values are assigned by array index below, so the order here must match those
             // assignments; inserting a parameter shifts every later index.
             parameters = new SqlParameter[]				
 {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@price_type", SqlDbType.VarChar,1),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                    	new SqlParameter("@valid_flag", SqlDbType.VarChar,1),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)				};
					parameters[0].Value = model.master.sheet_no;
					parameters[1].Value = model.master.price_type;
					parameters[2].Value = model.master.oper_date;
					parameters[3].Value = model.master.oper_id;
					// approve_flag is forced to "0" whatever the client sent, so a new price sheet
					// is always stored unapproved and approval happens only in the second pass.
					parameters[4].Value = "0";
					parameters[5].Value = model.master.memo;
					parameters[6].Value = model.master.deal_man;
					parameters[7].Value = branch_no;
                    // Blank or whitespace approve_man and valid_flag fall back to "0"; for example
                    // an approve_man of "  " is stored as "0", while "12" is kept.
                    parameters[8].Value = String.IsNullOrWhiteSpace(model.master.approve_man) ? "0" : model.master.approve_man; 
                    parameters[9].Value = String.IsNullOrWhiteSpace(model.master.valid_flag) ? "0" : model.master.valid_flag;
                    parameters[10].Value = model.master.valid_date;
                    // create_branch takes the master's cm_branch, the same value later given to
                    // ApprovePm as its branch.
                    parameters[11].Value = model.master.cm_branch;

                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                // The log records only sheet_no, branch_no and the SQL text, not the other values.
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[7].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region[pm_t_price_flow_detial]
                // Each detail line becomes one insert; a null detail list throws here. Each row is
                // written with the detail's own sheet_no, not the master's, so lines belong to
                // whatever sheet_no they carry.
                foreach (pm_t_price_flow_detial detail in model.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    // zk_prc, limit_type, base_num and object_type are likewise fixed at zero at
                    // the end of the VALUES list.
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");
                    parameters = new SqlParameter[]				
 {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@price_type", SqlDbType.VarChar,1),
					new SqlParameter("@old_price", SqlDbType.Decimal,9),
					new SqlParameter("@new_price", SqlDbType.Decimal,9),
					new SqlParameter("@old_price2", SqlDbType.Decimal,9),
					new SqlParameter("@new_price2", SqlDbType.Decimal,9),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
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
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)			};
					parameters[0].Value = detail.sheet_no;
					parameters[1].Value = detail.item_no;
					parameters[2].Value = detail.price_type;
					// Prices one to nine and A are copied pairwise as old and new values; none of
					// them is checked or computed here.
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
					// Each line carries its own branch_no rather than the master's.
					parameters[25].Value = detail.branch_no;

                    // Queued after the master insert, so within the batch the master row precedes
                    // its lines.
                    dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + detail.sheet_no + ",item_id " + detail.item_no + " ；SQL语句：" + strSql.ToString());
 #endregion
                }
                #region [sys_t_operator_log]
                // One operator log row per sheet records the upload; oper_date comes from the
                // database's getdate() and module_name is an empty string.
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@computer_name", SqlDbType.VarChar,20),
						new SqlParameter("@description", SqlDbType.Text),
						new SqlParameter("@memo", SqlDbType.VarChar,60),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = model.master.oper_id;
                // computer_name is the host name of the machine running this code, not of the
                // uploading client.
                parameters[1].Value = System.Net.Dns.GetHostName();
                parameters[2].Value = "pm_t_flow_main sheet_no " + model.master.sheet_no;
                // memo is the fixed text for an addition, and description names the table and
                // sheet_no.
                parameters[3].Value = "新增";
                parameters[4].Value = model.master.branch_no;


                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增 参数 ");

                // A master branch_no of "f" or "F" means the sheet targets a list of branches: one
                // pm_t_sheet_branch row is written per entry of branch_nos, e.g. two entries give
                // two rows; any other value gives a single row for branch_no itself. branch_no
                // must not be null here, since ToLower is called on it.
                if (model.master.branch_no.ToLower() == "f")
                {
                    // An empty branch_nos list writes no branch row for the sheet, and a null list
                    // throws.
                    foreach (var item in model.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");
                        parameters = new SqlParameter[]
					 {
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                        parameters[0].Value = model.master.sheet_no;
                        parameters[1].Value = item;

                        dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                        MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]
					 {
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = model.master.branch_no;

                    dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            // Every queued command for every model goes in this one call; ToIntEx turns its return
            // into an int, and only a value above zero counts as success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
             #endregion


            if (ret > 0)
            {
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;

                // Every model is revisited, including those skipped above because their sheet_no
                // already existed.
                foreach (pmUpdata model in models)
                {
                    // Approval is requested only for is_approve exactly "1"; any other value, null
                    // included, leaves the sheet unapproved.
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult returnResultTZ = ApprovePm(model.master.branch_no, model.master.sheet_no,model.master.cm_branch,model.master.oper_id);
                        // A failed approval does not undo the upload: bResult stays true and only
                        // approveErr is set, each failure overwriting the last, so with several
                        // failures only the final message is returned.
                        if (!returnResultTZ.boolReturn) retModel.approveErr = returnResultTZ.errmessage;                      
                    }
                }           
            }
            else
            {
                // A zero or negative count from the batch ends here with no approval attempt for
                // any model.
                retModel.errMsg = "上传失败！";
            }
            return retModel;
        }
        /// <summary>
        /// 审核调价单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string cm_branch , string oper_id)
        {
            // These failure defaults are replaced wholesale by CheckAllOrderL's result, so they
            // matter only when that call throws.
            SaveReturnResult retModel = new SaveReturnResult();
            retModel.boolReturn = false;
            retModel.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核综合调价单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // Approves the sheet with code "TZ" against pm_t_flow_main and
                // pm_t_price_flow_detial, with no extra detail filter and cm_branch as the branch.
                retModel = qtup.CheckAllOrderL("TZ", sheetNo, "pm_t_flow_main", "pm_t_price_flow_detial", "", cm_branch, oper_id, "综合调价单", null);

                // The price procedure runs only after a successful approval.
                if (retModel.boolReturn)
                {

                    List<string> arrSql = new List<string>();
                    StringBuilder strTemp = new StringBuilder();
                    // pm_pr_price_flow_effect is called without arguments, so nothing in this call
                    // ties it to the sheet just approved.
                    strTemp.Append("execute pm_pr_price_flow_effect");//不使用审核中的调价
                    arrSql.Add(strTemp.ToString());
                    string ret = string.Empty;
                    // The procedure's outcome in ret is only logged; boolReturn and errmessage
                    // still come from CheckAllOrderL.
                    DbHelperSQL.ExecuteSqlTran(arrSql, out ret);

                    Log.WriteDebug("审核综合调价单 审核完毕 调价：" + ret);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                // On an exception the exception's message is returned as the error message.
                // boolReturn keeps whatever value it held before the throw.
                retModel.errmessage = ex.Message;
            }
            return retModel;
        }
        /// <summary>
        ///  库存调拨单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            // Same batching as PmAdd: commands accumulate here and run together after the loop.
            List<CommandInfo> dataAL = new List<CommandInfo>();

             #region 正常流程        

            // param is iterated without a null or empty check; a null list throws, and an empty
            // one reaches ExecuteSqlTranByUp with no commands.
            foreach (kcUpdata model in param)
            {
                // A master with softid other than -4 stops the call before anything is written,
                // even for models already queued.
                if (model.master == null || model.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The duplicate test matches sheet_no alone, across every trans_no in
                // ic_t_inout_store_master; a match skips the sheet without error.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(model.master.sheet_no) + "'") > 0)
                {
                    continue;
                }
                #region ic_t_inout_store_master
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no is fixed to 'G' and db_no to '+' in the SQL text rather than taken from
                // the client.
                strSql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                // Values are set by index below, so this order must stay aligned with the
                // assignments that follow.
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
						new SqlParameter("@coin_no", SqlDbType.VarChar,3),
						new SqlParameter("@pay_date", SqlDbType.DateTime),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@display_flag", SqlDbType.VarChar,1),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@create_branch", SqlDbType.VarChar,2),
						new SqlParameter("@deal_man", SqlDbType.VarChar,4),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
						new SqlParameter("@sale_no", SqlDbType.VarChar,1),
						new SqlParameter("@approveed_id", SqlDbType.VarChar,4),
						new SqlParameter("@tax_amount", SqlDbType.Decimal,9),
						new SqlParameter("@ystype_no", SqlDbType.VarChar,4)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                // approve_flag "0", display_flag "1" and sale_no "A" are fixed, so a new transfer
                // is always stored unapproved.
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                // create_branch is filled from branch_jg, which is also the branch handed to the
                // approval call; its parameter holds at most two characters.
                parameters[12].Value = model.master.branch_jg;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = model.master.approveed_id;
                parameters[17].Value = model.master.tax_amount;
                parameters[18].Value = model.master.ystype_no;

                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                // The log shows both branches and branch_jg so a stored transfer can be matched to
                // the values sent.
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value+ " ；SQL语句：" + strSql.ToString());
                #endregion

                #region[ic_t_inout_store_detail] 
                // Each line is validated and queued in turn; a null detail list throws.
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    // A new BizGoods is created per line for the lookup; a null result or a null
                    // item_subno ends the whole call with nothing written.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "库存调拨单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return retModel;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date)");
                    // Seventeen parameters are built for sixteen columns in the SQL, so the index
                    // assignments below, not the SQL order, decide which value goes where.
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty", SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,9),
						new SqlParameter("@valid_price", SqlDbType.Decimal,9),
						new SqlParameter("@sub_amount", SqlDbType.Decimal,9),
						new SqlParameter("@tax", SqlDbType.Decimal,5),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@spec_flag", SqlDbType.VarChar,1),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,13),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,13),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,13),
                        new SqlParameter("@approve_date", SqlDbType.DateTime)			};
                parameters[0].Value = detail.sheet_no;
                // item_no and barcode come from the lookup result, not from the uploaded line, so
                // the stored values follow the goods record.
                parameters[1].Value = bi_Goods_info.item_no;
                parameters[2].Value = detail.unit_no;
                parameters[3].Value = detail.unit_factor;
                parameters[4].Value = detail.in_qty;
                parameters[5].Value = detail.orgi_price;
                parameters[6].Value = detail.valid_price;
                parameters[7].Value = detail.sub_amount;
                parameters[8].Value = detail.tax;
                parameters[9].Value = detail.other1;
                parameters[10].Value = bi_Goods_info.barcode;
                parameters[11].Value = detail.sheet_sort;
                parameters[12].Value = '0';
                parameters[13].Value = detail.real_nprice;
                parameters[14].Value = detail.tax_amt;
                // sub_namt is filled from sub_amount, so both columns hold the same amount.
                parameters[15].Value = detail.sub_amount;
                parameters[16].Value = detail.approve_date;
                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",in_qty " + parameters[4].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                }


            }
            // One call runs every queued master and detail insert; a result above zero counts as
            // success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
             #endregion

            if (ret > 0)
            {
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;

                // All models are walked again, including sheets that were skipped as already
                // present.
                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // GetCheckRecord receives the first two characters of sheet_no, so
                        // sheet_no needs at least two characters or Substring throws. Only a key
                        // of "0" lets approval go ahead; any other key puts its errMsg in
                        // approveErr.
                        Result tempResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (tempResult.key == "0")
                        {
                            SaveReturnResult returnResultIO = new SaveReturnResult();

                            // The approval route depends on the database: with no sysobjects row
                            // named pr_sheet_appr_pb the older CheckAllOrderL route runs,
                            // otherwise CheckOrderByAll.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Code "IO", a filter that keeps only detail rows whose in_qty is
                                // above zero (null counts as zero), and branch_jg as the branch.
                                returnResultIO = qtup.CheckAllOrderL("IO", model.master.sheet_no, "ic_t_inout_store_master", "ic_t_inout_store_detail",
                                                "And IsNull(in_qty,0) > 0 ", model.master.branch_jg, model.master.oper_id, "库存调拨单(异价调拨单)",null);
                                // On this route a failure is recorded and the loop carries on,
                                // through the signature step and on to later models.
                                if (!returnResultIO.boolReturn) retModel.approveErr = returnResultIO.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The newer route checks approve_flag on the master table and also
                                // passes computer_name and appr_text from the master.
                                returnResultIO = qtup.CheckOrderByAll("IO", model.master.sheet_no,
                                                "ic_t_inout_store_master", "approve_flag",
                                                model.master.oper_id, model.master.branch_jg,
                                                model.master.computer_name, "库存调拨单(异价调拨单)", model.master.appr_text);
                                // On the newer route a failure returns at once, so later models
                                // are not approved; bResult is still true because the upload
                                // itself succeeded.
                                if (!returnResultIO.boolReturn) { retModel.approveErr = returnResultIO.errmessage; return retModel; }
                            }                          

                            // Runs only for a non-blank picture; UpPic is given the message and
                            // message2 returned by whichever approval call ran.
                            if (model.signature != null && !String.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, returnResultIO.message, returnResultIO.message2);
                                if (picRes != null && !picRes.bResult)
                                    retModel.approveErr = picRes.errMsg;
                           }
                        }
                        else
                        {
                            // A non-zero key from GetCheckRecord means no approval call is made
                            // for this sheet.
                            retModel.approveErr = tempResult.errMsg;
                        }
                    }
                }             
            }
            else
            {
                // A non-positive batch result skips every approval.
                retModel.errMsg = "上传失败！";
            }
            return retModel;
        }
        /// <summary>
        ///  平价调拨单单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> dataAL = new List<CommandInfo>();

            #region 正常流程        

            // Same flow as KcdbAdd, with trans_no 'G2' and every amount forced to zero.
            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    // A bad softid stops the call before any command runs.
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "平价调拨单[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Here the duplicate test also requires trans_no 'G2', so a sheet_no stored with
                // another trans_no does not stop this insert.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(model.master.sheet_no) + "' and trans_no='G2'") > 0)
                {
                    continue;
                }
                #region ic_t_inout_store_master
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no is fixed to 'G2' in the SQL text, matching the duplicate test above.
                strSql.Append("@sheet_no,'G2','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
						new SqlParameter("@coin_no", SqlDbType.VarChar,3),
						new SqlParameter("@pay_date", SqlDbType.DateTime),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@display_flag", SqlDbType.VarChar,1),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@create_branch", SqlDbType.VarChar,2),
						new SqlParameter("@deal_man", SqlDbType.VarChar,4),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
						new SqlParameter("@sale_no", SqlDbType.VarChar,1),
						new SqlParameter("@approveed_id", SqlDbType.VarChar,4),
						new SqlParameter("@tax_amount", SqlDbType.Decimal,9),
						new SqlParameter("@ystype_no", SqlDbType.VarChar,4)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                // total_amount and inout_amount are written as 0 whatever the client sent.
                parameters[3].Value = 0;
                parameters[4].Value = 0;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                // create_branch again comes from branch_jg, the branch later passed to approval.
                parameters[12].Value = model.master.branch_jg;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = model.master.approveed_id;
                parameters[17].Value = model.master.tax_amount;
                parameters[18].Value = model.master.ystype_no;

                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "平价调拨单[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region[ic_t_inout_store_detail] 
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    // A missing item or one without item_subno ends the call with nothing written.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "平价调拨单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return retModel;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    // Unlike KcdbAdd, the detail insert also writes valid_date.
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date,valid_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date,@valid_date)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty", SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,9),
						new SqlParameter("@valid_price", SqlDbType.Decimal,9),
						new SqlParameter("@sub_amount", SqlDbType.Decimal,9),
						new SqlParameter("@tax", SqlDbType.Decimal,5),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@spec_flag", SqlDbType.VarChar,1),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,13),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,13),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,13),
                        new SqlParameter("@approve_date", SqlDbType.DateTime),
                        new SqlParameter("@valid_date", SqlDbType.DateTime)
                    };
                parameters[0].Value = detail.sheet_no;
                // item_no and barcode are taken from the goods record, as in KcdbAdd.
                parameters[1].Value = bi_Goods_info.item_no;
                parameters[2].Value = detail.unit_no;
                parameters[3].Value = detail.unit_factor;
                parameters[4].Value = detail.in_qty;
                parameters[5].Value = detail.orgi_price;
                // valid_price, sub_amount, real_nprice and sub_namt are fixed at 0; only
                // quantities, orgi_price, tax, tax_amt and the dates come from the line.
                parameters[6].Value = 0;
                parameters[7].Value = 0;
                parameters[8].Value = detail.tax;
                parameters[9].Value = detail.other1;
                parameters[10].Value = bi_Goods_info.barcode;
                parameters[11].Value = detail.sheet_sort;
                parameters[12].Value = '0';
                parameters[13].Value = 0;
                parameters[14].Value = detail.tax_amt;
                parameters[15].Value = 0;
                parameters[16].Value = detail.approve_date;
                parameters[17].Value = detail.valid_date;
                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "平价调拨单[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                }


            }
            // All queued commands run in one call, and a result above zero is success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
            #endregion

            if (ret > 0)
            {
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;

                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // The first two characters of sheet_no select the check record; sheet_no
                        // shorter than two characters throws here.
                        Result tempResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (tempResult.key == "0")
                        {
                            SaveReturnResult returnResultIG = new SaveReturnResult();
                            
                            // Chooses the approval route by whether pr_sheet_appr_pb exists in
                            // sysobjects.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The older route goes through ApproveIg, which wraps
                                // CheckAllOrderL with code "IG".
                                returnResultIG = ApproveIg(model.master.branch_no, model.master.sheet_no, model.master.d_branch_no, model.master.branch_jg, model.master.oper_id);
                                // A failure here is recorded and the loop continues with the
                                // signature step and later models.
                                if (!returnResultIG.boolReturn) retModel.approveErr = returnResultIG.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The newer route uses code "IG", approve_flag on the master table
                                // and branch_jg as the branch.
                                returnResultIG = qtup.CheckOrderByAll("IG", model.master.sheet_no,
                                                "ic_t_inout_store_master", "approve_flag",
                                                model.master.oper_id, model.master.branch_jg,
                                                model.master.computer_name, "平价调拨单", model.master.appr_text);
                                // A failure returns at once, leaving later models unapproved while
                                // bResult stays true.
                                if (!returnResultIG.boolReturn) { retModel.approveErr = returnResultIG.errmessage; return retModel; }
                            }
                            // Only a non-blank signature picture is uploaded, with the message
                            // values from the approval result.
                            if (model.signature != null && !String.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, returnResultIG.message, returnResultIG.message2);
                                if (picRes != null && !picRes.bResult)
                                    retModel.approveErr = picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The check record's errMsg is passed on when its key is not "0".
                            retModel.approveErr = tempResult.errMsg;
                        }
                    }

                }
            }
            else
            {
                retModel.errMsg = "上传失败！";
            }
            return retModel;
        }

        #region

        /// <summary>
        /// 审核平价调拨单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIg(string branchNo, string sheetNo, string d_branch_no, string branch_jg,string oper_id)
        {
            // boolReturn false survives only when CheckAllOrderL throws, and errmessage is then
            // replaced by the exception text.
            SaveReturnResult retModel = new SaveReturnResult();
            retModel.boolReturn = false;
            retModel.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核平价调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // branchNo appears only in the log; branch_jg is the branch passed on, and the
                // filter keeps only detail rows with in_qty above zero.
                retModel = qtup.CheckAllOrderL("IG", sheetNo, "ic_t_inout_store_master", "ic_t_inout_store_detail",
                                "And IsNull(in_qty,0) > 0 ", branch_jg, oper_id, "平价调拨单",null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                retModel.errmessage = ex.Message;
            }
            return retModel;
        }
        #endregion

        /// <summary>
        /// 其它出入库单上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QtcrkAdd(List<kcUpdata> param) 
        {
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> dataAL = new List<CommandInfo>();

            #region 正常流程        
            // Same batch pattern as the other uploads: each model's master and lines are queued
            // before anything runs, and a null list throws.
            foreach (kcUpdata model in param)
            {
                // A missing master or a softid other than -4 ends the call with nothing written.
                if (model.master == null || model.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A sheet_no already in ic_t_inout_store_master under any trans_no is skipped
                // without error.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(model.master.sheet_no) + "'") > 0)
                {
                    continue;
                }


                #region ic_t_inout_store_master
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                strSql.Append("other1,create_branch,deal_man,approve_man,sale_no,tax_amount,num1,num2,num3,trans_no,db_no,supcust_no,old_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // num1 to num3 are literal zeros, and create_branch is fed by the @cm_branch
                // parameter.
                strSql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
						new SqlParameter("@coin_no", SqlDbType.VarChar,3),
						new SqlParameter("@pay_date", SqlDbType.DateTime),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@display_flag", SqlDbType.VarChar,1),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
						new SqlParameter("@deal_man", SqlDbType.VarChar,4),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
						new SqlParameter("@sale_no", SqlDbType.VarChar,1),
						new SqlParameter("@tax_amount", SqlDbType.VarChar,4),
                        new SqlParameter("@trans_no", SqlDbType.VarChar,2),
                        new SqlParameter("@db_no", SqlDbType.VarChar,1),
                        new SqlParameter("@supcust_no", SqlDbType.Char,8),
                        new SqlParameter("@old_no", SqlDbType.VarChar,25)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                parameters[7].Value = "0";  //待审核为0
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                // The same cm_branch is later the approval branch on both routes.
                parameters[12].Value = model.master.cm_branch;//本部
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is always stored as 0, whatever the client sent.
                parameters[16].Value = 0;
                // trans_no comes from the client here, unlike the transfer uploads that fix it in
                // the SQL.
                parameters[17].Value = model.master.trans_no;
                // db_no maps the client's value to a sign: "2" becomes "+", and anything else,
                // including "1" or null, becomes "-".
                parameters[18].Value = model.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = model.master.supcust_no;
                parameters[20].Value = model.master.old_no;

                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[1].Value + ",branch_no " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region[ic_t_inout_store_detail] 
                
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    // Each line's item must exist with a non-null item_subno, or the call ends
                    // with nothing written.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "其他出入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return retModel;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,spec_flag,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // Several detail columns are literals: tax 0, is_tax '0', num1 to num3 0,
                    // ret_qnty 0, discount 1, spec_flag '0' and tax_amt 0.
                    strSql.Append("@valid_price,@sub_amount,0, '0',  0, 0, 0,0,1,@source_price,@order_freeqty,'0', @real_nprice, 0, @sub_namt, @approve_date)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty", SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,9),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@valid_price", SqlDbType.Decimal,14),
						new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
						new SqlParameter("@source_price", SqlDbType.Decimal,14),
						new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                        new SqlParameter("@approve_date", SqlDbType.DateTime)
                    };
                parameters[0].Value = detail.sheet_no;
                // item_no and barcode are taken from the goods record rather than from the line.
                parameters[1].Value = bi_Goods_info.item_no;
                parameters[2].Value = detail.unit_no;
                parameters[3].Value = detail.unit_factor;
                parameters[4].Value = detail.in_qty;
                parameters[5].Value = detail.orgi_price;
                parameters[6].Value = detail.valid_date;
                parameters[7].Value = detail.other1;
                parameters[8].Value = bi_Goods_info.barcode;
                parameters[9].Value = detail.sheet_sort;
                parameters[10].Value = detail.valid_price;
                parameters[11].Value = detail.sub_amount;
                parameters[12].Value = detail.source_price;
                parameters[13].Value = detail.order_freeqty;
                // real_nprice repeats valid_price and sub_namt repeats sub_amount.
                parameters[14].Value = detail.valid_price;
                parameters[15].Value = detail.sub_amount;
                // approve_date is taken from the master's oper_date, not from the line.
                parameters[16].Value = model.master.oper_date;

                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                }

            }
            // Runs every queued insert at once; only a positive result unlocks approval.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
             #endregion


            if (ret > 0)
            {
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;

                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // GetCheckRecord gets the two-character prefix of sheet_no; only key "0"
                        // allows approval.
                        Result tempResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (tempResult.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();

                            // The presence of pr_sheet_appr_pb in sysobjects picks the newer
                            // approval route.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Code "OO", a filter on in_qty above zero, and cm_branch as the
                                // branch.
                                returnResult = qtup.CheckAllOrderL("OO", model.master.sheet_no, "ic_t_inout_store_master", "ic_t_inout_store_detail",
                                                "IsNull(in_qty,0) > 0 ", model.master.cm_branch, model.master.oper_id, "其他出入库单",null);
                                // On this route a failure is noted and processing goes on.
                                if (!returnResult.boolReturn) retModel.approveErr = returnResult.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Newer route with code "OO" and cm_branch; a failure returns at
                                // once and later models stay unapproved.
                                returnResult = qtup.CheckOrderByAll("OO", model.master.sheet_no,
                                                "ic_t_inout_store_master", "approve_flag",
                                                model.master.oper_id, model.master.cm_branch,
                                                model.master.computer_name, "其他出入库单", model.master.appr_text);
                                if (!returnResult.boolReturn) { retModel.approveErr = returnResult.errmessage; return retModel; }
                            }                           

                            // The signature picture is uploaded only when present and non-blank,
                            // using the approval result's messages.
                            if (model.signature != null && !String.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    retModel.approveErr = picRes.errMsg;
                            }
                        }
                        else
                        {
                            // A non-zero key records the check record's message instead of
                            // approving.
                            retModel.approveErr = tempResult.errMsg;
                        }
                    }
                }
            }
            else
            {
                retModel.errMsg = "上传失败！";
            }
            return retModel;
        }

        /// <summary>
        /// 其它出入库单价格查询
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Nothing is written to the database; prices are rewritten on the passed models in
            // place and the models are returned serialized.
            Result retModel = new Result();
            SqlParameter[] parameters = null;
            // A null list throws here; each model is priced independently.
            foreach (var data in models)
            {
                // Any model without a master or with a softid other than -4 ends the call with no
                // oResult, and models before it may already have had their prices changed.
                if (data.master == null || data.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + data.master.softid + ",单号：" + data.master.sheet_no);
                // inout_amount restarts at zero for each model and sums only the lines that got a
                // price back.
                decimal inout_amount = 0;
                string branch_no = data.master.branch_no;
                foreach (ic_t_inout_store_detail detail in data.detail)
                {
                    // A missing item stops the call with an error that names only the item.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return retModel;
                    }

                    parameters = new SqlParameter[]{
					    new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
					    new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
					    new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
					    new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
					    new SqlParameter("@an_discount", SqlDbType.Decimal,18),
					    new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)	};
                    // Pr_GetTransPrice is called once per line with the code "OO", the master's
                    // branch and supcust_no, the looked-up item_no, the line's unit_factor and
                    // discount, and the literal "/1".
                    parameters[0].Value = "OO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = data.master.supcust_no;
                    parameters[3].Value = bi_Goods_info.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";
                    DataSet dsRetail = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_no + "; detail.real_prc =" + detail.valid_price);

                    // With no table or no rows, the line keeps its uploaded valid_price and
                    // sub_amount, and its amount is not added to inout_amount.
                    if (dsRetail != null && dsRetail.Tables != null && dsRetail.Tables.Count > 0 && dsRetail.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtRetail = dsRetail.Tables[0];
                        // The price is read from the second column of the first row of the
                        // procedure's first table. Example: a price of 2.50 with in_qty 4 gives sub_amount
                        // 10.00, and that adds 10.00 to inout_amount.
                        detail.valid_price = UtilityHandler.ToDecimalEx(dtRetail.Rows[0][1]);
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.valid_price) * UtilityHandler.ToDecimalEx(detail.in_qty);
                        inout_amount = inout_amount + UtilityHandler.ToDecimalEx(detail.sub_amount);
                    }

                    MILELOR.Utility.Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }

                // The master's inout_amount is overwritten with the sum, so a model whose lines
                // all got no price ends with 0.
                data.master.inout_amount = inout_amount;
            }
            // The whole list, rewritten prices included, goes back as JSON in oResult together
            // with the Success_0 code.
            retModel.oResult = JsonHelp.ToString(models);
            retModel.errMsg = "上传成功！";
            retModel.sErrCode = ((int)ErrorCode.Success_0).ToString();
            retModel.bResult = true;
            return retModel;
        }

        /// <summary>
        /// 成本变更单上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CostChangesAdd(List<tcUpdata> param) 
        {
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> dataAL = new List<CommandInfo>();
            #region 正常流程        
            // Same batching as the other uploads; a null list throws and an empty one runs an
            // empty batch.
            foreach (tcUpdata model in param)
            {
                // A bad softid stops the call before any command runs.
                if (model.master == null || model.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A sheet_no already in pm_t_flow_main is skipped; price sheets from PmAdd and
                // cost sheets share this table and this test.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlText(model.master.sheet_no) + "'") > 0)
                {
                    continue;
                }


                #region pm_t_flow_main
                strSql = new StringBuilder();
                strSql.Append("insert into pm_t_flow_main(");
                strSql.Append("sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag,memo,other1,deal_man,chg_costamt,change_rpamt,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@other1,@deal_man,@chg_costamt,@change_rpamt,@create_branch)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@price_type", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@memo", SqlDbType.VarChar,60),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@deal_man", SqlDbType.VarChar,4),
						new SqlParameter("@chg_costamt", SqlDbType.VarChar,1),
						new SqlParameter("@change_rpamt", SqlDbType.VarChar,1),
                        new SqlParameter("@create_branch", SqlDbType.VarChar,6)		};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                // A blank price_type becomes "B"; approve_flag, unlike in the other uploads, is
                // taken from the client as sent.
                parameters[2].Value = String.IsNullOrWhiteSpace(model.master.price_type) ? "B" : model.master.price_type;
                parameters[3].Value = model.master.oper_date;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.approve_flag;
                parameters[6].Value = model.master.memo;
                parameters[7].Value = model.master.other1;
                parameters[8].Value = model.master.deal_man;
                // chg_costamt and change_rpamt are one-character text values copied from the
                // master.
                parameters[9].Value = model.master.chg_costamt;
                parameters[10].Value = model.master.change_rpamt;
                parameters[11].Value = model.master.create_branch;
                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[1].Value + ",branch_no " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region[pm_t_price_flow_detial] 
                
                foreach (pm_t_price_flow_detialResult detail in model.detail)
                {
                    // The goods lookup only validates the line; the insert keeps the uploaded
                    // item_no, not the lookup's.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "成本变更单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return retModel;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_price_flow_detial(");
                    // Besides prices, each line carries a voucher and the appoint fields, all
                    // copied from the upload unchanged.
                    strSql.Append("sheet_no,item_no,price_type,old_price,new_price,discount,buy_qnty,other1,stock_qty,branch_no,voucher_no,appoint_type,appoint_pact,appoint_no,appoint_sort,appoint_dsort,appoint_qty,appoint_tkey)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@discount,@buy_qnty,@other1,@stock_qty,@branch_no,@voucher_no,@appoint_type,@appoint_pact,@appoint_no,@appoint_sort,@appoint_dsort,@appoint_qty,@appoint_tkey)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@price_type", SqlDbType.VarChar,1),
						new SqlParameter("@old_price", SqlDbType.Decimal,9),
						new SqlParameter("@new_price", SqlDbType.Decimal,9),
						new SqlParameter("@discount", SqlDbType.Decimal,9),
						new SqlParameter("@buy_qnty", SqlDbType.Decimal,9),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@stock_qty", SqlDbType.Decimal,9),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
						new SqlParameter("@appoint_type", SqlDbType.VarChar,50),
						new SqlParameter("@appoint_pact", SqlDbType.VarChar,20),
						new SqlParameter("@appoint_no", SqlDbType.VarChar,20),
						new SqlParameter("@appoint_sort", SqlDbType.Int,4),
						new SqlParameter("@appoint_dsort", SqlDbType.Int,4),
						new SqlParameter("@appoint_qty", SqlDbType.Decimal,13),
						new SqlParameter("@appoint_tkey", SqlDbType.Int,4)			};
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = detail.item_no ;
                    parameters[2].Value = detail.price_type;
                    parameters[3].Value = detail.old_price;
                    parameters[4].Value = detail.new_price;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = detail.buy_qnty;
                    parameters[7].Value = detail.other1;
                    parameters[8].Value = detail.stock_qty;
                    parameters[9].Value = detail.branch_no;
                    parameters[10].Value = detail.voucher_no;
                    parameters[11].Value = detail.appoint_type;
                    parameters[12].Value = detail.appoint_pact;
                    parameters[13].Value = detail.appoint_no;
                    parameters[14].Value = detail.appoint_sort;
                    parameters[15].Value = detail.appoint_dsort;
                    parameters[16].Value = detail.appoint_qty;
                    parameters[17].Value = detail.appoint_tkey;

                    dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                }
            }

            // All queued master and detail inserts run in one call; a result above zero is
            // success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
            #endregion
            if (ret > 0)
            {
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;

                foreach (tcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // The two-character sheet_no prefix selects the check record, and only key
                        // "0" allows approval.
                        Result tempResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (tempResult.key == "0")
                        {
                            SaveReturnResult returnResultTC = new SaveReturnResult();
                   
                            // The approval route depends on whether pr_sheet_appr_pb exists in
                            // sysobjects.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The older route calls ApproveCostChanges, which checks
                                // existence, approval state and detail rows before CheckAllOrder.
                                returnResultTC = ApproveCostChanges(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                                if (!returnResultTC.boolReturn) retModel.approveErr = returnResultTC.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Newer route with code "TC" on pm_t_flow_main and create_branch
                                // as the branch; a failure returns at once.
                                returnResultTC = qtup.CheckOrderByAll("TC", model.master.sheet_no,
                                                "pm_t_flow_main", "approve_flag",
                                                model.master.oper_id, model.master.create_branch,
                                                model.master.computer_name, "成本变更单", model.master.appr_text);
                                if (!returnResultTC.boolReturn) { retModel.approveErr = returnResultTC.errmessage; return retModel; }
                            }

                            // A signature picture, when present, is uploaded with the approval
                            // result's messages.
                            if (model.signature != null && !String.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, returnResultTC.message, returnResultTC.message2);
                                if (picRes != null && !picRes.bResult)
                                    retModel.approveErr = picRes.errMsg;
                            }
                        }
                        else
                        {
                            retModel.approveErr = tempResult.errMsg;
                        }
                    }
                }
            }
            else
            {
                retModel.errMsg = "上传失败！";
            }
            return retModel;
        }
        /// <summary>
        /// 审核成本变更单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveCostChanges(string branchNo, string sheetNo,string operId)
        {
            // Each early return below keeps boolReturn false and replaces errmessage with its
            // reason.
            SaveReturnResult retModel = new SaveReturnResult();
            retModel.boolReturn = false;
            retModel.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核成本变更单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The sheet must exist in pm_t_flow_main at all; otherwise it is reported as
                // missing.
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retModel;
                }

                // Counts the sheet only when approve_flag is not '1'; a null flag counts as '' and
                // so as unapproved. For example, a sheet stored with approve_flag '1' gives a
                // count of 0 and is reported as already approved.
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retModel;
                }

                // The sheet needs at least one line in pm_t_price_flow_detial.
                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no ='{0}'  ", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return retModel;
                }

                // Only after all three checks does CheckAllOrder run with code "TC"; its result
                // replaces retModel, boolReturn included.
                retModel = qtup.CheckAllOrder("TC", sheetNo, "pm_t_flow_main", branchNo, operId, "成本变更单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                retModel.errmessage = ex.Message;
            }
            return retModel;
        }
        #region
        /// <summary>
        ///   快速盘点单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            Result retModel = new Result();
            StringBuilder strSql = null;
            retModel.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> dataAL = new List<CommandInfo>();
            #region 正常流程        
            string externalNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (QuickInventoryUpdata model in models)
            {
                // A missing master or a softid other than -4 ends the call before anything is
                // written.
                if (model.master == null || model.master.softid != -4)
                {
                    retModel.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return retModel;
                }
                //检查是否能与中心店上传的单号重复：单号是否存在
                externalNo = model.master.sheet_no;
                // An existing sheet_no is refused rather than skipped: Error_7003 when it belongs
                // to the same branch, Error_7004 when it belongs to another, e.g. a sheet stored
                // for one branch and resent for a different one gets Error_7004.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("ic_t_check_init", " sheet_no='" + SqlText(externalNo) + "' ")) > 0)
                {
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("ic_t_check_init", " sheet_no='" + SqlText(externalNo) + "' " + " and branch_no='" + SqlText(model.master.branch_no) + "'")) > 0)
                    {
                        retModel.bResult = false;
                        retModel.errMsg = "单据重复，请勿重复上传";
                        // The code is kept in the field errorEr and then written into sErrCode as
                        // its integer string.
                        errorEr = ErrorCode.Error_7003;
                        retModel.sErrCode = UtilityHandler.ToStringEx((int) errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + externalNo);
                        return retModel;
                    }
                    else
                    {
                        retModel.bResult = false;
                        retModel.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.Error_7004;
                        retModel.sErrCode = UtilityHandler.ToStringEx((int) errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + externalNo);
                        return retModel;
                    }
                }

                // Any ic_t_check_init sheet for this branch with check_status '0' or '1', pd_type
                // not '7' and pd_flag '0' blocks the quick count, and its sheet_no is named in the
                // message. This reads stored rows only, so masters queued earlier in the same call
                // are not seen.
                string sheetno = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 sheet_no  from ic_t_check_init where branch_no='" + SqlText(model.master.branch_no) + "' and check_status in ('0','1') and pd_type<>'7'  and pd_flag = '0'"));
                if (!string.IsNullOrWhiteSpace(sheetno))
                {
                    retModel.bResult = false;
                    retModel.errMsg = "该仓库存在未结束的盘点单，单号为： " + sheetno + " ，不能进行快速盘点！";
                    errorEr = ErrorCode.Error_2006;
                    retModel.sErrCode = UtilityHandler.ToStringEx((int) errorEr);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "已存在未审核单号，不能再进行快速盘点：" + externalNo);
                    return retModel;
                }



                #region ic_t_qtrk_master
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_check_init(");
                // Master fields are written as sent, including approve_flag, check_status, pd_type
                // and pd_flag; no value is fixed here.
                strSql.Append("sheet_no,branch_no,oper_id,approve_flag,check_status,begin_date,end_date,memo,cm_branch,approve_man,approve_date,pd_type,create_branch,pd_flag)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@oper_id,@approve_flag,@check_status,@begin_date,@end_date,@memo,@cm_branch,@approve_man,@approve_date,@pd_type,@create_branch,@pd_flag)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,100),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
						new SqlParameter("@check_status", SqlDbType.VarChar,1),
						new SqlParameter("@begin_date", SqlDbType.DateTime),
						new SqlParameter("@end_date", SqlDbType.DateTime),
						new SqlParameter("@memo", SqlDbType.VarChar,60),
						new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
						new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                        new SqlParameter("@approve_date", SqlDbType.DateTime),
                        new SqlParameter("@pd_type", SqlDbType.VarChar,1),
                        new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                        new SqlParameter("@pd_flag", SqlDbType.VarChar,1)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.oper_id;
                parameters[3].Value = model.master.approve_flag;
                parameters[4].Value = model.master.check_status;
                parameters[5].Value = model.master.begin_date;
                parameters[6].Value = model.master.end_date;
                parameters[7].Value = model.master.memo;
                parameters[8].Value = model.master.cm_branch;
                parameters[9].Value = model.master.approve_man;
                parameters[10].Value = model.master.approve_date;
                parameters[11].Value = model.master.pd_type;
                parameters[12].Value = model.master.create_branch;
                parameters[13].Value = model.master.pd_flag;


                dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ic_t_check_init表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                #endregion

                #region ic_t_qtrk_detail
                // Every line is checked against the goods record and recent sales before it is
                // queued; a null detail list throws.
                foreach (ic_t_check_finish detail in model.detail)
                {
                    // GetItemOtherInfo is used for this lookup, and its display_flag and
                    // have_stock are checked below.
                    bi_t_item_infoResult bi_Goods_info = new BizGoods().GetItemOtherInfo(detail.item_no);
                    if (bi_Goods_info == null || bi_Goods_info.item_subno == null)
                    {
                        retModel.errMsg = "快速盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:[" + detail.item_no + "] 不存在!";
                        return retModel;
                    }

                    // A display_flag of "0" or a have_stock of "0" refuses the item and ends the
                    // call before anything is written.
                    if (bi_Goods_info.display_flag == "0")
                    {
                        retModel.errMsg = bi_Goods_info.item_name + "已停用，不允许盘点！";
                        return retModel;
                    }

                    if (bi_Goods_info.have_stock == "0")
                    {
                        retModel.errMsg = bi_Goods_info.item_name + "不管理库存，不允许盘点！";
                        return retModel;
                    }

                    strSql = new StringBuilder();
                    // Builds the WHERE clause for pos_t_saleflow: unapproved rows for this branch
                    // and item with oper_date before the server's current time, formatted
                    // yyyy-MM-dd HH:mm:ss.
                    strSql.Append("   approve_flag = '0' ");                   
                    strSql.AppendFormat(" And branch_no = '{0}' ", SqlText(model.master.branch_no));
                    strSql.AppendFormat(" And item_no = '{0}' ", SqlText(detail.item_no));
                    //取消日结时起始时间早于当天单据。
                    strSql.AppendFormat("  And oper_date <'{0}'  ", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Any such sales row refuses the count, so the branch's sales must be closed
                    // before a quick count is accepted.
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pos_t_saleflow", UtilityHandler.ToStringEx(strSql))) >0)
                    {
                        retModel.errMsg = bi_Goods_info.item_name + "存在未日结数据，需要日结后才能保存，不允许盘点！";
                        return retModel;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_check_finish(");
                    // The line's own item_no and branch_no are stored, not the values from the
                    // goods lookup or the master.
                    strSql.Append("sheet_no,item_no,branch_no,stock_qty,real_qty,in_price,sale_price,memo,sheet_sort,batch_no,color_no,cm_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@branch_no,@stock_qty,@real_qty,@in_price,@sale_price,@memo,@sheet_sort,@batch_no,@color_no,@cm_no)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@branch_no", SqlDbType.VarChar,6),
						new SqlParameter("@stock_qty", SqlDbType.Decimal,9),
						new SqlParameter("@real_qty", SqlDbType.Decimal,9),
						new SqlParameter("@in_price", SqlDbType.Decimal,9),
						new SqlParameter("@sale_price", SqlDbType.Decimal,9),
						new SqlParameter("@memo", SqlDbType.VarChar,60),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
                        new SqlParameter("@batch_no", SqlDbType.VarChar,30),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6)};
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = detail.item_no;
                    parameters[2].Value = detail.branch_no;
                    parameters[3].Value = detail.stock_qty;
                    parameters[4].Value = detail.real_qty;
                    parameters[5].Value = detail.in_price;
                    parameters[6].Value = detail.sale_price;
                    parameters[7].Value = detail.memo;
                    parameters[8].Value = detail.sheet_sort;
                    parameters[9].Value = detail.batch_no;
                    parameters[10].Value = detail.color_no;
                    parameters[11].Value = detail.cm_no;


                    dataAL.Add(new CommandInfo(strSql.ToString(), parameters));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ic_t_check_finish表]新增 参数：item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


 #endregion
                }
            }

            // The list is empty only when models is empty, since every accepted model queues its
            // master row; that case reports success without touching the database.
            if (dataAL != null && dataAL.Count>0)
            {
                // All queued inserts run in one call; a result above zero is success.
                int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(dataAL));
                #endregion

                if (ret > 0)
                {
                    retModel.errMsg = "上传成功！";
                    retModel.bResult = true;

                    foreach (QuickInventoryUpdata model in models)
                    {
                        if (model.is_approve == "1")
                        {
                            // The two-character sheet_no prefix selects the check record, and only
                            // key "0" allows approval.
                            Result tempResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                            if (tempResult.key == "0")
                            {
                                SaveReturnResult returnResult = new SaveReturnResult();

                                // With no pr_sheet_appr_pb in sysobjects the older route is used.
                                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                                {
                                    Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                    // Older route: ApproveQuickInventory with the master's
                                    // branch_no.
                                    returnResult = ApproveQuickInventory(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                                    if (!returnResult.boolReturn) retModel.approveErr = returnResult.errmessage;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                    // Newer route with code "PC" on ic_t_check_init and cm_branch
                                    // as the branch; a failure returns at once.
                                    returnResult = qtup.CheckOrderByAll("PC", model.master.sheet_no,
                                                    "ic_t_check_init", "approve_flag",
                                                    model.master.oper_id, model.master.cm_branch,
                                                    model.master.computer_name, "快速盘点单", model.master.appr_text);
                                    if (!returnResult.boolReturn) { retModel.approveErr = returnResult.errmessage; return retModel; }
                                }

                                // The signature picture, when present, is uploaded with the
                                // approval result's messages.
                                if (model.signature != null && !String.IsNullOrWhiteSpace(model.signature.picture))
                                {
                                    // A failed picture upload is reported through approveErr and
                                    // leaves the upload result as it is.
                                    Result picRes = lsup.UpPic(model.signature, returnResult.message, returnResult.message2);
                                    if (picRes != null && !picRes.bResult)
                                        retModel.approveErr = picRes.errMsg;
                                }
                            }
                            else
                            {
                                retModel.approveErr = tempResult.errMsg;
                            }
                        }

                    }
                }
                else
                {
                    retModel.errMsg = "上传失败！";
                }
                return retModel;
            }
            else
            {
                // An empty list is reported as a successful upload even though no command ran.
                retModel.errMsg = "上传成功！";
                retModel.bResult = true;
                return retModel;
            }
        }

        /// <summary>
        /// 审核快速盘点单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveQuickInventory(string branchNo, string sheetNo, string operId)
        {
            // Same shape as ApproveCostChanges, but against ic_t_check_init and ic_t_check_finish
            // with code "PC".
            SaveReturnResult retModel = new SaveReturnResult();
            retModel.boolReturn = false;
            retModel.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // A missing sheet is reported before its approval state is looked at.
                if (DbHelperSQL.GetCount("ic_t_check_init", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return retModel;
                }

                // A sheet whose approve_flag is '1' counts 0 here and is reported as already
                // approved; a null flag counts as unapproved.
                if (DbHelperSQL.GetCount("ic_t_check_init", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return retModel;
                }

                // With no line in ic_t_check_finish the sheet is refused as having no detail; a
                // counted quantity of zero is allowed.
                if (DbHelperSQL.GetCount("ic_t_check_finish", string.Format(" sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    retModel.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return retModel;
                }

                // CheckAllOrder's result replaces the defaults, so its boolReturn and errmessage
                // go back unchanged.
                retModel = qtup.CheckAllOrder("PC", sheetNo, "ic_t_check_init", branchNo, operId, "快速盘点单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                retModel.errmessage = ex.Message;
            }
            return retModel;
        }
        #endregion
        
    }
}
