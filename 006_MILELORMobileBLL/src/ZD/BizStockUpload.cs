/*
 * Saves batches of uploaded documents as database rows: combined price-adjustment sheets, two
 * kinds of stock transfer sheets and other stock in/out sheets. Each Add method checks the batch
 * and skips sheet numbers already in the database. It collects parameterised INSERT statements for
 * the remaining sheets in one CommandInfo list and passes the whole list to
 * DbHelperSQL.ExecuteSqlTranByUp in a single call. Only when that call returns a positive count
 * does a second pass approve the sheets whose is_approve is "1". Price sheets are approved through
 * ApprovePm; transfer and in/out sheets use either the local Approve methods or
 * qtup.CheckOrderByAll, depending on whether the database has pr_sheet_appr_pb. SelectOOprice
 * writes nothing: it prices in/out sheet lines through a stored procedure and returns the updated
 * models as JSON.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Overrides the IStockUpload upload members; CostChangesAdd and QuickInventoryAdd are
    /// overridden only to throw. Apart from the two helper fields the class keeps no state, so each
    /// call works only on the list it receives and on the database.
    /// </summary>
    public class BizStockUpload : IStockUpload
    {
        //基础pos订货单功能
        BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// Provides both approval routes: CheckAllOrder, which the local Approve methods call after
        /// their own checks, and CheckOrderByAll, which the Add methods call directly when
        /// pr_sheet_appr_pb exists.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 综合调价单
        /// <summary>
        /// 综合调价单
        /// </summary>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // bResult is set to false before any check, so every early return below reports
            // failure without further setup.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Collects every statement for the whole batch. Nothing reaches the database until the
            // single transaction call after the loop, so an early return discards all sheets
            // queued so far.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // A null or empty list returns before any database access. Of the four Add methods,
            // only PmAdd has this guard.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "综合调价单 上传数据为0";
                return result;
            }
            // Reassigned for each sheet. It holds that sheet's branch, which goes into both the
            // master row and, in the else branch below, the sheet-branch row.
            string pm_branch_no;
            #region 单据主表
            foreach (pmUpdata ic in models)
            {
                // One sheet with a missing master, or a softid other than -8, aborts the whole
                // batch. Example: in three sheets where the second has softid 0, nothing is
                // inserted, not even the first sheet.
                if (ic.master == null || ic.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + ic.master.softid + ",单号：" + ic.master.sheet_no);
                // Duplicates are found by sheet number alone. An existing sheet is skipped without
                // writing its master, detail, log or branch rows, so uploading the same batch
                // again inserts only the new sheets. The number goes through SqlText because it is
                // joined into the filter text, not bound as a parameter.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlText(ic.master.sheet_no) + "'") > 0)
                {
                    continue;
                }
                pm_branch_no = ic.master.branch_no;
                strSql = new StringBuilder();
                // num1, num2 and num3 are literal zeros in the SQL, so they have no parameters.
                // Each parameters[i] assignment below must follow the order of the array, not the
                // order of the column list.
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
                parameters[0].Value = ic.master.sheet_no;
                parameters[1].Value = ic.master.price_type;
                parameters[2].Value = ic.master.oper_date;
                parameters[3].Value = ic.master.oper_id;
                // approve_flag is always written as "0". ApprovePm counts any value other than "1"
                // as unapproved, so every uploaded sheet starts unapproved even if the client says
                // otherwise.
                parameters[4].Value = "0";
                parameters[5].Value = ic.master.memo;
                parameters[6].Value = ic.master.deal_man;
                parameters[7].Value = pm_branch_no;
                // A null, empty or whitespace approve_man or valid_flag is stored as "0". Example:
                // valid_flag "  " becomes "0", while "1" is kept.
                parameters[8].Value = string.IsNullOrWhiteSpace(ic.master.approve_man) ? "0" : ic.master.approve_man;
                parameters[9].Value = string.IsNullOrWhiteSpace(ic.master.valid_flag) ? "0" : ic.master.valid_flag;
                parameters[10].Value = ic.master.valid_date;
                // create_branch takes cm_branch, while branch_no took the sheet's own branch. The
                // two may differ.
                parameters[11].Value = ic.master.cm_branch;
                // A new parameter array is built for every statement. Reusing the parameters
                // variable for the next statement therefore leaves this queued command's values
                // unchanged.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + pm_branch_no + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 明细表
                // Each detail becomes one row. Its sheet number comes from the detail itself
                // (n.sheet_no), not from the master, so details must carry their master's number
                // for ApprovePm's detail check to find them. A null detail list throws when the
                // loop starts.
                foreach (pm_t_price_flow_detial n in ic.detail)
                {
                    strSql = new StringBuilder();
                    // All ten old/new price pairs and stock_qty are copied as uploaded. num1 to
                    // num3, zk_prc, limit_type, base_num and object_type are literal zeros in the
                    // SQL text.
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");
                    parameters = new SqlParameter[]{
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
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                    parameters[0].Value = n.sheet_no;
                    parameters[1].Value = n.item_no;
                    parameters[2].Value = n.price_type;
                    parameters[3].Value = n.old_price;
                    parameters[4].Value = n.new_price;
                    parameters[5].Value = n.old_price2;
                    parameters[6].Value = n.new_price2;
                    parameters[7].Value = n.other1;
                    parameters[8].Value = n.old_price3;
                    parameters[9].Value = n.new_price3;
                    parameters[10].Value = n.old_price4;
                    parameters[11].Value = n.new_price4;
                    parameters[12].Value = n.old_price5;
                    parameters[13].Value = n.new_price5;
                    parameters[14].Value = n.old_price6;
                    parameters[15].Value = n.new_price6;
                    parameters[16].Value = n.old_price7;
                    parameters[17].Value = n.new_price7;
                    parameters[18].Value = n.old_price8;
                    parameters[19].Value = n.new_price8;
                    parameters[20].Value = n.old_price9;
                    parameters[21].Value = n.new_price9;
                    parameters[22].Value = n.old_priceA;
                    parameters[23].Value = n.new_priceA;
                    parameters[24].Value = n.stock_qty;
                    parameters[25].Value = n.branch_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + n.sheet_no + ",item_id " + n.item_no + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                #region 操作日志主表
                // One operator-log row is queued per uploaded sheet in the same transaction, so it
                // exists only if the sheet rows commit. oper_date uses the database server's
                // getdate(), and module_name is an empty string.
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
					new SqlParameter("@computer_name", SqlDbType.VarChar, 20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar, 60),
					new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};
                parameters[0].Value = ic.master.oper_id;
                // computer_name is the host name of the machine running this code, not of the
                // device that uploaded the sheet.
                parameters[1].Value = System.Net.Dns.GetHostName();
                parameters[2].Value = "pm_t_flow_main sheet_no " + ic.master.sheet_no;
                parameters[3].Value = "新增";
                parameters[4].Value = ic.master.branch_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增 参数 " + ic.master.sheet_no);
                #endregion
                //门店只修改本门店的 总部能修改所有门店的
                if (ic.master.branch_no.ToLower() == "f")
                {
                    // Each entry in branch_nos gives one sheet-branch row. An empty list gives
                    // none, so the sheet is queued with no branch rows.
                    foreach (string b in ic.master.branch_nos)
                    {
                        #region 综合调价单门店明细
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");
                        parameters = new SqlParameter[]{
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                        parameters[0].Value = ic.master.sheet_no;
                        parameters[1].Value = b;
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                        #endregion
                    }
                }
                else
                {
                    #region 综合调价单门店明细
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]{
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
                    parameters[0].Value = ic.master.sheet_no;
                    parameters[1].Value = ic.master.branch_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    #endregion
                }

            }
            // Every queued statement runs in one transaction call. Success needs the value
            // converted by ToIntEx to be greater than zero. Approval runs only after this call, so
            // it sees the rows just written.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // This pass covers every model in the list, including those skipped above as
                // duplicates. For those, ApprovePm's checks decide the outcome; for example, a
                // sheet approved earlier returns its "already approved" message.
                foreach (pmUpdata ic in models)
                {
                    if (ic.is_approve == "1")
                    {
                        SaveReturnResult makesheet = ApprovePm(ic.master.branch_no, ic.master.sheet_no, ic.master.oper_id);
                        if (!makesheet.boolReturn)
                        {
                            // approveErr is overwritten by each failing sheet, so only the last
                            // failure remains. bResult stays true because the upload itself
                            // succeeded.
                            result.approveErr = makesheet.errmessage;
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

        #region 审核调价单
        /// <summary>
        /// 审核综合调价单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string operId)
        {
            // Failure is the starting state. Each early return below keeps boolReturn false and
            // gives a more specific errmessage.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核综合调价单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The checks run in a fixed order: the sheet exists, it is not yet approved, then
                // it has at least one detail row. The message therefore names the first problem
                // found, and a NULL approve_flag counts as unapproved because of IsNull.
                if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                else
                {

                    // Approval is handed to qtup.CheckAllOrder with trade code "TZ". result is
                    // replaced by its return value, so boolReturn and the messages now come from
                    // that call.
                    result = qtup.CheckAllOrder("TZ", sheetNo, "pm_t_flow_main", branchNo, operId, "综合调价单");

                    if (result.boolReturn)
                    {
                        // Runs only after CheckAllOrder succeeds. pm_pr_price_flow_effect is
                        // called with no arguments, so this call does not limit it to sheetNo.
                        List<string> lsUpdateSql = new List<string>();
                        var sql = new StringBuilder();
                        sql.Append("execute pm_pr_price_flow_effect");
                        lsUpdateSql.Add(sql.ToString());
                        string outsheetno = string.Empty;
                        // The transaction's outcome is not folded into result. Only the out value
                        // outsheetno is logged, so the caller sees CheckAllOrder's success even if
                        // this step did nothing.
                        DbHelperSQL.ExecuteSqlTran(lsUpdateSql, out outsheetno);
                        Log.WriteDebug("审核综合调价单 审核完毕 调价：" + outsheetno);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message replaces errmessage. boolReturn keeps
                // the value result held when the exception was thrown: false if it came before
                // CheckAllOrder returned.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion
        #endregion

        #region 库存调拨单
        /// <summary>
        /// 库存调拨单
        /// </summary>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // Same two-phase flow as PmAdd, for transfer sheets stored with trans_no 'G'. There is
            // no empty-list check, so an empty list reaches ExecuteSqlTranByUp with no statements,
            // and that call's return decides success.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            #region 单据主表
            foreach (kcUpdata ic in param)
            {
                // Any sheet failing the softid check ends the whole batch before the transaction,
                // as in PmAdd.
                if (ic.master == null || ic.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + ic.master.softid + ",单号：" + ic.master.sheet_no);
                // The duplicate test matches only rows with trans_no 'G'. A row with the same
                // sheet number under another trans_no does not stop this insert.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(ic.master.sheet_no) + "' and trans_no='G'") > 0)
                {
                    continue;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no 'G' and db_no '+' are written into the SQL text, so they have no
                // parameters. The parameter array starts at @branch_no after @sheet_no.
                strSql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                parameters = new SqlParameter[]{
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
                parameters[0].Value = ic.master.sheet_no;
                parameters[1].Value = ic.master.branch_no;
                parameters[2].Value = ic.master.d_branch_no;
                parameters[3].Value = ic.master.total_amount;
                parameters[4].Value = ic.master.inout_amount;
                parameters[5].Value = ic.master.coin_no;
                parameters[6].Value = ic.master.pay_date;
                // Fixed values: approve_flag "0", so the sheet starts unapproved; display_flag
                // "1"; and sale_no "A". Total, in/out and tax amounts are copied from the upload.
                parameters[7].Value = "0";
                parameters[8].Value = ic.master.oper_date;
                parameters[9].Value = ic.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = ic.master.other1;
                // create_branch takes branch_jg. The new approval route below passes the same
                // branch_jg, so both refer to the same branch value.
                parameters[12].Value = ic.master.branch_jg;
                parameters[13].Value = ic.master.deal_man;
                parameters[14].Value = ic.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = ic.master.approveed_id;
                parameters[17].Value = ic.master.tax_amount;
                parameters[18].Value = ic.master.ystype_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "ZY [ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 明细表
                // One BizGoods helper is created per sheet and reused for every detail lookup of
                // that sheet.
                BizGoods pro = new BizGoods();
                foreach (ic_t_inout_store_detail n in ic.detail)
                {
                    // Every detail item must resolve to a goods record whose item_subno is not
                    // null. Otherwise the whole batch is abandoned before the transaction,
                    // including sheets queued earlier, and the message names the sheet and the
                    // item.
                    var model = pro.GetInfo(n.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "库存调拨单号[" + ic.master.sheet_no + "] 与其关联的商品ID:" + n.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date)");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@approve_date", SqlDbType.DateTime)};
                    parameters[0].Value = n.sheet_no;
                    // item_no and barcode come from the goods record, not from the uploaded line,
                    // so the stored barcode is never the one sent by the client.
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = n.unit_no;
                    parameters[3].Value = n.unit_factor;
                    parameters[4].Value = n.in_qty;
                    parameters[5].Value = n.orgi_price;
                    parameters[6].Value = n.valid_price;
                    parameters[7].Value = n.sub_amount;
                    parameters[8].Value = n.tax;
                    parameters[9].Value = n.other1;
                    parameters[10].Value = model.barcode;
                    parameters[11].Value = n.sheet_sort;
                    parameters[12].Value = '0';  ///库存调出单的spec_flag默认是0
                    parameters[13].Value = n.real_nprice;
                    parameters[14].Value = n.tax_amt;
                    parameters[15].Value = n.sub_amount;    ///sub_namt 不含税金额=实际进价x数量
                    parameters[16].Value = n.approve_date;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "ZY [ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",in_qty " + parameters[4].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            // Runs every transfer statement in one transaction. Approval below happens only when
            // the returned count is positive.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (kcUpdata ic in param)
                {

                    if (ic.is_approve == "1")
                    {
                        SaveReturnResult ss = new SaveReturnResult();
                        // GetCheckRecord receives the first two characters of the sheet number and
                        // the full number. A sheet number shorter than two characters throws
                        // ArgumentOutOfRangeException at Substring. Approval continues only when
                        // rs.key is "0".
                        Result rs = new BizRule().GetCheckRecord(ic.master.sheet_no.Substring(0, 2), ic.master.sheet_no);

                        if (rs.key == "0")
                        {
                            // The approval route depends on whether sysobjects has an entry named
                            // pr_sheet_appr_pb. If it is missing, ApproveIo is used. If it exists,
                            // qtup.CheckOrderByAll is called with trade code "IO", branch_jg,
                            // computer_name and appr_text.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                ss = ApproveIo(ic.master.branch_no, ic.master.sheet_no, ic.master.d_branch_no, ic.master.oper_id);
                                // On this route a failed approval is only recorded, and the loop
                                // moves on to the next sheet and to this sheet's signature.
                                if (!ss.boolReturn)
                                    result.approveErr = ss.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                ss = qtup.CheckOrderByAll("IO", ic.master.sheet_no, "ic_t_inout_store_master", "approve_flag", ic.master.oper_id, ic.master.branch_jg, ic.master.computer_name, "库存调拨单(异价调拨单)", ic.master.appr_text);
                                if (!ss.boolReturn)
                                {
                                    result.approveErr = ss.errmessage;

                                    // On this route a failed approval returns at once. Later
                                    // sheets in the list are not approved and get no signature,
                                    // yet bResult is already true because the upload committed.
                                    return result;
                                }

                            }

                            //签收5月7日新增
                            if (ic.signature != null && !string.IsNullOrWhiteSpace(ic.signature.picture))
                            {
                                Result pic = lsup.UpPic(ic.signature, ss.message, ss.message2);
                                if (!pic.bResult)
                                    result.approveErr = pic.errMsg;
                            }
                        }
                        else
                        {
                            // A key other than "0" skips approval and the signature for this
                            // sheet. rs.errMsg is reported instead.
                            result.approveErr = rs.errMsg;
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
        /// 审核库存调拨单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string d_branch_no, string operId)
        {
            // Starts as a failure with a generic message. Each failed check below returns with its
            // own message. The d_branch_no argument is not used by the checks shown here.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核库存调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Checks existence, then unapproved state (NULL approve_flag counts as
                // unapproved), then details, in that order. Each filter builds the sheet number
                // through SqlText.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    // The detail check needs at least one line with in_qty above zero, with NULL
                    // counted as 0. A sheet whose lines all have zero quantity is reported as
                    // having no details.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                else
                {
                    // The actual approval goes to qtup.CheckAllOrder with trade code "IO". Its
                    // return value replaces result completely.
                    result = qtup.CheckAllOrder("IO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "库存调拨单(异价调拨单)");
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message replaces errmessage. boolReturn keeps
                // its value at that moment.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }




        #endregion

        #region 平价调拨单
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            // Same flow as KcdbAdd for transfer sheets stored with trans_no 'G2'. Header totals
            // and most line amounts are written as zero instead of the uploaded values.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            #region 单据主表
            foreach (kcUpdata ic in param)
            {
                if (ic.master == null || ic.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + ic.master.softid + ",单号：" + ic.master.sheet_no);
                // The duplicate test matches only rows with trans_no 'G2', so a 'G' sheet with the
                // same number does not block this insert.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(ic.master.sheet_no) + "' and trans_no='G2'") > 0)
                {
                    continue;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,create_branch,deal_man,approve_man,sale_no,approveed_id,tax_amount,ystype_no)");
                strSql.Append("values(");
                // trans_no 'G2' and db_no '+' are fixed in the SQL text, as in KcdbAdd.
                strSql.Append("@sheet_no,'G2','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@create_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@tax_amount,@ystype_no)");
                parameters = new SqlParameter[]{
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
                parameters[0].Value = ic.master.sheet_no;
                parameters[1].Value = ic.master.branch_no;
                parameters[2].Value = ic.master.d_branch_no;
                // total_amount and inout_amount are stored as 0 whatever the upload holds, while
                // tax_amount is still copied from the master.
                parameters[3].Value = 0;
                parameters[4].Value = 0;
                parameters[5].Value = ic.master.coin_no;
                parameters[6].Value = ic.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = ic.master.oper_date;
                parameters[9].Value = ic.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = ic.master.other1;
                // create_branch takes branch_jg, the same value the new approval route passes
                // below.
                parameters[12].Value = ic.master.branch_jg;
                parameters[13].Value = ic.master.deal_man;
                parameters[14].Value = ic.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = ic.master.approveed_id;
                parameters[17].Value = ic.master.tax_amount;
                parameters[18].Value = ic.master.ystype_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 明细表
                // As in KcdbAdd, a single goods lookup failure abandons the entire batch before
                // anything is written.
                BizGoods pro = new BizGoods();
                foreach (ic_t_inout_store_detail n in ic.detail)
                {
                    var model = pro.GetInfo(n.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "平价调拨单单号[" + ic.master.sheet_no + "] 与其关联的商品ID:" + n.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    // Compared with the KcdbAdd detail insert, this one also stores valid_date.
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_price,sub_amount,tax,other1,barcode,sheet_sort,real_nprice,tax_amt,sub_namt,approve_date,valid_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_price,@sub_amount,@tax,@other1,@barcode,@sheet_sort,@real_nprice,@tax_amt,@sub_namt,@approve_date,@valid_date)");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@valid_date", SqlDbType.DateTime)};
                    parameters[0].Value = n.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = n.unit_no;
                    parameters[3].Value = n.unit_factor;
                    parameters[4].Value = n.in_qty;
                    parameters[5].Value = n.orgi_price;
                    // valid_price, sub_amount, real_nprice and sub_namt are stored as 0, while
                    // orgi_price, tax and tax_amt are copied. Example: a line with orgi_price 3.2
                    // and in_qty 10 is stored with orgi_price 3.2 and all four amount fields 0.
                    parameters[6].Value = 0;
                    parameters[7].Value = 0;
                    parameters[8].Value = n.tax;
                    parameters[9].Value = n.other1;
                    parameters[10].Value = model.barcode;
                    parameters[11].Value = n.sheet_sort;
                    parameters[12].Value = '0';  ///库存调出单的spec_flag默认是0
                    parameters[13].Value = 0;
                    parameters[14].Value = n.tax_amt;
                    parameters[15].Value = 0;
                    parameters[16].Value = n.approve_date;
                    parameters[17].Value = n.valid_date;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "平价调拨单 [ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            // Commits all sheets at once. Approval follows only on a positive count.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (kcUpdata ic in param)
                {

                    if (ic.is_approve == "1")
                    {
                        SaveReturnResult ss = new SaveReturnResult();
                        // Same prefix check as in KcdbAdd. A sheet number shorter than two
                        // characters throws at Substring.
                        Result rs = new BizRule().GetCheckRecord(ic.master.sheet_no.Substring(0, 2), ic.master.sheet_no);

                        if (rs.key == "0")
                        {

                            // Without pr_sheet_appr_pb the sheet is approved by ApproveIg. With
                            // it, qtup.CheckOrderByAll runs with trade code "IG".
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                ss = ApproveIg(ic.master.branch_no, ic.master.sheet_no, ic.master.d_branch_no, ic.master.oper_id);
                                if (!ss.boolReturn)
                                    result.approveErr = ss.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                ss = qtup.CheckOrderByAll("IG", ic.master.sheet_no, "ic_t_inout_store_master", "approve_flag", ic.master.oper_id, ic.master.branch_jg, ic.master.computer_name, "平价调拨单", ic.master.appr_text);
                                if (!ss.boolReturn)
                                {
                                    result.approveErr = ss.errmessage;

                                    // A failure on the new route ends the method at once, leaving
                                    // later sheets unapproved while bResult stays true.
                                    return result;
                                }

                            }
                            ///签收 5.7新增
                            if (ic.signature != null && !string.IsNullOrWhiteSpace(ic.signature.picture))
                            {
                                // UpPic gets the message values from whichever approval result ss
                                // holds. A failed upload replaces approveErr.
                                Result pic = lsup.UpPic(ic.signature, ss.message, ss.message2);
                                if (!pic.bResult)
                                    result.approveErr = pic.errMsg;
                            }


                        }
                        else
                        {
                            // A key other than "0" skips both approval and the signature for this
                            // sheet.
                            result.approveErr = rs.errMsg;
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
        /// 审核平价调拨单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIg(string branchNo, string sheetNo, string d_branch_no, string operId)
        {
            // Same checks as ApproveIo. Only the logged text, the trade code and the description
            // passed on differ. d_branch_no is not used here.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核平价调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                else
                {
                    // Approval goes to qtup.CheckAllOrder with trade code "IG", and its return
                    // replaces result.
                    result = qtup.CheckAllOrder("IG", sheetNo, "ic_t_inout_store_master", branchNo, operId, "平价调拨单");
                }
            }
            catch (Exception ex)
            {
                // The exception message replaces errmessage, and boolReturn keeps whatever value
                // result held when the exception was thrown.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 其他出入库单

        /// <summary>
        /// 其他出入库单
        /// </summary>
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // Same two-phase flow for other in/out sheets. Unlike the transfer methods, trans_no
            // and the stock direction come from the upload.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            #region 单据主表
            foreach (kcUpdata ic in param)
            {
                if (ic.master == null || ic.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + ic.master.softid + ",单号：" + ic.master.sheet_no);
                // This duplicate test matches the sheet number under any trans_no, so it is
                // broader than the 'G' and 'G2' tests above.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", "  sheet_no='" + SqlText(ic.master.sheet_no) + "'") > 0)
                {
                    continue;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                strSql.Append("other1,create_branch,deal_man,approve_man,sale_no,tax_amount,num1,num2,num3,trans_no,db_no,supcust_no,old_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // num1 to num3 are literal zeros. trans_no, db_no, supcust_no and old_no are bound
                // as parameters here, unlike the fixed transfer values.
                strSql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");
                parameters = new SqlParameter[]{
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
                    new SqlParameter("@old_no", SqlDbType.VarChar,25) };
                parameters[0].Value = ic.master.sheet_no;
                parameters[1].Value = ic.master.branch_no;
                parameters[2].Value = ic.master.d_branch_no;
                parameters[3].Value = ic.master.total_amount;
                parameters[4].Value = ic.master.inout_amount;
                parameters[5].Value = ic.master.coin_no;
                parameters[6].Value = ic.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = ic.master.oper_date;
                parameters[9].Value = ic.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = ic.master.other1;
                // create_branch is bound through @cm_branch from cm_branch, the same branch later
                // passed to the new approval route.
                parameters[12].Value = ic.master.cm_branch;
                parameters[13].Value = ic.master.deal_man;
                parameters[14].Value = ic.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is always stored as 0, whatever the master holds.
                parameters[16].Value = 0;
                parameters[17].Value = ic.master.trans_no;
                // The direction is "+" only when the uploaded db_no is exactly "2". Any other
                // value, such as "1", an empty string or null, gives "-".
                parameters[18].Value = ic.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = ic.master.supcust_no;
                parameters[20].Value = ic.master.old_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 明细表
                BizGoods pro = new BizGoods();
                foreach (ic_t_inout_store_detail n in ic.detail)
                {
                    // An unknown item or a null item_subno abandons the whole batch before any
                    // statement runs.
                    var model = pro.GetInfo(n.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "其他出入库单号[" + ic.master.sheet_no + "] 与其关联的商品ID:" + n.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,spec_flag,real_nprice,tax_amt,sub_namt,approve_date)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // Fixed in the SQL text: tax 0, is_tax '0', num1 to num3 0, ret_qnty 0,
                    // discount 1, spec_flag '0' and tax_amt 0.
                    strSql.Append("@valid_price,@sub_amount,0, '0',  0, 0, 0,0,1,@source_price,@order_freeqty,'0', @real_nprice, 0, @sub_namt, @approve_date)");
                    parameters = new SqlParameter[]{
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
                    new SqlParameter("@approve_date", SqlDbType.DateTime)};
                    parameters[0].Value = n.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = n.unit_no;
                    parameters[3].Value = n.unit_factor;
                    parameters[4].Value = n.in_qty;
                    parameters[5].Value = n.orgi_price;
                    parameters[6].Value = n.valid_date;
                    parameters[7].Value = n.other1;
                    parameters[8].Value = model.barcode;
                    parameters[9].Value = n.sheet_sort;
                    parameters[10].Value = n.valid_price;
                    parameters[11].Value = n.sub_amount;
                    parameters[12].Value = n.source_price;
                    parameters[13].Value = n.order_freeqty;
                    // real_nprice repeats valid_price and sub_namt repeats sub_amount. Example:
                    // valid_price 5 and sub_amount 50 are stored in both pairs of columns.
                    parameters[14].Value = n.valid_price;
                    parameters[15].Value = n.sub_amount;
                    // Every line's approve_date is the master's oper_date, not a per-line value.
                    parameters[16].Value = ic.master.oper_date;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (kcUpdata ic in param)
                {
                    if (ic.is_approve == "1")
                    {
                        SaveReturnResult ss = new SaveReturnResult();
                        // Same prefix check as the transfer methods. A sheet number shorter than
                        // two characters throws at Substring.
                        Result rs = new BizRule().GetCheckRecord(ic.master.sheet_no.Substring(0, 2), ic.master.sheet_no);

                        if (rs.key == "0")
                        {
                            // Without pr_sheet_appr_pb the sheet goes through ApproveQtcrk.
                            // Otherwise CheckOrderByAll runs with trade code "OO" and cm_branch
                            // instead of branch_jg.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                ss = ApproveQtcrk(ic.master.branch_no, ic.master.sheet_no, ic.master.oper_id);
                                if (!ss.boolReturn)
                                    result.approveErr = ss.errmessage;
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                ss = qtup.CheckOrderByAll("OO", ic.master.sheet_no, "ic_t_inout_store_master", "approve_flag", ic.master.oper_id, ic.master.cm_branch, ic.master.computer_name, "其他出入库单", ic.master.appr_text);
                                if (!ss.boolReturn)
                                {
                                    result.approveErr = ss.errmessage;

                                    // A failure on this route returns at once, so later sheets in
                                    // the list are neither approved nor given signatures.
                                    return result;
                                }

                            }

                            ///签收 5.7新增
                            if (ic.signature != null && !string.IsNullOrWhiteSpace(ic.signature.picture))
                            {
                                // The signature upload uses the message values of the approval
                                // result held in ss. Its failure replaces approveErr.
                                Result pic = lsup.UpPic(ic.signature, ss.message, ss.message2);
                                if (!pic.bResult)
                                    result.approveErr = pic.errMsg;
                            }


                        }
                        else
                        {
                            result.approveErr = rs.errMsg;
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
        /// 审核其他出入库单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId)
        {
            // Same three checks as the other Approve methods, in the same order, for in/out
            // sheets.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                else if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                else
                {
                    // Approval goes to qtup.CheckAllOrder with trade code "OO", and its return
                    // replaces result.
                    result = qtup.CheckAllOrder("OO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "其他出入库单");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message replaces errmessage. boolReturn keeps
                // its value at that moment.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 选择其他出入库单题头单号
        /// <summary>
        /// 选择其他出入库单题头单号价格
        /// </summary>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Nothing here writes to the database. The method changes the passed models in place
            // and returns them serialised. On an early return bResult is never set here, so it
            // keeps whatever default Result gives it.
            Result result = new Result();

            SqlParameter[] parameters = null;

            // Prices sheet by sheet. If a later sheet fails, earlier sheets in the same list have
            // already been changed.
            foreach (kcUpdata ic in models)
            {
                if (ic.master == null || ic.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "2其他出入库单价格查询 企业ID：" + ic.master.softid + ",单号：" + ic.master.sheet_no);
                // Reset for each sheet, so each master's inout_amount sums only its own lines.
                decimal amountset = 0;
                string pj_SubNo = ic.master.branch_no;
                foreach (ic_t_inout_store_detail n in ic.detail)
                {
                    // A new BizGoods helper is created for every line. An unknown item or a null
                    // item_subno stops the whole call with an error.
                    BizGoods pro = new BizGoods();
                    var model = pro.GetInfo(n.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + n.item_no + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[]{
                                   new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                                   new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                                   new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                                   new SqlParameter("@ac_item_no",     SqlDbType.VarChar,13),
                                   new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                                   new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                                   new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                    };
                    // Fixed arguments are trade code "OO" and the extra argument "/1". The others
                    // come from the sheet's branch, its supcust_no, the goods record's item_no,
                    // and the line's unit_factor and discount.
                    parameters[0].Value = "OO";
                    parameters[1].Value = pj_SubNo;
                    parameters[2].Value = ic.master.supcust_no;
                    parameters[3].Value = model.item_no;
                    parameters[4].Value = n.unit_factor;
                    parameters[5].Value = n.discount;
                    parameters[6].Value = "/1";

                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");


                    Log.WriteDebug(typeof(BizStockUpload), "4 参数 item_id " + n.item_no + "; detail.real_prc =" + n.valid_price);
                    // Only when the procedure returns at least one row are the line's price and
                    // amount replaced. Otherwise the uploaded valid_price and sub_amount stay and
                    // the line adds nothing to the sheet total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable table = ds.Tables[0];
                        // The price is the second column (index 1) of the first row. sub_amount is
                        // then price times in_qty. Example: a price of 2.5 and in_qty 4 give
                        // sub_amount 10.
                        n.valid_price = table.Rows[0][1].ToDecimalEx();
                        n.sub_amount = n.valid_price.ToDecimalEx() * n.in_qty.ToDecimalEx();
                        amountset = amountset + n.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizStockUpload), "5 参数 item_id " + n.item_no + " ； detail.orgi_price =" + n.orgi_price + "; detail.valid_price =" + n.valid_price);

                }
                // inout_amount is the sum of the priced lines only. Example: lines of 10 and 6
                // plus one line with no price row give 16.
                ic.master.inout_amount = amountset;
            }
            // oResult holds every model with its new prices, and sErrCode is the string "1000".
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.sErrCode = 1000.ToString();
            result.bResult = true;

            return result;
        }
        #endregion

        #region 成本维护
        /// <summary>
        /// Throws NotImplementedException on every call. Callers must not route cost-change uploads
        /// here.
        /// </summary>
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        #endregion

        #region 库存快点
        /// <summary>
        /// Throws NotImplementedException on every call. Quick-inventory uploads have no handling
        /// in this class.
        /// </summary>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            throw new NotImplementedException("无此接口");
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so that a quote inside the value stays part of the quoted SQL
        /// literal it is joined into. Example: ab'c becomes ab''c. null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
