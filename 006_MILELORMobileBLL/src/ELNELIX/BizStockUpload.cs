/*
 * Stores uploaded mobile stock documents as SQL Server rows and looks up prices for other in/out
 * lines. The documents are price-adjustment, stock-transfer, flat-price transfer, other in/out and
 * cost-change sheets. Each upload method checks every model and skips sheet numbers already
 * stored. It queues parameterized inserts into one CommandInfo list, which
 * DbHelperSQL.ExecuteSqlTranByUp runs as one transaction after the loop, so a failed check stops
 * the call before anything is written. Only when that transaction returns a positive result are
 * models flagged is_approve "1" approved, through the local Approve* methods or qtup, with an
 * optional signature picture sent through lsup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Net;
using System.ServiceProcess;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 库存上传
    /// </summary>
    public class BizStockUpload : IStockUpload
    {
        /// <summary>
        /// lsup is used only to upload signature pictures after an approval, passing the message
        /// pair from that approval's result.
        /// </summary>
        BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// qtup does the approval in every path: CheckAllOrder is called from the local Approve*
        /// methods and CheckOrderByAll when pr_sheet_appr_pb exists. One instance serves all calls
        /// made on this object.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 综合调价上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // The result starts as a failure. bResult turns true only after the queued transaction
            // reports a positive count, and every early return below leaves it false with errMsg
            // giving the reason.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;

            SqlParameter[] parameters = null;
            // Commands from all models are collected here and run together after the loop. A check
            // that fails on a later model therefore returns before any earlier model's rows are
            // written.
            List<CommandInfo> SqlList = new List<CommandInfo>();
            foreach (pmUpdata model in models)
            {
                // A null master or a softid other than -5 rejects the whole call, not just this
                // model. Because nothing has run yet, the earlier models in the list are not
                // stored either.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A sheet number already in pm_t_flow_main is skipped without an error, so sending
                // the same batch again adds no second copy. SqlValue doubles single quotes because
                // the number is pasted into the WHERE text. The skipped model still reaches the
                // approval loop after the transaction.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlValue(model.master.sheet_no) + "'") > 0)//重复上传出理
                {
                    continue;
                }
                // branchNo is only the branch written to the master row. The pm_t_sheet_branch
                // section below reads model.master.branch_no directly to choose between one link
                // row and a list of rows.
                string branchNo = model.master.branch_no;
                #region 综合调价

                strSql = new StringBuilder();
                // num1, num2 and num3 are literal zeros in the VALUES list, so twelve values come
                // from parameters. The index assignments that follow depend on the order of the
                // parameter array below.
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date,create_branch");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date,@create_branch)");

                parameters = new SqlParameter[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                        new SqlParameter("@price_type",SqlDbType.VarChar,1),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@memo",SqlDbType.VarChar,60),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                        new SqlParameter("@valid_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)

                        };

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.price_type;
                parameters[2].Value = model.master.oper_date;
                parameters[3].Value = model.master.oper_id;
                // Uploaded price sheets are stored with approve_flag "0" whatever the model holds.
                // ApprovePm runs after the transaction only when is_approve is "1".
                parameters[4].Value = "0";
                parameters[5].Value = model.master.memo;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = branchNo;
                // A blank or whitespace approve_man or valid_flag falls back to "0". For example,
                // an approve_man of "  " is stored as "0", while "1001" is kept as sent.
                parameters[8].Value = (string.IsNullOrWhiteSpace(model.master.approve_man)?"0":model.master.approve_man );
                parameters[9].Value = (string.IsNullOrWhiteSpace(model.master.valid_flag) ? "0" : model.master.valid_flag);
                parameters[10].Value = model.master.valid_date;
                parameters[11].Value = model.master.cm_branch;
                // A new parameter array is built for every statement, so reassigning the
                // parameters variable later does not change the array held by this queued command.
                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + branchNo + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region 综合调价明细

                // Each detail line becomes one pm_t_price_flow_detial insert keyed by the line's
                // own sheet_no, not the master's. ApprovePm's detail check looks up rows by the
                // master number, so a sheet whose lines carry another number, or have no lines,
                // fails that check.
                foreach (pm_t_price_flow_detial deatil in model.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    // num1 to num3, and at the end zk_prc, limit_type, base_num and object_type,
                    // are literal zeros. That leaves 26 bound parameters, mapped index by index to
                    // the detail fields below.
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");


                    parameters = new SqlParameter[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                        new SqlParameter("@item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@price_type",SqlDbType.VarChar,1),
                        new SqlParameter("@old_price",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price2",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price2",SqlDbType.Decimal,9),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@old_price3",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price3",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price4",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price4",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price5",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price5",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price6",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price6",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price7",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price7",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price8",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price8",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price9",SqlDbType.Decimal,9),
                        new SqlParameter("@new_price9",SqlDbType.Decimal,9),
                        new SqlParameter("@old_priceA",SqlDbType.Decimal,9),
                        new SqlParameter("@new_priceA",SqlDbType.Decimal,9),
                        new SqlParameter("@stock_qty",SqlDbType.Decimal,9),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)

                        };

                    // The ten price pairs (old/new 1 to 9 and A) are copied as they are, with no
                    // check that old and new differ or that a price is non-negative.
                    parameters[0].Value = deatil.sheet_no;
                    parameters[1].Value = deatil.item_no;
                    parameters[2].Value = deatil.price_type;
                    parameters[3].Value = deatil.old_price;
                    parameters[4].Value = deatil.new_price;
                    parameters[5].Value = deatil.old_price2;
                    parameters[6].Value = deatil.new_price2;
                    parameters[7].Value = deatil.other1;
                    parameters[8].Value = deatil.old_price3;
                    parameters[9].Value = deatil.new_price3;
                    parameters[10].Value = deatil.old_price4;
                    parameters[11].Value = deatil.new_price4;
                    parameters[12].Value = deatil.old_price5;
                    parameters[13].Value = deatil.new_price5;
                    parameters[14].Value = deatil.old_price6;
                    parameters[15].Value = deatil.new_price6;
                    parameters[16].Value = deatil.old_price7;
                    parameters[17].Value = deatil.new_price7;
                    parameters[18].Value = deatil.old_price8;
                    parameters[19].Value = deatil.new_price8;
                    parameters[20].Value = deatil.old_price9;
                    parameters[21].Value = deatil.new_price9;
                    parameters[22].Value = deatil.old_priceA;
                    parameters[23].Value = deatil.new_priceA;
                    parameters[24].Value = deatil.stock_qty;
                    parameters[25].Value = deatil.branch_no;
                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + deatil.sheet_no + ",item_id " + deatil.item_no + " ；SQL语句：" + strSql.ToString());

                }
                #endregion

                #region sys_t_operator_log

                // Every stored price sheet also gets an operator-log row in the same transaction,
                // so the log entry exists only if the sheet itself was written.
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                // oper_date uses the database server's getdate() rather than the uploaded
                // oper_date, and module_name is stored as an empty string.
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");

                parameters = new SqlParameter[]{
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                        new SqlParameter("@description",SqlDbType.Text),
                        new SqlParameter("@memo",SqlDbType.VarChar,60),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                        };

                parameters[0].Value = model.master.oper_id;
                // computer_name is the host name of the machine running this code, not of the
                // device that sent the upload.
                parameters[1].Value = Dns.GetHostName();
                // The description joins the table name and sheet number. For example, sheet PM0001
                // gives "pm_t_flow_main sheet_no PM0001".
                parameters[2].Value = "pm_t_flow_main sheet_no " + model.master.sheet_no;

                parameters[3].Value = "新增";
                parameters[4].Value = model.master.branch_no;

                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增 参数：sheet_no " + model.master.sheet_no);

                #endregion

                #region pm_t_sheet_branch

                // branch_no "f" or "F" (compared after ToLower) marks a sheet for several
                // branches, and one pm_t_sheet_branch row is queued for each entry of branch_nos.
                // For example, branch_nos ["01","02"] gives rows (sheet,"01") and (sheet,"02"),
                // and an empty list gives none. branch_no must not be null here, because ToLower
                // is called on it.
                if (model.master.branch_no.ToLower()=="f")
                {
                    foreach (string branch in model.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");
                        parameters = new SqlParameter[] {
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                        parameters[0].Value = model.master.sheet_no;
                        parameters[1].Value = branch;
                        SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    // For any other branch_no, exactly one link row is queued, using the master's
                    // own branch_no.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");
                    parameters = new SqlParameter[] {
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = model.master.branch_no;
                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            // All queued commands run in one transaction. Its return value is converted with
            // ToIntEx, and only a value above zero counts as success. Otherwise bResult stays
            // false and no approval is attempted.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(SqlList)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
                // Approval walks the whole input list again, including models skipped above as
                // duplicates. A sheet sent again with is_approve "1" therefore gets another
                // approval attempt, and ApprovePm's checks decide the outcome.
                foreach (pmUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // A failed approval does not undo the upload: bResult stays true and only
                        // approveErr is set. When several sheets fail, the last message replaces
                        // the earlier ones.
                        SaveReturnResult save = ApprovePm(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.cm_branch);
                        if (!save.boolReturn)
                            res.approveErr = save.errmessage;
                    }
                }
            }
            else
            {
                // A zero or negative transaction result leaves the models unapproved, and errMsg
                // reports the failure.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 审核综合调价单
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // The result defaults to failure with a generic message, so each early return below
            // gives boolReturn false.
            SaveReturnResult res = new SaveReturnResult();
            res.boolReturn = false;
            res.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核综合调价单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            #region 单据判断
            try
            {
                // Three checks run in order and stop at the first failure: the sheet must exist,
                // must not be approved yet, and must have detail rows. The sheet number is
                // quote-escaped with SqlValue before it is put into the WHERE text.
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return res;
                }
                // IsNull turns a null approve_flag into an empty string, so only a stored "1"
                // counts as approved. Sheets uploaded by PmAdd carry "0" and pass this check.
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return res;
                }
                // Price sheets need at least one detail row of any quantity. The transfer and
                // in/out approvals below also require in_qty above zero.
                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return res;
                }
                // CheckAllOrder gets type code "TZ", the master table, cmBranch, the operator and
                // null as its last argument. Its SaveReturnResult replaces the default, so the
                // caller sees CheckAllOrder's success flag and messages from here on.
                res = qtup.CheckAllOrder("TZ", sheetNo,"pm_t_flow_main", cmBranch, operId, "综合调价单",null );
                if (res.boolReturn)
                {
                    List<string> list = new List<string>();
                    StringBuilder strSql = new StringBuilder();
                    // pm_pr_price_flow_effect runs only after a successful CheckAllOrder, as a
                    // one-statement batch with no arguments.
                    strSql.Append("execute pm_pr_price_flow_effect");
                    list.Add(strSql.ToString());
                    string outString = string.Empty;
                    // The text returned through outString is only logged. It does not change the
                    // returned result.
                    DbHelperSQL.ExecuteSqlTran(list, ref outString);
                    Log.WriteDebug("审核综合调价单 审核完毕 调价：" + outString);
                }

            }
            catch (Exception ex)
            {
                // An exception from the counts, CheckAllOrder or the effect procedure is logged,
                // and its message is returned in errmessage instead of being thrown to PmAdd.
                Log.WriteLog(typeof(BizStockUpload), ex);
                res.errmessage = ex.Message;
            }
            #endregion
            return res;
        }

        /// <summary>
        /// 库存调拨单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // Uploads stock-transfer sheets into ic_t_inout_store_master and
            // ic_t_inout_store_detail with the same queue-then-transaction flow as PmAdd. Each
            // detail item must resolve through BizGoods before the sheet's lines are queued.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> SqlList = new List<CommandInfo>();
            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The duplicate check matches any ic_t_inout_store_master row with this sheet
                // number, whatever its trans_no.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlValue(model.master.sheet_no) + "'") > 0)//重复上传出理
                {
                    continue;
                }
                #region ic_t_inout_store_master

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,");
                strSql.Append("oper_date,oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no 'G' and db_no '+' are literals for this sheet type. The flat-price
                // upload writes 'G2' into the same table, and its duplicate check filters on that
                // value.
                strSql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,");
                strSql.Append("@oper_date,@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");

                parameters = new SqlParameter[]{
		                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@total_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@inout_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
		                    new SqlParameter("@pay_date",SqlDbType.DateTime),
		                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@oper_date",SqlDbType.DateTime),
		                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@display_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@other1",SqlDbType.VarChar,60),
		                    new SqlParameter("@create_branch",SqlDbType.VarChar,2),
		                    new SqlParameter("@deal_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@approve_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
		                    new SqlParameter("@approveed_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@tax_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@ystype_no",SqlDbType.VarChar,4)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                // approve_flag "0", display_flag "1" and sale_no "A" are fixed for every uploaded
                // transfer, whatever the model carries.
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                // create_branch is taken from branch_jg, and its parameter is sized to two
                // characters. The approval calls below pass the same branch_jg as the approving
                // branch.
                parameters[12].Value = model.master.branch_jg;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = model.master.approveed_id;
                parameters[17].Value = model.master.tax_amount;
                parameters[18].Value = model.master.ystype_no;
                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region ic_t_inout_store_detail


                // Lines are queued in upload order. Every line is stored under its own sheet_no.
                foreach (ic_t_inout_store_detail deatil in model.detail)
                {

                    #region 2015和2016 带出条码 猪bug

                    // Each line's item_no is looked up through BizGoods, with a new instance for
                    // every line. A missing item, or one without item_subno, ends the whole call
                    // with nothing written, and errMsg names the sheet and the item.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(deatil.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        res.errMsg = "库存调拨单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + deatil.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,");
                    strSql.Append("real_nprice,tax_amt,sub_namt,color_no,cm_no,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,");
                    strSql.Append("@real_nprice,@tax_amt,@sub_namt,@color_no,@cm_no,@approve_date)");

                    parameters = new SqlParameter[]{
		                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
		                            new SqlParameter("@unit_no",SqlDbType.VarChar,10),
		                            new SqlParameter("@unit_factor",SqlDbType.Decimal,9),
		                            new SqlParameter("@in_qty",SqlDbType.Decimal,9),
		                            new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@valid_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@sub_amount",SqlDbType.Decimal,9),
		                            new SqlParameter("@tax",SqlDbType.Decimal,5),
		                            new SqlParameter("@other1",SqlDbType.VarChar,60),
		                            new SqlParameter("@barcode",SqlDbType.VarChar,25),
		                            new SqlParameter("@sheet_sort",SqlDbType.Int,4),
		                            new SqlParameter("@spec_flag",SqlDbType.VarChar,1),
		                            new SqlParameter("@real_nprice",SqlDbType.Decimal,13),
		                            new SqlParameter("@tax_amt",SqlDbType.Decimal,13),
		                            new SqlParameter("@sub_namt",SqlDbType.Decimal,13),
                                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                    new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                                    new SqlParameter("@approve_date",SqlDbType.DateTime)
            };

                    parameters[0].Value = deatil.sheet_no;
                    // The stored item_no and barcode come from the looked-up item record, not from
                    // the uploaded line.
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = deatil.unit_no;
                    parameters[3].Value = deatil.unit_factor;
                    parameters[4].Value = deatil.in_qty;
                    parameters[5].Value = deatil.orgi_price;
                    parameters[6].Value = deatil.valid_price;
                    parameters[7].Value = deatil.sub_amount;
                    parameters[8].Value = deatil.tax;
                    parameters[9].Value = deatil.other1;
                    parameters[10].Value = item.barcode;
                    parameters[11].Value = deatil.sheet_sort;
                    parameters[12].Value = '0';
                    parameters[13].Value = deatil.real_nprice;
                    parameters[14].Value = deatil.tax_amt;
                    // The sub_namt column receives the line's sub_amount, the same value as the
                    // sub_amount column. The line's own sub_namt is not sent.
                    parameters[15].Value = deatil.sub_amount;
                    parameters[16].Value = deatil.color_no;
                    parameters[17].Value = deatil.cm_no;
                    parameters[18].Value = deatil.approve_date;
                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",in_qty " + parameters[4].Value + " ；SQL语句：" + strSql.ToString());


                }

                #endregion
            }
            // Runs all queued transfer inserts as one transaction. A zero or negative result
            // reports failure and skips approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(SqlList)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // GetCheckRecord gets the first two characters of the sheet number as the
                        // type. Only key "0" lets approval go ahead; any other key puts its errMsg
                        // into approveErr. sheet_no needs at least two characters, because
                        // Substring throws otherwise.
                        Result result = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (result.key == "0")
                        {
                            SaveReturnResult save = new SaveReturnResult();
                            // The approval path depends on whether an object named
                            // pr_sheet_appr_pb is listed in sysobjects. If it is absent, the local
                            // ApproveIo approves the sheet; if it is present, qtup.CheckOrderByAll
                            // does. The lookup is repeated for every model to be approved.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The local path passes branch_jg as the approving branch and the
                                // master's branch_no as the source branch.
                                save = ApproveIo(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.branch_jg);
                                if (!save.boolReturn)
                                    res.approveErr = save.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // CheckOrderByAll gets type "IO", the approve_flag column name,
                                // the operator, branch_jg, and also the uploader's computer_name
                                // and appr_text, which the local path does not pass.
                                save = qtup.CheckOrderByAll("IO", model.master.sheet_no, "ic_t_inout_store_master", "approve_flag", model.master.oper_id, model.master.branch_jg, model.master.computer_name, "库存调拨单", model.master.appr_text);
                                if (!save.boolReturn)
                                {
                                    res.approveErr = save.errmessage;
                                    // A failure on this path ends the call at once. bResult stays
                                    // true, later models are not approved, and no signature is
                                    // uploaded for this sheet. The local path above only records
                                    // the error and goes on.
                                    return res;
                                }
                            }
                            // The picture is uploaded with save.message and save.message2 from
                            // whichever approval path ran. Because the local path does not return
                            // on failure, the upload is attempted there even after a failed
                            // approval.
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is reported through approveErr and
                                // leaves the upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, save.message, save.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = picRes.errMsg;
                            }
                        }
                        else
                            res.approveErr = result.errMsg;
                    }
                }
            }
            else
            {
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 审核库存调拨单
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Checks a transfer sheet with the same three steps as ApprovePm, then passes it to
            // CheckAllOrder with code "IO". No further procedure runs after approval.
            SaveReturnResult res = new SaveReturnResult();
            res.boolReturn = false;
            res.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核库存调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            #region 单据判断
            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return res;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return res;
                }
                // A detail row counts only when in_qty is above zero, after IsNull turns null into
                // 0. A sheet whose lines all have zero or null quantity is reported as having no
                // details.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return res;
                }
                // branchNo is passed as the last argument. The price, in/out and cost-change
                // approvals pass null there instead.
                res = qtup.CheckAllOrder("IO", sheetNo,"ic_t_inout_store_master", cmBranch, operId, "库存调拨单", branchNo);
            }
            catch (Exception ex)
            {
                // The exception message replaces the generic text, and boolReturn stays false.
                Log.WriteLog(typeof(BizStockUpload), ex);
                res.errmessage = ex.Message;
            }
            #endregion
            return res;
        }

        /// <summary>
        /// 平价调拨单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            // Flat-price transfer upload, with the same flow as KcdbAdd but stored with trans_no
            // 'G2'. Most amounts and prices are set to zero; only quantities, orgi_price, tax,
            // tax_amt and tax_amount are taken from the upload.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> SqlList = new List<CommandInfo>();
            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizStockUpload), "平价调拨单[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Only rows with trans_no 'G2' count as duplicates here. A sheet number already
                // stored as an ordinary 'G' transfer does not stop this upload.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlValue(model.master.sheet_no) + "' and trans_no='G2'") > 0)//重复上传出理
                {
                    continue;
                }
                #region ic_t_inout_store_master

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,'G2','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");

                parameters = new SqlParameter[]{
		                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@total_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@inout_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
		                    new SqlParameter("@pay_date",SqlDbType.DateTime),
		                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@oper_date",SqlDbType.DateTime),
		                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@display_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@other1",SqlDbType.VarChar,60),
		                    new SqlParameter("@create_branch",SqlDbType.VarChar,2),
		                    new SqlParameter("@deal_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@approve_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
		                    new SqlParameter("@approveed_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@tax_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@ystype_no",SqlDbType.VarChar,4)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                // total_amount and inout_amount are set to 0 whatever the upload says. tax_amount
                // is still taken from the model.
                parameters[3].Value = 0;
                parameters[4].Value = 0;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.branch_jg;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = model.master.approveed_id;
                parameters[17].Value = model.master.tax_amount;
                parameters[18].Value = model.master.ystype_no;
                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region ic_t_inout_store_detail


                // Each line needs a valid item, exactly as in KcdbAdd. A missing item ends the
                // call before the transaction runs.
                foreach (ic_t_inout_store_detail deatil in model.detail)
                {
                    #region 2015和2016 带出条码 猪bug
                    bi_t_item_infoResult item = new BizGoods().GetInfo(deatil.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        res.errMsg = "平价调拨单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + deatil.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date,color_no,cm_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date,@color_no,@cm_no)");

                    parameters = new SqlParameter[]{
		                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
		                            new SqlParameter("@unit_no",SqlDbType.VarChar,10),
		                            new SqlParameter("@unit_factor",SqlDbType.Decimal,9),
		                            new SqlParameter("@in_qty",SqlDbType.Decimal,9),
		                            new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@valid_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@sub_amount",SqlDbType.Decimal,9),
		                            new SqlParameter("@tax",SqlDbType.Decimal,5),
		                            new SqlParameter("@other1",SqlDbType.VarChar,60),
		                            new SqlParameter("@barcode",SqlDbType.VarChar,25),
		                            new SqlParameter("@sheet_sort",SqlDbType.Int,4),
		                            new SqlParameter("@spec_flag",SqlDbType.VarChar,1),
		                            new SqlParameter("@real_nprice",SqlDbType.Decimal,13),
		                            new SqlParameter("@tax_amt",SqlDbType.Decimal,13),
		                            new SqlParameter("@sub_namt",SqlDbType.Decimal,13),
		                            new SqlParameter("@approve_date",SqlDbType.DateTime),
    		                        new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                    new SqlParameter("@cm_no",SqlDbType.VarChar,6)
            };

                    parameters[0].Value = deatil.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = deatil.unit_no;
                    parameters[3].Value = deatil.unit_factor;
                    parameters[4].Value = deatil.in_qty;
                    parameters[5].Value = deatil.orgi_price;
                    // valid_price, sub_amount, real_nprice and sub_namt are written as 0 for every
                    // line. orgi_price, tax and tax_amt keep their uploaded values.
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = deatil.tax;
                    parameters[9].Value = deatil.other1;
                    parameters[10].Value = item.barcode;
                    parameters[11].Value = deatil.sheet_sort;
                    parameters[12].Value = '0';
                    parameters[13].Value = 0;
                    parameters[14].Value = deatil.tax_amt;
                    parameters[15].Value = 0;
                    parameters[16].Value = deatil.approve_date;
                    parameters[17].Value = deatil.color_no;
                    parameters[18].Value = deatil.cm_no;

                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                }

                #endregion
            }
            // As with the other uploads, approval runs only when the transaction returns a
            // positive result.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(SqlList)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
                foreach (kcUpdata model in param)
                {

                    if (model.is_approve == "1")
                    {
                        Result result = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (result.key == "0")
                        {
                            SaveReturnResult save = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The local path calls ApproveIg with the destination branch as an
                                // extra argument and branch_jg as the approving branch.
                                save = ApproveIg(model.master.branch_no, model.master.sheet_no, model.master.d_branch_no, model.master.oper_id, model.master.branch_jg);
                                if (!save.boolReturn)
                                    res.approveErr = save.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The shared path uses type "IG", the same code that ApproveIg
                                // passes to CheckAllOrder.
                                save = qtup.CheckOrderByAll("IG", model.master.sheet_no, "ic_t_inout_store_master", "approve_flag", model.master.oper_id, model.master.branch_jg, model.master.computer_name, "平价调拨单", model.master.appr_text);
                                if (!save.boolReturn)
                                {
                                    res.approveErr = save.errmessage;
                                    return res;
                                }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // This upload reuses the message pair from the approval result.
                                // After the shared path it carries CheckOrderByAll's messages;
                                // after the local path it carries CheckAllOrder's.
                                Result picRes = lsup.UpPic(model.signature, save.message, save.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = picRes.errMsg;
                            }
                        }
                        else
                            res.approveErr = result.errMsg;
                    }
                }
            }
            else
            {
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 审核平价调拨单
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApproveIg(string branchNo, string sheetNo, string d_branch_no, string operId, string cmBranch)
        {
            // Runs the same three checks as ApproveIo, then CheckAllOrder with code "IG". The
            // existence and approval checks match on sheet_no alone, not on trans_no.
            SaveReturnResult res = new SaveReturnResult();
            res.boolReturn = false;
            res.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核平价调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            #region 单据判断
            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return res;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return res;
                }
                // As for ordinary transfers, only detail rows with a quantity above zero count.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return res;
                }

                res = qtup.CheckAllOrder("IG", sheetNo, "ic_t_inout_store_master", cmBranch, operId, "平价调拨单", branchNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                res.errmessage = ex.Message;
            }
            #endregion
            return res;
        }

        /// <summary>
        /// 其他出入库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // Other in/out upload with the same queue-then-transaction flow. Here the direction,
            // transaction type, supplier and original number come from the model, and
            // create_branch is taken from cm_branch.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> SqlList = new List<CommandInfo>();
            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Duplicates are found by sheet number alone, as in the stock-transfer upload.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlValue(model.master.sheet_no) + "'") > 0)//重复上传出理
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
                // num1 to num3 are literal zeros. The @cm_branch parameter fills the create_branch
                // column.
                strSql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");

                parameters = new SqlParameter[]{
		                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@total_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@inout_amount",SqlDbType.Decimal,9),
		                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
		                    new SqlParameter("@pay_date",SqlDbType.DateTime),
		                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@oper_date",SqlDbType.DateTime),
		                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@display_flag",SqlDbType.VarChar,1),
		                    new SqlParameter("@other1",SqlDbType.VarChar,60),
		                    new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
		                    new SqlParameter("@deal_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@approve_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
		                    new SqlParameter("@tax_amount",SqlDbType.VarChar,4),
		                    new SqlParameter("@trans_no",SqlDbType.VarChar,2),
		                    new SqlParameter("@db_no",SqlDbType.VarChar,1),
		                    new SqlParameter("@supcust_no",SqlDbType.Char,8),
		                    new SqlParameter("@old_no",SqlDbType.VarChar,25)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.cm_branch;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is written as 0 for these sheets.
                parameters[16].Value = 0;
                parameters[17].Value = model.master.trans_no;
                // db_no "2" from the client is stored as "+", and any other value, including null,
                // as "-". For example, db_no "2" stores '+', and db_no "1" stores '-'.
                parameters[18].Value = model.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = model.master.supcust_no;
                parameters[20].Value = model.master.old_no;
                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region ic_t_inout_store_detail


                // Each line is checked against BizGoods before it is queued. A missing item stops
                // the whole call with nothing written.
                foreach (ic_t_inout_store_detail deatil in model.detail)
                {
                    #region 2015和2016 带出条码 猪bug
                    bi_t_item_infoResult item = new BizGoods().GetInfo(deatil.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        res.errMsg = "其他出入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + deatil.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,spec_flag,real_nprice,tax_amt,sub_namt,approve_date,color_no,cm_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // tax, is_tax, num1 to num3, ret_qnty, discount, spec_flag and tax_amt are
                    // literals, with discount fixed at 1. The line's uploaded discount is
                    // therefore not stored here.
                    strSql.Append("@valid_price,@sub_amount,0,'0',0, 0, 0,0,1,@source_price,@order_freeqty,'0', @real_nprice,0,@sub_namt,@approve_date,@color_no,@cm_no)");

                    parameters = new SqlParameter[]{
		                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
		                            new SqlParameter("@unit_no",SqlDbType.VarChar,10),
		                            new SqlParameter("@unit_factor",SqlDbType.Decimal,9),
		                            new SqlParameter("@in_qty",SqlDbType.Decimal,9),
		                            new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@valid_date",SqlDbType.DateTime),
		                            new SqlParameter("@other1",SqlDbType.VarChar,60),
		                            new SqlParameter("@barcode",SqlDbType.VarChar,25),
		                            new SqlParameter("@sheet_sort",SqlDbType.Int,4),
		                            new SqlParameter("@valid_price",SqlDbType.Decimal,14),
		                            new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
		                            new SqlParameter("@source_price",SqlDbType.Decimal,14),
		                            new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
		                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14),
		                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                    new SqlParameter("@cm_no",SqlDbType.VarChar,6)
            };

                    parameters[0].Value = deatil.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = deatil.unit_no;
                    parameters[3].Value = deatil.unit_factor;
                    parameters[4].Value = deatil.in_qty;
                    parameters[5].Value = deatil.orgi_price;
                    parameters[6].Value = deatil.valid_date;
                    parameters[7].Value = deatil.other1;
                    parameters[8].Value = item.barcode;
                    parameters[9].Value = deatil.sheet_sort;
                    parameters[10].Value = deatil.valid_price;
                    parameters[11].Value = deatil.sub_amount;
                    parameters[12].Value = deatil.source_price;
                    parameters[13].Value = deatil.order_freeqty;
                    // real_nprice is filled from valid_price and sub_namt from sub_amount, so each
                    // pair holds the same value. For a line with valid_price 2.5, both price
                    // columns hold 2.5.
                    parameters[14].Value = deatil.valid_price;
                    parameters[15].Value = deatil.sub_amount;
                    // approve_date on every line is the master's oper_date, not the line's own
                    // approve_date.
                    parameters[16].Value = model.master.oper_date;
                    parameters[17].Value = deatil.color_no;
                    parameters[18].Value = deatil.cm_no;
                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                }

                #endregion
            }
            // Approval runs only after the transaction succeeds, as in the transfer uploads.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(SqlList)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        Result result = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (result.key == "0")
                        {
                            SaveReturnResult save = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The local approval passes cm_branch as the approving branch, the
                                // same value stored as create_branch above.
                                save = ApproveQtcrk(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.cm_branch);
                                if (!save.boolReturn)
                                    res.approveErr = save.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The shared path uses code "OO" and cm_branch. A failure returns
                                // at once, as in the transfer uploads.
                                save = qtup.CheckOrderByAll("OO", model.master.sheet_no, "ic_t_inout_store_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "其他出入库单", model.master.appr_text);
                                if (!save.boolReturn)
                                {
                                    res.approveErr = save.errmessage;
                                    return res;
                                }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = lsup.UpPic(model.signature, save.message, save.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = picRes.errMsg;
                            }
                        }
                        else
                            res.approveErr = result.errMsg;
                    }
                }
            }
            else
            {
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 审核其他出入库单
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Runs the same checks as ApproveIo, then CheckAllOrder with code "OO" and null as the
            // last argument.
            SaveReturnResult res = new SaveReturnResult();
            res.boolReturn = false;
            res.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            #region 单据判断
            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return res;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return res;
                }
                // Lines with a null or zero in_qty do not count toward the detail check.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return res;
                }

                res = qtup.CheckAllOrder("OO", sheetNo, "ic_t_inout_store_master", cmBranch, operId, "其他出入库单", null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                res.errmessage = ex.Message;
            }
            #endregion
            return res;
        }

        /// <summary>
        /// 其他出入库 随处价格查询
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Looks up prices for other in/out sheets and writes nothing to the database. Each
            // line's valid_price and sub_amount, and each master's inout_amount, are recomputed on
            // the passed models, which are then returned as JSON.
            Result res = new Result();
            SqlParameter[] parameters = null;
            bi_t_item_infoResult item;

            DataSet result = null; ;
            foreach (kcUpdata model in models)
            {
                // The same softid rule as the uploads applies. A bad master ends the whole lookup.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // subAmount starts at 0 for each model. It adds up only the lines for which the
                // price procedure returned a row.
                decimal subAmount = 0;
                string branchNo = model.master.branch_no;
                foreach (ic_t_inout_store_detail deatil in model.detail)
                {
                    // A missing item ends the whole lookup. Models priced before it are not
                    // returned, because oResult is filled only after all loops finish.
                    item = new BizGoods().GetInfo(deatil.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        res.errMsg = "采购订货单 与其关联的商品ID:" + deatil.item_no + " 不存在!";
                        return res;
                    }

                    #region
                        parameters = new SqlParameter[]{
				                            new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
				                            new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                                            new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
				                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                                            new SqlParameter("@an_discount",SqlDbType.Decimal,18),
											new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
										};

                        // Pr_GetTransPrice gets the fixed transaction type "OO", the sheet's
                        // branch and supplier, the looked-up item_no, the line's unit_factor and
                        // discount, and a fixed extra argument.
                        parameters[0].Value = "OO";
                        parameters[1].Value = branchNo;
                        parameters[2].Value = model.master.supcust_no;
                        parameters[3].Value = item.item_no;
                        parameters[4].Value = deatil.unit_factor;
                        parameters[5].Value = deatil.discount;
                        parameters[6].Value = "/1";
                        // RunProcedure returns the procedure output as a DataSet table named
                        // table1, with one call for each detail line.
                        result = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                        Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + deatil.item_no + "; detail.real_prc =" + deatil.valid_price);
                        // When no row comes back, the line keeps its uploaded valid_price and
                        // sub_amount and adds nothing to the total.
                        if (result != null && result.Tables != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                        {
                            DataTable dt = result.Tables[0];
                            // The price is read from the second column of the first row. For
                            // example, a price of 2.5 and an in_qty of 4 give sub_amount 10, which
                            // is added to subAmount. ToDecimalEx converts the cell and the
                            // quantity before they are multiplied.
                            deatil.valid_price = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                            deatil.sub_amount = UtilityHandler.ToDecimalEx(deatil.valid_price) * UtilityHandler.ToDecimalEx(deatil.in_qty);
                            subAmount = subAmount + UtilityHandler.ToDecimalEx(deatil.sub_amount);
                        }
                        Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + deatil.item_no + " ； detail.orgi_price =" + deatil.orgi_price + "; detail.valid_price =" + deatil.valid_price);
                    #endregion

                }
                // inout_amount becomes the sum of the repriced lines. A model with no priced lines
                // ends with 0, which overwrites any uploaded value.
                model.master.inout_amount = subAmount;
            }
            // Success is reported with sErrCode "1000" and bResult true, even when no line got a
            // price.
            res.oResult = JsonHelp.ToString<List<kcUpdata>>(models);
            res.errMsg = "上传成功！";
            res.sErrCode = 1000.ToString();
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// 成本变更
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            // Uploads cost-change sheets into pm_t_flow_main and pm_t_price_flow_detial, the same
            // tables PmAdd uses, but without the operator-log and branch-link rows. Approval goes
            // through GetCheckRecord and the pr_sheet_appr_pb switch, as in the stock uploads.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> SqlList = new List<CommandInfo>();
            foreach (tcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Price sheets and cost-change sheets share pm_t_flow_main, so a sheet number
                // stored by either upload counts as a duplicate for the other.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlValue(model.master.sheet_no) + "'") > 0)//重复上传出理
                {
                    continue;
                }
                #region pm_t_flow_main

                strSql = new StringBuilder();
                strSql.Append("insert into pm_t_flow_main(");
                strSql.Append("sheet_no,branch_no,price_type,oper_date,oper_id,memo,other1,deal_man,chg_costamt,change_rpamt,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@price_type,@oper_date,@oper_id,@memo,@other1,@deal_man,@chg_costamt,@change_rpamt,@create_branch)");

                parameters = new SqlParameter[]{
		                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
		                    new SqlParameter("@price_type",SqlDbType.VarChar,1),
		                    new SqlParameter("@oper_date",SqlDbType.DateTime),
		                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
		                    new SqlParameter("@memo",SqlDbType.VarChar,60),
		                    new SqlParameter("@other1",SqlDbType.VarChar,60),
		                    new SqlParameter("@deal_man",SqlDbType.VarChar,4),
		                    new SqlParameter("@chg_costamt",SqlDbType.VarChar,1),
		                    new SqlParameter("@change_rpamt",SqlDbType.VarChar,1),
		                    new SqlParameter("@create_branch",SqlDbType.VarChar,6)
		                    };

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                // A blank price_type is stored as "B"; a non-blank one is kept as sent.
                parameters[2].Value = string.IsNullOrWhiteSpace(model.master.price_type) ? "B" : model.master.price_type;//上传的价格类型有问题，改为默认
                parameters[3].Value = model.master.oper_date;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.memo;
                parameters[6].Value = model.master.other1;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.chg_costamt;
                parameters[9].Value = model.master.change_rpamt;
                parameters[10].Value = model.master.create_branch;
                SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region pm_t_price_flow_detial


                // Each line is stored under its own sheet_no. ApproveCostChanges later counts the
                // lines by the master's number.
                foreach (pm_t_price_flow_detialResult deatil in model.detail)
                {
                    #region 2015和2016 带出条码 猪bug
                    // The item must exist in BizGoods, but the stored item_no is still the
                    // uploaded one, not the looked-up item's. No barcode is written for
                    // cost-change lines.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(deatil.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        res.errMsg = "成本变更单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + deatil.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_price_flow_detial(");
                    strSql.Append("sheet_no,item_no,price_type,old_price,new_price,buy_qnty,other1,stock_qty,voucher_no,appoint_type,appoint_pact,appoint_no,appoint_sort,appoint_dsort,appoint_qty,appoint_tkey)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@buy_qnty,@other1,@stock_qty,@voucher_no,@appoint_type,@appoint_pact,@appoint_no,@appoint_sort,@appoint_dsort,@appoint_qty,@appoint_tkey)");

                    parameters = new SqlParameter[]{
		                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
		                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
		                            new SqlParameter("@price_type",SqlDbType.VarChar,1),
		                            new SqlParameter("@old_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@new_price",SqlDbType.Decimal,9),
		                            new SqlParameter("@buy_qnty",SqlDbType.Decimal,9),
		                            new SqlParameter("@other1",SqlDbType.VarChar,60),
		                            new SqlParameter("@stock_qty",SqlDbType.Decimal,9),
		                            new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
		                            new SqlParameter("@appoint_type",SqlDbType.VarChar,50),
		                            new SqlParameter("@appoint_pact",SqlDbType.VarChar,20),
		                            new SqlParameter("@appoint_no",SqlDbType.VarChar,20),
		                            new SqlParameter("@appoint_sort",SqlDbType.Int,4),
		                            new SqlParameter("@appoint_dsort",SqlDbType.Int,4),
                                    new SqlParameter("@appoint_qty",SqlDbType.Decimal,13),
		                            new SqlParameter("@appoint_tkey",SqlDbType.Int,4)

            };

                    parameters[0].Value = deatil.sheet_no;
                    parameters[1].Value = deatil.item_no;
                    parameters[2].Value = deatil.price_type;
                    parameters[3].Value = deatil.old_price;
                    parameters[4].Value = deatil.new_price;
                    parameters[5].Value = deatil.buy_qnty;
                    parameters[6].Value = deatil.other1;
                    parameters[7].Value = deatil.stock_qty;
                    parameters[8].Value = deatil.voucher_no;
                    parameters[9].Value = deatil.appoint_type;
                    parameters[10].Value = deatil.appoint_pact;
                    parameters[11].Value = deatil.appoint_no;

                    parameters[12].Value = deatil.appoint_sort;
                    parameters[13].Value = deatil.appoint_dsort;
                    parameters[14].Value = deatil.appoint_qty;
                    parameters[15].Value = deatil.appoint_tkey;

                    SqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                }

                #endregion
            }
            // All cost-change inserts run as one transaction, and only a positive result leads to
            // approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(SqlList)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
                foreach (tcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        Result result = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (result.key == "0")
                        {
                            SaveReturnResult save = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The local approval passes branch_no, while the shared path below
                                // passes create_branch.
                                save = ApproveCostChanges(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                                if (!save.boolReturn)
                                    res.approveErr = save.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The shared path uses code "TC" and the pm_t_flow_main table. A
                                // failure returns at once and stops the approval of later models.
                                save = qtup.CheckOrderByAll("TC", model.master.sheet_no, "pm_t_flow_main", "approve_flag", model.master.oper_id, model.master.create_branch, model.master.computer_name, "成本变更单", model.master.appr_text);
                                if (!save.boolReturn)
                                {
                                    res.approveErr = save.errmessage;
                                    return res;
                                }
                            }
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                Result picRes = lsup.UpPic(model.signature, save.message, save.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = picRes.errMsg;
                            }
                        }
                        else
                            res.approveErr = result.errMsg;
                    }
                }
            }
            else
            {
                res.errMsg = "上传失败！";
            }
            return res;
        }





        /// <summary>
        /// 审核成本变动单
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApproveCostChanges(string branchNo, string sheetNo, string operId)
        {
            // Checks that the sheet exists, is not approved yet and has at least one
            // pm_t_price_flow_detial row of any quantity. It then approves through CheckAllOrder
            // with code "TC", passing branchNo in the place where the other approvals pass
            // cmBranch.
            SaveReturnResult res = new SaveReturnResult();
            res.boolReturn = false;
            res.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核成本变更单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            #region 单据判断
            try
            {
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return res;
                }
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return res;
                }
                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no ='{0}'  ", SqlValue(sheetNo))) <= 0)
                {
                    res.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return res;
                }

                res = qtup.CheckAllOrder("TC", sheetNo, "pm_t_flow_main", branchNo, operId, "成本变更单", null);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                res.errmessage = ex.Message;
            }
            #endregion
            return res;
        }

        /// <summary>
        /// 快速盘点
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            // Every call throws NotSupportedException instead of returning a Result.
            throw new NotSupportedException("无此接口");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so that a value placed inside '...' in a WHERE string
            // stays one literal; for example, O'B becomes O''B. Null is returned as null, which
            // the callers' string concatenation turns into an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
